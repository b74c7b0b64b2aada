/*
 * Starts the Windows Forms app by building the main form, copying up to two command-line arguments
 * into its fields, then running it.
 */
using System;
using System.Windows.Forms;
using fendaLin.Applications.ixdeDor;

namespace fendaLin.Applications.ixdeDor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]        
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MainForm mf = new MainForm();

            string[] cmdArgs = System.Environment.GetCommandLineArgs();

            // Index 0 holds the program path, so user arguments begin at index 1.
            if (cmdArgs.Length > 1)
            {
                mf.m_strFileName = cmdArgs[1];
            }

            // Absent arguments leave the matching form field unset.
            if (cmdArgs.Length > 2)
            {
                mf.m_strPublickKey = cmdArgs[2];
            }

            Application.Run(mf);
        }
    }
}
