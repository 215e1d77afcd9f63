/*
 * Entity row pairing a KAYNAK string with a HEDEF string, keyed by integer ID.
 */
namespace eFaturaPortal
{
    public class EFATURA_BIRIM
    {
        public int ID { get; set; }
        public string KAYNAK { get; set; }
        public string HEDEF { get; set; }
    }
}
