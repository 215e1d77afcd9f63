// Stands in for the e-signature library's XML signature API (tr.gov.tubitak.uekae.esya.api.xmlsignature), built on System.Security.Cryptography.Xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using tr.gov.tubitak.uekae.esya.api.common;
using tr.gov.tubitak.uekae.esya.api.common.crypto;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.config;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.document;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.model;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.model.xades;
using DsKeyInfo = System.Security.Cryptography.Xml.KeyInfo;
using DsTransform = System.Security.Cryptography.Xml.Transform;
using KeyInfo = tr.gov.tubitak.uekae.esya.api.xmlsignature.model.KeyInfo;
using SignedInfo = tr.gov.tubitak.uekae.esya.api.xmlsignature.model.SignedInfo;
using Transform = tr.gov.tubitak.uekae.esya.api.xmlsignature.model.Transform;

namespace tr.gov.tubitak.uekae.esya.api.xmlsignature
{
    public class XMLSignatureException : ESYAException
    {
        public XMLSignatureException(string message) : base(message) { }
    }

    /// <summary>Base folder for relative references, the document being signed, and settings.</summary>
    public class Context
    {
        internal readonly string BaseDir;
        internal XmlResolver Resolver = new XmlUrlResolver();

        public Context(string baseDir)
        {
            BaseDir = baseDir;
        }

        public XmlDocument Document { get; set; }
        public Config Config { get; set; }

        /// <summary>Used to fetch referenced documents that are not in the signed document.</summary>
        public void addExternalResolver(XmlResolver resolver)
        {
            Resolver = resolver;
        }

        internal Uri BaseUri
        {
            get { return new Uri(Path.GetFullPath(string.IsNullOrEmpty(BaseDir) ? "." : BaseDir) + Path.DirectorySeparatorChar); }
        }
    }

    public class DigestMethod
    {
        public static readonly DigestMethod SHA_256 = new DigestMethod(SignedXml.XmlDsigSHA256Url);
        public readonly string Url;
        private DigestMethod(string url) { Url = url; }
    }

    public class SignatureMethod
    {
        public static readonly SignatureMethod RSA_SHA256 = new SignatureMethod(SignedXml.XmlDsigRSASHA256Url);
        public readonly string Url;
        private SignatureMethod(string url) { Url = url; }
    }

    public class C14nMethod
    {
        public static readonly C14nMethod INCLUSIVE = new C14nMethod(SignedXml.XmlDsigC14NTransformUrl);
        public static readonly C14nMethod EXCLUSIVE_WITH_COMMENTS = new C14nMethod(SignedXml.XmlDsigExcC14NWithCommentsTransformUrl);
        public readonly string Url;
        private C14nMethod(string url) { Url = url; }
    }

    public class TransformType
    {
        public static readonly TransformType ENVELOPED = new TransformType(SignedXml.XmlDsigEnvelopedSignatureTransformUrl);
        public readonly string Url;
        private TransformType(string url) { Url = url; }
    }

    public enum ValidationResultType
    {
        VALID,
        INVALID,
        INCOMPLETE
    }

    public class ValidationResult
    {
        private readonly ValidationResultType mType;
        private readonly string mMessage;

        internal ValidationResult(ValidationResultType type, string message)
        {
            mType = type;
            mMessage = message;
        }

        public string toXml()
        {
            return "<ValidationResult type=\"" + mType + "\">" + SecurityElement.Escape(mMessage) + "</ValidationResult>";
        }
    }

    /// <summary>
    /// An XML-DSig signature (RSA-SHA256, SHA-256 digests) with XAdES SigningTime when one is set.
    /// The Element is a placeholder until sign() replaces it, in place, with the signature.
    /// </summary>
    public class XMLSignature
    {
        internal const string DS = SignedXml.XmlDsigNamespaceUrl;
        private const string XADES = "http://uri.etsi.org/01903/v1.3.2#";

        private readonly Context mContext;
        private readonly List<object[]> mReferences = new List<object[]>();
        private readonly KeyInfo mKeyInfo = new KeyInfo();
        private DateTime? mSigningTime;

        public XMLSignature(Context context) : this(context, true) { }

        /// <summary>wrap: the signature is the root of a document of its own; otherwise it is made in context.Document for the caller to place.</summary>
        public XMLSignature(Context context, bool wrap)
        {
            mContext = context;
            XmlDocument doc = wrap || context.Document == null ? new XmlDocument { PreserveWhitespace = true } : context.Document;
            Element = doc.CreateElement("Signature", DS);
            Element.SetAttribute("xmlns", DS);
            if (wrap) doc.AppendChild(Element);
            SignedInfo = new SignedInfo();
        }

        internal XMLSignature(Context context, XmlElement element)
        {
            mContext = context;
            Element = element;
        }

        public XmlElement Element { get; private set; }
        public SignedInfo SignedInfo { get; private set; }

