#pragma warning disable 1591

namespace eFaturaPortal
{
	public  class ETS_CARI 
	{
		private int _CARIID;
		public int CARIID { get { return _CARIID; } set { _CARIID = value; } }

		private string _KODU;
		public string KODU { get { return _KODU; } set { _KODU = value; } }

		private string _UNVANI;
		public string UNVANI { get { return _UNVANI; } set { _UNVANI = value; } }

		private string _ADRES1;
		public string ADRES1 { get { return _ADRES1; } set { _ADRES1 = value; } }

		private string _ADRES2;
		public string ADRES2 { get { return _ADRES2; } set { _ADRES2 = value; } }

		private string _SEHIR;
		public string SEHIR { get { return _SEHIR; } set { _SEHIR = value; } }

		private string _PKODU;
		public string PKODU { get { return _PKODU; } set { _PKODU = value; } }

		private string _ULKE;
		public string ULKE { get { return _ULKE; } set { _ULKE = value; } }

		private string _VD;
		public string VD { get { return _VD; } set { _VD = value; } }

		private string _VDNO;
		public string VDNO { get { return _VDNO; } set { _VDNO = value; } }

		private string _EMAIL;
		public string EMAIL { get { return _EMAIL; } set { _EMAIL = value; } }

		private string _WEB;
		public string WEB { get { return _WEB; } set { _WEB = value; } }

		private string _YETKILI;
		public string YETKILI { get { return _YETKILI; } set { _YETKILI = value; } }

		private string _TEL1;
		public string TEL1 { get { return _TEL1; } set { _TEL1 = value; } }

		private string _TEL2;
		public string TEL2 { get { return _TEL2; } set { _TEL2 = value; } }

		private string _FAX;
		public string FAX { get { return _FAX; } set { _FAX = value; } }

		private string _GSM;
		public string GSM { get { return _GSM; } set { _GSM = value; } }

		private short? _AFIYATNO;
		public short? AFIYATNO { get { return _AFIYATNO; } set { _AFIYATNO = value; } }

		private double? _STDIND;
		public double? STDIND { get { return _STDIND; } set { _STDIND = value; } }

		private int? _VADEGUN;
		public int? VADEGUN { get { return _VADEGUN; } set { _VADEGUN = value; } }

		private double? _GFAIZ;
		public double? GFAIZ { get { return _GFAIZ; } set { _GFAIZ = value; } }

		private int? _FKODU;
		public int? FKODU { get { return _FKODU; } set { _FKODU = value; } }

		private string _EK1;
		public string EK1 { get { return _EK1; } set { _EK1 = value; } }

		private string _EK2;
		public string EK2 { get { return _EK2; } set { _EK2 = value; } }

		private string _EK3;
		public string EK3 { get { return _EK3; } set { _EK3 = value; } }

		private string _EK4;
		public string EK4 { get { return _EK4; } set { _EK4 = value; } }

		private string _EK5;
		public string EK5 { get { return _EK5; } set { _EK5 = value; } }

		private double? _DDEVIR;
		public double? DDEVIR { get { return _DDEVIR; } set { _DDEVIR = value; } }

		private double? _YDEVIR;
		public double? YDEVIR { get { return _YDEVIR; } set { _YDEVIR = value; } }

		private double? _ALISIND;
		public double? ALISIND { get { return _ALISIND; } set { _ALISIND = value; } }

		private string _TIP;
		public string TIP { get { return _TIP; } set { _TIP = value; } }

		private string _ADISOYADI;
		public string ADISOYADI { get { return _ADISOYADI; } set { _ADISOYADI = value; } }

		private string _DYERI;
		public string DYERI { get { return _DYERI; } set { _DYERI = value; } }

		private string _BABAADI;
		public string BABAADI { get { return _BABAADI; } set { _BABAADI = value; } }

		private System.DateTime? _DTARIHI;
		public System.DateTime? DTARIHI { get { return _DTARIHI; } set { _DTARIHI = value; } }

