using System;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using tr.gov.tubitak.uekae.esya.api.common;
using tr.gov.tubitak.uekae.esya.api.common.crypto;
using tr.gov.tubitak.uekae.esya.api.common.util.bag;
using tr.gov.tubitak.uekae.esya.api.smartcard.pkcs11;

namespace xmlsig.samples.utils
{
    /// <summary>
    /// The card in the first reader, with an open session. A new one is made when that card is no
    /// longer in the readers.
    /// </summary>
    public class SmartCardManager
    {
        private static SmartCardManager mSCManager;

        public IBaseSmartCard bsc;
        private readonly String mTerminal;

        private SmartCardManager(String terminal)
        {
            Pair<long, CardType> slotCard = SmartOp.getSlotAndCardType(terminal);
            bsc = new P11SmartCard(slotCard.getmObj2());
            bsc.openSession(slotCard.getmObj1());
            mTerminal = terminal;
        }

        public static SmartCardManager getInstance()
        {
            String[] terminals = SmartOp.getCardTerminals();
            if (terminals == null || terminals.Length == 0)
                throw new SmartCardException("Kart takılı kart okuyucu bulunamadı");
            if (mSCManager == null || Array.IndexOf(terminals, mSCManager.mTerminal) < 0)
                mSCManager = new SmartCardManager(terminals[0]);
            return mSCManager;
        }

        /// <summary>
        /// The first signature certificate on the card that passes the flags; both false accepts any.
        /// </summary>
        public ECertificate getSignatureCertificate(bool checkIsQualified, bool checkBeingNonQualified)
        {
            foreach (byte[] aCert in bsc.getSignatureCertificates())
            {
                ECertificate cert = new ECertificate(aCert);
                if (checkIsQualified && !cert.isQualifiedCertificate())
                    continue;
                if (checkBeingNonQualified && cert.isQualifiedCertificate())
                    continue;
                return cert;
            }
            throw new ESYAException("Kartta uygun sertifika bulunmuyor");
        }

        /// <summary>
        /// Logs in with the PIN on every call, so a wrong PIN always fails here.
        /// </summary>
        public BaseSigner getSigner(String pin, ECertificate cert)
        {
            bsc.login(pin);
            return bsc.getSigner(cert, Algorithms.SIGNATURE_RSA_SHA256);
        }
    }
}
