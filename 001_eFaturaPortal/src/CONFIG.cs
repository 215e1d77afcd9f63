/*
 * Entity row keyed by integer CONFIGID, holding PROGNAME, SECTIONSTR, KEYNAME and VALUESTR strings
 * plus an optional TYPES number.
 */
namespace eFaturaPortal
{
    using System;
    
    public class CONFIG
    {
        public int CONFIGID { get; set; }
        public string PROGNAME { get; set; }
        public string SECTIONSTR { get; set; }
        public string KEYNAME { get; set; }
        public string VALUESTR { get; set; }
        public Nullable<int> TYPES { get; set; }
        public string ALTERNATIVES { get; set; }
    }
}