        public string Id
        {
            get { return Element.GetAttribute("Id"); }
            set { Element.SetAttribute("Id", value); }
        }

        public DateTime SigningTime
        {
            get { return mSigningTime ?? DateTime.MinValue; }
            set { mSigningTime = value; }
        }

        public QualifyingProperties QualifyingProperties
        {
            get { return new QualifyingProperties(mContext, Element); }
        }

        /// <summary>The first certificate in the signature's KeyInfo.</summary>
        public ECertificate SigningCertificate
        {
            get
            {
                XmlNode c = Element.SelectSingleNode("*[local-name()='KeyInfo']/*[local-name()='X509Data']/*[local-name()='X509Certificate']");
                return c == null ? null : new ECertificate(Convert.FromBase64String(c.InnerText));
            }
        }

        /// <summary>
        /// In this stub, mimeType and embed are ignored. Each document is signed only by reference
        /// to its URI and is never copied into the signature, whereas the library places the
        /// document's content inside the signature when embed is true.
        /// </summary>
        public void addDocument(string uri, string mimeType, Transforms transforms, DigestMethod digestMethod, bool embed)
        {
            mReferences.Add(new object[] { uri, transforms, digestMethod });
        }

        public void addDocument(string uri, string mimeType, bool embed)
        {
            addDocument(uri, mimeType, null, DigestMethod.SHA_256, embed);
        }

        public void addKeyInfo(AsymmetricAlgorithm key)
        {
            mKeyInfo.Add(new model.keyinfo.KeyValue(key));
        }

        public void addKeyInfo(ECertificate certificate)
        {
            mKeyInfo.Add(new model.keyinfo.X509Data(certificate));
        }

        public KeyInfo createOrGetKeyInfo()
        {
            return mKeyInfo;
        }

        public void sign(BaseSigner signer)
        {
            XmlDocument doc = Element.OwnerDocument;
            // The element gives SignedXml the namespaces in scope where the signature will stand.
            SignedXml sx = new SignedXml(Element);
            sx.SigningKey = signer.Key;
            sx.SignedInfo.CanonicalizationMethod = SignedInfo.CanonicalizationMethod.Url;
            sx.SignedInfo.SignatureMethod = SignedInfo.SignatureMethod.Url;
            if (mSigningTime != null && Id == "")
                Id = "Signature-" + Guid.NewGuid().ToString("N");
            if (Id != "")
                sx.Signature.Id = Id;

            // Position of this signature among the document's signatures, for the enveloped transform.
            XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("ds", DS);
            int position = -1, i = 0;
            foreach (XmlNode n in doc.SelectNodes("//ds:Signature", nsm))
            {
                if (n == Element) position = i;
                i++;
            }

            foreach (object[] r in mReferences)
            {
                string uri = (string)r[0];
                Reference reference;
                if (uri == "" || uri.StartsWith("#"))
                    reference = new Reference(uri);
                else
                {
                    Uri target = new Uri(mContext.BaseUri, uri);
                    reference = new Reference((Stream)mContext.Resolver.GetEntity(target, null, typeof(Stream)));
                    reference.Uri = uri;
                }
                reference.DigestMethod = ((DigestMethod)r[2]).Url;
                if (r[1] != null)
                    foreach (Transform t in ((Transforms)r[1]).List)
                        reference.AddTransform(t.Url == TransformType.ENVELOPED.Url
                            ? new EnvelopedTransform(position)
                            : (DsTransform)CryptoConfig.CreateFromName(t.Url));
                sx.AddReference(reference);
            }

            if (mSigningTime != null)
            {
                // ds:Object/xades:QualifyingProperties/xades:SignedProperties/.../xades:SigningTime, signed by reference.
                string propsId = Id + "-SignedProperties";
                XmlElement obj = doc.CreateElement("ds", "Object", DS);
                XmlElement qp = Xades(obj, "QualifyingProperties");
                qp.SetAttribute("Target", "#" + Id);
                XmlElement sp = Xades(qp, "SignedProperties");
                sp.SetAttribute("Id", propsId);
                Xades(Xades(sp, "SignedSignatureProperties"), "SigningTime").InnerText =
                    XmlConvert.ToString(mSigningTime.Value, XmlDateTimeSerializationMode.Local);
                Element.AppendChild(obj);
                DataObject data = new DataObject();
                data.Data = obj.ChildNodes;
                sx.AddObject(data);
                Reference props = new Reference("#" + propsId);
                props.Type = "http://uri.etsi.org/01903#SignedProperties";
                props.DigestMethod = DigestMethod.SHA_256.Url;
                props.AddTransform(new XmlDsigExcC14NTransform());
                sx.AddReference(props);
            }

            sx.KeyInfo = mKeyInfo.toKeyInfo();
            try
            {
                sx.ComputeSignature();
            }
            catch (CryptographicException e)
            {
                throw new XMLSignatureException("İmza oluşturulamadı: " + e.Message);
            }
            XmlElement signed = (XmlElement)doc.ImportNode(sx.GetXml(), true);
            if (Element.ParentNode != null)
                Element.ParentNode.ReplaceChild(signed, Element);
            Element = signed;
        }

