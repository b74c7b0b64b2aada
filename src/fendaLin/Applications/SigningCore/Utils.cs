/*
 * Lets the user pick a certificate from the current user's personal store, signs PDF files with
 * it, and adds long-term validation data to files that are already signed. The class holds no
 * state. A certificate comes from one of the GetCertificate pickers, optionally with GetChain.
 * Sign then either sends it to SignHashed, which hashes the reserved byte range and has SignMsg
 * build the CMS, or lets iText's MakeSignature build a detached CMS. AddLTV runs later on a signed
 * output. It fetches OCSP answers and CRLs over the network and stores them in a new incremental
 * revision.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Security;
using System.Xml;
using iTextSharp.text.pdf.security;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Ocsp;

namespace fendaLin.Applications.SigningCore
{
    /// <summary>
    /// Only static helpers. Calls share nothing but the CurrentUser certificate store and the file
    /// paths they are given.
    /// </summary>
    class Utils
    {
        #region Public Methods
        /// <summary>
        /// Returns true at the first signature field that verifies into a PdfPkcs7. A file with no
        /// signature fields gives false, and so does a file whose every verification throws.
        /// </summary>
        public static bool HasSignature(string strFileName)
        {
            PdfReader pdfReader = new PdfReader(strFileName);
            AcroFields af = pdfReader.AcroFields;
            IList<string> names = af.GetSignatureNames();
            for (int k = 0; k < names.Count; ++k)
            {
                String name = names[k];
                bool blnCoversWholeDocumentSigned = af.SignatureCoversWholeDocument(name);
                string strSignInfo = af.GetRevision(name) + " of " + af.TotalRevisions;

                PdfPkcs7 pk = null;
                // Verification exceptions are swallowed, so a damaged signature counts as absent
                // and does not stop the scan of the remaining names.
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
        /// <summary>
        /// Shows the Windows certificate picker over the read-only personal store, with strTitle as
        /// caption and strHelper as prompt. Returns the chosen certificate, or null when the user
        /// cancels.
        /// </summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 GetCertificate(string strTitle, string strHelper)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection collectionCertificate = store.Certificates;
            System.Security.Cryptography.X509Certificates.X509Certificate2 card = null;

            System.Security.Cryptography.X509Certificates.X509Certificate2Collection cardCollection = System.Security.Cryptography.X509Certificates.X509Certificate2UI.SelectFromCollection(collectionCertificate, strTitle, strHelper, System.Security.Cryptography.X509Certificates.X509SelectionFlag.SingleSelection);
            // With SingleSelection the returned collection holds zero or one item, so taking the
            // first element is enough.
            if (cardCollection.Count > 0)
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2Enumerator cardEnumerator = cardCollection.GetEnumerator();
                cardEnumerator.MoveNext();
                card = cardEnumerator.Current;
            }
            store.Close();
            return card;
        }
        /// <summary>
        /// Works like the two-string GetCertificate, but first drops every certificate whose
        /// FriendlyName contains "Autenticação". The match is case-sensitive, so only that exact
        /// spelling is filtered.
        /// </summary>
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
        /// <summary>
        /// Compares each certificate's GetPublicKeyString with strPublicKey. The loop condition
        /// stops at the first match, so with duplicates the earlier store entry wins; null comes
        /// back when none match. ResetCertificate depends on this lookup.
        /// </summary>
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
        /// <summary>
        /// Builds a legacy adbe.pkcs7.sha1 signature. iText reserves a /Contents hole, this method
        /// SHA-1 hashes the bytes around it, SignMsg wraps that hash in a CMS, and the CMS is
        /// padded into the hole. Returns false with strErrorMessage set when SignMsg fails.
        /// </summary>
        public static bool SignHashed(string strFileNameOriginal, string strFileNameResult, System.Security.Cryptography.X509Certificates.X509Certificate2 card, string strReason, string strLocation, DateTime dtDate, bool bAppend, string strURLTimeStamp, out string strErrorMessage, Org.BouncyCastle.X509.X509Certificate[] chainGiven = null, ITsaClient tsaClient = null, byte[] ocsp = null)
        {
            strErrorMessage = string.Empty;
            Org.BouncyCastle.X509.X509CertificateParser cp = new Org.BouncyCastle.X509.X509CertificateParser();
            // Without a given chain, only card is converted to BouncyCastle form. chain[0] must be
            // the signer, because its CN becomes the signature's /Name.
            Org.BouncyCastle.X509.X509Certificate[] chain = chainGiven ?? new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(card.RawData) };
            PdfReader reader = new PdfReader(strFileNameOriginal);
            System.IO.FileStream fout = new System.IO.FileStream(strFileNameResult, System.IO.FileMode.Create);
            // '\0' keeps the source PDF version. With bAppend true the signature is written as an
            // incremental update, so earlier revisions stay byte-for-byte intact.
            PdfStamper stp = PdfStamper.CreateSignature(reader, fout, '\0', null, bAppend);
            PdfSignatureAppearance sap = stp.SignatureAppearance;
            sap.SignDate = dtDate;
            // Only the chain is given to iText. The private key stays with card and is used later
            // by SignMsg, so iText never performs the signing itself here.
            sap.SetCrypto(null, chain, null, null);
            sap.Reason = strReason;
            sap.Location = strLocation;
            sap.Acro6Layers = true;
            sap.Render = PdfSignatureAppearance.SignatureRender.NameAndDescription;
            // A non-appended signature certifies the document and allows only form filling
            // afterwards; appended ones are plain approval signatures.
            if (!bAppend)
                sap.CertificationLevel = PdfSignatureAppearance.CERTIFIED_FORM_FILLING;
            PdfSignature dic = new PdfSignature(PdfName.AdobePpkms, PdfName.AdbePkcs7Sha1);
            dic.Date = new PdfDate(sap.SignDate);
            dic.Name = PdfPkcs7.GetSubjectFields(chain[0]).GetField("CN");
            if (sap.Reason != null)
                dic.Reason = sap.Reason;
            if (sap.Location != null)
                dic.Location = sap.Location;
            sap.CryptoDictionary = dic;
            int contentEstimated = 6000;
            // Space reserved for the CMS is a 6000-byte base plus the OCSP bytes plus a token
            // estimate. The estimate comes from tsaClient when given, otherwise from a client on
            // strURLTimeStamp, or 0 when that URL is empty. Example: a 1500-byte OCSP answer and a
            // 4096-byte estimate give 6000 + 1500 + 4096 = 11596.
            contentEstimated += (ocsp == null ? 0 : ocsp.Length) + (tsaClient != null ? tsaClient.GetTokenSizeEstimate() : strURLTimeStamp == string.Empty ? 0 : new TsaClientBouncyCastle(strURLTimeStamp).GetTokenSizeEstimate());
            System.util.INullValueDictionary<PdfName, int> exc = new System.util.NullValueDictionary<PdfName, int>();
            // /Contents is written as hex, two characters per byte, plus the two enclosing angle
            // brackets. So 11596 bytes reserve 23194 characters, and the bare 6000 reserve 12002.
            exc[PdfName.Contents] = contentEstimated * 2 + 2;

            // PreClose lays out the file with the hole in place. From here on RangeStream yields
            // exactly the bytes the signature covers, and Close must later supply a /Contents of
            // the same size.
            sap.PreClose(exc);

            HashAlgorithm hashAlgorithm = new SHA1CryptoServiceProvider();
            System.IO.Stream data = sap.RangeStream;
            int read = 0;
            byte[] buff = new byte[8192];
            // Hashes the range in 8 KB chunks. The empty final block only completes the SHA-1, so
            // that Hash becomes readable.
            while ((read = data.Read(buff, 0, 8192)) > 0)
            {
                hashAlgorithm.TransformBlock(buff, 0, read, buff, 0);
            }
            hashAlgorithm.TransformFinalBlock(buff, 0, 0);
            // With detached false, the 20-byte hash itself becomes the embedded CMS content, which
            // is the layout adbe.pkcs7.sha1 uses.
            byte[] pk = Utils.SignMsg(hashAlgorithm.Hash, card, false, strURLTimeStamp, out strErrorMessage, tsaClient, ocsp);

            // On failure the half-written output is closed and deleted, so no file with an empty
            // signature hole is left behind.
            if (pk == null)
            {
                fout.Close();
                fout.Dispose();
                if (File.Exists(strFileNameResult))
                    File.Delete(strFileNameResult);
                return false;
            }

            // The CMS is copied into a zero-filled buffer of exactly contentEstimated bytes, so
            // its hex form matches the reserved size. The CMS must not exceed the estimate, or the
            // copy throws.
            byte[] paddedSig = new byte[contentEstimated];
            System.Array.Copy(pk, 0, paddedSig, 0, pk.Length);

            PdfDictionary dic2 = new PdfDictionary();
            dic2.Put(PdfName.Contents, new PdfString(paddedSig).SetHexWriting(true));
            // Close writes the hex signature into the hole and finishes the output file.
            sap.Close(dic2);

            return true;
        }

        /// <summary>
        /// The certificate and its issuers, as far as the store knows them.
        /// </summary>
        public static Org.BouncyCastle.X509.X509Certificate[] GetChain(X509Certificate2 card)
        {
            // With revocation checks off, building needs no network. Build's result is not
            // checked, so an untrusted or incomplete chain still yields whatever elements were
            // found, leaf first, each converted through RawData.
            X509Chain x509Chain = new X509Chain();
            x509Chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            x509Chain.Build(card);
            Org.BouncyCastle.X509.X509CertificateParser cp = new Org.BouncyCastle.X509.X509CertificateParser();
            Org.BouncyCastle.X509.X509Certificate[] chain = new Org.BouncyCastle.X509.X509Certificate[x509Chain.ChainElements.Count];
            for (int k = 0; k < chain.Length; ++k)
                chain[k] = cp.ReadCertificate(x509Chain.ChainElements[k].Certificate.RawData);
            return chain;
        }
        /// <summary>
        /// detached: a CMS over the byte range; otherwise SignHashed's adbe.pkcs7.sha1.
        /// </summary>
        public static bool Sign(string strFileNameOriginal, string strFileNameResult, ref X509Certificate2 card, SecureString ssPIN, Org.BouncyCastle.X509.X509Certificate[] chain, ITsaClient tsaClient, IOcspClient ocspClient, string strReason, string strLocation, DateTime dtDate, bool bAppend, ref string strErrorMessage, bool detached)
        {
            // Any exception from either signing path reaches the catch below.
            try
            {
                RSACryptoServiceProvider rsa = card.PrivateKey as RSACryptoServiceProvider;
                // The PIN goes to the key's CSP container (a card); Mono's store keys have none.
                if (ssPIN != null && ssPIN.Length > 0 && rsa != null && !string.IsNullOrEmpty(rsa.CspKeyContainerInfo.KeyContainerName))
                {
                    // Reopens the same provider, container and key with the PIN attached. card is
                    // then replaced by a fresh copy carrying that key, which is why it is passed
                    // by ref; the caller's earlier object itself is not modified.
                    CspParameters csp = new CspParameters(rsa.CspKeyContainerInfo.ProviderType, rsa.CspKeyContainerInfo.ProviderName, rsa.CspKeyContainerInfo.KeyContainerName, null, ssPIN);
                    csp.KeyNumber = (int)rsa.CspKeyContainerInfo.KeyNumber;
                    card = new X509Certificate2(card.RawData);
                    card.PrivateKey = new RSACryptoServiceProvider(csp);
                }
                // On the non-detached path the URL argument is empty, so a timestamp can come only
                // from tsaClient. The OCSP answer is fetched up front so its size counts in the
                // reserved space.
                if (!detached)
                {
                    string strError;
                    bool bRes = SignHashed(strFileNameOriginal, strFileNameResult, card, strReason, strLocation, dtDate, bAppend, string.Empty, out strError, chain, tsaClient, ocspClient == null ? null : ocspClient.GetEncoded());
                    strErrorMessage = strError;
                    return bRes;
                }
                using (PdfReader reader = new PdfReader(strFileNameOriginal))
                using (FileStream fout = new FileStream(strFileNameResult, FileMode.Create))
                {
                    PdfStamper stp = PdfStamper.CreateSignature(reader, fout, '\0', null, bAppend);
                    PdfSignatureAppearance sap = stp.SignatureAppearance;
                    sap.SignDate = dtDate;
                    sap.Reason = strReason;
                    sap.Location = strLocation;
                    if (!bAppend)
                        sap.CertificationLevel = PdfSignatureAppearance.CERTIFIED_FORM_FILLING;
                    // On the detached path iText computes the SHA-256 digest, the CMS and its size
                    // (estimate 0). No CRL clients are passed, so revocation data in the signature
                    // comes only from ocspClient.
                    MakeSignature.SignDetached(sap, new X509Certificate2Signature(card, "SHA-256"), chain, null, ocspClient, tsaClient, 0, CryptoStandard.Cms);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The partial output is deleted, so after a false result no half-signed file
                // remains at strFileNameResult.
                strErrorMessage = ex.Message;
                if (File.Exists(strFileNameResult))
                    File.Delete(strFileNameResult);
                return false;
            }
        }
        /// <summary>
        /// Releases the certificate and finds it again in the store; null when it is gone.
        /// </summary>
        public static void ResetCertificate(ref X509Certificate2 card)
        {
            // A null certificate is left as it is.
            if (card == null)
                return;
            string strPublicKey = card.GetPublicKeyString();
            // Reset releases what the object holds. The lookup by the saved public key then
            // returns a fresh store object, or null when the store no longer has it.
            card.Reset();
            card = GetCertificate(strPublicKey);
        }
        /// <summary>
        /// The pdfaid:conformance of the XMP metadata, "" when there is none.
        /// </summary>
        public static string ReadConformancePDFA(string strFileName)
        {
            try
            {
                // Only the XMP bytes are needed, so the reader is closed right away.
                PdfReader reader = new PdfReader(strFileName);
                byte[] xmp = reader.Metadata;
                reader.Close();
                if (xmp == null)
                    return string.Empty;
                XmlDocument doc = new XmlDocument();
                doc.Load(new MemoryStream(xmp));
                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("pdfaid", "http://www.aiim.org/pdfa/ns/id/");
                // The union finds conformance written either as an element or as an attribute, and
                // the first hit in document order is used.
                XmlNode node = doc.SelectSingleNode("//pdfaid:conformance|//@pdfaid:conformance", ns);
                return node == null ? string.Empty : node.InnerText;
            }
            catch (Exception)
            {
                // An unreadable PDF or malformed XMP also yields "", the same as a file without
                // metadata.
                return string.Empty;
            }
        }
        /// <summary>
        /// Adds an incremental update with /DSS: the signatures' certificates, their OCSP answers and CRLs.
        /// </summary>
        public static bool AddLTV(string strFileNameOriginal, string strFileNameResult, ref string strMessage)
        {
            // The input is copied into strFileNameResult with the additions; strFileNameOriginal
            // is only read.
            try
            {
                using (PdfReader reader = new PdfReader(strFileNameOriginal))
                using (FileStream fout = new FileStream(strFileNameResult, FileMode.Create))
                {
                    // true opens the stamper in append mode, so the signed bytes are kept and the
                    // DSS goes into a new revision.
                    PdfStamper stp = new PdfStamper(reader, fout, '\0', true);
                    PdfArray certs = new PdfArray(), ocsps = new PdfArray(), crls = new PdfArray();
                    foreach (string name in reader.AcroFields.GetSignatureNames())
                    {
                        // Each signature is verified again to get its chain, leaf first. A
                        // signature that cannot be read throws and ends the whole run.
                        Org.BouncyCastle.X509.X509Certificate[] chain = reader.AcroFields.VerifySignature(name).SignCertificateChain;
                        for (int k = 0; k < chain.Length; ++k)
                        {
                            certs.Add(stp.Writer.AddToBody(new PdfStream(chain[k].GetEncoded())).IndirectReference);
                            // The last element only has its certificate stored. OCSP and CRL data
                            // are fetched for each other certificate, with the next one as its
                            // issuer. A chain of three gives three certificates and at most two
                            // OCSP answers and two CRLs. Certificates shared between signatures
                            // are added again for each one.
                            if (k + 1 == chain.Length)
                                break;
                            string strURL = CertificateUtil.GetOcspUrl(chain[k]);
                            // OcspClientBouncyCastle yields a BasicOCSPResponse, which is wrapped
                            // into a full OCSPResponse. A null answer throws there and aborts the
                            // run.
                            if (strURL != null)
                                ocsps.Add(stp.Writer.AddToBody(new PdfStream(EncodeOcspResponse(new OcspClientBouncyCastle(chain[k], chain[k + 1], strURL).GetEncoded()))).IndirectReference);
                            strURL = CertificateUtil.GetCrlUrl(chain[k]);
                            // The CRL is stored exactly as downloaded. A failed download throws
                            // and aborts the run.
                            if (strURL != null)
                                crls.Add(stp.Writer.AddToBody(new PdfStream(new WebClient().DownloadData(strURL))).IndirectReference);
                        }
                    }
                    // With no stored certificates the file has no signatures, and the run fails
                    // with this message.
                    if (certs.Size == 0)
                        throw new Exception("O ficheiro não tem assinaturas.");
                    PdfDictionary dss = new PdfDictionary();
                    dss.Put(new PdfName("Certs"), certs);
                    dss.Put(new PdfName("OCSPs"), ocsps);
                    dss.Put(new PdfName("CRLs"), crls);
                    // The new DSS is linked from the catalog, which only takes effect because the
                    // next step writes the catalog into the new revision.
                    reader.Catalog.Put(new PdfName("DSS"), stp.Writer.AddToBody(dss).IndirectReference);
                    // The catalog is written again under its own number, in the new revision.
                    stp.Writer.AddToBody(reader.Catalog, (PdfIndirectReference)reader.Trailer.Get(PdfName.Root));
                    stp.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                strMessage = ex.Message;
                if (File.Exists(strFileNameResult))
                    File.Delete(strFileNameResult);
                return false;
            }
        }
        /// <summary>
        /// Wraps a BasicOCSPResponse (what OcspClientBouncyCastle gives) in a successful OCSPResponse.
        /// </summary>
        static byte[] EncodeOcspResponse(byte[] basicResponse)
        {
            // A missing answer becomes an exception, so callers stop instead of embedding an empty
            // OCSP entry.
            if (basicResponse == null)
                throw new Exception("Sem resposta OCSP.");
            return new OcspResponse(new OcspResponseStatus(OcspResponseStatus.Successful), new ResponseBytes(OcspObjectIdentifiers.PkixOcspBasic, new DerOctetString(basicResponse))).GetEncoded();
        }

        #region Assinar Hash
        /// <summary>
        /// Signs msg with signerCert as a CMS, embedding msg as content unless detached. An OCSP
        /// answer is added as a signed attribute when given. A timestamp token is added as an
        /// unsigned attribute when either tsaClient or strURLTimeStamp is set. Returns null with
        /// strErrorMessage set on any failure.
        /// </summary>
        public static byte[] SignMsg(byte[] msg, X509Certificate2 signerCert, bool detached, string strURLTimeStamp, out string strErrorMessage, ITsaClient tsaClient = null, byte[] ocsp = null)
        {
            strErrorMessage = string.Empty;
            byte[] signature = null;
            try
            {
                ContentInfo contentInfo = new ContentInfo(msg);
                SignedCms signedCms = new SignedCms(contentInfo, detached);
                CmsSigner cmsSigner = new CmsSigner(signerCert);
                // Only the signer certificate goes into the CMS, not its issuers.
                cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;
                // adbe-revocationInfoArchival: SEQUENCE { [1] SEQUENCE OF OCSPResponse }
                if (ocsp != null)
                    cmsSigner.SignedAttributes.Add(new AsnEncodedData("1.2.840.113583.1.1.8", new DerSequence(new DerTaggedObject(true, 1, new DerSequence(Asn1Object.FromByteArray(EncodeOcspResponse(ocsp))))).GetEncoded()));
                // silent false allows the key's provider to show its own prompt, such as a PIN
                // dialog, while signing.
                signedCms.ComputeSignature(cmsSigner, false);
                // With neither a URL nor a client, the .NET encoding is returned directly.
                if (strURLTimeStamp == string.Empty && tsaClient == null)
                    signature = signedCms.Encode();
                else
                {
                    // The CMS is re-parsed with BouncyCastle, because SignedCms is used here only
                    // to produce the signature and BouncyCastle can then replace each signer's
                    // unsigned attributes.
                    byte[] signedSBSigningTime = signedCms.Encode();

                    Org.BouncyCastle.Cms.CmsSignedData signedData = new Org.BouncyCastle.Cms.CmsSignedData(signedSBSigningTime);
                    List<Org.BouncyCastle.Cms.SignerInformation> signerInformationList = new List<Org.BouncyCastle.Cms.SignerInformation>();
                    foreach (Org.BouncyCastle.Cms.SignerInformation signerInformation in signedData.GetSignerInfos().GetSigners())
                    {
                        byte[] signature1 = signerInformation.GetSignature();
                        // The TSA stamps the SHA-1 of the signature value rather than of the
                        // document, which ties the token to this signer's signature.
                        SHA1 hash = new SHA1CryptoServiceProvider();
                        byte[] data = hash.ComputeHash(signature1);
                        // tsaClient takes precedence over strURLTimeStamp when both are given.
                        byte[] timestampStream = tsaClient != null ? tsaClient.GetTimeStampToken(null, data) : X509Utils.GetTimestampToken(strURLTimeStamp, null, null, data);

                        Dictionary<DerObjectIdentifier, object> attributes = new Dictionary<DerObjectIdentifier, object>();
                        Org.BouncyCastle.Asn1.Asn1Object asn1Object = new Org.BouncyCastle.Asn1.Asn1InputStream(timestampStream).ReadObject();
                        Org.BouncyCastle.Asn1.DerSet attributeValues = new Org.BouncyCastle.Asn1.DerSet(asn1Object);
                        Org.BouncyCastle.Asn1.Cms.Attribute timestampAttribute = new Org.BouncyCastle.Asn1.Cms.Attribute(new Org.BouncyCastle.Asn1.DerObjectIdentifier("1.2.840.113549.1.9.16.2.14"), attributeValues);
                        // The token is parsed into one ASN.1 object and wrapped in a single-value
                        // set under that attribute type.
                        attributes.Add(timestampAttribute.AttrType, timestampAttribute);
                        Org.BouncyCastle.Asn1.Cms.AttributeTable attributeTable = new Org.BouncyCastle.Asn1.Cms.AttributeTable(attributes);
                        // ReplaceUnsignedAttributes swaps in this one-entry table, so any unsigned
                        // attributes the signer had before are dropped.
                        signerInformationList.Add(Org.BouncyCastle.Cms.SignerInformation.ReplaceUnsignedAttributes(signerInformation, attributeTable));
                    }
                    Org.BouncyCastle.Cms.SignerInformationStore signerInformationStore = new Org.BouncyCastle.Cms.SignerInformationStore(signerInformationList);
                    // ReplaceSigners keeps the content and certificates and only swaps in the
                    // timestamped signer infos.
                    Org.BouncyCastle.Cms.CmsSignedData outData = Org.BouncyCastle.Cms.CmsSignedData.ReplaceSigners(signedData, signerInformationStore);
                    signature = outData.GetEncoded();
                }
            }
            catch (Exception ex)
            {
                // An exception from any step, including the TSA request, gives a null signature
                // and its message.
                signature = null;
                strErrorMessage = ex.Message;
            }
            return signature;
        }
        /// <summary>
        /// Builds the same CMS as SignMsg, but never adds an OCSP attribute or a timestamp.
        /// </summary>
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
