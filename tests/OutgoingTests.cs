/*
 * Tests the outgoing-invoice window of the portal against two databases, a hotel one (Otel) and an
 * accounting one (Ets), both filled by Hazirla with two branches and invoices in and out of March
 * 2024. Acik and Uzun build that data, add optional CONFIG settings, open the window, set the date
 * range to March 2024 and click the filter, so every test starts from a listed grid. Helpers then
 * select rows by FATID, click menu items, answer dialogs through p.Answer and read the results
 * back with SQL. Private FMain members (CreateXML, OnDoubleClick) are reached by reflection.
 * Temizle removes the envelope and XML folders after each test.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eFaturaPortal;
using NUnit.Framework;

namespace eFatura.Tests
{
    /// <summary>
    /// Outgoing invoices: the list of both sources, status buttons, signed envelopes, the invoice
    /// window, removing numbers and fixing the counter, on stand-in databases with two branches.
    /// </summary>
    [TestFixture]
    public class OutgoingTests
    {
        /// <summary>
        /// Fixed invoice date inside the 1–31 March 2024 range that Aralik sets; Gun.AddMonths(-2)
        /// falls in January, outside it.
        /// </summary>
        static readonly DateTime Gun = new DateTime(2024, 3, 15, 12, 0, 0);

        /// <summary>Two branches; hotel invoices 1 (branch 1), 2 (branch 2), 3 (out of range), 4 (prepared);
        /// accounting invoices 10 (branch 1), 11 (branch 2), 12 (out of range), 13 (prepared), each with one line.</summary>
        static Portal Hazirla()
        {
            // All inserts below go in before Open, so the window reads them when it opens.
            var p = new Portal();
            Portal.Sql(p.Otel, "INSERT INTO OTEL VALUES ('9999999999')");
            Portal.Sql(p.Ets, "INSERT INTO SUBELER (SUBEID,SUBEADI,SUBEVDNO,SUBEVD,YAZUNVANI,ADRES1,IL,ILCE,TEL) VALUES (1,'Merkez','1111111111','Antalya','Deniz Otel A.Ş.','Sahil Yolu 5','Antalya','Muratpaşa','0242'),(2,'Kemer','2222222222','Kemer','Kemer Otel Ltd.','Liman Cd. 1','Antalya','Kemer','0242')");
            // Hotel invoices carry no branch id; GVDNO holds a branch tax number, which links
            // invoice 2 to branch 2 and the others to branch 1.
            Otel(p, 1, "1111111111", Gun, 1);
            Otel(p, 2, "2222222222", Gun, 1);
            Otel(p, 3, "1111111111", Gun.AddMonths(-2), 1);
            Otel(p, 4, "1111111111", Gun, 2);
            Ets(p, 10, 1, Gun, 1);
            Ets(p, 11, 2, Gun, 1);
            Ets(p, 12, 1, Gun.AddMonths(-2), 1);
            Ets(p, 13, 1, Gun, 2);
            p.SaveDefinitions();
            return p;
        }

        /// <summary>
        /// Adds one hotel invoice of 1000 net, 100 VAT and 1100 total, with FATNO "O"+id and
        /// EFATURADURUM set to durum.
        /// </summary>
        static void Otel(Portal p, int id, string gvdno, DateTime tarih, int durum)
        {
            Portal.Sql(p.Otel, "INSERT INTO VW_EFATURA (FATID,FISTURID,ACIKLAMA,UUID,FATNO,EFATURADURUM,TARIH,FATURATOPLAM,GENELTOPLAM,FATURAKDV,FATURANETTOPLAM,UNVANI,FATURADRES,VD,VDNO,DOVIZ,EFATURAINDYOK,GVDNO) " +
                "VALUES (@p0,1,'Konaklama',@p1,@p2,@p3,@p4,1000,1100,100,1000,'Ahmet Yılmaz','Lara Cd. 3','Konyaaltı','12345678901','TL',0,@p5)",
                id, Guid.NewGuid().ToString(), "O" + id, durum, tarih.ToString("yyyy-MM-dd HH:mm:ss"), gvdno);
            // Its single line is 2 × 500 at 10 %, which matches the header's 1000 net and 100 VAT.
            Portal.Sql(p.Otel, "INSERT INTO VW_EFATURAISL (FATID,SATIRNO,SATIRADET,SATIRBFIYAT,SATIRKDVTUTAR,SATIRKDVORAN,SATIRACIKLAMA,FBIRIM,ARATOPLAM) VALUES (@p0,1,2,500,100,10,'Oda','Adet',1000)", id);
        }

        /// <summary>
        /// Adds one accounting invoice of branch sube, with FATNO "E"+id and a fresh UUID; 200 net
        /// + 36 VAT = 236.
        /// </summary>
        static void Ets(Portal p, int id, int sube, DateTime tarih, int durum)
        {
            Portal.Sql(p.Ets, "INSERT INTO FATURA (FATID,SUBEID,FISTURID,FISDURUMID,FISHESAPID,TARIH,FATNO,UNVANI,ADRES1,ADRES2,ADRES3,VD,VDNO,TOPLAM,KDV,GTOPLAM,EFATURADURUM,UUID,EFATTURU) " +
                "VALUES (@p0,@p1,52,0,7,@p2,@p3,'Mavi Ticaret','Çarşı 1','','','Muratpaşa','7777777777',200,36,236,@p4,@p5,1)",
                id, sube, tarih.ToString("yyyy-MM-dd HH:mm:ss"), "E" + id, durum, Guid.NewGuid().ToString());
            // OR IGNORE lets every call add the same stock row 5 without failing on the second
            // call.
            Portal.Sql(p.Ets, "INSERT OR IGNORE INTO STOK VALUES (5,'S5','Kalem')");
            // The line is 4 × 50 at 18 %, which gives the header's 200 net and 36 VAT.
            Portal.Sql(p.Ets, "INSERT INTO FATISL (FATID,STOKID,KDV,ADET,FBIRIM,BFIYAT) VALUES (@p0,5,18,4,'Adet',50)", id);
        }

        /// <summary>
        /// The list bound to the Giden grid; its rows hold both sources.
        /// </summary>
        static IList Liste(Portal p) { return (IList)p.Item<BindingSource>("bsGiden").DataSource; }

        static string[] Satirlar(Portal p)
        {
            // The row type is read by reflection, and each row becomes "DATABASETUR:FATID", for
            // example "ETS:-10" for accounting invoice 10.
            return Liste(p).Cast<object>().Select(r => r.GetType().GetProperty("DATABASETUR").GetValue(r) + ":" + r.GetType().GetProperty("FATID").GetValue(r)).ToArray();
        }

        static void Aralik(Portal p)
        {
            // Covers all of March 2024: Gun is inside, Gun.AddMonths(-2) is not.
            p.Item<DevExpress.XtraBars.BarEditItem>("mnuBaslangic").EditValue = new DateTime(2024, 3, 1);
            p.Item<DevExpress.XtraBars.BarEditItem>("mnuBitis").EditValue = new DateTime(2024, 3, 31);
        }

        /// <summary>
        /// The Giden grid control holds a DataGridView child, and tests click and read that child.
        /// </summary>
        static DataGridView Izgara(Portal p) { return p.Item<DevExpress.XtraGrid.GridControl>("gridGiden").Controls.OfType<DataGridView>().First(); }

        /// <summary>Selects the grid rows of the given FATIDs (accounting rows negative, as listed).</summary>
        static void Sec(Portal p, params int[] ids)
        {
            // FATIDs in list order; the grid shows rows in the same order, so a list index is a
            // row index.
            var rows = Liste(p).Cast<object>().Select(r => (int)r.GetType().GetProperty("FATID").GetValue(r)).ToList();
            DataGridView g = Izgara(p);
            // Clears any earlier selection, so only the given ids end up selected.
            g.ClearSelection();
            // An id that is not listed gives IndexOf −1, and Rows[-1] throws.
            foreach (int id in ids) g.Rows[rows.IndexOf(id)].Selected = true;
        }

        /// <summary>
        /// The column name is concatenated into the SQL because only values can be parameters; Otel
        /// reads from VW_EFATURA and Ets from FATURA.
        /// </summary>
        static object Otel(Portal p, string col, int id) { return Portal.Scalar(p.Otel, "SELECT " + col + " FROM VW_EFATURA WHERE FATID = @p0", id); }
        static object Ets(Portal p, string col, int id) { return Portal.Scalar(p.Ets, "SELECT " + col + " FROM FATURA WHERE FATID = @p0", id); }

        static void Ayar(Portal p, string key, string value)
        {
            // Stores one setting under program eFaturaPortal, section eFatura.
            Portal.Sql(p.Otel, "INSERT INTO CONFIG (PROGNAME,SECTIONSTR,KEYNAME,VALUESTR) VALUES ('eFaturaPortal','eFatura',@p0,@p1)", key, value);
        }

        /// <summary>
        /// Settings come as key, value pairs: Acik("Anahtar Parolasi", "1234") writes one CONFIG
        /// row.
        /// </summary>
        static Portal Acik(params string[] ayarlar)
        {
            Portal p = Hazirla();
            // Settings are written before Open so the window sees them; an odd count makes
            // ayarlar[i + 1] run past the array.
            for (int i = 0; i < ayarlar.Length; i += 2) Ayar(p, ayarlar[i], ayarlar[i + 1]);
            p.Open();
            Aralik(p);
            p.Click("mnuFiltrele");
            return p;
        }

        [TearDown]
        public void Temizle()
        {
            // Removes the envelope (Gonder) and XML output folders, so files from one test do not
            // show up in the next.
            foreach (string d in new[] { "Gonder", "XML" })
                if (Directory.Exists(Path.Combine(TestContext.CurrentContext.TestDirectory, d))) Directory.Delete(Path.Combine(TestContext.CurrentContext.TestDirectory, d), true);
        }

        [Test]
        public void Filtrele_ListsBothSourcesOfTheRangeTabAndBranch()
        {
            // No branch is set here, yet only branch 1 rows are listed, and the accounting rows
            // appear as negative FATIDs.
            using (var p = Acik())
            {
                // Invoices 3 and 12 are dated January and 4 and 13 sit on another tab, so only 10
                // and 1 match.
                CollectionAssert.AreEquivalent(new[] { "ETS:-10", "O/M:1" }, Satirlar(p));
                Assert.AreEqual("Mavi Ticaret", Izgara(p).Rows[0].Cells["colUNVANI"].FormattedValue);
                p.Item<DevExpress.XtraBars.BarEditItem>("mnuSube").EditValue = 2;
                // Pumps messages so the branch change refreshes the list before it is read.
                Portal.Pump(() => false, 200);
                CollectionAssert.AreEquivalent(new[] { "ETS:-11", "O/M:2" }, Satirlar(p));
                // A null branch lists both branches of the range.
                p.Item<DevExpress.XtraBars.BarEditItem>("mnuSube").EditValue = null; // no branch chosen: all of them
                Portal.Pump(() => false, 200);
                CollectionAssert.AreEquivalent(new[] { "ETS:-10", "ETS:-11", "O/M:1", "O/M:2" }, Satirlar(p));
                p.Item<DevExpress.XtraBars.BarEditItem>("mnuSube").EditValue = 1;
                // Tab 1 lists the status-2 invoices 4 and 13.
                p.Item<DevExpress.XtraTab.XtraTabControl>("TabG").SelectedTabPageIndex = 1;
                Portal.Pump(() => false, 200);
                CollectionAssert.AreEquivalent(new[] { "ETS:-13", "O/M:4" }, Satirlar(p));
                // On tab 1, Beklet, Onayla and Gonder are enabled and XML creation is not.
                Assert.AreEqual(new[] { true, false, true, true }, new[] { "mnuBeklet", "mnuXMLYap", "mnuOnayla", "mnuGonder" }.Select(x => p.Item<DevExpress.XtraBars.BarItem>(x).Enabled).ToArray());
            }
        }

        /// <summary>The listed window of Hazirla with ek more waiting (Bekleyen) hotel invoices of branch 1, FATID 20 on.</summary>
        static Portal Uzun(int ek)
        {
            // Same setup as Acik without settings, plus ek extra waiting branch-1 hotel invoices.
            Portal p = Hazirla();
            for (int i = 0; i < ek; i++) Otel(p, 20 + i, "1111111111", Gun, 1);
            p.Open();
            Aralik(p);
            p.Click("mnuFiltrele");
            return p;
        }

        [Test]
        public void ShorterListShowsItsFirstRowCurrent_EmptyListNone()
        {
            // Tab 0 then lists 8 rows: hotel 1, hotel 20–25 and accounting 10, so row 7 is the
            // last.
            using (var p = Uzun(6))
            {
                DataGridView g = Izgara(p);
                g.CurrentCell = g.Rows[7].Cells[0];
                // Clears recorded messages so the last assertion shows that no message appears
                // while switching tabs.
                p.Seen.Clear();
                p.Item<DevExpress.XtraTab.XtraTabControl>("TabG").SelectedTabPageIndex = 1;
                Portal.Pump(() => false, 200);
                // Tab 1 has only invoices 4 and 13: the current row moves from 7 to the first row,
                // 0.
                Assert.AreEqual(new[] { 2, 0 }, new[] { g.Rows.Count, g.CurrentRow.Index });
                p.Item<DevExpress.XtraTab.XtraTabControl>("TabG").SelectedTabPageIndex = 2;
                Portal.Pump(() => false, 200);
                Assert.AreEqual(0, g.Rows.Count);
                // Tab 2 lists nothing, so no row is current.
                Assert.IsNull(g.CurrentRow);
                CollectionAssert.IsEmpty(p.Seen);
            }
        }

        /// <summary>Clicks a row of the Giden grid through the X server (xdotool), holding the given key.</summary>
        static void Tikla(DataGridView g, int row, string key = null)
        {
            // Targets column 1 of the row, 5 pixels inside its cell, in screen coordinates for
            // xdotool.
            System.Drawing.Rectangle r = g.GetCellDisplayRectangle(1, row, false);
            System.Drawing.Point at = g.PointToScreen(new System.Drawing.Point(r.X + 5, r.Y + 5));
            // With a key the command is "keydown ctrl click 1 keyup ctrl", so the click is a real
            // modifier click.
            string args = "mousemove " + at.X + " " + at.Y + (key == null ? " click 1" : " keydown " + key + " click 1 keyup " + key);
            using (var x = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
                Portal.Pump(() => x.HasExited, 10000);
            Portal.Pump(() => false, 300);
        }

        [Test]
        public void CtrlClickAddsARowToTheSelectionOrTakesItOut()
        {
            // Uzun(4) lists 6 rows, so rows 1, 3 and 4 exist.
            using (var p = Uzun(4))
            {
                DataGridView g = Izgara(p);
                var view = p.Item<DevExpress.XtraGrid.Views.Grid.GridView>("gridView1");
                Tikla(g, 1);
                Tikla(g, 3, "ctrl");
                Tikla(g, 4, "ctrl");
                Assert.AreEqual(new[] { 1, 3, 4 }, view.GetSelectedRows());
                // A second ctrl-click on row 3 removes it and leaves the others selected.
                Tikla(g, 3, "ctrl");
                Assert.AreEqual(new[] { 1, 4 }, view.GetSelectedRows());
            }
        }

        [Test]
        public void FaturalarYuklendi_AsksOncePerBatchSetsTheStatusAndDeletesTheEnvelope()
        {
            // The setting with value 1 turns on deleting the envelope file after upload.
            using (var p = Acik("Yuklenen E-Faturayi Sil", "1"))
            {
                string zarf = Guid.NewGuid().ToString();
                Portal.Sql(p.Otel, "UPDATE VW_EFATURA SET EFATURAZARF = @p0 WHERE FATID = 4", zarf);
                // The zip sits under Gonder/<invoice date>/<branch tax number>/<envelope
                // UUID>.zip, matching invoice 4's date and branch.
                string zip = Path.Combine(TestContext.CurrentContext.TestDirectory, "Gonder", "2024-03-15", "1111111111", zarf + ".zip");
                Directory.CreateDirectory(Path.GetDirectoryName(zip));
                File.WriteAllText(zip, "");
                p.Item<DevExpress.XtraTab.XtraTabControl>("TabG").SelectedTabPageIndex = 1;
                Portal.Pump(() => false, 200);
                // Selects one invoice from each source, so both are updated by the same click.
                Sec(p, -13, 4);
                p.Seen.Clear();
                p.Click("mnuOnayla");
                // One confirmation for the whole batch of two, not one per invoice.
                Assert.AreEqual(1, p.Seen.Count(x => x.Contains("\"HAZIRLANMIS\" durumundan \"YUKLENMIS\" durumuna")), string.Join("|", p.Seen));
                Assert.AreEqual(3L, Otel(p, "EFATURADURUM", 4));
                Assert.AreEqual(3L, Ets(p, "EFATURADURUM", 13));
                Assert.IsFalse(File.Exists(zip));
                // Both invoices now have status 3, which tab 1 does not list, so the list is
                // empty.
                Assert.IsEmpty(Satirlar(p));
            }
        }

        [Test]
        public void StatusOnlyMovesForwardExceptBeklet()
        {
            using (var p = Acik())
            {
                // Puts invoice 1 at status 4, which tab 3 lists.
                Portal.Sql(p.Otel, "UPDATE VW_EFATURA SET EFATURADURUM = 4 WHERE FATID = 1");
                p.Item<DevExpress.XtraTab.XtraTabControl>("TabG").SelectedTabPageIndex = 3;
                Portal.Pump(() => false, 200);
                Sec(p, 1);
                // Onayla would set status 3; the invoice stays at 4 because status does not move
                // back.
                p.Click("mnuOnayla");
                Assert.AreEqual(4L, Otel(p, "EFATURADURUM", 1));
                Sec(p, 1);
                // Beklet is the exception: it returns the invoice to status 1.
                p.Click("mnuBeklet");
                Assert.AreEqual(1L, Otel(p, "EFATURADURUM", 1));
            }
        }

        [Test]
        public void XMLDosyasiHazirla_NumbersSignsArchivesAndZipsTheSelection()
        {
            using (var p = Acik("Anahtar Parolasi", "1234"))
            {
                // Points the signing code at a certificate file in the test data, opened with the
                // password set above.
                Environment.SetEnvironmentVariable("SMARTCARD_PFX", Path.Combine(TestContext.CurrentContext.TestDirectory, "data", "card.p12"));
                // Branch 1 loses its district, so XML creation first opens the branch form.
                Portal.Sql(p.Ets, "UPDATE SUBELER SET ILCE = NULL WHERE SUBEID = 1");
                // The branch form opens; the branch's data is completed while it is open (the form itself is tested with the definitions).
                p.Answer = (f, t) => f is FSubeTanim && Portal.Sql(p.Ets, "UPDATE SUBELER SET ILCE = 'Muratpaşa' WHERE SUBEID = 1") < 0;
                Sec(p, -10, 1);
                p.Click("mnuXMLYap");
                Assert.AreEqual(1, p.Seen.Count(x => x.StartsWith("FSubeTanim")), string.Join("|", p.Seen));
                // Numbers follow the selection order: accounting invoice 10 gets …001 and hotel
                // invoice 1 gets …002 in the shared branch-1 series.
                Assert.AreEqual("FYS2024000000001", Ets(p, "EFATNO", 10));
                Assert.AreEqual("FYS2024000000002", Otel(p, "EFATNO", 1));
                string zarf = Otel(p, "EFATURAZARF", 1).ToString();
                // Both invoices are packed into the same envelope.
                Assert.AreEqual(zarf, Ets(p, "EFATURAZARF", 10).ToString());
                Assert.AreEqual(new[] { 2L, 2L }, new[] { Otel(p, "EFATURADURUM", 1), Ets(p, "EFATURADURUM", 10) });
                // Each invoice is archived once as outgoing, and the accounting database keeps its
                // own EFATURA rows.
                Assert.AreEqual(2L, Portal.Scalar(p.Arsiv, "SELECT COUNT(*) FROM EFATURA WHERE SUNUCU = 'Giden'"));
                Assert.AreEqual(2L, Portal.Scalar(p.Ets, "SELECT COUNT(*) FROM EFATURA"));
                // Unlike the previous test, this zip is written by the code, under today's date
                // rather than the invoice date.
                string zip = Path.Combine(TestContext.CurrentContext.TestDirectory, "Gonder", DateTime.Now.ToString("yyyy-MM-dd"), "1111111111", zarf + ".zip");
                using (var z = System.IO.Compression.ZipFile.OpenRead(zip))
                {
                    CollectionAssert.AreEquivalent(new[] { "FYS2024000000001.xml", "FYS2024000000002.xml" }, z.Entries.Select(x => x.Name));
                    // Each entry is named by its EFATNO and must contain a signature.
                    foreach (var x in z.Entries) StringAssert.Contains("SignatureValue", new StreamReader(x.Open()).ReadToEnd());
                }
                // Both invoices reached status 2, which tab 0 does not list.
                Assert.IsEmpty(Satirlar(p));
            }
        }

        static void Cift(Portal p)
        {
            // OnDoubleClick is protected, so reflection raises the grid's double-click without a
            // real mouse event.
            typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Izgara(p), new object[] { EventArgs.Empty });
        }

        [Test]
        public void CiftTiklama_ShowsTheInvoiceThroughItsXslt()
        {
            // The file name is the accounting customer's tax number (VDNO 7777777777); it is
            // removed in the finally block.
            string xslt = Path.Combine(TestContext.CurrentContext.TestDirectory, "xslts", "7777777777.xslt");
            using (var p = Acik())
            {
                File.WriteAllText(xslt, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\"><p>Tedarikçi görünümü</p></xsl:template></xsl:stylesheet>");
                try
                {
                    Sec(p, 1);
                    // Hotel invoice 1 has no such file and is shown with the default view, which
                    // holds the branch title and the customer name.
                    Cift(p);
                    Sec(p, -10);
                    Cift(p);
                    string[] metin = Application.OpenForms.OfType<FFaturaGoster>().Select(f => f.Controls.OfType<RichTextBox>().First().Text).ToArray();
                    Assert.AreEqual(2, metin.Length);
                    StringAssert.Contains("Deniz Otel A.Ş.", metin[0]);
                    StringAssert.Contains("Ahmet Yılmaz", metin[0]);
                    // The accounting invoice is rendered only through the customer's stylesheet.
                    Assert.AreEqual("Tedarikçi görünümü", metin[1]);
                }
                finally { File.Delete(xslt); }
            }
        }

        [Test]
        public void NumaralariSil_ClearsTheSelectedRowsNumbers()
        {
            using (var p = Acik())
            {
                // Every invoice gets a number, including the out-of-range 3 and 12.
                Portal.Sql(p.Otel, "UPDATE VW_EFATURA SET EFATNO = 'FYS2024000000007'");
                Portal.Sql(p.Ets, "UPDATE FATURA SET EFATNO = 'FYS2024000000008'");
                Sec(p, 1, -10);
                p.Click("mnuEFaturaNoSil");
                // Only the selected rows are cleared, to empty strings, and the unlisted invoices
                // keep theirs.
                Assert.AreEqual(new object[] { "", "", "FYS2024000000007", "FYS2024000000008" }, new[] { Otel(p, "EFATNO", 1), Ets(p, "EFATNO", 10), Otel(p, "EFATNO", 3), Ets(p, "EFATNO", 12) });
            }
        }

        /// <summary>
        /// Fills the first TextBox of a plain Form dialog and returns false; forms of other types
        /// are left alone.
        /// </summary>
        static bool Yaz(Form f, string text)
        {
            if (f.GetType() != typeof(Form)) return false;
            f.Controls.OfType<TextBox>().First().Text = text;
            return false;
        }

        [Test]
        public void FatnoDuzelt_SetsTheBranchCounterFromTheTypedNumber()
        {
            using (var p = Acik())
            {
                // The year prompt gets 2024 and the number prompt 41.
                p.Answer = (f, t) => Yaz(f, t.Contains("Mali Yılı") ? "2024" : "41");
                p.Click("mnuFatnoDuzelt");
                // The counter stores the next number to use: typing 41 saves 42 under the branch
                // tax number and year key.
                Assert.AreEqual(42L, Portal.Scalar(p.Otel, "SELECT SIRANO FROM SAYACLAR WHERE TABLENAME = 'EFATURA_1111111111_FYS2024'"));
                CollectionAssert.Contains(p.Seen, "Yeni E-Fatura no 42 olarak düzeltildi.");
                string proposed = null;
                // Records the proposed text; since it is not null, the handler still returns
                // false.
                p.Answer = (f, t) => t.Contains("Mali Yılı") ? Yaz(f, "2024") : f.GetType() == typeof(Form) && (proposed = f.Controls.OfType<TextBox>().First().Text) == null;
                p.Click("mnuFatnoDuzelt");
                // The prompt proposes 41, one less than the stored 42, and reopening without
                // typing leaves the counter unchanged.
                Assert.AreEqual("41", proposed);
                Assert.AreEqual(42L, Portal.Scalar(p.Otel, "SELECT SIRANO FROM SAYACLAR WHERE TABLENAME = 'EFATURA_1111111111_FYS2024'"));
                p.Answer = (f, t) => Yaz(f, t.Contains("Mali Yılı") ? "2024" : "kırk");
                // Text that is not a number throws FormatException before the counter is written,
                // so it stays 42.
                Assert.Throws<FormatException>(() => p.Click("mnuFatnoDuzelt"));
                Assert.AreEqual(42L, Portal.Scalar(p.Otel, "SELECT SIRANO FROM SAYACLAR WHERE TABLENAME = 'EFATURA_1111111111_FYS2024'"));
            }
        }

        /// <summary>CreateXML of a hotel invoice, as mnuXMLYap (dir given) and the double click ("") call it.</summary>
        static System.Xml.XmlDocument Olustur(Portal p, int id, string dir = "")
        {
            // Finds the private CreateXML(string, VW_EFATURA, List<VW_EFATURAISL>) overload by its
            // exact parameter types.
            var m = typeof(FMain).GetMethod("CreateXML", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null,
                new[] { typeof(string), typeof(VW_EFATURA), typeof(System.Collections.Generic.List<VW_EFATURAISL>) }, null);
            var d = new System.Xml.XmlDocument();
            // Passes the invoice and its lines from the window's own db and loads the returned XML
            // string.
            d.LoadXml((string)m.Invoke(p.Main, new object[] { dir, p.Main.db.VW_EFATURA.First(x => x.FATID == id), p.Main.db.VW_EFATURAISL.Where(x => x.FATID == id).ToList() }));
            return d;
        }

        static string Oku(System.Xml.XmlDocument d, string yol) { return ma3api_xmlsignature_test.XMLHelper.SelectSingleNode(d.DocumentElement, yol, "").InnerText; }

        [Test]
        public void NumberIsPrefixYearNineDigits_SharedCounterCarriesOverToTheFirstBranchOnce()
        {
            using (var p = Acik())
            {
                // Adds the shared counter with no tax number in its key, set to 50.
                Portal.Sql(p.Otel, "INSERT INTO SAYACLAR VALUES ('EFATURA_FYS2024', 50)");
                string dir = Path.Combine(p.Dir, "x") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(dir);
                // Branch 1's first invoice takes 50 from the shared counter and the next takes 51;
                // branch 2 starts its own series at 1.
                Assert.AreEqual("FYS2024000000050", Oku(Olustur(p, 1, dir), "ID"));
                Assert.AreEqual("FYS2024000000051", Oku(Olustur(p, 4, dir), "ID"));
                Assert.AreEqual("FYS2024000000001", Oku(Olustur(p, 2, dir), "ID"));
                Assert.AreEqual(new object[] { "FYS2024000000050", "FYS2024000000051", "FYS2024000000001" }, new[] { Otel(p, "EFATNO", 1), Otel(p, "EFATNO", 4), Otel(p, "EFATNO", 2) });
                // With a directory given, the invoice is also written there as <EFATNO>.uxml.
                Assert.IsTrue(File.Exists(dir + "FYS2024000000050.uxml"));
            }
        }

        [Test]
        public void InvoiceDiscountTakesItsShareOffTheLineVat()
        {
            using (var p = Acik())
            {
                // The header net is 900 against a line total of 1000, so the invoice discount is
                // 100.
                Portal.Sql(p.Otel, "UPDATE VW_EFATURA SET FATURANETTOPLAM = 900, FATURAKDV = 162 WHERE FATID = 1");
                // The line VAT of 180 at 18 % drops by the discounted share: 180 × 900 / 1000 =
                // 162, matching the header.
                Portal.Sql(p.Otel, "UPDATE VW_EFATURAISL SET SATIRKDVTUTAR = 180, SATIRKDVORAN = 18 WHERE FATID = 1");
                var d = Olustur(p, 1);
                Assert.AreEqual("100.00", Oku(d, "AllowanceCharge/Amount"));
                Assert.AreEqual("162.00", Oku(d, "TaxTotal/TaxSubtotal/TaxAmount"));
                Assert.AreEqual("162.00", Oku(d, "InvoiceLine/TaxTotal/TaxAmount"));
            }
        }

        [Test]
        public void ZeroVatInvoiceCarriesItsOwnOrTheConfiguredExemptionText()
        {
            using (var p = Acik("Sifir KDV Aciklamasi", "Konaklama istisnası"))
            {
                // The CASE has no ELSE, so only invoice 4 gets its own text and the others get
                // NULL.
                Portal.Sql(p.Otel, "UPDATE VW_EFATURA SET FATURAKDV = 0, KDVACIKLAMA = CASE FATID WHEN 4 THEN 'İhracat' END");
                Portal.Sql(p.Otel, "UPDATE VW_EFATURAISL SET SATIRKDVTUTAR = 0, SATIRKDVORAN = 0");
                // Invoice 1 has no text of its own and falls back to the configured one.
                Assert.AreEqual("Konaklama istisnası", Oku(Olustur(p, 1), "TaxTotal/TaxSubtotal/TaxCategory/TaxExemptionReason"));
                Assert.AreEqual("İhracat", Oku(Olustur(p, 4), "TaxTotal/TaxSubtotal/TaxCategory/TaxExemptionReason"));
            }
        }

        [Test]
        public void UnitsAndCurrenciesMapThroughTheAccountingTables()
        {
            // Hazirla without filtering: only the two mapping functions are tested.
            using (var p = Hazirla())
            {
                // The mapping rows go in before Open.
                Portal.Sql(p.Ets, "INSERT INTO EFATURA_BIRIM (KAYNAK,HEDEF) VALUES ('Gece','DAY')");
                Portal.Sql(p.Ets, "INSERT INTO EFATURA_DOVIZ (KAYNAK,HEDEF) VALUES ('EUR','EUR'),('Dolar','USD')");
                p.Open();
                // Gece maps through the table; Adet, Koli and null all give NIU.
                Assert.AreEqual(new[] { "DAY", "NIU", "NIU", "NIU" }, new[] { "Gece", "Adet", "Koli", null }.Select(Utils.KaynakToHedefBirim).ToArray());
                // Dolar maps to USD through the table, Euro gives EUR, and TL, the unmapped Ruble
                // and null give TRL.
                Assert.AreEqual(new[] { "EUR", "USD", "TRL", "TRL", "TRL" }, new[] { "Euro", "Dolar", "TL", "Ruble", null }.Select(Utils.KaynakToHedefDoviz).ToArray());
            }
        }
    }
}
