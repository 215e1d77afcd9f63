using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using NUnit.Framework;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using tr.gov.tubitak.uekae.esya.api.certificate.validation;
using tr.gov.tubitak.uekae.esya.api.certificate.validation.policy;
using tr.gov.tubitak.uekae.esya.api.common;
using tr.gov.tubitak.uekae.esya.api.common.crypto;
using tr.gov.tubitak.uekae.esya.api.common.util;
using tr.gov.tubitak.uekae.esya.api.common.util.bag;
using tr.gov.tubitak.uekae.esya.api.smartcard.gui;
using tr.gov.tubitak.uekae.esya.api.smartcard.pkcs11;
using tr.gov.tubitak.uekae.esya.api.xmlsignature;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.config;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.model;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.util;
using xmlsig.samples.attributes;
namespace ma3api_xmlsignature_test
{
    /// <summary>
    /// The fixed GUID identifies this class to COM callers, and AutoDual builds the class interface
    /// from the public members. Changing the GUID, or adding or reordering public members, changes
    /// what already registered or early-bound callers see.
    /// </summary>
    [GuidAttribute("8C6DAD17-0612-4166-AD35-3A55DDEAF62E")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DelphiImporter : DelphiAraYuz
    {
        protected IBaseSmartCard bsc;
        protected BaseSigner mSigner;
        /// <summary>
        /// One instance is shared by every Imzalat call on this object. It keeps the certificate
        /// and signer after first use, so a Password given on a later call is not used once the
        /// signer exists.
        /// </summary>
        protected SignedInfoEnveloped env = new SignedInfoEnveloped();

        /// <summary>
        /// Shows the list modally. Returns the zero-based index of the chosen entry, or -1 when the
        /// dialog closes with anything other than OK.
        /// </summary>
        public static int askOption(Control aParent, Icon aIcon,
                                  string[] aSecenekList, string aBaslik, string[] aOptions)
        {
            SlotList list = new SlotList(null, aIcon, aSecenekList, aBaslik);
            DialogResult dr = list.ShowDialog();
            if (dr != DialogResult.OK)
                return -1;
            return list.getSelectedIndex();
        }

        public string test(string aa, string bb)
        {
            return aa;
        }

        public string readCertificate()
        {
            return env.readCertificate();
        }
        /// <summary>
        /// Each string is one invoice document. Each is saved as &lt;ID&gt;.uxml in a new folder,
        /// signed to &lt;ID&gt;.xml, and the folder is zipped under Gonder and deleted. Failures
        /// come back as the returned text, so callers compare the result with "ok".
        /// </summary>
        public string Imzalat(string[] FaturaXML, string XMLPath, string Password)
        {
            // XMLPath is joined without a separator, so it must end with one. For example,
            // "C:\a\b\" becomes "C:\a\b\<guid>\". The new GUID keeps each call's files apart.
            string UnsignedPath = XMLPath + Guid.NewGuid() + "\\";
            if (!Directory.Exists(UnsignedPath)) Directory.CreateDirectory(UnsignedPath);
            foreach (var item in FaturaXML)
            {
                try
                {
                    // The first item that fails ends the call with its message. Items saved before
                    // it remain in the folder.
                    if (item.Trim() == "") throw new Exception("Boş xml olamaz!");
                    XmlDocument XMLDocument = new XmlDocument();
                    XMLDocument.LoadXml(item);
                    // The invoice ID is the file name, so two invoices with the same ID map to one
                    // file and the later Save overwrites the earlier.
                    string FaturaNo = XMLHelper.SelectSingleNode(XMLDocument.DocumentElement, "ID", "").InnerText;
                    if (UnsignedPath != "")
                    {
                        // GetFullPath resolves "..", so an ID such as "..\x" resolves outside the
                        // folder and is rejected by the next check. The comparison ignores case,
                        // as Windows paths do.
                        string UnsignedFile = Path.GetFullPath(UnsignedPath + FaturaNo + ".uxml");
                        if (!UnsignedFile.StartsWith(Path.GetFullPath(UnsignedPath), StringComparison.OrdinalIgnoreCase))
                            throw new Exception("Geçersiz fatura numarası: " + FaturaNo);
                        XMLDocument.Save(UnsignedFile);
                    }
                }
                catch (Exception e)
                {
                    return e.Message;
                }
            }
            string zour = "";
            string zush = "";
            try
            {
                if (Directory.Exists(UnsignedPath))
                {
                    // ToList takes a snapshot, so deleting files inside the loop does not disturb
                    // it. zush ends up holding the last file processed.
                    foreach (var item in Directory.GetFiles(UnsignedPath, "*.uxml").ToList())
                    {
                        FileInfo fi = new FileInfo(item);
                        zour = item;
                        // Drops the five characters ".uxml" and adds ".xml". For example,
                        // "C:\a\b\<guid>\A1.uxml" becomes "C:\a\b\<guid>\A1.xml".
                        zush = item.Substring(0, item.Length - 5) + ".xml";
                        env.createEnvelopedBESWithNewC14NToSignedInfo(zour, zush, Password);
                        // Deleted only after signing returns, so the zip holds only signed files.
                        // A signing failure throws past this line, skipping the delete and the
                        // zip.
                        File.Delete(item);
                    }
                    string pakGIBPaketAdi = "";
                    // zush stays empty when no file was signed, and then no zip is made.
                    if (zush != "")
                    {
                        FileInfo fi = new FileInfo(zush);
                        // Uses the parent of the GUID folder's parent and the local date. For
                        // "C:\a\b\<guid>\A1.xml" this gives "C:\a\Gonder\<yyyy-MM-dd>\".
                        string ZipPath = fi.Directory.Parent.Parent.FullName + "\\Gonder\\" + DateTime.Now.ToString("yyyy-MM-dd") + "\\";
                        if (!Directory.Exists(ZipPath)) Directory.CreateDirectory(ZipPath);

                        // The GUID folder name becomes the zip name, so every call adds a distinct
                        // zip to the day folder.
                        pakGIBPaketAdi = fi.Directory.Name;
                        string zp = ZipPath + pakGIBPaketAdi + ".zip";
                        FastZip za = new FastZip();
                        // Recursive, with an empty filter, so every file left in the folder is
                        // packed.
                        za.CreateZip(zp, UnsignedPath, true, "");
                        // Reached only after CreateZip returns, so a failed zip leaves the signed
                        // files on disk.
                        fi.Directory.Delete(true);
                        fi = null;


                    }
                    return "ok";
                }
                return UnsignedPath + " bulunamadı!";
            }
            catch (Exception e)
            {
                // For a wrapped failure, only the inner exception's message is returned.
                if (e.InnerException != null) return e.InnerException.Message;
                return e.Message;
            }
        }
        /// <summary>
        /// With both flags false every certificate qualifies. Despite its name, nonQCerts holds
        /// whichever certificates pass the filter, qualified ones included when checkIsQualified is
        /// set. Returns null if the user cancels the list.
        /// </summary>
        private ECertificate selectCertificate(bool checkIsQualified, bool checkBeingNonQualified, List<byte[]> aCerts)
        {
            if (aCerts != null && aCerts.Count == 0)
                throw new ESYAException("Kartta sertifika bulunmuyor");

            if (checkIsQualified && checkBeingNonQualified)
                throw new ESYAException("Bir sertifika ya nitelikli sertifikadir, ya niteliksiz sertifikadir. Hem nitelikli hem niteliksiz olamaz");

            List<ECertificate> nonQCerts = new List<ECertificate>();
            foreach (var aCert in aCerts)
            {
                ECertificate c = new ECertificate(aCert);
                if (checkIsQualified)
                {
                    if (c.isQualifiedCertificate())
                        nonQCerts.Add(c);
                }
                else if (checkBeingNonQualified)
                {
                    if (!c.isQualifiedCertificate())
                        nonQCerts.Add(c);
                }
                else
                {
                    nonQCerts.Add(c);
                }
            }

            ECertificate cert = null;

            //Secilecek nitelikli veya niteliksiz sertifika yoksa hata firlat
            if (nonQCerts.Count == 0)
            {
                //Nitelikli sertifika eklemek gerekiyor ama kartta nitelikli sertifika yoksa hata firlat
                if (checkIsQualified)
                    throw new ESYAException("Kartta nitelikli sertifika bulunmuyor");

                //Niteliksiz sertifika eklemek gerekiyor ama kartta niteliksiz sertifika yoksa hata firlat
                if (checkBeingNonQualified)
                    throw new ESYAException("Kartta niteliksiz sertifika bulunmuyor");
            }//Tek secilecek nitelikli veya niteliksiz sertifika varsa direk cert'e ata
            else if (nonQCerts.Count == 1)
            {
                cert = nonQCerts[0];
            }//Birden fazla secilecek sertifika varsa, secim yapilabilmesi icin listele
            else
            {
                //Secim yapabilmek icin sertifika listesi hazirla
                String[] options = new String[nonQCerts.Count];
                for (int i = 0; i < nonQCerts.Count; i++)
                {
                    options[i] = nonQCerts[i].getSubject().getCommonNameAttribute();
                }
                //Listeden Sertifika sec
                int selected = 0;

                // Options are built in nonQCerts order, so the returned index maps straight back.
                selected = DelphiImporter.askOption(null, null,
                        options, "Sertifika Listesi", new[] { "Tamam" });

                //Cancel Secildi, imza atilmamali, hicbir degisiklik yapmadan cikilmali
                if (selected < 0)
                    cert = null;
                else
                    //Secilen sertifikayi cert'e ata
                    cert = nonQCerts[selected];
            }

            return cert;
        }


        private static void TestEnvelopedSignatureInitialize(String lisansFilePath)
        {
            LicenseUtil.setLicenseXml(new FileStream(lisansFilePath, FileMode.Open));
        }
        private void createEnvelopedBes(XmlDocument envelopeDoc, String configxml, String lisansyol, String pinNo, bool nitelik)
        {
            string rootPath = "c:\\efaturaportal\\";
            TestEnvelopedSignatureInitialize(rootPath + "lisans\\lisans.xml");
            String SIGNATURE_FILENAME = "sig_bes_enveloped.xsig";
            String BASE_DIR = rootPath + "\\api-xmlsignature\\docs\\config\\";
            Context context = new Context(BASE_DIR);
            context.Config = new Config(rootPath + "xmlsignature-config.xml");
            configxml += "xmlsignature-config.xml";
            context.Config = new Config(configxml);
            context.Document = envelopeDoc;

            XMLSignature signature_0 = new XMLSignature(context, false);
            signature_0.SigningTime = DateTime.Now;
            envelopeDoc.DocumentElement.AppendChild(signature_0.Element);

            // "#data1" is a same-document reference, so the document needs an element whose Id is
            // data1.
            signature_0.addDocument("#data1", "text/xml", false);

            var tmpList = SmartOp.getCardTerminals();
            string selectedReader = "";
            if (tmpList == null || tmpList.Length == 0)
                throw new SmartCardException("Kart takılı kart okuyucu bulunamadı");

            int selected = 0;
            // With a single reader no list is shown.
            if (tmpList.Length == 1)
                selectedReader = tmpList[selected];
            else
            {
                selected = DelphiImporter.askOption(null, null,
                        tmpList, "Okuyucu Listesi", new[] { "Tamam" });

                //Cancel Secildi, imza atilmamali
                if (selected < 0)
                    return;
                selectedReader = tmpList[selected];
            }
            System.Windows.Forms.MessageBox.Show("1");
            var slotAndCardType = SmartOp.getSlotAndCardType(selectedReader);
            System.Windows.Forms.MessageBox.Show("2");
            Pair<long, CardType> slotCard = slotAndCardType;
            bsc = new P11SmartCard(slotCard.getmObj2());
            // The session must be open before certificates can be read from the card.
            bsc.openSession(slotCard.getmObj1());
            List<byte[]> certList = bsc.getSignatureCertificates();
            ECertificate cert = selectCertificate(false, false, certList);
            //Cancel Secildi, imza atilmamali
            if (cert == null)
                return;
            signature_0.addKeyInfo(cert);
            // Sign with smartcard signer
            bsc.login(pinNo);
            // Login comes before getSigner, because PKCS#11 private-key operations require a
            // logged-in session.
            mSigner = bsc.getSigner(cert, Algorithms.SIGNATURE_RSA_SHA256);
            signature_0.sign(mSigner);

            //write to file
            String outputPath = rootPath + "\\docs\\samples\\signatures\\output\\";
            Directory.CreateDirectory(outputPath);
            String output = outputPath + SIGNATURE_FILENAME;
            envelopeDoc.Save(output);
            System.Windows.Forms.MessageBox.Show("xml imza atıldı... imzalı dosya yeri:" + outputPath);

        }
    }

}
