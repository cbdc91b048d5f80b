// Stand-in for the program's hidden-string table. The code looks its own texts up by number (or key)
// under some thirty class and method names; all of them reach this one class (HiddenStrings.GlobalUsings.cs
// and the members of the classes that also hold other things). It returns a plain token built from the
// id or key, the form the code itself uses in ProcessingHistoryStore: no table, no text, no decoding.
using System.Globalization;

namespace PDFShared
{
    public static class HiddenStrings
    {
        public static string Token(int id) => "ZalvoNix_" + id.ToString(CultureInfo.InvariantCulture);

        public static string Token(string key) => "ZalvoNix_" + key;

        public static string Get(int id) => Token(id);

        public static string GetString(int id) => Token(id);

        public static string Lookup(int id) => Token(id);

        public static string Decrypt(int id) => Token(id);

        public static string GetValue(string key) => Token(key);

        // LowLevel.Strings.GetString("...")
        public static class Strings
        {
            public static string GetString(string key) => Token(key);
        }
    }
}
