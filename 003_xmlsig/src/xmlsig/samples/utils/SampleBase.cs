using System;
using System.IO;
using System.Xml;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using tr.gov.tubitak.uekae.esya.api.common.crypto;
using tr.gov.tubitak.uekae.esya.api.common.util;

namespace xmlsig.samples.utils
{
    /// <summary>
    /// Paths, licence, card PIN and envelope loading shared by the samples and the signer.
    /// </summary>
    public class SampleBase
    {
        /// <summary>
        /// Folder of this assembly, ending with a separator: config\log4net.xml and
        /// docs/config/test/certval-policy-*.xml ship beside it.
        /// </summary>
        public static String ROOT_DIR = Path.GetDirectoryName(typeof(SampleBase).Assembly.Location) + Path.DirectorySeparatorChar;

        /// <summary>
        /// Working folder, ending with a separator: the samples read and write their files here.
        /// </summary>
        public static String BASE_DIR = Environment.CurrentDirectory + Path.DirectorySeparatorChar;

        /// <summary>
        /// Card PIN of the samples, from the SMARTCARD_PIN setting.
        /// </summary>
        public static String PIN = Environment.GetEnvironmentVariable("SMARTCARD_PIN");

        /// <summary>
        /// Loads ROOT_DIR/lisans/lisans.xml when it is there.
        /// </summary>
        public static void loadLicense()
        {
            String lisans = ROOT_DIR + "lisans" + Path.DirectorySeparatorChar + "lisans.xml";
            if (File.Exists(lisans))
                using (FileStream fs = new FileStream(lisans, FileMode.Open, FileAccess.Read))
                    LicenseUtil.setLicenseXml(fs);
        }

        /// <summary>
        /// The signature certificate of the card.
        /// </summary>
        public static ECertificate CERTIFICATE
        {
            get { return SmartCardManager.getInstance().getSignatureCertificate(false, false); }
        }

        /// <summary>
        /// The card is a PKCS#12 file; this logs in to it with PIN.
        /// </summary>
        public static BaseSigner getSignerFromPfx()
        {
            return SmartCardManager.getInstance().getSigner(PIN, CERTIFICATE);
        }

        /// <summary>
        /// Whitespace is kept, so the signed content is saved exactly as it was signed.
        /// </summary>
        public XmlDocument newEnvelope(String path)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(path);
            return doc;
        }

        /// <summary>
        /// Fetches documents that signatures refer to outside the signed file.
        /// </summary>
        public static XmlResolver getPolicyResolver()
        {
            return new XmlUrlResolver();
        }
    }
}
