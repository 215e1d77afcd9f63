/*
 * Plain mutable data holders whose fields are only stored and returned, with one exception:
 * FATURA.KdvDagilim is computed on every read. FATURA holds FATURADETAY entries in FaturaDetay,
 * and each FATURADETAY holds its own KDVDAGILIM array. The FATURA getter flattens all of those
 * arrays, merges entries that share rate, code, name and exemption reason, and returns freshly
 * numbered KDVDAGILIM objects. FIRMABILGI extends SUBEBILGI with three more string fields. FATURA
 * can point to one FIRMABILGI and one SUBEBILGI.
 */
using System;
using System.Linq;

namespace ma3api_xmlsignature_test {

    #region SubEMuhaberat modeli

    /// <summary>
    /// Every member is a string auto-style property over a private field, so an unset value reads
    /// as null. FIRMABILGI inherits all of them.
    /// </summary>
    public class SUBEBILGI
    {
        private string _unvani;
        public string Unvani
        {
            get { return _unvani; }
            set { _unvani = value; }
        }
        private string _kapiNo;
        public string KapiNo
        {
            get { return _kapiNo; }
            set { _kapiNo = value; }
        }

        private string _cadde;
        public string Cadde
        {
            get { return _cadde; }
            set { _cadde = value; }
        }

        private string _bina;
        public string Bina
        {
            get { return _bina; }
            set { _bina = value; }
        }

        private string _binaNo;
        public string BinaNo
        {
            get { return _binaNo; }
            set { _binaNo = value; }
        }

        private string _ilce;
        public string Ilce
        {
            get { return _ilce; }
            set { _ilce = value; }
        }

        private string _sehir;
        public string Sehir
        {
            get { return _sehir; }
            set { _sehir = value; }
        }


        private string _postaKodu;
        public string PostaKodu
        {
            get { return _postaKodu; }
            set { _postaKodu = value; }
        }

        private string _bolge;
        public string Bolge
        {
            get { return _bolge; }
            set { _bolge = value; }
        }

        private string _ulke;
        public string Ulke
        {
            get { return _ulke; }
            set { _ulke = value; }
        }

        private string _telefon;
        public string Telefon
        {
            get { return _telefon; }
            set { _telefon = value; }
        }

        private string _faks;
        public string Faks
        {
            get { return _faks; }
            set { _faks = value; }
        }

        private string _eposta;
        public string EMail
        {
            get { return _eposta; }
            set { _eposta = value; }
        }

        private string _mersisNo;
        public string MersisNo
        {
            get { return _mersisNo; }
            set { _mersisNo = value; }
        }

        private string _ticSicilNo;
        public string TicaretSicilNo
        {
            get { return _ticSicilNo; }
            set { _ticSicilNo = value; }
        }
    }


    /// <summary>
    /// Adds VergiDairesi, VergiNosu and WEB to the inherited SUBEBILGI set, so a FIRMABILGI can be
    /// assigned where a SUBEBILGI is expected.
    /// </summary>
    public class FIRMABILGI : SUBEBILGI
    {
        private String _vergiDairesi;
        public String VergiDairesi
        {
            get { return _vergiDairesi; }
            set { _vergiDairesi = value; }
        }

        private String _vergiNosu;
        public String VergiNosu
        {
            get { return _vergiNosu; }
            set { _vergiNosu = value; }
        }

        private String _web;
        public String WEB
        {
            get { return _web; }
            set { _web = value; }
        }
    }

    /// <summary>
    /// Every numeric value here is stored as given; nothing in this class derives KdvTutar,
    /// AraToplam or TevkifatTutar from Adet, BirimFiyat, KdvOran or TevkifatOran, so callers must
    /// keep them consistent.
    /// </summary>
    public class FATURADETAY
    {
        private string _aciklama;
        public string Aciklama
        {
            get { return _aciklama; }
            set { _aciklama = value; }
        }
        
        /// <summary>
        /// A double, so fractional quantities are accepted; unset reads as 0.
        /// </summary>
        private double _adet;
        public double Adet
        {
            get { return _adet; }
            set { _adet = value; }
        }

        private string _birim;
        public string Birim
        {
            get { return _birim; }
            set { _birim = value; }
        }

        private double _birimFiyat;
        public double BirimFiyat
        {
            get { return _birimFiyat; }
            set { _birimFiyat = value; }
        }

        private double _kdvTutar;
        /// <summary>
        ///Bu Kalem için hesaplanan KDV Tutarıı. Tevkifat dikkate alınarak hesaplanır.
        /// </summary>
        public double KdvTutar
        {
            get { return _kdvTutar; }
            set { _kdvTutar = value; }
        }

