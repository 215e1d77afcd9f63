/*
 * Holds the main ribbon form's controls, its database context properties and helpers that write
 * e-invoice status, envelope and number. A signed invoice id chooses the target: a positive id
 * updates VW_EFATURA through the main database context, and a negative id is negated and updates
 * WV_EFATURA_ALIS through the ETS context. Each context property builds a new context on every
 * read, so separate reads never share tracked entities. The constructor sets date defaults, and a
 * ribbon handler keeps the content tab in step with the selected ribbon page.
 */
using System;
using System.Windows.Forms;
using System.Data.Entity.Core.Objects;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Locker;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Block;
using DevExpress.XtraGrid.Views.Grid;
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Description;
using AutoUpdaterDotNET;
using DevExpress.XtraEditors.Repository;
using System.ServiceModel.Channels;

namespace eFaturaPortal
{
    public partial class FMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// The ribbon and its pages; pageGiden and pageGelen are compared in
        /// ribbon_SelectedPageChanged to choose the content tab.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem mnuCikis;
        private DevExpress.XtraBars.BarButtonItem iHelp;
        private DevExpress.XtraBars.BarButtonItem iAbout;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageGiden;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup fileRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup exitRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageYardim;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup helpRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu appMenu;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraEditors.LabelControl someLabelControl2;
        private DevExpress.XtraEditors.LabelControl someLabelControl1;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer2;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.Utils.ImageCollection ribbonImageCollection;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageGelen;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageServis;
        /// <summary>
        /// The content tab control; its tab indexes 0 and 1 are set from the ribbon page handler,
        /// and its header is made visible in the constructor.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl PC;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraBars.BarButtonItem mnuTarih;
        private DevExpress.XtraBars.BarButtonItem mnuEFaturaBul;
        private DevExpress.XtraBars.BarButtonItem mnuFiltrele;
        /// <summary>
        /// Start and end date pickers; the constructor sets both to today.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem mnuBaslangic;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.BarEditItem mnuBitis;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        private DevExpress.XtraBars.BarButtonItem mnuXMLYap;
        private DevExpress.XtraBars.BarButtonItem mnuOnayla;
        private DevExpress.XtraBars.BarButtonItem mnuGonder;
        private DevExpress.XtraBars.BarButtonItem mnuBeklet;
        private DevExpress.XtraBars.BarButtonItem mnuFirmalar;
        private DevExpress.XtraGrid.GridControl gridGelen;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        /// <summary>
        /// Binding source named for the outgoing grid; bsGelen and bsGidenETS below pair with the
        /// other grids.
        /// </summary>
        private System.Windows.Forms.BindingSource bsGiden;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem mnuBugun;
        private DevExpress.XtraBars.BarButtonItem mnuBuHafta;
        private DevExpress.XtraBars.BarButtonItem mnuBuAy;
        private DevExpress.XtraBars.BarButtonItem mnuBuYil;
        /// <summary>
        /// Status-bar item whose caption Bilgiver overwrites with each progress message.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem mnuInfo;
        private DevExpress.XtraBars.BarButtonItem mnuGenelBakim;
        private DevExpress.XtraBars.BarButtonItem mnuBakimV4;
        private DevExpress.XtraBars.BarButtonItem mnuBakimV3;
        private DevExpress.XtraBars.BarButtonItem mnuFatnoDuzelt;
        private DevExpress.XtraBars.BarButtonItem mnuConfig;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraBars.BarButtonItem mnuXMLAc;
        private DevExpress.XtraBars.BarButtonItem mnuFiltre2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private System.Windows.Forms.BindingSource bsGelen;
        private DevExpress.XtraGrid.Columns.GridColumn colEFATURADURUM1;
        private DevExpress.XtraGrid.Columns.GridColumn colTARIH1;
        private DevExpress.XtraGrid.Columns.GridColumn colFATNO1;
        private DevExpress.XtraGrid.Columns.GridColumn colEFATNO1;
        private DevExpress.XtraGrid.Columns.GridColumn colUNVANI1;
        private DevExpress.XtraGrid.Columns.GridColumn colVD1;
        private DevExpress.XtraGrid.Columns.GridColumn colVDNO1;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURATOPLAM1;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURAINDIRIM1;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURAKDV1;
        private DevExpress.XtraGrid.Columns.GridColumn colGENELTOPLAM1;
        private DevExpress.XtraGrid.Columns.GridColumn colFISTURID1;
        private DevExpress.XtraGrid.Columns.GridColumn colACIKLAMA1;
        private DevExpress.XtraGrid.Columns.GridColumn colFATID1;
        private DevExpress.XtraGrid.Columns.GridColumn colCARIID1;
        private DevExpress.XtraGrid.Columns.GridColumn colUUID1;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURANETTOPLAM1;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURADRES1;
        private DevExpress.XtraGrid.Columns.GridColumn colTEL11;
        private DevExpress.XtraGrid.Columns.GridColumn colFAX1;
        private DevExpress.XtraGrid.Columns.GridColumn colEMAIL1;
        /// <summary>
        /// Public, so code outside the form can use this file dialog.
        /// </summary>
        public System.Windows.Forms.OpenFileDialog OD;
        private DevExpress.XtraBars.BarButtonItem mnuDBCon;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem mnuETSDBCon;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory rpAraclar;
        private DevExpress.XtraBars.BarButtonItem mnuExcelGonder;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpArac;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgExport;
        private System.Windows.Forms.SaveFileDialog SD;
        private DevExpress.XtraBars.BarButtonItem mnuPDFGonder;
        private DevExpress.XtraBars.BarButtonItem mnuWebGonder;
        private DevExpress.XtraBars.BarButtonItem mnuPrint;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPrint;
        private DevExpress.XtraBars.BarButtonItem mnuVideoHelp;
        /// <summary>
        /// Besides user clicks, CreateXML clicks this item in code when a branch lacks tax or
        /// address data.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem mnuSubeler;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgTanimlar;
        private DevExpress.XtraBars.BarButtonItem mnuEFaturaNoSil;
        private DevExpress.XtraBars.PopupMenu gridPopup;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        public DevExpress.XtraBars.BarButtonItem mnuSysFirma;
        public DevExpress.Utils.ImageCollection ribbonImageCollectionLarge;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        /// <summary>
        /// A second ribbon page whose buttons repeat the names above with a trailing 1.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonPage pageGidenETS;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.BarButtonItem mnuTarih1;
        private DevExpress.XtraBars.BarEditItem mnuBaslangic1;
        private DevExpress.XtraBars.BarEditItem mnuBitis1;
        private DevExpress.XtraBars.BarButtonItem mnuEFaturaBul1;
        private DevExpress.XtraBars.BarButtonItem mnuFiltrele1;
        private DevExpress.XtraBars.BarButtonItem mnuXMLYap1;
        private DevExpress.XtraBars.BarButtonItem mnuOnayla1;
        private DevExpress.XtraBars.BarButtonItem mnuGonder1;
        private DevExpress.XtraBars.BarButtonItem mnuBeklet1;
        private DevExpress.XtraBars.BarButtonItem mnuFirmalar1;
        private DevExpress.XtraBars.BarButtonItem mnuKapat;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        /// <summary>
        /// A third grid; its columns repeat the outgoing grid's fields with a trailing 2, including
        /// envelope and status columns.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridGidenETS;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn colEFATURADURUM2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox3;
        private DevExpress.XtraGrid.Columns.GridColumn colTARIH2;
        private DevExpress.XtraGrid.Columns.GridColumn colFATNO2;
        private DevExpress.XtraGrid.Columns.GridColumn colEFATNO2;
        private DevExpress.XtraGrid.Columns.GridColumn colUNVANI2;
        private DevExpress.XtraGrid.Columns.GridColumn colVD2;
        private DevExpress.XtraGrid.Columns.GridColumn colVDNO2;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURATOPLAM2;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURAINDIRIM2;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURAKDV2;
        private DevExpress.XtraGrid.Columns.GridColumn colGENELTOPLAM2;
        private System.Windows.Forms.BindingSource bsGidenETS;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colFISTURID2;
        private DevExpress.XtraGrid.Columns.GridColumn colACIKLAMA2;
        private DevExpress.XtraGrid.Columns.GridColumn colFATID2;
        private DevExpress.XtraGrid.Columns.GridColumn colCARIID2;
        private DevExpress.XtraGrid.Columns.GridColumn colUUID2;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURANETTOPLAM2;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURADRES2;
        private DevExpress.XtraGrid.Columns.GridColumn colTEL2;
        private DevExpress.XtraGrid.Columns.GridColumn colFAX2;
        private DevExpress.XtraGrid.Columns.GridColumn colEMAIL2;
        private DevExpress.XtraGrid.Columns.GridColumn colEFATURAZARF2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox4;
        /// <summary>
        /// Two tab controls with four sheets each; their names differ in the last sheet (Yuklenmis
        /// in TabG, Gonderilmis1 in TabG1).
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl TabG;
        private DevExpress.XtraTab.XtraTabPage shtBekleyen;
        private DevExpress.XtraTab.XtraTabPage shtHazirlanmis;
        private DevExpress.XtraTab.XtraTabPage shtYuklenmis;
        private DevExpress.XtraTab.XtraTabPage shtOnaylanmis;
        private DevExpress.XtraTab.XtraTabControl TabG1;
        private DevExpress.XtraTab.XtraTabPage shtBekleyen1;
        private DevExpress.XtraTab.XtraTabPage shtHazirlanmis1;
        private DevExpress.XtraTab.XtraTabPage shtOnaylanmis1;
        private DevExpress.XtraTab.XtraTabPage shtGonderilmis1;
        /// <summary>
        /// The main grid and its columns; the columns mirror the fields of the invoice records,
        /// such as FATID, UUID and totals.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridGiden;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colEFATURADURUM;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn colTARIH;
        private DevExpress.XtraGrid.Columns.GridColumn colFATNO;
        private DevExpress.XtraGrid.Columns.GridColumn colEFATNO;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colUNVANI;
        private DevExpress.XtraGrid.Columns.GridColumn colVD;
        private DevExpress.XtraGrid.Columns.GridColumn colVDNO;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURATOPLAM;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURAINDIRIM;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURAKDV;
        private DevExpress.XtraGrid.Columns.GridColumn colGENELTOPLAM;
        private DevExpress.XtraGrid.Columns.GridColumn colFISTURID;
        private DevExpress.XtraGrid.Columns.GridColumn colACIKLAMA;
        private DevExpress.XtraGrid.Columns.GridColumn colFATID;
        private DevExpress.XtraGrid.Columns.GridColumn colCARIID;
        private DevExpress.XtraGrid.Columns.GridColumn colUUID;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURANETTOPLAM;
        private DevExpress.XtraGrid.Columns.GridColumn colFATURADRES;
        private DevExpress.XtraGrid.Columns.GridColumn colTEL1;
        private DevExpress.XtraGrid.Columns.GridColumn colFAX;
        private DevExpress.XtraGrid.Columns.GridColumn colEMAIL;
        private DevExpress.XtraGrid.Columns.GridColumn colEFATURAZARF;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox5;
        private DevExpress.XtraGrid.Columns.GridColumn colDATABASETUR;
        private DevExpress.XtraGrid.Columns.GridColumn gridDOVIZ;
        private DevExpress.XtraGrid.Columns.GridColumn colDOVIZ;
        private DevExpress.XtraBars.BarButtonItem mnuBirimler;
        private DevExpress.XtraBars.BarButtonItem mnuDovizler;
        private DevExpress.XtraBars.BarStaticItem mnuKritik;
        private DevExpress.XtraBars.BarButtonItem mnuLisans;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpLisans;
        public DevExpress.XtraBars.BarButtonItem mnuFirmaGuncel;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repSube;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridEFATTURU;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox6;
        /// <summary>
        /// Public branch picker; CreateXML adds the branch block to the XML only when its EditValue
        /// is not null.
        /// </summary>
        public DevExpress.XtraBars.BarEditItem mnuSube;
        private DevExpress.XtraBars.BarButtonItem mnuSAYACDBCon;
        /// <summary>
        /// Designer container for components that need disposal.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shows a progress message in the status bar and the wait form. DoEvents lets the form
        /// repaint while a long loop keeps the UI thread busy.
        /// </summary>
        void Bilgiver(string s)
        {
            mnuInfo.Caption = s;
            Utils.ShowWaitForm(s);
            Application.DoEvents();
        }
        #region Globals
        /// <summary>
        /// Each read builds a new context on Utils.OtelConStr and overwrites _db, so two reads give
        /// two separate contexts and _db holds only the latest one.
        /// </summary>
        public DBs db {
            get { 
                _db = new DBs();
                _db.Database.Connection.ConnectionString = Utils.OtelConStr;
                return _db;
            }
        }
        /// <summary>
        /// Context for the counter database on Utils.SayacConStr; CreateXML runs its raw counter
        /// SQL through it. A new context is made on each read, as with db.
        /// </summary>
        public DBs SayacDb
        {
            get
            {
                _SayacDb = new DBs();
                _SayacDb.Database.Connection.ConnectionString=Utils.SayacConStr;
                return _SayacDb;
            }
        }
        /// <summary>
        /// Starts null; nothing in this form assigns it.
        /// </summary>
        FKayitliFirmalar KayitliFirmalar = null;
        DBs _db = null;
        ETSDBs _etsDb = null;
        /// <summary>
        /// Context for the ETS database on Utils.EtsConStr, built new on each read. CreateXML uses
        /// it when Utils.isEtsV4 is true, and the setters below use it for negative ids.
        /// </summary>
        public ETSDBs etsDb {
            get {
                _etsDb = new ETSDBs();
                _etsDb.Database.Connection.ConnectionString = Utils.EtsConStr;
                return _etsDb;
            }
        }
        DBs _SayacDb = null;
        ETSv3Entities _etsV3 = null;

