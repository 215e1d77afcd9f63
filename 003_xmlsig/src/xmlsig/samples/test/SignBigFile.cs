/*
 * Writes a large XML file and then signs part of it as an enveloped XML signature. createBigXml
 * writes xmlFileN.xml under BASE_DIR: an envelope root around a data element with id data1,
 * holding 20000 numbered elements. newBigEnvelope loads that file back into an XmlDocument.
 * createEnveloped signs the data1 element inside that document and saves it as big_enveloped.xml,
 * so it needs the file from createBigXml to exist already. setUp configures log4net and loads the
 * license once before the fixture's tests run.
 */
using log4net.Config;
using NUnit.Framework;
using System;
using System.IO;
using System.Xml;
using tr.gov.tubitak.uekae.esya.api.common;
using tr.gov.tubitak.uekae.esya.api.common.crypto;
using tr.gov.tubitak.uekae.esya.api.xmlsignature;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.util;
using xmlsig.samples.utils;

namespace xmlsig.samples.test
{
    [TestFixture]
    public class SignBigFile : SampleBase
    {
        public static readonly string SIGNATURE_FILENAME = "big_enveloped.xml";

        [OneTimeSetUp]
        public static void setUp()
        {
            XmlConfigurator.Configure(new FileInfo(ROOT_DIR + "config\\log4net.xml"));
            loadLicense();
        }

        [Test]
        public void createBigXml()
        {
            StreamWriter fout = new StreamWriter(BASE_DIR + "xmlFileN.xml");
            String s = "<envelope>\n";
            s += "<data id=\"data1\">\n";
            fout.Write(s);
            // Each pass writes one line, such as "<tag0>" followed by 100 digits and "</tag0>", so
            // the loop writes 20000 such lines.
            for (int i = 0; i < 20000; i++)
            {
                s = "";
                s += "<tag" + i + ">";
                // Ten copies of the ten-digit string give 100 characters of content per element.
                for (int j = 0; j < 10; j++)
                    s += "1234567890";
                s += "</tag" + i + ">\n";
                fout.Write(s);
            }
            s = "</data>\n";
            s += "</envelope>";
            fout.Write(s);
            fout.Close();
        }

        [Test]
        public void createEnveloped()
        {
            XmlDocument doc = newBigEnvelope();

            XMLSignature signature = new XMLSignature(new Context(BASE_DIR) { Document = doc }, false);

            // Appending the signature element under the root puts it inside the same document it
            // signs, which gives the enveloped form the output name refers to.
            doc.DocumentElement.AppendChild(signature.Element);

            // "#data1" is a same-document reference to the element whose id is data1, declared
            // with type text/xml.
            signature.addDocument("#data1", "text/xml", false);
            BaseSigner signer = getSignerFromPfx();
            signature.addKeyInfo(CERTIFICATE);

            signature.sign(signer);
            Stream fileStream = new FileStream(BASE_DIR + SIGNATURE_FILENAME, FileMode.Create);
            // The preamble bytes go first, and only when the serialized document does not already
            // contain them, so they are not written twice.
            if (!doc.InnerXml.Contains(XmlUtil.XML_PREAMBLE_STR))
            {
                byte[] preamble = XmlUtil.XML_PREAMBLE;
                fileStream.Write(preamble, 0, preamble.Length);
            }

            doc.Save(fileStream);
            fileStream.Close();
        }

        public XmlDocument newBigEnvelope()
        {
            Exception cause = null;
            try
            {
                byte[] envelopeBytes = File.ReadAllBytes(BASE_DIR + "xmlFileN.xml");
                MemoryStream bais = new MemoryStream(envelopeBytes);

                XmlDocument doc = new XmlDocument();
                // Keeping whitespace keeps the newline text between elements in the loaded
                // document that gets signed.
                doc.PreserveWhitespace = true;
                XmlReader reader = XmlReader.Create(bais);
                doc.Load(reader);
                return doc;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
                cause = ex;
            }

            // Any failure above is printed and passed on as the inner cause of this exception.
            throw new ESYAException("Cant construct envelope xml ", cause);
        }

    }
}
