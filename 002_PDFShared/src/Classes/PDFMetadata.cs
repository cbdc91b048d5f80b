/*
 * Holds metadata read from a PDF as settable properties and derives page sizes from the stored
 * point values. Values that were never read keep markers: empty strings, DateTime.MinValue for
 * dates, and -1 for page count and dimensions. Millimetre and inch sizes come from two private
 * converters. The short-inch methods snap the fractional inch to halves, quarters or eighths
 * through calcShortValue before turning it into text.
 */
using System;
using System.Collections.Generic;

namespace PDFShared.Classes;

public class PDFMetadata
{
    /// <summary>
    /// The reader sets this to true only after all of its steps finished without an exception;
    /// while false, other properties may be partly filled or still at their defaults.
    /// </summary>
    private Boolean _hasReadMetadata                              = false;
    private bool    _passwordProtected                            = false;
    private string  _author                                       = string.Empty;
    private string  _title                                        = string.Empty;
    private string  _subject                                      = string.Empty;
    private string  _keywords                                     = string.Empty;
    private string  _creator                                      = string.Empty;
    private string  _producer                                     = string.Empty;
    private string  _trapped                                      = string.Empty;
    private DateTime  _creationDate                               = DateTime.MinValue;
    private DateTime  _modificationDate                           = DateTime.MinValue;
    private string  _version                                      = string.Empty;
    /// <summary>
    /// -1 marks a page count that was never read; the two dimension fields stay -1 when no page
    /// size was read.
    /// </summary>
    private int     _pageCount                                    = -1;
    private float   _pageWidthInPoint                             = -1;
    private float   _pageHeightInPoint                            = -1;
    private string  _permissions                                  = string.Empty;
    private List<string> _attachmentNames = new List<string>();

    public PDFMetadata()
    {

    }

    public bool HasReadMetadata
    {
        get => _hasReadMetadata;
        set => _hasReadMetadata = value;
    }

    public string Author
    {
        get => _author;
        set => _author = value;
    }

    public string Title
    {
        get => _title;
        set => _title = value;
    }

    public string Subject
    {
        get => _subject;
        set => _subject = value;
    }

    public string Keywords
    {
        get => _keywords;
        set => _keywords = value;
    }

    public string Creator
    {
        get => _creator;
        set => _creator = value;
    }

    public string Producer
    {
        get => _producer;
        set => _producer = value;
    }

    public string Trapped
    {
        get => _trapped;
        set => _trapped = value;
    }

    public DateTime CreationDate
    {
        get => _creationDate;
        set => _creationDate = value;
    }

    public DateTime ModificationDate
    {
        get => _modificationDate;
        set => _modificationDate = value;
    }

    public string Version
    {
        get => _version;
        set => _version = value;
    }

    public int PageCount
    {
        get => _pageCount;
        set => _pageCount = value;
    }

    public float PageWidthInPoint
    {
        get => _pageWidthInPoint;
        set => _pageWidthInPoint = value;
    }

    public float PageHeightInPoint
    {
        get => _pageHeightInPoint;
        set => _pageHeightInPoint = value;
    }

    public string Permissions
    {
        get => _permissions;
        set => _permissions = value;
    }

    public bool PasswordProtected
    {
        get => _passwordProtected;
        set => _passwordProtected = value;
    }

    public List<string> AttachmentNames
    {
        get => _attachmentNames;
        set => _attachmentNames = value;
    }
    
    /// <summary>
    /// Computed on every access from PageWidthInPoint, so it follows later changes to that
    /// property.
    /// </summary>
    public double PageWithInMM => dimensionInMMFrom(PageWidthInPoint);

    public double PageHeightInMM => dimensionInMMFrom(PageHeightInPoint);

    public double PageWithInInch => dimensionInInchFrom(PageWidthInPoint);

    public double PageHeightInInch => dimensionInInchFrom(PageHeightInPoint);

