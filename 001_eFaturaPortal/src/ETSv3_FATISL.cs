/*
 * Plain data row for a v3 invoice line whose members and types match FATISL's one for one; FATID
 * holds the FATID of the ETSv3_FATURA whose FATISL collection lists it.
 */
namespace eFaturaPortal
{
    using System;
    
    /// <summary>
    /// An invoice line of the older (v3) accounting database.
    /// </summary>
    public class ETSv3_FATISL
    {
        public int FATISLID { get; set; }
        /// <summary>
        /// Not nullable, so every line carries its header's key.
        /// </summary>
        public int FATID { get; set; }
        /// <summary>
        /// Nullable, so readers must check HasValue before using the STOKID value.
        /// </summary>
        public Nullable<int> STOKID { get; set; }
        public string ACIKLAMA { get; set; }
        public Nullable<double> KDV { get; set; }
        public Nullable<double> SATIRIND { get; set; }
        public Nullable<double> SATIRINDT { get; set; }
        public Nullable<double> ADET { get; set; }
        public Nullable<double> FADET { get; set; }
        public string FBIRIM { get; set; }
        public Nullable<double> BFIYAT { get; set; }
        public Nullable<double> FBFIYAT { get; set; }
        public Nullable<double> ARATOPLAM { get; set; }
    }
}
