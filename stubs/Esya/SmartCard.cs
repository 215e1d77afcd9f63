// Stands in for the smart card and its reader (tr.gov.tubitak.uekae.esya.api.smartcard.pkcs11): the card is a PKCS#12 file named by SMARTCARD_PFX, its password is the PIN.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using tr.gov.tubitak.uekae.esya.api.common.crypto;
using tr.gov.tubitak.uekae.esya.api.common.util.bag;

namespace tr.gov.tubitak.uekae.esya.api.smartcard.pkcs11
{
    public class SmartCardException : Exception
    {
        public SmartCardException(string message) : base(message) { }
    }

    public enum CardType
    {
        PKCS12_FILE
    }

    public interface IBaseSmartCard
    {
        byte[] getSerial();
        void openSession(long slot);
        List<byte[]> getSignatureCertificates();
        void login(string pin);
        BaseSigner getSigner(ECertificate cert, string algorithm);
    }

    /// <summary>
    /// The reader: one terminal when the SMARTCARD_PFX environment variable names an existing file.
    /// The slot is the terminal's index.
    /// </summary>
    public static class SmartOp
    {
        public const string SETTING = "SMARTCARD_PFX";
        private const string PREFIX = "PKCS#12 ";

        public static string[] getCardTerminals()
        {
            string file = Environment.GetEnvironmentVariable(SETTING);
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return new string[0];
            return new[] { PREFIX + Path.GetFullPath(file) };
        }

        public static Pair<long, CardType> getSlotAndCardType(string terminal)
        {
            int slot = Array.IndexOf(getCardTerminals(), terminal);
            if (slot < 0)
                throw new SmartCardException("Kart okuyucu bulunamadı: " + terminal);
            return new Pair<long, CardType>(slot, CardType.PKCS12_FILE);
        }

        internal static string cardFile(long slot)
        {
            string[] terminals = getCardTerminals();
            if (slot < 0 || slot >= terminals.Length)
                throw new SmartCardException("Slot bulunamadı: " + slot);
            return terminals[slot].Substring(PREFIX.Length);
        }
    }

    /// <summary>
    /// A card session over the PKCS#12 file. Certificates stored unencrypted in the file are the
    /// card's public objects; the private key needs login with the file's password.
    /// </summary>
    public class P11SmartCard : IBaseSmartCard
    {
        private readonly CardType mCardType;
        private byte[] mCard;
        private X509Certificate2Collection mLoggedIn;

        /// <summary>
        /// The card type is only stored in this stub. The library uses it to pick the PKCS#11
        /// module that talks to that kind of card.
        /// </summary>
        public P11SmartCard(CardType cardType)
        {
            mCardType = cardType;
        }

        public void openSession(long slot)
        {
            mCard = File.ReadAllBytes(SmartOp.cardFile(slot));
            mLoggedIn = null;
        }

        /// <summary>The card file's SHA-256, first eight bytes, after a 0xF1 marker byte.</summary>
        public byte[] getSerial()
        {
            byte[] hash;
            using (SHA256 sha = SHA256.Create())
                hash = sha.ComputeHash(session());
            return new byte[] { 0xF1 }.Concat(hash.Take(8)).ToArray();
        }

        /// <summary>Certificates that have a key on the card (a localKeyID attribute); all of them if none has.</summary>
        public List<byte[]> getSignatureCertificates()
        {
            List<byte[]> all = new List<byte[]>(), keyed = new List<byte[]>();
            byte[] card = session();
            try
            {
                // PFX ::= SEQUENCE { version, authSafe ContentInfo, macData }
                List<Tlv> pfx = Tlv.Read(Tlv.Read(card)[0].Value);
                foreach (Tlv info in Tlv.Read(Tlv.Read(Data(pfx[1]))[0].Value))
                {
                    List<Tlv> ci = Tlv.Read(info.Value);
                    if (ci[0].Hex != OID_DATA)
                        continue; // encrypted contents are private objects
                    foreach (Tlv bag in Tlv.Read(Tlv.Read(Data(info))[0].Value))
                    {
                        List<Tlv> b = Tlv.Read(bag.Value);
                        if (b[0].Hex != OID_CERT_BAG)
                            continue;
                        List<Tlv> certBag = Tlv.Read(Tlv.Read(b[1].Value)[0].Value);
                        byte[] cert = Tlv.Read(certBag[1].Value)[0].Value;
                        all.Add(cert);
                        if (b.Count > 2 && Tlv.Read(b[2].Value).Any(a => Tlv.Read(a.Value)[0].Hex == OID_LOCAL_KEY_ID))
                            keyed.Add(cert);
                    }
                }
            }
            catch (Exception)
            {
                throw new SmartCardException("Kart dosyası okunamadı (PKCS#12 DER bekleniyor)");
            }
            return keyed.Count > 0 ? keyed : all;
        }

        public void login(string pin)
        {
            X509Certificate2Collection certs = new X509Certificate2Collection();
            try
            {
                certs.Import(session(), pin, X509KeyStorageFlags.Exportable);
            }
            catch (CryptographicException)
            {
                mLoggedIn = null;
                throw new SmartCardException("Kart girişi başarısız: PIN hatalı");
            }
            mLoggedIn = certs;
        }

        /// <summary>
        /// In this stub, algorithm is ignored. The returned signer only carries the private key,
        /// and the signature method is taken later from the signature's SignedInfo, whereas the
        /// library builds a signer for the algorithm named here.
        /// </summary>
        public BaseSigner getSigner(ECertificate cert, string algorithm)
        {
            if (mLoggedIn == null)
                throw new SmartCardException("Karta giriş yapılmadı");
            string thumbprint = cert.asX509Certificate2().Thumbprint;
            foreach (X509Certificate2 c in mLoggedIn)
                if (c.HasPrivateKey && c.Thumbprint == thumbprint)
                    return new BaseSigner(c.PrivateKey);
            throw new SmartCardException("Sertifikanın anahtarı kartta bulunamadı");
        }

        private byte[] session()
        {
            if (mCard == null)
                throw new SmartCardException("Kart oturumu açılmadı");
            return mCard;
        }

        private const string OID_DATA = "2A864886F70D010701";
        private const string OID_CERT_BAG = "2A864886F70D010C0A0103";
        private const string OID_LOCAL_KEY_ID = "2A864886F70D010915";

        // ContentInfo ::= SEQUENCE { contentType, [0] EXPLICIT OCTET STRING }
        private static byte[] Data(Tlv contentInfo)
        {
            return Tlv.Read(Tlv.Read(contentInfo.Value)[1].Value)[0].Value;
        }

        /// <summary>One DER element: tag and contents (definite lengths only).</summary>
        private class Tlv
        {
            public byte Tag;
            public byte[] Value;
            public string Hex { get { return BitConverter.ToString(Value).Replace("-", ""); } }

            public static List<Tlv> Read(byte[] der)
            {
                List<Tlv> list = new List<Tlv>();
                int p = 0;
                while (p < der.Length)
                {
                    byte tag = der[p++];
                    int len = der[p++];
                    if (len == 0x80 || len > 0x84)
                        throw new ArgumentException("DER");
                    if (len > 0x80)
                    {
                        int n = len - 0x80;
                        len = 0;
                        while (n-- > 0) len = (len << 8) | der[p++];
                    }
                    if (p + len > der.Length)
                        throw new ArgumentException("DER");
                    byte[] value = new byte[len];
                    Array.Copy(der, p, value, 0, len);
                    list.Add(new Tlv { Tag = tag, Value = value });
                    p += len;
                }
                return list;
            }
        }
    }
}
