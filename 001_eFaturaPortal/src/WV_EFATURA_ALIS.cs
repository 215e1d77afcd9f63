namespace eFaturaPortal
{
    using System;
    
    /// <summary>
    /// A row of the accounting database's invoice view. Its rows are listed together with
    /// VW_EFATURA rows, so the members both have keep VW_EFATURA's types; EFATURADURUM is a byte
    /// here and is cast where it meets VW_EFATURA's int.
    /// </summary>
    public class WV_EFATURA_ALIS
    {
        public Nullable<int> FISTURID { get; set; }
        public string FATURADOVIZI { get; set; }
        public string ACIKLAMA { get; set; }
        public int FATID { get; set; }
        public Nullable<int> CARIID { get; set; }
        public System.Guid UUID { get; set; }
        public string FATNO { get; set; }
        public string EFATNO { get; set; }
        public byte EFATURADURUM { get; set; }
        public Nullable<System.DateTime> TARIH { get; set; }
        public Nullable<double> FATURATOPLAM { get; set; }
        public Nullable<double> GENELTOPLAM { get; set; }
        public double FATURAINDIRIM { get; set; }
        public Nullable<double> FATURAKDV { get; set; }
        public Nullable<double> FATURANETTOPLAM { get; set; }
        public string UNVANI { get; set; }
        public string FATURADRES { get; set; }
        public string VD { get; set; }
        public string VDNO { get; set; }
        public string TEL1 { get; set; }
        public string FAX { get; set; }
        public string EMAIL { get; set; }
        public string WEB { get; set; }
        public Nullable<bool> EFATURAINDYOK { get; set; }
        public string DOVIZ { get; set; }
        public Nullable<double> KUR { get; set; }
        public int EFATTURU { get; set; }
        public string KDVACIKLAMA { get; set; }
        public string SIPARISNO { get; set; }
        public string IRSALIYENO { get; set; }
        public Nullable<System.DateTime> IRSALIYETARIHI { get; set; }
        public Nullable<int> GSUBEID { get; set; }
    }
}
