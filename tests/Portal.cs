using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eFaturaPortal;
using NUnit.Framework;

[assembly: Apartment(System.Threading.ApartmentState.STA)]

namespace eFatura.Tests
{
    /// <summary>
    /// Drives eFaturaPortal as its user does: stand-in databases made from stubs/SqlServer's scripts in a
    /// temporary folder (the working folder, where Database.ini lives), the main window opened as Program.Main
    /// opens it, modal dialogs answered by the test.
    /// </summary>
    public class Portal : IDisposable
    {
        public readonly string Dir;
        public string Otel { get { return Path.Combine(Dir, "otel.db"); } }
        public string Ets { get { return Path.Combine(Dir, "ets.db"); } }
        public string Arsiv { get { return Path.Combine(Dir, "arsiv.db"); } }
        public FMain Main;
        public readonly List<string> Seen = new List<string>();
        /// <summary>Answers a modal dialog (form, its text); false leaves it to the default (OK / Yes).</summary>
        public Func<Form, string, bool> Answer = (f, t) => false;
        readonly Timer timer = new Timer { Interval = 50 };
        readonly string oldDir = Environment.CurrentDirectory;
        Form last;

        /// <summary>Fresh hotel, accounting (v4 or v3 layout) and archive databases, the hotel user admin/1.</summary>
        public Portal(bool etsV3 = false)
        {
            Dir = Path.Combine(Path.GetTempPath(), "portal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            Script(Otel, "otel.sql");
            Script(Ets, etsV3 ? "ets-v3.sql" : "ets.sql");
            Script(Arsiv, "arsiv.sql");
            Sql(Otel, "INSERT INTO [USER] VALUES ('admin','1')");
            Sql(Otel, "INSERT INTO CONFIG (PROGNAME,SECTIONSTR,KEYNAME,VALUESTR) VALUES ('eFaturaPortal','eFatura','Arsiv ConStr',@p0)", "Data Source=" + Arsiv);
            timer.Tick += (s, e) => AnswerTop();
            timer.Start();
        }

        static void Script(string db, string file)
        {
            Sql(db, File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "sql", file)));
        }

        /// <summary>Runs SQL on a stand-in database file; @p0, @p1 … take the values.</summary>
        public static int Sql(string db, string sql, params object[] values)
        {
            using (var cn = new SQLiteConnection("Data Source=" + db))
            using (var cmd = new SQLiteCommand(sql, cn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string db, string sql, params object[] values)
        {
            using (var cn = new SQLiteConnection("Data Source=" + db))
            using (var cmd = new SQLiteCommand(sql, cn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Database.ini naming the hotel and accounting files, as the Data Link dialog saves them.</summary>
        public void SaveDefinitions()
        {
            Utils.dbTanimlari = new List<DbTanım>
            {
                new DbTanım { Tanımı = "OtelDb", Sunucu = Otel, VeriTabanı = "OTEL", KullanıcıAdı = "sa", Parola = "x" },
                new DbTanım { Tanımı = "EtsDb", Sunucu = Ets, VeriTabanı = "ETS", KullanıcıAdı = "sa", Parola = "x" },
            };
            Utils.SaveDbs();
        }

        /// <summary>Opens the main window as Program.Main does and waits until its start-up (Shown) has run.</summary>
        public FMain Open()
        {
            bool shown = false;
            Main = new FMain();
            Utils.FMainForm = Main;
            Main.Shown += (s, e) => shown = true;
            Main.Show();
            Pump(() => shown, 60000);
            return Main;
        }

        /// <summary>Answers the login with admin/1 unless the test answers it.</summary>
        public static bool Login(Form f, string user = "admin", string password = "1")
        {
            var login = f as FLogin;
            if (login == null) return false;
            login.txtKullaniciAdi.Text = user;
            login.txtParola.Text = password;
            login.BeginInvoke((Action)(() => login.AcceptButton.PerformClick()));
            return true;
        }

        /// <summary>Processes window messages until done() or the timeout.</summary>
        public static void Pump(Func<bool> done, int ms = 10000)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        /// <summary>Clicks a ribbon item of the main window (a private field of FMain) as the user does.</summary>
        public void Click(string item)
        {
            Item<DevExpress.XtraBars.BarItem>(item).PerformClick();
            Pump(() => false, 200);
        }

        public T Item<T>(string field)
        {
            return (T)typeof(FMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Main);
        }

        /// <summary>The text of a dialog: a message box's message, else the form's type and caption.</summary>
        public static string TextOf(Form f)
        {
            if (f.GetType().Name != "MessageBoxForm") return f.GetType().Name + ": " + f.Text;
            return string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f) as string).Where(x => !string.IsNullOrEmpty(x)));
        }

        void AnswerTop()
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (top == null) last = null; // a dialog shown again (e.g. the same SaveFileDialog) is answered again
            if (top == null || top == last) return;
            last = top;
            string text = TextOf(top);
            Seen.Add(text);
            if (!Answer(top, text) && !Login(top))
                top.DialogResult = top.GetType().Name == "MessageBoxForm" && text.Contains("?") ? DialogResult.Yes : DialogResult.OK;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            if (Main != null)
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f != Main && f.Visible) f.Hide();
                // The registered-firm list loads on a timer a second after start-up; stopped, it can't tick into the next test.
                FKayitliFirmalar firmalar = Item<FKayitliFirmalar>("KayitliFirmalar");
                if (firmalar != null) firmalar.timer1.Enabled = false;
                Main.Dispose();
            }
            Utils.FMainForm = null;
            Utils.dbTanimlari = new List<DbTanım>();
            Environment.CurrentDirectory = oldDir;
            SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
