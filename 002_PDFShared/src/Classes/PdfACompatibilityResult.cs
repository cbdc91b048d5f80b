namespace PDFShared.Classes
{
    /// <summary>
    /// The outcome of a PDF/A conversion: success, the reason of a failure (Details) and the notes
    /// on what the conversion changed (ConversionDetails).
    /// </summary>
    public class PdfACompatibilityResult
    {
        public bool ConversionSuccess { get; set; }

        public string Details { get; set; } = string.Empty;

        public string ConversionDetails { get; set; } = string.Empty;
    }
}
