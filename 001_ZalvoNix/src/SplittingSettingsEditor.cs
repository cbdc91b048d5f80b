/*
 * Edits a SplittingSettings object through a WinForms user control made of combo boxes, numeric
 * fields, filter boxes, check boxes and link labels. The constructor binds the fixed choice lists,
 * LoadFromSettings pushes a settings object and the available rule infos into the controls, and
 * CodeControl later writes the control state back into a settings object. The _Init flag is shared
 * by these paths so that events raised while the code itself sets controls do not react or notify.
 * The splitting type decides which option panel is shown, and each change of it calls the single
 * stored changed handler. Two link labels keep their enum value in Tag and change it through
 * context menus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using static PDFShared.Classes.SplittingSettings;
using static PDFShared.Classes.SplittingSettings.BarcodeSettings;
using static PDFShared.Classes._Data.Barcode;

/// <summary>
/// The designer-built layout stacks one option panel per splitting type, and only the panel
/// matching the selected type is shown.
/// </summary>
public sealed class SplittingSettingsEditor : UserControl {
    #region Member Variables

    /// <summary>
    /// True while the constructor or LoadFromSettings sets controls, so that selection-changed
    /// handlers that check it skip their work.
    /// </summary>
    bool _Init;
    /// <summary>
    /// A single delegate, which may be null; SetChangedHandler replaces it rather than adding to
    /// it.
    /// </summary>
    EventHandler _SplittingSettingsChangedEvent;

    #endregion

    #region Constructor, Destructor

    public SplittingSettingsEditor() {
        // Must run first, because InitControl binds data to the controls this creates.
        InitializeComponent();

        // Binding a DataSource selects an item and raises SelectedIndexChanged; the flag stops
        // that from running SetSplittingType and calling the changed handler before anything is
        // loaded.
        _Init = true;
        InitControl();
        _Init = false;
    }

    /// <summary>
    /// components owns the two context menu strips, so disposing it releases them together with the
    /// control.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    #region Changed Event

    public EventHandler GetChangedHandler() {
        return _SplittingSettingsChangedEvent;
    }
    /// <summary>
    /// Replaces any earlier handler, so a caller that needs several listeners must combine them
    /// into one delegate.
    /// </summary>
    public void SetChangedHandler(EventHandler changedHandler) {
        _SplittingSettingsChangedEvent = changedHandler;
    }

    #endregion

    #region GUI Events

    void SplittingSettingsEditor_Load(object sender, EventArgs e) {
        // The metadata panel holds no child controls, so its height is set to zero.
        _Metadata_TableLayoutPanel.Height = 0;

        // Lets the control size itself to its content as option panels are shown or hidden.
        AutoSize = true;

        // Each of the six drop-down lists gets a wheel handler that marks the event handled.
        _SplittingType_ComboBox.MouseWheel += _SplittingType_ComboBox_GUIEvent_FirstOrientedMouseWheel;
        _BarcodeFormat_ComboBox.MouseWheel += _BarcodeFormat_ComboBox_GUIEvent_FirstOrientedMouseWheel;
        _BarcodePreprocessing_ComboBox.MouseWheel += _BarcodePreprocessing_ComboBox_GUIEvent_FirstOrientedMouseWheel;
        _DocumentCreationType_ComboBox.MouseWheel += _DocumentCreationType_ComboBox_GUIEvent_FirstOrientedMouseWheel;
        _BarcodeTrigger_ComboBox.MouseWheel += _BarcodeTrigger_ComboBox_GUIEvent_FirstOrientedMouseWheel;
        _PlaceholderFilter_ComboBox.MouseWheel += _PlaceholderFilter_ComboBox_GUIEvent_FirstOrientedMouseWheel;
    }

    /// <summary>
    /// Setting Handled on the HandledMouseEventArgs that WinForms passes for MouseWheel keeps the
    /// wheel from changing the selected item; the five handlers below do the same for their lists.
    /// </summary>
    void _SplittingType_ComboBox_GUIEvent_FirstOrientedMouseWheel(object sender, MouseEventArgs e) {
        ((HandledMouseEventArgs)e).Handled = true;
    }
    void _DocumentCreationType_ComboBox_GUIEvent_FirstOrientedMouseWheel(object sender, MouseEventArgs e) {
        ((HandledMouseEventArgs)e).Handled = true;
    }
    void _BarcodeTrigger_ComboBox_GUIEvent_FirstOrientedMouseWheel(object sender, MouseEventArgs e) {
        ((HandledMouseEventArgs)e).Handled = true;
    }
    void _BarcodeFormat_ComboBox_GUIEvent_FirstOrientedMouseWheel(object sender, MouseEventArgs e) {
        ((HandledMouseEventArgs)e).Handled = true;
    }
    void _BarcodePreprocessing_ComboBox_GUIEvent_FirstOrientedMouseWheel(object sender, MouseEventArgs e) {
        ((HandledMouseEventArgs)e).Handled = true;
    }
    void _PlaceholderFilter_ComboBox_GUIEvent_FirstOrientedMouseWheel(object sender, MouseEventArgs e) {
        ((HandledMouseEventArgs)e).Handled = true;
    }

    #endregion

    #region GUI Definitions

    /// <summary>
    /// Runs once from the constructor while _Init is true; nameof yields only the member name, so
    /// the type arguments given to IdLabelPair and KeyValuePair do not matter, and the names are
    /// looked up on the bound items at run time.
    /// </summary>
    void InitControl() {
        // The DisplayItem lists show each item's Label and select its Id.
        _SplittingType_ComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        _SplittingType_ComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        // One item per enum value, in the order Enum.GetValues returns them, labelled by
        // GetDescription.
        _SplittingType_ComboBox.DataSource = Enum.GetValues(typeof(SplittingTypes)).Cast<SplittingTypes>().Select((s) => new DisplayItem<SplittingTypes, string>(s, GetDescription(s))).ToList();

        _BarcodeFormat_ComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        _BarcodeFormat_ComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        _BarcodeFormat_ComboBox.DataSource = Enum.GetValues(typeof(Formats)).Cast<Formats>().Select((f) => new DisplayItem<Formats, string>(f, GetFormatDescription(f))).ToList();
        _BarcodePreprocessing_ComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        _BarcodePreprocessing_ComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        _BarcodePreprocessing_ComboBox.DataSource = Enum.GetValues(typeof(Preprocessings)).Cast<Preprocessings>().Select((p) => new DisplayItem<Preprocessings, string>(p, GetPreprocessingDescription(p))).ToList();

        // The labels come from ResourceStrings, and the Value half of each pair is what
        // SelectedValue returns and what CodeControl stores.
        _DocumentCreationType_ComboBox.Items.Add(new KeyValuePair<string, DocumentCreationTypes>(ResourceStrings.DocumentCreationType_Continue(),
                                                                                                 DocumentCreationTypes.BeginNewDocument));
        _DocumentCreationType_ComboBox.Items.Add(new KeyValuePair<string, DocumentCreationTypes>(ResourceStrings.DocumentCreationType_RestartWhenNoValidBarcodeFound(),
                                                                                                 DocumentCreationTypes.FinalizeNewDocument));
        _DocumentCreationType_ComboBox.DisplayMember = nameof(KeyValuePair<int, string>.Key);
        _DocumentCreationType_ComboBox.ValueMember = nameof(KeyValuePair<int, string>.Value);
        // ToList copies the two pairs into a separate list, so the bound source does not depend on
        // the Items collection that binding then refills.
        _DocumentCreationType_ComboBox.DataSource = _DocumentCreationType_ComboBox.Items.Cast<object>().ToList();

        _BarcodeTrigger_ComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        _BarcodeTrigger_ComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        _BarcodeTrigger_ComboBox.DataSource = Enum.GetValues(typeof(Triggers)).Cast<Triggers>().Select((t) => new DisplayItem<Triggers, string>(t, GetTriggerDescription(t))).ToList();

        _PlaceholderFilter_ComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        _PlaceholderFilter_ComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        // Left unbound until LoadFromSettings supplies rule infos; until then CodeControl falls
        // back to a new RuleInfo.
        _PlaceholderFilter_ComboBox.DataSource = null;
    }

    #endregion

    #region Model Behavior

    void _SplittingType_ComboBox_SelectedIndexChanged(object sender, EventArgs e) {
        // Skips the selections made while binding or loading; LoadFromSettings applies the type
        // itself at its end.
        if (_Init) { return; }

        SetSplittingType((SplittingTypes)_SplittingType_ComboBox.SelectedValue);
    }
    /// <summary>
    /// Shows exactly the panel for the given type and hides the others; a type with no panel here
    /// leaves all of them hidden.
    /// </summary>
    void SetSplittingType(SplittingTypes splittingType) {
        _SeparatorPageWithText_TableLayoutPanel.Visible = splittingType == SplittingTypes.SeparatorPageWithText;
        _NumberOfPages_TableLayoutPanel.Visible = splittingType == SplittingTypes.NumberOfPages;
        _FileSize_TableLayoutPanel.Visible = splittingType == SplittingTypes.FileSize;
        _Metadata_TableLayoutPanel.Visible = splittingType == SplittingTypes.Metadata;
        _Keyword_TableLayoutPanel.Visible = splittingType == SplittingTypes.Keywords;
        _Barcode_TableLayoutPanel.Visible = splittingType == SplittingTypes.Barcode;
        _Placeholder_TableLayoutPanel.Visible = splittingType == SplittingTypes.PlaceholderValue;

        // Called both for user changes and once at the end of LoadFromSettings, so loading also
        // raises the changed handler; nothing happens if none is set.
        GetChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region Coder

    /// <summary>
    /// Writes every control into the given object whatever the current splitting type, so settings
    /// of hidden panels are kept too. The enum casts from SelectedValue and from the link label
    /// Tags throw if nothing is selected or LoadFromSettings has not set the Tags.
    /// </summary>
    public void CodeControl(SplittingSettings splittingSettings) {
        splittingSettings.SplittingType = (SplittingTypes)_SplittingType_ComboBox.SelectedValue;

        // as gives null when nothing is selected or the list is unbound, and a new RuleInfo is
        // stored instead.
        splittingSettings.PlaceholderSettings.RuleInfo = _PlaceholderFilter_ComboBox.SelectedValue as RuleInfo ?? new RuleInfo();
        splittingSettings.PlaceholderSettings.SkipPagesUntilFirstValidDataExtraction = _SkipPagesUntilFirstDRQQ_CheckBox.Checked;
        splittingSettings.PlaceholderSettings.ThrowExceptionIfPageCountIsUnchanged = _ThrowExceptionIfPageCountIsUnchanged_CheckBox.Checked;

        // The box has no decimal places and a range of 0 to 100000, so the cast keeps the whole
        // value.
        splittingSettings.NumberOfPages = (int)_NumberOfPages_NumericUpDown.Value;

        // The box allows 0 to 2000 with two decimal places, for example 1.25 becomes 1.25f.
        splittingSettings.FileSizeInMB = (float)_FileSize_NumericUpDown.Value;

        // Each filter box yields two strings, one for text that must be present and one for text
        // that must not be.
        splittingSettings.FromPagesContaining = _FromPage_FilterTextBox.ToFilterString();
        splittingSettings.FromPagesNotContaining = _FromPage_FilterTextBox.ToNotFilterString();
        splittingSettings.ToPagesContaining = _ToPage_FilterTextBox.ToFilterString();
        splittingSettings.ToPagesNotContaining = _ToPage_FilterTextBox.ToNotFilterString();
        splittingSettings.ThrowExceptionIfDocumentDoesNotContainKeyword = _ThrowExceptionIfDocumentDoesNotContainKeyword_CheckBox.Checked;

        splittingSettings.BarcodeSplittingSettings.Format = (Formats)_BarcodeFormat_ComboBox.SelectedValue;
        splittingSettings.BarcodeSplittingSettings.Preprocessings = (Preprocessings)_BarcodePreprocessing_ComboBox.SelectedValue;
        splittingSettings.BarcodeSplittingSettings.Trigger = (Triggers)_BarcodeTrigger_ComboBox.SelectedValue;
        splittingSettings.BarcodeSplittingSettings.SearchPhraseC = _BarcodeTrigger_FilterTextBox.ToFilterString();
        splittingSettings.BarcodeSplittingSettings.SearchPhraseDNC = _BarcodeTrigger_FilterTextBox.ToNotFilterString();
        splittingSettings.BarcodeSplittingSettings.SkipPagesUntilFirstValidBarcode = _SkipPagesUntilFirstValidBarcode.Checked;
        splittingSettings.BarcodeSplittingSettings.SkipPagesAfterLastValidBarcode = _SkipPagesAfterLastValidBarcodeCheckBox.Checked;
        splittingSettings.BarcodeSplittingSettings.ExcludeSeparationPages = _ExcludeSeparationPages_CheckBox.Checked;
        splittingSettings.BarcodeSplittingSettings.DocumentCreationType = (DocumentCreationTypes)_DocumentCreationType_ComboBox.SelectedValue;

        splittingSettings.SeparatorPageWithTextSettings.PageContains = _TextSeperatorPageContains_FilterTextBox.ToFilterString();
        splittingSettings.SeparatorPageWithTextSettings.PageDoesNotContain = _TextSeperatorPageContains_FilterTextBox.ToNotFilterString();

        splittingSettings.Exclusions.ExcludePagesWithLessThanXCharacters = _ExcludePagesWithLessThanXCharactersCheckBox.Checked;
        splittingSettings.Exclusions.MinNumberOfCharacters = (int)_MinNumberOfCharacters_NumericUpDown.Value;
        splittingSettings.Exclusions.ExcludePagesContaining = _ExcludedPages_FilterTextBox.ToFilterString();
        splittingSettings.Exclusions.ExcludePagesNotContaining = _ExcludedPages_FilterTextBox.ToNotFilterString();
        // Tag holds the boxed enum set by SetExclusionTime; unboxing a null Tag throws
        // NullReferenceException.
        splittingSettings.Exclusions.ExclusionTime = (ExclusionSettings.ExclusionTimes)_ExclusionTime_LinkLabel.Tag;

        // Tag is set by SetSourceForNewDocuments, either from LoadFromSettings or from the context
        // menu.
        splittingSettings.SourceForNewDocuments = (SourcesForNewDocuments)_SourceForNewDocuments_LinkLabel.Tag;
    }

    #endregion

    #region Models Loader

    /// <summary>
    /// Fills the controls from a settings object and the rule infos of dataExtractionRules, and can
    /// be called again for a different object. PlaceholderSettings.RuleInfo must not be null,
    /// because its ID is read.
    /// </summary>
    public void LoadFromSettings(SplittingSettings splittingSettings, DataExtractionRules dataExtractionRules) {
        // Setting SelectedValue and Value below raises change events, and handlers that check
        // _Init ignore them.
        _Init = true;

        _SplittingType_ComboBox.SelectedValue = splittingSettings.SplittingType;

        // The saved rule info is passed to UpdateRuleInfos before the distinct list is read for
        // the drop-down.
        dataExtractionRules.UpdateRuleInfos(new List<RuleInfo>() { splittingSettings.PlaceholderSettings.RuleInfo });
        List<RuleInfo> ruleInfos = dataExtractionRules.GetDistinctRuleInfos();
        _PlaceholderFilter_ComboBox.DataSource = ruleInfos.Select((ri) => new DisplayItem<RuleInfo, string>(ri, ri.Name)).ToList();
        // Matches by ID rather than by reference. If no rule has that ID, the selection is left as
        // binding set it.
        RuleInfo selectedRuleInfo = ruleInfos.FirstOrDefault((ri) => ri.ID == splittingSettings.PlaceholderSettings.RuleInfo.ID);
        // Selects the instance from ruleInfos, the same object each bound item exposes as Id, so
        // the match holds even when the saved RuleInfo is a different object with the same ID.
        if (selectedRuleInfo != null) { _PlaceholderFilter_ComboBox.SelectedValue = selectedRuleInfo; }
        _SkipPagesUntilFirstDRQQ_CheckBox.Checked = splittingSettings.PlaceholderSettings.SkipPagesUntilFirstValidDataExtraction;
        _ThrowExceptionIfPageCountIsUnchanged_CheckBox.Checked = splittingSettings.PlaceholderSettings.ThrowExceptionIfPageCountIsUnchanged;

        // NumericUpDown throws ArgumentOutOfRangeException for values outside its range, which
        // here is 0 to 100000.
        _NumberOfPages_NumericUpDown.Value = splittingSettings.NumberOfPages;

        // The float is converted to decimal and must fall within 0 to 2000, or setting Value
        // throws.
        _FileSize_NumericUpDown.Value = (decimal)splittingSettings.FileSizeInMB;

        _FromPage_FilterTextBox.FromFilterString(splittingSettings.FromPagesContaining);
        _FromPage_FilterTextBox.FromNotFilterString(splittingSettings.FromPagesNotContaining);
        _ToPage_FilterTextBox.FromFilterString(splittingSettings.ToPagesContaining);
        _ToPage_FilterTextBox.FromNotFilterString(splittingSettings.ToPagesNotContaining);
        _ThrowExceptionIfDocumentDoesNotContainKeyword_CheckBox.Checked = splittingSettings.ThrowExceptionIfDocumentDoesNotContainKeyword;

        _BarcodeFormat_ComboBox.SelectedValue = splittingSettings.BarcodeSplittingSettings.Format;
        _BarcodePreprocessing_ComboBox.SelectedValue = splittingSettings.BarcodeSplittingSettings.Preprocessings;
        _DocumentCreationType_ComboBox.SelectedValue = splittingSettings.BarcodeSplittingSettings.DocumentCreationType;
        // Called directly because setting SelectedValue to the item already selected raises no
        // index-changed event, and the visibility of the skip-after-last check box must still
        // match the loaded value.
        BarcodeDocumentCreationTypeIndexChanged();
        _BarcodeTrigger_ComboBox.SelectedValue = splittingSettings.BarcodeSplittingSettings.Trigger;
        _BarcodeTrigger_FilterTextBox.FromFilterString(splittingSettings.BarcodeSplittingSettings.SearchPhraseC);
        _BarcodeTrigger_FilterTextBox.FromNotFilterString(splittingSettings.BarcodeSplittingSettings.SearchPhraseDNC);
        _SkipPagesUntilFirstValidBarcode.Checked = splittingSettings.BarcodeSplittingSettings.SkipPagesUntilFirstValidBarcode;
        _SkipPagesAfterLastValidBarcodeCheckBox.Checked = splittingSettings.BarcodeSplittingSettings.SkipPagesAfterLastValidBarcode;
        _ExcludeSeparationPages_CheckBox.Checked = splittingSettings.BarcodeSplittingSettings.ExcludeSeparationPages;

        _TextSeperatorPageContains_FilterTextBox.FromFilterString(splittingSettings.SeparatorPageWithTextSettings.PageContains);
        _TextSeperatorPageContains_FilterTextBox.FromNotFilterString(splittingSettings.SeparatorPageWithTextSettings.PageDoesNotContain);

        _ExcludePagesWithLessThanXCharactersCheckBox.Checked = splittingSettings.Exclusions.ExcludePagesWithLessThanXCharacters;
        // The range here is 1 to 100000, so a stored 0 throws when assigned.
        _MinNumberOfCharacters_NumericUpDown.Value = splittingSettings.Exclusions.MinNumberOfCharacters;
        _ExcludedPages_FilterTextBox.FromFilterString(splittingSettings.Exclusions.ExcludePagesContaining);
        _ExcludedPages_FilterTextBox.FromNotFilterString(splittingSettings.Exclusions.ExcludePagesNotContaining);
        // Both helpers also set the link label Tags that CodeControl unboxes later.
        SetExclusionTime(splittingSettings.Exclusions.ExclusionTime);
        SetSourceForNewDocuments(splittingSettings.SourceForNewDocuments);

        // Cleared before the calls below because _BarcodeTrigger_ComboBox_UpdateEnabled returns
        // early while _Init is true.
        _Init = false;
        _MinExclusionCharacters_NumericUpDown_UpdateEnabled();
        _BarcodeTrigger_ComboBox_UpdateEnabled();
        // Applies the panel visibility for the loaded type and raises the changed handler once.
        SetSplittingType((SplittingTypes)_SplittingType_ComboBox.SelectedValue);
    }

    #endregion

    #region Exclusions Behavior

    public bool IsValid() {
        return true;
    }

    void _BarcodeTrigger_ComboBox_SelectedIndexChanged(object sender, EventArgs e) {
        _BarcodeTrigger_ComboBox_UpdateEnabled();
    }
    void _ExcludePagesWithLessThanXCharactersCheckBox_CheckedChanged(object sender, EventArgs e) {
        _MinExclusionCharacters_NumericUpDown_UpdateEnabled();
    }

    /// <summary>
    /// The minimum-character box can be edited only while its check box is ticked; the
    /// CheckedChanged handler and LoadFromSettings keep the two in step.
    /// </summary>
    void _MinExclusionCharacters_NumericUpDown_UpdateEnabled() {
        _MinNumberOfCharacters_NumericUpDown.Enabled =
            _ExcludePagesWithLessThanXCharactersCheckBox.Checked;
    }

    #endregion

    #region Barcode Behavior

    /// <summary>
    /// Shows the trigger filter box only for the ValueContainsText trigger; it does nothing during
    /// initialisation, and LoadFromSettings calls it again once loading is done.
    /// </summary>
    void _BarcodeTrigger_ComboBox_UpdateEnabled() {
        if (_Init) { return; }

        var trigger = (Triggers)_BarcodeTrigger_ComboBox.SelectedValue;
        _BarcodeTrigger_FilterTextBox.Visible = trigger == Triggers.ValueContainsText;
    }

    /// <summary>
    /// Unlike the trigger update, this does not check _Init, so it also runs during binding and
    /// loading.
    /// </summary>
    void BarcodeDocumentCreationTypeIndexChanged() {
        var documentCreationType = _DocumentCreationType_ComboBox.SelectedValue;
        // SelectedValue can be null, for example when nothing is selected, and the method then
        // leaves the check box as it is.
        if (!(documentCreationType is DocumentCreationTypes)) { return; }
        var type = (DocumentCreationTypes)documentCreationType;
        // The skip-after-last-barcode option is shown only for FinalizeNewDocument.
        _SkipPagesAfterLastValidBarcodeCheckBox.Visible = type == DocumentCreationTypes.FinalizeNewDocument;
    }
    void _DocumentCreationType_ComboBox_IndexChanged(object sender, EventArgs e) {
        BarcodeDocumentCreationTypeIndexChanged();
    }

    #endregion

    #region Source for new Documents Behavior

    void _SourceForNewDocuments_LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        // Opens the menu at the label's left edge, one pixel below its bottom, in the label's own
        // coordinates.
        _ChangeSourceForNewDocuments_ContextMenuStrip.Show(_SourceForNewDocuments_LinkLabel, 0, _SourceForNewDocuments_LinkLabel.Height + 1);
    }
    void _ChangeSourceForNewDocumentsToPdfDocument_ToolStripMenuItem_Click(object sender, EventArgs e) {
        // This menu item selects OriginalDocument.
        SetSourceForNewDocuments(SourcesForNewDocuments.OriginalDocument);
    }
    void _ChangeSourceForNewDocumentsToImages_ToolStripMenuItem_Click(object sender, EventArgs e) {
        SetSourceForNewDocuments(SourcesForNewDocuments.Images);
    }
    /// <summary>
    /// Tag keeps the enum for CodeControl to read, and Text shows its description.
    /// </summary>
    void SetSourceForNewDocuments(SourcesForNewDocuments sourcesForNewDocuments) {
        _SourceForNewDocuments_LinkLabel.Tag = sourcesForNewDocuments;
        _SourceForNewDocuments_LinkLabel.Text = GetDescription(sourcesForNewDocuments);
    }

    #endregion

    #region Exclusion Time Behavior

    void _ChangeExclusionTimeToPDFRendering_ToolStripMenuItem_Click(object sender, EventArgs e) {
        SetExclusionTime(ExclusionSettings.ExclusionTimes.PDFRendering);
    }
    void _ChangeExclusionTimeToOCR_ToolStripMenuItem_Click(object sender, EventArgs e) {
        SetExclusionTime(ExclusionSettings.ExclusionTimes.OCR);
    }
    void _ExclusionTime_LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        // Opens the menu just below the label, as for the source link label.
        _ChangeExclusionTime_ContextMenuStrip.Show(_ExclusionTime_LinkLabel, 0, _ExclusionTime_LinkLabel.Height + 1);
    }
    /// <summary>
    /// Tag is always updated, but Text changes only for the two values handled below; any other
    /// value keeps the previous text.
    /// </summary>
    void SetExclusionTime(ExclusionSettings.ExclusionTimes exclusionTime) {
        _ExclusionTime_LinkLabel.Tag = exclusionTime;
        switch(exclusionTime) {
            case ExclusionSettings.ExclusionTimes.PDFRendering:
                // The label reads as the general exclusion-time text followed by the chosen
                // moment, joined by a space.
                _ExclusionTime_LinkLabel.Text = ResourceStrings.ExclusionTime() + " " + ResourceStrings.ExclusionTime_BeforePDFRendering();
                break;
            case ExclusionSettings.ExclusionTimes.OCR:
                _ExclusionTime_LinkLabel.Text = ResourceStrings.ExclusionTime() + " " + ResourceStrings.ExclusionTime_AfterOCR();
                break;
        }
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Container owning the two context menu strips, which are created with it and disposed through
    /// it in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox _Layout_GroupBox;
    private System.Windows.Forms.TableLayoutPanel _Layout_TableLayoutPanel;
    private System.Windows.Forms.Label _SplittingType_Label;
    private System.Windows.Forms.ComboBox _SplittingType_ComboBox;
    private System.Windows.Forms.TableLayoutPanel _NumberOfPages_TableLayoutPanel;
    private System.Windows.Forms.NumericUpDown _NumberOfPages_NumericUpDown;
    private System.Windows.Forms.Label _NumberOfPagesUnit_Label;
    private System.Windows.Forms.TableLayoutPanel _FileSize_TableLayoutPanel;
    private System.Windows.Forms.NumericUpDown _FileSize_NumericUpDown;
    private System.Windows.Forms.Label _FileSizeUnit_Label;
    private System.Windows.Forms.TableLayoutPanel _Keyword_TableLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel _Metadata_TableLayoutPanel;
    private System.Windows.Forms.Label _NumberOfPages_Label;
    private System.Windows.Forms.Label _FileSize_Label;
    private System.Windows.Forms.GroupBox _Exclusions_GroupBox;
    private System.Windows.Forms.TableLayoutPanel _Exclusions_TableLayoutPanel;
    private System.Windows.Forms.NumericUpDown _MinNumberOfCharacters_NumericUpDown;
    private System.Windows.Forms.Label _LessThanXCharactersMin_Label;
    private System.Windows.Forms.CheckBox _ExcludePagesWithLessThanXCharactersCheckBox;
    /// <summary>
    /// Each TextFilterBox holds a contains filter and a does-not-contain filter, read with
    /// ToFilterString and ToNotFilterString and written with FromFilterString and
    /// FromNotFilterString.
    /// </summary>
    private TextFilterBox _FromPage_FilterTextBox;
    private TextFilterBox _ToPage_FilterTextBox;
    private TextFilterBox _ExcludedPages_FilterTextBox;
    private System.Windows.Forms.TableLayoutPanel _Barcode_TableLayoutPanel;
    private System.Windows.Forms.Label _BarcodeFormat_Label;
    private System.Windows.Forms.ComboBox _BarcodeTrigger_ComboBox;
    private System.Windows.Forms.ComboBox _BarcodeFormat_ComboBox;
    private System.Windows.Forms.CheckBox _ExcludeSeparationPages_CheckBox;
    private System.Windows.Forms.TableLayoutPanel _BarcodeSettings_TableLayoutPanel;
    private System.Windows.Forms.Label _BarcodePreprocessing_Label;
    private System.Windows.Forms.ComboBox _BarcodePreprocessing_ComboBox;
    private System.Windows.Forms.CheckBox _SkipPagesUntilFirstValidBarcode;
    private TextFilterBox _BarcodeTrigger_FilterTextBox;
    private System.Windows.Forms.TableLayoutPanel _Placeholder_TableLayoutPanel;
    private System.Windows.Forms.ComboBox _PlaceholderFilter_ComboBox;
    private System.Windows.Forms.Label _PlaceholderFilter_Label;
    private System.Windows.Forms.CheckBox _SkipPagesUntilFirstDRQQ_CheckBox;
    private System.Windows.Forms.TableLayoutPanel _SeparatorPageWithText_TableLayoutPanel;
    private TextFilterBox _TextSeperatorPageContains_FilterTextBox;
    private System.Windows.Forms.CheckBox _SkipPagesAfterLastValidBarcodeCheckBox;
    private System.Windows.Forms.LinkLabel _ExclusionTime_LinkLabel;
    private System.Windows.Forms.ContextMenuStrip _ChangeExclusionTime_ContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem _ChangeExclusionTimeToPDFRendering_ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem _ChangeExclusionTimeToOCR_ToolStripMenuItem;
    private System.Windows.Forms.ComboBox _DocumentCreationType_ComboBox;
    private System.Windows.Forms.Label _DocumentCreationType_Label;
    private System.Windows.Forms.Label _BarcodeTrigger_Label;
    private System.Windows.Forms.LinkLabel _SourceForNewDocuments_LinkLabel;
    private System.Windows.Forms.ContextMenuStrip _ChangeSourceForNewDocuments_ContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem _ChangeSourceForNewDocumentsToPdfDocument_ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem _ChangeSourceForNewDocumentsToImages_ToolStripMenuItem;
    private System.Windows.Forms.Label _Note5_Label;
    private System.Windows.Forms.CheckBox _ThrowExceptionIfDocumentDoesNotContainKeyword_CheckBox;
    private System.Windows.Forms.CheckBox _ThrowExceptionIfPageCountIsUnchanged_CheckBox;

    /// <summary>
    /// Builds the control tree inside a group box. The main table has the type label and list in
    /// rows 0 and 1, then the placeholder, page-count, file-size, metadata, separator-text, keyword
    /// and barcode panels in rows 2 to 8, exclusions in row 9, the source link in row 10 and a note
    /// in row 11. The last steps wire the event handlers and resume layout.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplittingSettingsEditor));
        this._Layout_GroupBox = new System.Windows.Forms.GroupBox();
        this._Layout_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this._SourceForNewDocuments_LinkLabel = new System.Windows.Forms.LinkLabel();
        this._Exclusions_GroupBox = new System.Windows.Forms.GroupBox();
        this._ExclusionTime_LinkLabel = new System.Windows.Forms.LinkLabel();
        this._ExcludedPages_FilterTextBox = new TextFilterBox();
        this._Exclusions_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this._MinNumberOfCharacters_NumericUpDown = new System.Windows.Forms.NumericUpDown();
        this._LessThanXCharactersMin_Label = new System.Windows.Forms.Label();
        this._ExcludePagesWithLessThanXCharactersCheckBox = new System.Windows.Forms.CheckBox();
        this._Keyword_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this._ToPage_FilterTextBox = new TextFilterBox();
        this._FromPage_FilterTextBox = new TextFilterBox();
        this._ThrowExceptionIfDocumentDoesNotContainKeyword_CheckBox = new System.Windows.Forms.CheckBox();
        this._Metadata_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this._SplittingType_Label = new System.Windows.Forms.Label();
        this._SplittingType_ComboBox = new System.Windows.Forms.ComboBox();
        this._NumberOfPages_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this._NumberOfPages_Label = new System.Windows.Forms.Label();
        this._NumberOfPages_NumericUpDown = new System.Windows.Forms.NumericUpDown();
        this._NumberOfPagesUnit_Label = new System.Windows.Forms.Label();
        this._FileSize_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this._FileSize_Label = new System.Windows.Forms.Label();
        this._FileSize_NumericUpDown = new System.Windows.Forms.NumericUpDown();
        this._FileSizeUnit_Label = new System.Windows.Forms.Label();
        this._Barcode_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this._BarcodeTrigger_FilterTextBox = new TextFilterBox();
        this._SkipPagesUntilFirstValidBarcode = new System.Windows.Forms.CheckBox();
        this._ExcludeSeparationPages_CheckBox = new System.Windows.Forms.CheckBox();
        this._BarcodeSettings_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this._BarcodePreprocessing_ComboBox = new System.Windows.Forms.ComboBox();
        this._BarcodePreprocessing_Label = new System.Windows.Forms.Label();
        this._BarcodeTrigger_ComboBox = new System.Windows.Forms.ComboBox();
        this._BarcodeFormat_Label = new System.Windows.Forms.Label();
        this._BarcodeFormat_ComboBox = new System.Windows.Forms.ComboBox();
        this._DocumentCreationType_ComboBox = new System.Windows.Forms.ComboBox();
        this._DocumentCreationType_Label = new System.Windows.Forms.Label();
        this._BarcodeTrigger_Label = new System.Windows.Forms.Label();
        this._SkipPagesAfterLastValidBarcodeCheckBox = new System.Windows.Forms.CheckBox();
        this._Placeholder_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this._SkipPagesUntilFirstDRQQ_CheckBox = new System.Windows.Forms.CheckBox();
        this._PlaceholderFilter_ComboBox = new System.Windows.Forms.ComboBox();
        this._PlaceholderFilter_Label = new System.Windows.Forms.Label();
        this._ThrowExceptionIfPageCountIsUnchanged_CheckBox = new System.Windows.Forms.CheckBox();
        this._SeparatorPageWithText_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this._TextSeperatorPageContains_FilterTextBox = new TextFilterBox();
        this._Note5_Label = new System.Windows.Forms.Label();
        this._ChangeExclusionTime_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this._ChangeExclusionTimeToPDFRendering_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this._ChangeExclusionTimeToOCR_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this._ChangeSourceForNewDocuments_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this._ChangeSourceForNewDocumentsToPdfDocument_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this._ChangeSourceForNewDocumentsToImages_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this._Layout_GroupBox.SuspendLayout();
        this._Layout_TableLayoutPanel.SuspendLayout();
        this._Exclusions_GroupBox.SuspendLayout();
        this._Exclusions_TableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._MinNumberOfCharacters_NumericUpDown)).BeginInit();
        this._Keyword_TableLayoutPanel.SuspendLayout();
        this._NumberOfPages_TableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._NumberOfPages_NumericUpDown)).BeginInit();
        this._FileSize_TableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._FileSize_NumericUpDown)).BeginInit();
        this._Barcode_TableLayoutPanel.SuspendLayout();
        this._BarcodeSettings_TableLayoutPanel.SuspendLayout();
        this._Placeholder_TableLayoutPanel.SuspendLayout();
        this._SeparatorPageWithText_TableLayoutPanel.SuspendLayout();
        this._ChangeExclusionTime_ContextMenuStrip.SuspendLayout();
        this._ChangeSourceForNewDocuments_ContextMenuStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // _Layout_GroupBox
        // 
        resources.ApplyResources(this._Layout_GroupBox, "_Layout_GroupBox");
        this._Layout_GroupBox.Controls.Add(this._Layout_TableLayoutPanel);
        this._Layout_GroupBox.ForeColor = System.Drawing.Color.Gray;
        this._Layout_GroupBox.Name = "_Layout_GroupBox";
        this._Layout_GroupBox.TabStop = false;
        // 
        // _Layout_TableLayoutPanel
        // 
        resources.ApplyResources(this._Layout_TableLayoutPanel, "_Layout_TableLayoutPanel");
        this._Layout_TableLayoutPanel.Controls.Add(this._SourceForNewDocuments_LinkLabel, 0, 10);
        this._Layout_TableLayoutPanel.Controls.Add(this._Exclusions_GroupBox, 0, 9);
        this._Layout_TableLayoutPanel.Controls.Add(this._Keyword_TableLayoutPanel, 0, 7);
        this._Layout_TableLayoutPanel.Controls.Add(this._Metadata_TableLayoutPanel, 0, 5);
        this._Layout_TableLayoutPanel.Controls.Add(this._SplittingType_Label, 0, 0);
        this._Layout_TableLayoutPanel.Controls.Add(this._SplittingType_ComboBox, 0, 1);
        this._Layout_TableLayoutPanel.Controls.Add(this._NumberOfPages_TableLayoutPanel, 0, 3);
        this._Layout_TableLayoutPanel.Controls.Add(this._FileSize_TableLayoutPanel, 0, 4);
        this._Layout_TableLayoutPanel.Controls.Add(this._Barcode_TableLayoutPanel, 0, 8);
        this._Layout_TableLayoutPanel.Controls.Add(this._Placeholder_TableLayoutPanel, 0, 2);
        this._Layout_TableLayoutPanel.Controls.Add(this._SeparatorPageWithText_TableLayoutPanel, 0, 6);
        this._Layout_TableLayoutPanel.Controls.Add(this._Note5_Label, 0, 11);
        this._Layout_TableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this._Layout_TableLayoutPanel.Name = "_Layout_TableLayoutPanel";
        // 
        // _SourceForNewDocuments_LinkLabel
        // 
        resources.ApplyResources(this._SourceForNewDocuments_LinkLabel, "_EULA_LinkLabel");
        this._SourceForNewDocuments_LinkLabel.LinkColor = System.Drawing.SystemColors.ControlText;
        this._SourceForNewDocuments_LinkLabel.Name = "_EULA_LinkLabel";
        this._SourceForNewDocuments_LinkLabel.TabStop = true;
        this._SourceForNewDocuments_LinkLabel.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
        this._SourceForNewDocuments_LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._SourceForNewDocuments_LinkLabel_LinkClicked);
        // 
        // _Exclusions_GroupBox
        // 
        resources.ApplyResources(this._Exclusions_GroupBox, "_Exclusions_GroupBox");
        this._Exclusions_GroupBox.Controls.Add(this._ExclusionTime_LinkLabel);
        this._Exclusions_GroupBox.Controls.Add(this._ExcludedPages_FilterTextBox);
        this._Exclusions_GroupBox.Controls.Add(this._Exclusions_TableLayoutPanel);
        this._Exclusions_GroupBox.Name = "_Exclusions_GroupBox";
        this._Exclusions_GroupBox.TabStop = false;
        // 
        // _ExclusionTime_LinkLabel
        // 
        resources.ApplyResources(this._ExclusionTime_LinkLabel, "_ExclusionTime_LinkLabel");
        this._ExclusionTime_LinkLabel.LinkColor = System.Drawing.SystemColors.ControlText;
        this._ExclusionTime_LinkLabel.Name = "_ExclusionTime_LinkLabel";
        this._ExclusionTime_LinkLabel.TabStop = true;
        this._ExclusionTime_LinkLabel.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
        this._ExclusionTime_LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._ExclusionTime_LinkLabel_LinkClicked);
        // 
        // _ExcludedPages_FilterTextBox
        // 
        resources.ApplyResources(this._ExcludedPages_FilterTextBox, "_ExcludedPages_FilterTextBox");
        this._ExcludedPages_FilterTextBox.FromFilterString(string.Empty);
        this._ExcludedPages_FilterTextBox.FromNotFilterString(string.Empty);
        this._ExcludedPages_FilterTextBox.Name = "_ExcludedPages_FilterTextBox";
        this._ExcludedPages_FilterTextBox.SetDescription(null);
        // 
        // _Exclusions_TableLayoutPanel
        // 
        resources.ApplyResources(this._Exclusions_TableLayoutPanel, "_Exclusions_TableLayoutPanel");
        this._Exclusions_TableLayoutPanel.Controls.Add(this._MinNumberOfCharacters_NumericUpDown, 1, 0);
        this._Exclusions_TableLayoutPanel.Controls.Add(this._LessThanXCharactersMin_Label, 2, 0);
        this._Exclusions_TableLayoutPanel.Controls.Add(this._ExcludePagesWithLessThanXCharactersCheckBox, 0, 0);
        this._Exclusions_TableLayoutPanel.Name = "_Exclusions_TableLayoutPanel";
        // 
        // _MinNumberOfCharacters_NumericUpDown
        // 
        resources.ApplyResources(this._MinNumberOfCharacters_NumericUpDown, "_MinNumberOfCharacters_NumericUpDown");
        this._MinNumberOfCharacters_NumericUpDown.Maximum = new decimal(new int[] {
        100000,
        0,
        0,
        0});
        this._MinNumberOfCharacters_NumericUpDown.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this._MinNumberOfCharacters_NumericUpDown.Name = "_MinNumberOfCharacters_NumericUpDown";
        this._MinNumberOfCharacters_NumericUpDown.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // _LessThanXCharactersMin_Label
        // 
        resources.ApplyResources(this._LessThanXCharactersMin_Label, "_LessThanXCharactersMin_Label");
        this._LessThanXCharactersMin_Label.Name = "_LessThanXCharactersMin_Label";
        // 
        // _ExcludePagesWithLessThanXCharactersCheckBox
        // 
        resources.ApplyResources(this._ExcludePagesWithLessThanXCharactersCheckBox, "_ExcludePagesWithLessThanXCharactersCheckBox");
        this._ExcludePagesWithLessThanXCharactersCheckBox.Name = "_ExcludePagesWithLessThanXCharactersCheckBox";
        this._ExcludePagesWithLessThanXCharactersCheckBox.UseVisualStyleBackColor = true;
        this._ExcludePagesWithLessThanXCharactersCheckBox.CheckedChanged += new System.EventHandler(this._ExcludePagesWithLessThanXCharactersCheckBox_CheckedChanged);
        // 
        // _Keyword_TableLayoutPanel
        // 
        resources.ApplyResources(this._Keyword_TableLayoutPanel, "dje_z5K2JHGZZEGWRAKZQ8Y2F5_ejd");
        this._Keyword_TableLayoutPanel.Controls.Add(this._ToPage_FilterTextBox, 0, 1);
        this._Keyword_TableLayoutPanel.Controls.Add(this._FromPage_FilterTextBox, 0, 0);
        this._Keyword_TableLayoutPanel.Controls.Add(this._ThrowExceptionIfDocumentDoesNotContainKeyword_CheckBox, 0, 2);
        this._Keyword_TableLayoutPanel.Name = "dje_z5K2JHGZZEGWRAKZQ8Y2F5_ejd";
        // 
        // _ToPage_FilterTextBox
        // 
        resources.ApplyResources(this._ToPage_FilterTextBox, "dje_z3HMNCRAFLH2SP3A_ejd");
        this._ToPage_FilterTextBox.FromFilterString(string.Empty);
        this._ToPage_FilterTextBox.FromNotFilterString(string.Empty);
        this._ToPage_FilterTextBox.Name = "dje_z3HMNCRAFLH2SP3A_ejd";
        this._ToPage_FilterTextBox.SetDescription(null);
        // 
        // _FromPage_FilterTextBox
        // 
        resources.ApplyResources(this._FromPage_FilterTextBox, "dje_zZUHJDDPLAWAEUDQ_ejd");
        this._FromPage_FilterTextBox.FromFilterString(string.Empty);
        this._FromPage_FilterTextBox.FromNotFilterString(string.Empty);
        this._FromPage_FilterTextBox.Name = "dje_zZUHJDDPLAWAEUDQ_ejd";
        this._FromPage_FilterTextBox.SetDescription(null);
        // 
        // _ThrowExceptionIfDocumentDoesNotContainKeyword_CheckBox
        // 
        resources.ApplyResources(this._ThrowExceptionIfDocumentDoesNotContainKeyword_CheckBox, "dje_zMDUKT7B868CJYTVF2NKHD4TNUETQ_ejd");
        this._ThrowExceptionIfDocumentDoesNotContainKeyword_CheckBox.Name = "dje_zMDUKT7B868CJYTVF2NKHD4TNUETQ_ejd";
        this._ThrowExceptionIfDocumentDoesNotContainKeyword_CheckBox.UseVisualStyleBackColor = true;
        // 
        // _Metadata_TableLayoutPanel
        // 
        resources.ApplyResources(this._Metadata_TableLayoutPanel, "dje_zGDSSA8DQXVLNB26AMSSJCYJSJYQTB3RRM2_ejd");
        this._Metadata_TableLayoutPanel.Name = "dje_zGDSSA8DQXVLNB26AMSSJCYJSJYQTB3RRM2_ejd";
        // 
        // _SplittingType_Label
        // 
        resources.ApplyResources(this._SplittingType_Label, "dje_zJVRRW65YHGEF9Z2_ejd");
        this._SplittingType_Label.Name = "dje_zJVRRW65YHGEF9Z2_ejd";
        // 
        // _SplittingType_ComboBox
        // 
        this._SplittingType_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._SplittingType_ComboBox.FormattingEnabled = true;
        resources.ApplyResources(this._SplittingType_ComboBox, "_SplittingType_ComboBox");
        this._SplittingType_ComboBox.Name = "_SplittingType_ComboBox";
        this._SplittingType_ComboBox.SelectedIndexChanged += new System.EventHandler(this._SplittingType_ComboBox_SelectedIndexChanged);
        // 
        // _NumberOfPages_TableLayoutPanel
        // 
        resources.ApplyResources(this._NumberOfPages_TableLayoutPanel, "dje_zZM5GUG7E3WAZS9FHLL4UCDSZAPLQ_ejd");
        this._NumberOfPages_TableLayoutPanel.Controls.Add(this._NumberOfPages_Label, 0, 0);
        this._NumberOfPages_TableLayoutPanel.Controls.Add(this._NumberOfPages_NumericUpDown, 1, 0);
        this._NumberOfPages_TableLayoutPanel.Controls.Add(this._NumberOfPagesUnit_Label, 2, 0);
        this._NumberOfPages_TableLayoutPanel.Name = "dje_zZM5GUG7E3WAZS9FHLL4UCDSZAPLQ_ejd";
        // 
        // _NumberOfPages_Label
        // 
        resources.ApplyResources(this._NumberOfPages_Label, "dje_zB24WUR9N_ejd");
        this._NumberOfPages_Label.Name = "dje_zB24WUR9N_ejd";
        // 
        // _NumberOfPages_NumericUpDown
        // 
        resources.ApplyResources(this._NumberOfPages_NumericUpDown, "dje_z3R77N4756KY4SMZ_ejd");
        this._NumberOfPages_NumericUpDown.Maximum = new decimal(new int[] {
        100000,
        0,
        0,
        0});
        this._NumberOfPages_NumericUpDown.Name = "dje_z3R77N4756KY4SMZ_ejd";
        // 
        // _NumberOfPagesUnit_Label
        // 
        resources.ApplyResources(this._NumberOfPagesUnit_Label, "dje_z83L233Y2_ejd");
        this._NumberOfPagesUnit_Label.Name = "dje_z83L233Y2_ejd";
        // 
        // _FileSize_TableLayoutPanel
        // 
        resources.ApplyResources(this._FileSize_TableLayoutPanel, "dje_zTXXLE7R9E2MMRPLFEGVG2_ejd");
        this._FileSize_TableLayoutPanel.Controls.Add(this._FileSize_Label, 0, 0);
        this._FileSize_TableLayoutPanel.Controls.Add(this._FileSize_NumericUpDown, 1, 0);
        this._FileSize_TableLayoutPanel.Controls.Add(this._FileSizeUnit_Label, 2, 0);
        this._FileSize_TableLayoutPanel.Name = "dje_zTXXLE7R9E2MMRPLFEGVG2_ejd";
        // 
        // _FileSize_Label
        // 
        resources.ApplyResources(this._FileSize_Label, "dje_zC3ENW29NYWCF8BZ_ejd");
        this._FileSize_Label.Name = "dje_zC3ENW29NYWCF8BZ_ejd";
        // 
        // _FileSize_NumericUpDown
        // 
        this._FileSize_NumericUpDown.DecimalPlaces = 2;
        resources.ApplyResources(this._FileSize_NumericUpDown, "dje_zJA9NW8XVWQ4JPHD2FTVP3_ejd");
        this._FileSize_NumericUpDown.Maximum = new decimal(new int[] {
        2000,
        0,
        0,
        0});
        this._FileSize_NumericUpDown.Name = "dje_zJA9NW8XVWQ4JPHD2FTVP3_ejd";
        // 
        // _FileSizeUnit_Label
        // 
        resources.ApplyResources(this._FileSizeUnit_Label, "dje_z7EA77LTR_ejd");
        this._FileSizeUnit_Label.Name = "dje_z7EA77LTR_ejd";
        // 
        // _Barcode_TableLayoutPanel
        // 
        resources.ApplyResources(this._Barcode_TableLayoutPanel, "dje_z5FBPFHN8MVHD5L5U2Z757MTEK68Q_ejd");
        this._Barcode_TableLayoutPanel.Controls.Add(this._BarcodeTrigger_FilterTextBox, 0, 1);
        this._Barcode_TableLayoutPanel.Controls.Add(this._SkipPagesUntilFirstValidBarcode, 0, 2);
        this._Barcode_TableLayoutPanel.Controls.Add(this._ExcludeSeparationPages_CheckBox, 0, 4);
        this._Barcode_TableLayoutPanel.Controls.Add(this._BarcodeSettings_TableLayoutPanel, 0, 0);
        this._Barcode_TableLayoutPanel.Controls.Add(this._SkipPagesAfterLastValidBarcodeCheckBox, 0, 3);
        this._Barcode_TableLayoutPanel.Name = "dje_z5FBPFHN8MVHD5L5U2Z757MTEK68Q_ejd";
        // 
        // _BarcodeTrigger_FilterTextBox
        // 
        resources.ApplyResources(this._BarcodeTrigger_FilterTextBox, "dje_zR6QXK3QGS3YDRPM4VZMVX_ejd");
        this._BarcodeTrigger_FilterTextBox.FromFilterString(string.Empty);
        this._BarcodeTrigger_FilterTextBox.FromNotFilterString(string.Empty);
        this._BarcodeTrigger_FilterTextBox.Name = "dje_zR6QXK3QGS3YDRPM4VZMVX_ejd";
        this._BarcodeTrigger_FilterTextBox.SetDescription(null);
        // 
        // _SkipPagesUntilFirstValidBarcode
        // 
        resources.ApplyResources(this._SkipPagesUntilFirstValidBarcode, "dje_zT5XWHZJNT8KPMEHVSJ7S8VQMCLPTD9DC2S_ejd");
        this._SkipPagesUntilFirstValidBarcode.Name = "dje_zT5XWHZJNT8KPMEHVSJ7S8VQMCLPTD9DC2S_ejd";
        this._SkipPagesUntilFirstValidBarcode.UseVisualStyleBackColor = true;
        // 
        // _ExcludeSeparationPages_CheckBox
        // 
        resources.ApplyResources(this._ExcludeSeparationPages_CheckBox, "dje_zB5ADECC7XZFXFDYN8YEFC_ejd");
        this._ExcludeSeparationPages_CheckBox.Name = "dje_zB5ADECC7XZFXFDYN8YEFC_ejd";
        this._ExcludeSeparationPages_CheckBox.UseVisualStyleBackColor = true;
        // 
        // _BarcodeSettings_TableLayoutPanel
        // 
        resources.ApplyResources(this._BarcodeSettings_TableLayoutPanel, "dje_zCBR4LM4Z4LQKLFA_ejd");
        this._BarcodeSettings_TableLayoutPanel.Controls.Add(this._BarcodePreprocessing_ComboBox, 2, 1);
        this._BarcodeSettings_TableLayoutPanel.Controls.Add(this._BarcodePreprocessing_Label, 2, 0);
        this._BarcodeSettings_TableLayoutPanel.Controls.Add(this._BarcodeTrigger_ComboBox, 2, 4);
        this._BarcodeSettings_TableLayoutPanel.Controls.Add(this._BarcodeFormat_Label, 0, 0);
        this._BarcodeSettings_TableLayoutPanel.Controls.Add(this._BarcodeFormat_ComboBox, 0, 1);
        this._BarcodeSettings_TableLayoutPanel.Controls.Add(this._DocumentCreationType_ComboBox, 0, 4);
        this._BarcodeSettings_TableLayoutPanel.Controls.Add(this._DocumentCreationType_Label, 0, 3);
        this._BarcodeSettings_TableLayoutPanel.Controls.Add(this._BarcodeTrigger_Label, 2, 3);
        this._BarcodeSettings_TableLayoutPanel.Name = "dje_zCBR4LM4Z4LQKLFA_ejd";
        // 
        // _BarcodePreprocessing_ComboBox
        // 
        this._BarcodePreprocessing_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._BarcodePreprocessing_ComboBox.FormattingEnabled = true;
        resources.ApplyResources(this._BarcodePreprocessing_ComboBox, "dje_zJCSZRLYNU2SVB9LBTWY896A4CNP22H7YVGBE6LDT_ejd");
        this._BarcodePreprocessing_ComboBox.Name = "dje_zJCSZRLYNU2SVB9LBTWY896A4CNP22H7YVGBE6LDT_ejd";
        // 
        // _BarcodePreprocessing_Label
        // 
        resources.ApplyResources(this._BarcodePreprocessing_Label, "dje_zEYLNAV7H_ejd");
        this._BarcodePreprocessing_Label.Name = "dje_zEYLNAV7H_ejd";
        // 
        // _BarcodeTrigger_ComboBox
        // 
        this._BarcodeTrigger_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._BarcodeTrigger_ComboBox.FormattingEnabled = true;
        resources.ApplyResources(this._BarcodeTrigger_ComboBox, "dje_zG7QCHFQ7UG6NVMA_ejd");
        this._BarcodeTrigger_ComboBox.Name = "dje_zG7QCHFQ7UG6NVMA_ejd";
        this._BarcodeTrigger_ComboBox.SelectedIndexChanged += new System.EventHandler(this._BarcodeTrigger_ComboBox_SelectedIndexChanged);
        // 
        // _BarcodeFormat_Label
        // 
        resources.ApplyResources(this._BarcodeFormat_Label, "dje_z7H2XKWXSQTW2CNRYRTFM5_ejd");
        this._BarcodeFormat_Label.Name = "dje_z7H2XKWXSQTW2CNRYRTFM5_ejd";
        // 
        // _BarcodeFormat_ComboBox
        // 
        this._BarcodeFormat_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._BarcodeFormat_ComboBox.FormattingEnabled = true;
        resources.ApplyResources(this._BarcodeFormat_ComboBox, "dje_zPN87H8VSRX76VLXKAYLU5_ejd");
        this._BarcodeFormat_ComboBox.Name = "dje_zPN87H8VSRX76VLXKAYLU5_ejd";
        // 
        // _DocumentCreationType_ComboBox
        // 
        this._DocumentCreationType_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._DocumentCreationType_ComboBox.FormattingEnabled = true;
        resources.ApplyResources(this._DocumentCreationType_ComboBox, "dje_zZRU5K7U3KJT659A_ejd");
        this._DocumentCreationType_ComboBox.Name = "dje_zZRU5K7U3KJT659A_ejd";
        this._DocumentCreationType_ComboBox.SelectedIndexChanged += new System.EventHandler(this._DocumentCreationType_ComboBox_IndexChanged);
        // 
        // _DocumentCreationType_Label
        // 
        resources.ApplyResources(this._DocumentCreationType_Label, "dje_zYPM6AMW6_ejd");
        this._DocumentCreationType_Label.Name = "dje_zYPM6AMW6_ejd";
        // 
        // _BarcodeTrigger_Label
        // 
        resources.ApplyResources(this._BarcodeTrigger_Label, "dje_z9RCNNQY6_ejd");
        this._BarcodeTrigger_Label.Name = "dje_z9RCNNQY6_ejd";
        // 
        // _SkipPagesAfterLastValidBarcodeCheckBox
        // 
        resources.ApplyResources(this._SkipPagesAfterLastValidBarcodeCheckBox, "dje_zUMXFHENXSMC3LQWPRK3VH6Q5V6RBR94UPZ_ejd");
        this._SkipPagesAfterLastValidBarcodeCheckBox.Name = "dje_zUMXFHENXSMC3LQWPRK3VH6Q5V6RBR94UPZ_ejd";
        this._SkipPagesAfterLastValidBarcodeCheckBox.UseVisualStyleBackColor = true;
        // 
        // _Placeholder_TableLayoutPanel
        // 
        resources.ApplyResources(this._Placeholder_TableLayoutPanel, "dje_zL8CPJDDLMWBDCXBRDHSM2_ejd");
        this._Placeholder_TableLayoutPanel.Controls.Add(this._SkipPagesUntilFirstDRQQ_CheckBox, 0, 2);
        this._Placeholder_TableLayoutPanel.Controls.Add(this._PlaceholderFilter_ComboBox, 0, 1);
        this._Placeholder_TableLayoutPanel.Controls.Add(this._PlaceholderFilter_Label, 0, 0);
        this._Placeholder_TableLayoutPanel.Controls.Add(this._ThrowExceptionIfPageCountIsUnchanged_CheckBox, 0, 3);
        this._Placeholder_TableLayoutPanel.Name = "dje_zL8CPJDDLMWBDCXBRDHSM2_ejd";
        // 
        // _SkipPagesUntilFirstDRQQ_CheckBox
        // 
        resources.ApplyResources(this._SkipPagesUntilFirstDRQQ_CheckBox, "dje_zRD9TSXX9B6L6HSLHEPXF3NN6KAPA_ejd");
        this._SkipPagesUntilFirstDRQQ_CheckBox.Name = "dje_zRD9TSXX9B6L6HSLHEPXF3NN6KAPA_ejd";
        this._SkipPagesUntilFirstDRQQ_CheckBox.UseVisualStyleBackColor = true;
        // 
        // _PlaceholderFilter_ComboBox
        // 
        this._PlaceholderFilter_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._PlaceholderFilter_ComboBox.FormattingEnabled = true;
        resources.ApplyResources(this._PlaceholderFilter_ComboBox, "dje_zTXWVXYWT47F2TAQ_ejd");
        this._PlaceholderFilter_ComboBox.Name = "dje_zTXWVXYWT47F2TAQ_ejd";
        // 
        // _PlaceholderFilter_Label
        // 
        resources.ApplyResources(this._PlaceholderFilter_Label, "dje_zQV25YXNP_ejd");
        this._PlaceholderFilter_Label.Name = "dje_zQV25YXNP_ejd";
        // 
        // _ThrowExceptionIfPageCountIsUnchanged_CheckBox
        // 
        resources.ApplyResources(this._ThrowExceptionIfPageCountIsUnchanged_CheckBox, "dje_zGPAT46BC5WQAPJ4BZLPUMHF7UPPQ_ejd");
        this._ThrowExceptionIfPageCountIsUnchanged_CheckBox.Name = "dje_zGPAT46BC5WQAPJ4BZLPUMHF7UPPQ_ejd";
        this._ThrowExceptionIfPageCountIsUnchanged_CheckBox.UseVisualStyleBackColor = true;
        // 
        // _SeparatorPageWithText_TableLayoutPanel
        // 
        resources.ApplyResources(this._SeparatorPageWithText_TableLayoutPanel, "dje_zQS777TTCUU7VEMZZTWQPA2CC7Z7A_ejd");
        this._SeparatorPageWithText_TableLayoutPanel.Controls.Add(this._TextSeperatorPageContains_FilterTextBox, 0, 0);
        this._SeparatorPageWithText_TableLayoutPanel.Name = "dje_zQS777TTCUU7VEMZZTWQPA2CC7Z7A_ejd";
        // 
        // _TextSeperatorPageContains_FilterTextBox
        // 
        resources.ApplyResources(this._TextSeperatorPageContains_FilterTextBox, "dje_zYQYZMHUZQDCWNQ2_ejd");
        this._TextSeperatorPageContains_FilterTextBox.FromFilterString(string.Empty);
        this._TextSeperatorPageContains_FilterTextBox.FromNotFilterString(string.Empty);
        this._TextSeperatorPageContains_FilterTextBox.Name = "dje_zYQYZMHUZQDCWNQ2_ejd";
        this._TextSeperatorPageContains_FilterTextBox.SetDescription(null);
        // 
        // _Note5_Label
        // 
        resources.ApplyResources(this._Note5_Label, "_Note5_Label");
        this._Note5_Label.ForeColor = System.Drawing.Color.CadetBlue;
        this._Note5_Label.Name = "_Note5_Label";
        // 
        // _ChangeExclusionTime_ContextMenuStrip
        // 
        this._ChangeExclusionTime_ContextMenuStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this._ChangeExclusionTime_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this._ChangeExclusionTimeToPDFRendering_ToolStripMenuItem,
        this._ChangeExclusionTimeToOCR_ToolStripMenuItem});
        this._ChangeExclusionTime_ContextMenuStrip.Name = "_ChangeExclusionTime_ContextMenuStrip";
        resources.ApplyResources(this._ChangeExclusionTime_ContextMenuStrip, "_ChangeExclusionTime_ContextMenuStrip");
        // 
        // _ChangeExclusionTimeToPDFRendering_ToolStripMenuItem
        // 
        this._ChangeExclusionTimeToPDFRendering_ToolStripMenuItem.Name = "_ChangeExclusionTimeToPDFRendering_ToolStripMenuItem";
        resources.ApplyResources(this._ChangeExclusionTimeToPDFRendering_ToolStripMenuItem, "_ChangeExclusionTimeToPDFRendering_ToolStripMenuItem");
        this._ChangeExclusionTimeToPDFRendering_ToolStripMenuItem.Click += new System.EventHandler(this._ChangeExclusionTimeToPDFRendering_ToolStripMenuItem_Click);
        // 
        // _ChangeExclusionTimeToOCR_ToolStripMenuItem
        // 
        this._ChangeExclusionTimeToOCR_ToolStripMenuItem.Name = "_ChangeExclusionTimeToOCR_ToolStripMenuItem";
        resources.ApplyResources(this._ChangeExclusionTimeToOCR_ToolStripMenuItem, "_ChangeExclusionTimeToOCR_ToolStripMenuItem");
        this._ChangeExclusionTimeToOCR_ToolStripMenuItem.Click += new System.EventHandler(this._ChangeExclusionTimeToOCR_ToolStripMenuItem_Click);
        // 
        // _ChangeSourceForNewDocuments_ContextMenuStrip
        // 
        this._ChangeSourceForNewDocuments_ContextMenuStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this._ChangeSourceForNewDocuments_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this._ChangeSourceForNewDocumentsToPdfDocument_ToolStripMenuItem,
        this._ChangeSourceForNewDocumentsToImages_ToolStripMenuItem});
        this._ChangeSourceForNewDocuments_ContextMenuStrip.Name = "_ChangeSourceForNewDocuments_ContextMenuStrip";
        resources.ApplyResources(this._ChangeSourceForNewDocuments_ContextMenuStrip, "_ChangeSourceForNewDocuments_ContextMenuStrip");
        // 
        // _ChangeSourceForNewDocumentsToPdfDocument_ToolStripMenuItem
        // 
        this._ChangeSourceForNewDocumentsToPdfDocument_ToolStripMenuItem.Name = "_ChangeSourceForNewDocumentsToPdfDocument_ToolStripMenuItem";
        resources.ApplyResources(this._ChangeSourceForNewDocumentsToPdfDocument_ToolStripMenuItem, "_ChangeSourceForNewDocumentsToPdfDocument_ToolStripMenuItem");
        this._ChangeSourceForNewDocumentsToPdfDocument_ToolStripMenuItem.Click += new System.EventHandler(this._ChangeSourceForNewDocumentsToPdfDocument_ToolStripMenuItem_Click);
        // 
        // _ChangeSourceForNewDocumentsToImages_ToolStripMenuItem
        // 
        this._ChangeSourceForNewDocumentsToImages_ToolStripMenuItem.Name = "_ChangeSourceForNewDocumentsToImages_ToolStripMenuItem";
        resources.ApplyResources(this._ChangeSourceForNewDocumentsToImages_ToolStripMenuItem, "_ChangeSourceForNewDocumentsToImages_ToolStripMenuItem");
        this._ChangeSourceForNewDocumentsToImages_ToolStripMenuItem.Click += new System.EventHandler(this._ChangeSourceForNewDocumentsToImages_ToolStripMenuItem_Click);
        // 
        // SplittingSettingsEditor
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this._Layout_GroupBox);
        this.Name = "SplittingControl";
        this.Load += new System.EventHandler(this.SplittingSettingsEditor_Load);
        this._Layout_GroupBox.ResumeLayout(false);
        this._Layout_GroupBox.PerformLayout();
        this._Layout_TableLayoutPanel.ResumeLayout(false);
        this._Layout_TableLayoutPanel.PerformLayout();
        this._Exclusions_GroupBox.ResumeLayout(false);
        this._Exclusions_GroupBox.PerformLayout();
        this._Exclusions_TableLayoutPanel.ResumeLayout(false);
        this._Exclusions_TableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._MinNumberOfCharacters_NumericUpDown)).EndInit();
        this._Keyword_TableLayoutPanel.ResumeLayout(false);
        this._NumberOfPages_TableLayoutPanel.ResumeLayout(false);
        this._NumberOfPages_TableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._NumberOfPages_NumericUpDown)).EndInit();
        this._FileSize_TableLayoutPanel.ResumeLayout(false);
        this._FileSize_TableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._FileSize_NumericUpDown)).EndInit();
        this._Barcode_TableLayoutPanel.ResumeLayout(false);
        this._Barcode_TableLayoutPanel.PerformLayout();
        this._BarcodeSettings_TableLayoutPanel.ResumeLayout(false);
        this._BarcodeSettings_TableLayoutPanel.PerformLayout();
        this._Placeholder_TableLayoutPanel.ResumeLayout(false);
        this._Placeholder_TableLayoutPanel.PerformLayout();
        this._SeparatorPageWithText_TableLayoutPanel.ResumeLayout(false);
        this._ChangeExclusionTime_ContextMenuStrip.ResumeLayout(false);
        this._ChangeSourceForNewDocuments_ContextMenuStrip.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
