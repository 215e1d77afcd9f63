/*
 * Entity row of the SUBELER set in ETSv3Entities, keyed by integer SUBEID with all other fields
 * strings. It links to its ETSv3_FATURA rows through the FATURA navigation collection.
 */
namespace eFaturaPortal
{
    using System.Collections.Generic;
    
    public class ETSv3SUBELER
    {
        public ETSv3SUBELER()
        {
            // Starting FATURA as an empty HashSet lets a newly constructed row take ETSv3_FATURA
            // items without a null check, before it is ever loaded or saved.
            this.FATURA = new HashSet<ETSv3_FATURA>();
        }
    
        public int SUBEID { get; set; }
        public string SUBEKODU { get; set; }
        public string SUBEADI { get; set; }
        public string TEL { get; set; }
        public string FAX { get; set; }
        public string ADRES1 { get; set; }
        public string ADRES2 { get; set; }
        public string IL { get; set; }
        public string ILCE { get; set; }
        public string YETKILI { get; set; }
        public string YAZUNVANI { get; set; }
        public string SUBEVDNO { get; set; }
        public string SUBEVD { get; set; }
        public string SUBETEL { get; set; }
        public string SUBEFAX { get; set; }
        public string SUBEADRES { get; set; }
        public string SUBEPKODU { get; set; }
        public string SUBEIL { get; set; }
        public string SUBEILCE { get; set; }
        public string TSICILNO { get; set; }
        public string MERSISNO { get; set; }
        public string WEB { get; set; }
        public string EMAIL { get; set; }
    
        /// <summary>
        /// Declared virtual so Entity Framework can load the related rows lazily through a proxy
        /// when lazy loading and proxy creation are enabled.
        /// </summary>
        public virtual ICollection<ETSv3_FATURA> FATURA { get; set; }
    }
}
