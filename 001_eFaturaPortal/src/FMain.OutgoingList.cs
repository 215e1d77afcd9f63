/*
 * Loads outgoing e-invoice rows for a date range and status into the bsGiden binding source when
 * the filter menu item is clicked. It always queries WV_EFATURA_ALIS through etsDb. Depending on
 * the Utils mode flags and on whether the ETS and hotel connection strings differ, it may also
 * query VW_EFATURA through db. Both results are projected into one row shape, with ETS rows placed
 * before VW_EFATURA rows. The selected tab page picks the status, a wait form and status text
 * frame the load, and errors end in a message box.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Data.Entity;
using System.Linq;
using System.Net.Configuration;
using System.Net.Mail;
using System.Linq.Expressions;

namespace eFaturaPortal
{
    public partial class FMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Reads the filter menu values, runs one of two query variants chosen by Utils.isEtsV4(),
        /// and binds the result. bsGiden.DataSource is only assigned after every query in the
        /// chosen path has finished, so on any exception the grid keeps its previous data.
        /// </summary>
        private void mnuFiltrele_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The wait form is opened before any work so the finally block can always pair it
                // with HideWaitForm, even when a query throws.
                Utils.ShowWaitForm("Data gride aktarılıyor...");
                Bilgiver("Data gride aktarılıyor...");
                // Giving ETS rows a null value of type Guid? makes their EFATURAZARF the same type
                // as the VW_EFATURA column, which the merge below needs.
                Guid? guid = null;
                // Convert.ToDateTime returns DateTime.MinValue for a null value, so an empty start
                // date also leaves its end of the range open; both bounds are inclusive.
                DateTime bas = Convert.ToDateTime(mnuBaslangic.EditValue);
                // An empty end date leaves that end of the range open.
                DateTime bit = mnuBitis.EditValue == null ? DateTime.MaxValue : Convert.ToDateTime(mnuBitis.EditValue);
                // The two variants differ in three ways: the FISTURID set (52, 53, 62, 63 here
                // versus 52, 53), the branch filter, which only this variant applies, and the rule
                // for running the VW_EFATURA query.
                if (Utils.isEtsV4())
                {
                    // Unboxes the branch selection, and a null selection becomes 0, meaning every
                    // branch. A non-int EditValue throws InvalidCastException, which the catch
                    // reports.
                    int subeId = (int)(mnuSube.EditValue ?? 0);
                    // Rows with no TARIH are compared as today's date, so they appear only when
                    // the range covers today. The status filter maps tab index to EFATURADURUM
                    // minus one, e.g. the first tab (index 0) shows status 1. The local int array
                    // becomes an IN list in the database query.
                    var etsQuery =
                        from etss in etsDb.WV_EFATURA_ALIS
                        where
                        (
                            (etss.TARIH ?? DateTime.Today) >= bas &&
                            (etss.TARIH ?? DateTime.Today) <= bit &&
                            (int)etss.EFATURADURUM == TabG.SelectedTabPageIndex + 1 &&
                            new int[] { 52, 53, 62, 63 }.Contains(etss.FISTURID ?? 0) &&
                            ((etss.GSUBEID ?? 0) == subeId || subeId == 0)
                        )
                        select new
                        {
                            // Property names, order and types must stay identical to the
                            // VW_EFATURA projection so both produce one anonymous type; otherwise
                            // Concat below does not compile. FATID is negated, so an ETS invoice
                            // with FATID 15 appears as -15 in the merged list, and DATABASETUR
                            // tags each row's source.
                            DATABASETUR = "ETS",
                            EFATTURU = etss.EFATTURU,
                            FISTURID = etss.FISTURID,
                            ACIKLAMA = etss.ACIKLAMA,
                            FATID = -etss.FATID,
                            CARIID = etss.CARIID,
                            UUID = etss.UUID,
                            FATNO = etss.FATNO,
                            EFATNO = etss.EFATNO,
                            EFATURADURUM = (int)etss.EFATURADURUM,
                            TARIH = etss.TARIH,
                            FATURATOPLAM = etss.FATURATOPLAM,
                            GENELTOPLAM = etss.GENELTOPLAM,
                            FATURAINDIRIM = etss.FATURAINDIRIM,
                            FATURAKDV = etss.FATURAKDV,
                            FATURANETTOPLAM = etss.FATURANETTOPLAM,
                            UNVANI = etss.UNVANI,
                            FATURADRES = etss.FATURADRES,
                            VD = etss.VD,
                            VDNO = etss.VDNO.Replace(" ", ""),
                            TEL1 = etss.TEL1,
                            FAX = etss.FAX,
                            EMAIL = etss.EMAIL,
                            DOVIZ = etss.DOVIZ,
                            EFATURAZARF = guid,
                            EFATURAINDYOK = etss.EFATURAINDYOK,
                        };
                    // ToList executes the query here, with bas, bit and subeId captured as query
                    // parameters.
                    var etsList = etsQuery.ToList();
                    // The connection strings are compared case-insensitively by upper-casing both.
                    // isOtelV4 forces the second query even when they match.
                    if (Utils.isOtelV4() || Utils.EtsConStr.ToUpper() != Utils.OtelConStr.ToUpper())
                    {
                        // With subeId 0 (all branches) the hotel query takes every branch's
                        // invoices; otherwise it is filtered by the chosen branch's tax number. If no
                        // branch row matches, sube is null and reading SUBEVDNO in the query throws,
                        // which the catch below turns into a message box.
                        SUBELER sube = etsDb.SUBELER.FirstOrDefault((x) => x.SUBEID == subeId || subeId == 0);
                        // With a specific branch, only rows whose GVDNO equals that branch's
                        // SUBEVDNO are returned.
                        var otelQuery =
                            from otell in db.VW_EFATURA
                            where
                            (
                                (otell.TARIH ?? DateTime.Today) >= bas &&
                                (otell.TARIH ?? DateTime.Today) <= bit &&
                                otell.EFATURADURUM == TabG.SelectedTabPageIndex + 1 &&
                                (subeId == 0 || otell.GVDNO == sube.SUBEVDNO)
                            )
                            select new
                            {
                                // Unlike the ETS projection, FATID keeps its sign and EFATURAZARF
                                // comes from the view.
                                DATABASETUR = "O/M",
                                EFATTURU = otell.EFATTURU,
                                FISTURID = otell.FISTURID,
                                ACIKLAMA = otell.ACIKLAMA,
                                FATID = otell.FATID,
                                CARIID = otell.CARIID,
                                UUID = otell.UUID,
                                FATNO = otell.FATNO,
                                EFATNO = otell.EFATNO,
                                EFATURADURUM = otell.EFATURADURUM,
                                TARIH = otell.TARIH,
                                FATURATOPLAM = otell.FATURATOPLAM,
                                GENELTOPLAM = otell.GENELTOPLAM,
                                FATURAINDIRIM = otell.FATURAINDIRIM,
                                FATURAKDV = otell.FATURAKDV,
                                FATURANETTOPLAM = otell.FATURANETTOPLAM,
                                UNVANI = otell.UNVANI,
                                FATURADRES = otell.FATURADRES,
                                VD = otell.VD,
                                VDNO = otell.VDNO.Replace(" ", ""),
                                TEL1 = otell.TEL1,
                                FAX = otell.FAX,
                                EMAIL = otell.EMAIL,
                                DOVIZ = otell.DOVIZ,
                                EFATURAZARF = otell.EFATURAZARF,
                                EFATURAINDYOK = otell.EFATURAINDYOK,
                            };
                        // Executes the second query only after the ETS list is already loaded, so
                        // a failure here discards both results.
                        var all = otelQuery.ToList();
                        // When ETS returned nothing, the VW_EFATURA list is bound directly.
                        // Otherwise ETS rows come first, followed by VW_EFATURA rows, in one new
                        // list.
                        if (etsList.Count > 0)
                            bsGiden.DataSource = etsList.Concat(all).ToList();
                        else
                            bsGiden.DataSource = all;
                    }
                    else
                        bsGiden.DataSource = etsList;
                }
                else
                {
                    // This variant applies no branch filter and accepts only FISTURID 52 and 53;
                    // the date and status rules are the same as in the v4 path.
                    var etsQuery =
                        from etss in etsDb.WV_EFATURA_ALIS
                        where
                        (
                            (etss.TARIH ?? DateTime.Today) >= bas &&
                            (etss.TARIH ?? DateTime.Today) <= bit &&
                            (int)etss.EFATURADURUM == TabG.SelectedTabPageIndex + 1 &&
                            (
                                etss.FISTURID == 52 ||
                                etss.FISTURID == 53
                            )
                        )
                        select new
                        {
                            // Must mirror the VW_EFATURA projection below exactly, with FATID
                            // negated and a null EFATURAZARF as in the v4 ETS projection.
                            DATABASETUR = "ETS",
                            EFATTURU = etss.EFATTURU,
                            FISTURID = etss.FISTURID,
                            ACIKLAMA = etss.ACIKLAMA,
                            FATID = -etss.FATID,
                            CARIID = etss.CARIID,
                            UUID = etss.UUID,
                            FATNO = etss.FATNO,
                            EFATNO = etss.EFATNO,
                            EFATURADURUM = (int)etss.EFATURADURUM,
                            TARIH = etss.TARIH,
                            FATURATOPLAM = etss.FATURATOPLAM,
                            GENELTOPLAM = etss.GENELTOPLAM,
                            FATURAINDIRIM = etss.FATURAINDIRIM,
                            FATURAKDV = etss.FATURAKDV,
                            FATURANETTOPLAM = etss.FATURANETTOPLAM,
                            UNVANI = etss.UNVANI,
                            FATURADRES = etss.FATURADRES,
                            VD = etss.VD,
                            VDNO = etss.VDNO.Replace(" ", ""),
                            TEL1 = etss.TEL1,
                            FAX = etss.FAX,
                            EMAIL = etss.EMAIL,
                            DOVIZ = etss.DOVIZ,
                            EFATURAZARF = guid,
                            EFATURAINDYOK = etss.EFATURAINDYOK,
                        };
                    // Executes the ETS query before deciding whether the second source is needed.
                    var etsList = etsQuery.ToList();
                    // Unlike the v4 path, the second query runs only when the two connection
                    // strings differ case-insensitively; when they match, only ETS rows are bound.
                    if (Utils.EtsConStr.ToUpper() != Utils.OtelConStr.ToUpper())
                    {
                        // No branch filter is applied here, so rows from every GVDNO are returned
                        // for the range and status.
                        var otelQuery =
                            from otell in db.VW_EFATURA
                            where
                            (
                                (otell.TARIH ?? DateTime.Today) >= bas &&
                                (otell.TARIH ?? DateTime.Today) <= bit &&
                                otell.EFATURADURUM == TabG.SelectedTabPageIndex + 1
                            )
                            select new
                            {
                                DATABASETUR = "O/M",
                                EFATTURU = otell.EFATTURU,
                                FISTURID = otell.FISTURID,
                                ACIKLAMA = otell.ACIKLAMA,
                                FATID = otell.FATID,
                                CARIID = otell.CARIID,
                                UUID = otell.UUID,
                                FATNO = otell.FATNO,
                                EFATNO = otell.EFATNO,
                                EFATURADURUM = otell.EFATURADURUM,
                                TARIH = otell.TARIH,
                                FATURATOPLAM = otell.FATURATOPLAM,
                                GENELTOPLAM = otell.GENELTOPLAM,
                                FATURAINDIRIM = otell.FATURAINDIRIM,
                                FATURAKDV = otell.FATURAKDV,
                                FATURANETTOPLAM = otell.FATURANETTOPLAM,
                                UNVANI = otell.UNVANI,
                                FATURADRES = otell.FATURADRES,
                                VD = otell.VD,
                                VDNO = otell.VDNO.Replace(" ", ""),
                                TEL1 = otell.TEL1,
                                FAX = otell.FAX,
                                EMAIL = otell.EMAIL,
                                DOVIZ = otell.DOVIZ,
                                EFATURAZARF = otell.EFATURAZARF,
                                EFATURAINDYOK = otell.EFATURAINDYOK,
                            };
                        // Merged the same way as in the v4 path: ETS rows first when there are
                        // any, else the VW_EFATURA list alone.
                        var all = otelQuery.ToList();
                        if (etsList.Count > 0)
                            bsGiden.DataSource = etsList.Concat(all).ToList();
                        else
                            bsGiden.DataSource = all;
                    }
                    else
                        bsGiden.DataSource = etsList;
                }
            }
            catch (Exception ex)
            {
                // An inner exception, when present, supplies the message, as with an error wrapped
                // by the query provider. The box is shown while the wait form is still open,
                // because the finally block only runs after the box is closed.
                if (ex.InnerException != null)
                    MessageBox.Show(ex.InnerException.Message);
                else
                    MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on success and failure alike, resetting the status text and closing the
                // wait form opened at the start.
                Bilgiver("Hazır");
                Utils.HideWaitForm();
            }
        }
    }
}
