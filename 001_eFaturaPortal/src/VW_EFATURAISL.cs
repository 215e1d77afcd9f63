/*
 * Holds one row of values as a mutable object whose public properties each read and write their
 * own private backing field, with no validation, conversion or shared state, so properties can be
 * set and read in any order. Some amounts are nullable doubles and others plain doubles, and that
 * choice decides how a missing value shows up to readers.
 */
namespace eFaturaPortal {
    using System;
    
    
    /// <summary>
    /// A new instance starts with FATID, SATIRNO, TEV_TUTAR and TEV_ORAN at 0, and with every
    /// string and nullable double at null until assigned.
    /// </summary>
    public class VW_EFATURAISL {
        private int FATID_field;
        
        private int SATIRNO_field;
        
        /// <summary>
        /// Nullable, so null here means no value and is distinct from 0.0; lifted arithmetic passes
        /// the null on, e.g. SATIRADET 3 times a null SATIRBFIYAT yields null rather than 0.
        /// </summary>
        private System.Nullable<double> SATIRADET_field;
        
        private System.Nullable<double> SATIRBFIYAT_field;
        
        private System.Nullable<double> SATIRKDVTUTAR_field;
        
        private System.Nullable<double> SATIRKDVORAN_field;
        
        /// <summary>
        /// Strings are stored exactly as given, null or empty included, with no trimming or length
        /// check.
        /// </summary>
        private string SATIRACIKLAMA_field;
        
        private string FBIRIM_field;
        
        /// <summary>
        /// Also nullable, so a sum over rows that adds ARATOPLAM with + becomes null as soon as one
        /// row holds null.
        /// </summary>
        private System.Nullable<double> ARATOPLAM_field;
        
        private string KDVACIKLAMA_field;
        
        /// <summary>
        /// Plain double, unlike the nullable amounts above: an unset value reads as 0, so a missing
        /// amount cannot be told apart from a real zero.
        /// </summary>
        private double TEV_TUTAR_field;
        
        private double TEV_ORAN_field;
        
        public int FATID {
            get {
                return this.FATID_field;
            }
            set {
                this.FATID_field = value;
            }
        }
        
        public int SATIRNO {
            get {
                return this.SATIRNO_field;
            }
            set {
                this.SATIRNO_field = value;
            }
        }
        
        public System.Nullable<double> SATIRADET {
            get {
                return this.SATIRADET_field;
            }
            set {
                this.SATIRADET_field = value;
            }
        }
        
        public System.Nullable<double> SATIRBFIYAT {
            get {
                return this.SATIRBFIYAT_field;
            }
            set {
                this.SATIRBFIYAT_field = value;
            }
        }
        
        public System.Nullable<double> SATIRKDVTUTAR {
            get {
                return this.SATIRKDVTUTAR_field;
            }
            set {
                this.SATIRKDVTUTAR_field = value;
            }
        }
        
        public System.Nullable<double> SATIRKDVORAN {
            get {
                return this.SATIRKDVORAN_field;
            }
            set {
                this.SATIRKDVORAN_field = value;
            }
        }
        
        public string SATIRACIKLAMA {
            get {
                return this.SATIRACIKLAMA_field;
            }
            set {
                this.SATIRACIKLAMA_field = value;
            }
        }
        
        public string FBIRIM {
            get {
                return this.FBIRIM_field;
            }
            set {
                this.FBIRIM_field = value;
            }
        }
        
        public System.Nullable<double> ARATOPLAM {
            get {
                return this.ARATOPLAM_field;
            }
            set {
                this.ARATOPLAM_field = value;
            }
        }
        
        public string KDVACIKLAMA {
            get {
                return this.KDVACIKLAMA_field;
            }
            set {
                this.KDVACIKLAMA_field = value;
            }
        }
        
        public double TEV_TUTAR {
            get {
                return this.TEV_TUTAR_field;
            }
            set {
                this.TEV_TUTAR_field = value;
            }
        }
        
        public double TEV_ORAN {
            get {
                return this.TEV_ORAN_field;
            }
            set {
                this.TEV_ORAN_field = value;
            }
        }
    }
}
