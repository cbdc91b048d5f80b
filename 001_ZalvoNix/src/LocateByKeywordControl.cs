/*
 * A Windows Forms editor for the keyword-locating part of a data extraction rule, with a live
 * preview of the extracted value. BindControls wires the child editors and the page selector, and
 * Add then loads a rule into them and ends the loading phase. After that, each editor change is
 * written into the preview's keyword determination, the rule is queued for preview again, and
 * RuleChanged is raised. The preview reports back through ValueExtracted, and the value or a
 * not-found message appears in the result box. Update copies the editors' current values back into
 * a rule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed class LocateByKeywordControl : System.Windows.Forms.UserControl, IExtractionRuleStore {
    public LocateByKeywordControl() {
        InitializeComponent();
    }

    /// <summary>
    /// Stays true until Add finishes. While true, the Update* methods and ApplySelectedPage return
    /// at once, so change events raised as Add fills the editors neither re-run the preview nor
    /// raise RuleChanged.
    /// </summary>
    private bool isLoading = true;

    private DataExtractionRule rule = new DataExtractionRule();
    private DataDetermination dataDetermination = new DataDetermination();

    private event System.EventHandler ruleChanged;
    private event System.EventHandler<StringEventArgs> textEdited;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public EventHandler RuleChanged { get => ruleChanged; set => ruleChanged = value; }
    /// <summary>
    /// The interface accessors go through RuleChanged, so both routes share one delegate.
    /// </summary>
    EventHandler IExtractionRuleStore.GetChanged() => RuleChanged;
    void IExtractionRuleStore.SetChanged(EventHandler value) => RuleChanged = value;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public EventHandler<StringEventArgs> TextEdited { get => textEdited; set => textEdited = value; }

    /// <summary>
    /// Skipped in the designer, where localized text lookup is not wanted.
    /// </summary>
    private void LocateByKeywordControl_Load(object sender, EventArgs e) {
        if (DesignMode)
            return;

        pageSelector.SetDisplayedText(LocalizedStrings.GetSelectPageText());
    }

    public void SetZoomBar(ZoomBar zoomBar) {
        previewControl.SetZoomProvider(zoomBar);
    }

    public void ResetPreview() {
        previewControl.ClearZoomProvider();
    }

    /// <summary>
    /// Only subscribes handlers; editor events that fire before Add are ignored because isLoading
    /// is still true.
    /// </summary>
    public void BindControls(System.Collections.Generic.List<string> pages) {
        previewControl.ValueExtracted += PreviewControl_ValueExtracted;

        pageDeterminationEditor.Changed += PageDeterminationEditor_Changed;

        dataAreaControl.DataChanged += DataAreaControl_DataChanged;
        pageDeterminationEditor.TextDetermination = DataDetermination.TextDeterminations.Keyword;

        extension1Control.Changed += Extension1Control_Changed;
        extension2Control.Changed += Extension2Control_Changed;

        pageSelector.Pages = pages;
        pageSelector.SelectedPageChanged += PageSelector_SelectedPageChanged;
    }

    /// <summary>
    /// When the determination takes its source from document text and the host form is a
    /// RuleSettingsForm, returns that form's text for the page; otherwise the page string itself
    /// becomes the preview path. A null determination compares unequal to true and falls through to
    /// the page.
    /// </summary>
    private string ResolveSource(string page) {
        return dataDetermination?.GetSourceIsDocumentText() == true && FindForm() is RuleSettingsForm settingsForm ? settingsForm.GetText(page) : page;
    }

    private void ApplySelectedPage(string page) {
        if (isLoading)
            return;

        previewControl.PdfPath = ResolveSource(page);
        previewControl.QueueApplyRule(rule);

        RuleChanged?.Invoke(this, EventArgs.Empty);
    }

    private void UpdatePageDetermination() {
        if (isLoading)
            return;

        previewControl.KeywordDetermination.PageDetermination = pageDeterminationEditor.PageDetermination;
        previewControl.QueueApplyRule(rule);

        RuleChanged?.Invoke(this, EventArgs.Empty);
    }

    private void UpdateAreaDetermination() {
        if (isLoading)
            return;

        previewControl.KeywordDetermination.AreaDetermination = dataAreaControl.DataArea;
        previewControl.QueueApplyRule(rule);

        RuleChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Both extension editors lead here, so a change in either pushes both areas to the preview and
    /// refreshes both tab titles.
    /// </summary>
    private void UpdateAreaExtensions() {
        if (isLoading)
            return;

        previewControl.KeywordDetermination.AreaExtensions1 = extension1Control.DataArea;
        previewControl.KeywordDetermination.AreaExtensions2 = extension2Control.DataArea;
        previewControl.QueueApplyRule(rule);

        UpdateExtensionTabTitles();

        RuleChanged?.Invoke(this, EventArgs.Empty);
    }

    private void UpdateExtensionTabTitles() {
        // The active marker is appended whenever GetIsActive() returns anything other than false.
        extension1TabPage.Text = LocalizedStrings.GetAreaExtension1Text() + (extension1Control.DataArea.GetIsActive() == false ? string.Empty : StringTable.Get(25303781) + LocalizedStrings.GetActiveText() + StringTable.Get(25303772));
        extension2TabPage.Text = LocalizedStrings.GetAreaExtension2Text() + (extension2Control.DataArea.GetIsActive() == false ? string.Empty : StringTable.Get(25303781) + LocalizedStrings.GetActiveText() + StringTable.Get(25303772));
    }

    /// <summary>
    /// TextEdited is raised even during loading; only RuleChanged is held back.
    /// </summary>
    private void ShowExtractedValue(string text) {
        TextEdited?.Invoke(this, new PDFShared.Classes.StringEventArgs {
            Text = text
        });

        // A match shows the value on a light gray background. Otherwise a reddish tint marks a
        // message chosen by whether the page determination is OnePage, followed by an OCR hint for
        // the current path. Select(0, 0) clears the selection used for coloring.
        if (previewControl.HasPageMatch == true) {
            resultRichTextBox.Text = text;
            resultRichTextBox.Select(0, text.Length);
            resultRichTextBox.SelectionBackColor = Color.FromArgb(232, 232, 232);
            resultRichTextBox.Select(0, 0);
        }
        else {
            resultRichTextBox.Text = (previewControl.KeywordDetermination.PageDetermination.Type == DataPageDetermination.Types.OnePage ? LocalizedStrings.GetOnePageNotFoundText() : LocalizedStrings.GetResourceString25373494()) + OcrHints.GetOcrHint(previewControl.PdfPath);
            resultRichTextBox.Select(0, resultRichTextBox.Text.Length);
            resultRichTextBox.SelectionBackColor = Color.FromArgb(243, 232, 232);
            resultRichTextBox.Select(0, 0);
        }

        if (isLoading)
            return;

        RuleChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Writes the editor values into the given rule's keyword determination and leaves its other
    /// sections unchanged.
    /// </summary>
    public void Update(DataExtractionRule rule) {
        rule.DeterminationByKeyword.PageDetermination = pageDeterminationEditor.PageDetermination;
        rule.DeterminationByKeyword.AreaDetermination = dataAreaControl.DataArea;

        rule.DeterminationByKeyword.AreaExtensions1 = extension1Control.DataArea;
        rule.DeterminationByKeyword.AreaExtensions2 = extension2Control.DataArea;
    }

    /// <summary>
    /// Order matters: the editor receives the determination before its page determination, and the
    /// determination is applied to the area editor only after its DataArea is set.
    /// </summary>
    public void Add(DataExtractionRule rule) {
        this.rule = rule;
        dataDetermination = rule.General.DataDetermination;
        pageDeterminationEditor.LoadDetermination(dataDetermination);
        pageDeterminationEditor.PageDetermination = rule.DeterminationByKeyword.PageDetermination;

        dataAreaControl.DataArea = rule.DeterminationByKeyword.AreaDetermination;
        ApplyDeterminationToEditors();

        extension1Control.DataArea = rule.DeterminationByKeyword.AreaExtensions1;
        extension2Control.DataArea = rule.DeterminationByKeyword.AreaExtensions2;
        UpdateExtensionTabTitles();

        previewControl.KeywordDetermination = rule.DeterminationByKeyword;
        previewControl.PdfPath = ResolveSource(pageSelector.SelectedPage);

        // The preview is queued only when a text determination is chosen and a non-blank source
        // path resolved.
        if (rule.General.DataDetermination.TextDetermination != DataDetermination.TextDeterminations.None && string.IsNullOrWhiteSpace(previewControl.PdfPath) == false)
            previewControl.QueueApplyRule(this.rule);

        // From here on, editor changes update the preview and raise RuleChanged.
        isLoading = false;
    }

    public bool Contains(DataExtractionRule rule) {
        return true;
    }

    public string Translate(string text) {
        return text;
    }

    /// <summary>
    /// Not guarded by isLoading and raises no RuleChanged; it replaces the held rule, resolves the
    /// source again and queues a preview.
    /// </summary>
    public void ApplyRule(DataExtractionRule rule) {
        this.rule = rule;
        previewControl.PdfPath = ResolveSource(pageSelector.SelectedPage);
        previewControl.QueueApplyRule(this.rule);
    }

    /// <summary>
    /// Only updates the editors; the preview path stays as it is until the next page change or
    /// ApplyRule resolves it again.
    /// </summary>
    public void SetDetermination(DataDetermination determination) {
        dataDetermination = determination;
        ApplyDeterminationToEditors();
    }

    private void ApplyDeterminationToEditors() {
        pageDeterminationEditor.ApplyDetermination(dataDetermination);
        dataAreaControl.SetDetermination(dataDetermination);
    }

    protected override void Dispose(bool disposing) {
        if (disposing == true && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    private AreaExtensionControl extension1Control;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage sourceTabPage;
    private PageDeterminationEditor pageDeterminationEditor;
    private System.Windows.Forms.TabPage pageTabPage;
    private DataAreaControl dataAreaControl;
    private System.Windows.Forms.TabPage areaTabPage;
    private AreaExtensionControl extension2Control;
    private System.Windows.Forms.RichTextBox resultRichTextBox;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel pageTableLayoutPanel;
    private System.Windows.Forms.Label resultLabel;
    private ExtractionPreviewControl previewControl;
    private System.Windows.Forms.Panel spacerPanel;
    private System.Windows.Forms.Panel separatorPanel;
    private System.Windows.Forms.TabPage extension1TabPage;
    private System.Windows.Forms.TabPage extension2TabPage;
    private System.Windows.Forms.TableLayoutPanel resultTableLayoutPanel;
    private PageSelector2 pageSelector;

    /// <summary>
    /// Layout code: the event properties are set to null here, and BindControls attaches the real
    /// handlers afterwards.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocateByKeywordControl));
        this.pageTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.pageSelector = new PageSelector2();
        this.resultLabel = new System.Windows.Forms.Label();
        this.spacerPanel = new System.Windows.Forms.Panel();
        this.separatorPanel = new System.Windows.Forms.Panel();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.sourceTabPage = new System.Windows.Forms.TabPage();
        this.pageTabPage = new System.Windows.Forms.TabPage();
        this.pageDeterminationEditor = new PageDeterminationEditor();
        this.areaTabPage = new System.Windows.Forms.TabPage();
        this.dataAreaControl = new DataAreaControl();
        this.extension1TabPage = new System.Windows.Forms.TabPage();
        this.extension1Control = new AreaExtensionControl();
        this.extension2TabPage = new System.Windows.Forms.TabPage();
        this.extension2Control = new AreaExtensionControl();
        this.resultTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.resultRichTextBox = new System.Windows.Forms.RichTextBox();
        this.previewControl = new ExtractionPreviewControl();
        this.pageTableLayoutPanel.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.sourceTabPage.SuspendLayout();
        this.pageTabPage.SuspendLayout();
        this.areaTabPage.SuspendLayout();
        this.extension1TabPage.SuspendLayout();
        this.extension2TabPage.SuspendLayout();
        this.resultTableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // pageTableLayoutPanel
        resources.ApplyResources(this.pageTableLayoutPanel, StringTable.Get(25166657));
        this.pageTableLayoutPanel.Controls.Add(this.pageSelector, 0, 0);
        this.pageTableLayoutPanel.Name = StringTable.Get(25166657);
        // pageSelector
        resources.ApplyResources(this.pageSelector, StringTable.Get(25168096));
        this.pageSelector.BackColor = System.Drawing.SystemColors.Window;
        this.pageSelector.SetDisplayedText(StringTable.Get(25168067));
        this.pageSelector.Name = StringTable.Get(25168096);
        this.pageSelector.SelectedPageChanged = null;
        this.pageSelector.SelectedPage = "";
        // resultLabel
        resources.ApplyResources(this.resultLabel, StringTable.Get(25356151));
        this.resultLabel.Name = StringTable.Get(25356151);
        // spacerPanel
        resources.ApplyResources(this.spacerPanel, StringTable.Get(25167023));
        this.spacerPanel.Name = StringTable.Get(25167023);
        // separatorPanel
        this.separatorPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        resources.ApplyResources(this.separatorPanel, StringTable.Get(25368975));
        this.separatorPanel.Name = StringTable.Get(25368975);
        // tabControl
        this.tabControl.Controls.Add(this.sourceTabPage);
        this.tabControl.Controls.Add(this.pageTabPage);
        this.tabControl.Controls.Add(this.areaTabPage);
        this.tabControl.Controls.Add(this.extension1TabPage);
        this.tabControl.Controls.Add(this.extension2TabPage);
        resources.ApplyResources(this.tabControl, StringTable.Get(25406864));
        this.tabControl.Name = StringTable.Get(25406864);
        this.tabControl.SelectedIndex = 0;
        // sourceTabPage
        this.sourceTabPage.BackColor = System.Drawing.SystemColors.Window;
        this.sourceTabPage.Controls.Add(this.pageTableLayoutPanel);
        resources.ApplyResources(this.sourceTabPage, StringTable.Get(25167010));
        this.sourceTabPage.Name = StringTable.Get(25167010);
        // pageTabPage
        this.pageTabPage.BackColor = System.Drawing.SystemColors.Window;
        this.pageTabPage.Controls.Add(this.pageDeterminationEditor);
        resources.ApplyResources(this.pageTabPage, StringTable.Get(25167057));
        this.pageTabPage.Name = StringTable.Get(25167057);
        // pageDeterminationEditor
        resources.ApplyResources(this.pageDeterminationEditor, StringTable.Get(25166902));
        this.pageDeterminationEditor.BackColor = System.Drawing.SystemColors.Window;
        this.pageDeterminationEditor.Name = StringTable.Get(25166902);
        this.pageDeterminationEditor.Changed = null;
        this.pageDeterminationEditor.TextDetermination = DataDetermination.TextDeterminations.Keyword;
        // areaTabPage
        this.areaTabPage.BackColor = System.Drawing.SystemColors.Window;
        this.areaTabPage.Controls.Add(this.dataAreaControl);
        resources.ApplyResources(this.areaTabPage, StringTable.Get(25166876));
        this.areaTabPage.Name = StringTable.Get(25166876);
        // dataAreaControl
        resources.ApplyResources(this.dataAreaControl, StringTable.Get(25166856));
        this.dataAreaControl.BackColor = System.Drawing.SystemColors.Window;
        this.dataAreaControl.Name = StringTable.Get(25166856);
        this.dataAreaControl.DataChanged = null;
        // extension1TabPage
        this.extension1TabPage.BackColor = System.Drawing.SystemColors.Window;
        this.extension1TabPage.Controls.Add(this.extension1Control);
        resources.ApplyResources(this.extension1TabPage, StringTable.Get(25166958));
        this.extension1TabPage.Name = StringTable.Get(25166958);
        // extension1Control
        resources.ApplyResources(this.extension1Control, StringTable.Get(25166934));
        this.extension1Control.BackColor = System.Drawing.SystemColors.Window;
        this.extension1Control.Name = StringTable.Get(25166934);
        this.extension1Control.Changed = null;
        // extension2TabPage
        this.extension2TabPage.BackColor = System.Drawing.SystemColors.Window;
        this.extension2TabPage.Controls.Add(this.extension2Control);
        resources.ApplyResources(this.extension2TabPage, StringTable.Get(25167295));
        this.extension2TabPage.Name = StringTable.Get(25167295);
        // extension2Control
        resources.ApplyResources(this.extension2Control, StringTable.Get(25167271));
        this.extension2Control.BackColor = System.Drawing.SystemColors.Window;
        this.extension2Control.Name = StringTable.Get(25167271);
        this.extension2Control.Changed = null;
        // resultTableLayoutPanel
        resources.ApplyResources(this.resultTableLayoutPanel, StringTable.Get(25370320));
        this.resultTableLayoutPanel.Controls.Add(this.resultRichTextBox, 0, 0);
        this.resultTableLayoutPanel.Controls.Add(this.resultLabel, 0, 0);
        this.resultTableLayoutPanel.Name = StringTable.Get(25370320);
        // resultRichTextBox
        this.resultRichTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.resultRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(this.resultRichTextBox, StringTable.Get(25168336));
        this.resultRichTextBox.Name = StringTable.Get(25168336);
        this.resultRichTextBox.ReadOnly = true;
        // previewControl
        resources.ApplyResources(this.previewControl, StringTable.Get(25167248));
        this.previewControl.Name = StringTable.Get(25167248);
        this.previewControl.ValueExtracted = null;
        // LocateByKeywordControl
        resources.ApplyResources(this, StringTable.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.previewControl);
        this.Controls.Add(this.spacerPanel);
        this.Controls.Add(this.separatorPanel);
        this.Controls.Add(this.resultTableLayoutPanel);
        this.Controls.Add(this.tabControl);
        this.DoubleBuffered = true;
        this.Name = StringTable.Get(25167358);
        this.Load += new System.EventHandler(this.LocateByKeywordControl_Load);
        this.pageTableLayoutPanel.ResumeLayout(false);
        this.pageTableLayoutPanel.PerformLayout();
        this.tabControl.ResumeLayout(false);
        this.sourceTabPage.ResumeLayout(false);
        this.sourceTabPage.PerformLayout();
        this.pageTabPage.ResumeLayout(false);
        this.pageTabPage.PerformLayout();
        this.areaTabPage.ResumeLayout(false);
        this.areaTabPage.PerformLayout();
        this.extension1TabPage.ResumeLayout(false);
        this.extension1TabPage.PerformLayout();
        this.extension2TabPage.ResumeLayout(false);
        this.extension2TabPage.PerformLayout();
        this.resultTableLayoutPanel.ResumeLayout(false);
        this.resultTableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Every preview result passes through ShowExtractedValue.
    /// </summary>
    private void PreviewControl_ValueExtracted(object sender, ExtractionPreviewControl.TextEventArgs e) {
        ShowExtractedValue(e.GetText());

    }

    private void PageDeterminationEditor_Changed(object sender, System.EventArgs e) {
        UpdatePageDetermination();

    }

    private void DataAreaControl_DataChanged(object sender, System.EventArgs e) {
        UpdateAreaDetermination();

    }

    private void Extension1Control_Changed(object sender, System.EventArgs e) {
        UpdateAreaExtensions();

    }

    private void Extension2Control_Changed(object sender, System.EventArgs e) {
        UpdateAreaExtensions();

    }

    /// <summary>
    /// The selected page string is passed on, and ResolveSource turns it into a path or into
    /// document text.
    /// </summary>
    private void PageSelector_SelectedPageChanged(object sender, PDFShared.Classes.StringEventArgs e) {
        ApplySelectedPage(e.Text);
    }
}
