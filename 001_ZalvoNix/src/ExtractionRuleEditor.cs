/*
 * Edits how pages are chosen for a data extraction rule and previews the text the rule extracts.
 * BindSources connects the page selector, page-determination editor and PDF preview, and Add then
 * loads a rule and starts the first extraction. A page change or a determination edit updates the
 * shared rule, restarts extraction in the preview and raises DataChanged. The preview's
 * TextExtracted callback fills the result box, shaded grey when a page matched and reddish when
 * none did.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class ExtractionRuleEditor : UserControl, IExtractionRuleStore
{
    /// <summary>
    /// Stays true until Add runs with a non-blank selected page. While true, SelectPage and
    /// ApplyPageDetermination return at once, and ShowExtractedText skips DataChanged.
    /// </summary>
    private bool isInitializing = true;

    #region Public properties

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler DataChanged { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler<StringEventArgs> TextExtracted { get; set; }

    #endregion

    #region Public variables, objects

    /// <summary>
    /// Add and RefreshRule replace this rule object; ApplyPageDetermination writes into it and
    /// every extraction is started from it.
    /// </summary>
    private PDFShared.Classes._Data.DataExtractionRule rule = new PDFShared.Classes._Data.DataExtractionRule();

    #endregion

    #region Constructor

    public ExtractionRuleEditor()
    {
        InitializeComponent();
    }

    #endregion

    #region Control methods

    private void ExtractionRuleEditor_Load(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        pageSelector.SetDisplayedText(LocalizedStrings.GetPageSelectorText());
    }

    #endregion

    #region Public methods

    public void AttachZoomController(ZoomBar zoomBar)
    {
        pdfPreview.AttachZoomController(zoomBar);
    }

    /// <summary>
    /// Only detaches the zoom bar from the preview; the rule and the selected page are left as they
    /// are.
    /// </summary>
    public void ResetSelection()
    {
        pdfPreview.DetachZoomController();
    }

    /// <summary>
    /// Add reads pageSelector.SelectedPage, so the sources are bound here before a rule is loaded.
    /// </summary>
    public void BindSources(List<string> sources)
    {
        pdfPreview.TextExtracted += PdfPreview_TextExtracted;

        pageDeterminationEditor.TextDetermination = PDFShared.Classes._Data.DataDetermination.TextDeterminations.Keyword;
        pageDeterminationEditor.Changed += PageDeterminationEditor_Changed;

        pageSelector.Pages = sources;
        pageSelector.SelectedPageChanged += PageSelector_SelectedPageChanged;
    }

    /// <summary>
    /// Passes the path through RuleSettingsForm.GetText only when the rule marks its source as
    /// document text and the host form is a RuleSettingsForm. A null rule, General or
    /// DataDetermination makes the test false, so the path comes back unchanged.
    /// </summary>
    private string ResolveDocumentPath(string path)
    {
        return rule?.General?.DataDetermination?.GetSourceIsDocumentText() ?? false
            ? (FindForm() is RuleSettingsForm form ? form.GetText(path) : path)
            : path;
    }

    private void SelectPage(string path)
    {
        if (isInitializing)
            return;

        pdfPreview.DocumentPath = ResolveDocumentPath(path);
        // The preview reads its page settings from the rule's text-of-pages determination, so they
        // are handed over before extraction restarts.
        pdfPreview.TextRuleDetermination = rule.DeterminationByTextOfPages;
        pdfPreview.BeginExtraction(rule);
        DataChanged?.Invoke(this, EventArgs.Empty);
    }

    private void ApplyPageDetermination()
    {
        if (isInitializing)
            return;

        // Copies the editor's value into the rule, because the preview and BeginExtraction read it
        // from the rule rather than from the editor.
        rule.DeterminationByTextOfPages.PageDetermination = pageDeterminationEditor.PageDetermination;

        pdfPreview.TextRuleDetermination = rule.DeterminationByTextOfPages;
        pdfPreview.BeginExtraction(rule);
        DataChanged?.Invoke(this, EventArgs.Empty);
    }

    private void ShowExtractedText(string text)
    {
        // Raised for every result, including during initialization and when no page was found.
        TextExtracted?.Invoke(this, new StringEventArgs() { Text = text });

        // Worked example: a found page shows the text on a 232,232,232 grey. Otherwise it shows a
        // message chosen by whether the page type is All, plus an OCR hint for the document, on a
        // 243,232,232 tint.
        if (pdfPreview.PageFound)
        {
            richTextBoxResult.Text = text;
            // The background colour applies only to the selected text, so everything is selected
            // first and the selection is then collapsed to 0,0.
            richTextBoxResult.Select(0, text.Length);
            richTextBoxResult.SelectionBackColor = Color.FromArgb(232, 232, 232);
            richTextBoxResult.Select(0, 0);
        }
        else
        {
            richTextBoxResult.Text = (pdfPreview.TextRuleDetermination.PageDetermination.Type == PDFShared.Classes._Data.DataPageDetermination.Types.All
                ? LocalizedStrings.GetResourceString25373526()
                : LocalizedStrings.GetResourceString25373494())
                + OcrHints.GetOcrHint(pdfPreview.DocumentPath);
            richTextBoxResult.Select(0, richTextBoxResult.Text.Length);
            richTextBoxResult.SelectionBackColor = Color.FromArgb(243, 232, 232);
            richTextBoxResult.Select(0, 0);
        }

        if (isInitializing)
            return;
        DataChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region Set methods

    /// <summary>
    /// Writes only the editor's page determination into the given rule; the rule's other settings
    /// are not touched.
    /// </summary>
    public void Update(PDFShared.Classes._Data.DataExtractionRule extractionRule)
    {
        extractionRule.DeterminationByTextOfPages.PageDetermination = pageDeterminationEditor.PageDetermination;
    }

    /// <summary>
    /// With a blank selected page no extraction starts and isInitializing stays true, so later page
    /// and determination events are ignored.
    /// </summary>
    public void Add(PDFShared.Classes._Data.DataExtractionRule extractionRule)
    {
        rule = extractionRule;

        pageDeterminationEditor.LoadDataDetermination(extractionRule.General.DataDetermination);
        pageDeterminationEditor.PageDetermination = extractionRule.DeterminationByTextOfPages.PageDetermination;

        pdfPreview.TextRuleDetermination = extractionRule.DeterminationByTextOfPages;
        pdfPreview.DocumentPath = ResolveDocumentPath(pageSelector.SelectedPage);

        if (!string.IsNullOrWhiteSpace(pageSelector.SelectedPage))
        {
            pdfPreview.BeginExtraction(extractionRule);

            isInitializing = false;
        }
    }

    /// <summary>
    /// Accepts every rule.
    /// </summary>
    public bool Contains(PDFShared.Classes._Data.DataExtractionRule extractionRule)
    {
        return true;
    }

    /// <summary>
    /// Returns the key unchanged.
    /// </summary>
    public string Translate(string key)
    {
        return key;
    }

    /// <summary>
    /// The interface reads and writes the change handler through DataChanged.
    /// </summary>
    EventHandler IExtractionRuleStore.GetChanged() => DataChanged;

    void IExtractionRuleStore.SetChanged(EventHandler value) => DataChanged = value;

    /// <summary>
    /// Restarts extraction even while isInitializing is true. It does not reload the determination
    /// editor or raise DataChanged itself.
    /// </summary>
    public void RefreshRule(PDFShared.Classes._Data.DataExtractionRule extractionRule)
    {
        rule = extractionRule;
        pdfPreview.TextRuleDetermination = rule.DeterminationByTextOfPages;
        pdfPreview.DocumentPath = ResolveDocumentPath(pageSelector.SelectedPage);
        pdfPreview.BeginExtraction(rule);
    }

    #endregion

    #region Others

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractionRuleEditor));
        this.tableLayoutPanelPages = new System.Windows.Forms.TableLayoutPanel();
        this.pageSelector = new PageSelector2();
        this.labelResult = new System.Windows.Forms.Label();
        this.panelSpacer = new System.Windows.Forms.Panel();
        this.panelSeparator = new System.Windows.Forms.Panel();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tabPageDocument = new System.Windows.Forms.TabPage();
        this.tabPageDetermination = new System.Windows.Forms.TabPage();
        this.pageDeterminationEditor = new PageDeterminationEditor();
        this.tableLayoutPanelResult = new System.Windows.Forms.TableLayoutPanel();
        this.richTextBoxResult = new System.Windows.Forms.RichTextBox();
        this.pdfPreview = new PdfPreviewControl();
        this.tableLayoutPanelPages.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.tabPageDocument.SuspendLayout();
        this.tabPageDetermination.SuspendLayout();
        this.tableLayoutPanelResult.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelPages
        // 
        resources.ApplyResources(this.tableLayoutPanelPages, StringTable.Get(25166657));
        this.tableLayoutPanelPages.Controls.Add(this.pageSelector, 0, 0);
        this.tableLayoutPanelPages.Name = StringTable.Get(25166657);
        // 
        // pageSelector
        // 
        resources.ApplyResources(this.pageSelector, StringTable.Get(25168096));
        this.pageSelector.BackColor = System.Drawing.SystemColors.Window;
        this.pageSelector.SetDisplayedText(StringTable.Get(25168067));
        this.pageSelector.Name = StringTable.Get(25168096);
        this.pageSelector.SelectedPageChanged = null;
        this.pageSelector.SelectedPage = string.Empty;
        // 
        // labelResult
        // 
        resources.ApplyResources(this.labelResult, StringTable.Get(25356151));
        this.labelResult.Name = StringTable.Get(25356151);
        // 
        // panelSpacer
        // 
        resources.ApplyResources(this.panelSpacer, StringTable.Get(25167023));
        this.panelSpacer.Name = StringTable.Get(25167023);
        // 
        // panelSeparator
        // 
        this.panelSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.panelSeparator, StringTable.Get(25368975));
        this.panelSeparator.Name = StringTable.Get(25368975);
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabPageDocument);
        this.tabControl.Controls.Add(this.tabPageDetermination);
        resources.ApplyResources(this.tabControl, StringTable.Get(25406864));
        this.tabControl.Name = StringTable.Get(25406864);
        this.tabControl.SelectedIndex = 0;
        // 
        // tabPageDocument
        // 
        this.tabPageDocument.BackColor = System.Drawing.SystemColors.Window;
        this.tabPageDocument.Controls.Add(this.tableLayoutPanelPages);
        resources.ApplyResources(this.tabPageDocument, StringTable.Get(25167010));
        this.tabPageDocument.Name = StringTable.Get(25167010);
        // 
        // tabPageDetermination
        // 
        this.tabPageDetermination.BackColor = System.Drawing.SystemColors.Window;
        this.tabPageDetermination.Controls.Add(this.pageDeterminationEditor);
        resources.ApplyResources(this.tabPageDetermination, StringTable.Get(25167057));
        this.tabPageDetermination.Name = StringTable.Get(25167057);
        // 
        // pageDeterminationEditor
        // 
        resources.ApplyResources(this.pageDeterminationEditor, StringTable.Get(25166902));
        this.pageDeterminationEditor.BackColor = System.Drawing.SystemColors.Window;
        this.pageDeterminationEditor.Name = StringTable.Get(25166902);
        this.pageDeterminationEditor.Changed = null;
        this.pageDeterminationEditor.TextDetermination = PDFShared.Classes._Data.DataDetermination.TextDeterminations.Keyword;
        // 
        // tableLayoutPanelResult
        // 
        resources.ApplyResources(this.tableLayoutPanelResult, StringTable.Get(25370320));
        this.tableLayoutPanelResult.Controls.Add(this.richTextBoxResult, 0, 0);
        this.tableLayoutPanelResult.Controls.Add(this.labelResult, 0, 0);
        this.tableLayoutPanelResult.Name = StringTable.Get(25370320);
        // 
        // richTextBoxResult
        // 
        this.richTextBoxResult.BackColor = System.Drawing.SystemColors.Window;
        this.richTextBoxResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(this.richTextBoxResult, StringTable.Get(25168336));
        this.richTextBoxResult.Name = StringTable.Get(25168336);
        this.richTextBoxResult.ReadOnly = true;
        // 
        // pdfPreview
        // 
        resources.ApplyResources(this.pdfPreview, StringTable.Get(25167248));
        this.pdfPreview.BackColor = System.Drawing.SystemColors.Window;
        this.pdfPreview.Name = StringTable.Get(25167248);
        this.pdfPreview.TextExtracted = null;
        // 
        // ExtractionRuleEditor
        // 
        resources.ApplyResources(this, StringTable.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.pdfPreview);
        this.Controls.Add(this.panelSpacer);
        this.Controls.Add(this.panelSeparator);
        this.Controls.Add(this.tableLayoutPanelResult);
        this.Controls.Add(this.tabControl);
        this.DoubleBuffered = true;
        this.Name = StringTable.Get(25167170);
        this.Load += new System.EventHandler(this.ExtractionRuleEditor_Load);
        this.tableLayoutPanelPages.ResumeLayout(false);
        this.tableLayoutPanelPages.PerformLayout();
        this.tabControl.ResumeLayout(false);
        this.tabPageDocument.ResumeLayout(false);
        this.tabPageDocument.PerformLayout();
        this.tabPageDetermination.ResumeLayout(false);
        this.tabPageDetermination.PerformLayout();
        this.tableLayoutPanelResult.ResumeLayout(false);
        this.tableLayoutPanelResult.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPages;
    private PageSelector2 pageSelector;
    private System.Windows.Forms.Label labelResult;
    private System.Windows.Forms.Panel panelSpacer;
    private System.Windows.Forms.Panel panelSeparator;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageDocument;
    private System.Windows.Forms.TabPage tabPageDetermination;
    private PageDeterminationEditor pageDeterminationEditor;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelResult;
    private System.Windows.Forms.RichTextBox richTextBoxResult;
    private PdfPreviewControl pdfPreview;

    #endregion

    #region Events

    /// <summary>
    /// Extraction results arrive here from the preview.
    /// </summary>
    private void PdfPreview_TextExtracted(object sender, PdfPreviewControl.ExtractedTextEventArgs e)
    {
        ShowExtractedText(e.GetText());
    }

    private void PageDeterminationEditor_Changed(object sender , EventArgs e)
    {
        ApplyPageDetermination();
    }

    /// <summary>
    /// e.Text carries the newly selected page path.
    /// </summary>
    private void PageSelector_SelectedPageChanged(object sender , StringEventArgs e)
    {
        SelectPage(e.Text);
    }

    #endregion
}
