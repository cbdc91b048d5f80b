/*
 * A WinForms control that previews how a data extraction rule applies to a chosen page of sample
 * text. SetCandidates fills the page selector and subscribes to the preview and selector events.
 * Picking a page runs the rule through the preview control. The preview reports back through
 * KeywordMatched, whose result is written to the read-only result box, and through TextExtracted,
 * which is re-raised as SampleSelected. Page changes do nothing until Add has run while a page is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

#pragma warning disable IDE0090
#pragma warning disable CS0108
#pragma warning disable CS0219
#pragma warning disable CS8625

public sealed partial class DataRuleEditorControl : UserControl, IExtractionRuleStore
{
    public DataRuleEditorControl()
    {
        InitializeComponent();
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler Committed
    {
        get { return committed; }
        set { committed = value; }
    }
    /// <summary>
    /// The store's changed handler is the Committed delegate itself, so reading or setting it
    /// through the interface reads or replaces the property.
    /// </summary>
    EventHandler IExtractionRuleStore.GetChanged() => Committed;
    void IExtractionRuleStore.SetChanged(EventHandler value) => Committed = value;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler<StringEventArgs> SampleSelected
    {
        get { return sampleSelected; }
        set { sampleSelected = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler<StringEventArgs> TextExtracted
    {
        get { return textExtracted; }
        set { textExtracted = value; }
    }

    private EventHandler? committed;
    private EventHandler<StringEventArgs>? sampleSelected;
    private EventHandler<StringEventArgs>? textExtracted;

    private void DataRuleEditorControl_Load(object sender, EventArgs e)
    {
        // Skips the localized text lookup when the control is hosted in the designer.
        if (DesignMode) return;

        pageSelector.SetDisplayedText(LocalizedStrings.GetPageSelectorText());
    }

    public void AttachZoomController(ZoomBar zoomBar)
    {
        pdfPreview.AttachZoomController(zoomBar);
    }

    public void ResetValues()
    {
        pdfPreview.DetachZoomController();
    }

    public void SetCandidates(List<string> pages)
    {
        pdfPreview.TextExtracted += PdfPreview_TextExtracted;
        pdfPreview.KeywordMatched += PdfPreview_KeywordMatched;

        pageSelector.Pages = pages;
        pageSelector.SelectedPageChanged += PageSelector_SelectedPageChanged;
    }

    /// <summary>
    /// Starts true so page changes run no extraction before Add has stored a rule with a page
    /// selected; Add clears it.
    /// </summary>
    bool extractionSuppressed = true;
    /// <summary>
    /// For document-text rules hosted on a RuleSettingsForm, the page name is replaced by the
    /// form's text; otherwise it passes through. Any null part of the rule chain counts as false.
    /// </summary>
    private string ResolveText(string text)
    {
        if ((rule?.General?.DataDetermination?.GetSourceIsDocumentText() ?? false)
            && FindForm() is RuleSettingsForm parent)
        {
            return parent.GetText(text);
        }

        return text;
    }
    private void ExtractFromPage(string text)
    {
        if (extractionSuppressed) return;

        pdfPreview.ExtractData(rule, ResolveText(text));

        // The event carries the raw page name, not the resolved text.
        TextExtracted?.Invoke(this, new PDFShared.Classes.StringEventArgs { Text = text });
    }
    private void ShowResult(string result, string detail)
    {
        var tableText = string.Empty;

        // An empty or null result becomes a localized message, and document-text rules also get an
        // OCR hint for the selected page.
        if (string.IsNullOrEmpty(result))
        {
            result = LocalizedStrings.GetResourceString25373855();

            if (rule.General.DataDetermination.GetSourceIsDocumentText())
            {
                tableText = OcrHints.GetOcrHint(ResolveText(pageSelector.SelectedPage));
            }
        }

        // For example, result "42" and detail "Page 1" with no hint give "42\r\nPage 1".
        var text = result + "\r\n" + detail + tableText;

        resultTextBox.Text = text;
        // Shades the whole text light grey by selecting all of it, then collapses the selection to
        // the start.
        resultTextBox.Select(0, text.Length);
        resultTextBox.SelectionBackColor = System.Drawing.Color.FromArgb(232, 232, 232);
        resultTextBox.Select(0, 0);
    }

    public void Update(DataExtractionRule extractionRule)
    {
    }

    /// <summary>
    /// Stores the rule. If a page is already chosen, it extracts at once and enables extraction on
    /// later page changes.
    /// </summary>
    public void Add(DataExtractionRule extractionRule)
    {
        rule = extractionRule;

        if (!string.IsNullOrWhiteSpace(pageSelector.SelectedPage))
        {
            pdfPreview.ExtractData(rule, ResolveText(pageSelector.SelectedPage));
            extractionSuppressed = false;
        }
    }

    /// <summary>
    /// Reports every rule as held, whatever is passed.
    /// </summary>
    public bool Contains(DataExtractionRule extractionRule)
    {
        return true;
    }

    public string Translate(string value)
    {
        return value;
    }

    /// <summary>
    /// Extracts from the rule's example file even while page-change extraction is suppressed.
    /// </summary>
    public void LoadExampleRule(DataExtractionRule extractionRule)
    {
        rule = extractionRule;
        pdfPreview.ExtractData(rule, ResolveText(rule.General.DataType.SelectedExampleFile));
    }

    /// <summary>
    /// Replaces the rule only; nothing is extracted until the next page change or Add.
    /// </summary>
    public void SetRule(DataExtractionRule extractionRule)
    {
        rule = extractionRule;
    }

    public void SetInputText(string text)
    {
        pageSelector.SelectPage(text);
    }

    /// <summary>
    /// Starts as an empty rule, so null-safe reads in ResolveText have an object before any rule is
    /// set.
    /// </summary>
    private DataExtractionRule rule = new();

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void PdfPreview_TextExtracted(object sender, PdfPreviewControl2.ExtractedTextEventArgs e)
    {
        SampleSelected?.Invoke(this, new StringEventArgs { Text = e.GetText() });
    }

    /// <summary>
    /// Passes the match result and detail straight to the result box.
    /// </summary>
    private void PdfPreview_KeywordMatched(object sender, PdfPreviewControl2.KeywordMatchEventArgs e)
    {
        ShowResult(e.GetResult(), e.GetDetail());
    }

    private void PageSelector_SelectedPageChanged(object sender, StringEventArgs e)
    {
        ExtractFromPage(e.Text);
    }
}
