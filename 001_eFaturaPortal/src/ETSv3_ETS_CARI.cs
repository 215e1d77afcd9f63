/*
 * Holds one customer or account record as a plain data object with public read/write properties
 * and no logic beyond its constructor. Each scalar property is stored and returned as given, with
 * no validation or formatting. The record links to its invoices through the FATURA collection,
 * which the constructor fills with an empty set so that invoices can be added to a new instance at
 * once.
 */
namespace eFaturaPortal
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Strings default to null and nullable numbers and dates default to null on a new instance, so
    /// code reading a fresh object must allow for missing values. CARIID is the only scalar that is
    /// not nullable.
    /// </summary>
    public class ETSv3_ETS_CARI
    {
        /// <summary>
        /// Creating FATURA here means new instances never start with a null collection, so callers
        /// can add invoices without a null check. The HashSet compares items with the default
        /// equality of ETSv3_FATURA, so adding an item equal to one already present leaves a single
        /// entry.
        /// </summary>
        public ETSv3_ETS_CARI()
        {
            this.FATURA = new HashSet<ETSv3_FATURA>();
        }
    
        /// <summary>
        /// Because this is a plain int, an unset record reads as 0 rather than null. Nothing in
        /// this class assigns it, so its value comes entirely from whoever creates or fills the
        /// object.
        /// </summary>
        public int CARIID { get; set; }
        public string KODU { get; set; }
        public string UNVANI { get; set; }
        public string ADRES1 { get; set; }
        public string ADRES2 { get; set; }
        public string SEHIR { get; set; }
        public string PKODU { get; set; }
        public string ULKE { get; set; }
        public string VD { get; set; }
        public string VDNO { get; set; }
        public string EMAIL { get; set; }
        public string WEB { get; set; }
        public string YETKILI { get; set; }
        public string TEL1 { get; set; }
        public string TEL2 { get; set; }
        public string FAX { get; set; }
        public string GSM { get; set; }
        /// <summary>
        /// Nullable numeric properties such as this one separate "no value" (null) from a real
        /// zero. Reading .Value while the property is null throws InvalidOperationException, so
        /// callers should check HasValue or use GetValueOrDefault when a missing value is
        /// acceptable.
        /// </summary>
        public Nullable<short> AFIYATNO { get; set; }
        public Nullable<double> STDIND { get; set; }
        public Nullable<int> VADEGUN { get; set; }
        public Nullable<double> GFAIZ { get; set; }
        public Nullable<int> FKODU { get; set; }
        public string EK1 { get; set; }
        public string EK2 { get; set; }
        public string EK3 { get; set; }
        public string EK4 { get; set; }
        public string EK5 { get; set; }
        public Nullable<double> DDEVIR { get; set; }
        public Nullable<double> YDEVIR { get; set; }
        public Nullable<double> ALISIND { get; set; }
        public string TIP { get; set; }
        public string ADISOYADI { get; set; }
        public string DYERI { get; set; }
        public string BABAADI { get; set; }
        /// <summary>
        /// A null date means no date was recorded. This differs from DateTime.MinValue, which is
        /// what a non-nullable DateTime would hold when left unset.
        /// </summary>
        public Nullable<System.DateTime> DTARIHI { get; set; }
        public string TCKIMLIKNO { get; set; }
        public string CINSIYETI { get; set; }
        public string YAZISMA { get; set; }
        public string UYENOT { get; set; }
        public string FIRMA { get; set; }
        public string ISADRES { get; set; }
        public string ISADRES2 { get; set; }
        public string ISADRES3 { get; set; }
        public string ISPKODU { get; set; }
        public string ISTEL { get; set; }
        public string ISTEL2 { get; set; }
        public string ISTEL3 { get; set; }
        public string ISFAXNO { get; set; }
        public string CEPTEL { get; set; }
        public string EVADRES { get; set; }
        public string EVADRES2 { get; set; }
        public string EVADRES3 { get; set; }
        public string EVPKODU { get; set; }
        public string EVTEL { get; set; }
        public string EVFAX { get; set; }
        public string GRUBU { get; set; }
        public string MESLEK { get; set; }
        public string GOREVI { get; set; }
        public string ARACTEL { get; set; }
        public string ESIADI { get; set; }
        public string COCUK1 { get; set; }
        public string COCUK2 { get; set; }
        public Nullable<System.DateTime> EVLILIKT { get; set; }
        public string SAC { get; set; }
        public Nullable<int> BOY { get; set; }
        public Nullable<int> KILO { get; set; }
        public string HASTALIKLAR { get; set; }
        public string KANGRUBU { get; set; }
        public string KREDIKARTNO { get; set; }
        public string UYENO { get; set; }
        public Nullable<System.DateTime> UYEBASLAMA { get; set; }
        public Nullable<System.DateTime> UYEBITIS { get; set; }
        public string UYELIKTIPI { get; set; }
        public string UYEKISITIPI { get; set; }
        public string ACILDURUM { get; set; }
        public string REF1 { get; set; }
        public string REF2 { get; set; }
        public string SATISTEMSIL { get; set; }
        public Nullable<int> SATISTID { get; set; }
        public string KARTNO { get; set; }
        public string STATUSU { get; set; }
        public Nullable<int> HESAPID { get; set; }
        public string NOTLAR { get; set; }
        public string DOVIZ { get; set; }
        public string CGRUBU { get; set; }
        public string KKSAHIBI { get; set; }
        public string KKSGECTRHAY { get; set; }
        public string KKSGECTRHYIL { get; set; }
        public string KKCV2 { get; set; }
        public Nullable<double> KLIMITI { get; set; }
        public Nullable<double> EKTUTAR1 { get; set; }
        public Nullable<double> EKTUTAR2 { get; set; }
        public Nullable<double> EKTUTAR3 { get; set; }
        public Nullable<double> EKTUTAR4 { get; set; }
        public Nullable<System.DateTime> EKTARIH1 { get; set; }
        public Nullable<System.DateTime> EKTARIH2 { get; set; }
        public Nullable<System.DateTime> EKTARIH3 { get; set; }
        public string GKODU { get; set; }
        public Nullable<double> DDDEVIR { get; set; }
        public Nullable<double> DYDEVIR { get; set; }
        public string KARTTURU { get; set; }
        public Nullable<double> INDORAN { get; set; }
        public Nullable<double> ASIMORAN { get; set; }
        public string KSKODU { get; set; }
        public Nullable<int> GRUPID { get; set; }
        public Nullable<int> ALISHESAPID { get; set; }
        public Nullable<int> SUBEID { get; set; }
        public string SUBE { get; set; }
        public string HESAPNO { get; set; }
        public string BANKAKODU { get; set; }
        public string IBANKODU { get; set; }
        public string URUNLER { get; set; }
        public string KISAUNVANI { get; set; }
        public string SUBEADI { get; set; }
        public string ADRES3 { get; set; }
        public Nullable<int> ACENTAID_ { get; set; }
        public string BANKAADI { get; set; }
        public Nullable<double> MAAS { get; set; }
        public string GLNNO { get; set; }
        /// <summary>
        /// Although this is an int like CARIID, this class declares no navigation property or other
        /// link between the two values.
        /// </summary>
        public Nullable<int> ACARIID { get; set; }
    
        /// <summary>
        /// Being virtual, the getter and setter can be overridden by a subclass. The public setter
        /// can also replace the HashSet created in the constructor with any ICollection, or with
        /// null. After that, adding an invoice throws NullReferenceException, and any duplicate
        /// handling then depends on the collection that was assigned.
        /// </summary>
        public virtual ICollection<ETSv3_FATURA> FATURA { get; set; }
    }
}