        /// <summary>
        /// A second ETS model on the same Utils.EtsConStr, used by CreateXML when Utils.isEtsV4 is
        /// false.
        /// </summary>
        public ETSv3Entities etsV3
        {
            get { 
                _etsV3 = new ETSv3Entities();
                _etsV3.Database.Connection.ConnectionString = Utils.EtsConStr;
                return _etsV3;
            }
        }
        /// <summary>
        /// Public and null at start; no code in this form sets it.
        /// </summary>
        public ETSDBs birimdoviz = null;
        String AppPath = Application.StartupPath.ToString();
        /// <summary>
        /// Ends with a backslash so file names can be appended by plain concatenation.
        /// </summary>
        String XMLPath = Application.StartupPath + "\\XML\\";
        #endregion

        /// <summary>
        /// Durum is a number pasted into the SQL text. A positive id also clears EFATURAZARF; the
        /// negative path leaves it alone. An id of 0 takes the negative path and targets FATID 0 in
        /// the ETS table.
        /// </summary>
        void SetEfaturaDurum(int FatId, int Durum)
        {
            if (FatId > 0)
            {
                db.Database.ExecuteSqlCommand("UPDATE VW_EFATURA SET EFATURADURUM = " + Durum.ToString() + ", EFATURAZARF = NULL WHERE FATID = " + FatId.ToString());
                return;
            }
            // Flips the sign so the id stored in WV_EFATURA_ALIS is matched: -15 becomes 15.
            FatId *= -1;
            etsDb.Database.ExecuteSqlCommand("UPDATE WV_EFATURA_ALIS SET EFATURADURUM = " + Durum.ToString() + " WHERE FATID = " + FatId.ToString());
        }

