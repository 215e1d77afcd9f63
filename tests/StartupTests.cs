/*
 * Starts the portal's main window through Portal and checks what start-up asks, what it stores and
 * what it shows. Portal.Seen records each dialog in the order it appears. Tests steer dialogs
 * through p.Answer: DataLink fills the connection dialog, and Portal.Login handles the login.
 * Saved definitions are read back from Database.ini with Sunucu. Tests that make the program quit
 * call Kapandi before the next Portal is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using eFaturaPortal;
using NUnit.Framework;

namespace eFatura.Tests
{
    [TestFixture]
    public class StartupTests
    {
        /// <summary>
        /// This is the hotel-database question. Because it contains "?", Portal answers Yes by
        /// default, so tests that want No must match it exactly.
        /// </summary>
        const string OtelSor = "Otel programının veritabanını seçmemişsiniz. Şimdi seçmek ister misiniz?";

        /// <summary>Answers the Data Link dialog as the user fills it: the SQLite file as the server.</summary>
        static bool DataLink(Form f, Func<string> file, bool ok = true)
        {
            // The dialog is recognised by its caption. Any other form returns false, so Portal's
            // later answers still apply.
            if (f.Text != "Veri Bağlantısı Özellikleri") return false;
            TextBox[] t = f.Controls.OfType<TextBox>().ToArray();
            // The direct TextBoxes are taken by order: server, database, user, password. The
            // server field carries the SQLite file path, as SaveDefinitions does. file is a Func
            // so that a queue can hand out a different path for each dialog.
            t[0].Text = file();
            t[1].Text = "DB";
            t[2].Text = "sa";
            t[3].Text = "x";
            // Setting DialogResult closes the modal dialog. Cancel is used to check that nothing
            // gets saved.
            f.DialogResult = ok ? DialogResult.OK : DialogResult.Cancel;
            return true;
        }

        /// <summary>
        /// After Application.Exit, as the next start of the program would be: its quit message pumped (it ends the
        /// next modal loop), the static wait form it disposed dropped.
        /// </summary>
        static void Kapandi()
        {
            // Half a second of pumping consumes the quit message now, inside this test.
            Portal.Pump(() => false, 500);
            FieldInfo w = typeof(Utils).GetField("waitForm", BindingFlags.Static | BindingFlags.NonPublic);
            // Only a disposed wait form is cleared. A live one is left in place.
            if (w.GetValue(null) is Form f && f.IsDisposed) w.SetValue(null, null);
        }

        static string Sunucu(string tanimi)
        {
            // Reads the definitions back from Database.ini and returns null when none has that
            // name.
            return Utils.ReadDBs().Where(x => x.Tanımı == tanimi).Select(x => x.Sunucu).FirstOrDefault();
        }

        [Test]
        public void SecondStartReadsDatabaseIniAndAsksOnlyTheLogin()
        {
            using (var p = new Portal())
            {
                // An OTEL row with an empty value leads to the missing hotel tax-number notice
                // checked in mnuKritik.
                Portal.Sql(p.Otel, "INSERT INTO OTEL VALUES ('')");
                // There are two branches, but Depo's tax number is empty.
                Portal.Sql(p.Ets, "INSERT INTO SUBELER (SUBEADI, SUBEVDNO) VALUES ('Merkez', '1111111111'), ('Depo', '')");
                p.SaveDefinitions();
                // Database.ini already exists, so the only dialog expected is the login, which
                // Portal answers with admin/1.
                p.Open();
                CollectionAssert.AreEqual(new[] { "FLogin: Kullanıcı Girişi" }, p.Seen);
                Assert.AreEqual(BarItemVisibility.Never, p.Item<BarEditItem>("mnuSube").Visibility); // one branch with a tax number: no picker
                Assert.IsTrue(Utils.isEtsV4());
                // In VersionChecksAnswerFromTheTables, adding OTEL_FATURA makes this true.
                Assert.IsFalse(Utils.isOtelV4());
                Assert.AreEqual("Otel programı için vergi numarası bilgisi girilmemiş.", p.Item<BarStaticItem>("mnuKritik").Caption);
            }
        }

        [Test]
        public void FirstStartChoosesBothDatabasesLogsInAndSeedsTheMappingsOnce()
        {
            using (var p = new Portal())
            {
                Portal.Sql(p.Otel, "INSERT INTO OTEL VALUES ('')");
                // Two branches have tax numbers and one has NULL. The picker is therefore shown,
                // starting on value 1.
                Portal.Sql(p.Ets, "INSERT INTO SUBELER (SUBEADI, SUBEVDNO) VALUES ('Merkez', '1111111111'), ('Sahil', '2222222222'), ('Depo', NULL)");
                // The hotel file is asked for first and the accounting file second. Each DataLink
                // answer dequeues the next path only when the caption matches.
                var files = new Queue<string>(new[] { p.Otel, p.Ets });
                int logins = 0;
                // logins++ == 0 holds once, so the first login uses a wrong password and the error
                // box follows. The second FLogin falls through to Portal's default admin/1.
                p.Answer = (f, t) => DataLink(f, files.Dequeue) || f is FLogin && logins++ == 0 && Portal.Login(f, "admin", "2");
                p.Open();
                // The hotel question gets Yes by default. The accounting prompt has no "?", so it
                // gets OK.
                CollectionAssert.AreEqual(new[] { OtelSor, "Form: Veri Bağlantısı Özellikleri", "Ets programının veritabanını seçiniz.",
                    "Form: Veri Bağlantısı Özellikleri", "FLogin: Kullanıcı Girişi", "Kullanıcı adı ya da parola hatalı.", "FLogin: Kullanıcı Girişi" }, p.Seen);
                Assert.AreEqual(p.Otel, Sunucu("OtelDb"));
                Assert.AreEqual(p.Ets, Sunucu("EtsDb"));
                // Seeding writes one row with KAYNAK = HEDEF for each member of the unit enum and
                // of the currency enum.
                int birim = Enum.GetNames(typeof(ma3api_xmlsignature_test.EFBirimCins)).Length, doviz = Enum.GetNames(typeof(ma3api_xmlsignature_test.EFDovizCins)).Length;
                Assert.AreEqual(birim, Convert.ToInt32(Portal.Scalar(p.Ets, "SELECT COUNT(*) FROM EFATURA_BIRIM WHERE KAYNAK = HEDEF")));
                Assert.AreEqual(doviz, Convert.ToInt32(Portal.Scalar(p.Ets, "SELECT COUNT(*) FROM EFATURA_DOVIZ WHERE KAYNAK = HEDEF")));
                BarEditItem sube = p.Item<BarEditItem>("mnuSube");
                Assert.AreEqual(BarItemVisibility.Always, sube.Visibility);
                Assert.AreEqual(1, sube.EditValue);
                Assert.AreEqual("Otel programı için vergi numarası bilgisi girilmemiş.", p.Item<BarStaticItem>("mnuKritik").Caption);

                p.Item<FKayitliFirmalar>("KayitliFirmalar").timer1.Enabled = false; // its tick would outlive these definitions
                p.Main.Dispose();
                p.Seen.Clear();
                // On the second start the definitions exist, so only the login appears. The total
                // row counts still equal the member counts, which shows the seed did not run
                // again.
                p.Open();
                CollectionAssert.AreEqual(new[] { "FLogin: Kullanıcı Girişi" }, p.Seen);
                Assert.AreEqual(birim, Convert.ToInt32(Portal.Scalar(p.Ets, "SELECT COUNT(*) FROM EFATURA_BIRIM")));
                Assert.AreEqual(doviz, Convert.ToInt32(Portal.Scalar(p.Ets, "SELECT COUNT(*) FROM EFATURA_DOVIZ")));
            }
        }

        [Test]
        public void HayirOrLoginCancelClosesTheProgram()
        {
            using (var p = new Portal())
            {
                // The assignment answers No. The comparison then makes the lambda return true, so
                // Portal leaves the result alone.
                p.Answer = (f, t) => t == OtelSor && (f.DialogResult = DialogResult.No) == DialogResult.No;
                p.Open();
                CollectionAssert.AreEqual(new[] { OtelSor }, p.Seen);
                // After No, the window does not remain visible.
                Assert.IsFalse(p.Main.Visible);
                Kapandi();
            }
            using (var p = new Portal())
            {
                p.SaveDefinitions();
                // BeginInvoke defers the Cancel click until the login's modal loop is running. Its
                // non-null result makes the lambda true, so Portal does not log in as well.
                p.Answer = (f, t) => f is FLogin && f.BeginInvoke((Action)(() => ((Button)f.CancelButton).PerformClick())) != null;
                p.Open();
                CollectionAssert.AreEqual(new[] { "FLogin: Kullanıcı Girişi" }, p.Seen);
                Assert.IsFalse(p.Main.Visible);
                Assert.AreEqual(0L, Portal.Scalar(p.Ets, "SELECT COUNT(*) FROM EFATURA_BIRIM")); // the start-up went no further
                Kapandi();
            }
        }

        [Test]
        public void WindowShowsTheRibbonPagesTheOutgoingGridAndItsTabsWhichFollowTheRibbon()
        {
            using (var p = new Portal())
            {
                p.SaveDefinitions();
                p.Open();
                RibbonControl ribbon = p.Item<RibbonControl>("ribbon");
                // Only visible pages count, and they are compared in ribbon order.
                CollectionAssert.AreEqual(new[] { "pageGiden", "pageGelen", "pageServis", "pageYardim" }, ribbon.Pages.Where(x => x.Visible).Select(x => x.Name));
                XtraTabControl pc = p.Item<XtraTabControl>("PC");
                Assert.AreEqual(0, pc.SelectedTabPageIndex);
                Assert.IsTrue(p.Item<DevExpress.XtraGrid.GridControl>("gridGiden").Visible);
                CollectionAssert.AreEqual(new[] { "Türü", "Senaryo", "Tarih", "Fat.No", "E-Fat.No", "Ünvanı", "V.D.", "V.D. No", "Toplam", "İndirim", "Kdv", "Genel Toplam", "Döviz" },
                    p.Item<DevExpress.XtraGrid.Views.Grid.GridView>("gridView1").Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex).Select(x => x.Caption));
                CollectionAssert.AreEqual(new[] { "Bekleyen", "Hazırlanmış", "Yüklenmiş", "Gönderilmiş" }, p.Item<XtraTabControl>("TabG").TabPages.Select(x => x.Text));

                // Changing the ribbon page switches PC: pageGelen and pageServis both select tab
                // 1, and pageGiden returns to tab 0.
                ribbon.SelectedPage = p.Item<RibbonPage>("pageGelen");
                Assert.AreEqual(1, pc.SelectedTabPageIndex);
                ribbon.SelectedPage = p.Item<RibbonPage>("pageServis");
                Assert.AreEqual(1, pc.SelectedTabPageIndex);
                ribbon.SelectedPage = p.Item<RibbonPage>("pageGiden");
                Assert.AreEqual(0, pc.SelectedTabPageIndex);
            }
        }

        [Test]
        public void DateShortcutsSetBothDateEditors()
        {
            using (var p = new Portal())
            {
                p.SaveDefinitions();
                p.Open();
                BarEditItem bas = p.Item<BarEditItem>("mnuBaslangic"), bit = p.Item<BarEditItem>("mnuBitis");
                // aySonu is the day before next month's 1st, so in a 30-day month it is the 30th.
                DateTime bugun = DateTime.Today, ayBasi = new DateTime(bugun.Year, bugun.Month, 1), aySonu = ayBasi.AddMonths(1).AddDays(-1);
                // Collects the dates the user sees: every visible DateTimePicker in the window, in
                // the depth-first order of Kontroller.
                Func<DateTime[]> gorunen = () => Kontroller(p.Main).OfType<DateTimePicker>().Where(x => x.Visible).Select(x => x.Value.Date).ToArray();
                System.Globalization.CultureInfo kultur = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR"); // the program's users' culture: "Bu Ay" sets dd.MM.yyyy text
                try
                {
                    p.Click("mnuBuYil");
                    // mnuBuYil sets 1 January to 31 December of the current year.
                    Assert.AreEqual(new[] { new DateTime(bugun.Year, 1, 1), new DateTime(bugun.Year, 12, 31) }, new[] { bas.EditValue, bit.EditValue });
                    Assert.AreEqual(new[] { new DateTime(bugun.Year, 1, 1), new DateTime(bugun.Year, 12, 31) }, gorunen());
                    p.Click("mnuBuHafta");
                    // DayOfWeek counts Sunday as 0, so on a Wednesday (3) the start is three days
                    // back. The end is today.
                    Assert.AreEqual(new[] { bugun.AddDays(-(int)bugun.DayOfWeek), bugun }, new[] { bas.EditValue, bit.EditValue });
                    Assert.AreEqual(new[] { bugun.AddDays(-(int)bugun.DayOfWeek), bugun }, gorunen());
                    p.Click("mnuBuAy");
                    // Unlike the other shortcuts, these values are compared as text, while the
                    // pickers are still compared as dates.
                    Assert.AreEqual(new[] { ayBasi.ToString("dd.MM.yyyy"), aySonu.ToString("dd.MM.yyyy") }, new[] { bas.EditValue, bit.EditValue });
                    Assert.AreEqual(new[] { ayBasi, aySonu }, gorunen());
                    p.Click("mnuBugun");
                    Assert.AreEqual(new[] { bugun, bugun }, new[] { bas.EditValue, bit.EditValue });
                    Assert.AreEqual(new[] { bugun, bugun }, gorunen());
                }
                finally
                {
                    // The culture is restored even if an assertion fails.
                    System.Threading.Thread.CurrentThread.CurrentCulture = kultur;
                }
            }
        }

        static IEnumerable<Control> Kontroller(Control c)
        {
            // Depth-first: each control is followed by all of its descendants.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Kontroller(x)));
        }

        [Test]
        public void KapatAsksBeforeClosingAndHakkindaOpensTheAboutForm()
        {
            using (var p = new Portal())
            {
                p.SaveDefinitions();
                p.Open();
                // The about form is modal, and Portal's default OK closes it.
                p.Click("iAbout");
                // Answering No to the exit question keeps the window open.
                p.Answer = (f, t) => t.StartsWith("Programdan") && (f.DialogResult = DialogResult.No) == DialogResult.No;
                p.Click("mnuKapat");
                Assert.IsTrue(p.Main.Visible);
                // Back to the defaults: the question contains "?", so it gets Yes and the program
                // closes.
                p.Answer = (f, t) => false;
                p.Click("mnuCikis");
                CollectionAssert.AreEqual(new[] { "FLogin: Kullanıcı Girişi", "FHakkinda: Hakkında", "Programdan çıkmak istediğinizden emin misiniz ?",
                    "Programdan çıkmak istediğinizden emin misiniz ?" }, p.Seen);
                Assert.IsFalse(p.Main.Visible);
                Kapandi();
            }
        }

        [Test]
        public void ConnectionItemsSaveTheirDefinitionAndCancelSavesNothing()
        {
            using (var p = new Portal())
            {
                p.SaveDefinitions();
                p.Open();
                // Waits until the firm list's timer has switched itself off, so that its load does
                // not overlap the definition changes below.
                Portal.Pump(() => !p.Item<FKayitliFirmalar>("KayitliFirmalar").timer1.Enabled); // the firm list has loaded from the hotel DB
                string yeni = System.IO.Path.Combine(p.Dir, "yeni.db");
                // Each item opens the connection dialog. The path suffix shows which definition
                // the answer was saved to.
                p.Answer = (f, t) => DataLink(f, () => yeni + "-otel");
                p.Click("mnuDBCon");
                p.Answer = (f, t) => DataLink(f, () => yeni + "-ets");
                p.Click("mnuETSDBCon");
                p.Answer = (f, t) => DataLink(f, () => yeni + "-sayac");
                p.Click("mnuSAYACDBCon");
                // This one cancels with a different path. The assertion below shows that OtelDb
                // kept the -otel value.
                p.Answer = (f, t) => DataLink(f, () => "iptal", false);
                p.Click("mnuDBCon");
                Assert.AreEqual(new[] { yeni + "-otel", yeni + "-ets", yeni + "-sayac" }, new[] { Sunucu("OtelDb"), Sunucu("EtsDb"), Sunucu("SayacDB") });
                // A definition with a port names the server as SQL Server takes it: server,port.
                Assert.AreEqual("srv,1433", new System.Data.SqlClient.SqlConnectionStringBuilder(Utils.SetConnectionString(new DbTanım { Sunucu = "srv", Port = 1433, VeriTabanı = "ETS", KullanıcıAdı = "sa" })).DataSource);
            }
        }

        [Test]
        public void VersionChecksAnswerFromTheTables()
        {
            // true builds the accounting database from the v3 script, so isEtsV4 must report
            // false.
            using (var p = new Portal(true))
            {
                // Adding the OTEL_FATURA table makes isOtelV4 report true.
                Portal.Sql(p.Otel, "CREATE TABLE OTEL_FATURA (FATID int)");
                p.SaveDefinitions();
                p.Open();
                Assert.IsTrue(Utils.isOtelV4());
                Assert.IsFalse(Utils.isEtsV4());
            }
        }
    }
}
