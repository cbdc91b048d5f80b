// Stand-in for DevExpress.Pdf.Localization, with the one text the code asks for: the message the
// ghostscript-based converter stand-in gives its transparency issue.
namespace DevExpress.Pdf.Localization
{
    public enum PdfCoreStringId
    {
        PdfA3AInfoMessageTransparencyPresent
    }

    public static class PdfCoreLocalizer
    {
        public static string GetString(PdfCoreStringId id)
        {
            return PdfConversionReport.TransparencyMessage;
        }
    }
}
