/*
 * Holds the settings for one data-reading pass: extraction rules, source and content paths, an
 * open PDF document, a profile id, preview and failure flags, a cache of sequential values and a
 * cancellation token. Every property is a plain get/set pair with no checks, so callers fill in
 * what they need before use. Only GetContentPath adds logic, choosing between the two paths.
 */
using System.Collections.Generic;
using System.Threading;
using Patagames.Pdf.Net;

namespace PDFShared.Classes._Data;

public class DataReaderConfig
{
    private DataExtractionRules _rules;
    private string _path;
    private string _contentPath;
    private bool _readFirstOfGroupOnly;
    private bool _allowFailedExtractions;
    /// <summary>
    /// Only stored here; nothing in this class opens or disposes the document.
    /// </summary>
    private PdfDocument _pdfDocument;
    private int _profileId;
    private bool _isPreview;

    /// <summary>
    /// Keyed by group id and extraction rule id. It stays null until a caller assigns a dictionary,
    /// since no initializer sets it.
    /// </summary>
    private Dictionary<(int GroupId, int ExtractionRuleId), string> _cachedSequentialValues;

    /// <summary>
    /// Defaults to CancellationToken.None, so a config built without a token can never be
    /// cancelled.
    /// </summary>
    private CancellationToken _cancellationToken = CancellationToken.None;

    public DataExtractionRules Rules
    {
        get
        {
            return _rules;
        }
        set
        {
            _rules = value;
        }
    }

    public string Path
    {
        get
        {
            return _path;
        }
        set
        {
            _path = value;
        }
    }

    public string ContentPath
    {
        get
        {
            return _contentPath;
        }
        set
        {
            _contentPath = value;
        }
    }

    /// <summary>
    /// Falls back to Path when ContentPath is null or empty. For example, ContentPath "" and Path
    /// "a.pdf" gives "a.pdf".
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
            return _readFirstOfGroupOnly;
        }
        set
        {
            _readFirstOfGroupOnly = value;
        }
    }

    public bool AllowFailedExtractions
    {
        get
        {
            return _allowFailedExtractions;
        }
        set
        {
            _allowFailedExtractions = value;
        }
    }

    public PdfDocument PdfDocument
    {
        get
        {
            return _pdfDocument;
        }
        set
        {
            _pdfDocument = value;
        }
    }

    public int ProfileId
    {
        get
        {
            return _profileId;
        }
        set
        {
            _profileId = value;
        }
    }

    public bool IsPreview
    {
        get
        {
            return _isPreview;
        }
        set
        {
            _isPreview = value;
        }
    }

    public Dictionary<(int GroupId, int ExtractionRuleId), string> CachedSequentialValues
    {
        get
        {
            return _cachedSequentialValues;
        }
        set
        {
            _cachedSequentialValues = value;
        }
    }

    public CancellationToken CancellationToken
    {
        get
        {
            return _cancellationToken;
        }
        set
        {
            _cancellationToken = value;
        }
    }
}
