/*
 * Puts an enveloped XML signature into a UBL invoice file, using the certificate and signer of a
 * smart card. createEnvelopedBESWithNewC14NToSignedInfo loads the unsigned file and places a new
 * signature under the first ext:ExtensionContent. It references the whole document with an
 * enveloped-signature transform and SHA-256, adds the certificate to KeyInfo, and signs with
 * exclusive canonicalization with comments. The certificate and signer properties get their values
 * from SmartCardManager on first use and cache them, so one instance keeps the same certificate
 * and signer and logs in with the password stored before its first signature. readCertificate and
 * GetSerial report the certificate serial and the card serial.
 */
using NUnit.Framework;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using tr.gov.tubitak.uekae.esya.api.certificate.validation;
using tr.gov.tubitak.uekae.esya.api.certificate.validation.policy;
using tr.gov.tubitak.uekae.esya.api.common;
using tr.gov.tubitak.uekae.esya.api.common.crypto;
using tr.gov.tubitak.uekae.esya.api.common.util;
using tr.gov.tubitak.uekae.esya.api.smartcard.gui;
using tr.gov.tubitak.uekae.esya.api.smartcard.pkcs11;
using tr.gov.tubitak.uekae.esya.api.xmlsignature;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.model;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.model.keyinfo;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.model.keyinfo.x509;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.util;
using xmlsig.samples.utils;


namespace xmlsig.samples.attributes
{

    /// <summary>
    /// Holds the cached card certificate, signer, password and signing context for repeated signing
    /// calls on one instance.
    /// </summary>
    public class SignedInfoEnveloped : SampleBase
    {
        protected IBaseSmartCard bsc;
        public static readonly String SIGNATURE_FILENAME = "ForLansato.xml";

        /// <summary>
        /// Stays null until the certificate property is first read, then holds that certificate for
        /// the life of the instance.
        /// </summary>
        private ECertificate Certificate = null;

        /// <summary>
        /// NUnit runs this once before the fixture's tests. It configures log4net from
        /// ROOT_DIR\config\log4net.xml and loads the license.
        /// </summary>
        [OneTimeSetUp]
        public static void setUp()
        {
            log4net.Config.XmlConfigurator.Configure(
                new FileInfo(ROOT_DIR + "config\\log4net.xml"));
            loadLicense();
        }

        /// <summary>
        /// Replaced on each signing call with a context bound to the newly loaded document.
        /// </summary>
        private Context context = null;

        private BaseSigner Signer = null;

        /// <summary>
        /// Must be set before the signer property is first read. Because the signer is cached, a
        /// different password passed later has no effect on it.
        /// </summary>
        private String Password = "";

        /// <summary>
        /// Built on first read from Password and the certificate property, so this first read also
        /// triggers the certificate lookup and card login.
        /// </summary>
        private BaseSigner signer
        {
            get
            {
                if (Signer == null)
                    Signer = SmartCardManager.getInstance().getSigner(Password, certificate);
                return Signer;
            }
        }

        /// <summary>
        /// Fetches the card's signature certificate with neither qualified nor non-qualified
        /// required. It then reads a validation policy chosen by isMaliMuhurCertificate: the
        /// malimuhur policy file when true, the test policy otherwise. If reading a policy throws,
        /// Certificate is already set, so the next read returns the cached certificate without
        /// loading a policy again.
        /// </summary>
        private ECertificate certificate
        {
            get
            {
                if (Certificate == null)
                {
                    SmartCardManager cardManager = SmartCardManager.getInstance();
                    Certificate = cardManager.getSignatureCertificate(false, false);


                    ValidationPolicy policy;

                    if (Certificate.isMaliMuhurCertificate())
                    {
                        String policyXml = ROOT_DIR + "/docs/config/test/certval-policy-malimuhur.xml";
                        policy = PolicyReader.readValidationPolicy(policyXml);
                        ValidationSystem vs = CertificateValidation.createValidationSystem(policy);
                    }
                    else
                    {
                        String policyXml = ROOT_DIR + "/docs/config/test/certval-policy-test.xml";
                        policy = PolicyReader.readValidationPolicy(policyXml);
                        ValidationSystem vs = CertificateValidation.createValidationSystem(policy);
                    }

                }
                return Certificate;
            }
        }
        /// <summary>
        /// Shows a SlotList dialog over aSecenekList. Any result other than OK gives -1; otherwise
        /// it gives the selected index.
        /// </summary>
        public static int askOption(System.Windows.Forms.Control aParent, System.Drawing.Icon aIcon,
                                  string[] aSecenekList, string aBaslik, string[] aOptions)
        {
            SlotList list = new SlotList(null, aIcon, aSecenekList, aBaslik);
            System.Windows.Forms.DialogResult dr = list.ShowDialog();
            if (dr != System.Windows.Forms.DialogResult.OK)
                return -1;
            return list.getSelectedIndex();
        }

