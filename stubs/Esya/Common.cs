// Stands in for the e-signature library's common types (tr.gov.tubitak.uekae.esya.api.common.*).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace tr.gov.tubitak.uekae.esya.api.common
{
    public class ESYAException : Exception
    {
        public ESYAException(string message) : base(message) { }
        public ESYAException(string message, Exception inner) : base(message, inner) { }
    }
}

namespace tr.gov.tubitak.uekae.esya.api.common.crypto
{
    /// <summary>Signs with a private key that the card hands out after login.</summary>
    public class BaseSigner
    {
        internal readonly AsymmetricAlgorithm Key;

        internal BaseSigner(AsymmetricAlgorithm key)
        {
            Key = key;
        }
    }

    public static class Algorithms
    {
        public const string SIGNATURE_RSA_SHA256 = "RSA-with-SHA256";
    }
}

namespace tr.gov.tubitak.uekae.esya.api.common.util
{
    public static class StringUtil
    {
        /// <summary>Upper-case hex, two digits a byte.</summary>
        public static string ToString(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "");
        }
    }

    /// <summary>Keeps the licence document it is given; nothing is checked against it.</summary>
    public static class LicenseUtil
    {
        internal static XmlDocument License;

        public static void setLicenseXml(Stream licenseXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(licenseXml);
            License = doc;
        }
    }
}

namespace tr.gov.tubitak.uekae.esya.api.common.util.bag
{
    public class Pair<T1, T2>
    {
        private readonly T1 mObj1;
        private readonly T2 mObj2;

        public Pair(T1 obj1, T2 obj2)
        {
            mObj1 = obj1;
            mObj2 = obj2;
        }

        public T1 getmObj1() { return mObj1; }
        public T2 getmObj2() { return mObj2; }
    }
}