		private string _TCKIMLIKNO;
		public string TCKIMLIKNO { get { return _TCKIMLIKNO; } set { _TCKIMLIKNO = value; } }

		private string _CINSIYETI;
		public string CINSIYETI { get { return _CINSIYETI; } set { _CINSIYETI = value; } }

		private string _YAZISMA;
		public string YAZISMA { get { return _YAZISMA; } set { _YAZISMA = value; } }

		private string _UYENOT;
		public string UYENOT { get { return _UYENOT; } set { _UYENOT = value; } }

		private string _FIRMA;
		public string FIRMA { get { return _FIRMA; } set { _FIRMA = value; } }

		private string _ISADRES;
		public string ISADRES { get { return _ISADRES; } set { _ISADRES = value; } }

		private string _ISADRES2;
		public string ISADRES2 { get { return _ISADRES2; } set { _ISADRES2 = value; } }

		private string _ISADRES3;
		public string ISADRES3 { get { return _ISADRES3; } set { _ISADRES3 = value; } }

		private string _ISPKODU;
		public string ISPKODU { get { return _ISPKODU; } set { _ISPKODU = value; } }

		private string _ISTEL;
		public string ISTEL { get { return _ISTEL; } set { _ISTEL = value; } }

		private string _ISTEL2;
		public string ISTEL2 { get { return _ISTEL2; } set { _ISTEL2 = value; } }

		private string _ISTEL3;
		public string ISTEL3 { get { return _ISTEL3; } set { _ISTEL3 = value; } }

		private string _ISFAXNO;
		public string ISFAXNO { get { return _ISFAXNO; } set { _ISFAXNO = value; } }

		private string _CEPTEL;
		public string CEPTEL { get { return _CEPTEL; } set { _CEPTEL = value; } }

		private string _EVADRES;
		public string EVADRES { get { return _EVADRES; } set { _EVADRES = value; } }

		private string _EVADRES2;
		public string EVADRES2 { get { return _EVADRES2; } set { _EVADRES2 = value; } }

		private string _EVADRES3;
		public string EVADRES3 { get { return _EVADRES3; } set { _EVADRES3 = value; } }

		private string _EVPKODU;
		public string EVPKODU { get { return _EVPKODU; } set { _EVPKODU = value; } }

		private string _EVTEL;
		public string EVTEL { get { return _EVTEL; } set { _EVTEL = value; } }

		private string _EVFAX;
		public string EVFAX { get { return _EVFAX; } set { _EVFAX = value; } }

		private string _GRUBU;
		public string GRUBU { get { return _GRUBU; } set { _GRUBU = value; } }

		private string _MESLEK;
		public string MESLEK { get { return _MESLEK; } set { _MESLEK = value; } }

		private string _GOREVI;
		public string GOREVI { get { return _GOREVI; } set { _GOREVI = value; } }

		private string _ARACTEL;
		public string ARACTEL { get { return _ARACTEL; } set { _ARACTEL = value; } }

		private string _ESIADI;
		public string ESIADI { get { return _ESIADI; } set { _ESIADI = value; } }

		private string _COCUK1;
		public string COCUK1 { get { return _COCUK1; } set { _COCUK1 = value; } }

		private string _COCUK2;
		public string COCUK2 { get { return _COCUK2; } set { _COCUK2 = value; } }

		private System.DateTime? _EVLILIKT;
		public System.DateTime? EVLILIKT { get { return _EVLILIKT; } set { _EVLILIKT = value; } }

		private string _SAC;
		public string SAC { get { return _SAC; } set { _SAC = value; } }

		private int? _BOY;
		public int? BOY { get { return _BOY; } set { _BOY = value; } }

		private int? _KILO;
		public int? KILO { get { return _KILO; } set { _KILO = value; } }

		private string _HASTALIKLAR;
		public string HASTALIKLAR { get { return _HASTALIKLAR; } set { _HASTALIKLAR = value; } }

