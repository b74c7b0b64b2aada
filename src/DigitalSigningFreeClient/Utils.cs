using System;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Windows.Forms;
using System.IO;

namespace DigitalSigningFreeClient
{
    class Utils
    {
        #region Public Methods
        public static bool HasSignature(string strFileName)
        {
            PdfReader pdfReader = new PdfReader(strFileName);
            AcroFields af = pdfReader.AcroFields;
            List<string> names = af.GetSignatureNames();
            for (int k = 0; k < names.Count; ++k)
            {
                String name = (String)names[k];
                bool blnCoversWholeDocumentSigned = af.SignatureCoversWholeDocument(name);
                string strSignInfo = af.GetRevision(name) + " of " + af.TotalRevisions;

                PdfPKCS7 pk = null;
                try
                {
                    pk = af.VerifySignature(name);
                }
                catch (Exception)
                {
                }
                if (pk != null)
                    return true;
            }
            return false;
        }
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 GetCertificate(string strTitle, string strHelper)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection collectionCertificate = store.Certificates;
            System.Security.Cryptography.X509Certificates.X509Certificate2 card = null;

            System.Security.Cryptography.X509Certificates.X509Certificate2Collection cardCollection = System.Security.Cryptography.X509Certificates.X509Certificate2UI.SelectFromCollection(collectionCertificate, strTitle, strHelper, System.Security.Cryptography.X509Certificates.X509SelectionFlag.SingleSelection);
            if (cardCollection.Count > 0)
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2Enumerator cardEnumerator = cardCollection.GetEnumerator();
                cardEnumerator.MoveNext();
                card = cardEnumerator.Current;
            }
            store.Close();
            return card;
        }
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 GetCertificateExcludeAuthCC(string strTitle, string strHelper)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection collectionCertificate = store.Certificates;
            System.Security.Cryptography.X509Certificates.X509Certificate2 card = null;

            X509Certificate2Collection myStoreCollection = new X509Certificate2Collection();
            X509Certificate2Enumerator enumerator = collectionCertificate.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.FriendlyName.IndexOf("Autenticação") < 0)
                    myStoreCollection.Add(enumerator.Current);
            }

            System.Security.Cryptography.X509Certificates.X509Certificate2Collection cardCollection = System.Security.Cryptography.X509Certificates.X509Certificate2UI.SelectFromCollection(myStoreCollection, strTitle, strHelper, System.Security.Cryptography.X509Certificates.X509SelectionFlag.SingleSelection);
            if (cardCollection.Count > 0)
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2Enumerator cardEnumerator = cardCollection.GetEnumerator();
                cardEnumerator.MoveNext();
                card = cardEnumerator.Current;
            }
            store.Close();
            return card;
        }
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 GetCertificate(string strPublicKey)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection myStoreCollection = store.Certificates;
            X509Certificate2 certificado = null;
            if (myStoreCollection.Count > 0)
            {
                X509Certificate2Enumerator enumerator = myStoreCollection.GetEnumerator();
                while (enumerator.MoveNext() && certificado == null)
                {
                    if (enumerator.Current.GetPublicKeyString() == strPublicKey)
                        certificado = enumerator.Current;
                }
            }
            store.Close();
            return certificado;
        }
        public static bool SignHashed(string strFileNameOriginal, string strFileNameResult, System.Security.Cryptography.X509Certificates.X509Certificate2 card, string strReason, string strLocation, DateTime dtDate, bool bAppend, string strURLTimeStamp, out string strErrorMessage)
        {
            strErrorMessage = string.Empty;
            Org.BouncyCastle.X509.X509CertificateParser cp = new Org.BouncyCastle.X509.X509CertificateParser();
            Org.BouncyCastle.X509.X509Certificate[] chain = new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(card.RawData) };
            PdfReader reader = new PdfReader(strFileNameOriginal);
            System.IO.FileStream fout = new System.IO.FileStream(strFileNameResult, System.IO.FileMode.Create);
            PdfStamper stp = PdfStamper.CreateSignature(reader, fout, '\0', null, bAppend);
            PdfSignatureAppearance sap = stp.SignatureAppearance;
            sap.SignDate = dtDate;
            sap.SetCrypto(null, chain, null, null);
            sap.Reason = strReason;
            sap.Location = strLocation;
            sap.Acro6Layers = true;
            sap.Render = PdfSignatureAppearance.SignatureRender.NameAndDescription;
            if (!bAppend)
                sap.CertificationLevel = PdfSignatureAppearance.CERTIFIED_FORM_FILLING;
            PdfSignature dic = new PdfSignature(PdfName.ADOBE_PPKMS, PdfName.ADBE_PKCS7_SHA1);
            dic.Date = new PdfDate(sap.SignDate);
            dic.Name = PdfPKCS7.GetSubjectFields(chain[0]).GetField("CN");
            if (sap.Reason != null)
                dic.Reason = sap.Reason;
            if (sap.Location != null)
                dic.Location = sap.Location;
            sap.CryptoDictionary = dic;
            int contentEstimated = 6000;
            Dictionary<PdfName, int> exc = new Dictionary<PdfName, int>();
            exc[PdfName.CONTENTS] = contentEstimated * 2 + 2;

            sap.PreClose(exc);

            HashAlgorithm hashAlgorithm = new SHA1CryptoServiceProvider();
            System.IO.Stream data = sap.RangeStream;
            int read = 0;
            byte[] buff = new byte[8192];
            while ((read = data.Read(buff, 0, 8192)) > 0)
            {
                hashAlgorithm.TransformBlock(buff, 0, read, buff, 0);
            }
            hashAlgorithm.TransformFinalBlock(buff, 0, 0);
            byte[] pk = Utils.SignMsg(hashAlgorithm.Hash, card, false, strURLTimeStamp, out strErrorMessage);

            if (pk == null)
            {
                fout.Close();
                fout.Dispose();
                if (File.Exists(strFileNameResult))
                    File.Delete(strFileNameResult);
                return false;
            }

            byte[] paddedSig = new byte[contentEstimated];
            System.Array.Copy(pk, 0, paddedSig, 0, pk.Length);

            PdfDictionary dic2 = new PdfDictionary();
            dic2.Put(PdfName.CONTENTS, new PdfString(paddedSig).SetHexWriting(true));
            sap.Close(dic2);

            return true;
        }

        #region Assinar Hash
        public static byte[] SignMsg(byte[] msg, X509Certificate2 signerCert, bool detached, string strURLTimeStamp, out string strErrorMessage)
        {
            strErrorMessage = string.Empty;
            byte[] signature = null;
            try
            {
                ContentInfo contentInfo = new ContentInfo(msg);
                SignedCms signedCms = new SignedCms(contentInfo, detached);
                CmsSigner cmsSigner = new CmsSigner(signerCert);
                cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;
                signedCms.ComputeSignature(cmsSigner, false);
                if (strURLTimeStamp == string.Empty)
                    signature = signedCms.Encode();
                else
                {
                    byte[] signedSBSigningTime = signedCms.Encode();

                    Org.BouncyCastle.Cms.CmsSignedData signedData = new Org.BouncyCastle.Cms.CmsSignedData(signedSBSigningTime);
                    System.Collections.ArrayList signerInformationList = new System.Collections.ArrayList();
                    foreach (Org.BouncyCastle.Cms.SignerInformation signerInformation in signedData.GetSignerInfos().GetSigners())
                    {
                        byte[] signature1 = signerInformation.GetSignature();
                        SHA1 hash = new SHA1CryptoServiceProvider();
                        byte[] data = hash.ComputeHash(signature1);
                        byte[] timestampStream = X509Utils.GetTimestampToken(strURLTimeStamp, null, null, data);

                        System.Collections.Hashtable attributes = new System.Collections.Hashtable();
                        Org.BouncyCastle.Asn1.Asn1Object asn1Object = new Org.BouncyCastle.Asn1.Asn1InputStream(timestampStream).ReadObject();
                        Org.BouncyCastle.Asn1.DerSet attributeValues = new Org.BouncyCastle.Asn1.DerSet(asn1Object);
                        Org.BouncyCastle.Asn1.Cms.Attribute timestampAttribute = new Org.BouncyCastle.Asn1.Cms.Attribute(new Org.BouncyCastle.Asn1.DerObjectIdentifier("1.2.840.113549.1.9.16.2.14"), attributeValues);
                        attributes.Add("1.2.840.113549.1.9.16.2.14", timestampAttribute);
                        Org.BouncyCastle.Asn1.Cms.AttributeTable attributeTable = new Org.BouncyCastle.Asn1.Cms.AttributeTable(attributes);
                        signerInformationList.Add(Org.BouncyCastle.Cms.SignerInformation.ReplaceUnsignedAttributes(signerInformation, attributeTable));
                    }
                    Org.BouncyCastle.Cms.SignerInformationStore signerInformationStore = new Org.BouncyCastle.Cms.SignerInformationStore(signerInformationList);
                    Org.BouncyCastle.Cms.CmsSignedData outData = Org.BouncyCastle.Cms.CmsSignedData.ReplaceSigners(signedData, signerInformationStore);
                    signature = outData.GetEncoded();
                }
            }
            catch (Exception ex)
            {
                signature = null;
                strErrorMessage = ex.Message;
            }
            return signature;
        }
        public static byte[] SignMsgTeste(byte[] msg, X509Certificate2 signerCert, bool detached, out string strErrorMessage)
        {
            strErrorMessage = string.Empty;
            byte[] signature = null;
            try
            {
                ContentInfo contentInfo = new ContentInfo(msg);
                SignedCms signedCms = new SignedCms(contentInfo, detached);
                CmsSigner cmsSigner = new CmsSigner(signerCert);
                cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;
                signedCms.ComputeSignature(cmsSigner, false);
                signature = signedCms.Encode();
            }
            catch (Exception ex)
            {
                signature = null;
                strErrorMessage = ex.Message;
            }
            return signature;
        }
        #endregion
        #endregion
    }
}