        private double _kdvOran;
        public double KdvOran
        {
            get { return _kdvOran; }
            set { _kdvOran = value; }
        }

        /// <summary>
        /// Backs AraToplam; it is unrelated to the field of the same name in FATURA, which backs
        /// Toplam.
        /// </summary>
        private double _toplamTutar;
        /// <summary>
        ///Bu Kalem için hesaplanan Toplam Tutarı (KDV Hariç)
        /// </summary>
        public double AraToplam
        {
            get { return _toplamTutar; }
            set { _toplamTutar = value; }
        }

        private string _kdvMuafiyetSebebi;
        public string KdvSizlikNedeni
        {
            get { return _kdvMuafiyetSebebi; }
            set { _kdvMuafiyetSebebi = value; }
        }

        private Double _tevkifat;
        public Double TevkifatOran
        {
            get { return _tevkifat; }
            set { _tevkifat = value; }
        }

        private double _tevkifatTutar;
        /// <summary>
        ///Bu Kalem için hesaplanan Tevfikat Tutarı.
        /// </summary>
        public double TevkifatTutar
        {
            get { return _tevkifatTutar; }
            set { _tevkifatTutar = value; }
        }


        /// <summary>
        /// This per-entry array is the only input FATURA.KdvDagilim reads. It must be non-null,
        /// even if empty, whenever that getter runs.
        /// </summary>
        private KDVDAGILIM[] _kdvDagilim;
        public KDVDAGILIM[] KdvDagilim
        {            
            get { return _kdvDagilim; }
            set { _kdvDagilim = value; }
        }
    }

    /// <summary>
    /// One entry of a tax breakdown. The same type is used both for per-entry input on FATURADETAY
    /// and for the merged output built by FATURA.KdvDagilim.
    /// </summary>
    public class KDVDAGILIM
    {
        private string _kodu;
        public string Kodu
        {
            get { return _kodu; }
            set { _kodu = value; }
        }

        private string _adi;
        public string Adi
        {
            get { return _adi; }
            set { _adi = value; }
        }

        /// <summary>
        /// Together with Kodu, Adi and KdvSizlikNedeni this forms the grouping key in
        /// FATURA.KdvDagilim. Doubles are compared exactly, so 18 and 18.0000001 land in separate
        /// groups.
        /// </summary>
        private double _oran;
        public double Orani
        {
            get { return _oran; }
            set { _oran = value; }
        }

        private double _kdvTutari;
        public double KdvTutari
        {
            get { return _kdvTutari; }
            set { _kdvTutari = value; }
        }

        /// <summary>
        /// XML Hesaplamalarında gösterilecek sıra numarası
        /// </summary>
        private int _siraNo;
        /// <summary>
        /// FATURA.KdvDagilim ignores any value set here on input entries and assigns 1, 2, 3 and so
        /// on to the entries it returns.
        /// </summary>
        public int SiraNo
        {
            get { return _siraNo; }
            set { _siraNo = value; }
        }

        private double _uygulananTutar;
        /// <summary>
        /// İsteğe bağlı olan ve vergi kesintisine uygulanan tutarın ayrıca belirtilmesi için kullanılan alan.
        /// Doldurulmaz ise kesintinin uygulandığı tutar olarak varsayılacaktır
        /// </summary>
        public double UygulananTutar
        {
            // FATURA.KdvDagilim sums this per group. An entry that never set it adds 0 to that
            // sum.
            get { return _uygulananTutar; }
            set { _uygulananTutar = value; }
        }

        private String _kdvMuafiyetSebebi;
        public String KdvSizlikNedeni
        {
            get { return _kdvMuafiyetSebebi; }
            set { _kdvMuafiyetSebebi = value; }
        }
    }

    /// <summary>
    /// Apart from KdvDagilim, every member is a stored value. Totals such as Toplam, KdvTutar,
    /// NetToplam and GenelToplam are not recomputed from FaturaDetay by anything in this class.
    /// </summary>
    public class FATURA
    {
        private string _faturaTur;
        public string FaturaTur
        {
            get { return _faturaTur; }
            set { _faturaTur = value; }
        }

        private string _faturaTipi;
        public string FaturaTipi
        {
            get { return _faturaTipi; }
            set { _faturaTipi = value; }
        }

        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue, whereas IrsaliyeTarih and
        /// SiparisTarih use null for absent.
        /// </summary>
        private DateTime _tarih;
        public DateTime Tarih
        {
            get { return _tarih; }
            set { _tarih = value; }
        }

        private String _irsaliyeNo;
        public String IrsaliyeNo
        {
            get { return _irsaliyeNo; }
            set { _irsaliyeNo = value; }
        }

