/*
 * Binds the splitting options of a SplittingSettings object to a panel of WinForms controls and
 * copies them back. The constructor fills the enum combo boxes. LoadFromSettings then pushes
 * stored values into the controls, and SaveToSettings reads them back out, using fallback defaults
 * where a combo has no selection. A shared loading flag keeps selection handlers quiet while
 * values are set in bulk; LoadFromSettings replays those handlers once it finishes. The exclusion
 * timing and the new-document source live in the Tag of their link labels, which
 * SetExclusionSettingTime and SetSourceSetting set and SaveToSettings unboxes, so one of those
 * setters must run before the first save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using ZalvoNix.Interfaces;

public sealed partial class SplittingSettingsControl : UserControl, IGroupBoxSource
{
    /// <summary>
    /// True while controls are being filled in bulk; the splitting-type and trigger handlers return
    /// early while it is set, so they don't toggle panels or raise SectionsChanged on half-loaded
    /// data.
    /// </summary>
    private bool loading;

    public SplittingSettingsControl()
    {
        // InitializeComponent must run first so the combo boxes exist before InitializeUI binds
        // data to them. Binding a DataSource selects an item and fires SelectedIndexChanged, which
        // the loading flag then suppresses.
        InitializeComponent();
        loading = true;
        InitializeUI();
        loading = false;
    }

    /// <summary>
    /// A plain delegate property rather than an event, hidden from the designer so it is never
    /// serialized; UpdateState invokes it whenever the visible section set changes.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler SectionsChanged { get; set; }

    private void SplitSettingsControl_Load(object sender, EventArgs e)
    {
        // Collapses the image-detection panel, which holds no controls in the designer, so it
        // takes up no space. AutoSize then lets the control grow and shrink with whichever panel
        // UpdateState shows.
        panelImageDetection.Height = 0;
        AutoSize = true;

        // Marking each wheel event handled stops the drop-down from changing its selection when
        // the user scrolls the surrounding view with the pointer over a combo box. WinForms passes
        // HandledMouseEventArgs for MouseWheel, which makes the cast valid.
        cmboSplittingTypes.MouseWheel += (s, args) => ((HandledMouseEventArgs)args).Handled = true;
        cmboFormats.MouseWheel += (s, args) => ((HandledMouseEventArgs)args).Handled = true;
        cmboPreprocessing.MouseWheel += (s, args) => ((HandledMouseEventArgs)args).Handled = true;
        cmboBarcodeDocumentCreation.MouseWheel += (s, args) => ((HandledMouseEventArgs)args).Handled = true;
        cmboTrigger.MouseWheel += (s, args) => ((HandledMouseEventArgs)args).Handled = true;
        cmboRules.MouseWheel += (s, args) => ((HandledMouseEventArgs)args).Handled = true;
    }

    private void InitializeUI()
    {
        // nameof only yields the member names "Label" and "Id", so the int type arguments don't
        // need to match the actual pair types bound below. Every enum value becomes one entry,
        // with its description as the text and the enum value as SelectedValue.
        cmboSplittingTypes.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        cmboSplittingTypes.ValueMember = nameof(IdLabelPair<int, string>.Id);
        cmboSplittingTypes.DataSource = Enum.GetValues(typeof(SplittingSettings.SplittingTypes))
            .Cast<SplittingSettings.SplittingTypes>()
            .Select(x => new IdLabelPair<SplittingSettings.SplittingTypes, string>(x, SplittingSettings.GetDescription(x)))
            .ToList();

        cmboFormats.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        cmboFormats.ValueMember = nameof(IdLabelPair<int, string>.Id);
        cmboFormats.DataSource = Enum.GetValues(typeof(Barcode.Formats))
            .Cast<Barcode.Formats>()
            .Select(x => new IdLabelPair<Barcode.Formats, string>(x, Barcode.GetFormatDescription(x)))
            .ToList();

        cmboPreprocessing.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        cmboPreprocessing.ValueMember = nameof(IdLabelPair<int, string>.Id);
        cmboPreprocessing.DataSource = Enum.GetValues(typeof(Barcode.Preprocessings))
            .Cast<Barcode.Preprocessings>()
            .Select(x => new IdLabelPair<Barcode.Preprocessings, string>(x, Barcode.GetPreprocessingDescription(x)))
            .ToList();

        // Two fixed entries pair a localized caption (Key, displayed) with a creation type (Value,
        // used as SelectedValue). Only these two creation types can ever be selected.
        cmboBarcodeDocumentCreation.Items.Add(new KeyValuePair<string, SplittingSettings.BarcodeSettings.DocumentCreationTypes>(LocalizedStrings.New_document_starting_from_this_barcode(), SplittingSettings.BarcodeSettings.DocumentCreationTypes.BeginNewDocument));
        cmboBarcodeDocumentCreation.Items.Add(new KeyValuePair<string, SplittingSettings.BarcodeSettings.DocumentCreationTypes>(LocalizedStrings.LocalizedText38(), SplittingSettings.BarcodeSettings.DocumentCreationTypes.FinalizeNewDocument));
        cmboBarcodeDocumentCreation.DisplayMember = nameof(KeyValuePair<string, SplittingSettings.BarcodeSettings.DocumentCreationTypes>.Key);
        cmboBarcodeDocumentCreation.ValueMember = nameof(KeyValuePair<string, SplittingSettings.BarcodeSettings.DocumentCreationTypes>.Value);
        // Binding a list of the items as the data source keeps the two fixed entries while still
        // giving SelectedValue support.
        cmboBarcodeDocumentCreation.DataSource = cmboBarcodeDocumentCreation.Items.Cast<object>().ToList();

        cmboTrigger.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        cmboTrigger.ValueMember = nameof(IdLabelPair<int, string>.Id);
        cmboTrigger.DataSource = Enum.GetValues(typeof(SplittingSettings.BarcodeSettings.Triggers))
            .Cast<SplittingSettings.BarcodeSettings.Triggers>()
            .Select(x => new IdLabelPair<SplittingSettings.BarcodeSettings.Triggers, string>(x, SplittingSettings.BarcodeSettings.GetTriggerDescription(x)))
            .ToList();

        cmboRules.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        cmboRules.ValueMember = nameof(IdLabelPair<int, string>.Id);
        // Left unbound here; LoadFromSettings fills it from the extraction rules, because those
        // rules aren't known at construction.
        cmboRules.DataSource = null;
    }

    private void cmboSplittingTypes_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Skips work during construction and LoadFromSettings; LoadFromSettings calls UpdateState
        // itself once loading is cleared.
        if (loading)
        {
            return;
        }

        UpdateState((SplittingSettings.SplittingTypes)cmboSplittingTypes.SelectedValue);
    }

    /// <summary>
    /// Shows only the option panel that matches the chosen type. For example, Barcode shows
    /// panelBarcodeOptions and hides the other six, and a type matching none of the seven
    /// comparisons hides all of them. Listeners are then told, so they can re-lay out around the
    /// changed height.
    /// </summary>
    private void UpdateState(SplittingSettings.SplittingTypes splittingType)
    {
        panelBarcodeOptions.Visible = splittingType == SplittingSettings.SplittingTypes.Barcode;
        panelByText.Visible = splittingType == SplittingSettings.SplittingTypes.Keywords;
        panelPerXPages.Visible = splittingType == SplittingSettings.SplittingTypes.NumberOfPages;
        panelPlaceholderOptions.Visible = splittingType == SplittingSettings.SplittingTypes.PlaceholderValue;
        panelByFilesize.Visible = splittingType == SplittingSettings.SplittingTypes.FileSize;
        panelSeparatorSettings.Visible = splittingType == SplittingSettings.SplittingTypes.SeparatorPageWithText;
        panelImageDetection.Visible = splittingType == SplittingSettings.SplittingTypes.BlankPages;
        SectionsChanged?.Invoke(this, EventArgs.Empty);
    }

    public void SaveToSettings(SplittingSettings _splittingSettings)
    {
        // A null SelectedValue (nothing selected) falls back to NumberOfPages. The other combos
        // below follow the same pattern, each with its own default.
        _splittingSettings.SplittingType = (SplittingSettings.SplittingTypes?)cmboSplittingTypes.SelectedValue ?? SplittingSettings.SplittingTypes.NumberOfPages;

        // SelectedValue is the RuleInfo itself, because the rule combo binds IdLabelPair<RuleInfo,
        // string>; with no rule selected a new RuleInfo is stored instead.
        _splittingSettings.PlaceholderSettings.RuleInfo = cmboRules.SelectedValue as RuleInfo ?? new RuleInfo();
        _splittingSettings.PlaceholderSettings.SkipPagesUntilFirstValidDataExtraction = chkSkipPlaceholderPagesUntilFirstValidData.Checked;
        _splittingSettings.PlaceholderSettings.ThrowExceptionIfPageCountIsUnchanged = chkThrowExceptionPlaceholderPageCounts.Checked;

        // NumPages uses no decimal places, so the cast drops nothing. NumFileSize keeps two
        // decimals and is narrowed to float, so for example 1.25 becomes 1.25f.
        _splittingSettings.NumberOfPages = (int)NumPages.Value;
        _splittingSettings.FileSizeInMB = (float)NumFileSize.Value;

        _splittingSettings.FromPagesContaining = expFromPagesContaining.ContainsTemplate;
        _splittingSettings.FromPagesNotContaining = expFromPagesContaining.DoesNotContainTemplate;
        _splittingSettings.ToPagesContaining = expToPagesContaining.ContainsTemplate;
        _splittingSettings.ToPagesNotContaining = expToPagesContaining.DoesNotContainTemplate;

        _splittingSettings.ThrowExceptionIfDocumentDoesNotContainKeyword = chkTextFromDocumentDoesNotContainKeywords.Checked;
        _splittingSettings.ThrowExceptionIfKeywordPageCountIsUnchanged = chkPageCountUnchangedKeyWord.Checked;

        _splittingSettings.BarcodeSplittingSettings.Format = (Barcode.Formats?)cmboFormats.SelectedValue ?? Barcode.Formats.QRCode;
        _splittingSettings.BarcodeSplittingSettings.Preprocessings = (Barcode.Preprocessings?)cmboPreprocessing.SelectedValue ?? Barcode.Preprocessings.Detailed;
        _splittingSettings.BarcodeSplittingSettings.DocumentCreationType = (SplittingSettings.BarcodeSettings.DocumentCreationTypes?)cmboBarcodeDocumentCreation.SelectedValue ?? SplittingSettings.BarcodeSettings.DocumentCreationTypes.BeginNewDocument;
        _splittingSettings.BarcodeSplittingSettings.Trigger = (SplittingSettings.BarcodeSettings.Triggers?)cmboTrigger.SelectedValue ?? SplittingSettings.BarcodeSettings.Triggers.NewOccurrence;
        _splittingSettings.BarcodeSplittingSettings.SearchPhraseC = expTriggerText.ContainsTemplate;
        _splittingSettings.BarcodeSplittingSettings.SearchPhraseDNC = expTriggerText.DoesNotContainTemplate;
        _splittingSettings.BarcodeSplittingSettings.SkipPagesUntilFirstValidBarcode = chkSkipPagesUntilFirstValidBarcode.Checked;
        _splittingSettings.BarcodeSplittingSettings.SkipPagesAfterLastValidBarcode = chkSkipPagesAfterLastValidBarcode.Checked;
        _splittingSettings.BarcodeSplittingSettings.ExcludeSeparationPages = chkExcludeSeparationPages.Checked;
        _splittingSettings.SeparatorPageWithTextSettings.PageContains = expSeparationsPages.ContainsTemplate;
        _splittingSettings.SeparatorPageWithTextSettings.PageDoesNotContain = expSeparationsPages.DoesNotContainTemplate;

        _splittingSettings.Exclusions.ExcludePagesWithLessThanXCharacters = chkExcludePagesWithLessThanXCharacters.Checked;
        _splittingSettings.Exclusions.MinNumberOfCharacters = (int)NumMinCharacters.Value;
        _splittingSettings.Exclusions.ExcludePagesContaining = expExcludedPages.ContainsTemplate;
        _splittingSettings.Exclusions.ExcludePagesNotContaining = expExcludedPages.DoesNotContainTemplate;
        // Unboxes the Tag set by SetExclusionSettingTime; the Tag must already hold an
        // ExclusionTimes value, which LoadFromSettings or a menu click provides.
        _splittingSettings.Exclusions.ExclusionTime = (SplittingSettings.ExclusionSettings.ExclusionTimes)chkBeforeAfterConversion.Tag;

        // Likewise relies on SetSourceSetting having stored a SourcesForNewDocuments value in the
        // Tag.
        _splittingSettings.SourceForNewDocuments = (SplittingSettings.SourcesForNewDocuments)cmboSelectSource.Tag;
    }

    public void LoadFromSettings(SplittingSettings _splittingSettings, DataExtractionRules _dataExtractionRules)
    {
        // Suppresses the guarded handlers while many controls change at once; they are replayed
        // explicitly at the end of this method.
        loading = true;

        cmboSplittingTypes.SelectedValue = _splittingSettings.SplittingType;

        // The stored rule is handed to UpdateRuleInfos before the distinct list is read, and the
        // combo is rebound to that list.
        _dataExtractionRules.UpdateRuleInfos(new List<RuleInfo> { _splittingSettings.PlaceholderSettings.RuleInfo});
        var rules = _dataExtractionRules.GetDistinctRuleInfos();
        cmboRules.DataSource = rules.Select(x => new IdLabelPair<RuleInfo, string>(x, x.Name)).ToList();
        // Matches by ID rather than by reference, because the stored RuleInfo and the listed one
        // can be different instances. If no ID matches, the combo keeps whatever item the binding
        // selected.
        var selectedRule = rules.FirstOrDefault(x => x.ID == _splittingSettings.PlaceholderSettings.RuleInfo.ID);
        if (selectedRule != null)
        {
            cmboRules.SelectedValue = selectedRule;
        }
        chkSkipPlaceholderPagesUntilFirstValidData.Checked = _splittingSettings.PlaceholderSettings.SkipPagesUntilFirstValidDataExtraction;
        chkThrowExceptionPlaceholderPageCounts.Checked = _splittingSettings.PlaceholderSettings.ThrowExceptionIfPageCountIsUnchanged;

        // NumericUpDown throws if a value lies outside its range: 0 to 100000 for NumPages, 0 to
        // 2000 for NumFileSize and 1 to 100000 for NumMinCharacters.
        NumPages.Value = _splittingSettings.NumberOfPages;
        NumFileSize.Value = (decimal)_splittingSettings.FileSizeInMB;

        expFromPagesContaining.ContainsTemplate = _splittingSettings.FromPagesContaining;
        expFromPagesContaining.DoesNotContainTemplate = _splittingSettings.FromPagesNotContaining;
        expToPagesContaining.ContainsTemplate = _splittingSettings.ToPagesContaining;
        expToPagesContaining.DoesNotContainTemplate = _splittingSettings.ToPagesNotContaining;

        chkTextFromDocumentDoesNotContainKeywords.Checked = _splittingSettings.ThrowExceptionIfDocumentDoesNotContainKeyword;
        chkPageCountUnchangedKeyWord.Checked = _splittingSettings.ThrowExceptionIfKeywordPageCountIsUnchanged;

        cmboFormats.SelectedValue = _splittingSettings.BarcodeSplittingSettings.Format;
        cmboPreprocessing.SelectedValue = _splittingSettings.BarcodeSplittingSettings.Preprocessings;
        cmboBarcodeDocumentCreation.SelectedValue = _splittingSettings.BarcodeSplittingSettings.DocumentCreationType;
        // Called directly because assigning SelectedValue raises no event when the index doesn't
        // change, and the skip-after-last checkbox must still match the loaded creation type.
        cmboBarcodeDocumentCreation_SelectedIndexChanged(null, null);

        cmboTrigger.SelectedValue = _splittingSettings.BarcodeSplittingSettings.Trigger;
        expTriggerText.ContainsTemplate = _splittingSettings.BarcodeSplittingSettings.SearchPhraseC;
        expTriggerText.DoesNotContainTemplate = _splittingSettings.BarcodeSplittingSettings.SearchPhraseDNC;
        chkSkipPagesUntilFirstValidBarcode.Checked = _splittingSettings.BarcodeSplittingSettings.SkipPagesUntilFirstValidBarcode;
        chkSkipPagesAfterLastValidBarcode.Checked = _splittingSettings.BarcodeSplittingSettings.SkipPagesAfterLastValidBarcode;
        chkExcludeSeparationPages.Checked = _splittingSettings.BarcodeSplittingSettings.ExcludeSeparationPages;
        expSeparationsPages.ContainsTemplate = _splittingSettings.SeparatorPageWithTextSettings.PageContains;
        expSeparationsPages.DoesNotContainTemplate = _splittingSettings.SeparatorPageWithTextSettings.PageDoesNotContain;

        chkExcludePagesWithLessThanXCharacters.Checked = _splittingSettings.Exclusions.ExcludePagesWithLessThanXCharacters;
        NumMinCharacters.Value = _splittingSettings.Exclusions.MinNumberOfCharacters;
        expExcludedPages.ContainsTemplate = _splittingSettings.Exclusions.ExcludePagesContaining;
        expExcludedPages.DoesNotContainTemplate = _splittingSettings.Exclusions.ExcludePagesNotContaining;
        SetExclusionSettingTime(_splittingSettings.Exclusions.ExclusionTime);
        SetSourceSetting(_splittingSettings.SourceForNewDocuments);

        // The flag is cleared before the replays, because the trigger handler returns early while
        // it is set.
        loading = false;
        // CheckedChanged fires only on an actual change, so the enabled state of the
        // minimum-characters box is synced explicitly.
        chkExcludePagesWithLessThanXCharacters_CheckedChanged(null, null);
        cmboTrigger_SelectedIndexChanged(null, null);
        UpdateState((SplittingSettings.SplittingTypes)cmboSplittingTypes.SelectedValue);
    }

    public SplittingSettings.SplittingTypes? GetSplittingType()
    {
        // Returns null rather than throwing when nothing is selected or the value isn't a
        // splitting type.
        if (cmboSplittingTypes.SelectedValue is SplittingSettings.SplittingTypes t)
        {
            return t;
        }

        return null;
    }

    public bool ValidateSettings()
    {
        // Only the barcode type is checked, and only when a trigger is selected; every other case
        // passes.
        if (cmboSplittingTypes.SelectedValue is SplittingSettings.SplittingTypes sp && sp == SplittingSettings.SplittingTypes.Barcode &&
            cmboTrigger.SelectedValue is SplittingSettings.BarcodeSettings.Triggers trigger)
        {
            // Builds a throwaway BarcodeSettings holding just the trigger and phrases, so the rule
            // in IsTextTriggerWithoutText can be reused without touching saved settings.
            var settings = new SplittingSettings.BarcodeSettings
            {
                Trigger = trigger,
                SearchPhraseC = expTriggerText.ContainsTemplate,
                SearchPhraseDNC = expTriggerText.DoesNotContainTemplate
            };
            if (settings.IsTextTriggerWithoutText)
            {
                // Tells the user and reports failure so the caller can stop before saving.
                MessageBox.Show(LocalizedStrings.A_text_trigger_has_to_have_a_text(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        return true;
    }

    private void cmboTrigger_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (loading)
        {
            return;
        }

        // The trigger text editor is shown only for the ValueContainsText trigger; every other
        // trigger hides it.
        var value = (SplittingSettings.BarcodeSettings.Triggers)cmboTrigger.SelectedValue;
        expTriggerText.Visible = value == SplittingSettings.BarcodeSettings.Triggers.ValueContainsText;
    }

    private void cmboBarcodeDocumentCreation_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The pattern match skips the update when no creation type is selected. The
        // skip-after-last-barcode option appears only when a barcode finalizes a document.
        if (cmboBarcodeDocumentCreation.SelectedValue is SplittingSettings.BarcodeSettings.DocumentCreationTypes value)
        {
            chkSkipPagesAfterLastValidBarcode.Visible = value == SplittingSettings.BarcodeSettings.DocumentCreationTypes.FinalizeNewDocument;
        }
    }

    private void chkExcludePagesWithLessThanXCharacters_CheckedChanged(object sender, EventArgs e)
    {
        // The minimum-character count can only be edited while its exclusion checkbox is ticked.
        NumMinCharacters.Enabled = chkExcludePagesWithLessThanXCharacters.Checked;
    }

    private void chkBeforeAfterConversion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Opens the menu directly below the link, one pixel under its bottom edge.
        contextMenuStripConditions.Show(chkBeforeAfterConversion, 0, chkBeforeAfterConversion.Height + 1);
    }

    private void ExcludeToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // "Exclude" maps to removing matching pages before splitting.
        SetExclusionSettingTime(SplittingSettings.ExclusionSettings.ExclusionTimes.BeforeSplitting);
    }

    private void ExcludeAndProtectToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // "Exclude and protect" maps to applying the exclusion after splitting.
        SetExclusionSettingTime(SplittingSettings.ExclusionSettings.ExclusionTimes.AfterSplitting);
    }

    private void SetExclusionSettingTime(SplittingSettings.ExclusionSettings.ExclusionTimes exclusionTime)
    {
        // The Tag is the stored value that SaveToSettings reads; the Text only mirrors it as a
        // two-line label. A value not covered by the switch updates the Tag but leaves the old
        // text.
        chkBeforeAfterConversion.Tag = exclusionTime;
        switch (exclusionTime)
        {
            case SplittingSettings.ExclusionSettings.ExclusionTimes.BeforeSplitting:
                chkBeforeAfterConversion.Text = LocalizedStrings.Before_x_into_PDF_file() + Environment.NewLine + LocalizedStrings.Exclude_pages_that_match_the_conditions();
                break;
            case SplittingSettings.ExclusionSettings.ExclusionTimes.AfterSplitting:
                chkBeforeAfterConversion.Text = LocalizedStrings.Before_x_into_PDF_file() + Environment.NewLine + LocalizedStrings.Exclude_and_protect_pages_that_match_the_conditions();
                break;
        }
    }

    private void CmboSelectSource_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Shows the source menu just below its link, the same way the exclusion menu is placed.
        contextMenuStripsSource.Show(cmboSelectSource, 0, cmboSelectSource.Height + 1);
    }

    private void NewFilesToolStripMenuItem_Click(object sender, EventArgs e)
    {
        SetSourceSetting(SplittingSettings.SourcesForNewDocuments.EmptyDocument);
    }

    private void PlaceholderAndTextToolStripMenuItem_Click(object sender, EventArgs e)
    {
        SetSourceSetting(SplittingSettings.SourcesForNewDocuments.OriginalDocument);
    }

    private void SetSourceSetting(SplittingSettings.SourcesForNewDocuments sourceSetting)
    {
        // The Tag holds the chosen source for SaveToSettings, and the link text shows its
        // description.
        cmboSelectSource.Tag = sourceSetting;
        cmboSelectSource.Text = SplittingSettings.GetDescription(sourceSetting);
    }

    public GroupBox GetGroupBox()
    {
        // Returns the outer group box that hosts every control here, for IGroupBoxSource callers.
        return groupBoxSplittingSource;
    }
}
