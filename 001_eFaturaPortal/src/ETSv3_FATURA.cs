/*
 * Plain data row for a v3 invoice header that carries its own copy of the party's UNVANI,
 * addresses, VD and VDNO alongside the totals, and holds its lines in FATISL. The constructor
 * starts FATISL as an empty HashSet, so a new header can be enumerated or given lines without a
 * null check.
 */
namespace eFaturaPortal
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// An invoice header of the older (v3) accounting database. It belongs to an account
    /// (CARIID, ETSv3_ETS_CARI.FATURA) and a branch (SUBEID, ETSv3SUBELER.FATURA).
    /// </summary>
    public class ETSv3_FATURA
    {
        public ETSv3_FATURA()
        {
            // Without this, FATISL is null on a header built in code, and adding a line would
            // throw.
            this.FATISL = new HashSet<ETSv3_FATISL>();
        }
    
        public int FATID { get; set; }
        public Nullable<int> SUBEID { get; set; }
        public Nullable<int> CARIID { get; set; }
        public string TURADI { get; set; }
        public Nullable<int> TUR { get; set; }
        public Nullable<int> KURUMTIPI { get; set; }
        public Nullable<bool> KAPALI { get; set; }
        public Nullable<System.DateTime> TARIH { get; set; }
        public Nullable<System.DateTime> VADE { get; set; }
        public string FATNO { get; set; }
        public string UNVANI { get; set; }
        public string ADRES1 { get; set; }
        public string ADRES2 { get; set; }
        public string ADRES3 { get; set; }
        public string VD { get; set; }
        public string VDNO { get; set; }
        public string DOVIZKODU { get; set; }
        /// <summary>
        /// TOPLAM, KDV, GTOPLAM and the other amounts are nullable, so arithmetic on them must
        /// handle null first.
        /// </summary>
        public Nullable<double> TOPLAM { get; set; }
        public Nullable<double> KDV { get; set; }
        public Nullable<double> GTOPLAM { get; set; }
        public Nullable<double> SIND { get; set; }
        public Nullable<double> DTOPLAM { get; set; }
        public Nullable<double> DKURU { get; set; }
        public string ACIKLAMA { get; set; }
        /// <summary>
        /// Unlike most fields here, EFATURADURUM is a non-nullable byte and starts at 0.
        /// </summary>
        public byte EFATURADURUM { get; set; }
        public string EFATNO { get; set; }
        /// <summary>
        /// A non-nullable Guid: a header that is never given one keeps Guid.Empty.
        /// </summary>
        public System.Guid UUID { get; set; }
    
        /// <summary>
        /// Virtual, so a lazy-loading proxy can override it to fetch the lines on first access.
        /// </summary>
        public virtual ICollection<ETSv3_FATISL> FATISL { get; set; }
    }
}
