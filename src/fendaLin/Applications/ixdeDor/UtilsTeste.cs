/*
 * Declares a class with no members beyond an empty constructor.
 */
namespace fendaLin.Applications.ixdeDor
{
    class UtilsTeste
    {
        public UtilsTeste() 
        { 
            
        }
    }
}
