namespace eFaturaPortal
{
    /// <summary>
    /// A branch row of the accounting database. The invoice code reads the company and branch
    /// fields by name through reflection, so these names must stay as they are (ETSv3SUBELER has the
    /// same ones).
    /// </summary>
    public class SUBELER
    {
        public int SUBEID { get; set; }
        public string SUBEADI { get; set; }
        public string TEL { get; set; }
        public string FAX { get; set; }
        public string ADRES1 { get; set; }
        public string IL { get; set; }
        public string ILCE { get; set; }
        public string YAZUNVANI { get; set; }
        public string SUBEVDNO { get; set; }
        public string SUBEVD { get; set; }
        public string SUBETEL { get; set; }
        public string SUBEFAX { get; set; }
        public string SUBEADRES { get; set; }
        public string SUBEIL { get; set; }
        public string SUBEILCE { get; set; }
        public string TSICILNO { get; set; }
        public string MERSISNO { get; set; }
        public string WEB { get; set; }
        public string EMAIL { get; set; }
    }
}
