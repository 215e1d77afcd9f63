/*
 * Entity row of ArsivDB's EFATURA set: mostly strings, including the XML text, plus two non-null
 * Guids, ID and UUID, and a TARIH that may be null.
 */
namespace eFaturaPortal
{
    using System;
    
    public class EFATURA
    {
        public System.Guid ID { get; set; }
        public string FIRMAADI { get; set; }
        public string SUNUCU { get; set; }
        public string VERITABANI { get; set; }
        public string TABLOADI { get; set; }
        public Nullable<System.DateTime> TARIH { get; set; }
        public string VDNO { get; set; }
        public string XML { get; set; }
        public System.Guid UUID { get; set; }
    }
}
