using iTextSharp.text.pdf;

namespace fendaLin.Applications.SigningCore
{
    class X509Utils
    {
        /// <summary>
        /// The RFC 3161 token that the TSA at strURL gives for hash.
        /// </summary>
        public static byte[] GetTimestampToken(string strURL, string strUser, string strPassword, byte[] hash)
        {
            return new TsaClientBouncyCastle(strURL, strUser, strPassword).GetTimeStampToken(null, hash);
        }
    }
}
