/*
 * Declares a dual (IDispatch and vtable) COM-visible interface under a fixed GUID, whose three
 * string-returning methods COM clients can call.
 */
using System.Runtime.InteropServices;

namespace ma3api_xmlsignature_test
{
    /// <summary>
    /// DelphiImporter's COM interface.
    /// </summary>
    [Guid("CC6F73A1-018A-40C1-A4D7-D8F6CA8355EA")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface DelphiAraYuz
    {
        string test(string aa, string bb);
        string readCertificate();
        string Imzalat(string[] FaturaXML, string XMLPath, string Password);
    }
}
