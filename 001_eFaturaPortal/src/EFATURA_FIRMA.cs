/*
 * Entity row keyed by integer ID, mostly strings plus a nullable KAYITTARIHI; both DBs and ETSDBs
 * expose sets of it.
 */
namespace eFaturaPortal
{
    using System;
    
    public class EFATURA_FIRMA
    {
        public int ID { get; set; }
        public string VDNO { get; set; }
        public string KODU { get; set; }
        public string UNVANI { get; set; }
        public string TIPI { get; set; }
        public Nullable<System.DateTime> KAYITTARIHI { get; set; }
    }
}
