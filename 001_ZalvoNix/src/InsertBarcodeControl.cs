/*
 * Collects the settings for placing a barcode on selected PDF pages and hands them to the host as
 * a TaskSettingsInsertBarcode. The host calls SetTaskSettings to fill the controls from a profile
 * and stored settings, reads them back with GetTaskSettings, and checks them with IsEnabled. The
 * constructor binds the combo boxes to enum values, so SelectedValue carries typed enum values in
 * both directions. ShowHideControls keeps dependent inputs enabled or visible to match the current
 * choices, but only after loading is cleared at the end of SetTaskSettings. The storage, date and
 * execution sub-controls own their parts of the settings and receive the same profile and task
 * type.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed partial class InsertBarcodeControl : UserControl, ITaskSettingsProvider, IGroupBoxProvider, IControlMapProvider
{
    #region Fields

    /// <summary>
    /// Stays true until SetTaskSettings has filled every control. While it is true,
    /// Settings_CheckedChanged ignores the change events that the filling itself fires, so
    /// ShowHideControls runs once at the end instead of once per field.
    /// </summary>
    private bool loading = true;
    /// <summary>
    /// Set by SetTaskSettings and null before that, which btTest_Click checks before it opens a
    /// preview.
    /// </summary>
    private Profile profile = null;
    private PlaceholderMenuBuilder contextHandler;
    /// <summary>
    /// Holds a copy of the profile's extraction rules, taken in SetTaskSettings, that feeds both
    /// the placeholder menu and the preview.
    /// </summary>
    private readonly Data data = new Data();

    #endregion Fields

    #region CTR

    public InsertBarcodeControl()
    {
        InitializeComponent();
        // Binding the lists here, before any settings are loaded, lets SetTaskSettings assign enum
        // values directly to SelectedValue.
        FillComboBoxesWithData();
        // Ties the placeholder menu to the content box. The menu entries themselves are built each
        // time the link is clicked.
        contextHandler = new PlaceholderMenuBuilder(contextMenuVariables, textBoxContent);
        contextHandler.AddSections(Array.Empty<PlaceholderMenuBuilder.MenuSection>());
        // No extra sections are added, and two entries named by translated strings are hidden.
        contextHandler.HideItems(new string[] { Translator.Get(25302778), Translator.Get(25302280) });
    }

    #endregion CTR

    #region ITaskSettingsProvider

    public TaskSettings.Types GetTaskType() => taskType;

    public void SetTaskType(TaskSettings.Types t) => taskType = t;

    /// <summary>
    /// Defaults to None until the host calls SetTaskType. SetTaskSettings forwards it to each
    /// sub-control.
    /// </summary>
    private TaskSettings.Types taskType = TaskSettings.Types.None;

    public EventHandler GetChangedHandler() => changedHandler;

    public void SetChangedHandler(EventHandler handler) => changedHandler = handler;

    private EventHandler changedHandler;

    /// <summary>
    /// The task counts as active when the picker at the top of the layout is in its primary
    /// selection.
    /// </summary>
    public bool IsTaskActive() => FeatureFlags.IsPrimarySelected;

    #endregion ITaskSettingsProvider

    #region Base

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams handleParam = base.CreateParams;
            // Compositing paints the control and all its children in one double-buffered pass,
            // which cuts flicker when many child controls are enabled or hidden together.
            handleParam.ExStyle |= 0x02000000;   // WS_EX_COMPOSITED
            return handleParam;
        }
    }

    /// <summary>
    /// It also marks mouse-wheel events on the four combo boxes as handled, so scrolling the page
    /// over a closed list does not change its value.
    /// </summary>
    private void InsertBarcodeControl_Load(object sender, EventArgs e)
    {
        // Chains onto the picker's existing handler instead of replacing it, so every picker
        // change is reported to this control's changed handler with this control as sender. The
        // handler is read at call time, so one set later through SetChangedHandler is still
        // reached.
        FeatureFlags.SetChangedHandler(FeatureFlags.GetChangedHandler() + (EventHandler)((o, args) => { GetChangedHandler()?.Invoke(this, e); }));
        //MouseWheel event handling
        foreach (ComboBox cb in new ComboBox[] { comboBoxBarcodeFormat, comboBoxPosition, comboBoxSelectionType, comboBoxLabelPosition })
            cb.MouseWheel += (o, args) => { ((HandledMouseEventArgs)args).Handled = true; };
    }

    #endregion Base

    #region Methods

    /// <summary>
    /// Builds a fresh settings object from the current control values. The SelectedValue casts
    /// assume the combo boxes still hold the enum lists bound in FillComboBoxesWithData. Disabled
    /// and hidden fields are read too, so their last values are kept.
    /// </summary>
    public TaskSettings GetTaskSettings()
    {
        TaskSettingsInsertBarcode settings = new TaskSettingsInsertBarcode();
        settings.Active = FeatureFlags.IsPrimarySelected;

        settings.Barcode.BarcodeFormat = (BarcodeSettings.BarcodeFormats)comboBoxBarcodeFormat.SelectedValue;
        settings.Barcode.Content = textBoxContent.Text;
        settings.Barcode.Position = (BarcodeSettings.PositionTypes)comboBoxPosition.SelectedValue;
        // NumericUpDown values are decimals. Coordinates and font size become float, while width,
        // height, margin and spacing become int.
        settings.Barcode.CustomX = (float)numericCustomX.Value;
        settings.Barcode.CustomY = (float)numericCustomY.Value;
        settings.Barcode.Width = (int)numericWidth.Value;
        settings.Barcode.Height = (int)numericHeight.Value;
        settings.Barcode.Margin = (int)numericMargin.Value;
        settings.Barcode.ShowLabel = checkBoxShowLabel.Checked;
        settings.Barcode.LabelText = textBoxLabelText.Text;
        settings.Barcode.LabelPosition = (BarcodeSettings.BarcodeLabelPositions)comboBoxLabelPosition.SelectedValue;
        settings.Barcode.LabelFontSize = (float)numericFontSize.Value;
        settings.Barcode.LabelSpacing = (int)numericSpacing.Value;

        settings.PageSelector.SelectionType = (PageSelectorSettings.SelectionTypes)comboBoxSelectionType.SelectedValue;
        settings.PageSelector.PageRange = textBoxPageRange.Text;
        settings.PageSelector.SearchText = searchTextBox.Template;

        // Each sub-control writes its own part into the matching manager of the same settings
        // object.
        storageSettingsControl.ApplyOutputSettings(settings.StorageManager);
        dateSettingsControl.ApplyDateSettings(settings.DateManager);
        executionSettingsControl.WriteSettings(settings.ExecutionManager);
        return settings;
    }

    /// <summary>
    /// Must run before the control is used: it stores the profile, fills every control, and then
    /// switches on ShowHideControls. settings must be a TaskSettingsInsertBarcode, or the cast
    /// throws InvalidCastException.
    /// </summary>
    public void SetTaskSettings(Profile profile, TaskSettings.Types type, TaskSettings settings)
    {
        this.profile = profile;
        // A copy is kept so the placeholder menu and the preview work on their own rules object.
        this.data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);
        FeatureFlags.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.InsertBarcode) ?? string.Empty);

        TaskSettingsInsertBarcode s = (TaskSettingsInsertBarcode)settings;
        FeatureFlags.IsPrimarySelected = s.Active;
        BarcodeSettings barcodeSetting = s.Barcode;

        comboBoxBarcodeFormat.SelectedValue = barcodeSetting.BarcodeFormat;
        textBoxContent.Text = barcodeSetting.Content;
        comboBoxPosition.SelectedValue = barcodeSetting.Position;
        // Assigning a Value outside the designer's Minimum and Maximum throws
        // ArgumentOutOfRangeException. For example, a stored Width of 10 is below the minimum of
        // 20.
        numericCustomX.Value = (decimal)barcodeSetting.CustomX;
        numericCustomY.Value = (decimal)barcodeSetting.CustomY;
        numericWidth.Value = (decimal)(barcodeSetting.Width);
        numericHeight.Value = (decimal)(barcodeSetting.Height);
        numericMargin.Value = (decimal)(barcodeSetting.Margin);
        checkBoxShowLabel.Checked = barcodeSetting.ShowLabel;
        textBoxLabelText.Text = barcodeSetting.LabelText;
        comboBoxLabelPosition.SelectedValue = barcodeSetting.LabelPosition;
        numericFontSize.Value = (decimal)barcodeSetting.LabelFontSize;
        numericSpacing.Value = (decimal)barcodeSetting.LabelSpacing;

        comboBoxSelectionType.SelectedValue = s.PageSelector.SelectionType;
        textBoxPageRange.Text = s.PageSelector.PageRange;
        searchTextBox.Template = s.PageSelector.SearchText;

        // Each sub-control gets the task type before its load call.
        storageSettingsControl.SetTaskType(GetTaskType());
        storageSettingsControl.LoadProfile(profile, s.StorageManager);
        dateSettingsControl.SetTaskType(GetTaskType());
        dateSettingsControl.LoadDateSettings(s.DateManager, profile.ExtractionRules);
        executionSettingsControl.SetTaskType(GetTaskType());
        executionSettingsControl.LoadSettings(profile, s.ExecutionManager);

        // Clearing the flag first and then calling the handler directly with nulls gives one
        // ShowHideControls pass on the final values.
        loading = false;
        Settings_CheckedChanged(null, null);
    }

    /// <summary>
    /// Checks the inputs in order, showing a warning and focusing the first field that fails. The
    /// profile parameter is not read here, and when the task is inactive no check runs and the
    /// result is true.
    /// </summary>
    public bool IsEnabled(Profile profile)
    {
        //check is deactivated
        if (!FeatureFlags.IsPrimarySelected)
            return true;

        if (string.IsNullOrWhiteSpace(textBoxContent.Text))
        {
            System.Windows.Forms.MessageBox.Show(LocalizedStrings.BarcodeContentMissing(), LocalizedStrings.Warning(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            textBoxContent.Focus();
            return false;
        }

        //check for valid PageRange
        PageSelectorSettings.SelectionTypes pageSelection = (PageSelectorSettings.SelectionTypes)comboBoxSelectionType.SelectedValue;
        // The range text is checked only for page-range selection, so text left in the hidden box
        // is otherwise ignored.
        if (pageSelection == PageSelectorSettings.SelectionTypes.PageRange)
        {
            if (!PageSelectorSettings.IsValidPageRange(textBoxPageRange.Text))
            {
                System.Windows.Forms.MessageBox.Show(LocalizedStrings.InvalidPageRange(), LocalizedStrings.Warning(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxPageRange.Focus();
                return false;
            }
        }
        //check for valid searchtext
        if (pageSelection == PageSelectorSettings.SelectionTypes.PagesContainingText || pageSelection == PageSelectorSettings.SelectionTypes.PagesNotContainingText)
        {
            if (string.IsNullOrWhiteSpace(searchTextBox.Template))
            {
                System.Windows.Forms.MessageBox.Show(LocalizedStrings.SearchTextMissing(), LocalizedStrings.Warning(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                searchTextBox.Focus();
                return false;
            }
        }

        // The && short-circuits, so once one sub-control fails, the later ones are not validated.
        return storageSettingsControl.Validate() && dateSettingsControl.IsValid() && executionSettingsControl.Validate();
    }

    /// <summary>
    /// When active, appends a translated format string to s and fills its {0} with 1. Because s
    /// itself becomes part of the format string, any braces in s are parsed as placeholders too.
    /// When inactive, s is returned unchanged.
    /// </summary>
    public string Translate(string s)
    {
        if (!FeatureFlags.IsPrimarySelected)
            return s;
        return string.Format(s + Translator.Get(25404420), 1);
    }

    /// <summary>
    /// Each list is built from every value of its enum in declaration order, as anonymous items
    /// whose Value is the enum and whose Display is the description. DisplayMember and ValueMember
    /// are set before DataSource, so the bound items show the description.
    /// </summary>
    private void FillComboBoxesWithData()
    {
        comboBoxBarcodeFormat.DisplayMember = "Display";
        comboBoxBarcodeFormat.ValueMember = "Value";
        comboBoxBarcodeFormat.DataSource = Enum.GetValues(typeof(BarcodeSettings.BarcodeFormats)).Cast<BarcodeSettings.BarcodeFormats>().Select(x => new { Value = x, Display = BarcodeSettings.GetBarcodeFormatDescription(x) }).ToList();
        comboBoxPosition.DisplayMember = "Display";
        comboBoxPosition.ValueMember = "Value";
        comboBoxPosition.DataSource = Enum.GetValues(typeof(BarcodeSettings.PositionTypes)).Cast<BarcodeSettings.PositionTypes>().Select(x => new { Value = x, Display = BarcodeSettings.GetPositionDescription(x) }).ToList();
        comboBoxLabelPosition.DisplayMember = "Display";
        comboBoxLabelPosition.ValueMember = "Value";
        comboBoxLabelPosition.DataSource = Enum.GetValues(typeof(BarcodeSettings.BarcodeLabelPositions)).Cast<BarcodeSettings.BarcodeLabelPositions>().Select(x => new { Value = x, Display = BarcodeSettings.GetLabelPositionDescription(x) }).ToList();
        comboBoxSelectionType.DisplayMember = "Display";
        comboBoxSelectionType.ValueMember = "Value";
        comboBoxSelectionType.DataSource = Enum.GetValues(typeof(PageSelectorSettings.SelectionTypes)).Cast<PageSelectorSettings.SelectionTypes>().Select(x => new { Value = x, Display = PageSelectorSettings.GetSelectionTypeDescription(x) }).ToList();
    }

    #endregion Methods

    #region Events

    /// <summary>
    /// Shared by the format, position and selection-type combo boxes and the show-label check box,
    /// as wired in the designer.
    /// </summary>
    private void Settings_CheckedChanged(object sender, EventArgs e)
    {
        if (loading)
            return;

        ShowHideControls();
    }

    private void ShowHideControls()
    {
        // Pattern matching yields false when nothing is selected, so the custom X and Y inputs
        // stay disabled.
        bool enableCustom = (comboBoxPosition.SelectedValue is BarcodeSettings.PositionTypes positionType && positionType == BarcodeSettings.PositionTypes.Custom);
        labelCustomPosition.Enabled = enableCustom;
        flowLayoutCustomPosition.Enabled = enableCustom;
        numericCustomX.Enabled = enableCustom;
        numericCustomY.Enabled = enableCustom;
        labelCustomX.Enabled = enableCustom;
        labelCustomY.Enabled = enableCustom;

        // Height is editable only for formats that IsSquareFormat rejects.
        bool isDataMatrix = comboBoxBarcodeFormat.SelectedValue is BarcodeSettings.BarcodeFormats barcodeFormat && !BarcodeSettings.IsSquareFormat(barcodeFormat);
        labelHeight.Enabled = isDataMatrix;
        numericHeight.Enabled = isDataMatrix;

        // Text vs Data - Change Content type
        var formatCode = comboBoxBarcodeFormat.SelectedValue;
        // Formats that Is1DFormat rejects get a multiline box six combo-box rows tall. For
        // example, a combo height of 21 pixels makes the box 126 pixels high.
        bool isMultiline = formatCode is BarcodeSettings.BarcodeFormats barcodeFormat2 && !BarcodeSettings.Is1DFormat(barcodeFormat2);
        // Reconfigures the box only when the mode actually flips, so repeated calls do not reset
        // its height.
        if (textBoxContent.Multiline != isMultiline)
        {
            textBoxContent.Multiline = isMultiline;
            textBoxContent.ScrollBars = isMultiline ? ScrollBars.Vertical : ScrollBars.None;
            textBoxContent.AcceptsReturn = isMultiline;
            textBoxContent.WordWrap = false;
            textBoxContent.Height = isMultiline ? comboBoxSelectionType.Height * 6 : comboBoxSelectionType.Height;    // 6 rows
        }

        // Every label input follows the check box, whatever format is chosen.
        bool isLabelEnabled = checkBoxShowLabel.Checked;
        //label
        labelLabelText.Enabled = isLabelEnabled;
        textBoxLabelText.Enabled = isLabelEnabled;
        labelLabelTextHint.Enabled = isLabelEnabled;
        labelLabelPosition.Enabled = isLabelEnabled;
        comboBoxLabelPosition.Enabled = isLabelEnabled;
        labelFontSize.Enabled = isLabelEnabled;
        numericFontSize.Enabled = isLabelEnabled;
        labelFontSizeUnit.Enabled = isLabelEnabled;
        labelSpacing.Enabled = isLabelEnabled;
        numericSpacing.Enabled = isLabelEnabled;
        labelSpacingUnit.Enabled = isLabelEnabled;

        //PageSelector
        var selectionType = comboBoxSelectionType.SelectedValue as PageSelectorSettings.SelectionTypes?;
        // The as-cast yields null when nothing is selected, and null compares unequal to every
        // value, so both the range and search inputs are hidden.
        bool isPageRange = selectionType == PageSelectorSettings.SelectionTypes.PageRange;
        bool isSearchText = selectionType == PageSelectorSettings.SelectionTypes.PagesContainingText || selectionType == PageSelectorSettings.SelectionTypes.PagesNotContainingText;
        // These use Visible rather than Enabled, so inputs that do not apply disappear.
        textBoxPageRange.Visible = isPageRange;
        labelPageRange.Visible = isPageRange;
        labelPageRangeHint.Visible = isPageRange;
        searchTextBox.Visible = isSearchText;
    }

    /// <summary>
    /// Needs a loaded profile with at least one example file, or else shows an information message.
    /// The preview gets the current control values, which have not been checked by IsEnabled,
    /// together with the copied rules. It is disposed when its modal dialog closes.
    /// </summary>
    private void btTest_Click(object sender, EventArgs e)
    {
        if (profile == null || !profile.ExampleFiles.Any())
        {
            MessageBox.Show(LocalizedStrings.GetResourceString25372789(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        // The cast holds because GetTaskSettings always creates a TaskSettingsInsertBarcode.
        TaskSettingsInsertBarcode t = (TaskSettingsInsertBarcode)GetTaskSettings();
        using (BarcodePreviewForm f = new BarcodePreviewForm(profile.ExampleFiles, t.Barcode, t.PageSelector, data.ExtractionRules, profile.General.Id))
        {
            f.ShowDialog(ParentForm);
        }
    }

    #endregion Events

    #region IGroupBoxProvider
    /// <summary>
    /// The options box comes from the storage control, the output box from the date control and the
    /// filter box from the execution control.
    /// </summary>
    public System.Windows.Forms.GroupBox GetOptionsGroupBox()
    {
        return storageSettingsControl.GetGroupBox();
    }

    public System.Windows.Forms.GroupBox GetOutputGroupBox()
    {
        return dateSettingsControl.GetGroupBox();
    }

    public System.Windows.Forms.GroupBox GetFilterGroupBox()
    {
        return executionSettingsControl.GetGroupBox();
    }
    #endregion IGroupBoxProvider

    private void linkLabelVariables_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Rebuilt on every click from data, so the menu reflects the rules copied at the last
        // SetTaskSettings. It opens just below the link.
        contextHandler.BuildExtractionRuleMenu(data);
        contextMenuVariables.Show(linkLabelVariables, 0, linkLabelVariables.Height + 1);
    }

    #region RenamingSupport

    /// <summary>
    /// Returns a new dictionary on each call, keyed by translated group names. Add throws
    /// ArgumentException if two keys translate to the same text.
    /// </summary>
    public Dictionary<string, Control> GetControlMap()
    {
        Dictionary<string, Control> dict = new Dictionary<string, Control>();

        dict.Add(Translator.Get(25338866), groupBoxBarcode);
        dict.Add(Translator.Get(25338839), groupBoxSize);
        dict.Add(Translator.Get(25423376), groupBoxLabel);
        dict.Add(Translator.Get(25338792), groupBoxPageSelector);

        return dict;
    }

    #endregion RenamingSupport
}
