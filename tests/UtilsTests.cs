/*
 * Runs Utils' signing helpers end to end on real PDF files written to a temporary folder. Each
 * test builds a one-paragraph PDF with MakePdf and signs it through the Sign helper, which passes
 * the same arguments MainForm does. It then reopens the output with iTextSharp to check the
 * signatures, timestamp tokens, OCSP answers or DSS entries. Certificates are found in the store
 * by the public key of a .crt file under tests/certs. The constructor creates the folder and
 * Dispose deletes it with its contents, so no output outlives a test.
 */
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using fendaLin.Applications.ixdeDor;
using fendaLin.Applications.SigningCore;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.security;
using Xunit;

namespace ixdeDor.Tests
{
    /// <summary>
    /// The jobs of MainForm, through Utils as MainForm calls it. Needs tests/make-certs.sh's
    /// certificates in Mono's store and stubs/trust-services.py running.
    /// </summary>
    public class UtilsTests : IDisposable
    {
        static readonly string CertDir = Path.Combine(FindRoot(), "tests", "certs");
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder with a new
        /// GUID name, and files such as a_signed.pdf cannot clash between tests.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "ixdeDor-" + Guid.NewGuid().ToString("N"));

        public UtilsTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        static string FindRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary's folder until a folder holds tests/make-certs.sh.
            // TrimEnd strips a trailing separator first so that GetDirectoryName moves one level
            // up. If the script is never found, d ends up null and Path.Combine throws.
            while (!File.Exists(Path.Combine(d, "tests", "make-certs.sh")))
                d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
            return d;
        }

        static X509Certificate2 StoreCertificate(string name)
        {
            // Only the public key of the .crt file is used. Utils.GetCertificate must return the
            // store's copy, which is the one that has the private key checked later.
            return Utils.GetCertificate(new X509Certificate2(Path.Combine(CertDir, name + ".crt")).GetPublicKeyString());
        }

