using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using ma3api_xmlsignature_test;

namespace eFaturaPortal
{
    /// <summary>
    /// Shows an invoice's XML through an XSLT: the file xsltPath, else the bytes xslt, else the one
    /// embedded in the invoice, else Default.xslt beside the program; with none the XML itself.
    /// The page is shown as its text (cells split by tabs, rows on lines), since Mono's browser
    /// control draws nothing.
    /// </summary>
    public class FFaturaGoster : Form
    {
        RichTextBox txtFatura = new RichTextBox() { Dock = DockStyle.Fill, ReadOnly = true, WordWrap = false, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9) };

        public FFaturaGoster(string xml, string xsltPath) : this(xml, xsltPath, null) { }

        public FFaturaGoster(string xml, string xsltPath, byte[] xslt)
        {
            Width = 1000;
            Height = 700;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(txtFatura);
            txtFatura.Text = Metin(xml, xsltPath, xslt);
        }

        /// <summary>The text of the invoice as the chosen XSLT lays it out.</summary>
        public static string Metin(string xml, string xsltPath, byte[] xslt)
        {
            XmlDocument doc = new XmlDocument() { XmlResolver = null };
            doc.LoadXml(xml);
            if (!string.IsNullOrEmpty(xsltPath) && File.Exists(xsltPath)) xslt = File.ReadAllBytes(xsltPath);
            if (xslt == null)
            {
                XmlNode gomulu = XMLHelper.SelectSingleNode(doc.DocumentElement, "AdditionalDocumentReference/Attachment/EmbeddedDocumentBinaryObject");
                if (gomulu != null && gomulu.InnerText != "") xslt = Convert.FromBase64String(gomulu.InnerText);
                else if (File.Exists(Path.Combine(Application.StartupPath, "Default.xslt"))) xslt = File.ReadAllBytes(Path.Combine(Application.StartupPath, "Default.xslt"));
                else
                {
                    StringWriter sw = new StringWriter();
                    doc.Save(new XmlTextWriter(sw) { Formatting = Formatting.Indented });
                    return sw.ToString();
                }
            }
            XslCompiledTransform xt = new XslCompiledTransform();
            using (XmlReader r = XmlReader.Create(new MemoryStream(xslt), new XmlReaderSettings() { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                xt.Load(r);
            StringWriter html = new StringWriter();
            xt.Transform(doc, null, html);
            return HtmlMetni(html.ToString());
        }

        /// <summary>
        /// The readable text of an HTML page in reading order: table cells end in a tab, rows,
        /// paragraphs and breaks end a line, head, scripts and styles are dropped.
        /// </summary>
        public static string HtmlMetni(string html)
        {
            RegexOptions o = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            string s = Regex.Replace(html, @"<(head|script|style)\b.*?</\1\s*>", "", o);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"</(td|th)\s*>", "\t", o);
            s = Regex.Replace(s, @"<br\b[^>]*>|</(tr|p|div|h\d|li|table|caption|title)\s*>", "\n", o);
            s = WebUtility.HtmlDecode(Regex.Replace(s, @"<[^>]*>", ""));
            s = Regex.Replace(s, @"[ \u00A0]*([\t\n])[ \u00A0]*", "$1");
            s = Regex.Replace(s, @"[ \u00A0]{2,}", " ");
            s = Regex.Replace(s, @"\t*\n", "\n");
            return Regex.Replace(s, @"\n{3,}", "\n\n").Trim();
        }
    }
}
