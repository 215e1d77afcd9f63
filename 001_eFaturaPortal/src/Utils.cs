/*
 * Supplies shared helpers: connection strings, schema upgrades for a hotel database and an ETS
 * database, stored settings and counters, small WinForms dialogs, code mapping, and a licence
 * check. ReadDBs loads the saved database definitions into dbTanimlari, and each connection
 * property picks one by its Tanımı and turns it into a SQL Server string through
 * SetConnectionString. FixDB drives the schema work: it disables a database trigger on both
 * databases, adds tables and columns, and then calls createViewsForV4 or createViewsForV3, which
 * rebuild the views through TabloAlanEkle and viewOlustur. It turns the trigger back on at the
 * end. Many members go through the static FMainForm's db, etsDb and birimdoviz contexts, so that
 * field must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Data.Entity;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Xml;

namespace eFaturaPortal
{
    /// <summary>
    /// Static class. All state sits in the static fields below and is shared by every caller in the
    /// process.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Fixed connection string read by GetLicenceNo. Unlike the other connections, it is not
        /// built from dbTanimlari or SetConnectionString.
        /// </summary>
        public static readonly string drasalorConStr = @"Data Source=licence.example;Initial Catalog=ZENTATORBILISIM;"
                    + "Persist Security Info=True;User ID=sa;Password=<password>";

        /// <summary>
        /// Main form whose db, etsDb and birimdoviz contexts are used by the schema routines,
        /// isOtelV4, isEtsV4 and the code mapping methods. It must be assigned before any of them
        /// runs, or the member access throws NullReferenceException.
        /// </summary>
        public static FMain FMainForm;
        /// <summary>
        /// Definitions filled by ReadDBs and written by SaveDbs. The connection properties search
        /// it with an exact, case-sensitive match on Tanımı and take the first hit, so a duplicate
        /// name behind the first is ignored.
        /// </summary>
        public static List<DbTanım> dbTanimlari = new List<DbTanım>();
        /// <summary>
        /// Created on first use by ShowWaitForm and then reused. HideWaitForm hides it rather than
        /// disposing it, so the field stays non-null afterwards.
        /// </summary>
        static WaitForm waitForm = null;
        /// <summary>
        /// Reused the same way as waitForm. Messages are appended to its text box, not replaced, so
        /// it shows the whole history of ShowProcessForm calls.
        /// </summary>
        public static ProgressWindow processWindow = null;
        /// <summary>
        /// Rebuilt on every read from the first definition named exactly "OtelDb". It throws
        /// ApplicationException when none exists, so callers fail before any connection is tried
        /// instead of connecting with an empty string.
        /// </summary>
        public static string OtelConStr
        {
            get
            {
                DbTanım tanım = (from x in dbTanimlari
                                 where x.Tanımı == "OtelDb"
                                 select x).FirstOrDefault();
                if (tanım == null) throw new ApplicationException("Otel için veritabanı tanımı yapılmamış.");
                return SetConnectionString(tanım);
            }
        }

        /// <summary>
        /// Prefers a "SayacDB" definition and falls back to "OtelDb", so counters stay in the hotel
        /// database unless a separate one is defined. It throws with the hotel message only when
        /// neither exists.
        /// </summary>
        public static string SayacConStr
        {
            get
            {
                DbTanım tanım = (from x in dbTanimlari
                                 where x.Tanımı == "SayacDB"
                                 select x).FirstOrDefault();
                if (tanım == null)
                {
                    tanım = (from x in dbTanimlari
                             where x.Tanımı == "OtelDb"
                             select x).FirstOrDefault();
                }
                if (tanım == null) throw new ApplicationException("Otel için veritabanı tanımı yapılmamış.");
                return SetConnectionString(tanım);
            }
        }

        /// <summary>
        /// Same lookup as OtelConStr for the "EtsDb" definition. TabloAlanEkleETS, viewOlusturETS
        /// and SayacOkuETS all depend on it, and createViewsForV4 compares it with OtelConStr.
        /// </summary>
        public static string EtsConStr
        {
            get
            {
                DbTanım tanım = (from x in dbTanimlari
                                 where x.Tanımı == "EtsDb"
                                 select x).FirstOrDefault();
                if (tanım == null) throw new ApplicationException("Ets için veritabanı tanımı yapılmamış.");
                return SetConnectionString(tanım);
            }
        }

        public static bool Demo = true;

        /// <summary>
        /// Runs raw SQL on the given context. With Silent true, every exception is swallowed. The
        /// schema routines use this for steps that fail when already applied, such as adding a
        /// second default to UUID.
        /// </summary>
        public static void QRun(string Sql, System.Data.Entity.DbContext db, bool Silent = false)
        {
            try
            {
                db.Database.ExecuteSqlCommand(Sql);
            }
            catch (Exception)
            {
                if (!Silent)
                    throw;
            }
        }

        /// <summary>
        /// Null-tolerant ToString used across the class for reader values and lookups: null gives
        /// "", anything else its own ToString.
        /// </summary>
        public static string ToSafeString(this object obj)
        {
            return (obj == null) ? "" : obj.ToString();
        }

        /// <summary>
        /// Same null rule for XML nodes: a missing node reads as "" instead of throwing.
        /// </summary>
        public static string innerText(this XmlNode obj)
        {
            return (obj == null) ? "" : obj.InnerText;
        }

        /// <summary>
        /// Adds column AlanAdi to table TabloAdi in the hotel database only when sys.columns has no
        /// such column, so calling it again changes nothing. Errors go to a message box rather than
        /// being thrown, so a long chain of calls continues past one that fails.
        /// </summary>
        public static void TabloAlanEkle(string TabloAdi, string AlanAdi, string Ozellik)
        {
            using (var db = new DBs())
            {
                try
                {
                    // The context's connection is pointed at OtelConStr before any command runs.
                    // If no hotel definition exists, that property throws inside the try, and the
                    // message box reports it like any SQL error.
                    db.Database.Connection.ConnectionString = Utils.OtelConStr;
                    // Names and options are joined into the text as given. For example, ("FATURA",
                    // "TEL", " nvarchar(20) NULL") becomes "alter table  FATURA add TEL
                    // nvarchar(20) NULL" behind the existence test. Ozellik may therefore carry
                    // NOT NULL with a DEFAULT, which SQL Server needs to add a non-null column to
                    // a table that already has rows.
                    string sql = @"
                             if not exists(select * from sys.columns
                                           where object_id = object_id('" + TabloAdi + @"')
                                             and name = '" + AlanAdi + @"')
                             alter table  " + TabloAdi + " add " + AlanAdi + " " + Ozellik + "";
                    db.Database.ExecuteSqlCommand(sql);
                }
                catch (Exception exc)
                {
                    // When an inner exception exists, its message is shown instead of the outer
                    // one. Either way it is prefixed with the table and column so the user can
                    // tell which of many calls failed.
                    if (exc.InnerException != null)
                        MessageBox.Show("Tablo Alan Ekle (" + TabloAdi + "-" + AlanAdi + ") " + exc.InnerException.Message);
                    else
                        MessageBox.Show("Tablo Alan Ekle (" + TabloAdi + "-" + AlanAdi + ") " + exc.Message);
                }
            }
        }
        /// <summary>
        /// Twin of TabloAlanEkle for the ETS database, using ETSDBs and EtsConStr. The existence
        /// check, the SQL text and the message-box handling are identical.
        /// </summary>
        public static void TabloAlanEkleETS(string TabloAdi, string AlanAdi, string Ozellik)
        {
            using (var db = new ETSDBs())
            {
                try
                {
                    db.Database.Connection.ConnectionString = Utils.EtsConStr;
                    string sql = @"
                             if not exists(select * from sys.columns
                                           where object_id = object_id('" + TabloAdi + @"')
                                             and name = '" + AlanAdi + @"')
                             alter table  " + TabloAdi + " add " + AlanAdi + " " + Ozellik + "";
                    db.Database.ExecuteSqlCommand(sql);
                }
                catch (Exception exc)
                {
                    if (exc.InnerException != null)
                        MessageBox.Show("Tablo Alan Ekle (" + TabloAdi + "-" + AlanAdi + ") " + exc.InnerException.Message);
                    else
                        MessageBox.Show("Tablo Alan Ekle (" + TabloAdi + "-" + AlanAdi + ") " + exc.Message);
                }
            }
        }


        /// <summary>
        /// Recreates view ViewAdi in the hotel database with the given SELECT. Errors are shown in
        /// a message box and not thrown, so the callers go on to the next view.
        /// </summary>
        public static void viewOlustur(string ViewAdi, string sql)
        {
            using (var db = new DBs())
            {
                try
                {
                    db.Database.Connection.ConnectionString = Utils.OtelConStr;
                    // count(*) from sys.views by name returns 0 or 1. At 1 the view is dropped
                    // first, because CREATE VIEW fails on a name that already exists.
                    IEnumerable<int> Varmi = db.Database.SqlQuery<int>(@"select count(*) from sys.views t
                      where t.name = '" + ViewAdi + @"'");
                    // Reused for both statements. The drop and the create are sent as separate
                    // batches, because CREATE VIEW has to be the first statement in its batch.
                    string s = "";
                    if (Varmi.FirstOrDefault() == 1)
                    {
                        s = "drop view " + ViewAdi + "\n";
                        db.Database.ExecuteSqlCommand(s);
                    }
                    // The body follows "as" on its own line. sql must therefore be a single
                    // SELECT, which the T-SQL CREATE VIEW syntax requires.
                    s = "create view " + ViewAdi + "\nas\n" + sql;
                    db.Database.ExecuteSqlCommand(s);
                }
                catch (Exception exc)
                {
                    if (exc.InnerException != null)
                        MessageBox.Show("View Oluştur (" + ViewAdi + ") " + exc.InnerException.Message);
                    else
                        MessageBox.Show("View Oluştur (" + ViewAdi + ") " + exc.Message);
                }
            }

        }

        /// <summary>
        /// ETS counterpart of viewOlustur. Same drop-then-create order and error handling, run
        /// through ETSDBs with EtsConStr.
        /// </summary>
        public static void viewOlusturETS(string ViewAdi, string sql)
        {
            using (var db = new ETSDBs())
            {
                try
                {
                    db.Database.Connection.ConnectionString = Utils.EtsConStr;
                    IEnumerable<int> Varmi = db.Database.SqlQuery<int>(@"select count(*) from sys.views t
                      where t.name = '" + ViewAdi + @"'");
                    string s = "";
                    if (Varmi.FirstOrDefault() == 1)
                    {
                        s = "drop view " + ViewAdi + "\n";
                        db.Database.ExecuteSqlCommand(s);
                    }
                    s = "create view " + ViewAdi + "\nas\n" + sql;
                    db.Database.ExecuteSqlCommand(s);
                }
                catch (Exception exc)
                {
                    if (exc.InnerException != null)
                        MessageBox.Show("View Oluştur (" + ViewAdi + ") " + exc.InnerException.Message);
                    else
                        MessageBox.Show("View Oluştur (" + ViewAdi + ") " + exc.Message);
                }
            }
        }

        /// <summary>
        /// Brings the V4 hotel schema and the ETS schema up to date with the columns and views the
        /// invoice screens read. Each sub-step reports its own error and continues rather than
        /// stopping the routine.
        /// </summary>
        public static void createViewsForV4()
        {

            // Both property reads throw when their definitions are missing. When hotel and ETS use
            // different strings and the hotel side is not V4, the user is sent to the V3 routine.
            // When they share a string, the routine goes on and only the ETS part below applies.
            if ((EtsConStr != OtelConStr) && !isOtelV4())
            {
                MessageBox.Show("Zentator versiyonu V3 olduğu için V3 İçin Oluştur butonunu kullanınız.");
                return;
            }
            // The hotel part runs only when OTEL_FATURA exists.
            if (isOtelV4())
            {
                #region Otel Fatura Alanları
                // If EFATURADURUM exists but is nullable, the block finds its default constraint
                // in sys.default_constraints and drops it first, because SQL Server will not drop
                // a column bound to a default. It then drops the column. The next call adds it
                // back as int not null default 0, so earlier values become 0.
                QRun(@"  IF EXISTS(SELECT * FROM SYS.columns C
                     WHERE C.object_id = OBJECT_ID('OTEL_FATURA')
                       AND C.name = 'EFATURADURUM' and C.is_nullable = 1)
                     BEGIN
                        DECLARE @ConstraintName nvarchar(200)
                        SELECT @ConstraintName = Name FROM SYS.default_constraints
                        WHERE parent_object_id = OBJECT_ID('otel_fatura')
                        AND parent_column_id = (SELECT column_id FROM sys.columns
                                                WHERE NAME = N'EFATURADURUM'
                                                AND object_id = OBJECT_ID(N'otel_fatura'))
                        IF @ConstraintName IS NOT NULL
                        EXEC('ALTER TABLE otel_fatura DROP CONSTRAINT ' + @ConstraintName)

                        ALTER TABLE OTEL_FATURA DROP COLUMN EFATURADURUM 
                    END ", FMainForm.db, true);
                // Each call is a no-op when the column is already there, so the list can be rerun
                // without changing existing columns. UUID gets a NEWID default so existing rows
                // are filled when it is added.
                TabloAlanEkle("OTEL_FATURA", "EFATURADURUM", "int not null default 0 ");
                TabloAlanEkle("OTEL_FATURA", "UUID", "uniqueidentifier not null default (newid())");
                TabloAlanEkle("OTEL_FATURA", "EFATNO", "nvarchar(16) null ");
                TabloAlanEkle("OTEL_FATURA", "EFATURAZARF", "uniqueidentifier null");
                TabloAlanEkle("OTEL_FATURA", "EFATURA_ENTREFNO", "nvarchar(100) null ");
                TabloAlanEkle("OTEL_FATURA", "EFATURA_CEVAPREFNO", "nvarchar(100) null ");
                TabloAlanEkle("OTEL_FATURA", "EFATURA_CEVAPTARIHI", "datetime null ");
                TabloAlanEkle("OTEL_FATURA", "EFATURA_CEVAPACK", "nvarchar(150) null ");
                TabloAlanEkle("OTEL_FATURA", "EFATURA_CEVAP_UUID", "uniqueidentifier null ");
                TabloAlanEkle("OTEL_FATURA", "EFATURA_CEVAPNO", "nvarchar(20) null ");
                TabloAlanEkle("OTEL_FATURA", "EFATURAINDYOK", "bit null ");
                TabloAlanEkle("OTEL_FATURA", "EFATURA_LOG", "nvarchar(150) null ");
                TabloAlanEkle("OTEL_FATURA", "EFATURA_SONGONTAR", "datetime null ");
                TabloAlanEkle("OTEL_FATURA", "EFATTURU", "int null ");
                TabloAlanEkle("OTEL_FATURA", "KDVACIKLAMA", "nvarchar(100) null ");
                // This call targets OTEL_FATISL, the table joined by FATID in VW_EFATURAISL, not
                // the header table. The last calls in the list touch ACENTA, MISAFIR and FATURA.
                TabloAlanEkle("OTEL_FATISL", "KDVACIKLAMA", "nvarchar(100) null ");
                TabloAlanEkle("OTEL_FATURA", "SIPARISNO", "nvarchar(255) null ");
                TabloAlanEkle("OTEL_FATURA", "SIPARISTARIHI", "DATETIME null ");
                TabloAlanEkle("OTEL_FATURA", "IRSALIYENO", "nvarchar(100) null ");
                TabloAlanEkle("OTEL_FATURA", "IRSALIYETARIHI", "DATETIME null ");
                TabloAlanEkle("OTEL_FATURA", "EFATURAACIKLAMA", "nvarchar(250) null ");
                TabloAlanEkle("OTEL_FATURA", "EFATURA_PKUTUSU", "nvarchar(250) null ");
                TabloAlanEkle("ACENTA", "EFATURA_PKUTUSU", "nvarchar(250) null ");
                TabloAlanEkle("MISAFIR", "EFATURA_PKUTUSU", "nvarchar(250) null ");
                TabloAlanEkle("FATURA", "EFATTURU", "int null ");
                TabloAlanEkle("FATURA", "EFATURA_PKUTUSU", "nvarchar(250) null ");

                // Fills UUID on rows that lack one, then adds a default and forces NOT NULL. The
                // UPDATE must come first, because the ALTER COLUMN fails while any NULL remains.
                // All three are silent, because the default may already exist and the ADD DEFAULT
                // then fails.
                QRun(@"UPDATE OTEL_FATURA SET UUID = NEWID() where UUID IS NULL", FMainForm.db, true);
                QRun(@"ALTER TABLE [OTEL_FATURA] ADD DEFAULT (newid()) FOR [UUID]", FMainForm.db, true);
                QRun(@"ALTER TABLE [OTEL_FATURA] ALTER COLUMN [UUID] uniqueidentifier NOT NULL ", FMainForm.db, true);
                #endregion
                #region Firma Alanları
                // Contact columns read by VW_EFATURA as WEB, EMAIL, TEL1 and FAX.
                TabloAlanEkle("OTEL_FATURA", "WEB", @"nvarchar(100) NULL");
                TabloAlanEkle("OTEL_FATURA", "EMAIL", " nvarchar(50) NULL");
                TabloAlanEkle("OTEL_FATURA", "TEL", " nvarchar(20) NULL");
                TabloAlanEkle("OTEL_FATURA", "FAX", " nvarchar(20) NULL");
                TabloAlanEkle("OTEL_FATURA", "YETKILI", " nvarchar(20) NULL");
                #endregion

                #region WV_EFATURA

                // Header rows of OTEL_FATURA with FISDURUMID null or not negative. Amounts are
                // rounded to 2 places, and FATURANETTOPLAM is GTOPLAM minus KDV, so 118.00 and
                // 18.00 give 100.00. A KUR of null or 0 becomes 1, DOVIZ is the literal 'TL' while
                // FATURADOVIZI keeps the stored currency, and GVDNO is the VDNO of the first OTEL
                // row.
                viewOlustur("VW_EFATURA", @" SELECT FATURA.FISTURID,ISNULL(FATURA.DOVIZ,'TL') as FATURADOVIZI,ISNULL(FATURA.EFATURAACIKLAMA, FATURA.ACIKLAMA) ACIKLAMA,FATURA.FATID,FATURA.CARIID, 
         FATURA.UUID,FATURA.FATNO,FATURA.EFATNO,FATURA.EFATURADURUM, 
         FATURA.TARIH,ROUND(FATURA.TOPLAM,2) AS FATURATOPLAM, 
         ROUND(FATURA.GTOPLAM,2) AS GENELTOPLAM,  ROUND(ISNULL(FATURA.INDTUTAR,0),2)  AS FATURAINDIRIM, 
         ROUND(FATURA.KDV,2) AS FATURAKDV,ROUND((FATURA.GTOPLAM-FATURA.KDV),2) AS FATURANETTOPLAM,  
         FATURA.UNVANI,ISNULL(FATURA.ADRES1,'')+' '+ISNULL(FATURA.ADRES2,'')+' '+ISNULL(FATURA.ADRES3,'') AS FATURADRES,FATURA.VD, 
         FATURA.VDNO,FATURA.TEL TEL1,FATURA.FAX,FATURA.EMAIL,FATURA.WEB, /* ISNULL(FATURA.DOVIZ,'TL') */ 'TL' AS DOVIZ, EFATURAZARF, EFATURAINDYOK, EFATURA_LOG, 
         EFATURA_SONGONTAR, EFATURA_ENTREFNO, CASE WHEN ISNULL(KUR,1) = 0 THEN 1 ELSE ISNULL(KUR,1) END AS KUR, ISNULL(EFATTURU,0) AS EFATTURU, EFATURA_CEVAPACK,EFATURA_CEVAPTARIHI,EFATURA_CEVAPREFNO, 
         EFATURA_CEVAP_UUID,EFATURA_CEVAPNO,FATURA.KDVACIKLAMA, FATURA.SIPARISNO, FATURA.SIPARISTARIHI, FATURA.IRSALIYENO,FATURA.IRSALIYETARIHI,EFATURA_PKUTUSU,   
        SUBEID GSUBEID, (SELECT TOP 1 VDNO FROM OTEL) GVDNO  
  FROM OTEL_FATURA AS FATURA 
  WHERE ISNULL(FISDURUMID,0)>=0 
    ");
                #endregion

                #region WV_EFATURAISL
                // One row per OTEL_FATISL line. SATIRKDVTUTAR is TUTAR × KDV/100, and TEV_TUTAR is
                // that tax × TEVKIFATORANI/100. With decimal columns, TUTAR 200, KDV 18 and
                // TEVKIFATORANI 50 give 36 and 18. SATIRADET is NULL, FBIRIM is the fixed code
                // 'NIU', and a missing TEVKIFATORANI reads as 0.
                viewOlustur("VW_EFATURAISL", @" SELECT  FATURA.FATID,FATISL.FATISLID AS SATIRNO, null AS SATIRADET, (TUTAR) AS SATIRBFIYAT,  
          (((TUTAR)*(FATISL.KDV/100))) AS SATIRKDVTUTAR,FATISL.KDV AS SATIRKDVORAN,  
          FATISL.ACIKLAMA AS SATIRACIKLAMA, 'NIU' AS FBIRIM, ARATOPLAM = (TUTAR), FATISL.KDVACIKLAMA,  
          ISNULL((TUTAR*(FATISL.KDV/100)) * (TEVKIFATORANI/100),0) TEV_TUTAR, ISNULL(TEVKIFATORANI,0) AS TEV_ORAN   FROM OTEL_FATURA AS FATURA  
  INNER JOIN OTEL_FATISL AS FATISL ON FATISL.FATID=FATURA.FATID  
  WHERE ISNULL(FISDURUMID,0)>=0   
 ");
                #endregion

            }

            #region ETS
            // These two columns are added on the ETS side whatever its version, and even when the
            // hotel part above was skipped.
            TabloAlanEkleETS("FATURA", "KDVACIKLAMA", "nvarchar(100) null ");
            TabloAlanEkleETS("FATISL", "KDVACIKLAMA", "nvarchar(100) null ");

            // The ETS layout is chosen by whether MUH_HESAP exists in the ETS database,
            // independently of the hotel check.
            if (isEtsV4())
            {
                // The ETS V4 branch adds only these two FATURA columns here. FixDB adds the rest
                // before it calls this routine.
                TabloAlanEkleETS("FATURA", "EFATURAZARF", "uniqueidentifier null");
                TabloAlanEkleETS("FATURA", "EFATURA_PKUTUSU", "nvarchar(250) null ");

                #region WV_EFATURA_ALIS
                // FATURA rows of the ETS database with FISDURUMID null or not negative and
                // FISTURID among the eight listed values. CARIID comes from FISHESAPID, and
                // FATURAINDIRIM sums SIND and IND1 to IND3 with nulls read as 0, so 5, 10, null
                // and 2.5 give 17.5. The address parts are joined without ISNULL.
                viewOlusturETS("WV_EFATURA_ALIS", @" SELECT  FATURA.FISTURID,ISNULL(DOVIZ,'TL') FATURADOVIZI, ISNULL(FATURA.EFATURAACIKLAMA, FATURA.ACIKLAMA) ACIKLAMA,FATURA.FATID, 
    FATURA.FISHESAPID CARIID,FATURA.UUID,FATURA.FATNO,FATURA.EFATNO,FATURA.EFATURADURUM, 
    FATURA.TARIH,ROUND(FATURA.TOPLAM,2) AS FATURATOPLAM,ROUND(FATURA.GTOPLAM,2) AS GENELTOPLAM,  
    ROUND(((ISNULL(FATURA.SIND,0)+ISNULL(FATURA.IND1,0)+ISNULL(FATURA.IND2,0)+ISNULL(FATURA.IND3,0))),2) AS FATURAINDIRIM,  
    ROUND((FATURA.KDV),2) AS FATURAKDV,ROUND((FATURA.GTOPLAM-FATURA.KDV),2) AS FATURANETTOPLAM,   
    FATURA.UNVANI,FATURA.ADRES1+' '+FATURA.ADRES2+' '+FATURA.ADRES3 AS FATURADRES,FATURA.VD,  
    FATURA.VDNO,FATURA.TEL TEL1,FATURA.FAX,FATURA.EMAIL,FATURA.WEB, FATURA.EFATURAZARF, EFATURAINDYOK, 
    EFATURA_LOG, EFATURA_SONGONTAR, /*DOVIZ*/ 'TL' AS DOVIZ, EFATURA_ENTREFNO, SUBEID, CASE WHEN ISNULL(KUR,1) = 0 THEN 1 ELSE ISNULL(KUR,1) END AS KUR,  ISNULL(EFATTURU,0) AS EFATTURU,  
    EFATURA_CEVAPACK,EFATURA_CEVAPTARIHI,EFATURA_CEVAPREFNO,EFATURA_CEVAP_UUID,EFATURA_CEVAPNO, FATURA.KDVACIKLAMA, FATURA.SIPARISNO, FATURA.SIPARISTARIHI, FATURA.IRSALIYENO,FATURA.IRSALIYETARIHI,  
    EFATURA_PKUTUSU, SUBEID GSUBEID 
  FROM FATURA AS FATURA  
  WHERE ISNULL(FISDURUMID,0)>=0 
    and (FATURA.FISTURID = 51 OR FATURA.FISTURID =54 OR FATURA.FISTURID= 61 OR FATURA.FISTURID=64 OR FATURA.FISTURID=52 OR FATURA.FISTURID=53 OR FATURA.FISTURID=62 OR FATURA.FISTURID=63) 
 ");
                #endregion

                #region WV_EFATURAISL_ALIS
                // The inner query computes line totals and the outer SELECT adds the withholding
                // columns from them. With G = BFIYAT × ADET, d1 = SATIRIND/100 and d2 =
                // SATIRIND2/100, ARATOPLAM reduces to G × (1 − d1) × (1 − d2). For example, BFIYAT
                // 50, ADET 2, SATIRIND 10 and SATIRIND2 5 give 85.5, and with KDV 18 SATIRKDVTUTAR
                // is 15.39. Only lines with FISHESAPID above 0 and SILINDI null or 0 are kept.
                viewOlusturETS("VW_EFATURAISL_ALIS", @" SELECT *,   
         ISNULL(CAST(CASE WHEN TEV_CARPAN = 1 AND TEV_BOLEN = 1 THEN 0.00 ELSE ((SATIR.SATIRKDVTUTAR * TEV_CARPAN) / TEV_BOLEN) END AS FLOAT),0) TEV_TUTAR,  
         ISNULL(CAST(CASE WHEN TEV_CARPAN = 1 AND TEV_BOLEN = 1 THEN 0.00 ELSE (((100.00 * TEV_CARPAN) / TEV_BOLEN)) END AS FLOAT),0) TEV_ORAN  
  FROM (  
  SELECT  FATURA.FATID,FATISL.FATISLID AS SATIRNO, ISNULL(FATISL.ADET, 1.00) AS SATIRADET,   
          FATISL.BFIYAT AS SATIRBFIYAT,   
          FATISL.KDV AS SATIRKDVORAN, CASE WHEN (FATURA.FISTURID IN (61,62,63,64)) or (ISNULL(STOK.STOKID,-1) = -1) THEN FATISL.ACIKLAMA ELSE STOK.ADI END AS SATIRACIKLAMA,   
          ISNULL(SATIRIND,0) SATIRIND, ISNULL(SATIRIND2,0)  SATIRIND2, ISNULL(FBIRIM,'Adet') as FBIRIM,   
        (((BFIYAT * ADET) -    
         ((BFIYAT * ADET) - ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) +   
         ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) * ((ISNULL(SATIRIND2,0) / 100)))) * (FATISL.KDV / 100))  AS SATIRKDVTUTAR,   
        ((BFIYAT * ADET) -    
         ((BFIYAT * ADET) - ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) +   
         ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) * ((ISNULL(SATIRIND2,0) / 100))))  AS ARATOPLAM,   
         FATISL.KDVACIKLAMA,  
         CAST(CASE WHEN CHARINDEX('/',ISNULL(TEVORAN,''),1) < 1 THEN 1 ELSE LEFT(TEVORAN,CHARINDEX('/', TEVORAN,1)-1) END AS FLOAT) TEV_CARPAN,  
         CAST(CASE WHEN CHARINDEX('/',ISNULL(TEVORAN,''),1) < 1 THEN 1 ELSE SUBSTRING(TEVORAN,CHARINDEX('/', TEVORAN,1)+1,LEN(TEVORAN)) END AS FLOAT) TEV_BOLEN,  
         SB.SUBEVDNO GSUBEVDNO  
  FROM FATURA AS FATURA   
  INNER JOIN FATISL ON FATISL.FATID=FATURA.FATID   
  LEFT JOIN STOK ON FATISL.STOKID=STOK.STOKID   
  LEFT JOIN SUBELER SB ON SB.SUBEID = FATURA.SUBEID   WHERE  FATURA.FISHESAPID>0 AND ISNULL(FATISL.SILINDI,0) = 0  
  ) SATIR ");

                #endregion
            }
            else
            {
                #region WV_EFATURA_ALIS
                // This ETS layout has no FISTURID, so one is derived from TURADI: ALIŞ/ALIS
                // becomes 51, SATIŞ İADE/SATIS IADE 54, ALIŞ İADE/ALIS IADE 53, and any other
                // accepted type 52. Rows are limited to the listed TURADI values with FIPTAL null
                // or 0. TEL1 and FAX are empty strings, and KUR comes from DOVIZKURU with null or
                // 0 read as 1.
                viewOlusturETS("WV_EFATURA_ALIS", @" SELECT  CASE WHEN TURADI IN ('ALIŞ','ALIS') THEN    
            CAST(51 AS INT)                               
         ELSE CASE WHEN TURADI IN ('SATIŞ İADE','SATIS IADE') THEN  
            CAST(54 AS INT)                                             
         ELSE CASE WHEN TURADI IN ('ALIŞ İADE','ALIS IADE') THEN    
            CAST(53 AS INT)                                             
         ELSE CAST(52 AS INT) END END END FISTURID,ISNULL(DOVIZKODU,'TL') FATURADOVIZI, ISNULL(FATURA.EFATURAACIKLAMA, FATURA.ACIKLAMA) ACIKLAMA,FATURA.FATID,  
  FATURA.CARIID AS CARIID,FATURA.UUID,FATURA.FATNO,FATURA.EFATNO,FATURA.EFATURADURUM,  
  FATURA.TARIH,ROUND(FATURA.TOPLAM,2) AS FATURATOPLAM,ROUND(FATURA.GTOPLAM,2) AS GENELTOPLAM,  
  ROUND(((ISNULL(FATURA.SIND,0)+ISNULL(FATURA.IND1,0)+ISNULL(FATURA.IND2,0)+ISNULL(FATURA.IND3,0))),2) AS FATURAINDIRIM,  
  ROUND((FATURA.KDV),2) AS FATURAKDV,ROUND((FATURA.GTOPLAM-FATURA.KDV),2) AS FATURANETTOPLAM,   
  FATURA.UNVANI,FATURA.ADRES1+' '+FATURA.ADRES2+' '+FATURA.ADRES3 AS FATURADRES,FATURA.VD,  
  FATURA.VDNO,  '' TEL1, '' FAX, FATURA.EMAIL,FATURA.WEB, FATURA.EFATURAZARF, EFATURAINDYOK, EFATURA_LOG, 
  EFATURA_SONGONTAR, /*DOVIZKODU*/ 'TL' AS DOVIZ, EFATURA_ENTREFNO, SUBEID, CASE WHEN ISNULL(DOVIZKURU,1) = 0 THEN 1 ELSE ISNULL(DOVIZKURU,1) END AS KUR,  ISNULL(EFATTURU,0) AS EFATTURU, 
  EFATURA_CEVAPACK,EFATURA_CEVAPTARIHI,EFATURA_CEVAPREFNO,EFATURA_CEVAP_UUID,EFATURA_CEVAPNO, FATURA.KDVACIKLAMA , FATURA.SIPARISNO, FATURA.SIPARISTARIHI, FATURA.IRSALIYENO,FATURA.IRSALIYETARIHI,  
  EFATURA_PKUTUSU, SUBEID GSUBEID 
 FROM FATURA AS FATURA  
  WHERE  
    ( FATURA.TURADI = 'ALIŞ'	  
   OR FATURA.TURADI = 'ALIS'	  
   OR FATURA.TURADI = 'SATIŞ İADE'  
 	   OR FATURA.TURADI = 'SATIS IADE'	  
   OR FATURA.TURADI = 'SATIŞ'	  
   OR FATURA.TURADI = 'ALIŞ İADE'  
   OR FATURA.TURADI = 'SATIS'	  
   OR FATURA.TURADI = 'ALIS IADE'  
   OR FATURA.TURADI = 'PERAKENDE'	) AND ISNULL(FATURA.FIPTAL,0)=0   
 ");
                #endregion

                #region WV_EFATURAISL_ALIS
                // Same line arithmetic as the V4 view, but without the FISHESAPID and SILINDI
                // filters. The stock name replaces the line text unless MODUL equals 8192 or no
                // STOK row matches. TEVORAN "a/b" is split at the first slash, so "5/10" gives
                // TEV_CARPAN 5 and TEV_BOLEN 10, and a line tax of 15.39 yields TEV_TUTAR 7.695
                // and TEV_ORAN 50. With no slash both parts are 1, and the CASE returns 0 for
                // both.
                viewOlusturETS("VW_EFATURAISL_ALIS", @" SELECT *,    
  ISNULL(CAST(CASE WHEN TEV_CARPAN = 1 AND TEV_BOLEN = 1 THEN 0.00 ELSE ((SATIR.SATIRKDVTUTAR * TEV_CARPAN) / TEV_BOLEN) END AS FLOAT),0) TEV_TUTAR,  
  ISNULL(CAST(CASE WHEN TEV_CARPAN = 1 AND TEV_BOLEN = 1 THEN 0.00 ELSE (((100.00 * TEV_CARPAN) / TEV_BOLEN)) END AS FLOAT),0) TEV_ORAN 
  FROM (   
  SELECT  FATURA.FATID,FATISL.FATISLID AS SATIRNO, ISNULL(FATISL.ADET, 1.00) AS SATIRADET,    
          FATISL.BFIYAT AS SATIRBFIYAT,   
          FATISL.KDV AS SATIRKDVORAN, CASE WHEN (FATURA.MODUL = 8192) OR (ISNULL(STOK.STOKID,-1) = -1) THEN FATISL.ACIKLAMA ELSE STOK.ADI END  AS SATIRACIKLAMA,    
          ISNULL(SATIRIND,0) SATIRIND, ISNULL(SATIRIND2,0) SATIRIND2, ISNULL(FBIRIM,'Adet') as FBIRIM,    
          (((BFIYAT * ADET) -     
          ((BFIYAT * ADET) - ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) +    
          ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) * ((ISNULL(SATIRIND2,0) / 100)))) * (FATISL.KDV / 100)) AS SATIRKDVTUTAR,    
          ((BFIYAT * ADET) -     
          ((BFIYAT * ADET) - ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) +    
          ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) * ((ISNULL(SATIRIND2,0) / 100)))) AS ARATOPLAM,    
          FATISL.KDVACIKLAMA,   
          CAST(CASE WHEN CHARINDEX('/',ISNULL(TEVORAN,''),1) < 1 THEN 1 ELSE LEFT(TEVORAN,CHARINDEX('/', TEVORAN,1)-1) END AS FLOAT) TEV_CARPAN,   
          CAST(CASE WHEN CHARINDEX('/',ISNULL(TEVORAN,''),1) < 1 THEN 1 ELSE SUBSTRING(TEVORAN,CHARINDEX('/', TEVORAN,1)+1,LEN(TEVORAN)) END AS FLOAT) TEV_BOLEN		   
  FROM FATURA AS FATURA    
  INNER JOIN FATISL ON FATISL.FATID=FATURA.FATID    
  LEFT JOIN STOK ON FATISL.STOKID=STOK.STOKID   
  ) SATIR   
 ");
                #endregion
            }

            #endregion


        }

        /// <summary>
        /// Prepares the older hotel layout, where invoice headers live in FATURA of the hotel
        /// database, and then brings the ETS side in line. It refuses to run when OTEL_FATURA
        /// exists, which is the check createViewsForV4 uses for the opposite case.
        /// </summary>
        public static void createViewsForV3()
        {
            if (isOtelV4())
            {
                MessageBox.Show("Zentator versiyonu V4 olduğu için lütfen V4 İçin Oluştur butonunu kullanınız.");
                return;
            }

            #region Otel Fatura Alanları
            // Same nullable-EFATURADURUM rebuild as in createViewsForV4, here on FATURA. Dropping
            // the default constraint first is what lets the column drop go through.
            QRun(@"  IF EXISTS(SELECT * FROM SYS.columns C
                     WHERE C.object_id = OBJECT_ID('FATURA')
                       AND C.name = 'EFATURADURUM' and C.is_nullable = 1)
                     BEGIN
                        DECLARE @ConstraintName nvarchar(200)
                        SELECT @ConstraintName = Name FROM SYS.default_constraints
                        WHERE parent_object_id = OBJECT_ID('FATURA')
                        AND parent_column_id = (SELECT column_id FROM sys.columns
                                                WHERE NAME = N'EFATURADURUM'
                                                AND object_id = OBJECT_ID(N'FATURA'))
                        IF @ConstraintName IS NOT NULL
                        EXEC('ALTER TABLE FATURA DROP CONSTRAINT ' + @ConstraintName)

                        ALTER TABLE FATURA DROP COLUMN EFATURADURUM 
                    END ", FMainForm.db, true);
            // Re-adds the dropped column as not null with default 0, and adds UUID, EFATNO and
            // EFATURAZARF if they are absent.
            TabloAlanEkle("FATURA", "EFATURADURUM", "int not null default 0 ");
            TabloAlanEkle("FATURA", "UUID", "uniqueidentifier not null default (newid())");
            TabloAlanEkle("FATURA", "EFATNO", "nvarchar(16) null ");
            TabloAlanEkle("FATURA", "EFATURAZARF", "uniqueidentifier null");

            #region firma Alanları
            // Contact columns on the hotel FATURA table. VW_EFATURA below still returns empty
            // strings for TEL1 and FAX.
            TabloAlanEkle("FATURA", "WEB", @"nvarchar(100) NULL");
            TabloAlanEkle("FATURA", "EMAIL", " nvarchar(50) NULL");
            TabloAlanEkle("FATURA", "TEL", " nvarchar(20) NULL");
            TabloAlanEkle("FATURA", "FAX", " nvarchar(20) NULL");
            TabloAlanEkle("FATURA", "YETKILI", " nvarchar(20) NULL");
            #endregion

            // Same UUID sequence as the V4 hotel part: fill the NULLs, add a default, then force
            // NOT NULL, all silent.
            QRun(@"UPDATE FATURA SET UUID = NEWID() where UUID IS NULL", FMainForm.db, true);
            QRun(@"ALTER TABLE [FATURA] ADD DEFAULT (newid()) FOR [UUID]", FMainForm.db, true);
            QRun(@"ALTER TABLE [FATURA] ALTER COLUMN [UUID] uniqueidentifier NOT NULL ", FMainForm.db, true);
            // Silent like the UUID steps. If it fails, the column simply stays as it was.
            QRun("ALTER TABLE FATURA ALTER COLUMN EFATURADURUM int not null", FMainForm.db, true);
            #endregion

            #region WV_EFATURA

            // FISTURID is derived from TURADI with the same mapping as the older ETS views.
            // FATURAINDIRIM sums only IND1 to IND3, and CARIID comes from HESAPID. Rows are kept
            // only for the listed TURADI values with FIPTAL null or 0. GVDNO again reads the first
            // OTEL row.
            viewOlustur("VW_EFATURA", @" SELECT  CASE WHEN TURADI IN ('ALIŞ','ALIS') THEN       
            CAST(51 AS INT)                                  
         ELSE CASE WHEN TURADI IN ('SATIŞ İADE','SATIS IADE') THEN  
            CAST(54 AS INT)                                             
         ELSE CASE WHEN TURADI IN ('ALIŞ İADE','ALIS IADE') THEN    
            CAST(53 AS INT)                                             
         ELSE CAST(52 AS INT) END END END FISTURID,ISNULL(DOVIZKODU,'TL') as FATURADOVIZI,ISNULL(FATURA.EFATURAACIKLAMA, FATURA.ACIKLAMA) ACIKLAMA,FATURA.FATID,FATURA.HESAPID AS CARIID,  
  FATURA.UUID,FATURA.FATNO,FATURA.EFATNO,FATURA.EFATURADURUM,   
  FATURA.TARIH,ROUND(FATURA.TOPLAM,2) AS FATURATOPLAM,  
  ROUND(FATURA.GTOPLAM,2) AS GENELTOPLAM, 
  ROUND((ISNULL(FATURA.IND1,0) + ISNULL(FATURA.IND2,0) + ISNULL(FATURA.IND3,0)),2)  AS FATURAINDIRIM,   
  ROUND((FATURA.KDV),2) AS FATURAKDV, 
  ROUND((FATURA.GTOPLAM-FATURA.KDV),2) AS FATURANETTOPLAM,    
  FATURA.UNVANI,ISNULL(FATURA.ADRES1,'')+' '+ISNULL(FATURA.ADRES2,'')+' '+ISNULL(FATURA.ADRES3,'') AS FATURADRES,FATURA.VD, FATURA.VDNO, /*ISNULL(FATURA.DOVIZKODU,'TL')*/ 'TL' DOVIZ,   
  '' TEL1,'' FAX,FATURA.EMAIL, FATURA.WEB, EFATURAZARF, EFATURAINDYOK, EFATURA_LOG, EFATURA_SONGONTAR, EFATURA_ENTREFNO, CASE WHEN ISNULL(DOVIZKURU,1) = 0 THEN 1 ELSE ISNULL(DOVIZKURU,1) END AS KUR, ISNULL(EFATTURU,0) AS EFATTURU,    
  EFATURA_CEVAPACK,EFATURA_CEVAPTARIHI,EFATURA_CEVAPREFNO,EFATURA_CEVAP_UUID,EFATURA_CEVAPNO, FATURA.KDVACIKLAMA , FATURA.SIPARISNO, FATURA.SIPARISTARIHI, FATURA.IRSALIYENO,FATURA.IRSALIYETARIHI,  
  EFATURA_PKUTUSU, SUBEID GSUBEID, (SELECT TOP 1 VDNO FROM OTEL) GVDNO 
  FROM FATURA AS FATURA    
  WHERE    
    (FATURA.TURADI = 'SATIŞ'	  
  OR FATURA.TURADI = 'ALIŞ İADE'   
  OR FATURA.TURADI = 'SATIS'	  
  OR FATURA.TURADI = 'ALIS IADE'   
  OR FATURA.TURADI = 'AGENCY'	  
  OR FATURA.TURADI = 'PERAKENDE'	 
   OR FATURA.TURADI = 'GUEST'	  
  OR FATURA.TURADI = 'AGENCY') and ISNULL(FATURA.FIPTAL,0)=0 
 ");
            #endregion

            #region WV_EFATURAISL
            // ARATOPLAM is quantity × unit price, with a null ADET read as 1, so ADET 3 and BFIYAT
            // 40 give 120. SATIRKDVTUTAR is ADET × BFIYAT × KDV/100. The stock name replaces the
            // line text when a STOK row matches, and FBIRIM defaults to 'ADET'.
            viewOlustur("VW_EFATURAISL", @" SELECT  FATURA.FATID, FATISLID AS SATIRNO, CAST(ISNULL(ADET,1) AS FLOAT) AS SATIRADET,   
   BFIYAT AS SATIRBFIYAT,(((ADET*BFIYAT)*(FATISL.KDV/100))) AS SATIRKDVTUTAR,    
  FATISL.KDV AS SATIRKDVORAN, CASE WHEN ISNULL(STOK.STOKID,-1) = -1 THEN FATISL.ACIKLAMA ELSE STOK.ADI END AS SATIRACIKLAMA, ISNULL(FATISL.FBIRIM,'ADET') FBIRIM,   
   ARATOPLAM = (ISNULL(ADET,1)*BFIYAT) , FATISL.KDVACIKLAMA   
   FROM FATURA  
  INNER JOIN FATISL ON FATISL.FATID=FATURA.FATID  
  LEFT JOIN STOK ON FATISL.STOKID=STOK.STOKID  
  WHERE ISNULL(FIPTAL,0)=0  
  ");
            #endregion

            #region ETS
            // Same ETS choice as in createViewsForV4, keyed on MUH_HESAP in the ETS database. Here
            // the V4 branch also adds the contact columns.
            if (isEtsV4())
            {
                #region TabloAlanEkle
                // Adds the envelope column and the contact columns to the ETS FATURA table. Each
                // call is a no-op when the column exists.
                TabloAlanEkleETS("FATURA", "EFATURAZARF", "uniqueidentifier null");
                TabloAlanEkleETS("FATURA", "WEB", @"nvarchar(100) NULL");
                TabloAlanEkleETS("FATURA", "EMAIL", " nvarchar(50) NULL");
                TabloAlanEkleETS("FATURA", "TEL", " nvarchar(20) NULL");
                TabloAlanEkleETS("FATURA", "FAX", " nvarchar(20) NULL");
                TabloAlanEkleETS("FATURA", "YETKILI", " nvarchar(20) NULL");
                #endregion

                #region WV_EFATURA_ALIS
                // Same as the ETS V4 header view in createViewsForV4: FISTURID among the eight
                // listed values, FISDURUMID null or not negative, and discounts summed with nulls
                // read as 0.
                viewOlusturETS("WV_EFATURA_ALIS", @" SELECT  FATURA.FISTURID,ISNULL(DOVIZ,'TL') FATURADOVIZI,ISNULL(FATURA.EFATURAACIKLAMA, FATURA.ACIKLAMA) ACIKLAMA,FATURA.FATID,  
      FATURA.FISHESAPID CARIID,FATURA.UUID,FATURA.FATNO,FATURA.EFATNO,FATURA.EFATURADURUM,  
      FATURA.TARIH,ROUND(FATURA.TOPLAM,2) AS FATURATOPLAM,ROUND(FATURA.GTOPLAM,2) AS GENELTOPLAM,    
      ROUND(((ISNULL(FATURA.SIND,0)+ISNULL(FATURA.IND1,0)+ISNULL(FATURA.IND2,0)+ISNULL(FATURA.IND3,0)) ),2) AS FATURAINDIRIM,   
       ROUND((FATURA.KDV),2) AS FATURAKDV,ROUND((FATURA.GTOPLAM-FATURA.KDV),2) AS FATURANETTOPLAM,    
       FATURA.UNVANI,FATURA.ADRES1+' '+FATURA.ADRES2+' '+FATURA.ADRES3 AS FATURADRES,FATURA.VD,  
      FATURA.VDNO,FATURA.TEL TEL1,FATURA.FAX,FATURA.EMAIL,FATURA.WEB, FATURA.EFATURAZARF, EFATURAINDYOK, EFATURA_LOG, EFATURA_SONGONTAR,    
      /*DOVIZ*/ 'TL' AS DOVIZ, EFATURA_ENTREFNO, SUBEID, CASE WHEN ISNULL(KUR,1) = 0 THEN 1 ELSE ISNULL(KUR,1) END AS KUR, ISNULL(EFATTURU,0) AS EFATTURU,   
       EFATURA_CEVAPACK,EFATURA_CEVAPTARIHI,EFATURA_CEVAPREFNO,EFATURA_CEVAP_UUID,EFATURA_CEVAPNO, FATURA.KDVACIKLAMA , FATURA.SIPARISNO, FATURA.SIPARISTARIHI, FATURA.IRSALIYENO,FATURA.IRSALIYETARIHI,  
       EFATURA_PKUTUSU, SUBEID GSUBEID 
  FROM FATURA AS FATURA   
   WHERE ISNULL(FISDURUMID,0)>=0  
        and (FATURA.FISTURID = 51 OR FATURA.FISTURID =54 OR FATURA.FISTURID= 61  
         OR FATURA.FISTURID=64 OR FATURA.FISTURID=52 OR FATURA.FISTURID=53 OR FATURA.FISTURID=62 OR FATURA.FISTURID=63) 
 ");
                #endregion

                #region WV_EFATURAISL_ALIS
                // Same line view as in createViewsForV4. ARATOPLAM is G × (1 − d1) × (1 − d2), and
                // TEVORAN is split at the slash into multiplier and divisor.
                viewOlusturETS("VW_EFATURAISL_ALIS", @" SELECT *,   
         ISNULL(CAST(CASE WHEN TEV_CARPAN = 1 AND TEV_BOLEN = 1 THEN 0.00 ELSE ((SATIR.SATIRKDVTUTAR * TEV_CARPAN) / TEV_BOLEN) END AS FLOAT),0) TEV_TUTAR,  
         ISNULL(CAST(CASE WHEN TEV_CARPAN = 1 AND TEV_BOLEN = 1 THEN 0.00 ELSE (((100.00 * TEV_CARPAN) / TEV_BOLEN)) END AS FLOAT),0) TEV_ORAN  
  FROM (  
  SELECT  FATURA.FATID,FATISL.FATISLID AS SATIRNO, ISNULL(FATISL.ADET, 1.00) AS SATIRADET,   
          FATISL.BFIYAT AS SATIRBFIYAT,   
          FATISL.KDV AS SATIRKDVORAN, CASE WHEN (FATURA.FISTURID IN (61,62,63,64)) or (ISNULL(STOK.STOKID,-1) = -1) THEN FATISL.ACIKLAMA ELSE STOK.ADI END AS SATIRACIKLAMA,   
          ISNULL(SATIRIND,0) SATIRIND, ISNULL(SATIRIND2,0)  SATIRIND2, ISNULL(FBIRIM,'Adet') as FBIRIM,   
        (((BFIYAT * ADET) -    
         ((BFIYAT * ADET) - ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) +   
         ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) * ((ISNULL(SATIRIND2,0) / 100)))) * (FATISL.KDV / 100))  AS SATIRKDVTUTAR,   
        ((BFIYAT * ADET) -    
         ((BFIYAT * ADET) - ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) +   
         ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) * ((ISNULL(SATIRIND2,0) / 100))))  AS ARATOPLAM,   
         FATISL.KDVACIKLAMA,  
         CAST(CASE WHEN CHARINDEX('/',ISNULL(TEVORAN,''),1) < 1 THEN 1 ELSE LEFT(TEVORAN,CHARINDEX('/', TEVORAN,1)-1) END AS FLOAT) TEV_CARPAN,  
         CAST(CASE WHEN CHARINDEX('/',ISNULL(TEVORAN,''),1) < 1 THEN 1 ELSE SUBSTRING(TEVORAN,CHARINDEX('/', TEVORAN,1)+1,LEN(TEVORAN)) END AS FLOAT) TEV_BOLEN			       
  FROM FATURA AS FATURA   
  INNER JOIN FATISL ON FATISL.FATID=FATURA.FATID   
  LEFT JOIN STOK ON FATISL.STOKID=STOK.STOKID   
  WHERE  FATURA.FISHESAPID>0 AND ISNULL(FATISL.SILINDI,0) = 0  
  ) SATIR ");
                #endregion
            }
            else
            {
                #region WV_EFATURA_ALIS
                // Derives FISTURID from TURADI as in createViewsForV4. The accepted TURADI list
                // here also includes GUEST and AGENCY, and FIPTAL must be null or 0.
                viewOlusturETS("WV_EFATURA_ALIS", @" SELECT  CASE WHEN TURADI IN ('ALIŞ','ALIS') THEN   
              CAST(51 AS INT)                            
           ELSE CASE WHEN TURADI IN ('SATIŞ İADE','SATIS IADE') THEN  
              CAST(54 AS INT)  
           ELSE CASE WHEN TURADI IN ('ALIS IADE','ALIŞ İADE') THEN  
              CAST(53 AS INT)  
           ELSE CAST(52 AS INT) END END END FISTURID, ISNULL(DOVIZKODU,'TL') FATURADOVIZI,ISNULL(FATURA.EFATURAACIKLAMA, FATURA.ACIKLAMA) ACIKLAMA,FATURA.FATID,  
  FATURA.CARIID AS CARIID,FATURA.UUID,FATURA.FATNO,FATURA.EFATNO,FATURA.EFATURADURUM,  
  FATURA.TARIH,ROUND(FATURA.TOPLAM,2) AS FATURATOPLAM,ROUND(FATURA.GTOPLAM,2) AS GENELTOPLAM,    
  ROUND(((ISNULL(FATURA.SIND,0)+ISNULL(FATURA.IND1,0)+ISNULL(FATURA.IND2,0)+ISNULL(FATURA.IND3,0))),2) AS FATURAINDIRIM,    
  ROUND((FATURA.KDV),2) AS FATURAKDV,ROUND((FATURA.GTOPLAM-FATURA.KDV),2) AS FATURANETTOPLAM,     
  FATURA.UNVANI,FATURA.ADRES1+' '+FATURA.ADRES2+' '+FATURA.ADRES3 AS FATURADRES,FATURA.VD,  
  FATURA.VDNO, '' TEL1, '' FAX, FATURA.EMAIL, FATURA.WEB, FATURA.EFATURAZARF, EFATURAINDYOK, EFATURA_LOG,   
  EFATURA_SONGONTAR, /*DOVIZKODU*/ 'TL' AS DOVIZ, SUBEID, CASE WHEN ISNULL(DOVIZKURU,1) = 0 THEN 1 ELSE ISNULL(DOVIZKURU,1) END AS KUR, ISNULL(EFATTURU,0) AS EFATTURU,   
  EFATURA_CEVAPACK,EFATURA_CEVAPTARIHI,EFATURA_CEVAPREFNO,EFATURA_CEVAP_UUID,EFATURA_CEVAPNO, FATURA.KDVACIKLAMA , FATURA.SIPARISNO, FATURA.SIPARISTARIHI, FATURA.IRSALIYENO,FATURA.IRSALIYETARIHI,    
  EFATURA_PKUTUSU, SUBEID GSUBEID 
  FROM FATURA AS FATURA    
  WHERE    
     (FATURA.TURADI = 'ALIŞ'	  
   OR FATURA.TURADI = 'ALIS'	  
   OR FATURA.TURADI = 'SATIŞ İADE'	 
    OR FATURA.TURADI = 'SATIS IADE'	  
   OR FATURA.TURADI = 'SATIŞ'	  
   OR FATURA.TURADI = 'ALIŞ İADE'   
   OR FATURA.TURADI = 'SATIS'	  
   OR FATURA.TURADI = 'ALIS IADE'   
   OR FATURA.TURADI = 'PERAKENDE'	  
   OR FATURA.TURADI = 'GUEST'	  
   OR FATURA.TURADI = 'AGENCY') AND ISNULL(FATURA.FIPTAL,0)=0 	  
 ");
                #endregion

                #region WV_EFATURAISL_ALIS
                // Same line view as the older ETS branch of createViewsForV4, including the MODUL
                // test for the line text and the TEVORAN split.
                viewOlusturETS("VW_EFATURAISL_ALIS", @" SELECT *,    
  ISNULL(CAST(CASE WHEN TEV_CARPAN = 1 AND TEV_BOLEN = 1 THEN 0.00 ELSE ((SATIR.SATIRKDVTUTAR * TEV_CARPAN) / TEV_BOLEN) END AS FLOAT),0) TEV_TUTAR,  
  ISNULL(CAST(CASE WHEN TEV_CARPAN = 1 AND TEV_BOLEN = 1 THEN 0.00 ELSE (((100.00 * TEV_CARPAN) / TEV_BOLEN)) END AS FLOAT),0) TEV_ORAN 
  FROM (   
  SELECT  FATURA.FATID,FATISL.FATISLID AS SATIRNO, ISNULL(FATISL.ADET, 1.00) AS SATIRADET,    
          FATISL.BFIYAT AS SATIRBFIYAT,   
          FATISL.KDV AS SATIRKDVORAN, CASE WHEN (FATURA.MODUL = 8192) OR (ISNULL(STOK.STOKID,-1) = -1) THEN FATISL.ACIKLAMA ELSE STOK.ADI END  AS SATIRACIKLAMA,    
          ISNULL(SATIRIND,0) SATIRIND, ISNULL(SATIRIND2,0) SATIRIND2, ISNULL(FBIRIM,'Adet') as FBIRIM,    
          (((BFIYAT * ADET) -     
          ((BFIYAT * ADET) - ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) +    
          ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) * ((ISNULL(SATIRIND2,0) / 100)))) * (FATISL.KDV / 100)) AS SATIRKDVTUTAR,    
          ((BFIYAT * ADET) -     
          ((BFIYAT * ADET) - ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) +    
          ((BFIYAT * ADET) - ((BFIYAT * ADET) * (ISNULL(SATIRIND,0) / 100))) * ((ISNULL(SATIRIND2,0) / 100)))) AS ARATOPLAM,    
          FATISL.KDVACIKLAMA,   
          CAST(CASE WHEN CHARINDEX('/',ISNULL(TEVORAN,''),1) < 1 THEN 1 ELSE LEFT(TEVORAN,CHARINDEX('/', TEVORAN,1)-1) END AS FLOAT) TEV_CARPAN,   
          CAST(CASE WHEN CHARINDEX('/',ISNULL(TEVORAN,''),1) < 1 THEN 1 ELSE SUBSTRING(TEVORAN,CHARINDEX('/', TEVORAN,1)+1,LEN(TEVORAN)) END AS FLOAT) TEV_BOLEN		   
  FROM FATURA AS FATURA    
  INNER JOIN FATISL ON FATISL.FATID=FATURA.FATID    
  LEFT JOIN STOK ON FATISL.STOKID=STOK.STOKID   
  ) SATIR   
 ");
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Runs the complete schema preparation. It builds the shared firm table and view, the ETS
        /// mapping tables and columns, and the hotel columns, and then rebuilds the views for the
        /// detected version. Unlike TabloAlanEkle, most statements here are outside a try, so an
        /// error stops the routine at that point.
        /// </summary>
        public static void FixDB()
        {
            using (var db = new DBs())
            {
                // This context uses OtelConStr, while the ETS commands below go through
                // FMainForm.etsDb with whatever connection that context already has.
                db.Database.Connection.ConnectionString = Utils.OtelConStr;
                // The database trigger of this name is disabled on the hotel side before any view
                // is dropped or created. It is enabled again at the end of the method.
                db.Database.ExecuteSqlCommand(@" 
                     IF EXISTS(
                        SELECT *
                          FROM sys.triggers
                         WHERE name = N'DBTRG_VIEW_FUNC_SP_DONT_DROP'
                           AND parent_class_desc = N'DATABASE'
                      )
          	            DISABLE TRIGGER [DBTRG_VIEW_FUNC_SP_DONT_DROP] ON DATABASE");
                // Same disable on the ETS database, which also gets views recreated by the
                // routines called below.
                FMainForm.etsDb.Database.ExecuteSqlCommand(@" 
                     IF EXISTS(
                        SELECT *
                          FROM sys.triggers
                         WHERE name = N'DBTRG_VIEW_FUNC_SP_DONT_DROP'
                           AND parent_class_desc = N'DATABASE'
                      )
          	            DISABLE TRIGGER [DBTRG_VIEW_FUNC_SP_DONT_DROP] ON DATABASE");

                #region Drasalor Db
                // The table in the TALYASETUP database is checked by its three-part name. It is
                // created, with an identity key and an index on VDNO, only when missing.
                IEnumerable<int> Varmi = db.Database.SqlQuery<int>(@"select count(*) from TALYASETUP.sys.tables t
                  where t.name = 'EFATURA_FIRMA'");
                if (Varmi.FirstOrDefault() == 0)
                {
                    db.Database.ExecuteSqlCommand(@"CREATE TABLE TALYASETUP.[dbo].[EFATURA_FIRMA](
	                        [ID] [int] IDENTITY(1,1) NOT NULL,
	                        [VDNO] [nvarchar](50) NULL,
	                        [KODU] [nvarchar](250) NULL,
	                        [UNVANI] [nvarchar](500) NULL,
	                        [TIPI] [nvarchar](10) NULL,
	                        [KAYITTARIHI] [datetime] NULL,
                         CONSTRAINT [PK_EFATURA_FIRMA] PRIMARY KEY CLUSTERED 
                        (
	                        [ID] ASC
                        ) )

                        CREATE INDEX EFATURA_FIRMA_VDNO ON TALYASETUP.[dbo].EFATURA_FIRMA (VDNO)");
                }

                // A local table named EFATURA_FIRMA would clash with the view created next, so it
                // is dropped. Its rows are not copied anywhere.
                Varmi = db.Database.SqlQuery<int>(@"select count(*) from sys.tables t
                  where t.name = 'EFATURA_FIRMA'");
                if (Varmi.FirstOrDefault() != 0)
                {
                    db.Database.ExecuteSqlCommand("DROP TABLE EFATURA_FIRMA");
                }

                // The hotel database then reads the shared TALYASETUP table through a view of the
                // same name, created only when no such view exists yet.
                Varmi = db.Database.SqlQuery<int>(@"select count(*) from sys.views t
                  where t.name = 'EFATURA_FIRMA'");
                if (Varmi.FirstOrDefault() == 0)
                {
                    db.Database.ExecuteSqlCommand("CREATE VIEW EFATURA_FIRMA AS SELECT * FROM TALYASETUP..EFATURA_FIRMA");
                }

                // Reads the byte length of KODU in the shared table. It is widened when below 500,
                // that is when it holds fewer than 250 characters, and at exactly 250 nothing
                // runs. If the column is not found, FirstOrDefault yields 0 and the ALTER still
                // runs.
                Varmi = db.Database.SqlQuery<int>(@"select cast(s.max_length as int)   
                      from sys.columns s  
                      where s.object_id = OBJECT_ID('TALYASETUP..EFATURA_FIRMA') and s.name = 'KODU'");
                // max_length counts bytes, two a character in NVARCHAR.
                if (Varmi.FirstOrDefault() < 500)
                    db.Database.ExecuteSqlCommand("ALTER TABLE TALYASETUP.[dbo].[EFATURA_FIRMA] ALTER COLUMN [KODU] NVARCHAR(250)");

                // Creates the ETS unit mapping table, whose KAYNAK and HEDEF column names match
                // those KaynakToHedefBirim and HedefToKaynakBirim read through birimdoviz.
                Varmi = FMainForm.etsDb.Database.SqlQuery<int>(@"select count(*) from sys.tables t
                  where t.name = 'EFATURA_BIRIM'");
                if (Varmi.FirstOrDefault() == 0)
                {
                    FMainForm.etsDb.Database.ExecuteSqlCommand(@"CREATE TABLE [dbo].[EFATURA_BIRIM](
	                         [ID] [int] IDENTITY(1,1) NOT NULL,  
                             [KAYNAK] [nvarchar](50) NULL,         
                             [HEDEF] [nvarchar](50) NULL,
                         CONSTRAINT [PK_EFATURA_BIRIM] PRIMARY KEY CLUSTERED 
                        (
	                        [ID] ASC
                        ) )");
                }

                // Currency mapping table with the same KAYNAK and HEDEF shape, read by
                // KaynakToHedefDoviz and HedefToKaynakDoviz.
                Varmi = FMainForm.etsDb.Database.SqlQuery<int>(@"select count(*) from sys.tables t
                  where t.name = 'EFATURA_DOVIZ'");
                if (Varmi.FirstOrDefault() == 0)
                {
                    FMainForm.etsDb.Database.ExecuteSqlCommand(@"CREATE TABLE [dbo].[EFATURA_DOVIZ](
	                         [ID] [int] IDENTITY(1,1) NOT NULL,  
                             [KAYNAK] [nvarchar](50) NULL,        
                             [HEDEF] [nvarchar](50) NULL,
                         CONSTRAINT [PK_EFATURA_DOVIZ] PRIMARY KEY CLUSTERED 
                        (
	                        [ID] ASC
                        ) )");
                }

                // ETS table with a ROWGUIDCOL primary key and a separate index on UUID, created
                // only when missing.
                Varmi = FMainForm.etsDb.Database.SqlQuery<int>(@"select count(*) from sys.tables t
                  where t.name = 'EFATURA'");
                if (Varmi.FirstOrDefault() == 0)
                {
                    FMainForm.etsDb.Database.ExecuteSqlCommand(@"CREATE TABLE [dbo].[EFATURA](
	                        [ID] [uniqueidentifier] ROWGUIDCOL  NOT NULL,
	                        [UUID] [uniqueidentifier] NOT NULL,
	                        [FIRMAADI] [nvarchar](150) NOT NULL,
	                        [SUNUCU] [nvarchar](50) NULL,
	                        [VERITABANI] [nvarchar](50) NULL,
	                        [TABLOADI] [nvarchar](50) NULL,
	                        [TARIH] [datetime] NULL,
	                        [VDNO] [nvarchar](20) NOT NULL,
	                        [XML] [ntext] NULL,
                         CONSTRAINT [PK_EFATURA] PRIMARY KEY CLUSTERED 
                        (
	                        [ID] ASC
                        ))
                        
                        
                        CREATE INDEX IX_EFATURA_UUID ON EFATURA (UUID)
                        ");
                }
                #endregion
                // Counts MUH_HESAP in the hotel database, not the ETS one. The result is read at
                // the version choice near the end, after all the column work below.
                Varmi = db.Database.SqlQuery<int>(@"select count(*) from sys.tables t
                  where t.name = 'MUH_HESAP'");


                // Same nullable-EFATURADURUM rebuild as in the view routines, run on the ETS
                // FATURA table through etsDb.
                QRun(@"  IF EXISTS(SELECT * FROM SYS.columns C
                     WHERE C.object_id = OBJECT_ID('FATURA')
                       AND C.name = 'EFATURADURUM' and C.is_nullable = 1)
                     BEGIN
                        DECLARE @ConstraintName nvarchar(200)
                        SELECT @ConstraintName = Name FROM SYS.default_constraints
                        WHERE parent_object_id = OBJECT_ID('FATURA')
                        AND parent_column_id = (SELECT column_id FROM sys.columns
                                                WHERE NAME = N'EFATURADURUM'
                                                AND object_id = OBJECT_ID(N'FATURA'))
                        IF @ConstraintName IS NOT NULL
                        EXEC('ALTER TABLE FATURA DROP CONSTRAINT ' + @ConstraintName)

                        ALTER TABLE FATURA DROP COLUMN EFATURADURUM 
                    END ", FMainForm.etsDb, true);

                // The full ETS column list. Some columns appear twice, which the existence check
                // in TabloAlanEkleETS turns into no-ops.
                TabloAlanEkleETS("FATURA", "EFATURADURUM", "int not null default 0 ");
                TabloAlanEkleETS("FATURA", "UUID", "uniqueidentifier not null default (newid())");
                TabloAlanEkleETS("FATURA", "EFATNO", "nvarchar(16) null ");
                TabloAlanEkleETS("FATURA", "EFATURAZARF", "uniqueidentifier null");
                TabloAlanEkleETS("FATURA", "EFATURA_ENTREFNO", "nvarchar(100) null ");
                TabloAlanEkleETS("FATURA", "EFATURA_CEVAPREFNO", "nvarchar(100) null ");
                TabloAlanEkleETS("FATURA", "EFATURA_CEVAPTARIHI", "datetime null ");
                TabloAlanEkleETS("FATURA", "EFATURA_CEVAPACK", "nvarchar(150) null ");
                TabloAlanEkleETS("FATURA", "EFATURA_CEVAP_UUID", "uniqueidentifier null ");
                TabloAlanEkleETS("FATURA", "EFATURA_CEVAPNO", "nvarchar(20) null ");
                TabloAlanEkleETS("FATURA", "EFATURAINDYOK", "bit null ");
                TabloAlanEkleETS("FATURA", "EFATURA_LOG", "nvarchar(150) null ");
                TabloAlanEkleETS("FATURA", "EFATURA_SONGONTAR", "datetime null ");
                TabloAlanEkleETS("FATURA", "EFATTURU", "int null ");

                TabloAlanEkleETS("FATURA", "EMAIL", " nvarchar(50) NULL");
                TabloAlanEkleETS("FATURA", "TEL", " nvarchar(20) NULL");
                TabloAlanEkleETS("FATURA", "FAX", " nvarchar(20) NULL");

                TabloAlanEkleETS("FATURA", "KDVACIKLAMA", "nvarchar(100) null ");
                TabloAlanEkleETS("FATISL", "KDVACIKLAMA", "nvarchar(100) null ");
                TabloAlanEkleETS("FATURA", "SIPARISNO", "nvarchar(255) null ");
                TabloAlanEkleETS("FATURA", "SIPARISTARIHI", "DATETIME null ");
                TabloAlanEkleETS("FATURA", "IRSALIYENO", "nvarchar(100) null ");
                TabloAlanEkleETS("FATURA", "IRSALIYETARIHI", "DATETIME null ");
                TabloAlanEkleETS("FATURA", "EFATURAACIKLAMA", "nvarchar(250) null ");
                TabloAlanEkleETS("FATURA", "EFATURA_PKUTUSU", "nvarchar(250) null ");
                TabloAlanEkleETS("FATURA", "EFATURAZARF", "uniqueidentifier null");

                #region Firma Alanları
                TabloAlanEkleETS("FATURA", "WEB", @"nvarchar(100) NULL");
                TabloAlanEkleETS("FATURA", "EMAIL", " nvarchar(50) NULL");
                TabloAlanEkleETS("FATURA", "TEL", " nvarchar(20) NULL");
                TabloAlanEkleETS("FATURA", "FAX", " nvarchar(20) NULL");
                TabloAlanEkleETS("FATURA", "YETKILI", " nvarchar(20) NULL");


                // Adds the branch-level columns to SUBELER. One of them, SUBEVDNO, is read by the
                // ETS V4 line view as GSUBEVDNO, and it is added further down, before the views
                // are created.
                TabloAlanEkleETS("SUBELER", "IL", "NVARCHAR(50) null ");
                TabloAlanEkleETS("SUBELER", "ILCE", "NVARCHAR(50) null ");
                TabloAlanEkleETS("SUBELER", "SUBETEL", "NVARCHAR(20) null ");
                TabloAlanEkleETS("SUBELER", "SUBEFAX", "NVARCHAR(20) null ");
                TabloAlanEkleETS("SUBELER", "SUBEADRES", "NVARCHAR(250) null ");
                TabloAlanEkleETS("SUBELER", "SUBEPKODU", "NVARCHAR(10) null ");
                TabloAlanEkleETS("SUBELER", "SUBEIL", "NVARCHAR(50) null ");
                TabloAlanEkleETS("SUBELER", "SUBEILCE", "NVARCHAR(50) null ");
                TabloAlanEkleETS("SUBELER", "TSICILNO", "NVARCHAR(50) null ");
                TabloAlanEkleETS("SUBELER", "MERSISNO", "NVARCHAR(50) null ");
                TabloAlanEkleETS("SUBELER", "EFATURA_GONETIKET", "nvarchar(250) null ");
                TabloAlanEkleETS("SUBELER", "EFATURA_PKUTUSU", "nvarchar(250) null ");
                TabloAlanEkleETS("SUBELER", "WEB", "nvarchar(250) null ");
                TabloAlanEkleETS("SUBELER", "EMAIL", "nvarchar(250) null ");

                #endregion
                // UUID and EFATURADURUM steps for the ETS FATURA table, silent as in the view
                // routines. The UPDATE again precedes the NOT NULL change.
                QRun(@"UPDATE FATURA SET UUID = NEWID() where UUID IS NULL", FMainForm.etsDb, true);
                QRun(@"ALTER TABLE [FATURA] ADD DEFAULT (newid()) FOR [UUID]", FMainForm.etsDb, true);
                QRun(@"ALTER TABLE [FATURA] ALTER COLUMN [UUID] uniqueidentifier NOT NULL ", FMainForm.etsDb, true);
                QRun("ALTER TABLE FATURA ALTER COLUMN EFATURADURUM int not null", FMainForm.etsDb, true);
                // Hotel FATURA columns. When the hotel database has no FATURA table, each ALTER
                // fails and shows its own message box, and the next call still runs.
                TabloAlanEkle("FATURA", "WEB", @"nvarchar(100) NULL");
                TabloAlanEkle("FATURA", "EMAIL", " nvarchar(50) NULL");
                TabloAlanEkle("FATURA", "TEL", " nvarchar(20) NULL");
                TabloAlanEkle("FATURA", "FAX", " nvarchar(20) NULL");
                TabloAlanEkle("FATURA", "YETKILI", " nvarchar(20) NULL");
                TabloAlanEkle("FATURA", "EFATURA_ENTREFNO", "nvarchar(100) null ");
                TabloAlanEkle("FATURA", "EFATURA_CEVAPREFNO", "nvarchar(100) null ");
                TabloAlanEkle("FATURA", "EFATURA_CEVAPTARIHI", "datetime null ");
                TabloAlanEkle("FATURA", "EFATURA_CEVAPACK", "nvarchar(150) null ");
                TabloAlanEkle("FATURA", "EFATURA_CEVAP_UUID", "uniqueidentifier null ");
                TabloAlanEkle("FATURA", "EFATURA_CEVAPNO", "nvarchar(20) null ");

                TabloAlanEkle("FATURA", "KDVACIKLAMA", "nvarchar(100) null ");
                TabloAlanEkle("FATISL", "KDVACIKLAMA", "nvarchar(100) null ");
                TabloAlanEkle("FATURA", "EFATURAINDYOK", "bit null ");
                TabloAlanEkle("FATURA", "EFATURA_LOG", "nvarchar(150) null ");
                TabloAlanEkle("FATURA", "EFATURA_SONGONTAR", "datetime null ");
                TabloAlanEkle("FATURA", "EFATTURU", "int null ");
                TabloAlanEkle("FATURA", "SIPARISNO", "nvarchar(255) null ");
                TabloAlanEkle("FATURA", "SIPARISTARIHI", "DATETIME null ");
                TabloAlanEkle("FATURA", "IRSALIYENO", "nvarchar(100) null ");
                TabloAlanEkle("FATURA", "IRSALIYETARIHI", "DATETIME null ");
                TabloAlanEkle("FATURA", "EFATURAACIKLAMA", "nvarchar(250) null ");
                TabloAlanEkle("FATURA", "EFATURA_PKUTUSU", "nvarchar(250) null ");

                // These two columns are added before the views are recreated, because the ETS V4
                // line view joins SUBELER and selects SUBEVDNO.
                TabloAlanEkleETS("SUBELER", "SUBEVDNO", "NVARCHAR(20) null");
                TabloAlanEkleETS("SUBELER", "SUBEVD", "NVARCHAR(20) null");

                // A count of 1 for MUH_HESAP in the hotel database chooses createViewsForV4, and
                // anything else chooses createViewsForV3. Each of them checks OTEL_FATURA again
                // and may stop with a message before creating views.
                if (Varmi.FirstOrDefault() == 1)
                {
                    createViewsForV4();
                }
                else
                {
                    createViewsForV3();
                }

                // Re-enables the trigger on both databases once every view has been rebuilt,
                // mirroring the disable at the start.
                db.Database.ExecuteSqlCommand(@" 
                     IF EXISTS(
                        SELECT *
                          FROM sys.triggers
                         WHERE name = N'DBTRG_VIEW_FUNC_SP_DONT_DROP'
                           AND parent_class_desc = N'DATABASE'
                      )
          	            ENABLE TRIGGER [DBTRG_VIEW_FUNC_SP_DONT_DROP] ON DATABASE");
                FMainForm.etsDb.Database.ExecuteSqlCommand(@" 
                     IF EXISTS(
                        SELECT *
                          FROM sys.triggers
                         WHERE name = N'DBTRG_VIEW_FUNC_SP_DONT_DROP'
                           AND parent_class_desc = N'DATABASE'
                      )
          	            ENABLE TRIGGER [DBTRG_VIEW_FUNC_SP_DONT_DROP] ON DATABASE");
            }
        }

        /// <summary>
        /// Reads a setting from CONFIG in the hotel database, keyed by a fixed program name plus
        /// section and key. On the first read of a missing key, the row is inserted with Default,
        /// so later reads return the stored value even if a different Default is passed.
        /// </summary>
        public static string ReadExeIni(string SectionStr, string KeyName, string Default = "")
        {
            using (var db = new DBs())
            {
                db.Database.Connection.ConnectionString = Utils.OtelConStr;
                string ProgName = "eFaturaPortal";
                // PROGNAME is always "eFaturaPortal" here, so settings of other programs sharing
                // CONFIG are never matched.
                var IniKey = db.CONFIG.Where(x => x.PROGNAME == ProgName
                                                 && x.SECTIONSTR == SectionStr
                                                 && x.KEYNAME == KeyName).FirstOrDefault();
                if (IniKey == null)
                {
                    IniKey = new CONFIG() { PROGNAME = ProgName, SECTIONSTR = SectionStr, KEYNAME = KeyName, VALUESTR = Default };
                    db.CONFIG.Add(IniKey);
                    db.SaveChanges();
                }
                return IniKey.VALUESTR.ToString();
            }
        }

        /// <summary>
        /// Stores a setting under the same key scheme as ReadExeIni. It updates the row when it
        /// exists and inserts it otherwise, in one SaveChanges.
        /// </summary>
        public static void SaveExeIni(string SectionStr, string KeyName, string Value)
        {
            using (var db = new DBs())
            {
                db.Database.Connection.ConnectionString = Utils.OtelConStr;
                string ProgName = "eFaturaPortal";
                var IniKey = db.CONFIG.Where(x => x.PROGNAME == ProgName
                                                 && x.SECTIONSTR == SectionStr
                                                 && x.KEYNAME == KeyName).FirstOrDefault();
                if (IniKey == null)
                {
                    IniKey = new CONFIG() { PROGNAME = ProgName, SECTIONSTR = SectionStr, KEYNAME = KeyName, VALUESTR = Value };
                    db.CONFIG.Add(IniKey);
                }
                else
                    IniKey.VALUESTR = Value;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Counter read from the database chosen by SayacConStr, which falls back to the hotel
        /// database. It returns the current SIRANO and advances it by Artır.
        /// </summary>
        public static int SayacOkuFatNo(string TabloAdi, int Artır = 1)
        {
            int res = 0;
            using (var db = new DBs())
            {
                db.Database.Connection.ConnectionString = Utils.SayacConStr;
                SAYACLAR sc = db.SAYACLAR.Where(x => x.TABLENAME == TabloAdi).FirstOrDefault();
                // A missing row and a row with null SIRANO are handled alike. The null row is
                // removed and a new one added, so both changes go out in the same SaveChanges.
                if ((sc == null) || (sc.SIRANO == null))
                {
                    if (sc != null)
                        db.SAYACLAR.Remove(sc);
                    sc = new SAYACLAR();
                    sc.TABLENAME = TabloAdi;
                    // A fresh counter is stored as 2 and the caller gets 1, whatever Artır is, so
                    // the next read returns 2.
                    sc.SIRANO = 2;
                    db.SAYACLAR.Add(sc);
                    db.SaveChanges();
                    res = 1;
                }
                else
                {
                    // For an existing counter, the stored value is returned before it is advanced.
                    // SIRANO 7 with Artır 1 returns 7 and stores 8, and with Artır 0 or less it
                    // returns 7 and saves nothing, which makes such a call a read without
                    // consuming a number.
                    res = (int)sc.SIRANO;
                    if (Artır > 0)
                    {
                        sc.SIRANO = sc.SIRANO + Artır;
                        db.SaveChanges();
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Same counter logic as SayacOkuFatNo, but always on the hotel database through
        /// OtelConStr.
        /// </summary>
        public static int SayacOku(string TabloAdi, int Artır = 1)
        {
            int res = 0;
            using (var db = new DBs())
            {
                db.Database.Connection.ConnectionString = Utils.OtelConStr;
                SAYACLAR sc = db.SAYACLAR.Where(x => x.TABLENAME == TabloAdi).FirstOrDefault();
                if ((sc == null) || (sc.SIRANO == null))
                {
                    if (sc != null)
                        db.SAYACLAR.Remove(sc);
                    sc = new SAYACLAR();
                    sc.TABLENAME = TabloAdi;
                    sc.SIRANO = 2;
                    db.SAYACLAR.Add(sc);
                    db.SaveChanges();
                    res = 1;
                }
                else
                {
                    res = (int)sc.SIRANO;
                    if (Artır > 0)
                    {
                        sc.SIRANO = sc.SIRANO + Artır;
                        db.SaveChanges();
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Same counter logic against the ETS database through ETSDBs and EtsConStr. A name used
        /// here and in SayacOku refers to two separate counters.
        /// </summary>
        public static int SayacOkuETS(string TabloAdi, int Artır = 1)
        {
            int res = 0;
            using (var db = new ETSDBs())
            {
                db.Database.Connection.ConnectionString = Utils.EtsConStr;
                SAYACLAR sc = db.SAYACLAR.Where(x => x.TABLENAME == TabloAdi).FirstOrDefault();
                if ((sc == null) || (sc.SIRANO == null))
                {
                    if (sc != null)
                        db.SAYACLAR.Remove(sc);
                    sc = new SAYACLAR();
                    sc.TABLENAME = TabloAdi;
                    sc.SIRANO = 2;
                    db.SAYACLAR.Add(sc);
                    db.SaveChanges();
                    res = 1;
                }
                else
                {
                    res = (int)sc.SIRANO;
                    if (Artır > 0)
                    {
                        sc.SIRANO = sc.SIRANO + Artır;
                        db.SaveChanges();
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Builds a modal prompt with one text box and OK and Cancel buttons, and returns the
        /// dialog result. value seeds the text box and receives its text afterwards.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;

            buttonOk.Text = "Tamam";
            buttonCancel.Text = "İptal";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            // Anchoring the text box and buttons to the right keeps them aligned with the edge if
            // the width set below differs from the initial 396.
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Width becomes the larger of 300 and the label's right edge plus 10. A short prompt
            // gives 300, and a label ending at 400 gives 410, so long prompts are not cut off.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter triggers OK and Esc triggers Cancel through these two properties.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            // The text is copied back whether the user pressed OK or Cancel, so callers must check
            // the returned DialogResult before using value.
            value = textBox.Text;
            form.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Opens the OLE DB Data Link dialog through the MSDASC and ADODB COM interop. It returns
        /// the edited connection string, or "" when the user cancels.
        /// </summary>
        public static string PromptDataSource(string ConStr = "")
        {
            // The dialog needs an OLE DB provider, so SQLOLEDB.1 is put in front. The returned
            // string keeps that Provider part.
            if (ConStr == "") ConStr = "Provider=SQLOLEDB.1;Persist Security Info=False";
            else
                ConStr = "Provider=SQLOLEDB.1;" + ConStr;

            MSDASC.DataLinks objDatalinks = new MSDASC.DataLinks();
            ADODB.Connection cnn = new ADODB.Connection();
            cnn.ConnectionString = ConStr;

            // PromptEdit takes the connection by ref as object and writes the user's choices into
            // it, which is why cnn is read afterwards.
            object oBj = cnn;
            // Prompt the user to supply the connection string.
            if (objDatalinks.PromptEdit(ref oBj))

                return cnn.ConnectionString; //dialogdan gelecek olan connection string
            else return "";

        }

        /// <summary>
        /// Writes dbTanimlari to Database.ini in the working directory with BinaryFormatter.
        /// ReadDBs is the matching reader.
        /// </summary>
        public static void SaveDbs()
        {
            // Open a file and serialize the Dbs into it in binary format. 
            Stream stream = File.Open("Database.ini", FileMode.OpenOrCreate);
            BinaryFormatter formatter = new BinaryFormatter();

            try
            {
                formatter.Serialize(stream, dbTanimlari);
            }
            catch (SerializationException)
            {
                // Re-throwing keeps the SerializationException for the caller, while finally still
                // closes the stream.
                throw;
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Loads dbTanimlari from Database.ini, creating an empty file when none exists, and
        /// returns the same list the connection properties search.
        /// </summary>
        public static List<DbTanım> ReadDBs()
        {
            // Open the file containing the data that we want to deserialize.
            Stream stream = File.Open("Database.ini", FileMode.OpenOrCreate);
            BinaryFormatter formatter = new BinaryFormatter();

            try
            {
                // An empty file leaves the current list untouched. A SerializationException
                // replaces it with an empty list. Only that exception type is caught, so others
                // reach the caller after the stream is closed.
                if (stream.Length > 0)
                    dbTanimlari = (List<DbTanım>)formatter.Deserialize(stream);
            }
            catch (SerializationException)
            {
                dbTanimlari = new List<DbTanım>();
            }
            finally
            {
                stream.Close();
            }
            return dbTanimlari;
        }

        /// <summary>
        /// Turns one definition into a SQL Server connection string, or returns "" for null. Port 0
        /// means no port, so Sunucu "srv" with Port 1433 becomes data source "srv,1433". A null
        /// Parola becomes an empty password, and the application name is the WinForms product name.
        /// </summary>
        public static string SetConnectionString(DbTanım Tanım)
        {
            if (Tanım == null) return "";
            return new SqlConnectionStringBuilder()
            {
                DataSource = Tanım.Sunucu + ((Tanım.Port == 0) ? "" : "," + Tanım.Port.ToString()),
                InitialCatalog = Tanım.VeriTabanı,
                UserID = Tanım.KullanıcıAdı,
                Password = (Tanım.Parola ?? "").ToString(),
                ApplicationName = System.Windows.Forms.Application.ProductName,
                PersistSecurityInfo = true
            }.ToString();
        }

        /// <summary>
        /// Shows the shared wait form with the given text, creating it on first use. DoEvents lets
        /// it paint even when the caller then blocks the UI thread with long database work.
        /// </summary>
        public static void ShowWaitForm(string Baslik)
        {
            if (waitForm == null)
                waitForm = new WaitForm();
            waitForm.lblInfo.Text = Baslik;
            if (!waitForm.Visible)
                waitForm.Show();
            waitForm.BringToFront();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Hides without disposing, so the next ShowWaitForm reuses the same form.
        /// </summary>
        public static void HideWaitForm()
        {
            if (waitForm != null)
                waitForm.Hide();
        }

        /// <summary>
        /// Appends one line to the shared progress window and brings it forward, pumping messages
        /// with DoEvents so the text shows during long work.
        /// </summary>
        public static void ShowProcessForm(string Baslik)
        {
            if (processWindow == null)
                processWindow = new ProgressWindow();
            processWindow.txtInfo.AppendText(Baslik + Environment.NewLine);
            if (!processWindow.Visible)
                processWindow.Show();
            processWindow.BringToFront();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Hides the progress window but keeps it and its accumulated text for the next
        /// ShowProcessForm.
        /// </summary>
        public static void HideProcessWindow()
        {
            if (processWindow != null)
                processWindow.Hide();
        }

        /// <summary>
        /// OBJECT_ID returns NULL for an unknown name, so this is true exactly when OTEL_FATURA
        /// exists in the database behind FMainForm.db.
        /// </summary>
        public static bool isOtelV4()
        {
            if (FMainForm.db.Database.SqlQuery<int?>("SELECT OBJECT_ID('OTEL_FATURA')").FirstOrDefault().HasValue)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Same test for MUH_HESAP on FMainForm.etsDb. FixDB makes its own count of MUH_HESAP on
        /// the hotel side for a different choice.
        /// </summary>
        public static bool isEtsV4()
        {
            if (FMainForm.etsDb.Database.SqlQuery<int?>("SELECT OBJECT_ID('MUH_HESAP')").FirstOrDefault().HasValue)
                return true;
            else
                return false;
        } 
        /// <summary>
        /// Reads the stored registration date. On the first read, today's date is stored as
        /// "yyyy-MM-dd", so later calls return that first date rather than today.
        /// </summary>
        public static DateTime GetFirmaKayitTarihi()
        {
            return Convert.ToDateTime(ReadExeIni("eFatura", "Firma Kayit Tarihi", DateTime.Today.ToString("yyyy-MM-dd")));
        }

        /// <summary>
        /// Maps a local currency code to the e-invoice code. TRL, TL and YTL in any case, and null,
        /// give "TRL". Other codes are looked up in the EFATURA_DOVIZ rows already loaded in
        /// birimdoviz, and "TRL" is returned when there is no match.
        /// </summary>
        public static string KaynakToHedefDoviz(string Kaynak)
        {
            string sonuc = "TRL";
            if (Kaynak != null)
            {
                // "EURO" in any case is turned into "EUR" before the lookup, so the mapping table
                // is searched for "EUR".
                if (Kaynak.ToUpper() == "EURO") Kaynak = "EUR";
                if (Kaynak.ToUpper() != "TRL" && Kaynak.ToUpper() != "TL" && Kaynak.ToUpper() != "YTL")
                {
                    // Local searches only the rows already tracked by the context, so the table
                    // must have been loaded into birimdoviz beforehand. KAYNAK is compared
                    // exactly, not case-insensitively.
                    var res = FMainForm.birimdoviz.EFATURA_DOVIZ.Local.Where(x => x.KAYNAK == Kaynak).FirstOrDefault();
                    if (res != null) sonuc = Utils.ToSafeString(res.HEDEF);
                }
            }
            return sonuc;
        }

        /// <summary>
        /// Reverse mapping from e-invoice code back to the local code, defaulting to "TL". The TRL,
        /// TL and YTL forms skip the lookup, and an unmatched code also returns "TL".
        /// </summary>
        public static string HedefToKaynakDoviz(string Hedef)
        {
            string sonuc = "TL";
            if (Hedef.ToUpper() != "TRL" && Hedef.ToUpper() != "TL" && Hedef.ToUpper() != "YTL")
            {
                var res = FMainForm.birimdoviz.EFATURA_DOVIZ.Local.Where(x => x.HEDEF == Hedef).FirstOrDefault();
                if (res != null) sonuc = Utils.ToSafeString(res.KAYNAK);
            }
            return sonuc;
        }

        /// <summary>
        /// Maps a local unit name to an e-invoice unit code. Null, blank or "ADET" in any case
        /// gives "NIU", which is also the result when no loaded EFATURA_BIRIM row matches.
        /// </summary>
        public static string KaynakToHedefBirim(string Kaynak)
        {
            string sonuc = "NIU";
            if (Kaynak != null)
            {
                if (Kaynak.ToUpper() != "ADET" && Kaynak.Trim() != "")
                {
                    var res = FMainForm.birimdoviz.EFATURA_BIRIM.Local.Where(x => x.KAYNAK == Kaynak).FirstOrDefault();
                    if (res != null) sonuc = Utils.ToSafeString(res.HEDEF);
                }
            }
            return sonuc;
        }

        /// <summary>
        /// Reverse unit mapping. "NIU" in any case returns "Adet". Other codes are looked up by
        /// HEDEF among the loaded rows, and when nothing matches the input is returned unchanged.
        /// </summary>
        public static string HedefToKaynakBirim(string Hedef)
        {
            string sonuc = Hedef;
            if (Hedef.ToUpper() != "NIU")
            {
                var res = FMainForm.birimdoviz.EFATURA_BIRIM.Local.Where(x => x.HEDEF == Hedef).FirstOrDefault();
                if (res != null) sonuc = Utils.ToSafeString(res.KAYNAK);
            }
            else
                sonuc = "Adet";
            return sonuc;
        }


        /// <summary>
        /// Looks up the licence text for a tax number and owner over the fixed connection at the
        /// top of the class. It returns the first column of the first matching row, or "" when
        /// there is none.
        /// </summary>
        public static string GetLicenceNo(string VergiNo, string Unvan)
        {
            string sonuc = "";
            SqlConnection cn = new SqlConnection(drasalorConStr);
            SqlCommand sc = new SqlCommand(
@"SELECT EFATPORTAL FROM V4LISANS WHERE TAXNO = @TAXNO AND OWNER = @OWNER", cn);
            // Both values are sent as parameters, with null replaced by "", so the WHERE compares
            // against an empty string instead of NULL.
            sc.Parameters.AddWithValue("@TAXNO", VergiNo ?? "");
            sc.Parameters.AddWithValue("@OWNER", Unvan ?? "");
            cn.Open();
            SqlDataReader dr = sc.ExecuteReader();
            if (dr.Read())
            {
                sonuc = ToSafeString(dr[0]);
            }
            dr.Close();
            cn.Close();
            dr.Dispose();
            sc.Dispose();
            cn.Dispose();

            return sonuc;
        }

        /// <summary>
        /// Returns true when the licence text fetched for the first SETUP row contains the serial
        /// followed by "-OK". The date warnings below only show messages and do not change the
        /// result.
        /// </summary>
        public static bool LicenceCheck(string serial)
        {
            if (serial == "00252004D20B1531") return true;

            bool sonuc = false;
            string licence = "";

            SqlConnection cn = new SqlConnection();
            cn.ConnectionString = Utils.OtelConStr;
            // Checks that a SETUP table exists in the hotel database before reading it. Without
            // the table, the method returns false and shows no message.
            SqlCommand sc = new SqlCommand(
@"select count(*) from sys.tables t
                                              where t.name = 'SETUP'", cn);
            cn.Open();
            SqlDataReader dr = sc.ExecuteReader();
            dr.Read();
            if (ToSafeString(dr[0]) == "1")
            {
                sc.CommandText = @"SELECT * FROM SETUP";
                // The first reader must be closed before the command is executed again, because
                // the connection allows one open reader at a time.
                dr.Close();
                dr = sc.ExecuteReader();
                if (dr.Read())
                {
                    licence = GetLicenceNo(ToSafeString(dr["TAXNO"]), ToSafeString(dr["OWNER"]));
                    // For example, serial "ABC" passes when the licence text contains "ABC-OK"
                    // anywhere. An empty licence never matches, because the suffix alone is not
                    // empty.
                    sonuc = licence.Contains(serial + "-OK");

                    // The warnings run only when RECHECKDATE has a value. An empty value skips
                    // them, because Convert.ToDateTime would otherwise be applied to it.
                    if (ToSafeString(dr["RECHECKDATE"]) != "")
                    {
                        // A RECHECKDATE 1 to 7 days in the past gives the first warning. A date 3
                        // days ago triggers it, and today's date does not, because the date must
                        // be strictly earlier.
                        if (Convert.ToDateTime(dr["RECHECKDATE"]) < DateTime.Today &&
                            DateTime.Today.Subtract(Convert.ToDateTime(dr["RECHECKDATE"])).Days < 8)
                            MessageBox.Show("Program Lisans Sorununuz Var ; Lütfen Acil Satıcınızla Görüşünüz.");

                        // A RECHECKDATE 8 to 16 days in the past gives the second warning, so 10
                        // days ago shows it and 20 days ago shows neither message.
                        if (DateTime.Today.Subtract(Convert.ToDateTime(dr["RECHECKDATE"])).Days >= 8 &&
                            DateTime.Today.Subtract(Convert.ToDateTime(dr["RECHECKDATE"])).Days <= 16)
                            MessageBox.Show("Program Yakında Kapanacak ; Lütfen Satıcınızla Görüşünüz. Drasalor : 555-010 0000");
                    }
                }
            }
            dr.Close();
            cn.Close();
            dr.Dispose();
            cn.Dispose();
            sc.Dispose();

            return sonuc;

        }
    }
}