		private string _KANGRUBU;
		public string KANGRUBU { get { return _KANGRUBU; } set { _KANGRUBU = value; } }

		private string _KREDIKARTNO;
		public string KREDIKARTNO { get { return _KREDIKARTNO; } set { _KREDIKARTNO = value; } }

		private string _UYENO;
		public string UYENO { get { return _UYENO; } set { _UYENO = value; } }

		private System.DateTime? _UYEBASLAMA;
		public System.DateTime? UYEBASLAMA { get { return _UYEBASLAMA; } set { _UYEBASLAMA = value; } }

		private System.DateTime? _UYEBITIS;
		public System.DateTime? UYEBITIS { get { return _UYEBITIS; } set { _UYEBITIS = value; } }

		private string _UYELIKTIPI;
		public string UYELIKTIPI { get { return _UYELIKTIPI; } set { _UYELIKTIPI = value; } }

		private string _UYEKISITIPI;
		public string UYEKISITIPI { get { return _UYEKISITIPI; } set { _UYEKISITIPI = value; } }

		private string _ACILDURUM;
		public string ACILDURUM { get { return _ACILDURUM; } set { _ACILDURUM = value; } }

		private string _REF1;
		public string REF1 { get { return _REF1; } set { _REF1 = value; } }

		private string _REF2;
		public string REF2 { get { return _REF2; } set { _REF2 = value; } }

		private string _SATISTEMSIL;
		public string SATISTEMSIL { get { return _SATISTEMSIL; } set { _SATISTEMSIL = value; } }

		private int? _SATISTID;
		public int? SATISTID { get { return _SATISTID; } set { _SATISTID = value; } }

		private string _KARTNO;
		public string KARTNO { get { return _KARTNO; } set { _KARTNO = value; } }

		private string _STATUSU;
		public string STATUSU { get { return _STATUSU; } set { _STATUSU = value; } }

		private int? _HESAPID;
		public int? HESAPID { get { return _HESAPID; } set { _HESAPID = value; } }

		private string _NOTLAR;
		public string NOTLAR { get { return _NOTLAR; } set { _NOTLAR = value; } }

		private string _DOVIZ;
		public string DOVIZ { get { return _DOVIZ; } set { _DOVIZ = value; } }

		private string _CGRUBU;
		public string CGRUBU { get { return _CGRUBU; } set { _CGRUBU = value; } }

		private string _KKSAHIBI;
		public string KKSAHIBI { get { return _KKSAHIBI; } set { _KKSAHIBI = value; } }

		private string _KKSGECTRHAY;
		public string KKSGECTRHAY { get { return _KKSGECTRHAY; } set { _KKSGECTRHAY = value; } }

		private string _KKSGECTRHYIL;
		public string KKSGECTRHYIL { get { return _KKSGECTRHYIL; } set { _KKSGECTRHYIL = value; } }

		private string _KKCV2;
		public string KKCV2 { get { return _KKCV2; } set { _KKCV2 = value; } }

		private double? _KLIMITI;
		public double? KLIMITI { get { return _KLIMITI; } set { _KLIMITI = value; } }

		private double? _EKTUTAR1;
		public double? EKTUTAR1 { get { return _EKTUTAR1; } set { _EKTUTAR1 = value; } }

		private double? _EKTUTAR2;
		public double? EKTUTAR2 { get { return _EKTUTAR2; } set { _EKTUTAR2 = value; } }

		private double? _EKTUTAR3;
		public double? EKTUTAR3 { get { return _EKTUTAR3; } set { _EKTUTAR3 = value; } }

		private double? _EKTUTAR4;
		public double? EKTUTAR4 { get { return _EKTUTAR4; } set { _EKTUTAR4 = value; } }

		private System.DateTime? _EKTARIH1;
		public System.DateTime? EKTARIH1 { get { return _EKTARIH1; } set { _EKTARIH1 = value; } }

