/*
 * Carries one invoice row of header, party, amount, currency and reference fields as independent
 * get/set properties over private fields. Nothing here computes or checks values: totals, tax,
 * discount and rate are stored exactly as assigned, so any relation between them has to be kept by
 * whoever fills the object. Nullable wrappers mark which values may be absent. The non-nullable
 * ones (FATID, UUID, EFATTURU, EFATURADURUM, FATURAINDIRIM) fall back to their type defaults when
 * not set.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace eFaturaPortal
{
    using System;

    public class VW_EFATURA
    {
        private Nullable<int> fisTurId;
        private string aciklama;
        /// <summary>
        /// FATID is a plain int while CARIID is nullable, so an instance can exist with no linked
        /// party but always has a FATID value, which is 0 if never set.
        /// </summary>
        private int fatId;
        private Nullable<int> cariId;
        /// <summary>
        /// UUID and EFATURAZARF are both Guids, but only EFATURAZARF can be null. An unset UUID
        /// holds default(Guid) and cannot be told apart from one explicitly assigned that value.
        /// </summary>
        private Guid uuid;
        private string fatNo;
        private string eFatNo;
        private int eFatTuru;
        private int eFaturaDurum;
        private Nullable<System.DateTime> tarih;
        /// <summary>
        /// Amounts use double, so sums of these values can carry binary rounding error; for
        /// example, 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        private Nullable<double> faturaToplam;
        private Nullable<double> genelToplam;
        /// <summary>
        /// FATURAINDIRIM is the only amount that is not nullable, so a missing discount reads as
        /// 0.0, whereas the other amounts read as null.
        /// </summary>
        private double faturaIndirim;
        private Nullable<double> faturaKdv;
        private Nullable<double> faturaNetToplam;
        private string unvani;
        private string faturAdres;
        private string vd;
        private string vdNo;
        private string tel1;
        private string fax;
        private string email;
        private string doviz;
        private Nullable<Guid> eFaturaZarf;
        /// <summary>
        /// This is a three-state flag: null means no value was supplied, and callers must handle
        /// that separately from false.
        /// </summary>
        private Nullable<bool> eFaturaIndYok;
        private string kdvAciklama;
        private string siparisNo;
        private Nullable<System.DateTime> siparisTarihi;
        private string irsaliyeNo;
        private Nullable<System.DateTime> irsaliyeTarihi;
        private string gvdNo;
        private Nullable<int> gSubeId;
        private string faturaDovizi;
        /// <summary>
        /// KUR is stored as given, and no conversion between FATURADOVIZI and DOVIZ amounts happens
        /// in this class.
        /// </summary>
        private Nullable<double> kur;
        private string web;

        public Nullable<int> FISTURID
        {
            get { return fisTurId; }
            set { fisTurId = value; }
        }

        public string ACIKLAMA
        {
            get { return aciklama; }
            set { aciklama = value; }
        }

        public int FATID
        {
            get { return fatId; }
            set { fatId = value; }
        }

        public Nullable<int> CARIID
        {
            get { return cariId; }
            set { cariId = value; }
        }

        public Guid UUID
        {
            get { return uuid; }
            set { uuid = value; }
        }

        public string FATNO
        {
            get { return fatNo; }
            set { fatNo = value; }
        }

        public string EFATNO
        {
            get { return eFatNo; }
            set { eFatNo = value; }
        }

        /// <summary>
        /// EFATTURU and EFATURADURUM are raw ints with no enum or range check, so any integer is
        /// accepted.
        /// </summary>
        public int EFATTURU
        {
            get { return eFatTuru; }
            set { eFatTuru = value; }
        }

        public int EFATURADURUM
        {
            get { return eFaturaDurum; }
            set { eFaturaDurum = value; }
        }

        public Nullable<System.DateTime> TARIH
        {
            get { return tarih; }
            set { tarih = value; }
        }

        public Nullable<double> FATURATOPLAM
        {
            get { return faturaToplam; }
            set { faturaToplam = value; }
        }

        public Nullable<double> GENELTOPLAM
        {
            get { return genelToplam; }
            set { genelToplam = value; }
        }

        public double FATURAINDIRIM
        {
            get { return faturaIndirim; }
            set { faturaIndirim = value; }
        }

        public Nullable<double> FATURAKDV
        {
            get { return faturaKdv; }
            set { faturaKdv = value; }
        }

        public Nullable<double> FATURANETTOPLAM
        {
            get { return faturaNetToplam; }
            set { faturaNetToplam = value; }
        }

        public string UNVANI
        {
            get { return unvani; }
            set { unvani = value; }
        }

        public string FATURADRES
        {
            get { return faturAdres; }
            set { faturAdres = value; }
        }

        public string VD
        {
            get { return vd; }
            set { vd = value; }
        }

        public string VDNO
        {
            get { return vdNo; }
            set { vdNo = value; }
        }

        public string TEL1
        {
            get { return tel1; }
            set { tel1 = value; }
        }

        public string FAX
        {
            get { return fax; }
            set { fax = value; }
        }

        public string EMAIL
        {
            get { return email; }
            set { email = value; }
        }

        public string DOVIZ
        {
            get { return doviz; }
            set { doviz = value; }
        }

        public Nullable<Guid> EFATURAZARF
        {
            get { return eFaturaZarf; }
            set { eFaturaZarf = value; }
        }

        public Nullable<bool> EFATURAINDYOK
        {
            get { return eFaturaIndYok; }
            set { eFaturaIndYok = value; }
        }

        public string KDVACIKLAMA
        {
            get { return kdvAciklama; }
            set { kdvAciklama = value; }
        }

        public string SIPARISNO
        {
            get { return siparisNo; }
            set { siparisNo = value; }
        }

        /// <summary>
        /// The order and dispatch dates are independent of TARIH, and no ordering between the three
        /// dates is enforced.
        /// </summary>
        public Nullable<System.DateTime> SIPARISTARIHI
        {
            get { return siparisTarihi; }
            set { siparisTarihi = value; }
        }

        public string IRSALIYENO
        {
            get { return irsaliyeNo; }
            set { irsaliyeNo = value; }
        }

        public Nullable<System.DateTime> IRSALIYETARIHI
        {
            get { return irsaliyeTarihi; }
            set { irsaliyeTarihi = value; }
        }

        public string GVDNO
        {
            get { return gvdNo; }
            set { gvdNo = value; }
        }

        public Nullable<int> GSUBEID
        {
            get { return gSubeId; }
            set { gSubeId = value; }
        }

        public string FATURADOVIZI
        {
            get { return faturaDovizi; }
            set { faturaDovizi = value; }
        }

        public Nullable<double> KUR
        {
            get { return kur; }
            set { kur = value; }
        }

        public string WEB
        {
            get { return web; }
            set { web = value; }
        }
    }
}
