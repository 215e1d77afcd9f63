namespace eFaturaPortal
{
    /// <summary>
    /// An account of the accounting program (v4); incoming invoices are booked to the supplier's
    /// account, found by tax number.
    /// </summary>
    public class MUH_HESAP
    {
        public int HESAPID { get; set; }
        public string UNVANI { get; set; }
        public string VD { get; set; }
        public string VDNO { get; set; }
        public string ADRES1 { get; set; }
        public string ADRES2 { get; set; }
        public string SEHIR { get; set; }
        public string ULKE { get; set; }
        public string EMAIL { get; set; }
        public string WEB { get; set; }
    }
}
