/*
 * Same KAYNAK-to-HEDEF pair shape as EFATURA_BIRIM, read through ETSDBs' EFATURA_DOVIZ set.
 */
namespace eFaturaPortal
{
    public class EFATURA_DOVIZ
    {
        public int ID { get; set; }
        public string KAYNAK { get; set; }
        public string HEDEF { get; set; }
    }
}