        /// <summary>
        /// The envelope number goes in as the {0} parameter rather than being pasted into the SQL;
        /// a null value is stored as an empty string.
        /// </summary>
        void SetEfaturaZarf(int FatId, String ZarfNo)
        {
            if (FatId > 0)
            {
                db.Database.ExecuteSqlCommand("UPDATE VW_EFATURA SET EFATURAZARF = {0} WHERE FATID = " + FatId.ToString(), ZarfNo ?? "");
                return;
            }
            FatId *= -1;
            etsDb.Database.ExecuteSqlCommand("UPDATE WV_EFATURA_ALIS SET EFATURAZARF = {0} WHERE FATID = " + FatId.ToString(), ZarfNo ?? "");
        }

        /// <summary>
        /// Same id-sign routing as the setters above; CreateXML calls this with a negated FATID so
        /// the new number lands in WV_EFATURA_ALIS.
        /// </summary>
        void SetEfaturaNo(int FatId, String FatNo)
        {
            if (FatId > 0)
            {
                db.Database.ExecuteSqlCommand("UPDATE VW_EFATURA SET EFATNO = {0} WHERE FATID = " + FatId.ToString(), FatNo ?? "");
                return;
            }
            FatId *= -1;
            etsDb.Database.ExecuteSqlCommand("UPDATE WV_EFATURA_ALIS SET EFATNO = {0} WHERE FATID = " + FatId.ToString(), FatNo ?? "");
        }

        public FMain()
        {
            // Must come first, since the lines below use controls it sets up.
            InitializeComponent();
            InitSkinGallery();
            PC.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            // Both ends of the date range start at today, so the first filter covers a single day.
            mnuBaslangic.EditValue = DateTime.Today;
            mnuBitis.EditValue = DateTime.Today;
            
        }
        void InitSkinGallery()
        {
        }

        /// <summary>
        /// Keeps the content tabs in step with the ribbon: the outgoing page shows tab 0 and the
        /// incoming page shows tab 1. Any other ribbon page leaves the current tab as it is. If the
        /// tabs in PC are reordered, these indexes must change with them.
        /// </summary>
        private void ribbon_SelectedPageChanged(object sender, EventArgs e)
        {
            if (ribbon.SelectedPage == pageGiden)
                PC.SelectedTabPageIndex = 0;
            else if (ribbon.SelectedPage == pageGelen)
                PC.SelectedTabPageIndex = 1;
        }
        
    }
}
