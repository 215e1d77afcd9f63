/*
 * Signs a sample text file as a detached XML signature with a smart card, as an NUnit test. It
 * loads the license, references ./sample.txt, sets RSA-SHA256 and adds the card's signature
 * certificate to KeyInfo. It then signs with a signer built from PIN and writes smartcard.xml into
 * BASE_DIR. XMLSignatureException and IOException are only printed, so the test passes even when
 * signing fails.
 */
using System;
using System.IO;
using NUnit.Framework;
using tr.gov.tubitak.uekae.esya.api.xmlsignature;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using xmlsig.samples.utils;


namespace xmlsig.samples.smartcard
{
    public class SmartCardSigner : SampleBase
    {

        public static readonly String SIGNATURE_FILENAME = "smartcard.xml";

        [Test]
        public void createDetachedBesWithSmartCard()
        {
            try
            {
                loadLicense();

                Context context = new Context(BASE_DIR);
                XMLSignature signature = new XMLSignature(context);
                signature.addDocument("./sample.txt", "text/plain", false);
                signature.SignedInfo.SignatureMethod = tr.gov.tubitak.uekae.esya.api.xmlsignature.SignatureMethod.RSA_SHA256;
                ECertificate cert = SmartCardManager.getInstance().getSignatureCertificate(false, false);
                signature.addKeyInfo(cert);
                signature.sign(SmartCardManager.getInstance().getSigner(PIN, cert));
                signature.write(new FileStream(BASE_DIR + SIGNATURE_FILENAME, FileMode.Create));
            }
            catch (XMLSignatureException e)
            {
                Console.WriteLine(e.StackTrace);
            }
            catch (IOException e)
            {
                Console.WriteLine(e.StackTrace);
            }
        }
    }
}