        private static XmlElement Xades(XmlElement parent, string name)
        {
            return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement("xades", name, XADES));
        }

        /// <summary>Writes the document that holds the signature.</summary>
        public void write(Stream stream)
        {
            Element.OwnerDocument.Save(stream);
            stream.Flush();
        }

        /// <summary>The first signature of the document.</summary>
        public static XMLSignature parse(Document document, Context context)
        {
            XmlDocument doc = document.load();
            context.Document = doc;
            XmlElement e = (XmlElement)doc.GetElementsByTagName("Signature", DS).Item(0);
            if (e == null)
                throw new XMLSignatureException("Belgede imza bulunamadı");
            return new XMLSignature(context, e);
        }

        /// <summary>Checks every reference digest and the signature value against the KeyInfo certificate.</summary>
        public ValidationResult verify()
        {
            ECertificate cert = SigningCertificate;
            if (cert == null)
                return new ValidationResult(ValidationResultType.INCOMPLETE, "İmzada sertifika bulunamadı");
            SignedXml sx = new SignedXml(Element.OwnerDocument);
            sx.Resolver = mContext.Resolver;
            try
            {
                sx.LoadXml(Element);
                bool detached = false;
                foreach (Reference r in sx.SignedInfo.References)
                    detached |= r.Uri != "" && !r.Uri.StartsWith("#");
                if (detached ? checkDetached(sx, cert.asX509Certificate2()) : sx.CheckSignature(cert.asX509Certificate2(), true))
                    return new ValidationResult(ValidationResultType.VALID, "İmza geçerli: " + cert.getSubject().stringValue());
                return new ValidationResult(ValidationResultType.INVALID, "İmza ya da imzalanan veri bozuk");
            }
            catch (Exception e)
            {
                return new ValidationResult(ValidationResultType.INCOMPLETE, "İmza doğrulanamadı: " + e.Message);
            }
        }

        /// <summary>
        /// SignedXml resolves no references outside the document, so these are checked here: every
        /// reference is a document fetched through the context's resolver, and the signature is RSA-SHA256.
        /// </summary>
        private bool checkDetached(SignedXml sx, X509Certificate2 cert)
        {
            string baseUri = Element.OwnerDocument.BaseURI;
            Uri baseDir = baseUri == "" ? mContext.BaseUri : new Uri(baseUri);
            foreach (Reference r in sx.SignedInfo.References)
            {
                if (r.Uri == "" || r.Uri.StartsWith("#"))
                    throw new XMLSignatureException("Ayrık imzada belge içi referans desteklenmiyor");
                object data = mContext.Resolver.GetEntity(new Uri(baseDir, r.Uri), null, typeof(Stream));
                foreach (DsTransform t in r.TransformChain)
                {
                    t.LoadInput(data);
                    data = t.GetOutput(typeof(Stream));
                }
                byte[] digest = ((HashAlgorithm)CryptoConfig.CreateFromName(r.DigestMethod)).ComputeHash((Stream)data);
                if (Convert.ToBase64String(digest) != Convert.ToBase64String(r.DigestValue))
                    return false;
            }
            if (sx.SignedInfo.SignatureMethod != SignatureMethod.RSA_SHA256.Url)
                throw new XMLSignatureException("Desteklenmeyen imza yöntemi: " + sx.SignedInfo.SignatureMethod);
            XmlDocument signedInfo = new XmlDocument { PreserveWhitespace = true };
            signedInfo.AppendChild(signedInfo.ImportNode(Element.SelectSingleNode("*[local-name()='SignedInfo']"), true));
            DsTransform c14n = sx.SignedInfo.CanonicalizationMethodObject;
            c14n.LoadInput(signedInfo);
            RSAPKCS1SignatureDeformatter rsa = new RSAPKCS1SignatureDeformatter(cert.PublicKey.Key);
            rsa.SetHashAlgorithm("SHA256");
            return rsa.VerifySignature(SHA256.Create().ComputeHash((Stream)c14n.GetOutput(typeof(Stream))), sx.SignatureValue);
        }

        /// <summary>Leaves out this signature (by its position among the document's signatures) while signing.</summary>
        private class EnvelopedTransform : XmlDsigEnvelopedSignatureTransform
        {
            private readonly int mPosition;

            public EnvelopedTransform(int position)
            {
                mPosition = position;
            }

            public override void LoadInput(object obj)
            {
                XmlDocument doc = obj as XmlDocument;
                if (doc != null && mPosition >= 0)
                {
                    XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
                    nsm.AddNamespace("ds", DS);
                    XmlNode n = doc.SelectNodes("//ds:Signature", nsm)[mPosition];
                    n.ParentNode.RemoveChild(n);
                }
                base.LoadInput(obj);
            }
        }
    }
}
