/*
 * A WinForms control that edits one data extraction rule. A page selector chooses the template
 * file, a page determination editor sets which pages apply, and a preview checks the rule against
 * that file and reports the extracted text into a read-only result box. Add or SetRuleAndRefresh
 * loads a rule into the child controls, and Update copies the edited page and area settings back
 * into a rule. The InitInProgress flag stops changes from reaching the preview and stops Changed
 * from firing until Add finds a non-blank template path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed class DataExtractionControl : UserControl, IExtractionRuleStore
{
    private IContainer components;
    private Panel panel1;
    private Panel panel2;
    private ExtractionPreview ucPreview;
    private TableLayoutPanel tableLayoutPanelResult;
    private Label lblResult;
    private TabControl tabControl;
    private TabPage tabPageSelection;
    private TableLayoutPanel tableLayoutPanelSelection;
    private TabPage tabPagePageDetermination;
    private PageDeterminationEditor ucPageDetermination;
    private RichTextBox txtResult;
    private PageSelector2 ucPageSelector;
    private CheckBox chkDetermineCoordinates;
    /// <summary>
    /// Starts true and is cleared only in Add, and only when the preview has a non-blank template
    /// path. While it is true, page, page determination and checkbox changes are not passed to the
    /// preview and Changed is not raised.
    /// </summary>
    private bool InitInProgress = true;
    private DataExtractionRule DataExtractionRule = new DataExtractionRule();
    private DataDetermination DataDetermination = new DataDetermination();

    public DataExtractionControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Occurs when the selection, the page or the page determination is changed.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler Changed { get; set; }
    EventHandler IExtractionRuleStore.GetChanged() => Changed;
    void IExtractionRuleStore.SetChanged(EventHandler value) => Changed = value;

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new EventHandler<StringEventArgs> TextChanged { get; set; }

    private void UserControl_Load(object? sender, EventArgs e)
    {
        if (DesignMode)
        {
            return;
        }

        ucPageSelector.SetDisplayedText(LocalizedStrings.GetPageSelectorText());
    }

    public void SetZoomBar(ZoomBar zoomBar)
    {
        ucPreview.SetZoomBar(zoomBar);
    }

    public void ResetView()
    {
        ucPreview.ResetView();
    }

    /// <summary>
    /// Child events are subscribed only here. Until this runs, extracted text, page determination
    /// changes and page selection changes never reach this control.
    /// </summary>
    public void SetAvailableTexts(List<string> columnNamesToAdd)
    {
        ucPageDetermination.TextDetermination = DataDetermination.TextDeterminations.Position;
        ucPreview.TextExtracted += ucPreview_TextExtracted;
        ucPageDetermination.Changed += ucPageDetermination_Changed;
        ucPageSelector.Pages = columnNamesToAdd;
        ucPageSelector.SelectedPageChanged += ucPageSelector_SelectedPageChanged;
    }

    /// <summary>
    /// The path goes through the parent's GetText only when the data determination says the source
    /// is document text and the control is hosted on a RuleSettingsForm. In every other case,
    /// including a null DataDetermination where ?. yields null and the pattern fails, the input is
    /// returned unchanged.
    /// </summary>
    private string ConvertText(string pText)
    {
        if (DataDetermination?.GetSourceIsDocumentText() is not true)
        {
            return pText;
        }

        if (FindForm() is not RuleSettingsForm parent)
        {
            return pText;
        }

        return parent.GetText(pText);
    }

    private void SelectedPageChanged(string pathTemplateFile)
    {
        if (InitInProgress)
        {
            return;
        }

        ucPreview.PathTemplateFile = ConvertText(pathTemplateFile);
        ucPreview.ValidateDataExtractionRule(DataExtractionRule);

        Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// TextChanged is raised even during initialisation; only Changed is held back.
    /// </summary>
    private void OnTextSelected(string text)
    {
        TextChanged?.Invoke(this, new() { Text = text });

        // A regex determination shows the extracted text on a light grey background (232,232,232).
        // Any other determination shows a localized message on a pinkish one (243,232,232).
        // Selecting the whole text applies the colour as a background, and the final Select(0, 0)
        // removes the visible selection.
        if (ucPreview.IsRegexDetermination)
        {
            txtResult.Text = text;
            txtResult.Select(0, text.Length);
            txtResult.SelectionBackColor = Color.FromArgb(232, 232, 232);
            txtResult.Select(0, 0);
        }
        else
        {
            txtResult.Text = LocalizedStrings.GetResourceString25373494();
            txtResult.Select(0, txtResult.Text.Length);
            txtResult.SelectionBackColor = Color.FromArgb(243, 232, 232);
            txtResult.Select(0, 0);
        }

        if (InitInProgress)
        {
            return;
        }

        Changed?.Invoke(this, EventArgs.Empty);
    }

    private void OnPageDeterminationChanged()
    {
        if (InitInProgress)
        {
            return;
        }

        ucPreview.PageDetermination.PageDetermination = ucPageDetermination.PageDetermination;
        ucPreview.ValidateDataExtractionRule(DataExtractionRule);

        Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The area determination is copied only in manual text determination mode. In any other mode
    /// the rule keeps its existing area determination.
    /// </summary>
    public void Update(DataExtractionRule pDataExtractionRule)
    {
        pDataExtractionRule.DeterminationByPosition.PageDetermination = ucPageDetermination.PageDetermination;

        if (ucPreview.IsManualTextDetermination)
        {
            pDataExtractionRule.DeterminationByPosition.AreaDetermination =
                ucPreview.PageDetermination.AreaDetermination;
        }
    }

    /// <summary>
    /// The editor receives the data determination before the rule's page determination is assigned.
    /// The template path is converted using the data determination that is current at this point,
    /// before ApplyDetermination runs.
    /// </summary>
    public void Add(DataExtractionRule value)
    {
        DataExtractionRule = value;
        ucPageDetermination.SetDataDetermination(DataDetermination);
        ucPageDetermination.PageDetermination = value.DeterminationByPosition.PageDetermination;
        ucPreview.PageDetermination = value.DeterminationByPosition;
        ucPreview.PathTemplateFile = ConvertText(ucPageSelector.SelectedPage);

        ApplyDetermination();

        // Coordinate mode is switched off. The checkbox handler still updates its image and text,
        // but if initialisation is in progress it skips the preview.
        ucPreview.DetermineCoordinates = false;
        chkDetermineCoordinates.Checked = false;

        // With a blank path, InitInProgress stays true, so later edits remain suppressed until a
        // later Add finds a non-blank path.
        if (string.IsNullOrWhiteSpace(ucPreview.PathTemplateFile) is false)
        {
            ucPreview.ValidateDataExtractionRule(DataExtractionRule);
            InitInProgress = false;
        }
    }

    /// <summary>
    /// Returns true for any argument.
    /// </summary>
    public bool Contains(DataExtractionRule pDataExtractionRule)
    {
        return true;
    }

    public string Translate(string pText)
    {
        return pText;
    }

    /// <summary>
    /// Unlike Add, this leaves InitInProgress and the page determination editor untouched, and it
    /// validates even when the path is blank.
    /// </summary>
    public void SetRuleAndRefresh(DataExtractionRule pDataExtractionRule)
    {
        DataExtractionRule = pDataExtractionRule;
        ucPreview.PathTemplateFile = ConvertText(ucPageSelector.SelectedPage);
        ucPreview.ValidateDataExtractionRule(DataExtractionRule);
    }

    /// <summary>
    /// The image and text follow the checkbox state even during initialisation. Only the preview
    /// update is held back.
    /// </summary>
    private void chkDetermineCoordinates_CheckedChanged(object? sender, EventArgs e)
    {
        chkDetermineCoordinates.Image = chkDetermineCoordinates.Checked
               ? ImageResources.GetBitmap25398181()
               : ImageResources.GetBitmap25398161();
        chkDetermineCoordinates.Text = chkDetermineCoordinates.Checked
            ? LocalizedStrings.GetSelectCoordinates()
            : LocalizedStrings.GetEnterCoordinates();

        if (InitInProgress)
        {
            return;
        }

        ucPreview.DetermineCoordinates = chkDetermineCoordinates.Checked;

        ucPreview.ValidateDataExtractionRule(DataExtractionRule);
    }

    public void SetDetermination(DataDetermination pDataDetermination)
    {
        DataDetermination = pDataDetermination;
        ApplyDetermination();
    }

    private void ApplyDetermination()
    {
        ucPageDetermination.ApplyDetermination(DataDetermination);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The child event properties are set to null here, so the handlers added later in
    /// SetAvailableTexts are the only subscribers.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DataExtractionControl));
        panel1 = new Panel();
        panel2 = new Panel();
        tableLayoutPanelResult = new TableLayoutPanel();
        lblResult = new Label();
        txtResult = new RichTextBox();
        chkDetermineCoordinates = new CheckBox();
        tabControl = new TabControl();
        tabPageSelection = new TabPage();
        tableLayoutPanelSelection = new TableLayoutPanel();
        ucPageSelector = new PageSelector2();
        tabPagePageDetermination = new TabPage();
        ucPageDetermination = new PageDeterminationEditor();
        ucPreview = new ExtractionPreview();
        tableLayoutPanelResult.SuspendLayout();
        tabControl.SuspendLayout();
        tabPageSelection.SuspendLayout();
        tableLayoutPanelSelection.SuspendLayout();
        tabPagePageDetermination.SuspendLayout();
        SuspendLayout();
        // 
        // panel1
        // 
        panel1.BackColor = Color.FromArgb(240, 240, 240);
        resources.ApplyResources(panel1, StringDecryptor.Get(25368975));
        panel1.Name = StringDecryptor.Get(25368975);
        // 
        // panel2
        // 
        resources.ApplyResources(panel2, StringDecryptor.Get(25167023));
        panel2.Name = StringDecryptor.Get(25167023);
        // 
        // tableLayoutPanelResult
        // 
        resources.ApplyResources(tableLayoutPanelResult, StringDecryptor.Get(25370320));
        tableLayoutPanelResult.Controls.Add(lblResult, 0, 0);
        tableLayoutPanelResult.Controls.Add(txtResult, 1, 0);
        tableLayoutPanelResult.Controls.Add(chkDetermineCoordinates, 2, 0);
        tableLayoutPanelResult.Name = StringDecryptor.Get(25370320);
        // 
        // lblResult
        // 
        resources.ApplyResources(lblResult, StringDecryptor.Get(25356151));
        lblResult.ForeColor = Color.DimGray;
        lblResult.Name = StringDecryptor.Get(25356151);
        // 
        // txtResult
        // 
        txtResult.BackColor = SystemColors.Window;
        txtResult.BorderStyle = BorderStyle.None;
        resources.ApplyResources(txtResult, StringDecryptor.Get(25168336));
        txtResult.Name = StringDecryptor.Get(25168336);
        txtResult.ReadOnly = true;
        // 
        // chkDetermineCoordinates
        // 
        resources.ApplyResources(chkDetermineCoordinates, StringDecryptor.Get(25167323));
        chkDetermineCoordinates.Image = ImageResources.GetBitmap25398161();
        chkDetermineCoordinates.Name = StringDecryptor.Get(25167323);
        chkDetermineCoordinates.UseVisualStyleBackColor = true;
        chkDetermineCoordinates.CheckedChanged += chkDetermineCoordinates_CheckedChanged;
        // 
        // tabControl
        // 
        tabControl.Controls.Add(tabPageSelection);
        tabControl.Controls.Add(tabPagePageDetermination);
        resources.ApplyResources(tabControl, StringDecryptor.Get(25167306));
        tabControl.Name = StringDecryptor.Get(25167306);
        tabControl.SelectedIndex = 0;
        // 
        // tabPageSelection
        // 
        tabPageSelection.BackColor = SystemColors.Window;
        tabPageSelection.Controls.Add(tableLayoutPanelSelection);
        resources.ApplyResources(tabPageSelection, StringDecryptor.Get(25167010));
        tabPageSelection.Name = StringDecryptor.Get(25167010);
        // 
        // tableLayoutPanelSelection
        // 
        resources.ApplyResources(tableLayoutPanelSelection, StringDecryptor.Get(25166657));
        tableLayoutPanelSelection.Controls.Add(ucPageSelector, 0, 0);
        tableLayoutPanelSelection.Name = StringDecryptor.Get(25166657);
        // 
        // ucPageSelector
        // 
        resources.ApplyResources(ucPageSelector, StringDecryptor.Get(25168096));
        ucPageSelector.BackColor = SystemColors.Window;
        ucPageSelector.SetDisplayedText(StringDecryptor.Get(25168067));
        ucPageSelector.Name = StringDecryptor.Get(25168096);
        ucPageSelector.SelectedPageChanged = null;
        ucPageSelector.SelectedPage = string.Empty;
        // 
        // tabPagePageDetermination
        // 
        tabPagePageDetermination.BackColor = SystemColors.Window;
        tabPagePageDetermination.Controls.Add(ucPageDetermination);
        resources.ApplyResources(tabPagePageDetermination, StringDecryptor.Get(25167057));
        tabPagePageDetermination.Name = StringDecryptor.Get(25167057);
        // 
        // ucPageDetermination
        // 
        resources.ApplyResources(ucPageDetermination, StringDecryptor.Get(25166902));
        ucPageDetermination.BackColor = SystemColors.Window;
        ucPageDetermination.Name = StringDecryptor.Get(25166902);
        ucPageDetermination.Changed = null;
        ucPageDetermination.TextDetermination = DataDetermination.TextDeterminations.Position;
        // 
        // ucPreview
        // 
        ucPreview.DetermineCoordinates = false;
        resources.ApplyResources(ucPreview, StringDecryptor.Get(25167160));
        ucPreview.IsManualTextDetermination = false;
        ucPreview.Name = StringDecryptor.Get(25167160);
        ucPreview.TextExtracted = null;
        ucPreview.ResultText = string.Empty;
        // 
        // DataExtractionControl
        // 
        resources.ApplyResources(this, StringDecryptor.Get(25354493));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(ucPreview);
        Controls.Add(panel2);
        Controls.Add(panel1);
        Controls.Add(tableLayoutPanelResult);
        Controls.Add(tabControl);
        DoubleBuffered = true;
        Name = StringDecryptor.Get(25167140);
        Load += UserControl_Load;
        tableLayoutPanelResult.ResumeLayout(false);
        tableLayoutPanelResult.PerformLayout();
        tabControl.ResumeLayout(false);
        tabPageSelection.ResumeLayout(false);
        tabPageSelection.PerformLayout();
        tableLayoutPanelSelection.ResumeLayout(false);
        tableLayoutPanelSelection.PerformLayout();
        tabPagePageDetermination.ResumeLayout(false);
        tabPagePageDetermination.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// These three handlers only unwrap their event arguments and forward the values to the private
    /// methods above.
    /// </summary>
    private void ucPreview_TextExtracted(object? sender, ExtractionPreview.ExtractionEventArgs e)
    {
        OnTextSelected(e.GetText());
    }

    private void ucPageDetermination_Changed(object? sender, EventArgs e)
    {
        OnPageDeterminationChanged();
    }

    private void ucPageSelector_SelectedPageChanged(object? sender, StringEventArgs e)
    {
        SelectedPageChanged(e.Text);
    }
}