        /// <summary>
        /// Filters the raw certificates by the qualified flags. It throws when nothing matches a
        /// required kind, returns a single match directly, and otherwise lets the user pick, giving
        /// null on cancel.
        /// </summary>
        private ECertificate selectCertificate(bool checkIsQualified, bool checkBeingNonQualified, System.Collections.Generic.List<byte[]> aCerts)
        {
            if (aCerts != null && aCerts.Count == 0)
                throw new ESYAException("Kartta sertifika bulunmuyor");

            if (checkIsQualified && checkBeingNonQualified)
                throw new ESYAException("Bir sertifika ya nitelikli sertifikadir, ya niteliksiz sertifikadir. Hem nitelikli hem niteliksiz olamaz");

            System.Collections.Generic.List<ECertificate> matchingCerts = new System.Collections.Generic.List<ECertificate>();
            foreach (var aCert in aCerts)
            {
                ECertificate c = new ECertificate(aCert);
                if (checkIsQualified)
                {
                    if (c.isQualifiedCertificate())
                        matchingCerts.Add(c);
                }
                else if (checkBeingNonQualified)
                {
                    if (!c.isQualifiedCertificate())
                        matchingCerts.Add(c);
                }
                else
                {
                    matchingCerts.Add(c);
                }
            }

            ECertificate cert = null;

            //Secilecek nitelikli veya niteliksiz sertifika yoksa hata firlat
            if (matchingCerts.Count == 0)
            {
                //Nitelikli sertifika eklemek gerekiyor ama kartta nitelikli sertifika yoksa hata firlat
                if (checkIsQualified)
                    throw new ESYAException("Kartta nitelikli sertifika bulunmuyor");

                //Niteliksiz sertifika eklemek gerekiyor ama kartta niteliksiz sertifika yoksa hata firlat
                if (checkBeingNonQualified)
                    throw new ESYAException("Kartta niteliksiz sertifika bulunmuyor");
            }//Tek secilecek nitelikli veya niteliksiz sertifika varsa direk cert'e ata
            else if (matchingCerts.Count == 1)
            {
                cert = matchingCerts[0];
            }//Birden fazla secilecek sertifika varsa, secim yapilabilmesi icin listele
            else
            {
                //Secim yapabilmek icin sertifika listesi hazirla
                String[] options = new String[matchingCerts.Count];
                for (int i = 0; i < matchingCerts.Count; i++)
                {
                    // Entries follow matchingCerts order, so the index returned by askOption
                    // selects the same certificate.
                    options[i] = matchingCerts[i].getSubject().getCommonNameAttribute();
                }
                //Listeden Sertifika sec
                int selected = askOption(null, null,
                        options, "Sertifika Listesi", new[] { "Tamam" });

                //Cancel Secildi, imza atilmamali, hicbir degisiklik yapmadan cikilmali
                if (selected < 0)
                    cert = null;
                else
                    //Secilen sertifikayi cert'e ata
                    cert = matchingCerts[selected];
            }

            return cert;
        }
        /// <summary>
        /// Any exception while fetching the certificate or reading its serial is swallowed, and the
        /// result is an empty string.
        /// </summary>
        public string readCertificate()
        {
            String serial = "";

            try
            {
                serial = certificate.asX509Certificate2().SerialNumber;
            }
            catch (Exception)
            {

            }
            return serial;
        }
        /// <summary>
        /// Returns an empty string when there is no manager or no open card. Otherwise it turns the
        /// card's serial bytes into text with StringUtil.ToString.
        /// </summary>
        public String GetSerial()
        {
            SmartCardManager SCMan = SmartCardManager.getInstance();
            if (SCMan == null)
                return "";
            else
                return SCMan.bsc == null ? "" : StringUtil.ToString(SCMan.bsc.getSerial());


        }
        /// <summary>
        /// Any exception inside is rethrown as an NUnit AssertionException that carries only the
        /// original message.
        /// </summary>
        public void createEnvelopedBESWithNewC14NToSignedInfo(String unsignedAbsolutePath, String signedAbsolutePath, String password)
        {
            try
            {
                Console.WriteLine("createEnvelopedBESWithNewC14NToSignedInfo");
                // Stored before the signer property is first read, because that read uses it to
                // log in.
                Password = password;
                // Unsigned XML'i yükle
                XmlDocument envelopeDoc = newEnvelope(unsignedAbsolutePath);
                // GetElementsByTagName matches qualified names, so the document must use the "ext"
                // prefix exactly. A missing element gives null, and the failure ends in
                // an AssertionException.
                XmlElement ublextensions = (XmlElement)envelopeDoc.GetElementsByTagName("ext:UBLExtensions").Item(0);
                XmlElement ublextension = (XmlElement)ublextensions.GetElementsByTagName("ext:UBLExtension").Item(0);
                XmlElement extensionContent = (XmlElement)ublextension.GetElementsByTagName("ext:ExtensionContent").Item(0);

                context = new Context(BASE_DIR);
                context.Document = envelopeDoc;

                // 3. İmzayı gerçekleştirecek objeyi oluştur
                XMLSignature signature = new XMLSignature(context, false);
                // The signature Id comes from the first cbc:ID text in the document; invoice ID
                // ABC1 gives Signature_ABC1.
                string signatureId = "Signature_" + envelopeDoc.GetElementsByTagName("cbc:ID").Item(0).InnerText;
                signature.Id = signatureId;
                signature.SigningTime = DateTime.Now;
                // 4. İmzayı belgeye ekle
                extensionContent.AppendChild(signature.Element);

                // 6. Referans kısmına eklenecek transformları ekle
                // Orjinal belge enveloped edildiğinden, imzalanan veri içerisinde imza da 
                // yer almaktadır. İmzayı atmadan önce içerisinde imza değeri bulunan alanın
                // belgeden çıkarılması gerekmektedir. Bunun için 'Enveloped Signature Transform'
                //yanı imzası çıkarıp sonra imzalama için ilgili transform eklenmesi gerekmektedir.

                Transforms transforms = new Transforms(context);
                transforms.addTransform(new Transform(context, TransformType.ENVELOPED.Url));

                // An empty URI references the whole containing document. Together with the
                // enveloped transform, the digest covers the invoice without the signature itself.
                signature.addDocument("", "text/xml", transforms, DigestMethod.SHA_256, false);

                // 7. İmzayı gerçekleştirecek kişinin bilgilerini imzaya ekle
                X509Certificate2 x509cer = certificate.asX509Certificate2();
                // KeyInfo gets both the certificate's public key value and the certificate itself.
                signature.addKeyInfo(x509cer.PublicKey.Key);
                signature.addKeyInfo(certificate);

                // Sertifika bilgisinin KeyInfo düğümüne eklenmesi
                KeyInfo keyInfo = signature.createOrGetKeyInfo();

                //tag KeyInfo de X509Data bilgisi var mı
                int KeyInfoCount = keyInfo.ElementCount;
                int i = 0;
                KeyInfoElement keyInfoElm;
                X509Data x509Data;
                X509SubjectName x509Name;
                // Adds the certificate's subject name to the first KeyInfo child whose runtime
                // type is X509Data or a base of it, then stops.
                for (; i < KeyInfoCount; i++)
                {
                    keyInfoElm = keyInfo.get(i);
                    if (keyInfoElm.GetType().IsAssignableFrom(typeof(X509Data)))
                    {
                        x509Data = (X509Data)keyInfoElm;
                        x509Name = new X509SubjectName(context, certificate.getSubject().stringValue());
                        x509Data.add(x509Name);
                        break;
                    }
                }
                signature.addKeyInfo(certificate);

                //// SignedInfo düğümü imzalandı
                signature.SignedInfo.CanonicalizationMethod = C14nMethod.EXCLUSIVE_WITH_COMMENTS;

                // Reading signer here logs in to the card with Password on first use; later calls
                // reuse the same signer.
                signature.sign(signer);

                // FileMode.Create replaces any existing file at the signed path.
                Stream stream = new FileStream(signedAbsolutePath, FileMode.Create);
                // The XML_PREAMBLE bytes are written only when the document text lacks
                // XML_PREAMBLE_STR, so they do not appear twice.
                if (!envelopeDoc.InnerXml.Contains(XmlUtil.XML_PREAMBLE_STR))
                {
                    byte[] preamble = XmlUtil.XML_PREAMBLE;
                    stream.Write(preamble, 0, preamble.Length);
                }
                envelopeDoc.Save(stream);
                stream.Close();
            }
            catch (Exception e)
            {
                throw new AssertionException(e.Message);
            }
        }
    }
}
