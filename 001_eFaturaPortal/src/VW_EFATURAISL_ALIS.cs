/*
 * Holds one row of values with nearly the same properties as VW_EFATURAISL, each a direct
 * pass-through to its private backing field. Unlike that class, SATIRADET and ARATOPLAM are plain
 * doubles, and it adds two plain doubles, TEV_CARPAN and TEV_BOLEN. Copying a VW_EFATURAISL row
 * into this type needs an explicit choice for null quantities and subtotals, because the compiler
 * does not convert double? to double implicitly.
 */
namespace eFaturaPortal {
    using System;
    
    
    public class VW_EFATURAISL_ALIS {
        private int FATID_field;
        
        private int SATIRNO_field;
        
        /// <summary>
        /// Non-nullable here, so a null source value must be resolved first, e.g. with ?? 0, or
        /// with .Value, which throws InvalidOperationException on null.
        /// </summary>
        private double SATIRADET_field;
        
        /// <summary>
        /// Still nullable: a null price times SATIRADET 2.0 gives null, not 0.
        /// </summary>
        private System.Nullable<double> SATIRBFIYAT_field;
        
        private System.Nullable<double> SATIRKDVTUTAR_field;
        
        private System.Nullable<double> SATIRKDVORAN_field;
        
        private string SATIRACIKLAMA_field;
        
        /// <summary>
        /// Plain double, so an unset subtotal reads as 0, whereas VW_EFATURAISL keeps it null.
        /// </summary>
        private double ARATOPLAM_field;
        
        private string FBIRIM_field;
        
        private string KDVACIKLAMA_field;
        
        /// <summary>
        /// Defaults to 0 and is stored unchecked; the class does not derive it from, or keep it
        /// consistent with, TEV_BOLEN, TEV_TUTAR or TEV_ORAN.
        /// </summary>
        private double TEV_CARPAN_field;
        
        /// <summary>
        /// Any caller dividing by this value while it is 0 gets Infinity, or NaN for 0/0, rather
        /// than an exception, because both operands are doubles.
        /// </summary>
        private double TEV_BOLEN_field;
        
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
        
        public double SATIRADET {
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
        
        public double ARATOPLAM {
            get {
                return this.ARATOPLAM_field;
            }
            set {
                this.ARATOPLAM_field = value;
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
        
        public string KDVACIKLAMA {
            get {
                return this.KDVACIKLAMA_field;
            }
            set {
                this.KDVACIKLAMA_field = value;
            }
        }
        
        /// <summary>
        /// Accepts any double, negative values, NaN and Infinity included, with no range check.
        /// </summary>
        public double TEV_CARPAN {
            get {
                return this.TEV_CARPAN_field;
            }
            set {
                this.TEV_CARPAN_field = value;
            }
        }
        
        public double TEV_BOLEN {
            get {
                return this.TEV_BOLEN_field;
            }
            set {
                this.TEV_BOLEN_field = value;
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