        string MakePdf(string name, string pdfaConformance = null)
        {
            string file = Path.Combine(dir, name);
            Document doc = new Document();
            PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(file, FileMode.Create));
            // When a conformance letter is given, only a small XMP packet is written, declaring
            // PDF/A part 1 with that letter. This is what ReadConformancePDFA reads back; the
            // file's content is not otherwise PDF/A.
            if (pdfaConformance != null)
                writer.XmpMetadata = System.Text.Encoding.UTF8.GetBytes(
                    "<x:xmpmeta xmlns:x=\"adobe:ns:meta/\"><rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\">" +
                    "<rdf:Description rdf:about=\"\" xmlns:pdfaid=\"http://www.aiim.org/pdfa/ns/id/\"><pdfaid:part>1</pdfaid:part>" +
                    "<pdfaid:conformance>" + pdfaConformance + "</pdfaid:conformance></rdf:Description></rdf:RDF></x:xmpmeta>");
            doc.Open();
            doc.Add(new Paragraph("ixdeDor"));
            doc.Close();
            return file;
        }

        /// <summary>As buttonSign_Click and SignFile call it; MainForm builds the clients from the chain when the timestamp box is checked.</summary>
        static bool Sign(string src, X509Certificate2 cert, bool timestamp, out string error, ITsaClient tsa = null, bool detached = true)
        {
            // Cuts the last four characters (".pdf") and adds "_signed.pdf", so b.pdf gives
            // b_signed.pdf and that file gives b_signed_signed.pdf.
            string dst = src.Remove(src.Length - 4) + "_signed.pdf";
            Org.BouncyCastle.X509.X509Certificate[] chain = Utils.GetChain(cert);
            OcspClientBouncyCastle ocsp = null;
            if (timestamp)
            {
                // A TSA client passed in by the caller replaces the URL read from the signer
                // certificate. chain[0] and chain[1] are taken as signer and issuer for OCSP, so a
                // timestamped signing needs at least two chain entries.
                tsa = tsa ?? new TsaClientBouncyCastle(CertificateUtil.GetTsaUrl(chain[0]));
                ocsp = new OcspClientBouncyCastle(chain[0], chain[1], CertificateUtil.GetOcspUrl(chain[0]));
            }
            error = null;
            // An empty SecureString stands in for the PIN. HasSignature(src) tells Utils.Sign
            // whether the source already carries a signature. error starts as null, so it is still
            // null after a success.
            return Utils.Sign(src, dst, ref cert, new SecureString(), chain, tsa, ocsp, "", "", DateTime.Now, Utils.HasSignature(src), ref error, detached);
        }

        static PdfPkcs7[] Verify(string file)
        {
            PdfReader reader = new PdfReader(file);
            var names = reader.AcroFields.GetSignatureNames();
            PdfPkcs7[] result = new PdfPkcs7[names.Count];
            for (int k = 0; k < names.Count; ++k)
            {
                // Every signature field is checked in the order iTextSharp returns them. A single
                // failing one stops the test at the assertion.
                result[k] = reader.AcroFields.VerifySignature(names[k]);
                Assert.True(result[k].Verify());
            }
            return result;
        }

        [Fact]
        public void FormLoadsWhereThereIsNoDefaultProxy()
        {
            // The process-wide proxy is saved and set to null, and the finally block restores it
            // so later tests in the same run keep their proxy.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = null;
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    // Reads the private labelCertificate field by reflection. The expected text is
                    // the label MainForm shows when no certificate is chosen.
                    Assert.Equal("<sem certificado selecionado>", ((System.Windows.Forms.Label)typeof(MainForm).GetField("labelCertificate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form)).Text);
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void SignWritesSignedCopyThatVerifiesAndNamesTheCertificate()
        {
            string error;
            Assert.True(Sign(MakePdf("a.pdf"), StoreCertificate("signer"), false, out error), error);
            PdfPkcs7[] signatures = Verify(Path.Combine(dir, "a_signed.pdf"));
            Assert.Single(signatures);
            Assert.Equal("ixdeDor Teste Signer", PdfPkcs7.GetSubjectFields(signatures[0].SigningCertificate).GetField("CN"));
        }

        [Fact]
        public void SigningASignedFileAppendsAndKeepsTheEarlierSignatureValid()
        {
            string error, src = MakePdf("b.pdf");
            Assert.False(Utils.HasSignature(src));
            Assert.True(Sign(src, StoreCertificate("signer"), false, out error), error);
            string signed = Path.Combine(dir, "b_signed.pdf");
            Assert.True(Utils.HasSignature(signed));
            Assert.True(Sign(signed, StoreCertificate("offline"), false, out error), error);
            PdfPkcs7[] signatures = Verify(Path.Combine(dir, "b_signed_signed.pdf"));
            Assert.Equal(2, signatures.Length);
        }

        [Fact]
        public void SignWithTimestampAuthorityDownFailsAndLeavesNoFile()
        {
            string error, src = MakePdf("down.pdf");
            // Points the TSA at a port where nothing is listening. Sign must then return false,
            // set an error and write no output file.
            Assert.False(Sign(src, StoreCertificate("signer"), true, out error, new TsaClientBouncyCastle("http://127.0.0.1:" + DownPort() + "/tsa")));
            Assert.False(string.IsNullOrEmpty(error));
            Assert.False(File.Exists(Path.Combine(dir, "down_signed.pdf")));
        }

        static int DownPort()
        {
            // One above the trust-services port: with TRUST_SERVICES_PORT unset, 18080 gives
            // 18081.
            return int.Parse(Environment.GetEnvironmentVariable("TRUST_SERVICES_PORT") ?? "18080") + 1;
        }

        [Fact]
        public void PdfAFilterReadsConformanceFromXmp()
        {
            Assert.Equal("B", Utils.ReadConformancePDFA(MakePdf("pdfa.pdf", "B")));
            // A PDF without the pdfaid XMP packet yields an empty string, not null.
            Assert.Equal("", Utils.ReadConformancePDFA(MakePdf("plain.pdf")));
        }

        [Fact]
        public void CertificateIsFoundByPublicKeyAndAgainAfterReset()
        {
            X509Certificate2 cert = StoreCertificate("signer");
            Assert.NotNull(cert);
            Assert.True(cert.HasPrivateKey);
            string key = cert.GetPublicKeyString();
            // ResetCertificate must give back a certificate with the same public key.
            Utils.ResetCertificate(ref cert);
            Assert.Equal(key, cert.GetPublicKeyString());
            // Prefixing "00" makes a key string that no store certificate has, so the lookup
            // returns null.
            Assert.Null(Utils.GetCertificate("00" + key));
        }

        [Fact]
        public void TimestampedSignatureCarriesTokenAndOcspAnswer()
        {
            string error;
            // Uses the default detached form; the second signing below repeats the check with
            // detached set to false.
            Assert.True(Sign(MakePdf("t.pdf"), StoreCertificate("signer"), true, out error), error);
            PdfPkcs7 pk = Verify(Path.Combine(dir, "t_signed.pdf"))[0];
            Assert.NotNull(pk.TimeStampToken);
            Assert.True(pk.VerifyTimestampImprint());
            Assert.NotNull(pk.Ocsp);
            // adbe.pkcs7.sha1: the token (with the TSA's chain) and the OCSP answer outgrow the room a bare CMS needs.
            Assert.True(Sign(MakePdf("t1.pdf"), StoreCertificate("signer"), true, out error, null, false), error);
            pk = Verify(Path.Combine(dir, "t1_signed.pdf"))[0];
            Assert.NotNull(pk.TimeStampToken);
            Assert.NotNull(pk.Ocsp);
        }

        [Fact]
        public void AddLtvWritesDssAndKeepsSignatureValid()
        {
            string error, message = null;
            Assert.True(Sign(MakePdf("l.pdf"), StoreCertificate("signer"), false, out error), error);
            string ltv = Path.Combine(dir, "l_LTV.pdf");
            // message is filled only on failure and doubles as the assertion text.
            Assert.True(Utils.AddLTV(Path.Combine(dir, "l_signed.pdf"), ltv, ref message), message);
            Verify(ltv);
            PdfDictionary dss = new PdfReader(ltv).Catalog.GetAsDict(new PdfName("DSS"));
            // The expected counts are two certificates, one OCSP answer and one CRL, as the test
            // trust services supply for the signer.
            Assert.Equal(2, dss.GetAsArray(new PdfName("Certs")).Size);
            Assert.Equal(1, dss.GetAsArray(new PdfName("OCSPs")).Size);
            Assert.Equal(1, dss.GetAsArray(new PdfName("CRLs")).Size);
        }

        [Fact]
        public void AddLtvFailsWithoutSignatureOrResponder()
        {
            string error, message = null;
            // An unsigned PDF must fail with a message.
            Assert.False(Utils.AddLTV(MakePdf("n.pdf"), Path.Combine(dir, "n_LTV.pdf"), ref message));
            Assert.False(string.IsNullOrEmpty(message));
            message = null;
            Assert.True(Sign(MakePdf("o.pdf"), StoreCertificate("offline"), false, out error), error);
            // The offline certificate signs fine, but AddLTV must fail for it and must leave no
            // output file behind.
            Assert.False(Utils.AddLTV(Path.Combine(dir, "o_signed.pdf"), Path.Combine(dir, "o_LTV.pdf"), ref message));
            Assert.False(string.IsNullOrEmpty(message));
            Assert.False(File.Exists(Path.Combine(dir, "o_LTV.pdf")));
        }
    }
}
