using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using AutoUpdaterDotNET;

namespace eFaturaPortal
{
	public partial class FMain : DevExpress.XtraBars.Ribbon.RibbonForm
	{
        /// <summary>
        /// Designer-generated layout; mnuOnayla, mnuGonder and mnuBeklet share one handler, which
        /// tells them apart by their integer Tag.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem3 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem27 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem28 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip25 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem29 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem4 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem30 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip26 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem31 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem26 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip27 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem32 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem27 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem5 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem33 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip28 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem34 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem28 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip29 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem35 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem29 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip30 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem36 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem30 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip31 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem37 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem31 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem6 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem38 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip32 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem39 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem32 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip33 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem40 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem33 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip34 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem41 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem34 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip35 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem42 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem35 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip36 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem43 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem36 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip37 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem44 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem37 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip38 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem45 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem38 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip39 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem46 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem39 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip40 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem47 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem40 = new DevExpress.Utils.ToolTipItem();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.mnuCikis = new DevExpress.XtraBars.BarButtonItem();
            this.iHelp = new DevExpress.XtraBars.BarButtonItem();
            this.iAbout = new DevExpress.XtraBars.BarButtonItem();
            this.mnuTarih = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.mnuBugun = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBuHafta = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBuAy = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBuYil = new DevExpress.XtraBars.BarButtonItem();
            this.mnuEFaturaBul = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFiltrele = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBaslangic = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.mnuBitis = new DevExpress.XtraBars.BarEditItem();
            this.mnuXMLYap = new DevExpress.XtraBars.BarButtonItem();
            this.mnuOnayla = new DevExpress.XtraBars.BarButtonItem();
            this.mnuGonder = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBeklet = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFirmalar = new DevExpress.XtraBars.BarButtonItem();
            this.mnuInfo = new DevExpress.XtraBars.BarStaticItem();
            this.mnuGenelBakim = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBakimV4 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBakimV3 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFatnoDuzelt = new DevExpress.XtraBars.BarButtonItem();
            this.mnuConfig = new DevExpress.XtraBars.BarButtonItem();
            this.mnuXMLAc = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFiltre2 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuDBCon = new DevExpress.XtraBars.BarButtonItem();
            this.mnuETSDBCon = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExcelGonder = new DevExpress.XtraBars.BarButtonItem();
            this.mnuPDFGonder = new DevExpress.XtraBars.BarButtonItem();
            this.mnuWebGonder = new DevExpress.XtraBars.BarButtonItem();
            this.mnuPrint = new DevExpress.XtraBars.BarButtonItem();
            this.mnuVideoHelp = new DevExpress.XtraBars.BarButtonItem();
            this.mnuSysFirma = new DevExpress.XtraBars.BarButtonItem();
            this.mnuSubeler = new DevExpress.XtraBars.BarButtonItem();
            this.mnuEFaturaNoSil = new DevExpress.XtraBars.BarButtonItem();
            this.mnuTarih1 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBaslangic1 = new DevExpress.XtraBars.BarEditItem();
            this.mnuBitis1 = new DevExpress.XtraBars.BarEditItem();
            this.mnuEFaturaBul1 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFiltrele1 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuXMLYap1 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuOnayla1 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuGonder1 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBeklet1 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFirmalar1 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuKapat = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBirimler = new DevExpress.XtraBars.BarButtonItem();
            this.mnuDovizler = new DevExpress.XtraBars.BarButtonItem();
            this.mnuKritik = new DevExpress.XtraBars.BarStaticItem();
            this.mnuLisans = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFirmaGuncel = new DevExpress.XtraBars.BarButtonItem();
            this.mnuSube = new DevExpress.XtraBars.BarEditItem();
            this.repSube = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mnuSAYACDBCon = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonImageCollectionLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.rpAraclar = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.rpArac = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgPrint = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgExport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pageGiden = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.fileRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.exitRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pageGelen = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pageServis = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgTanimlar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pageYardim = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.helpRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpLisans = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pageGidenETS = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.appMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.popupControlContainer2 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.buttonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.someLabelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.someLabelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.PC = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.TabG = new DevExpress.XtraTab.XtraTabControl();
            this.shtBekleyen = new DevExpress.XtraTab.XtraTabPage();
            this.shtHazirlanmis = new DevExpress.XtraTab.XtraTabPage();
            this.shtYuklenmis = new DevExpress.XtraTab.XtraTabPage();
            this.shtOnaylanmis = new DevExpress.XtraTab.XtraTabPage();
            this.gridGiden = new DevExpress.XtraGrid.GridControl();
            this.bsGiden = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEFATURADURUM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colTARIH = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATNO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEFATNO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.colUNVANI = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVDNO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURATOPLAM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURAINDIRIM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURAKDV = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGENELTOPLAM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFISTURID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colACIKLAMA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCARIID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUUID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURANETTOPLAM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURADRES = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTEL1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFAX = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEMAIL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEFATURAZARF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDATABASETUR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridDOVIZ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridEFATTURU = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox6 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemImageComboBox5 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.gridGelen = new DevExpress.XtraGrid.GridControl();
            this.bsGelen = new System.Windows.Forms.BindingSource(this.components);
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEFATURADURUM1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colTARIH1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATNO1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEFATNO1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUNVANI1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVD1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVDNO1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURATOPLAM1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURAINDIRIM1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURAKDV1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGENELTOPLAM1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFISTURID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colACIKLAMA1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCARIID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUUID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURANETTOPLAM1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURADRES1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTEL11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFAX1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEMAIL1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDOVIZ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.TabG1 = new DevExpress.XtraTab.XtraTabControl();
            this.shtBekleyen1 = new DevExpress.XtraTab.XtraTabPage();
            this.shtHazirlanmis1 = new DevExpress.XtraTab.XtraTabPage();
            this.shtOnaylanmis1 = new DevExpress.XtraTab.XtraTabPage();
            this.shtGonderilmis1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridGidenETS = new DevExpress.XtraGrid.GridControl();
            this.bsGidenETS = new System.Windows.Forms.BindingSource(this.components);
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemImageComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemHyperLinkEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.repositoryItemImageComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colEFATURADURUM2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTARIH2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATNO2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEFATNO2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUNVANI2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVD2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVDNO2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURATOPLAM2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURAINDIRIM2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURAKDV2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGENELTOPLAM2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFISTURID2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colACIKLAMA2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATID2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCARIID2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUUID2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURANETTOPLAM2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFATURADRES2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTEL2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFAX2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEMAIL2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEFATURAZARF2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.OD = new System.Windows.Forms.OpenFileDialog();
            this.SD = new System.Windows.Forms.SaveFileDialog();
            this.gridPopup = new DevExpress.XtraBars.PopupMenu(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSube)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollectionLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer2)).BeginInit();
            this.popupControlContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PC)).BeginInit();
            this.PC.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabG)).BeginInit();
            this.TabG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGiden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGiden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox5)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGelen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGelen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabG1)).BeginInit();
            this.TabG1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGidenETS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGidenETS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPopup)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.AllowMinimizeRibbon = false;
            this.ribbon.ApplicationButtonText = "Drasalor Bilişim";
            this.ribbon.ApplicationDocumentCaption = "e-Fatura XML Hazırlama Programı";
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Images = this.ribbonImageCollection;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.mnuCikis,
            this.iHelp,
            this.iAbout,
            this.mnuTarih,
            this.mnuEFaturaBul,
            this.mnuFiltrele,
            this.mnuBaslangic,
            this.mnuBitis,
            this.mnuXMLYap,
            this.mnuOnayla,
            this.mnuGonder,
            this.mnuBeklet,
            this.mnuFirmalar,
            this.mnuBugun,
            this.mnuBuAy,
            this.mnuBuYil,
            this.mnuBuHafta,
            this.mnuInfo,
            this.mnuGenelBakim,
            this.mnuBakimV4,
            this.mnuBakimV3,
            this.mnuFatnoDuzelt,
            this.mnuConfig,
            this.mnuXMLAc,
            this.mnuFiltre2,
            this.mnuDBCon,
            this.mnuETSDBCon,
            this.mnuExcelGonder,
            this.mnuPDFGonder,
            this.mnuWebGonder,
            this.mnuPrint,
            this.mnuVideoHelp,
            this.mnuSysFirma,
            this.mnuSubeler,
            this.mnuEFaturaNoSil,
            this.mnuTarih1,
            this.mnuBaslangic1,
            this.mnuBitis1,
            this.mnuEFaturaBul1,
            this.mnuFiltrele1,
            this.mnuXMLYap1,
            this.mnuOnayla1,
            this.mnuGonder1,
            this.mnuBeklet1,
            this.mnuFirmalar1,
            this.mnuKapat,
            this.mnuBirimler,
            this.mnuDovizler,
            this.mnuKritik,
            this.mnuLisans,
            this.mnuFirmaGuncel,
            this.mnuSube,
            this.mnuSAYACDBCon});
            this.ribbon.LargeImages = this.ribbonImageCollectionLarge;
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 122;
            this.ribbon.Name = "ribbon";
            this.ribbon.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.rpAraclar});
            this.ribbon.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
            this.ribbon.PageHeaderItemLinks.Add(this.iAbout);
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.pageGiden,
            this.pageGelen,
            this.pageServis,
            this.pageYardim,
            this.pageGidenETS});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1,
            this.repositoryItemDateEdit2,
            this.repositoryItemButtonEdit1,
            this.repositoryItemButtonEdit2,
            this.repositoryItemPopupContainerEdit1,
            this.repSube});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1100, 144);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ItemLinks.Add(this.mnuSube);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ApplicationButtonClick += new System.EventHandler(this.ribbon_ApplicationButtonClick);
            this.ribbon.SelectedPageChanged += new System.EventHandler(this.ribbon_SelectedPageChanged);
            // 
            // ribbonImageCollection
            // 
            this.ribbonImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonImageCollection.ImageStream")));
            this.ribbonImageCollection.Images.SetKeyName(0, "Ribbon_New_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(1, "Ribbon_Open_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(2, "Ribbon_Close_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(3, "Ribbon_Find_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(4, "Ribbon_Save_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(5, "Ribbon_SaveAs_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(6, "Ribbon_Exit_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(7, "Ribbon_Content_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(8, "Ribbon_Info_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(9, "Ribbon_Bold_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(10, "Ribbon_Italic_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(11, "Ribbon_Underline_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(12, "Ribbon_AlignLeft_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(13, "Ribbon_AlignCenter_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(14, "Ribbon_AlignRight_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(15, "1379939722_pdf.png");
            this.ribbonImageCollection.Images.SetKeyName(16, "1379939781_page_excel.png");
            this.ribbonImageCollection.Images.SetKeyName(17, "1379939856_internet_explorer.png");
            // 
            // mnuCikis
            // 
            this.mnuCikis.Caption = "Kapat";
            this.mnuCikis.Description = "Programı kapatmak için tıklayınız.";
            this.mnuCikis.Hint = "Programı kapatmak için tıklayınız.";
            this.mnuCikis.Id = 20;
            this.mnuCikis.ImageIndex = 6;
            this.mnuCikis.LargeImageIndex = 6;
            this.mnuCikis.Name = "mnuCikis";
            toolTipTitleItem1.Text = "Kapat";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Sistemden çıkış.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.mnuCikis.SuperTip = superToolTip1;
            this.mnuCikis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuCikis_ItemClick);
            // 
            // iHelp
            // 
            this.iHelp.Caption = "Yardım";
            this.iHelp.Description = "Yardım almak için tıklayınız.";
            this.iHelp.Hint = "Yardım almak için tıklayınız.";
            this.iHelp.Id = 22;
            this.iHelp.ImageIndex = 7;
            this.iHelp.LargeImageIndex = 7;
            this.iHelp.Name = "iHelp";
            this.iHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iHelp_ItemClick);
            // 
            // iAbout
            // 
            this.iAbout.Caption = "Hakkında";
            this.iAbout.Description = "Program hakkında...";
            this.iAbout.Hint = "Program hakkında...";
            this.iAbout.Id = 24;
            this.iAbout.ImageIndex = 8;
            this.iAbout.LargeImageIndex = 8;
            this.iAbout.Name = "iAbout";
            this.iAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAbout_ItemClick);
            // 
            // mnuTarih
            // 
            this.mnuTarih.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.mnuTarih.Caption = "Tarih";
            this.mnuTarih.DropDownControl = this.popupMenu1;
            this.mnuTarih.Id = 62;
            this.mnuTarih.LargeImageIndex = 26;
            this.mnuTarih.Name = "mnuTarih";
            this.mnuTarih.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem2.Text = "Tarih Aralığı";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Başlangıç ve bitiş tarihlerini alternatiflere göre hızlıca belirleyebilirsiniz.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.mnuTarih.SuperTip = superToolTip2;
            // 
            // popupMenu1
            // 
            this.popupMenu1.ItemLinks.Add(this.mnuBugun);
            this.popupMenu1.ItemLinks.Add(this.mnuBuHafta);
            this.popupMenu1.ItemLinks.Add(this.mnuBuAy);
            this.popupMenu1.ItemLinks.Add(this.mnuBuYil);
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbon;
            // 
            // mnuBugun
            // 
            this.mnuBugun.Caption = "Bugün";
            this.mnuBugun.Id = 73;
            this.mnuBugun.Name = "mnuBugun";
            this.mnuBugun.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuBugun_ItemClick);
            // 
            // mnuBuHafta
            // 
            this.mnuBuHafta.Caption = "Bu Hafta";
            this.mnuBuHafta.Id = 76;
            this.mnuBuHafta.Name = "mnuBuHafta";
            this.mnuBuHafta.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuBuHafta_ItemClick);
            // 
            // mnuBuAy
            // 
            this.mnuBuAy.Caption = "Bu Ay";
            this.mnuBuAy.Id = 74;
            this.mnuBuAy.Name = "mnuBuAy";
            this.mnuBuAy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuBuAy_ItemClick);
            // 
            // mnuBuYil
            // 
            this.mnuBuYil.Caption = "Bu Yıl";
            this.mnuBuYil.Id = 75;
            this.mnuBuYil.Name = "mnuBuYil";
            this.mnuBuYil.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuBuYil_ItemClick);
            // 
            // mnuEFaturaBul
            // 
            this.mnuEFaturaBul.Caption = "E-Faturaları &Belirle";
            this.mnuEFaturaBul.Id = 63;
            this.mnuEFaturaBul.LargeImageIndex = 9;
            this.mnuEFaturaBul.Name = "mnuEFaturaBul";
            this.mnuEFaturaBul.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem3.Text = "E-Fatura Belirleme";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Kayıtlı fatularalarınızdaki Vergi Dairesi Numarası ile e-fatura sistemine kayıtlı f" +
    "irmaların vd.no larını karşılaştırarak ilgili faturanın e-fatura olup olmadığını " +
    "otomatik olarak belirler.";
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = "İşlem tarih aralığındaki faturalara uygulacaktır.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            superToolTip3.Items.Add(toolTipSeparatorItem1);
            superToolTip3.Items.Add(toolTipTitleItem4);
            this.mnuEFaturaBul.SuperTip = superToolTip3;
            this.mnuEFaturaBul.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEFaturaBul_ItemClick);
            // 
            // mnuFiltrele
            // 
            this.mnuFiltrele.Caption = "&Filtrele";
            this.mnuFiltrele.Id = 64;
            this.mnuFiltrele.LargeImageIndex = 3;
            this.mnuFiltrele.Name = "mnuFiltrele";
            this.mnuFiltrele.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem5.Text = "Filtrele...";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Tarih aralığındaki giden e-faturaları listeyecektir.";
            superToolTip4.Items.Add(toolTipTitleItem5);
            superToolTip4.Items.Add(toolTipItem4);
            this.mnuFiltrele.SuperTip = superToolTip4;
            this.mnuFiltrele.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFiltrele_ItemClick);
            // 
            // mnuBaslangic
            // 
            this.mnuBaslangic.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.mnuBaslangic.Caption = "Başlangıç :";
            this.mnuBaslangic.Edit = this.repositoryItemDateEdit2;
            this.mnuBaslangic.Id = 66;
            this.mnuBaslangic.Name = "mnuBaslangic";
            toolTipTitleItem6.Text = "Başlangıç Tarihi";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Filtreme için başlangıç tarihi...";
            superToolTip5.Items.Add(toolTipTitleItem6);
            superToolTip5.Items.Add(toolTipItem5);
            this.mnuBaslangic.SuperTip = superToolTip5;
            this.mnuBaslangic.Width = 90;
            // 
            // repositoryItemDateEdit2
            // 
            this.repositoryItemDateEdit2.AutoHeight = false;
            this.repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            // 
            // mnuBitis
            // 
            this.mnuBitis.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.mnuBitis.Caption = "Bitiş :        ";
            this.mnuBitis.Edit = this.repositoryItemDateEdit2;
            this.mnuBitis.Id = 67;
            this.mnuBitis.Name = "mnuBitis";
            toolTipTitleItem7.Text = "Bitiş Tarihi...";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Filtreme için son tarihi...";
            superToolTip6.Items.Add(toolTipTitleItem7);
            superToolTip6.Items.Add(toolTipItem6);
            this.mnuBitis.SuperTip = superToolTip6;
            this.mnuBitis.Width = 90;
            // 
            // mnuXMLYap
            // 
            this.mnuXMLYap.Caption = "XML Dosyası Hazırla";
            this.mnuXMLYap.Id = 68;
            this.mnuXMLYap.LargeImageIndex = 18;
            this.mnuXMLYap.Name = "mnuXMLYap";
            this.mnuXMLYap.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem8.Text = "Xml Hazırla...";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Listede seçili olan e-faturalara mali mühür ile imza atıp Giden klasörüne zarf (zi" +
    "p dosyası) hazırlayacaktır.";
            toolTipTitleItem9.LeftIndent = 6;
            toolTipTitleItem9.Text = "Mali mührün sürücüleri kurulmuş ve bilgisayarınıza takılı olmalıdır.";
            superToolTip7.Items.Add(toolTipTitleItem8);
            superToolTip7.Items.Add(toolTipItem7);
            superToolTip7.Items.Add(toolTipSeparatorItem2);
            superToolTip7.Items.Add(toolTipTitleItem9);
            this.mnuXMLYap.SuperTip = superToolTip7;
            this.mnuXMLYap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuXMLYap_ItemClick);
            // 
            // mnuOnayla
            // 
            this.mnuOnayla.Caption = "Faturalar Yüklendi";
            this.mnuOnayla.Id = 69;
            this.mnuOnayla.LargeImageIndex = 17;
            this.mnuOnayla.Name = "mnuOnayla";
            this.mnuOnayla.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem10.Text = "Faturalar Yüklendi...";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = resources.GetString("toolTipItem8.Text");
            superToolTip8.Items.Add(toolTipTitleItem10);
            superToolTip8.Items.Add(toolTipItem8);
            this.mnuOnayla.SuperTip = superToolTip8;
            this.mnuOnayla.Tag = 3;
            this.mnuOnayla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOnayla_ItemClick);
            // 
            // mnuGonder
            // 
            this.mnuGonder.Caption = "Faturalar Gönderildi";
            this.mnuGonder.Id = 70;
            this.mnuGonder.LargeImageIndex = 19;
            this.mnuGonder.Name = "mnuGonder";
            this.mnuGonder.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem11.Text = "Faturalar Gönderildi...";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = resources.GetString("toolTipItem9.Text");
            superToolTip9.Items.Add(toolTipTitleItem11);
            superToolTip9.Items.Add(toolTipItem9);
            this.mnuGonder.SuperTip = superToolTip9;
            this.mnuGonder.Tag = 4;
            this.mnuGonder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOnayla_ItemClick);
            // 
            // mnuBeklet
            // 
            this.mnuBeklet.Caption = "Faturayı Beklemeye Al";
            this.mnuBeklet.Enabled = false;
            this.mnuBeklet.Id = 71;
            this.mnuBeklet.LargeImageIndex = 24;
            this.mnuBeklet.Name = "mnuBeklet";
            this.mnuBeklet.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem12.Text = "Beklemeye Alma...";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Seçili olan e-faturaların hiç işlem görmemiş ilk hali durumuna almak için buraya" +
    " tıklayabilirsiniz. Böylece \"Bekleyen\" sekmesinde görüntülenecekler.";
            superToolTip10.Items.Add(toolTipTitleItem12);
            superToolTip10.Items.Add(toolTipItem10);
            this.mnuBeklet.SuperTip = superToolTip10;
            this.mnuBeklet.Tag = 1;
            this.mnuBeklet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOnayla_ItemClick);
            // 
            // mnuFirmalar
            // 
            this.mnuFirmalar.Caption = "Kayıtlı Firmalar";
            this.mnuFirmalar.Id = 72;
            this.mnuFirmalar.LargeImageIndex = 10;
            this.mnuFirmalar.Name = "mnuFirmalar";
            this.mnuFirmalar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem13.Text = "Kayıtlı Firmalar";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = resources.GetString("toolTipItem11.Text");
            toolTipTitleItem14.LeftIndent = 6;
            toolTipTitleItem14.Text = "Fatulara e-fatura olup olmadıkları otomatik olarak buradaki kayıtlar üzerinden a" +
    "nlaşılmaktadır.";
            superToolTip11.Items.Add(toolTipTitleItem13);
            superToolTip11.Items.Add(toolTipItem11);
            superToolTip11.Items.Add(toolTipSeparatorItem3);
            superToolTip11.Items.Add(toolTipTitleItem14);
            this.mnuFirmalar.SuperTip = superToolTip11;
            this.mnuFirmalar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFirmalar_ItemClick);
            // 
            // mnuInfo
            // 
            this.mnuInfo.Id = 77;
            this.mnuInfo.Name = "mnuInfo";
            this.mnuInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            this.mnuInfo.Width = 350;
            // 
            // mnuGenelBakim
            // 
            this.mnuGenelBakim.Caption = "Genel Bakım";
            this.mnuGenelBakim.Id = 78;
            this.mnuGenelBakim.LargeImageIndex = 11;
            this.mnuGenelBakim.Name = "mnuGenelBakim";
            this.mnuGenelBakim.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem15.Text = "Genel Bakım";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Programın çalışması için ihtiyaç duyduğu veritabanı alt yapısını otomatik olarak" +
    " düzenletmek ve sorunsuz çalışmasını sağlamak için ilk kurulumdan hemen sonra mu" +
    "tlaka yapılmalıdır.";
            toolTipTitleItem16.LeftIndent = 6;
            toolTipTitleItem16.Text = "Sistemin versiyonunu otomatik olarak algılayacaktır...";
            superToolTip12.Items.Add(toolTipTitleItem15);
            superToolTip12.Items.Add(toolTipItem12);
            superToolTip12.Items.Add(toolTipTitleItem16);
            this.mnuGenelBakim.SuperTip = superToolTip12;
            this.mnuGenelBakim.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuGenelBakim_ItemClick);
            // 
            // mnuBakimV4
            // 
            this.mnuBakimV4.Caption = "v4 İçin Oluştur";
            this.mnuBakimV4.Id = 79;
            this.mnuBakimV4.LargeImageIndex = 12;
            this.mnuBakimV4.Name = "mnuBakimV4";
            this.mnuBakimV4.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem17.Text = "Versiyon 4 için Özel Bakım";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Genel bakım sistem versiyonunu otomatik algılayacaktır. Aksi durumda kullanabili" +
    "rsiniz.";
            superToolTip13.Items.Add(toolTipTitleItem17);
            superToolTip13.Items.Add(toolTipItem13);
            this.mnuBakimV4.SuperTip = superToolTip13;
            this.mnuBakimV4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuBakimV4_ItemClick);
            // 
            // mnuBakimV3
            // 
            this.mnuBakimV3.Caption = "v3 İçin Oluştur";
            this.mnuBakimV3.Id = 80;
            this.mnuBakimV3.LargeImageIndex = 13;
            this.mnuBakimV3.Name = "mnuBakimV3";
            this.mnuBakimV3.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem18.Text = "Versiyon 3 için Özel Bakım";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Genel bakım sistem versiyonunu otomatik algılayacaktır. Aksi durumda kullanabili" +
    "rsiniz.";
            superToolTip14.Items.Add(toolTipTitleItem18);
            superToolTip14.Items.Add(toolTipItem14);
            this.mnuBakimV3.SuperTip = superToolTip14;
            this.mnuBakimV3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuBakimV3_ItemClick);
            // 
            // mnuFatnoDuzelt
            // 
            this.mnuFatnoDuzelt.Caption = "E-Fatura No Düzelt";
            this.mnuFatnoDuzelt.Id = 81;
            this.mnuFatnoDuzelt.LargeImageIndex = 15;
            this.mnuFatnoDuzelt.Name = "mnuFatnoDuzelt";
            this.mnuFatnoDuzelt.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem19.Text = "E-Fatura No Düzelt";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "portal.efatura.gov.tr sistemindeki fatura numaraları ile burada fatura numara sır" +
    "asını eşitlemek için buraya tıklayabilirsiniz.";
            superToolTip15.Items.Add(toolTipTitleItem19);
            superToolTip15.Items.Add(toolTipItem15);
            this.mnuFatnoDuzelt.SuperTip = superToolTip15;
            this.mnuFatnoDuzelt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFatnoDuzelt_ItemClick);
            // 
            // mnuConfig
            // 
            this.mnuConfig.Caption = "Konfigrasyon Tablosu";
            this.mnuConfig.Id = 82;
            this.mnuConfig.LargeImageIndex = 16;
            this.mnuConfig.Name = "mnuConfig";
            this.mnuConfig.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem20.Text = "Konfigrasyon Tablosu";
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = "Sistem çalışma parametrelerini buradan ayarlayabilirsiniz.";
            superToolTip16.Items.Add(toolTipTitleItem20);
            superToolTip16.Items.Add(toolTipItem16);
            this.mnuConfig.SuperTip = superToolTip16;
            this.mnuConfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuConfig_ItemClick);
            // 
            // mnuXMLAc
            // 
            this.mnuXMLAc.Caption = "XML E-Fatura Al";
            this.mnuXMLAc.Id = 85;
            this.mnuXMLAc.LargeImageIndex = 25;
            this.mnuXMLAc.Name = "mnuXMLAc";
            this.mnuXMLAc.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem21.Text = "XML E-Fatura Al";
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "portal.efatura.gov.tr üzerinden size gönderilmiş faturaları indirip, buradan prog" +
    "ramınıza otomatik olarak ekleyebilirsiniz.";
            superToolTip17.Items.Add(toolTipTitleItem21);
            superToolTip17.Items.Add(toolTipItem17);
            this.mnuXMLAc.SuperTip = superToolTip17;
            this.mnuXMLAc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuXMLAc_ItemClick);
            // 
            // mnuFiltre2
            // 
            this.mnuFiltre2.Caption = "Filtrele";
            this.mnuFiltre2.Id = 86;
            this.mnuFiltre2.LargeImageIndex = 3;
            this.mnuFiltre2.Name = "mnuFiltre2";
            this.mnuFiltre2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem22.Text = "Filtrele...";
            toolTipItem18.LeftIndent = 6;
            toolTipItem18.Text = "Tarih aralığındaki gelen e-faturaları listeyecektir.";
            superToolTip18.Items.Add(toolTipTitleItem22);
            superToolTip18.Items.Add(toolTipItem18);
            this.mnuFiltre2.SuperTip = superToolTip18;
            this.mnuFiltre2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFiltre2_ItemClick);
            // 
            // mnuDBCon
            // 
            this.mnuDBCon.Caption = "Otel/Medisoft Veritabanı Bağlantısı";
            this.mnuDBCon.Id = 87;
            this.mnuDBCon.LargeImageIndex = 27;
            this.mnuDBCon.Name = "mnuDBCon";
            this.mnuDBCon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem23.Text = "Otel Veritabanı";
            toolTipItem19.LeftIndent = 6;
            toolTipItem19.Text = "Otel programınızın çalıştığı veritabanını belirlemek için buraya tıklayınız.";
            superToolTip19.Items.Add(toolTipTitleItem23);
            superToolTip19.Items.Add(toolTipItem19);
            this.mnuDBCon.SuperTip = superToolTip19;
            this.mnuDBCon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDBCon_ItemClick);
            // 
            // mnuETSDBCon
            // 
            this.mnuETSDBCon.Caption = "ETS Veritabanı Bağlantısı";
            this.mnuETSDBCon.Id = 88;
            this.mnuETSDBCon.LargeImageIndex = 28;
            this.mnuETSDBCon.Name = "mnuETSDBCon";
            this.mnuETSDBCon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem24.Text = "ETS Veritabanı";
            toolTipItem20.LeftIndent = 6;
            toolTipItem20.Text = "Muhasebe programınızın çalıştığı veritabanını belirlemek için buraya tıklayınız.";
            superToolTip20.Items.Add(toolTipTitleItem24);
            superToolTip20.Items.Add(toolTipItem20);
            this.mnuETSDBCon.SuperTip = superToolTip20;
            this.mnuETSDBCon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDBCon_ItemClick);
            // 
            // mnuExcelGonder
            // 
            this.mnuExcelGonder.Caption = "Excel\'e Gönder";
            this.mnuExcelGonder.Id = 89;
            this.mnuExcelGonder.ImageIndex = 16;
            this.mnuExcelGonder.Name = "mnuExcelGonder";
            this.mnuExcelGonder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuExcelGonder_ItemClick);
            // 
            // mnuPDFGonder
            // 
            this.mnuPDFGonder.Caption = "PDF Dosyası Olarak Kaydet";
            this.mnuPDFGonder.Id = 90;
            this.mnuPDFGonder.ImageIndex = 15;
            this.mnuPDFGonder.Name = "mnuPDFGonder";
            this.mnuPDFGonder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPDFGonder_ItemClick);
            // 
            // mnuWebGonder
            // 
            this.mnuWebGonder.Caption = "Web Sayfası Olarak Kaydet";
            this.mnuWebGonder.Id = 91;
            this.mnuWebGonder.ImageIndex = 17;
            this.mnuWebGonder.Name = "mnuWebGonder";
            this.mnuWebGonder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuWebGonder_ItemClick);
            // 
            // mnuPrint
            // 
            this.mnuPrint.Caption = "Yazdır";
            this.mnuPrint.Id = 92;
            this.mnuPrint.LargeImageIndex = 29;
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.mnuPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPrint_ItemClick);
            // 
            // mnuVideoHelp
            // 
            this.mnuVideoHelp.Caption = "Kullanım Videosu";
            this.mnuVideoHelp.Id = 93;
            this.mnuVideoHelp.LargeImageIndex = 30;
            this.mnuVideoHelp.Name = "mnuVideoHelp";
            this.mnuVideoHelp.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.mnuVideoHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuVideoHelp_ItemClick);
            // 
            // mnuSysFirma
            // 
            this.mnuSysFirma.Caption = "Zentator Firmaları Güncelle";
            this.mnuSysFirma.Id = 94;
            this.mnuSysFirma.LargeImageIndex = 31;
            this.mnuSysFirma.Name = "mnuSysFirma";
            this.mnuSysFirma.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.mnuSysFirma.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.mnuSysFirma.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuSysFirma_ItemClick);
            // 
            // mnuSubeler
            // 
            this.mnuSubeler.Caption = "Şubeler";
            this.mnuSubeler.Id = 95;
            this.mnuSubeler.LargeImageIndex = 32;
            this.mnuSubeler.Name = "mnuSubeler";
            this.mnuSubeler.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem25.Text = "Şubeler";
            toolTipItem21.LeftIndent = 6;
            toolTipItem21.Text = "Şubelerinizin bilgileri buradan tanımlayabilirsiniz.";
            superToolTip21.Items.Add(toolTipTitleItem25);
            superToolTip21.Items.Add(toolTipItem21);
            this.mnuSubeler.SuperTip = superToolTip21;
            this.mnuSubeler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuSubeler_ItemClick);
            // 
            // mnuEFaturaNoSil
            // 
            this.mnuEFaturaNoSil.Caption = "E-Fatura Numalarını Sil";
            this.mnuEFaturaNoSil.Id = 96;
            this.mnuEFaturaNoSil.Name = "mnuEFaturaNoSil";
            this.mnuEFaturaNoSil.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEFaturaNoSil_ItemClick);
            // 
            // mnuTarih1
            // 
            this.mnuTarih1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.mnuTarih1.Caption = "Tarih";
            this.mnuTarih1.DropDownControl = this.popupMenu1;
            this.mnuTarih1.Id = 97;
            this.mnuTarih1.LargeImageIndex = 26;
            this.mnuTarih1.Name = "mnuTarih1";
            this.mnuTarih1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem26.Text = "Tarih Aralığı";
            toolTipItem22.LeftIndent = 6;
            toolTipItem22.Text = "Başlangıç ve bitiş tarihlerini alternatiflere göre hızlıca belirleyebilirsiniz.";
            superToolTip22.Items.Add(toolTipTitleItem26);
            superToolTip22.Items.Add(toolTipItem22);
            this.mnuTarih1.SuperTip = superToolTip22;
            // 
            // mnuBaslangic1
            // 
            this.mnuBaslangic1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.mnuBaslangic1.Caption = "Başlangıç :";
            this.mnuBaslangic1.Edit = this.repositoryItemDateEdit2;
            this.mnuBaslangic1.Id = 98;
            this.mnuBaslangic1.Name = "mnuBaslangic1";
            toolTipTitleItem27.Text = "Başlangıç Tarihi";
            toolTipItem23.LeftIndent = 6;
            toolTipItem23.Text = "Filtreme için başlangıç tarihi...";
            superToolTip23.Items.Add(toolTipTitleItem27);
            superToolTip23.Items.Add(toolTipItem23);
            this.mnuBaslangic1.SuperTip = superToolTip23;
            this.mnuBaslangic1.Width = 90;
            // 
            // mnuBitis1
            // 
            this.mnuBitis1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.mnuBitis1.Caption = "Bitiş :        ";
            this.mnuBitis1.Edit = this.repositoryItemDateEdit2;
            this.mnuBitis1.Id = 99;
            this.mnuBitis1.Name = "mnuBitis1";
            toolTipTitleItem28.Text = "Bitiş Tarihi...";
            toolTipItem24.LeftIndent = 6;
            toolTipItem24.Text = "Filtreme için son tarihi...";
            superToolTip24.Items.Add(toolTipTitleItem28);
            superToolTip24.Items.Add(toolTipItem24);
            this.mnuBitis1.SuperTip = superToolTip24;
            this.mnuBitis1.Width = 90;
            // 
            // mnuEFaturaBul1
            // 
            this.mnuEFaturaBul1.Caption = "E-Faturaları &Belirle";
            this.mnuEFaturaBul1.Id = 100;
            this.mnuEFaturaBul1.LargeImageIndex = 9;
            this.mnuEFaturaBul1.Name = "mnuEFaturaBul1";
            toolTipTitleItem29.Text = "E-Fatura Belirleme";
            toolTipItem25.LeftIndent = 6;
            toolTipItem25.Text = "Kayıtlı fatularalarınızdaki Vergi Dairesi Numarası ile e-fatura sistemine kayıtlı f" +
    "irmaların vd.no larını karşılaştırarak ilgili faturanın e-fatura olup olmadığını " +
    "otomatik olarak belirler.";
            toolTipTitleItem30.LeftIndent = 6;
            toolTipTitleItem30.Text = "İşlem tarih aralığındaki faturalara uygulacaktır.";
            superToolTip25.Items.Add(toolTipTitleItem29);
            superToolTip25.Items.Add(toolTipItem25);
            superToolTip25.Items.Add(toolTipSeparatorItem4);
            superToolTip25.Items.Add(toolTipTitleItem30);
            this.mnuEFaturaBul1.SuperTip = superToolTip25;
            // 
            // mnuFiltrele1
            // 
            this.mnuFiltrele1.Caption = "&Filtrele";
            this.mnuFiltrele1.Id = 101;
            this.mnuFiltrele1.LargeImageIndex = 3;
            this.mnuFiltrele1.Name = "mnuFiltrele1";
            toolTipTitleItem31.Text = "Filtrele...";
            toolTipItem26.LeftIndent = 6;
            toolTipItem26.Text = "Tarih aralığındaki giden e-faturaları listeyecektir.";
            superToolTip26.Items.Add(toolTipTitleItem31);
            superToolTip26.Items.Add(toolTipItem26);
            this.mnuFiltrele1.SuperTip = superToolTip26;
            // 
            // mnuXMLYap1
            // 
            this.mnuXMLYap1.Caption = "XML Dosyası Hazırla";
            this.mnuXMLYap1.Id = 107;
            this.mnuXMLYap1.LargeImageIndex = 18;
            this.mnuXMLYap1.Name = "mnuXMLYap1";
            this.mnuXMLYap1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem32.Text = "XML Hazırla...";
            toolTipItem27.LeftIndent = 6;
            toolTipItem27.Text = "Listede seçili olan e-faturalara mali mühür ile imza atıp Giden klasörüne zarf (zi" +
    "p dosyası) hazırlayacaktır.";
            toolTipTitleItem33.LeftIndent = 6;
            toolTipTitleItem33.Text = "Mali mührün sürücüleri kurulmuş ve bilgisayarınıza takılı olmalıdır.";
            superToolTip27.Items.Add(toolTipTitleItem32);
            superToolTip27.Items.Add(toolTipItem27);
            superToolTip27.Items.Add(toolTipSeparatorItem5);
            superToolTip27.Items.Add(toolTipTitleItem33);
            this.mnuXMLYap1.SuperTip = superToolTip27;
            // 
            // mnuOnayla1
            // 
            this.mnuOnayla1.Caption = "Faturalar Yüklendi";
            this.mnuOnayla1.Id = 108;
            this.mnuOnayla1.LargeImageIndex = 17;
            this.mnuOnayla1.Name = "mnuOnayla1";
            this.mnuOnayla1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem34.Text = "Faturalar Yüklendi...\r\n";
            toolTipItem28.LeftIndent = 6;
            toolTipItem28.Text = resources.GetString("toolTipItem28.Text");
            superToolTip28.Items.Add(toolTipTitleItem34);
            superToolTip28.Items.Add(toolTipItem28);
            this.mnuOnayla1.SuperTip = superToolTip28;
            this.mnuOnayla1.Tag = 3;
            // 
            // mnuGonder1
            // 
            this.mnuGonder1.Caption = "Faturalar Gönderildi";
            this.mnuGonder1.Id = 109;
            this.mnuGonder1.LargeImageIndex = 19;
            this.mnuGonder1.Name = "mnuGonder1";
            this.mnuGonder1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem35.Text = "Faturalar Gönderildi...";
            toolTipItem29.LeftIndent = 6;
            toolTipItem29.Text = resources.GetString("toolTipItem29.Text");
            superToolTip29.Items.Add(toolTipTitleItem35);
            superToolTip29.Items.Add(toolTipItem29);
            this.mnuGonder1.SuperTip = superToolTip29;
            this.mnuGonder1.Tag = 4;
            // 
            // mnuBeklet1
            // 
            this.mnuBeklet1.Caption = "Faturaları Beklemeye Al";
            this.mnuBeklet1.Enabled = false;
            this.mnuBeklet1.Id = 110;
            this.mnuBeklet1.LargeImageIndex = 24;
            this.mnuBeklet1.Name = "mnuBeklet1";
            this.mnuBeklet1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem36.Text = "Beklemeye Alma...";
            toolTipItem30.LeftIndent = 6;
            toolTipItem30.Text = "Seçili olan e-faturaların hiç işlem görmemiş ilk hali durumuna almak için buraya" +
    " tıklayabilirsiniz. Böylece \"Bekleyen\" sekmesinde görüntülenecekler.";
            superToolTip30.Items.Add(toolTipTitleItem36);
            superToolTip30.Items.Add(toolTipItem30);
            this.mnuBeklet1.SuperTip = superToolTip30;
            this.mnuBeklet1.Tag = 1;
            // 
            // mnuFirmalar1
            // 
            this.mnuFirmalar1.Caption = "Kayıtlı Firmalar";
            this.mnuFirmalar1.Id = 111;
            this.mnuFirmalar1.LargeImageIndex = 10;
            this.mnuFirmalar1.Name = "mnuFirmalar1";
            this.mnuFirmalar1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem37.Text = "Kayıtlı Firmalar";
            toolTipItem31.LeftIndent = 6;
            toolTipItem31.Text = resources.GetString("toolTipItem31.Text");
            toolTipTitleItem38.LeftIndent = 6;
            toolTipTitleItem38.Text = "Fatulara e-fatura olup olmadıkları otomatik olarak buradaki kayıtlar üzerinden a" +
    "nlaşılmaktadır.";
            superToolTip31.Items.Add(toolTipTitleItem37);
            superToolTip31.Items.Add(toolTipItem31);
            superToolTip31.Items.Add(toolTipSeparatorItem6);
            superToolTip31.Items.Add(toolTipTitleItem38);
            this.mnuFirmalar1.SuperTip = superToolTip31;
            // 
            // mnuKapat
            // 
            this.mnuKapat.Caption = "Kapat";
            this.mnuKapat.Description = "Programı kapatmak için tıklayınız.";
            this.mnuKapat.Id = 112;
            this.mnuKapat.ImageIndex = 6;
            this.mnuKapat.LargeImageIndex = 6;
            this.mnuKapat.Name = "mnuKapat";
            toolTipTitleItem39.Text = "Kapat";
            toolTipItem32.LeftIndent = 6;
            toolTipItem32.Text = "Sistemden çıkış.";
            superToolTip32.Items.Add(toolTipTitleItem39);
            superToolTip32.Items.Add(toolTipItem32);
            this.mnuKapat.SuperTip = superToolTip32;
            this.mnuKapat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuKapat_ItemClick);
            // 
            // mnuBirimler
            // 
            this.mnuBirimler.Caption = "Stok Birim Cinsleri";
            this.mnuBirimler.Id = 113;
            this.mnuBirimler.LargeImageIndex = 33;
            this.mnuBirimler.Name = "mnuBirimler";
            this.mnuBirimler.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.mnuBirimler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuBirimler_ItemClick);
            // 
            // mnuDovizler
            // 
            this.mnuDovizler.Caption = "Döviz Tanımları";
            this.mnuDovizler.Id = 114;
            this.mnuDovizler.LargeImageIndex = 34;
            this.mnuDovizler.Name = "mnuDovizler";
            this.mnuDovizler.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.mnuDovizler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDovizler_ItemClick);
            // 
            // mnuKritik
            // 
            this.mnuKritik.Caption = "Demo Versiyon";
            this.mnuKritik.Id = 115;
            this.mnuKritik.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Red;
            this.mnuKritik.ItemAppearance.Normal.Options.UseForeColor = true;
            this.mnuKritik.Name = "mnuKritik";
            this.mnuKritik.TextAlignment = System.Drawing.StringAlignment.Near;
            this.mnuKritik.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // mnuLisans
            // 
            this.mnuLisans.Caption = "Lisans Bilgileri";
            this.mnuLisans.Id = 116;
            this.mnuLisans.Name = "mnuLisans";
            this.mnuLisans.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.mnuLisans.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuLisans_ItemClick);
            // 
            // mnuFirmaGuncel
            // 
            this.mnuFirmaGuncel.Id = 118;
            this.mnuFirmaGuncel.Name = "mnuFirmaGuncel";
            // 
            // mnuSube
            // 
            this.mnuSube.Caption = "Şube";
            this.mnuSube.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.mnuSube.Edit = this.repSube;
            this.mnuSube.Id = 119;
            this.mnuSube.Name = "mnuSube";
            this.mnuSube.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.mnuSube.Width = 200;
            this.mnuSube.EditValueChanged += new System.EventHandler(this.mnuSube_EditValueChanged);
            // 
            // repSube
            // 
            this.repSube.AutoHeight = false;
            this.repSube.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repSube.DisplayMember = "SUBEADI";
            this.repSube.Name = "repSube";
            this.repSube.NullText = "<Lütfen Şube Seçin>";
            this.repSube.ValueMember = "SUBEID";
            this.repSube.View = this.repositoryItemGridLookUpEdit1View;
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // mnuSAYACDBCon
            // 
            this.mnuSAYACDBCon.Caption = "Sayaç Veritabanı Bağlantısı";
            this.mnuSAYACDBCon.Id = 120;
            this.mnuSAYACDBCon.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("mnuSAYACDBCon.LargeGlyph")));
            this.mnuSAYACDBCon.Name = "mnuSAYACDBCon";
            this.mnuSAYACDBCon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.mnuSAYACDBCon.Tag = "";
            this.mnuSAYACDBCon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDBCon_ItemClick);
            // 
            // ribbonImageCollectionLarge
            // 
            this.ribbonImageCollectionLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.ribbonImageCollectionLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonImageCollectionLarge.ImageStream")));
            this.ribbonImageCollectionLarge.Images.SetKeyName(0, "Ribbon_New_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(1, "Ribbon_Open_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(2, "Ribbon_Close_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(3, "Ribbon_Find_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(4, "Ribbon_Save_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(5, "Ribbon_SaveAs_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(6, "Ribbon_Exit_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(7, "Ribbon_Content_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(8, "Ribbon_Info_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(9, "1378165204_Bank_account.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(10, "1378299459_Account_card.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(11, "1378299561_Cutter.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(12, "1378299612_Setup.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(13, "1378299702_Setup.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(14, "1378299751_Refresh_key.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(15, "1378299776_Refresh_key.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(16, "1378300161_Drive_Download.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(17, "1376508139_Www.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(18, "1376508246_XML.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(19, "1376508298_Export.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(20, "1376508394_Chinese_food.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(21, "1376508788_30.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(22, "1376570897_Setup.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(23, "1376570936_Loading_throbber.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(24, "1378164248_Time_machine.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(25, "1379016062_Import.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(26, "1379076928_Cash_register.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(27, "1379348937_Network_connection.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(28, "1379348979_Network_connection.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(29, "1379939947_Print.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(30, "1379941673_youtube.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(31, "1380110736_News_source.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(32, "1380647236_Space_station.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(33, "1387382778_Paper_airplane.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(34, "1387382700_Dollar_coin.png");
            // 
            // rpAraclar
            // 
            this.rpAraclar.Name = "rpAraclar";
            this.rpAraclar.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpArac});
            this.rpAraclar.Text = "Fatura Listesi";
            // 
            // rpArac
            // 
            this.rpArac.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgPrint,
            this.rpgExport});
            this.rpArac.Name = "rpArac";
            this.rpArac.Text = "   Araçlar   ";
            // 
            // rpgPrint
            // 
            this.rpgPrint.ItemLinks.Add(this.mnuPrint);
            this.rpgPrint.Name = "rpgPrint";
            this.rpgPrint.Text = "Yazdırma";
            // 
            // rpgExport
            // 
            this.rpgExport.ItemLinks.Add(this.mnuExcelGonder);
            this.rpgExport.ItemLinks.Add(this.mnuPDFGonder);
            this.rpgExport.ItemLinks.Add(this.mnuWebGonder);
            this.rpgExport.Name = "rpgExport";
            this.rpgExport.Text = "Dışa Aktar";
            // 
            // pageGiden
            // 
            this.pageGiden.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.fileRibbonPageGroup,
            this.exitRibbonPageGroup});
            this.pageGiden.Name = "pageGiden";
            this.pageGiden.Text = "Giden E-Fatura Listesi";
            // 
            // fileRibbonPageGroup
            // 
            this.fileRibbonPageGroup.ItemLinks.Add(this.mnuTarih);
            this.fileRibbonPageGroup.ItemLinks.Add(this.mnuBaslangic);
            this.fileRibbonPageGroup.ItemLinks.Add(this.mnuBitis);
            this.fileRibbonPageGroup.ItemLinks.Add(this.mnuEFaturaBul);
            this.fileRibbonPageGroup.ItemLinks.Add(this.mnuFiltrele);
            this.fileRibbonPageGroup.ItemLinks.Add(this.mnuXMLYap, true);
            this.fileRibbonPageGroup.ItemLinks.Add(this.mnuOnayla);
            this.fileRibbonPageGroup.ItemLinks.Add(this.mnuGonder);
            this.fileRibbonPageGroup.ItemLinks.Add(this.mnuBeklet, true);
            this.fileRibbonPageGroup.ItemLinks.Add(this.mnuFirmalar, true);
            this.fileRibbonPageGroup.Name = "fileRibbonPageGroup";
            this.fileRibbonPageGroup.Text = "Giden E-Fatura";
            // 
            // exitRibbonPageGroup
            // 
            this.exitRibbonPageGroup.ItemLinks.Add(this.mnuCikis);
            this.exitRibbonPageGroup.Name = "exitRibbonPageGroup";
            this.exitRibbonPageGroup.Text = "Çıkış";
            // 
            // pageGelen
            // 
            this.pageGelen.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup2,
            this.ribbonPageGroup3,
            this.ribbonPageGroup5});
            this.pageGelen.Name = "pageGelen";
            this.pageGelen.Text = "Gelen E-Fatura Listesi";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.mnuXMLAc);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "XML Dosya Oku";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.mnuTarih);
            this.ribbonPageGroup3.ItemLinks.Add(this.mnuBaslangic);
            this.ribbonPageGroup3.ItemLinks.Add(this.mnuBitis);
            this.ribbonPageGroup3.ItemLinks.Add(this.mnuFiltre2);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Gelen E-Fatura";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.mnuCikis);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.Text = "Çıkış";
            // 
            // pageServis
            // 
            this.pageServis.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup4,
            this.rpgTanimlar});
            this.pageServis.Name = "pageServis";
            this.pageServis.Text = "Servis";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.mnuGenelBakim);
            this.ribbonPageGroup1.ItemLinks.Add(this.mnuBakimV4);
            this.ribbonPageGroup1.ItemLinks.Add(this.mnuBakimV3);
            this.ribbonPageGroup1.ItemLinks.Add(this.mnuFatnoDuzelt);
            this.ribbonPageGroup1.ItemLinks.Add(this.mnuConfig);
            this.ribbonPageGroup1.ItemLinks.Add(this.mnuSysFirma, true);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Servis";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.mnuDBCon);
            this.ribbonPageGroup4.ItemLinks.Add(this.mnuETSDBCon);
            this.ribbonPageGroup4.ItemLinks.Add(this.mnuSAYACDBCon);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Veritabanı";
            // 
            // rpgTanimlar
            // 
            this.rpgTanimlar.ItemLinks.Add(this.mnuSubeler);
            this.rpgTanimlar.ItemLinks.Add(this.mnuBirimler);
            this.rpgTanimlar.ItemLinks.Add(this.mnuDovizler);
            this.rpgTanimlar.Name = "rpgTanimlar";
            this.rpgTanimlar.Text = "Tanımlar";
            // 
            // pageYardim
            // 
            this.pageYardim.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.helpRibbonPageGroup,
            this.rpLisans});
            this.pageYardim.Name = "pageYardim";
            this.pageYardim.Text = "Yardım";
            // 
            // helpRibbonPageGroup
            // 
            this.helpRibbonPageGroup.ItemLinks.Add(this.iHelp);
            this.helpRibbonPageGroup.ItemLinks.Add(this.iAbout);
            this.helpRibbonPageGroup.ItemLinks.Add(this.mnuVideoHelp, true);
            this.helpRibbonPageGroup.Name = "helpRibbonPageGroup";
            this.helpRibbonPageGroup.Text = "Yardım";
            // 
            // rpLisans
            // 
            this.rpLisans.ItemLinks.Add(this.mnuLisans);
            this.rpLisans.Name = "rpLisans";
            this.rpLisans.Text = "Lisans";
            // 
            // pageGidenETS
            // 
            this.pageGidenETS.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup6,
            this.ribbonPageGroup7});
            this.pageGidenETS.Name = "pageGidenETS";
            this.pageGidenETS.Text = "Giden ETS E-Fatura Listesi";
            this.pageGidenETS.Visible = false;
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.mnuTarih1);
            this.ribbonPageGroup6.ItemLinks.Add(this.mnuBaslangic1);
            this.ribbonPageGroup6.ItemLinks.Add(this.mnuBitis1);
            this.ribbonPageGroup6.ItemLinks.Add(this.mnuEFaturaBul1);
            this.ribbonPageGroup6.ItemLinks.Add(this.mnuFiltrele1);
            this.ribbonPageGroup6.ItemLinks.Add(this.mnuXMLYap1);
            this.ribbonPageGroup6.ItemLinks.Add(this.mnuOnayla1);
            this.ribbonPageGroup6.ItemLinks.Add(this.mnuGonder1);
            this.ribbonPageGroup6.ItemLinks.Add(this.mnuBeklet1);
            this.ribbonPageGroup6.ItemLinks.Add(this.mnuFirmalar1);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "Giden ETS E-Fatura Listesi";
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.ItemLinks.Add(this.mnuKapat);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.Text = "Çıkış";
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemButtonEdit2
            // 
            this.repositoryItemButtonEdit2.AutoHeight = false;
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.AutoHeight = false;
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.mnuInfo);
            this.ribbonStatusBar.ItemLinks.Add(this.mnuKritik);
            this.ribbonStatusBar.ItemLinks.Add(this.mnuFirmaGuncel);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 669);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1100, 31);
            // 
            // appMenu
            // 
            this.appMenu.BottomPaneControlContainer = this.popupControlContainer2;
            this.appMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuCikis)});
            this.appMenu.Name = "appMenu";
            this.appMenu.RightPaneControlContainer = this.popupControlContainer1;
            this.appMenu.ShowRightPane = true;
            this.appMenu.Popup += new System.EventHandler(this.appMenu_Popup);
            // 
            // popupControlContainer2
            // 
            this.popupControlContainer2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.popupControlContainer2.Appearance.Options.UseBackColor = true;
            this.popupControlContainer2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer2.Controls.Add(this.buttonEdit);
            this.popupControlContainer2.Location = new System.Drawing.Point(238, 289);
            this.popupControlContainer2.Name = "popupControlContainer2";
            this.popupControlContainer2.Ribbon = this.ribbon;
            this.popupControlContainer2.Size = new System.Drawing.Size(118, 28);
            this.popupControlContainer2.TabIndex = 3;
            this.popupControlContainer2.Visible = false;
            // 
            // buttonEdit
            // 
            this.buttonEdit.EditValue = "Some Text";
            this.buttonEdit.Location = new System.Drawing.Point(3, 5);
            this.buttonEdit.MenuManager = this.ribbon;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit.Size = new System.Drawing.Size(100, 20);
            this.buttonEdit.TabIndex = 0;
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.popupControlContainer1.Appearance.Options.UseBackColor = true;
            this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer1.Controls.Add(this.someLabelControl2);
            this.popupControlContainer1.Controls.Add(this.someLabelControl1);
            this.popupControlContainer1.Location = new System.Drawing.Point(111, 197);
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Ribbon = this.ribbon;
            this.popupControlContainer1.Size = new System.Drawing.Size(76, 70);
            this.popupControlContainer1.TabIndex = 2;
            this.popupControlContainer1.Visible = false;
            // 
            // someLabelControl2
            // 
            this.someLabelControl2.Location = new System.Drawing.Point(3, 57);
            this.someLabelControl2.Name = "someLabelControl2";
            this.someLabelControl2.Size = new System.Drawing.Size(49, 13);
            this.someLabelControl2.TabIndex = 0;
            this.someLabelControl2.Text = "Some Info";
            // 
            // someLabelControl1
            // 
            this.someLabelControl1.Location = new System.Drawing.Point(3, 3);
            this.someLabelControl1.Name = "someLabelControl1";
            this.someLabelControl1.Size = new System.Drawing.Size(49, 13);
            this.someLabelControl1.TabIndex = 0;
            this.someLabelControl1.Text = "Some Info";
            // 
            // PC
            // 
            this.PC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PC.Location = new System.Drawing.Point(0, 144);
            this.PC.Name = "PC";
            this.PC.SelectedTabPage = this.xtraTabPage1;
            this.PC.Size = new System.Drawing.Size(1100, 525);
            this.PC.TabIndex = 5;
            this.PC.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
            this.PC.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.PC_SelectedPageChanged);
            this.PC.TabIndexChanged += new System.EventHandler(this.PC_TabIndexChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.TabG);
            this.xtraTabPage1.Controls.Add(this.gridGiden);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(1094, 497);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // TabG
            // 
            this.TabG.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TabG.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.TabG.Images = this.ribbonImageCollectionLarge;
            this.TabG.Location = new System.Drawing.Point(0, 450);
            this.TabG.Name = "TabG";
            this.TabG.SelectedTabPage = this.shtBekleyen;
            this.TabG.Size = new System.Drawing.Size(1094, 47);
            this.TabG.TabIndex = 0;
            this.TabG.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.shtBekleyen,
            this.shtHazirlanmis,
            this.shtYuklenmis,
            this.shtOnaylanmis});
            this.TabG.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabG_SelectedPageChanged);
            this.TabG.Click += new System.EventHandler(this.TabG_Click);
            // 
            // shtBekleyen
            // 
            this.shtBekleyen.ImageIndex = 24;
            this.shtBekleyen.Name = "shtBekleyen";
            this.shtBekleyen.Size = new System.Drawing.Size(1088, 0);
            toolTipTitleItem40.Text = "Bekleyen e-faturlar";
            toolTipItem33.LeftIndent = 6;
            toolTipItem33.Text = "Henüz üzerinde hiç bir işlem yapılmamış faturaların listesi.";
            superToolTip33.Items.Add(toolTipTitleItem40);
            superToolTip33.Items.Add(toolTipItem33);
            this.shtBekleyen.SuperTip = superToolTip33;
            this.shtBekleyen.Text = "Bekleyen";
            // 
            // shtHazirlanmis
            // 
            this.shtHazirlanmis.ImageIndex = 18;
            this.shtHazirlanmis.Name = "shtHazirlanmis";
            this.shtHazirlanmis.Size = new System.Drawing.Size(1088, 0);
            toolTipTitleItem41.Text = "Hazırlanmış e-faturalar";
            toolTipItem34.LeftIndent = 6;
            toolTipItem34.Text = "Mali mühür ile imzalanmış portal.efatura.gov.tr sistemine yüklenmeyi bekleyen f" +
    "aturaların listesi.";
            superToolTip34.Items.Add(toolTipTitleItem41);
            superToolTip34.Items.Add(toolTipItem34);
            this.shtHazirlanmis.SuperTip = superToolTip34;
            this.shtHazirlanmis.Text = "Hazırlanmış";
            // 
            // shtYuklenmis
            // 
            this.shtYuklenmis.ImageIndex = 17;
            this.shtYuklenmis.Name = "shtYuklenmis";
            this.shtYuklenmis.Size = new System.Drawing.Size(1088, 0);
            toolTipTitleItem42.Text = "Onaylanmış e-faturalar";
            toolTipItem35.LeftIndent = 6;
            toolTipItem35.Text = "portal.efatura.gov.tr sistemine yüklenmiş ve henüz alıcılarına gönderilmemiş fatu" +
    "raların listesi.";
            superToolTip35.Items.Add(toolTipTitleItem42);
            superToolTip35.Items.Add(toolTipItem35);
            this.shtYuklenmis.SuperTip = superToolTip35;
            this.shtYuklenmis.Text = "Yüklenmiş";
            // 
            // shtOnaylanmis
            // 
            this.shtOnaylanmis.ImageIndex = 19;
            this.shtOnaylanmis.Name = "shtOnaylanmis";
            this.shtOnaylanmis.Size = new System.Drawing.Size(1088, 0);
            toolTipTitleItem43.Text = "Gönderilmiş e-faturalar";
            toolTipItem36.LeftIndent = 6;
            toolTipItem36.Text = "portal.efatura.gov.tr sistemi üzerinden tüm süreçleri tamamlanmış faturaların lis" +
    "tesi.";
            superToolTip36.Items.Add(toolTipTitleItem43);
            superToolTip36.Items.Add(toolTipItem36);
            this.shtOnaylanmis.SuperTip = superToolTip36;
            this.shtOnaylanmis.Text = "Gönderilmiş";
            // 
            // gridGiden
            // 
            this.gridGiden.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridGiden.DataSource = this.bsGiden;
            this.gridGiden.Location = new System.Drawing.Point(0, 0);
            this.gridGiden.MainView = this.gridView1;
            this.gridGiden.MenuManager = this.ribbon;
            this.gridGiden.Name = "gridGiden";
            this.gridGiden.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1,
            this.repositoryItemHyperLinkEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemImageComboBox5,
            this.repositoryItemImageComboBox6});
            this.gridGiden.Size = new System.Drawing.Size(1094, 451);
            this.gridGiden.TabIndex = 1;
            this.gridGiden.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridGiden.Enter += new System.EventHandler(this.gridGiden_Enter);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEFATURADURUM,
            this.colTARIH,
            this.colFATNO,
            this.colEFATNO,
            this.colUNVANI,
            this.colVD,
            this.colVDNO,
            this.colFATURATOPLAM,
            this.colFATURAINDIRIM,
            this.colFATURAKDV,
            this.colGENELTOPLAM,
            this.colFISTURID,
            this.colACIKLAMA,
            this.colFATID,
            this.colCARIID,
            this.colUUID,
            this.colFATURANETTOPLAM,
            this.colFATURADRES,
            this.colTEL1,
            this.colFAX,
            this.colEMAIL,
            this.colEFATURAZARF,
            this.colDATABASETUR,
            this.gridDOVIZ,
            this.gridEFATTURU});
            this.gridView1.GridControl = this.gridGiden;
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", this.colTARIH, ""),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", this.colFATURATOPLAM, "{0:#,##0.00}"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", this.colFATURAINDIRIM, "{0:#,##0.00}"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", this.colFATURAKDV, "{0:#,##0.00}"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", this.colGENELTOPLAM, "{0:#,##0.00}")});
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
            this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colEFATURADURUM
            // 
            this.colEFATURADURUM.Caption = "E-Fatura Durum";
            this.colEFATURADURUM.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colEFATURADURUM.FieldName = "EFATURADURUM";
            this.colEFATURADURUM.Name = "colEFATURADURUM";
            this.colEFATURADURUM.Width = 87;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Beklemede", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Hazırlanmış", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Onaylanmış", 3, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Gönderilmiş", 4, -1)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // colTARIH
            // 
            this.colTARIH.Caption = "Tarih";
            this.colTARIH.FieldName = "TARIH";
            this.colTARIH.Name = "colTARIH";
            this.colTARIH.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count)});
            this.colTARIH.Visible = true;
            this.colTARIH.VisibleIndex = 2;
            this.colTARIH.Width = 74;
            // 
            // colFATNO
            // 
            this.colFATNO.Caption = "Fat.No";
            this.colFATNO.FieldName = "FATNO";
            this.colFATNO.Name = "colFATNO";
            this.colFATNO.Visible = true;
            this.colFATNO.VisibleIndex = 3;
            this.colFATNO.Width = 92;
            // 
            // colEFATNO
            // 
            this.colEFATNO.Caption = "E-Fat.No";
            this.colEFATNO.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.colEFATNO.FieldName = "EFATNO";
            this.colEFATNO.Name = "colEFATNO";
            this.colEFATNO.Visible = true;
            this.colEFATNO.VisibleIndex = 4;
            this.colEFATNO.Width = 108;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            this.repositoryItemHyperLinkEdit1.DoubleClick += new System.EventHandler(this.repositoryItemHyperLinkEdit1_DoubleClick);
            // 
            // colUNVANI
            // 
            this.colUNVANI.Caption = "Ünvanı";
            this.colUNVANI.FieldName = "UNVANI";
            this.colUNVANI.Name = "colUNVANI";
            this.colUNVANI.Visible = true;
            this.colUNVANI.VisibleIndex = 5;
            this.colUNVANI.Width = 176;
            // 
            // colVD
            // 
            this.colVD.Caption = "V.D.";
            this.colVD.FieldName = "VD";
            this.colVD.Name = "colVD";
            this.colVD.Visible = true;
            this.colVD.VisibleIndex = 6;
            this.colVD.Width = 78;
            // 
            // colVDNO
            // 
            this.colVDNO.Caption = "V.D. No";
            this.colVDNO.FieldName = "VDNO";
            this.colVDNO.Name = "colVDNO";
            this.colVDNO.Visible = true;
            this.colVDNO.VisibleIndex = 7;
            this.colVDNO.Width = 88;
            // 
            // colFATURATOPLAM
            // 
            this.colFATURATOPLAM.Caption = "Toplam";
            this.colFATURATOPLAM.DisplayFormat.FormatString = "#,##0.00 ;-#,##0.00 ";
            this.colFATURATOPLAM.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFATURATOPLAM.FieldName = "FATURATOPLAM";
            this.colFATURATOPLAM.Name = "colFATURATOPLAM";
            this.colFATURATOPLAM.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FATURATOPLAM", "{0:#,##0.00}")});
            this.colFATURATOPLAM.Visible = true;
            this.colFATURATOPLAM.VisibleIndex = 8;
            this.colFATURATOPLAM.Width = 92;
            // 
            // colFATURAINDIRIM
            // 
            this.colFATURAINDIRIM.Caption = "İndirim";
            this.colFATURAINDIRIM.DisplayFormat.FormatString = "#,##0.00 ;-#,##0.00 ";
            this.colFATURAINDIRIM.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFATURAINDIRIM.FieldName = "FATURAINDIRIM";
            this.colFATURAINDIRIM.Name = "colFATURAINDIRIM";
            this.colFATURAINDIRIM.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FATURAINDIRIM", "{0:#,##0.00}")});
            this.colFATURAINDIRIM.Visible = true;
            this.colFATURAINDIRIM.VisibleIndex = 9;
            this.colFATURAINDIRIM.Width = 83;
            // 
            // colFATURAKDV
            // 
            this.colFATURAKDV.Caption = "Kdv";
            this.colFATURAKDV.DisplayFormat.FormatString = "#,##0.00 ;-#,##0.00 ";
            this.colFATURAKDV.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFATURAKDV.FieldName = "FATURAKDV";
            this.colFATURAKDV.Name = "colFATURAKDV";
            this.colFATURAKDV.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FATURAKDV", "{0:#,##0.00}")});
            this.colFATURAKDV.Visible = true;
            this.colFATURAKDV.VisibleIndex = 10;
            this.colFATURAKDV.Width = 76;
            // 
            // colGENELTOPLAM
            // 
            this.colGENELTOPLAM.Caption = "Genel Toplam";
            this.colGENELTOPLAM.DisplayFormat.FormatString = "#,##0.00 ;-#,##0.00 ";
            this.colGENELTOPLAM.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colGENELTOPLAM.FieldName = "GENELTOPLAM";
            this.colGENELTOPLAM.Name = "colGENELTOPLAM";
            this.colGENELTOPLAM.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "GENELTOPLAM", "{0:#,##0.00}")});
            this.colGENELTOPLAM.Visible = true;
            this.colGENELTOPLAM.VisibleIndex = 11;
            this.colGENELTOPLAM.Width = 92;
            // 
            // colFISTURID
            // 
            this.colFISTURID.FieldName = "FISTURID";
            this.colFISTURID.Name = "colFISTURID";
            // 
            // colACIKLAMA
            // 
            this.colACIKLAMA.FieldName = "ACIKLAMA";
            this.colACIKLAMA.Name = "colACIKLAMA";
            // 
            // colFATID
            // 
            this.colFATID.FieldName = "FATID";
            this.colFATID.Name = "colFATID";
            // 
            // colCARIID
            // 
            this.colCARIID.FieldName = "CARIID";
            this.colCARIID.Name = "colCARIID";
            // 
            // colUUID
            // 
            this.colUUID.FieldName = "UUID";
            this.colUUID.Name = "colUUID";
            // 
            // colFATURANETTOPLAM
            // 
            this.colFATURANETTOPLAM.FieldName = "FATURANETTOPLAM";
            this.colFATURANETTOPLAM.Name = "colFATURANETTOPLAM";
            // 
            // colFATURADRES
            // 
            this.colFATURADRES.FieldName = "FATURADRES";
            this.colFATURADRES.Name = "colFATURADRES";
            // 
            // colTEL1
            // 
            this.colTEL1.FieldName = "TEL1";
            this.colTEL1.Name = "colTEL1";
            // 
            // colFAX
            // 
            this.colFAX.FieldName = "FAX";
            this.colFAX.Name = "colFAX";
            // 
            // colEMAIL
            // 
            this.colEMAIL.FieldName = "EMAIL";
            this.colEMAIL.Name = "colEMAIL";
            // 
            // colEFATURAZARF
            // 
            this.colEFATURAZARF.Caption = "Zarf No";
            this.colEFATURAZARF.FieldName = "EFATURAZARF";
            this.colEFATURAZARF.Name = "colEFATURAZARF";
            // 
            // colDATABASETUR
            // 
            this.colDATABASETUR.Caption = "Türü";
            this.colDATABASETUR.FieldName = "DATABASETUR";
            this.colDATABASETUR.Name = "colDATABASETUR";
            this.colDATABASETUR.Visible = true;
            this.colDATABASETUR.VisibleIndex = 0;
            this.colDATABASETUR.Width = 40;
            // 
            // gridDOVIZ
            // 
            this.gridDOVIZ.Caption = "Döviz";
            this.gridDOVIZ.FieldName = "DOVIZ";
            this.gridDOVIZ.MaxWidth = 30;
            this.gridDOVIZ.Name = "gridDOVIZ";
            this.gridDOVIZ.Visible = true;
            this.gridDOVIZ.VisibleIndex = 12;
            this.gridDOVIZ.Width = 30;
            // 
            // gridEFATTURU
            // 
            this.gridEFATTURU.Caption = "Senaryo";
            this.gridEFATTURU.ColumnEdit = this.repositoryItemImageComboBox6;
            this.gridEFATTURU.FieldName = "EFATTURU";
            this.gridEFATTURU.Name = "gridEFATTURU";
            this.gridEFATTURU.Visible = true;
            this.gridEFATTURU.VisibleIndex = 1;
            this.gridEFATTURU.Width = 46;
            // 
            // repositoryItemImageComboBox6
            // 
            this.repositoryItemImageComboBox6.AutoHeight = false;
            this.repositoryItemImageComboBox6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox6.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Temel", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Ticari", 1, -1)});
            this.repositoryItemImageComboBox6.Name = "repositoryItemImageComboBox6";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemImageComboBox5
            // 
            this.repositoryItemImageComboBox5.AutoHeight = false;
            this.repositoryItemImageComboBox5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox5.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("A", "1", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("B", "2", -1)});
            this.repositoryItemImageComboBox5.Name = "repositoryItemImageComboBox5";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gridGelen);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(1094, 497);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // gridGelen
            // 
            this.gridGelen.DataSource = this.bsGelen;
            this.gridGelen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGelen.Location = new System.Drawing.Point(0, 0);
            this.gridGelen.MainView = this.gridView2;
            this.gridGelen.MenuManager = this.ribbon;
            this.gridGelen.Name = "gridGelen";
            this.gridGelen.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox2});
            this.gridGelen.Size = new System.Drawing.Size(1094, 497);
            this.gridGelen.TabIndex = 2;
            this.gridGelen.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // bsGelen
            // 
            this.bsGelen.DataSource = typeof(WV_EFATURA_ALIS);
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEFATURADURUM1,
            this.colTARIH1,
            this.colFATNO1,
            this.colEFATNO1,
            this.colUNVANI1,
            this.colVD1,
            this.colVDNO1,
            this.colFATURATOPLAM1,
            this.colFATURAINDIRIM1,
            this.colFATURAKDV1,
            this.colGENELTOPLAM1,
            this.colFISTURID1,
            this.colACIKLAMA1,
            this.colFATID1,
            this.colCARIID1,
            this.colUUID1,
            this.colFATURANETTOPLAM1,
            this.colFATURADRES1,
            this.colTEL11,
            this.colFAX1,
            this.colEMAIL1,
            this.colDOVIZ});
            this.gridView2.GridControl = this.gridGelen;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ShowAutoFilterRow = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.DoubleClick += new System.EventHandler(this.gridView2_DoubleClick);
            // 
            // colEFATURADURUM1
            // 
            this.colEFATURADURUM1.Caption = "E-Fatura Durum";
            this.colEFATURADURUM1.ColumnEdit = this.repositoryItemImageComboBox2;
            this.colEFATURADURUM1.FieldName = "EFATURADURUM";
            this.colEFATURADURUM1.Name = "colEFATURADURUM1";
            this.colEFATURADURUM1.Width = 83;
            // 
            // repositoryItemImageComboBox2
            // 
            this.repositoryItemImageComboBox2.AutoHeight = false;
            this.repositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox2.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Onaylanmış", ((byte)(1)), -1)});
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            // 
            // colTARIH1
            // 
            this.colTARIH1.Caption = "Tarih";
            this.colTARIH1.FieldName = "TARIH";
            this.colTARIH1.Name = "colTARIH1";
            this.colTARIH1.Visible = true;
            this.colTARIH1.VisibleIndex = 0;
            this.colTARIH1.Width = 67;
            // 
            // colFATNO1
            // 
            this.colFATNO1.Caption = "Fat No";
            this.colFATNO1.FieldName = "FATNO";
            this.colFATNO1.Name = "colFATNO1";
            this.colFATNO1.Visible = true;
            this.colFATNO1.VisibleIndex = 1;
            this.colFATNO1.Width = 101;
            // 
            // colEFATNO1
            // 
            this.colEFATNO1.Caption = "E-Fat No";
            this.colEFATNO1.FieldName = "EFATNO";
            this.colEFATNO1.Name = "colEFATNO1";
            this.colEFATNO1.Visible = true;
            this.colEFATNO1.VisibleIndex = 2;
            this.colEFATNO1.Width = 115;
            // 
            // colUNVANI1
            // 
            this.colUNVANI1.Caption = "Ünvanı";
            this.colUNVANI1.FieldName = "UNVANI";
            this.colUNVANI1.Name = "colUNVANI1";
            this.colUNVANI1.Visible = true;
            this.colUNVANI1.VisibleIndex = 3;
            this.colUNVANI1.Width = 168;
            // 
            // colVD1
            // 
            this.colVD1.Caption = "V.D.";
            this.colVD1.FieldName = "VD";
            this.colVD1.Name = "colVD1";
            this.colVD1.Visible = true;
            this.colVD1.VisibleIndex = 4;
            this.colVD1.Width = 87;
            // 
            // colVDNO1
            // 
            this.colVDNO1.Caption = "V.D. No";
            this.colVDNO1.FieldName = "VDNO";
            this.colVDNO1.Name = "colVDNO1";
            this.colVDNO1.Visible = true;
            this.colVDNO1.VisibleIndex = 5;
            this.colVDNO1.Width = 87;
            // 
            // colFATURATOPLAM1
            // 
            this.colFATURATOPLAM1.Caption = "Toplam";
            this.colFATURATOPLAM1.DisplayFormat.FormatString = "#,##0.00 ;-#,##0.00 ";
            this.colFATURATOPLAM1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFATURATOPLAM1.FieldName = "FATURATOPLAM";
            this.colFATURATOPLAM1.Name = "colFATURATOPLAM1";
            this.colFATURATOPLAM1.Visible = true;
            this.colFATURATOPLAM1.VisibleIndex = 6;
            this.colFATURATOPLAM1.Width = 87;
            // 
            // colFATURAINDIRIM1
            // 
            this.colFATURAINDIRIM1.Caption = "İndirim";
            this.colFATURAINDIRIM1.DisplayFormat.FormatString = "#,##0.00 ;-#,##0.00 ";
            this.colFATURAINDIRIM1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFATURAINDIRIM1.FieldName = "FATURAINDIRIM";
            this.colFATURAINDIRIM1.Name = "colFATURAINDIRIM1";
            this.colFATURAINDIRIM1.Visible = true;
            this.colFATURAINDIRIM1.VisibleIndex = 7;
            this.colFATURAINDIRIM1.Width = 87;
            // 
            // colFATURAKDV1
            // 
            this.colFATURAKDV1.Caption = "Kdv";
            this.colFATURAKDV1.DisplayFormat.FormatString = "#,##0.00 ;-#,##0.00 ";
            this.colFATURAKDV1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFATURAKDV1.FieldName = "FATURAKDV";
            this.colFATURAKDV1.Name = "colFATURAKDV1";
            this.colFATURAKDV1.Visible = true;
            this.colFATURAKDV1.VisibleIndex = 8;
            this.colFATURAKDV1.Width = 104;
            // 
            // colGENELTOPLAM1
            // 
            this.colGENELTOPLAM1.Caption = "G.Toplam";
            this.colGENELTOPLAM1.DisplayFormat.FormatString = "#,##0.00 ;-#,##0.00 ";
            this.colGENELTOPLAM1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colGENELTOPLAM1.FieldName = "GENELTOPLAM";
            this.colGENELTOPLAM1.Name = "colGENELTOPLAM1";
            this.colGENELTOPLAM1.Visible = true;
            this.colGENELTOPLAM1.VisibleIndex = 9;
            this.colGENELTOPLAM1.Width = 90;
            // 
            // colFISTURID1
            // 
            this.colFISTURID1.FieldName = "FISTURID";
            this.colFISTURID1.Name = "colFISTURID1";
            // 
            // colACIKLAMA1
            // 
            this.colACIKLAMA1.FieldName = "ACIKLAMA";
            this.colACIKLAMA1.Name = "colACIKLAMA1";
            // 
            // colFATID1
            // 
            this.colFATID1.FieldName = "FATID";
            this.colFATID1.Name = "colFATID1";
            // 
            // colCARIID1
            // 
            this.colCARIID1.FieldName = "CARIID";
            this.colCARIID1.Name = "colCARIID1";
            // 
            // colUUID1
            // 
            this.colUUID1.FieldName = "UUID";
            this.colUUID1.Name = "colUUID1";
            // 
            // colFATURANETTOPLAM1
            // 
            this.colFATURANETTOPLAM1.FieldName = "FATURANETTOPLAM";
            this.colFATURANETTOPLAM1.Name = "colFATURANETTOPLAM1";
            // 
            // colFATURADRES1
            // 
            this.colFATURADRES1.FieldName = "FATURADRES";
            this.colFATURADRES1.Name = "colFATURADRES1";
            // 
            // colTEL11
            // 
            this.colTEL11.FieldName = "TEL1";
            this.colTEL11.Name = "colTEL11";
            // 
            // colFAX1
            // 
            this.colFAX1.FieldName = "FAX";
            this.colFAX1.Name = "colFAX1";
            // 
            // colEMAIL1
            // 
            this.colEMAIL1.FieldName = "EMAIL";
            this.colEMAIL1.Name = "colEMAIL1";
            // 
            // colDOVIZ
            // 
            this.colDOVIZ.Caption = "Döviz";
            this.colDOVIZ.FieldName = "DOVIZ";
            this.colDOVIZ.MaxWidth = 30;
            this.colDOVIZ.Name = "colDOVIZ";
            this.colDOVIZ.Visible = true;
            this.colDOVIZ.VisibleIndex = 10;
            this.colDOVIZ.Width = 30;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.TabG1);
            this.xtraTabPage3.Controls.Add(this.gridGidenETS);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(1094, 497);
            this.xtraTabPage3.Text = "xtraTabPage3";
            // 
            // TabG1
            // 
            this.TabG1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TabG1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.TabG1.Images = this.ribbonImageCollectionLarge;
            this.TabG1.Location = new System.Drawing.Point(0, 450);
            this.TabG1.Name = "TabG1";
            this.TabG1.SelectedTabPage = this.shtBekleyen1;
            this.TabG1.Size = new System.Drawing.Size(1094, 47);
            this.TabG1.TabIndex = 3;
            this.TabG1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.shtBekleyen1,
            this.shtHazirlanmis1,
            this.shtOnaylanmis1,
            this.shtGonderilmis1});
            // 
            // shtBekleyen1
            // 
            this.shtBekleyen1.ImageIndex = 24;
            this.shtBekleyen1.Name = "shtBekleyen1";
            this.shtBekleyen1.Size = new System.Drawing.Size(1088, 0);
            toolTipTitleItem44.Text = "Bekleyen e-faturlar";
            toolTipItem37.LeftIndent = 6;
            toolTipItem37.Text = "Henüz üzerinde hiç bir işlem yapılmamış faturaların listesi.";
            superToolTip37.Items.Add(toolTipTitleItem44);
            superToolTip37.Items.Add(toolTipItem37);
            this.shtBekleyen1.SuperTip = superToolTip37;
            this.shtBekleyen1.Text = "Bekleyen";
            // 
            // shtHazirlanmis1
            // 
            this.shtHazirlanmis1.ImageIndex = 18;
            this.shtHazirlanmis1.Name = "shtHazirlanmis1";
            this.shtHazirlanmis1.Size = new System.Drawing.Size(1088, 0);
            toolTipTitleItem45.Text = "Hazırlanmış e-faturalar";
            toolTipItem38.LeftIndent = 6;
            toolTipItem38.Text = "Mali mühür ile imzalanmış portal.efatura.gov.tr sistemine yüklenmeyi bekleyen f" +
    "aturaların listesi.";
            superToolTip38.Items.Add(toolTipTitleItem45);
            superToolTip38.Items.Add(toolTipItem38);
            this.shtHazirlanmis1.SuperTip = superToolTip38;
            this.shtHazirlanmis1.Text = "Hazırlanmış";
            // 
            // shtOnaylanmis1
            // 
            this.shtOnaylanmis1.ImageIndex = 17;
            this.shtOnaylanmis1.Name = "shtOnaylanmis1";
            this.shtOnaylanmis1.Size = new System.Drawing.Size(1088, 0);
            toolTipTitleItem46.Text = "Onaylanmış e-faturalar";
            toolTipItem39.LeftIndent = 6;
            toolTipItem39.Text = "portal.efatura.gov.tr sistemine yüklenmiş ve henüz alıcılarına gönderilmemiş fatu" +
    "raların listesi.";
            superToolTip39.Items.Add(toolTipTitleItem46);
            superToolTip39.Items.Add(toolTipItem39);
            this.shtOnaylanmis1.SuperTip = superToolTip39;
            this.shtOnaylanmis1.Text = "Yüklenmiş";
            // 
            // shtGonderilmis1
            // 
            this.shtGonderilmis1.ImageIndex = 19;
            this.shtGonderilmis1.Name = "shtGonderilmis1";
            this.shtGonderilmis1.Size = new System.Drawing.Size(1088, 0);
            toolTipTitleItem47.Text = "Gönderilmiş e-faturalar";
            toolTipItem40.LeftIndent = 6;
            toolTipItem40.Text = "portal.efatura.gov.tr sistemi üzerinden tüm süreçleri tamamlanmış faturaların lis" +
    "tesi.";
            superToolTip40.Items.Add(toolTipTitleItem47);
            superToolTip40.Items.Add(toolTipItem40);
            this.shtGonderilmis1.SuperTip = superToolTip40;
            this.shtGonderilmis1.Text = "Gönderilmiş";
            // 
            // gridGidenETS
            // 
            this.gridGidenETS.DataSource = this.bsGidenETS;
            this.gridGidenETS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGidenETS.Location = new System.Drawing.Point(0, 0);
            this.gridGidenETS.MainView = this.gridView3;
            this.gridGidenETS.MenuManager = this.ribbon;
            this.gridGidenETS.Name = "gridGidenETS";
            this.gridGidenETS.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox3,
            this.repositoryItemHyperLinkEdit2,
            this.repositoryItemImageComboBox4});
            this.gridGidenETS.Size = new System.Drawing.Size(1094, 497);
            this.gridGidenETS.TabIndex = 0;
            this.gridGidenETS.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView3});
            this.gridGidenETS.Enter += new System.EventHandler(this.gridGidenETS_Enter);
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEFATURADURUM2,
            this.colTARIH2,
            this.colFATNO2,
            this.colEFATNO2,
            this.colUNVANI2,
            this.colVD2,
            this.colVDNO2,
            this.colFATURATOPLAM2,
            this.colFATURAINDIRIM2,
            this.colFATURAKDV2,
            this.colGENELTOPLAM2,
            this.colFISTURID2,
            this.colACIKLAMA2,
            this.colFATID2,
            this.colCARIID2,
            this.colUUID2,
            this.colFATURANETTOPLAM2,
            this.colFATURADRES2,
            this.colTEL2,
            this.colFAX2,
            this.colEMAIL2,
            this.colEFATURAZARF2});
            this.gridView3.GridControl = this.gridGidenETS;
            this.gridView3.Name = "gridView3";
            // 
            // repositoryItemImageComboBox3
            // 
            this.repositoryItemImageComboBox3.AutoHeight = false;
            this.repositoryItemImageComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox3.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Beklemede", ((byte)(1)), -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Hazırlandı", ((byte)(2)), -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Yüklendi", ((byte)(3)), -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Gönderildi", ((byte)(4)), -1)});
            this.repositoryItemImageComboBox3.Name = "repositoryItemImageComboBox3";
            // 
            // repositoryItemHyperLinkEdit2
            // 
            this.repositoryItemHyperLinkEdit2.AutoHeight = false;
            this.repositoryItemHyperLinkEdit2.Name = "repositoryItemHyperLinkEdit2";
            // 
            // repositoryItemImageComboBox4
            // 
            this.repositoryItemImageComboBox4.AutoHeight = false;
            this.repositoryItemImageComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox4.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("1", "Beklemede", -1)});
            this.repositoryItemImageComboBox4.Name = "repositoryItemImageComboBox4";
            // 
            // colEFATURADURUM2
            // 
            this.colEFATURADURUM2.Caption = "E-Fatura Durum";
            this.colEFATURADURUM2.ColumnEdit = this.repositoryItemImageComboBox3;
            this.colEFATURADURUM2.FieldName = "EFATURADURUM";
            this.colEFATURADURUM2.Name = "colEFATURADURUM2";
            this.colEFATURADURUM2.Visible = true;
            this.colEFATURADURUM2.VisibleIndex = 0;
            this.colEFATURADURUM2.Width = 97;
            // 
            // colTARIH2
            // 
            this.colTARIH2.Caption = "Tarih";
            this.colTARIH2.FieldName = "TARIH";
            this.colTARIH2.Name = "colTARIH2";
            this.colTARIH2.Visible = true;
            this.colTARIH2.VisibleIndex = 1;
            // 
            // colFATNO2
            // 
            this.colFATNO2.Caption = "Fat. No";
            this.colFATNO2.FieldName = "FATNO";
            this.colFATNO2.Name = "colFATNO2";
            this.colFATNO2.Visible = true;
            this.colFATNO2.VisibleIndex = 2;
            // 
            // colEFATNO2
            // 
            this.colEFATNO2.Caption = "E-Fat. No";
            this.colEFATNO2.ColumnEdit = this.repositoryItemHyperLinkEdit2;
            this.colEFATNO2.FieldName = "EFATNO";
            this.colEFATNO2.Name = "colEFATNO2";
            this.colEFATNO2.Visible = true;
            this.colEFATNO2.VisibleIndex = 3;
            // 
            // colUNVANI2
            // 
            this.colUNVANI2.Caption = "Ünvanı";
            this.colUNVANI2.FieldName = "UNVANI";
            this.colUNVANI2.Name = "colUNVANI2";
            this.colUNVANI2.Visible = true;
            this.colUNVANI2.VisibleIndex = 4;
            // 
            // colVD2
            // 
            this.colVD2.Caption = "V.D.";
            this.colVD2.FieldName = "VD";
            this.colVD2.Name = "colVD2";
            this.colVD2.Visible = true;
            this.colVD2.VisibleIndex = 5;
            // 
            // colVDNO2
            // 
            this.colVDNO2.Caption = "V.D. No";
            this.colVDNO2.FieldName = "VDNO";
            this.colVDNO2.Name = "colVDNO2";
            this.colVDNO2.Visible = true;
            this.colVDNO2.VisibleIndex = 6;
            // 
            // colFATURATOPLAM2
            // 
            this.colFATURATOPLAM2.Caption = "Toplam";
            this.colFATURATOPLAM2.DisplayFormat.FormatString = "#,##0.00;-#,##0.00";
            this.colFATURATOPLAM2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFATURATOPLAM2.FieldName = "FATURATOPLAM";
            this.colFATURATOPLAM2.Name = "colFATURATOPLAM2";
            this.colFATURATOPLAM2.Visible = true;
            this.colFATURATOPLAM2.VisibleIndex = 7;
            // 
            // colFATURAINDIRIM2
            // 
            this.colFATURAINDIRIM2.Caption = "İndirim";
            this.colFATURAINDIRIM2.DisplayFormat.FormatString = "#,##0.00;-#,##0.00";
            this.colFATURAINDIRIM2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFATURAINDIRIM2.FieldName = "FATURAINDIRIM";
            this.colFATURAINDIRIM2.Name = "colFATURAINDIRIM2";
            this.colFATURAINDIRIM2.Visible = true;
            this.colFATURAINDIRIM2.VisibleIndex = 8;
            // 
            // colFATURAKDV2
            // 
            this.colFATURAKDV2.Caption = "Kdv";
            this.colFATURAKDV2.DisplayFormat.FormatString = "#,##0.00;-#,##0.00";
            this.colFATURAKDV2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFATURAKDV2.FieldName = "FATURAKDV";
            this.colFATURAKDV2.Name = "colFATURAKDV2";
            this.colFATURAKDV2.Visible = true;
            this.colFATURAKDV2.VisibleIndex = 9;
            // 
            // colGENELTOPLAM2
            // 
            this.colGENELTOPLAM2.Caption = "Genel Toplam";
            this.colGENELTOPLAM2.DisplayFormat.FormatString = "#,##0.00;-#,##0.00";
            this.colGENELTOPLAM2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colGENELTOPLAM2.FieldName = "GENELTOPLAM";
            this.colGENELTOPLAM2.Name = "colGENELTOPLAM2";
            this.colGENELTOPLAM2.Visible = true;
            this.colGENELTOPLAM2.VisibleIndex = 10;
            // 
            // colFISTURID2
            // 
            this.colFISTURID2.Name = "colFISTURID2";
            // 
            // colACIKLAMA2
            // 
            this.colACIKLAMA2.Name = "colACIKLAMA2";
            // 
            // colFATID2
            // 
            this.colFATID2.FieldName = "FATID";
            this.colFATID2.Name = "colFATID2";
            // 
            // colCARIID2
            // 
            this.colCARIID2.Name = "colCARIID2";
            // 
            // colUUID2
            // 
            this.colUUID2.Name = "colUUID2";
            // 
            // colFATURANETTOPLAM2
            // 
            this.colFATURANETTOPLAM2.Name = "colFATURANETTOPLAM2";
            // 
            // colFATURADRES2
            // 
            this.colFATURADRES2.Name = "colFATURADRES2";
            // 
            // colTEL2
            // 
            this.colTEL2.Name = "colTEL2";
            // 
            // colFAX2
            // 
            this.colFAX2.Name = "colFAX2";
            // 
            // colEMAIL2
            // 
            this.colEMAIL2.Name = "colEMAIL2";
            // 
            // colEFATURAZARF2
            // 
            this.colEFATURAZARF2.Name = "colEFATURAZARF2";
            // 
            // OD
            // 
            this.OD.DefaultExt = "xml";
            this.OD.Title = "XML Dosyası Aç";
            // 
            // gridPopup
            // 
            this.gridPopup.ItemLinks.Add(this.mnuEFaturaNoSil);
            this.gridPopup.Name = "gridPopup";
            this.gridPopup.Ribbon = this.ribbon;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // FMain
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.PC);
            this.Controls.Add(this.popupControlContainer1);
            this.Controls.Add(this.popupControlContainer2);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FMain";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "Zentator e-Fatura Portal";
            this.Deactivate += new System.EventHandler(this.FMain_Deactivate);
            this.Load += new System.EventHandler(this.FMain_Load);
            this.Shown += new System.EventHandler(this.FMain_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSube)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollectionLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer2)).EndInit();
            this.popupControlContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            this.popupControlContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PC)).EndInit();
            this.PC.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TabG)).EndInit();
            this.TabG.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGiden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGiden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox5)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGelen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGelen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TabG1)).EndInit();
            this.TabG1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGidenETS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGidenETS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPopup)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