        private DateTime? _irsaliyeTarih;
        public DateTime? IrsaliyeTarih
        {
            get { return _irsaliyeTarih; }
            set { _irsaliyeTarih = value; }
        }

        private String _siparisNo;
        public String SiparisNo
        {
            get { return _siparisNo; }
            set { _siparisNo = value; }
        }
          private DateTime? _siparisTarih;
        public DateTime? SiparisTarih
        {
            get { return _siparisTarih; }
            set { _siparisTarih = value; }
        }
        private string _faturaNo;
        public string FaturaNo
        {
            get { return _faturaNo; }
            set { _faturaNo = value; }
        }

        private string _eFaturaNo;
        public string EFaturaNo
        {
            get { return _eFaturaNo; }
            set { _eFaturaNo = value; }
        }

        /// <summary>
        /// These flat fields mirror the SUBEBILGI and FIRMABILGI members but are separate storage.
        /// Assigning FirmaBilgi or SubeBilgi does not fill them, and setting them does not change
        /// those objects.
        /// </summary>
        private string _firmaUnvani;
        public string FirmaUnvani
        {
            get { return _firmaUnvani; }
            set { _firmaUnvani = value; }
        }
        private string _kapiNo;
        public string KapiNo
        {
            get { return _kapiNo; }
            set { _kapiNo = value; }
        }

        private string _cadde;
        public string Cadde
        {
            get { return _cadde; }
            set { _cadde = value; }
        }

        private string _bina;
        public string Bina
        {
            get { return _bina; }
            set { _bina = value; }
        }

        private string _binaNo;
        public string BinaNo
        {
            get { return _binaNo; }
            set { _binaNo = value; }
        }

        private string _ilce;
        public string Ilce
        {
            get { return _ilce; }
            set { _ilce = value; }
        }

        private string _sehir;
        public string Sehir
        {
            get { return _sehir; }
            set { _sehir = value; }
        }


        private string _postaKodu;
        public string PostaKodu
        {
            get { return _postaKodu; }
            set { _postaKodu = value; }
        }

        private string _bolge;
        public string Bolge
        {
            get { return _bolge; }
            set { _bolge = value; }
        }
        private string _ulke;
        public string Ulke
        {
            get { return _ulke; }
            set { _ulke = value; }
        }

        private string _vergiDairesi;
        public string VergiDairesi
        {
            get { return _vergiDairesi; }
            set { _vergiDairesi = value; }
        }
        private string _vergiNumarasi;
        public string VergiNumarasi
        {
            get { return _vergiNumarasi; }
            set { _vergiNumarasi = value; }
        }

        private string _telefon;
        public string Telefon
        {
            get { return _telefon; }
            set { _telefon = value; }
        }

        private string _faks;
        public string Faks
        {
            get { return _faks; }
            set { _faks = value; }
        }

        private string _eposta;
        public string EMail
        {
            get { return _eposta; }
            set { _eposta = value; }
        }

        private string _web;
        public string WEB
        {
            get { return _web; }
            set { _web = value; }
        }

        private string _aciklama;
        public string Aciklama
        {
            get { return _aciklama; }
            set { _aciklama = value; }
        }

        /// <summary>
        /// Reads as Guid.Empty until assigned.
        /// </summary>
        private Guid _uuid;
        public Guid UUID
        {
            get { return _uuid; }
            set { _uuid = value; }
        }

        /// <summary>
        /// Int32 defaults to 0 when unset.
        /// </summary>
        private Int32 _durum;
        public Int32 Durum
        {
            get { return _durum; }
            set { _durum = value; }
        }

        /// <summary>
        /// Faturaya ait kalemlerde belirtilen kdv oranlarının dağılımı.
        /// </summary>
        
