// The preview of the text-of-pages tab (ExtractionRuleEditor.cs) under the names that editor calls:
// the file and the text-of-pages determination it shows, the extraction it starts, whether the page was
// found and its text event.

using PDFShared.Classes._Data;
using System;

partial class PdfPreviewControl
{
    private ZoomBar zoomBar;

    public string DocumentPath { get; set; }

    public DataExtractionRuleDeterminationByTextOfPages TextRuleDetermination { get; set; }

    public bool PageFound => IsPageLocated();

    public EventHandler<ExtractedTextEventArgs> TextExtracted
    {
        get => GetExtractedTextHandler();
        set => SetExtractedTextHandler(value);
    }

    /// <summary>
    /// Shows the rule on DocumentPath: the text-of-pages determination is read as the keyword
    /// determination it shares its page and area settings with.
    /// </summary>
    public void BeginExtraction(DataExtractionRule rule)
    {
        SetDetermination(new DataExtractionRuleDeterminationByKeyword
        {
            PageDetermination = TextRuleDetermination.PageDetermination,
            AreaDetermination = TextRuleDetermination.AreaDetermination,
            ExampleFilePath = DocumentPath
        });
        LoadRule(rule);
    }

    /// <summary>
    /// The preview draws the page at its own size, so the zoom bar is only kept while it is
    /// attached and hidden while it has nothing to zoom.
    /// </summary>
    public void AttachZoomController(ZoomBar bar)
    {
        zoomBar = bar;
        zoomBar.Visible = false;
    }

    public void DetachZoomController()
    {
        if (zoomBar != null)
        {
            zoomBar.Visible = true;
            zoomBar = null;
        }
    }
}