		private System.DateTime? _EKTARIH2;
		public System.DateTime? EKTARIH2 { get { return _EKTARIH2; } set { _EKTARIH2 = value; } }

		private System.DateTime? _EKTARIH3;
		public System.DateTime? EKTARIH3 { get { return _EKTARIH3; } set { _EKTARIH3 = value; } }

		private string _GKODU;
		public string GKODU { get { return _GKODU; } set { _GKODU = value; } }

		private double? _DDDEVIR;
		public double? DDDEVIR { get { return _DDDEVIR; } set { _DDDEVIR = value; } }

		private double? _DYDEVIR;
		public double? DYDEVIR { get { return _DYDEVIR; } set { _DYDEVIR = value; } }

		private string _KARTTURU;
		public string KARTTURU { get { return _KARTTURU; } set { _KARTTURU = value; } }

		private double? _INDORAN;
		public double? INDORAN { get { return _INDORAN; } set { _INDORAN = value; } }

		private double? _ASIMORAN;
		public double? ASIMORAN { get { return _ASIMORAN; } set { _ASIMORAN = value; } }

		private string _KSKODU;
		public string KSKODU { get { return _KSKODU; } set { _KSKODU = value; } }

		private int? _GRUPID;
		public int? GRUPID { get { return _GRUPID; } set { _GRUPID = value; } }

		private int? _ALISHESAPID;
		public int? ALISHESAPID { get { return _ALISHESAPID; } set { _ALISHESAPID = value; } }

		private int? _SUBEID;
		public int? SUBEID { get { return _SUBEID; } set { _SUBEID = value; } }

		private string _SUBE;
		public string SUBE { get { return _SUBE; } set { _SUBE = value; } }

		private string _HESAPNO;
		public string HESAPNO { get { return _HESAPNO; } set { _HESAPNO = value; } }

		private string _BANKAKODU;
		public string BANKAKODU { get { return _BANKAKODU; } set { _BANKAKODU = value; } }

		private string _IBANKODU;
		public string IBANKODU { get { return _IBANKODU; } set { _IBANKODU = value; } }

		private string _HIKAYESI;
		public string HIKAYESI { get { return _HIKAYESI; } set { _HIKAYESI = value; } }

		private string _SUBEADI;
		public string SUBEADI { get { return _SUBEADI; } set { _SUBEADI = value; } }

		private string _ADRES3;
		public string ADRES3 { get { return _ADRES3; } set { _ADRES3 = value; } }

		private int? _ACENTAID_;
		public int? ACENTAID_ { get { return _ACENTAID_; } set { _ACENTAID_ = value; } }

		private string _BANKAADI;
		public string BANKAADI { get { return _BANKAADI; } set { _BANKAADI = value; } }

		private string _URUNLER;
		public string URUNLER { get { return _URUNLER; } set { _URUNLER = value; } }

		private int? _GERCEKLESTI;
		public int? GERCEKLESTI { get { return _GERCEKLESTI; } set { _GERCEKLESTI = value; } }

		private string _KISAUNVANI;
		public string KISAUNVANI { get { return _KISAUNVANI; } set { _KISAUNVANI = value; } }

		private string _ULKEKODU;
		public string ULKEKODU { get { return _ULKEKODU; } set { _ULKEKODU = value; } }

		private double? _MAAS;
		public double? MAAS { get { return _MAAS; } set { _MAAS = value; } }

		private string _GLNNO;
		public string GLNNO { get { return _GLNNO; } set { _GLNNO = value; } }

		private int? _ACARIID;
		public int? ACARIID { get { return _ACARIID; } set { _ACARIID = value; } }

		private string _ADI;
		public string ADI { get { return _ADI; } set { _ADI = value; } }

		private string _SOYADI;
		public string SOYADI { get { return _SOYADI; } set { _SOYADI = value; } }

		private string _FATHESAPKODU;
		public string FATHESAPKODU { get { return _FATHESAPKODU; } set { _FATHESAPKODU = value; } }

	}

}
#pragma warning restore 1591
