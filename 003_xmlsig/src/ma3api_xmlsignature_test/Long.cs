/*
 * Declares an empty internal class with no members.
 */
namespace ma3api_xmlsignature_test
{
    class Long
    {
    }
}
