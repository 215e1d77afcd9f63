using System.Linq;
using System.Xml;

namespace ma3api_xmlsignature_test
{
    /// <summary>
    /// Builds the UBL-TR invoice document and reads it back.
    /// </summary>
    public static class XMLHelper
    {
        public static int xPat;

        /// <summary>
        /// Finds the first element under node along a slash-separated path of local names
        /// ("AccountingSupplierParty/Party/PartyName/Name"), whatever namespace the elements are in;
        /// a non-empty prefix also requires that namespace prefix. Null when absent.
        /// </summary>
        public static XmlNode SelectSingleNode(XmlNode node, string path, string prefix = "")
        {
            if (node == null) return null;
            string test = string.IsNullOrEmpty(prefix) ? "" : " and starts-with(name(),'" + prefix + ":')";
            return node.SelectSingleNode(string.Join("/", path.Split('/').Select(p => "*[local-name()='" + p + "'" + test + "]")));
        }
    }
}