    /// <summary>
    /// Uses 0.3528 mm per point (25.4 / 72) and rounds to whole millimetres, e.g. 595 points gives
    /// 209.916, returned as 210.
    /// </summary>
    private double dimensionInMMFrom(float dimensionInPoints)
    {
        return Math.Round((dimensionInPoints * 0.3528f), 0);
    }

    /// <summary>
    /// A point is 1/72 inch, rounded to one decimal, e.g. 612 points gives 8.5 and 842 points gives
    /// 11.694..., returned as 11.7.
    /// </summary>
    private double dimensionInInchFrom(float dimensionInPoints)
    {
        return Math.Round((dimensionInPoints / 72.0f), 1);
    }
    
    /// <summary>
    /// Splits the width into whole and fractional inches, lets calcShortValue snap the fraction,
    /// then rounds to the places it reports: 612 points gives fraction 0.5 with one place, so
    /// "8.5"; 792 points gives fraction 0 with zero places, so "11".
    /// </summary>
    public string GetShortPageWithInInch()
    {
        double pageWidthInch = dimensionInInchFrom(PageWidthInPoint);

        double shortPageWidthInch = pageWidthInch - Math.Floor(pageWidthInch);
        shortPageWidthInch = calcShortValue(shortPageWidthInch, out int decimalPlaces);
        pageWidthInch = Math.Floor(pageWidthInch) + shortPageWidthInch;
        pageWidthInch = Math.Round(pageWidthInch, decimalPlaces);

        // ToString uses the current culture, so a fractional result may use a comma as separator.
        return (decimalPlaces == 0 ? (int) pageWidthInch : pageWidthInch).ToString() ?? string.Empty;
    }
    
    /// <summary>
    /// Same steps as GetShortPageWithInInch, applied to the height.
    /// </summary>
    public string GetShortPageHeightInInch()
    {
        double pageHeightInch = dimensionInInchFrom(PageHeightInPoint);
        
        double shortPageHeightInch = pageHeightInch - Math.Floor(pageHeightInch);
        shortPageHeightInch = calcShortValue(shortPageHeightInch, out int decimalPlaces);
        pageHeightInch = Math.Floor(pageHeightInch) + shortPageHeightInch;
        pageHeightInch = Math.Round(pageHeightInch, decimalPlaces);

        return (decimalPlaces == 0 ? (int)pageHeightInch : pageHeightInch).ToString() ?? string.Empty;
    }
    
    /// <summary>
    /// Snaps a remainder lying in a narrow band around 1/2, a quarter or an eighth to that exact
    /// fraction, checked in that order after zero; the out value is the number of decimals needed
    /// to print the result, e.g. 3 for 0.125.
    /// </summary>
    private double calcShortValue(double inchValueRemainder, out int decimalPlaces)
    {
        decimalPlaces = 0;
        if (Math.Abs(inchValueRemainder) == 0)
        {
            return 0;
        }

        // decimalPlaces is raised before each group of checks so that whatever returns carries its
        // own precision.
        decimalPlaces = 1;
        if (inchValueRemainder > 0.49f && inchValueRemainder < 0.51f)
        {
            return 0.5;
        }

        decimalPlaces = 2;
        if (inchValueRemainder > 0.245f && inchValueRemainder < 0.255f)
        {
            return 0.25;
        }

        if (inchValueRemainder > 0.745f && inchValueRemainder < 0.755f)
        {
            return 0.75;
        }

        decimalPlaces = 3;
        if (inchValueRemainder > 0.1225f && inchValueRemainder < 0.1275f)
        {
            return 0.125;
        }

        if (inchValueRemainder > 0.3725f && inchValueRemainder < 0.3775f)
        {
            return 0.375;
        }
        if (inchValueRemainder > 0.6225f && inchValueRemainder < 0.6275f)
        {
            return 0.625;
        }
        if (inchValueRemainder > 0.8725f && inchValueRemainder < 0.8775f)
        {
            return 0.875;
        }

        // No band matched, so one decimal is used, e.g. 0.69 becomes 0.7.
        decimalPlaces = 1;
        return Math.Round(inchValueRemainder, 1);
    }
}
