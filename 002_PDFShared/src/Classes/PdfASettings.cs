using System.Collections.Generic;

namespace PDFShared.Classes;

/// <summary>
/// The PDF/A version a ConvertToPdfA task produces, and whether files already in that version are
/// left as they are.
/// </summary>
public class PdfASettings
{
    public enum PdfAVersions
    {
        PdfA1b,
        PdfA2b,
        PdfA3b
    }

    public PdfAVersions Version { get; set; } = PdfAVersions.PdfA2b;

    public bool SkipIfAlreadyPdfA { get; set; }

    public static List<PdfAVersions> GetAvailableVersions()
    {
        return new List<PdfAVersions> { PdfAVersions.PdfA1b, PdfAVersions.PdfA2b, PdfAVersions.PdfA3b };
    }

    /// <summary>
    /// The short name in the form read from a file's XMP metadata ("A2b"), so the two compare
    /// equal.
    /// </summary>
    public static string GetVersionDisplayName(PdfAVersions version)
    {
        switch (version)
        {
            case PdfAVersions.PdfA1b: return "A1b";
            case PdfAVersions.PdfA2b: return "A2b";
            case PdfAVersions.PdfA3b: return "A3b";
            default: return string.Empty;
        }
    }

    public static string GetVersionDescription(PdfAVersions version)
    {
        switch (version)
        {
            case PdfAVersions.PdfA1b: return SharedGlobalStrings.PdfA1bDescription;
            case PdfAVersions.PdfA2b: return SharedGlobalStrings.PdfA2bDescription;
            case PdfAVersions.PdfA3b: return SharedGlobalStrings.PdfA3bDescription;
            default: return string.Empty;
        }
    }
}
