// Stands in for the e-signature library's certificate types (tr.gov.tubitak.uekae.esya.api.asn.x509).
using System;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

namespace tr.gov.tubitak.uekae.esya.api.asn.x509
{
    /// <summary>An X.509 certificate given as DER bytes.</summary>
    public class ECertificate
    {
        private readonly byte[] mEncoded;
        private readonly X509Certificate2 mCert;

        public ECertificate(byte[] aCertificate)
        {
            mEncoded = aCertificate;
            mCert = new X509Certificate2(aCertificate);
        }

        /// <summary>True when the issuer is a "Mali Mühür" (financial seal) certificate authority.</summary>
        public bool isMaliMuhurCertificate()
        {
            CompareInfo ci = CultureInfo.InvariantCulture.CompareInfo;
            CompareOptions o = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;
            return ci.IndexOf(mCert.Issuer, "Mali Mühür", o) >= 0 || ci.IndexOf(mCert.Issuer, "Mali Muhur", o) >= 0;
        }

        /// <summary>True when the certificate carries the qcStatements extension (RFC 3739).</summary>
        public bool isQualifiedCertificate()
        {
            return mCert.Extensions["1.3.6.1.5.5.7.1.3"] != null;
        }

        public EName getSubject()
        {
            return new EName(mCert);
        }

        public X509Certificate2 asX509Certificate2()
        {
            return new X509Certificate2(mEncoded);
        }
    }

    /// <summary>The subject name of a certificate.</summary>
    public class EName
    {
        private readonly X509Certificate2 mCert;

        internal EName(X509Certificate2 cert)
        {
            mCert = cert;
        }

        public string getCommonNameAttribute()
        {
            return mCert.GetNameInfo(X509NameType.SimpleName, false);
        }

        public string stringValue()
        {
            return mCert.SubjectName.Name;
        }
    }
}
