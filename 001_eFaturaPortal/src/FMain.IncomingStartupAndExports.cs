/*
 * Handles incoming e-invoices, startup and exports for the main ribbon form. mnuFiltre2 loads the
 * incoming list into bsGelen, and a double-click on gridView2 shows each selected invoice from the
 * archive XML, or builds it from ETS rows through CreateXML. FMain_Shown first reads the saved
 * database definitions and asks for any missing one through the mnuDBCon handler, which writes the
 * definitions back through Utils.SetConnectionString and SaveDbs. It then logs in and switches
 * every context to Utils.EtsConStr and OtelConStr before running any query. The export and print
 * handlers pick gridView1 or gridView2 from the selected tab of PC.
 */
using DevExpress.Data;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace eFaturaPortal
{
   public partial class FMain : DevExpress.XtraBars.Ribbon.RibbonForm
   {
      private void mnuFiltre2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         // The values are read once into an object so the query gets them as plain values, not as
         // editor reads. An empty start date converts to DateTime.MinValue and an empty end date
         // is taken as DateTime.MaxValue, which leaves that end of the range open.
         var filtre = new
         {
            bas = Convert.ToDateTime(mnuBaslangic.EditValue),
            bit = mnuBitis.EditValue == null ? DateTime.MaxValue : Convert.ToDateTime(mnuBitis.EditValue),
            subeID = Convert.ToInt32(mnuSube.EditValue ?? 0)
         };
         // A null TARIH is compared as today, and a null FISTURID becomes 0, which is not in the
         // list, so such rows are dropped. Only rows with EFATURADURUM 1 are kept. A subeID of 0
         // makes the branch test true for every row, so all branches show. ToList runs the query
         // now, so the binding source holds a fixed list until the next filter.
         bsGelen.DataSource = etsDb.WV_EFATURA_ALIS.Where(x => (x.TARIH ?? DateTime.Today) >= filtre.bas && (x.TARIH ?? DateTime.Today) <= filtre.bit && new int[] { 51,61,54,64 }.Contains(x.FISTURID ?? 0) && x.EFATURADURUM == 1 && (x.GSUBEID == filtre.subeID || filtre.subeID == 0)).ToList();
      }

      private void gridView2_DoubleClick(object sender, EventArgs e)
      {
         // The archive context uses the ETS connection string and is disposed in the finally
         // block, even when a row throws.
         ArsivDB arsiv = new ArsivDB();
         arsiv.Database.Connection.ConnectionString = Utils.EtsConStr;
         try
         {
            // Each selected row opens its own viewer window. An exception on one row stops the
            // rows after it, but the finally block still resets the status.
            foreach (int i in gridView2.GetSelectedRows())
            {
            // The cast requires the UUID cell to hold a Guid, and this value is the key for the
            // archive lookup.
            Guid uuid = (Guid)gridView2.GetRowCellValue(i, colUUID1);
            string xml = "";
            string fatno = "";
            byte[] xsl = null;
            var arsivXML = arsiv.EFATURA.Where(x => x.UUID == uuid).FirstOrDefault();
            if (arsivXML != null)
            {
               xml = Utils.ToSafeString(arsivXML.XML);
               XMLEFaturaAl xEFaturaAl = new XMLEFaturaAl();
                xEFaturaAl.LoadXML(xml);
               fatno = xEFaturaAl.GetFatNo();
               // The archived XML carries its stylesheet as base64. A decoded result under 100
               // bytes is treated as no stylesheet, so a 40-byte XSLT, for example, reaches the
               // viewer as null.
               xsl = Convert.FromBase64String(xEFaturaAl.GetXSLT());
               if(xsl.Count() < 100)
               {
                  xsl = null;
               }
            }
            else
            {

               // This branch runs for invoices not yet archived: the header and lines come from
               // the ETS views and are turned into XML here.
               int fatId = (int)gridView2.GetRowCellValue(i, colFATID1);
               Bilgiver(fatId + " idli fatura hazırlanıyor...");
               WV_EFATURA_ALIS ealis = etsDb.WV_EFATURA_ALIS.Where(x => x.FATID == fatId).FirstOrDefault();
               if (ealis != null)
               {
                  List<VW_EFATURAISL_ALIS> ealisi = etsDb.VW_EFATURAISL_ALIS.Where(x => x.FATID == fatId).ToList();
                  // An invoice with no line rows throws, which ends the loop for this row and
                  // every row after it.
                  if(ealisi.FirstOrDefault() == null)
                     throw new ApplicationException(fatId + " Id numaralı faturanın alt satırları yok.");
                  xml = CreateXML("", ealis, ealisi);
                  Bilgiver(Utils.ToSafeString(ealis.EFATNO) + " numaralı fatura görüntüleniyor...");
                  fatno = Utils.ToSafeString(ealis.EFATNO);
               }
               else
               {
                  throw new ApplicationException(fatId + " Id numaralı fatura bulunamadı.");
               }
            }

            // Both the archived and the generated XML have each "Code>SATIS<" text rewritten to
            // "Code>ALIS<" before the viewer gets them.
            FFaturaGoster fshow = new FFaturaGoster(xml.Replace("Code>SATIS<", "Code>ALIS<"), "", xsl);
            fshow.Text = fatno + " Numaralı Fatura";
            fshow.Show();
               
            }
         }
         finally
         {
            // This runs after success or failure, so the status text and the wait form are always
            // reset.
            Bilgiver("Hazır");
            Utils.HideWaitForm();
            if (arsiv != null)
               arsiv.Dispose();
         }
      }

      private void mnuXMLAc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
         XMLEFaturaAl x = new XMLEFaturaAl();
         // The flag passed to OpenXML follows Utils.isEtsV4.
         if (Utils.isEtsV4())
            x.OpenXML(true);
         else
            x.OpenXML(false);
         // The process window is hidden and shown again as a modal dialog so the user must close
         // its log. Its text is cleared afterwards for the next run.
         if (Utils.processWindow != null)
         {
            Utils.processWindow.Hide();
            Utils.processWindow.ShowDialog();
            Utils.processWindow.txtInfo.Clear();
         }
         }
         finally
         {
            // The incoming list is filtered again in the finally block, so it reloads even when
            // opening the XML failed.
            mnuFiltre2.PerformClick();
            Utils.HideWaitForm();

         }


      }

      private void mnuDBCon_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         object x;
         DbConnectionStringBuilder csb = new DbConnectionStringBuilder();      
         string constr = "";
         // The current connection string is offered as a starting value only when both contexts
         // exist; otherwise the prompt starts empty. mnuDBCon maps to OtelDb, mnuETSDBCon to
         // EtsDb, and any other item to SayacDB, whose string is kept in mnuSAYACDBCon.Tag.
         if(_db !=null && _etsDb != null)
         {
         if(e.Item == mnuETSDBCon)
         constr = etsDb.Database.Connection.ConnectionString;
         else if(e.Item == mnuDBCon)
         constr = db.Database.Connection.ConnectionString;
         else
            constr = (mnuSAYACDBCon.Tag ?? "").ToString();
         }
         string secilen = Utils.PromptDataSource(constr);
         // An empty choice is taken as a cancel, and nothing is changed or saved.
         if (secilen == "")
            return;

         csb.ConnectionString = secilen;

         // The definition is looked up by name, and a new one is added only when none is found, so
         // each name has one entry in Utils.dbTanimlari.
         DbTanım tanim = Utils.dbTanimlari.Where(m => m.Tanımı == (e.Item == mnuDBCon ? "OtelDb" : (e.Item == mnuETSDBCon ? "EtsDb" : "SayacDB"))).FirstOrDefault();
         if (tanim == null)
         {
            tanim = new DbTanım();
            Utils.dbTanimlari.Add(tanim);
         }
         tanim.Tanımı = (e.Item == mnuDBCon ? "OtelDb" : (e.Item == mnuETSDBCon ? "EtsDb" : "SayacDB"));

         // A key missing from the chosen string leaves that field of an existing definition
         // unchanged. Port, by contrast, is reset to 0 every time.
         if (csb.TryGetValue("user id", out x))
            tanim.KullanıcıAdı = csb["user id"].ToString();

         if (csb.TryGetValue("password", out x))
            tanim.Parola = (csb["password"] ?? "").ToString();

         tanim.Port = 0;
         if (csb.TryGetValue("data source", out x))
            tanim.Sunucu = csb["data source"].ToString();

         if (csb.TryGetValue("initial catalog", out x))
            tanim.VeriTabanı = csb["initial catalog"].ToString();

         // The list is updated in memory before SaveDbs writes it. Callers such as FMain_Shown can
         // therefore read the new entry from Utils.dbTanimlari without reading the file again.
         Utils.SetConnectionString(tanim);
         Utils.SaveDbs();
      }
       
      private void mnuETSDBCon_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {

      }

      /// <summary>
      /// Each call overwrites the caption, so only the latest critical message stays visible.
      /// </summary>
      void KritikHataEkle(string str)
      {
         mnuKritik.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
         mnuKritik.Caption = str;
      }




       private void FMain_Shown(object sender, EventArgs e)
       {
            // The xslts folder under the startup path is created here if missing, before anything
            // else runs.
            if (!System.IO.Directory.Exists(Application.StartupPath + @"\xslts\"))
                System.IO.Directory.CreateDirectory(Application.StartupPath + @"\xslts\");

            Utils.dbTanimlari = Utils.ReadDBs();
         DbTanım tanim = Utils.dbTanimlari.Where(x => x.Tanımı == "OtelDb").FirstOrDefault();
         // cevap remembers whether the user already agreed to pick databases. A Yes skips the
         // second question for EtsDb and shows a short note instead.
         DialogResult cevap = DialogResult.No;
         if (tanim == null)
         {
            cevap = MessageBox.Show("Otel programının veritabanını seçmemişsiniz. Şimdi seçmek ister misiniz?", "DB Seç", MessageBoxButtons.YesNo);
            if (cevap == DialogResult.No)
               Application.Exit();
            else
               mnuDBCon.PerformClick();
            // The definitions are read again after the prompt, because the mnuDBCon handler saved
            // them.
            Utils.dbTanimlari = Utils.ReadDBs();
            tanim = Utils.dbTanimlari.Where(x => x.Tanımı == "OtelDb").FirstOrDefault();
         }
         if (tanim != null)
            db.Database.Connection.ConnectionString = Utils.SetConnectionString(tanim);
         else
         {
            Application.Exit();
            return;
         }

         tanim = Utils.dbTanimlari.Where(x => x.Tanımı == "EtsDb").FirstOrDefault();
         if (tanim != null)
            etsDb.Database.Connection.ConnectionString = Utils.SetConnectionString(tanim);
         else
            if (cevap == DialogResult.Yes || MessageBox.Show("Ets programının veritabanını seçmemişsiniz. Şimdi seçmek ister misiniz?", "DB Seç", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
               if (cevap == DialogResult.Yes)
                  MessageBox.Show("Ets programının veritabanını seçiniz.");
               mnuETSDBCon.PerformClick();
               // A cancelled prompt leaves no EtsDb entry, and the ETS connection string is then
               // set empty.
               tanim = Utils.dbTanimlari.Where(x => x.Tanımı == "EtsDb").FirstOrDefault();
               if(tanim != null)
                  etsDb.Database.Connection.ConnectionString = Utils.SetConnectionString(tanim);
               else
                 etsDb.Database.Connection.ConnectionString = "";
            }
            tanim = Utils.dbTanimlari.Where(x => x.Tanımı == "SayacDB").FirstOrDefault();
            // The SayacDB string is kept in the menu item's Tag, where the mnuDBCon handler reads
            // it back as a starting value.
            if (tanim != null)
               mnuSAYACDBCon.Tag = Utils.SetConnectionString(tanim);
         using (FLogin login = new FLogin())
         {
            // A login not given ends the program here, after the dialog: Mono does not end the
            // main loop on an Application.Exit made inside a modal dialog.
            if (login.ShowDialog() != DialogResult.OK)
            {
               Application.Exit();
               return;
            }
         }
         // After login, all three contexts use the strings from Utils, replacing the ones set from
         // the definitions above.
         etsDb.Database.Connection.ConnectionString = Utils.EtsConStr;
         etsV3.Database.Connection.ConnectionString = Utils.EtsConStr;
         db.Database.Connection.ConnectionString = Utils.OtelConStr;


         int tableExists = etsDb.Database.SqlQuery<int>(@"select count(*) from sys.tables t
                  where t.name = 'EFATURA_BIRIM'").FirstOrDefault();
         // A count of 0 means the EFATURA_BIRIM table is absent. Unit and currency setup and the
         // FKayitliFirmalar timer are then skipped.
         if(tableExists != 0)
         {
            birimdoviz = new ETSDBs();
            birimdoviz.Database.Connection.ConnectionString = Utils.EtsConStr;
            birimdoviz.EFATURA_BIRIM.Load();
            birimdoviz.EFATURA_DOVIZ.Load();
            // Load fills Local. An empty table is seeded with one row per enum name, each mapped
            // to itself: the name X gives KAYNAK X and HEDEF X.
            if (birimdoviz.EFATURA_DOVIZ.Local.Count() == 0)
            {
               Bilgiver("Döviz dönüşüm birimleri oluşturuluyor. Lütfen bekleyiniz...");
               foreach (string row in Enum.GetNames(typeof(ma3api_xmlsignature_test.EFDovizCins)))
               {
                  Bilgiver("Döviz dönüşüm birimleri oluşturuluyor... : " + row);
                  birimdoviz.EFATURA_DOVIZ.Add(new EFATURA_DOVIZ
                  {
                     HEDEF = row,
                     KAYNAK = row
                  });

               }
            }
            if (birimdoviz.EFATURA_BIRIM.Local.Count() == 0)
            {
               Bilgiver("Stok dönüşüm birimleri oluşturuluyor. Lütfen bekleyiniz...");
               foreach (string row in Enum.GetNames(typeof(ma3api_xmlsignature_test.EFBirimCins)))
               {
                  Bilgiver("Stok dönüşüm birimleri oluşturuluyor... : " + row);
                  birimdoviz.EFATURA_BIRIM.Add(new EFATURA_BIRIM
                  {
                     HEDEF = row,
                     KAYNAK = row
                  });

               }
            }
            Bilgiver("Dönüşüm birimleri kaydediliyor. Lütfen bekleyiniz...");
            // SaveChanges runs even when both tables already had rows and nothing was added.
            birimdoviz.SaveChanges();
            Bilgiver("Hazır");
            Utils.HideWaitForm();
            KayitliFirmalar = new FKayitliFirmalar();
            KayitliFirmalar.timer1.Interval = 1000;
            KayitliFirmalar.timer1.Enabled = true;
         }
         Utils.ReadExeIni("eFatura","Yuklenen E-Faturayi Sil","0");

         // Dates earlier than the firm's registration date cannot be chosen in this editor.
         repositoryItemDateEdit2.MinValue = Utils.GetFirmaKayitTarihi();
         // When the stored version differs from the running one, the CONFIG row is updated if it
         // exists, and general maintenance runs once through mnuGenelBakim.
         if(Utils.ReadExeIni("eFatura", "Son Guncel Version", "") != Utils.ToSafeString(Application.ProductVersion))
         {
            var config = db.CONFIG.Where(x => x.PROGNAME == "eFaturaPortal" && x.SECTIONSTR == "eFatura" && x.KEYNAME == "Son Guncel Version").FirstOrDefault();
            if(config != null)
            {
               config.VALUESTR = Utils.ToSafeString(Application.ProductVersion);
               _db.SaveChanges();
            }
            mnuGenelBakim.PerformClick();
         }

         ArsivDB arsivDB = new ArsivDB();
         try
         {
            // An empty archive connection string skips archive creation. CreateIfNotExists returns
            // true only when it actually created the database.
            arsivDB.Database.Connection.ConnectionString = Utils.ReadExeIni("eFatura", "Arsiv ConStr", "");
            if (arsivDB.Database.Connection.ConnectionString != "")
            {
          if(arsivDB.Database.CreateIfNotExists())
            MessageBox.Show("Arşiv veritabanı oluştuldu");
            }
         }
         finally
         {
            if(arsivDB != null)
            arsivDB.Dispose();
         }

         if (Utils.isEtsV4())
         {
            // Only branches with a non-empty SUBEVDNO are listed. The selector appears only when
            // there is more than one, with the first branch chosen; with one or none, its
            // EditValue is not set here.
            var sube = etsDb.SUBELER.Where(x => (x.SUBEVDNO ?? "") != "").Select(x => new { SUBEID = x.SUBEID, SUBEADI = x.SUBEADI }).ToList();


            repSube.DataSource = sube;
            if (sube.Count > 1)
            {
               mnuSube.EditValue = sube.FirstOrDefault().SUBEID;
               mnuSube.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
         }

         // A blank or missing VDNO in OTEL adds a critical message but does not stop startup.
         var otelVDNO = db.Database.SqlQuery<string>(@"SELECT VDNO FROM OTEL").FirstOrDefault();
         if ((otelVDNO ?? "").Trim() == "")
            KritikHataEkle("Otel programı için vergi numarası bilgisi girilmemiş.");
          
          

         
       }

      private void appMenu_Popup(object sender, EventArgs e)
      {
      }

      private void ribbon_ApplicationButtonClick(object sender, EventArgs e)
      {
         // The address is opened through the shell, so the default browser handles it.
         System.Diagnostics.Process proc = new System.Diagnostics.Process();
         proc.StartInfo.UseShellExecute = true;
         proc.StartInfo.FileName = "http://www.softwarevendor.example";
         proc.Start();

      }

      private void iAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         using (FHakkinda fh = new FHakkinda())
         {
            fh.ShowDialog();
         }
      }
     
      private void iHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         System.Diagnostics.Process proc = new System.Diagnostics.Process();
         proc.StartInfo.UseShellExecute = true;
         // The help file is opened through the shell with whatever program is registered for .mht
         // files.
         proc.StartInfo.FileName = "Yardim.mht";
         proc.Start();
      }

      private void gridGiden_Enter(object sender, EventArgs e)
      {
         // Entering the grid shows the tools ribbon page.
         rpAraclar.Visible = true;
      }

      private void mnuExcelGonder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         SD.Title = "Excel' e Aktar";
         SD.Filter = "Microsoft Excel Dosyası(*.xls)|*.xls";
         if (SD.ShowDialog() == DialogResult.OK)
         {
            // Tab index 0 exports gridView1, and any other tab exports gridView2.
            if (PC.SelectedTabPageIndex == 0)
               gridView1.ExportToXls(SD.FileName);
            else
               gridView2.ExportToXls(SD.FileName);
         }
      }

      private void mnuPDFGonder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         SD.Title = "PDF Dosyası Olarak Kaydet";
         SD.Filter = "Acrobat Reader(*.pdf)|*.pdf";
         if (SD.ShowDialog() == DialogResult.OK)
         {
            if (PC.SelectedTabPageIndex == 0)
               gridView1.ExportToPdf(SD.FileName);
            else
               gridView2.ExportToPdf(SD.FileName);
         }
      }

      private void mnuWebGonder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         SD.Title = "Web Sayfası Olarak Kaydet";
         SD.Filter = "Sıkıştırılmış Web Sayfası(*.mht)|*.mht";
         if (SD.ShowDialog() == DialogResult.OK)
         {
            // The web export writes the MHT file with UTF-8 encoding.
            if (PC.SelectedTabPageIndex == 0)
               gridView1.ExportToMht(SD.FileName,"UTF-8");
            else
               gridView2.ExportToMht(SD.FileName,"UTF-8");
         }
      }

      private void mnuPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         // The print preview follows the same tab rule as the exports.
         if (PC.SelectedTabPageIndex == 0)
            gridView1.ShowPrintPreview();
         else
            gridView2.ShowPrintPreview();
      }

      private void mnuVideoHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         System.Diagnostics.Process.Start("http://www.youtube.com/watch?v=Y97o2F6Pu9A");

      }

   }
}
