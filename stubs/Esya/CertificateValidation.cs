// Stands in for the e-signature library's certificate validation (tr.gov.tubitak.uekae.esya.api.certificate.validation.*).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using tr.gov.tubitak.uekae.esya.api.certificate.validation.check.certificate;
using tr.gov.tubitak.uekae.esya.api.certificate.validation.policy;

namespace tr.gov.tubitak.uekae.esya.api.certificate.validation.policy
{
    /// <summary>The certificates a validation may end its chain at.</summary>
    public class ValidationPolicy
    {
        internal readonly List<X509Certificate2> TrustedCertificates = new List<X509Certificate2>();
    }

    /// <summary>
    /// Reads a policy file: &lt;ValidationPolicy&gt; holding &lt;TrustedCertificate file="path"/&gt;
    /// (path relative to the policy file) or &lt;TrustedCertificate&gt;base64 DER&lt;/TrustedCertificate&gt;.
    /// </summary>
    public static class PolicyReader
    {
        public static ValidationPolicy readValidationPolicy(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            ValidationPolicy policy = new ValidationPolicy();
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            foreach (XmlElement e in doc.GetElementsByTagName("TrustedCertificate"))
            {
                string file = e.GetAttribute("file");
                byte[] der = file != "" ? File.ReadAllBytes(Path.Combine(dir, file)) : Convert.FromBase64String(e.InnerText.Trim());
                policy.TrustedCertificates.Add(new X509Certificate2(der));
            }
            return policy;
        }
    }
}

namespace tr.gov.tubitak.uekae.esya.api.certificate.validation.check.certificate
{
    public enum CertificateStatus
    {
        VALID,
        NOT_IN_VALIDITY_PERIOD,
        NO_TRUSTED_CERT_FOUND,
        CHAIN_INVALID
    }

    public class CertificateStatusInfo
    {
        private readonly CertificateStatus mStatus;

        internal CertificateStatusInfo(CertificateStatus status)
        {
            mStatus = status;
        }

        public CertificateStatus getCertificateStatus() { return mStatus; }

        public override string ToString() { return mStatus.ToString(); }
    }
}

namespace tr.gov.tubitak.uekae.esya.api.certificate.validation
{
    public class ValidationSystem
    {
        internal readonly ValidationPolicy Policy;
        internal DateTime BaseValidationTime = DateTime.Now;

        internal ValidationSystem(ValidationPolicy policy)
        {
            Policy = policy;
        }

        public void setBaseValidationTime(DateTime time)
        {
            BaseValidationTime = time;
        }
    }

    public static class CertificateValidation
    {
        public static ValidationSystem createValidationSystem(ValidationPolicy policy)
        {
            return new ValidationSystem(policy);
        }

        /// <summary>
        /// VALID when every certificate of the chain is in its validity period at the base validation
        /// time and the chain ends at a certificate the policy trusts. Revocation is not checked.
        /// </summary>
        public static CertificateStatusInfo validateCertificate(ValidationSystem vs, ECertificate certificate)
        {
            X509Chain chain = new X509Chain();
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
            chain.ChainPolicy.VerificationTime = vs.BaseValidationTime;
            chain.ChainPolicy.ExtraStore.AddRange(vs.Policy.TrustedCertificates.ToArray());
            chain.Build(certificate.asX509Certificate2());

            foreach (X509ChainElement element in chain.ChainElements)
            {
                if (vs.BaseValidationTime < element.Certificate.NotBefore || vs.BaseValidationTime > element.Certificate.NotAfter)
                    return new CertificateStatusInfo(CertificateStatus.NOT_IN_VALIDITY_PERIOD);
                foreach (X509ChainStatus s in element.ChainElementStatus)
                    if ((s.Status & ~(X509ChainStatusFlags.UntrustedRoot | X509ChainStatusFlags.PartialChain | X509ChainStatusFlags.NotTimeValid
                        | X509ChainStatusFlags.NotTimeNested | X509ChainStatusFlags.RevocationStatusUnknown | X509ChainStatusFlags.OfflineRevocation)) != 0)
                        return new CertificateStatusInfo(CertificateStatus.CHAIN_INVALID);
            }
            string root = chain.ChainElements[chain.ChainElements.Count - 1].Certificate.Thumbprint;
            if (!vs.Policy.TrustedCertificates.Any(t => t.Thumbprint == root))
                return new CertificateStatusInfo(CertificateStatus.NO_TRUSTED_CERT_FOUND);
            return new CertificateStatusInfo(CertificateStatus.VALID);
        }
    }
}
