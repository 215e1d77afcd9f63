// Stands in for the e-signature library's XML signature model, util, config and document types (tr.gov.tubitak.uekae.esya.api.xmlsignature.*).
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.model.keyinfo;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.model.keyinfo.x509;

namespace tr.gov.tubitak.uekae.esya.api.xmlsignature.model
{
    public class SignedInfo
    {
        public C14nMethod CanonicalizationMethod { get; set; } = C14nMethod.INCLUSIVE;
        public SignatureMethod SignatureMethod { get; set; } = SignatureMethod.RSA_SHA256;
    }

    public class Transform
    {
        internal readonly string Url;

        public Transform(Context context, string url)
        {
            Url = url;
        }
    }

    public class Transforms
    {
        internal readonly List<Transform> List = new List<Transform>();

        public Transforms(Context context) { }

        public void addTransform(Transform transform)
        {
            List.Add(transform);
        }
    }

    public class KeyInfo
    {
        private readonly List<KeyInfoElement> mElements = new List<KeyInfoElement>();

        public int ElementCount { get { return mElements.Count; } }

        public KeyInfoElement get(int index) { return mElements[index]; }

        internal void Add(KeyInfoElement element) { mElements.Add(element); }

        internal System.Security.Cryptography.Xml.KeyInfo toKeyInfo()
        {
            System.Security.Cryptography.Xml.KeyInfo keyInfo = new System.Security.Cryptography.Xml.KeyInfo();
            foreach (KeyInfoElement e in mElements)
                keyInfo.AddClause(e.Clause);
            return keyInfo;
        }
    }
}

namespace tr.gov.tubitak.uekae.esya.api.xmlsignature.model.keyinfo
{
    public abstract class KeyInfoElement
    {
        internal abstract KeyInfoClause Clause { get; }
    }

    public class KeyValue : KeyInfoElement
    {
        private readonly AsymmetricAlgorithm mKey;

        internal KeyValue(AsymmetricAlgorithm key) { mKey = key; }

        internal override KeyInfoClause Clause { get { return new RSAKeyValue((RSA)mKey); } }
    }

    /// <summary>The certificate, plus any subject names added.</summary>
    public class X509Data : KeyInfoElement
    {
        private readonly KeyInfoX509Data mData;

        internal X509Data(ECertificate certificate)
        {
            mData = new KeyInfoX509Data(certificate.asX509Certificate2());
        }

        public void add(X509SubjectName name)
        {
            mData.AddSubjectName(name.Name);
        }

        internal override KeyInfoClause Clause { get { return mData; } }
    }
}

namespace tr.gov.tubitak.uekae.esya.api.xmlsignature.model.keyinfo.x509
{
    public class X509SubjectName
    {
        internal readonly string Name;

        public X509SubjectName(Context context, string name) { Name = name; }
    }
}

namespace tr.gov.tubitak.uekae.esya.api.xmlsignature.model.xades
{
    /// <summary>The XAdES QualifyingProperties of a signature.</summary>
    public class QualifyingProperties
    {
        private readonly Context mContext;
        private readonly XmlElement mSignature;

        internal QualifyingProperties(Context context, XmlElement signature)
        {
            mContext = context;
            mSignature = signature;
        }

        /// <summary>Null when the signature has none.</summary>
        public UnsignedSignatureProperties UnsignedSignatureProperties
        {
            get
            {
                XmlElement e = (XmlElement)mSignature.SelectSingleNode("*[local-name()='Object']/*[local-name()='QualifyingProperties']"
                    + "/*[local-name()='UnsignedProperties']/*[local-name()='UnsignedSignatureProperties']");
                return e == null ? null : new UnsignedSignatureProperties(mContext, e);
            }
        }
    }

    public class UnsignedSignatureProperties
    {
        private readonly Context mContext;
        private readonly XmlElement mElement;

        internal UnsignedSignatureProperties(Context context, XmlElement element)
        {
            mContext = context;
            mElement = element;
        }

        public IList<XMLSignature> AllCounterSignatures
        {
            get
            {
                List<XMLSignature> list = new List<XMLSignature>();
                foreach (XmlElement s in mElement.SelectNodes("*[local-name()='CounterSignature']/*[local-name()='Signature']"))
                    list.Add(new XMLSignature(mContext, s));
                return list;
            }
        }
    }
}

namespace tr.gov.tubitak.uekae.esya.api.xmlsignature.util
{
    public static class XmlUtil
    {
        public const string XML_PREAMBLE_STR = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
        public static readonly byte[] XML_PREAMBLE = Encoding.UTF8.GetBytes(XML_PREAMBLE_STR);
    }
}

namespace tr.gov.tubitak.uekae.esya.api.xmlsignature.config
{
    /// <summary>The signature settings file, loaded as it is.</summary>
    public class Config
    {
        internal readonly XmlDocument Document = new XmlDocument();

        public Config(string xmlPath)
        {
            Document.Load(xmlPath);
        }
    }
}

namespace tr.gov.tubitak.uekae.esya.api.xmlsignature.document
{
    public abstract class Document
    {
        internal abstract XmlDocument load();
    }

    public class FileDocument : Document
    {
        private readonly FileInfo mFile;

        public FileDocument(FileInfo file) { mFile = file; }

        internal override XmlDocument load()
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(mFile.FullName);
            return doc;
        }
    }
}