        public KDVDAGILIM[] KdvDagilim {

            // Rebuilt on each read, so repeated reads return distinct arrays and editing a
            // returned entry changes neither FaturaDetay nor later results. Entries merge only
            // when all four key members are equal. Strings are compared by ordinal equality, and
            // two null strings count as equal.
            get {

                //Önce tüm kalemeler içinden oranların dağılımlarını bul
                var tds = new System.Collections.Generic.List<KDVDAGILIM>();
                // FaturaDetay must be set first; foreach over a null array throws
                // NullReferenceException.
                foreach (FATURADETAY k in this.FaturaDetay)
                {
                    // List.AddRange throws ArgumentNullException if an entry's KdvDagilim is null.
                    // An empty array contributes nothing.
                    tds.AddRange(k.KdvDagilim);    
                }

                //Bulunanları istenen formatta getir

                var result =
                (from KDVDAGILIM p in tds // aynı oranda, aynı kodda ve adda, aynı muafiyet sebebinde kdv olanları bul totalleri hesapla
                 group p by new { KdvOran = p.Orani, p.Kodu, p.Adi, p.KdvSizlikNedeni } into g
                 select new { g.Key.KdvOran, g.Key.KdvSizlikNedeni, KdvTutar = g.Sum(p => p.KdvTutari), Tutar = g.Sum(p => p.UygulananTutar), g.Key.Kodu, g.Key.Adi });


                //sonucu kdvdagilim arrayine at
                var curres = result.ToList();

                // Sized to the number of groups. If there are no entries at all, the result is an
                // empty array rather than null.
                KDVDAGILIM[] array = new KDVDAGILIM[curres.Count];

                
                // GroupBy yields groups in order of each key's first appearance, scanning entries
                // in FaturaDetay order. Example: entry one has {rate 18, code A, KdvTutari 18,
                // UygulananTutar 100}, and entry two has {rate 18, code A, 9, 50} plus {rate 8,
                // code B, 4, 50}. The result is {18, A, 27, 150, SiraNo 1} and {8, B, 4, 50,
                // SiraNo 2}.
                Int32 sNo = 0;
                foreach (var eleman in curres)
                {
                    // sNo is both the array index and SiraNo minus one, which keeps numbering
                    // 1-based and gap-free.
                    array[sNo] = new KDVDAGILIM() { Adi = eleman.Adi, Kodu = eleman.Kodu, Orani = eleman.KdvOran, KdvTutari = eleman.KdvTutar, UygulananTutar = eleman.Tutar, KdvSizlikNedeni = eleman.KdvSizlikNedeni, SiraNo = (sNo + 1) };
                    sNo++;
                    
                }
                return array;
            }

        }

        private string _doviz;
        public string Doviz
        {
            get { return _doviz; }
            set { _doviz = value; }
        }

        private double _dovizKuru;
        public double DovizKuru
        {
            get { return _dovizKuru; }
            set { _dovizKuru = value; }
        }

        private string _faturaDovizi;
        public string FaturaDovizi
        {
            get { return _faturaDovizi; }
            set { _faturaDovizi = value; }
        }

        /// <summary>
        /// Named Toplam but backed by _toplamTutar; it is set directly and never summed from
        /// FATURADETAY.AraToplam here.
        /// </summary>
        private double _toplamTutar;
        public double Toplam
        {
            get { return _toplamTutar; }
            set { _toplamTutar = value; }
        }

        private double _indirim;
        public double Indirim
        {
            get { return _indirim; }
            set { _indirim = value; }
        }

        private double _kdvTutar;
        public double KdvTutar
        {
            get { return _kdvTutar; }
            set { _kdvTutar = value; }
        }

        private double _netTutar;
        public double NetToplam
        {
            get { return _netTutar; }
            set { _netTutar = value; }
        }

        private double _genelToplam;
        public double GenelToplam
        {
            get { return _genelToplam; }
            set { _genelToplam = value; }
        }
        
        
        private string _kdvMuafiyetSebebi;
        public string KdvSizlikNedeni
        {
            get { return _kdvMuafiyetSebebi; }
            set { _kdvMuafiyetSebebi = value; }
        }
        
        /// <summary>
        /// Stored independently of Indirim; nothing here checks that the two agree.
        /// </summary>
        private bool _indirimYok;
        public bool IndirimYok
        {
            get { return _indirimYok; }
            set { _indirimYok = value; }
        }
        
        /// <summary>
        /// Nullable so that an absent value can be told apart from Guid.Empty.
        /// </summary>
        private Guid? _zarfNo;
        public Guid? ZarfNo
        {
            get { return _zarfNo; }
            set { _zarfNo = value; }
        }
        
        /// <summary>
        /// The array reference is returned as is, so changes made through it are seen by the next
        /// KdvDagilim read.
        /// </summary>
        private FATURADETAY[] _faturaDetaylari;
        public FATURADETAY[] FaturaDetay
        {
            get { return _faturaDetaylari; }
            set { _faturaDetaylari = value; }
        }
        
        /// <summary>
        /// Independent of the flat fields above, and may be null.
        /// </summary>
        private FIRMABILGI _firmaBilgi;
        public FIRMABILGI FirmaBilgi
        {
            get { return _firmaBilgi; }
            set { _firmaBilgi = value; }
        }
        
        /// <summary>
        /// Typed as the base class, so a FIRMABILGI instance can also be stored here.
        /// </summary>
        private SUBEBILGI _subeBilgi;
        public SUBEBILGI SubeBilgi
        {
            get { return _subeBilgi; }
            set { _subeBilgi = value; }
        }
    }
    #endregion
}
