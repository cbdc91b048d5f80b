// Holders of the readable names FilterEditorControl's designer reads and no file declares, in the form of
// 002's ReadableNames.cs: a readable name holds itself.
namespace PDFShared.Global
{
    internal static class Abfragen
    {
        public const string FilterDescriptionSuffix = "FilterDescriptionSuffix";
    }
}

namespace PDFShared.Abfragen
{
    internal static class Rückgabe
    {
        public const string FehlerVorgangNichtDurchführbar1 = "FehlerVorgangNichtDurchführbar1";
        public const string FehlerVorgangNichtDurchführbar2 = "FehlerVorgangNichtDurchführbar2";
        public const string FehlerNichtDurchführbarTitle = "FehlerNichtDurchführbarTitle";
    }
}
