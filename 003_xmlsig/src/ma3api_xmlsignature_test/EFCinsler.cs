namespace ma3api_xmlsignature_test
{
    /// <summary>
    /// Currency codes offered as targets of the currency mapping (EFATURA_DOVIZ); the mapped name
    /// goes into FATURA.Doviz and XMLOlustur writes it as the currencyID. TRL is the lira, as
    /// Utils.KaynakToHedefDoviz names it; XMLOlustur writes it as TRY.
    /// </summary>
    public enum EFDovizCins
    {
        TRL, USD, EUR, GBP, CHF, JPY, CAD, AUD, DKK, SEK, NOK, SAR, KWD, AED, QAR, RUB, CNY, AZN, BGN, RON
    }

    /// <summary>
    /// UN/ECE Recommendation 20 unit codes used on Turkish e-invoices, offered as targets of the
    /// unit mapping (EFATURA_BIRIM); the mapped name goes into FATURADETAY.Birim and XMLOlustur
    /// writes it as the unitCode. NIU is what Utils.KaynakToHedefBirim gives for "Adet".
    /// </summary>
    public enum EFBirimCins
    {
        NIU, C62, KGM, GRM, TNE, LTR, MLT, MTR, CMT, KTM, MTK, MTQ, DAY, HUR, MIN, MON, ANN, KWH, BX, PA, SET, PR, DZN
    }
}
