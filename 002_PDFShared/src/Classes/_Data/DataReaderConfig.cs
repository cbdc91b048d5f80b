using System.Collections.Generic;
using System.Threading;
using Patagames.Pdf.Net;

namespace PDFShared.Classes._Data;

/// <summary>
/// Holds the settings for one reading pass over a PDF: rules, file paths, flags, the open document
/// and a cancellation token.
/// </summary>
public class DataReaderConfig
{
    private DataExtractionRules dje_zPMB67JW8R5MWJWZH6AUJ5_ejd;
    private string dje_zW8KDYGZQ9W9TZJDKWWMCC_ejd;
    private string dje_z62VPJK3GS7WAVP96P3ADF_ejd;
    private bool dje_z6XN52SWKNPXKFYBYU67FQ36ZPTDA_ejd;
    private bool dje_zHJRAQVPML7T484SVULC9XKN4EF6M6LGS7NHF568N_ejd;
    private PdfDocument dje_zS7DF96AB3PRCGS3GHDUHELPKS94Q_ejd;
    private int dje_zYWZ4JE8FZQGVVADHZZET4_ejd;
    private bool dje_z77PH7H85S2XL3BASZERZA_ejd;

    private Dictionary<(int GroupId, int ExtractionRuleId), string> dje_zJTEVJ2N6SSSQG88YY5F33E3SKHQQ_ejd;

    /// <summary>
    /// Defaults to CancellationToken.None, so a config built without a token can never be
    /// cancelled.
    /// </summary>
    private CancellationToken dje_zGENR8YN66NT2SBL3UBZNR_ejd = CancellationToken.None;

    public DataExtractionRules Rules
    {
        get
        {
            return dje_zPMB67JW8R5MWJWZH6AUJ5_ejd;
        }
        set
        {
            dje_zPMB67JW8R5MWJWZH6AUJ5_ejd = value;
        }
    }

    public string Path
    {
        get
        {
            return dje_zW8KDYGZQ9W9TZJDKWWMCC_ejd;
        }
        set
        {
            dje_zW8KDYGZQ9W9TZJDKWWMCC_ejd = value;
        }
    }

    public string ContentPath
    {
        get
        {
            return dje_z62VPJK3GS7WAVP96P3ADF_ejd;
        }
        set
        {
            dje_z62VPJK3GS7WAVP96P3ADF_ejd = value;
        }
    }

    /// <summary>
    /// Returns ContentPath when it has text, otherwise Path; an empty ContentPath counts as unset,
    /// so Path is used.
    /// </summary>
    public string GetContentPath()
    {
        if (!string.IsNullOrEmpty(ContentPath))
        {
            return ContentPath;
        }

        return Path;
    }

    public bool ReadFirstOfGroupOnly
    {
        get
        {
            return dje_z6XN52SWKNPXKFYBYU67FQ36ZPTDA_ejd;
        }
        set
        {
            dje_z6XN52SWKNPXKFYBYU67FQ36ZPTDA_ejd = value;
        }
    }

    public bool AllowFailedExtractions
    {
        get
        {
            return dje_zHJRAQVPML7T484SVULC9XKN4EF6M6LGS7NHF568N_ejd;
        }
        set
        {
            dje_zHJRAQVPML7T484SVULC9XKN4EF6M6LGS7NHF568N_ejd = value;
        }
    }

    public PdfDocument PdfDocument
    {
        get
        {
            return dje_zS7DF96AB3PRCGS3GHDUHELPKS94Q_ejd;
        }
        set
        {
            dje_zS7DF96AB3PRCGS3GHDUHELPKS94Q_ejd = value;
        }
    }

    public int ProfileId
    {
        get
        {
            return dje_zYWZ4JE8FZQGVVADHZZET4_ejd;
        }
        set
        {
            dje_zYWZ4JE8FZQGVVADHZZET4_ejd = value;
        }
    }

    public bool IsPreview
    {
        get
        {
            return dje_z77PH7H85S2XL3BASZERZA_ejd;
        }
        set
        {
            dje_z77PH7H85S2XL3BASZERZA_ejd = value;
        }
    }

    /// <summary>
    /// Keyed by the pair of group id and extraction rule id; it is not created here, so it stays
    /// null until a caller assigns it.
    /// </summary>
    public Dictionary<(int GroupId, int ExtractionRuleId), string> CachedSequentialValues
    {
        get
        {
            return dje_zJTEVJ2N6SSSQG88YY5F33E3SKHQQ_ejd;
        }
        set
        {
            dje_zJTEVJ2N6SSSQG88YY5F33E3SKHQQ_ejd = value;
        }
    }

    public CancellationToken CancellationToken
    {
        get
        {
            return dje_zGENR8YN66NT2SBL3UBZNR_ejd;
        }
        set
        {
            dje_zGENR8YN66NT2SBL3UBZNR_ejd = value;
        }
    }
}
