using System;

namespace eFaturaPortal
{
    /// <summary>
    /// One row of the selection list of incoming invoices (XMLEFaturaAl.AddToSelectList).
    /// </summary>
    public class FaturaSec
    {
        public int Türü { get; set; }
        public string FaturaNo { get; set; }
        public DateTime Tarih { get; set; }
        public string FirmaÜnvanı { get; set; }
        public string VKNo { get; set; }
        public double Tutar { get; set; }
        public double İndirim { get; set; }
        public double KdvTutar { get; set; }
        public double GenelToplam { get; set; }
        public string FileName { get; set; }
    }
}
