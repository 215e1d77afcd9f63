/*
 * Drives the portal's definition editors, firm list, licence and about boxes, grid exports and
 * maintenance menu as a user would, through a Portal fixture that each test disposes. A test seeds
 * rows with Portal.Sql where it needs them, then calls SaveDefinitions and Open in that order. It
 * then sets Answer to a callback that receives each form shown with its title, and fires a menu
 * item with Click; the callback reads or edits the form's controls while the form is up. Results
 * are checked in the database, through the program's Utils readers, or in p.Seen, the list of
 * forms and messages shown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using eFaturaPortal;
using NUnit.Framework;

namespace eFatura.Tests
{
    /// <summary>
    /// The portal's definitions (branches, units, settings, registered firms, licence, about), the grid
    /// exports and print preview, and the maintenance build's version check, each from its menu.
    /// </summary>
    [TestFixture]
    public class DefinitionsTests
    {
        /// <summary>
        /// Takes the first DataGridView among the control's direct children and throws when there
        /// is none; the exports test also uses it on the GridControl, whose rows are held in such a
        /// child.
        /// </summary>
        static DataGridView GridOf(Control c)
        {
            return c.Controls.OfType<DataGridView>().First();
        }

        /// <summary>Types text into a grid cell as the user does and leaves the cell.</summary>
        static void Type(DataGridView grid, int row, string column, string text)
        {
            // The cell is found by its column's DataPropertyName, not its header, so a column
            // bound to another property makes First throw. BeginEdit(true) creates EditingControl
            // with its text selected, so Text can be set on it before EndEdit commits the value to
            // the cell.
            grid.CurrentCell = grid.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.DataPropertyName == column);
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        static void Press(Form f, string button)
        {
            // Buttons are matched by their visible caption, such as Kaydet, and only among the
            // form's direct children.
            f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        [Test]
        public void BranchEditorSavesWhatCreateXmlReads()
        {
            // The flag is the one the _v3 import tests pass; this test also reads the branch back
            // through etsV3.
            using (var p = new Portal(true))
            {
                Portal.Sql(p.Ets, "INSERT INTO SUBELER (SUBEADI, SUBEVDNO) VALUES ('Merkez', '1234567890')");
                p.SaveDefinitions();
                p.Open();
                string seen = null;
                p.Answer = (f, t) =>
                {
                    if (!(f is FSubeTanim)) return false;
                    DataGridView g = GridOf(f);
                    // seen holds the first four cells' formatted values joined by slashes; before
                    // any edit the third and fourth are empty, giving Merkez/1234567890//.
                    seen = string.Join("/", g.Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.FormattedValue));
                    Type(g, 0, "YAZUNVANI", "Deneme Otelcilik A.Ş.");
                    Type(g, 0, "IL", "Antalya");
                    Press(f, "Kaydet");
                    return true;
                };
                p.Click("mnuSubeler");
                Assert.AreEqual("Merkez/1234567890//", seen);
                // Read back through the program's own etsV3 context rather than raw SQL.
                var sube = p.Main.etsV3.SUBELER.First(x => x.SUBEVDNO == "1234567890");
                Assert.AreEqual("Deneme Otelcilik A.Ş.", sube.YAZUNVANI);
                Assert.AreEqual("Antalya", sube.IL);
                // The second click runs the same Answer again, and seen is taken before it types,
                // so it now shows the saved title as the fourth column; IL is not among the first
                // four.
                p.Click("mnuSubeler");
                Assert.AreEqual("Merkez/1234567890//Deneme Otelcilik A.Ş.", seen);
            }
        }

        [Test]
        public void UnitEditorChangesWhatTheInvoiceUses()
        {
            using (var p = new Portal())
            {
                p.SaveDefinitions();
                p.Open();
                int rows = 0;
                p.Answer = (f, t) =>
                {
                    if (!(f is FBirimler)) return false;
                    DataGridView g = GridOf(f);
                    // The grid's trailing new-row placeholder is not counted, so rows is the
                    // number of stored units, expected to be one per EFBirimCins name.
                    rows = g.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
                    // The row is picked by its second cell holding KGM. The form is closed with no
                    // save button pressed, so the assertions below need the edit to be stored by
                    // leaving the cell or by the close.
                    Type(g, g.Rows.Cast<DataGridViewRow>().First(r => "KGM".Equals(r.Cells[1].Value)).Index, "KAYNAK", "Kg");
                    f.Close();
                    return true;
                };
                p.Click("mnuBirimler");
                Assert.AreEqual(Enum.GetNames(typeof(ma3api_xmlsignature_test.EFBirimCins)).Length, rows);
                Assert.AreEqual("KGM", Portal.Scalar(p.Ets, "SELECT HEDEF FROM EFATURA_BIRIM WHERE KAYNAK = 'Kg'"));
                // KaynakToHedefBirim now maps the typed source name Kg to KGM through the same
                // table.
                Assert.AreEqual("KGM", Utils.KaynakToHedefBirim("Kg"));
            }
        }

        [Test]
        public void SettingsEditorChangesTheNextRead()
        {
            using (var p = new Portal())
            {
                // Two CONFIG rows share section and key but differ in PROGNAME; only the
                // eFaturaPortal row may reach the editor, which the DoesNotContain check on XYZ
                // proves.
                Portal.Sql(p.Otel, "INSERT INTO CONFIG (PROGNAME,SECTIONSTR,KEYNAME,VALUESTR) VALUES ('eFaturaPortal','eFatura','Fatura prefiks','FYS'), ('Baska','eFatura','Fatura prefiks','XYZ')");
                p.SaveDefinitions();
                p.Open();
                string[] keys = null;
                p.Answer = (f, t) =>
                {
                    if (!(f is FConfig)) return false;
                    DataGridView g = GridOf(f);
                    keys = g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + "=" + r.Cells[2].Value).ToArray();
                    // IndexOf gives -1 if the FYS row is missing, and Rows[-1] then throws inside
                    // the callback.
                    Type(g, Array.IndexOf(keys, "Fatura prefiks=FYS"), "VALUESTR", "ABC");
                    Press(f, "Kaydet");
                    return true;
                };
                p.Click("mnuConfig");
                CollectionAssert.DoesNotContain(keys, "Fatura prefiks=XYZ");
                // The default passed is the old value FYS, so getting ABC shows the saved row was
                // read rather than the fallback.
                Assert.AreEqual("ABC", Utils.ReadExeIni("eFatura", "Fatura prefiks", "FYS"));
            }
        }

        [Test]
        public void RegisteredFirmsListedAfterStartSearchedAndReloaded()
        {
            using (var p = new Portal())
            {
                Portal.Sql(p.Otel, "INSERT INTO EFATURA_FIRMA (VDNO,KODU,UNVANI,TIPI,KAYITTARIHI) VALUES ('1111111111','urn:mail:a@x','ALFA TURİZM','OZEL','2014-01-02 00:00:00'), ('2222222222','urn:mail:b@x','BETA GIDA','OZEL','2015-03-04 00:00:00')");
                p.SaveDefinitions();
                p.Open();
                var firmalar = p.Item<FKayitliFirmalar>("KayitliFirmalar");
                // The firm list form exists from start and fills on its timer; Pump waits, up to
                // 5000 ms, until timer1 has stopped, so the list is loaded before the menu shows
                // it.
                Portal.Pump(() => !firmalar.timer1.Enabled, 5000);
                string[] all = null, found = null;
                p.Answer = (f, t) =>
                {
                    if (!(f is FKayitliFirmalar)) return false;
                    // Column 1 holds the titles and column 0 the tax numbers. Setting the search
                    // box text filters at once, and the lower-case beta still matches BETA GIDA.
                    all = GridOf(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].FormattedValue.ToString()).ToArray();
                    f.Controls.OfType<TextBox>().First().Text = "beta";
                    found = GridOf(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].FormattedValue.ToString()).ToArray();
                    return false;
                };
                p.Click("mnuFirmalar");
                CollectionAssert.AreEqual(new[] { "ALFA TURİZM", "BETA GIDA" }, all);
                CollectionAssert.AreEqual(new[] { "2222222222" }, found);
                // GAMA gets only a tax number and a title; TalyadanGuncelle(true) reloads and
                // reports the count, here 3, as the last message seen.
                Portal.Sql(p.Otel, "INSERT INTO EFATURA_FIRMA (VDNO,UNVANI) VALUES ('3333333333','GAMA')");
                firmalar.TalyadanGuncelle(true);
                Assert.AreEqual("3 kayıtlı firma listelendi.", p.Seen.Last());
            }
        }

        [Test]
        public void LicenceShowsTheCardSerialAndNoLicence()
        {
            using (var p = new Portal())
            {
                // The card file is both named in SMARTCARD_PFX for the licence form and opened
                // here with password 1234, to get the serial the form should show.
                string card = Path.Combine(TestContext.CurrentContext.TestDirectory, "data", "card.p12");
                Environment.SetEnvironmentVariable("SMARTCARD_PFX", card);
                p.SaveDefinitions();
                p.Open();
                string[] labels = null;
                p.Answer = (f, t) =>
                {
                    if (!(f is FLisans)) return false;
                    // Read only after FLisans_Shown has set the licence answer, its last step; the dialog's own loop runs this timer.
                    var sw = Stopwatch.StartNew();
                    var read = new Timer { Interval = 50 };
                    read.Tick += (s, e) =>
                    {
                        string[] shown = f.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                        // Label 3 stays empty until the licence answer is set. The timer polls
                        // every 50 ms until it is filled or 60 seconds have passed, then stops and
                        // closes the dialog with OK.
                        if (shown[3] == "" && sw.ElapsedMilliseconds < 60000) return;
                        read.Dispose();
                        labels = shown;
                        f.DialogResult = DialogResult.OK;
                    };
                    read.Start();
                    return true;
                };
                p.Click("mnuLisans");
                Assert.AreEqual(new X509Certificate2(card, "1234").SerialNumber, labels[1]);
                // Either text is accepted, so the test passes whether the check finds no licence
                // or cannot complete.
                Assert.That(labels[3], Does.StartWith("Lisans yok").Or.StartWith("Lisans denetlenemedi"));
            }
        }

        [Test]
        public void AboutShowsProductAndVersion()
        {
            using (var p = new Portal())
            {
                p.SaveDefinitions();
                p.Open();
                string[] labels = null;
                // labels is overwritten by each form passed to Answer; the assertion expects the
                // About box's two labels, product and version.
                p.Answer = (f, t) => { labels = f.Controls.OfType<Label>().Select(l => l.Text).ToArray(); return false; };
                p.Click("iAbout");
                CollectionAssert.AreEqual(new[] { "eFaturaPortal", "Sürüm 1.0.0.0" }, labels);
            }
        }

        [Test]
        public void ExportsAndPreviewOfTheFilteredRows()
        {
            using (var p = new Portal())
            {
                Portal.Sql(p.Ets, "INSERT INTO SUBELER (SUBEADI, SUBEVDNO) VALUES ('Merkez', '1234567890')");
                // One statement serves both rows, with @p0 to @p4 as FATID, date, number, title
                // and UUID; both rows are dated today with type 52 and e-invoice state 1, and the
                // next assertion expects Filtrele to list them.
                string ins = "INSERT INTO FATURA (FATID,SUBEID,FISTURID,FISDURUMID,FISHESAPID,TARIH,FATNO,UNVANI,VDNO,TOPLAM,KDV,GTOPLAM,EFATURADURUM,UUID) VALUES (@p0,1,52,0,1,@p1,@p2,@p3,'9876543210',100,18,118,1,@p4)";
                Portal.Sql(p.Ets, ins, 1, DateTime.Today.ToString("yyyy-MM-dd 00:00:00"), "A-1", "ÇINAR GIDA", Guid.NewGuid().ToString());
                Portal.Sql(p.Ets, ins, 2, DateTime.Today.ToString("yyyy-MM-dd 00:00:00"), "A-2", "ÇAM TURİZM", Guid.NewGuid().ToString());
                p.SaveDefinitions();
                p.Open();
                p.Click("mnuFiltrele");
                var grid = p.Item<DevExpress.XtraGrid.GridControl>("gridGiden");
                DataGridView rows = GridOf(grid);
                Assert.AreEqual("A-1", rows.Rows[0].Cells["colFATNO"].FormattedValue);
                // the auto filter row above the grid: a box per column
                grid.Controls.OfType<Panel>().First().Controls[rows.Columns["colUNVANI"].Index].Text = "ÇIN";
                // ÇIN matches ÇINAR GIDA but not ÇAM TURİZM, leaving one visible row, which the
                // exports below must carry alone.
                Assert.AreEqual(1, rows.Rows.Cast<DataGridViewRow>().Count(r => r.Visible));

                string file = null;
                p.Answer = (f, t) =>
                {
                    // Mono's save dialog is a DialogForm. The file name goes into its editable
                    // combo box, an exact ComboBox with DropDown style, and Accept is clicked
                    // through BeginInvoke so the click runs after Answer returns, inside the
                    // dialog's own loop.
                    if (f.GetType().Name != "DialogForm") return false;
                    f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    f.BeginInvoke((Action)(() => ((Button)f.AcceptButton).PerformClick()));
                    return true;
                };
                p.Item<SaveFileDialog>("SD").InitialDirectory = p.Dir; // not the last folder Mono remembers for this user
                // file is captured by the Answer closure, so setting it before each menu click
                // chooses where that export is saved.
                file = Path.Combine(p.Dir, "liste.xls");
                p.Click("mnuExcelGonder");
                using (var fs = File.OpenRead(file))
                {
                    var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(fs).GetSheetAt(0);
                    // LastRowNum is zero-based: 1 means the header row plus one data row, only the
                    // filtered invoice. The Fat.No column is found by its header text.
                    Assert.AreEqual(1, sheet.LastRowNum);
                    Assert.AreEqual("A-1", sheet.GetRow(1).Cells.First(c => sheet.GetRow(0).GetCell(c.ColumnIndex).StringCellValue == "Fat.No").StringCellValue);
                }
                file = Path.Combine(p.Dir, "liste.mht");
                p.Click("mnuWebGonder");
                // The .mht is split at blank lines. Its third part is the base64 HTML body, cut at
                // the first '-' (which base64 never contains) to drop the MIME boundary after it.
                string html = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(file).Split(new[] { "\r\n\r\n" }, StringSplitOptions.None)[2].Split('-')[0]));
                StringAssert.Contains("<td>A-1</td>", html);
                // A-2 is absent because the web export, like the sheet, holds only the visible
                // row.
                StringAssert.DoesNotContain("A-2", html);
                file = Path.Combine(p.Dir, "liste.pdf");
                p.Click("mnuPDFGonder");
                StringAssert.StartsWith("%PDF", File.ReadAllText(file));
                p.Click("mnuPrint");
                // Each save dialog appears in Seen as its type name and caption; the print click
                // must add a PrintPreviewDialog entry.
                CollectionAssert.IsSubsetOf(new[] { "DialogForm: Excel' e Aktar", "DialogForm: Web Sayfası Olarak Kaydet", "DialogForm: PDF Dosyası Olarak Kaydet" }, p.Seen);
                Assert.IsTrue(p.Seen.Any(x => x.StartsWith("PrintPreviewDialog")));
            }
        }

        [Test]
        public void BuildForV4RefusesAV3HotelDatabase()
        {
            using (var p = new Portal())
            {
                p.SaveDefinitions();
                p.Open();
                p.Click("mnuBakimV4");
                // The fixture's hotel database is of version V3, so the V4 maintenance build stops
                // and names the V3 button in its last message.
                Assert.AreEqual("Zentator versiyonu V3 olduğu için V3 İçin Oluştur butonunu kullanınız.", p.Seen.Last());
            }
        }
    }
}
