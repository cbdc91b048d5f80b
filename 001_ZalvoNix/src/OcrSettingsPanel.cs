/*
 * A Windows Forms panel that edits OCRSettings in both directions: LoadSettings copies a settings
 * object into the controls and ApplyToSettings copies the controls back, with defaults wherever a
 * combo box has no usable selection. The first LoadSettings call fills the data-bound combo boxes,
 * and every call rebuilds both language lists from the installed OCR language packs.
 * DisplayOptionApplicability keeps dependent controls enabled only while their governing checkbox
 * or radio button is set; the CheckedChanged handlers and LoadSettings call it. The install button
 * opens a language pack dialog, then rebuilds the language lists while keeping the user's
 * selections.
 */
using PDFShared.Classes;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

/// <summary>A UI control for setting OCRSettings.</summary>
public sealed class OcrSettingsPanel : UserControl, IGroupBoxSource
{
    #region initialization

    /// <summary>
    /// Languages from the last LoadSettings call; PopulateOcrLanguagesAvailability passes each to
    /// BuildLanguageItems along with the available list when it rebuilds that box.
    /// </summary>
    private IronOcr.OcrLanguage? primaryOcrLanguage;
    private IronOcr.OcrLanguage? secondaryOcrLanguage;

    /// <summary>Initializes a new instance of the OcrSettingsPanel class.</summary>
    public OcrSettingsPanel()
    {
        InitializeComponent();
        // Starts disabled; DisplayOptionApplicability later enables it only while
        // checkBoxUseSecondaryLanguage is checked.
        comboBoxSecondaryOcrLanguage.Enabled = false;
    }

    private void OcrSettingsPanel_Load(object sender, EventArgs e)
    {
        // Every one of these handlers marks the wheel event handled, so scrolling the panel over a
        // combo box does not change its selection.
        comboBoxPrimaryOcrLanguage.MouseWheel += comboBoxPrimaryOcrLanguage_MouseWheel;
        comboBoxSecondaryOcrLanguage.MouseWheel += comboBoxSecondaryOcrLanguage_MouseWheel;
        comboBoxCustomOutputDPI.MouseWheel += comboBoxCustomOutputDPI_MouseWheel;
        comboBoxHandlingOfFilesWithText.MouseWheel += comboBoxHandlingOfFilesWithText_MouseWheel;
        comboBoxCharacterRestriction.MouseWheel += comboBoxCharacterRestriction_MouseWheel;
    }

    #endregion

    #region interface implementation

    /// <summary>
    /// Sets a given OCRSettings instance
    /// on the basis of the current control state.
    /// </summary>
    public void ApplyToSettings(OCRSettings settings)
    {
        // With no selected primary language, the default follows the UI culture, for example a
        // native name such as "Nederlands (Nederland)" starts with "nederland" and gives Dutch,
        // while any other culture gives English.
        if (LanguageComboBoxHelper.GetSelectedLanguage(comboBoxPrimaryOcrLanguage) is IronOcr.OcrLanguage primaryLanguage)
            settings.PrimaryLanguage = primaryLanguage;
        else
        {
            if((Options.GetCulture().NativeName ?? string.Empty).StartsWith("nederland", StringComparison.OrdinalIgnoreCase))
                settings.PrimaryLanguage = IronOcr.OcrLanguage.Dutch;
            else
                settings.PrimaryLanguage = IronOcr.OcrLanguage.English;
        }


        // This tests whether the checkbox is enabled, not whether it is checked; otherwise English
        // is written as the secondary language.
        if (checkBoxUseSecondaryLanguage.Enabled)
        {
            if (LanguageComboBoxHelper.GetSelectedLanguage(comboBoxSecondaryOcrLanguage) is IronOcr.OcrLanguage secondaryLanguage)
                settings.SecondaryLanguage = secondaryLanguage;
            else
                settings.SecondaryLanguage = IronOcr.OcrLanguage.English;
        }
        else settings.SecondaryLanguage = IronOcr.OcrLanguage.English;

        // Stored separately from the language itself, so an unchecked box still keeps whatever
        // secondary language was written above.
        settings.UseSecondaryLanguage = checkBoxUseSecondaryLanguage.Checked;

        settings.DetectPageOrientation = checkBoxDetectPageOrientation.Checked;
        settings.Deskew = checkBoxDeskew.Checked;
        settings.DeskewOutputPages = checkBoxDeskewOutputPages.Checked;

        settings.Contrast = checkBoxContrast.Checked;
        settings.Sharpen = checkBoxSharpen.Checked;

        settings.ConvertPDFContentToImagesBeforehand = checkBoxConvertInput.Checked;
        settings.Multithreaded = checkBoxMultithreaded.Checked;

        settings.UpscaleLowResolutionScans = checkBoxUpscaleLowResolution.Checked;
        // Radio buttons are tested in order: Ensure wins over Match, and if neither is checked the
        // result is Custom.
        settings.OutputDPIOption =
            radioButtonEnsure.Checked ? OCRSettings.OutputDPIOptions.Optimized :
            radioButtonMatch.Checked ? OCRSettings.OutputDPIOptions.BasedOnImages :
            OCRSettings.OutputDPIOptions.Custom;
        // SelectedValue is the boxed int Id of the chosen item; with no data source or no
        // selection it is not an int and 300 is used.
        settings.CustomOutputDPI =
            comboBoxCustomOutputDPI.SelectedValue is int dpi ? dpi : 300;

        settings.RestrictCharacters = checkBoxRestrictCharacters.Checked;
        // Falls back to UseWhitelist when no restriction item is selected.
        settings.CharacterRestriction =
            comboBoxCharacterRestriction.SelectedValue is OCRSettings.CharacterRestrictions characterRestriction ? characterRestriction :
            OCRSettings.CharacterRestrictions.UseWhitelist;
        // The text is stored as typed, even when restriction is unchecked.
        settings.RestrictedCharacters = textBoxRestrictedCharacters.Text;

        // Falls back to Process when no item is selected, including while the combo box is hidden.
        settings.HandlingOfFilesWithText =
            comboBoxHandlingOfFilesWithText.SelectedValue is OCRSettings.HandlingsOfFilesWithText handling ? handling :
            OCRSettings.HandlingsOfFilesWithText.Process;
    }

    /// <summary>Sets the control state on the basis of a given OCRSettings instance.</summary>
    public void LoadSettings(OCRSettings settings)
    {
        // The data sources are built on the first call only; later calls reuse them. They must
        // exist before SelectedValue is set below, because SelectedValue matches against
        // ValueMember of the bound items.
        if (comboBoxCharacterRestriction.DataSource == null)
        {
            SetOCRLanguageOptions();
        }

        // Saved before the lists are rebuilt so the builder gets the stored languages.
        primaryOcrLanguage = settings.PrimaryLanguage;
        secondaryOcrLanguage = settings.SecondaryLanguage;

        PopulateOcrLanguagesAvailability();

        // Selection is set after repopulating, since rebuilding the items replaces any earlier
        // selection.
        SetOCRLanguageComboBox(comboBoxPrimaryOcrLanguage, settings.PrimaryLanguage);
        SetOCRLanguageComboBox(comboBoxSecondaryOcrLanguage, settings.SecondaryLanguage);

        checkBoxUseSecondaryLanguage.Checked = settings.UseSecondaryLanguage;

        checkBoxDetectPageOrientation.Checked = settings.DetectPageOrientation;
        checkBoxDeskew.Checked = settings.Deskew;
        checkBoxDeskewOutputPages.Checked = settings.DeskewOutputPages;

        checkBoxContrast.Checked = settings.Contrast;
        checkBoxSharpen.Checked = settings.Sharpen;

        checkBoxConvertInput.Checked = settings.ConvertPDFContentToImagesBeforehand;
        checkBoxMultithreaded.Checked = settings.Multithreaded;

        checkBoxUpscaleLowResolution.Checked = settings.UpscaleLowResolutionScans;
        radioButtonEnsure.Checked = settings.OutputDPIOption == OCRSettings.OutputDPIOptions.Optimized;
        radioButtonMatch.Checked = settings.OutputDPIOption == OCRSettings.OutputDPIOptions.BasedOnImages;
        radioButtonCustom.Checked = settings.OutputDPIOption == OCRSettings.OutputDPIOptions.Custom;
        // A DPI value that matches no item in the list leaves the selection unchanged.
        comboBoxCustomOutputDPI.SelectedValue = settings.CustomOutputDPI;

        comboBoxHandlingOfFilesWithText.SelectedValue = settings.HandlingOfFilesWithText;

        checkBoxRestrictCharacters.Checked = settings.RestrictCharacters;
        comboBoxCharacterRestriction.SelectedValue = settings.CharacterRestriction;
        textBoxRestrictedCharacters.Text = settings.RestrictedCharacters;

        // Setting Checked fires CheckedChanged only on a change, so the enabled states are
        // recomputed here explicitly to match the loaded values.
        DisplayOptionApplicability();
    }

    /// <summary>
    /// Gets whether the UI control is
    /// ready for use (has no invalid state)
    /// </summary>
    public bool IsValid()
    {
        // Always reports valid; no control state is rejected.
        return true;
    }

    /// <summary>
    /// Hides the options for handling files that already contain text.
    /// </summary>
    public void HideSecondaryOptions()
    {
        // Only visibility changes; ApplyToSettings still reads this combo box's current value.
        labelHandlingOfFilesWithText.Visible = false;
        comboBoxHandlingOfFilesWithText.Visible = false;
    }

    /// <summary>
    /// Hides the option for deskewing the output pages.
    /// </summary>
    public void HideDeskewOutputPages()
    {
        // Only hides the checkbox; its Checked state is still loaded and applied.
        checkBoxDeskewOutputPages.Visible = false;
    }

    /// <summary>
    /// Returns the input unchanged.
    /// </summary>
    public string PassThrough(string input)
    {
        return input;
    }

    /// <summary>Gets the group box that holds all options.</summary>
    public GroupBox GetGroupBox()
    {
        return groupBoxOCR;
    }

    #endregion

    #region helper functions

    /// <summary>
    /// Sets the available options in the character restriction,
    /// text handling and output DPI combo boxes.
    /// </summary>
    private void SetOCRLanguageOptions()
    {
        // Items are id/label pairs. Id is the stored enum or int, which SelectedValue returns,
        // and Label is the text shown.
        comboBoxCharacterRestriction.DisplayMember = "Label";
        // Every combo box set up here binds to IdLabelPair items: Id is returned by SelectedValue
        // and Label is shown.
        comboBoxCharacterRestriction.ValueMember = "Id";

        // One item per enum value, in ascending order of the underlying value, labelled by
        // OCRSettings.GetCharacterRestrictionsDescription.
        comboBoxCharacterRestriction.DataSource =
            Enum.GetValues(typeof(OCRSettings.CharacterRestrictions))
                .Cast<OCRSettings.CharacterRestrictions>()
                .Select(it => new IdLabelPair<OCRSettings.CharacterRestrictions, string>(
                    it, OCRSettings.GetCharacterRestrictionsDescription(it)))
                .ToList();

        comboBoxHandlingOfFilesWithText.DisplayMember = "Label";
        comboBoxHandlingOfFilesWithText.ValueMember = "Id";

        // Order comes from OCRSettings, not from the enum declaration.
        comboBoxHandlingOfFilesWithText.DataSource =
            OCRSettings.GetHandlingsOfFilesWithTextInDisplayOrder()
                .Select(it => new IdLabelPair<OCRSettings.HandlingsOfFilesWithText, string>(
                    it, OCRSettings.GetHandlingOfFilesWithTextName(it)))
                .ToList();

        comboBoxCustomOutputDPI.DisplayMember = "Label";
        comboBoxCustomOutputDPI.ValueMember = "Id";

        // Each DPI is both the Id and, as text, the label, e.g. 300 shows as "300".
        comboBoxCustomOutputDPI.DataSource =
            OCRSettings.GetAvailableOutputDPIs()
                .Select(it => new IdLabelPair<int, string>(it, it.ToString()))
                .ToList();
    }

    /// <summary>
    /// Rebuilds both language combo boxes from the languages OCRLanguageHelper reports as
    /// available.
    /// </summary>
    private void PopulateOcrLanguagesAvailability()
    {
        List<(IronOcr.OcrLanguage lang, string install)> availableLangs;

        try
        {
            availableLangs = OCRLanguageHelper.GetAvailableOcrLanguages();
        }
        catch (Exception ex)
        {
            // On failure the innermost-first message is shown and the lists fall back to a single
            // English entry, so both boxes still have something to select.
            MessageBox.Show((ex.InnerException ?? ex).Message, LocalizedStrings.ErrorCaption(), MessageBoxButtons.OK);
            availableLangs = new List<(IronOcr.OcrLanguage lang, string install)>{
                (IronOcr.OcrLanguage.English, "IronOcr.Languages.English.Windows.2025.8.6")
            };
        }
        
        // Both boxes share the same available list; each gets its own stored language from
        // LoadSettings as the extra entry.
        LanguageComboBoxHelper.PopulateComboBox(comboBoxPrimaryOcrLanguage, LanguageComboBoxHelper.BuildLanguageItems(availableLangs, new IronOcr.OcrLanguage?[] { primaryOcrLanguage }));
        LanguageComboBoxHelper.PopulateComboBox(comboBoxSecondaryOcrLanguage, LanguageComboBoxHelper.BuildLanguageItems(availableLangs, new IronOcr.OcrLanguage?[] { secondaryOcrLanguage }));
    }

    /// <summary>
    /// Thin wrapper kept so every caller selects languages the same way.
    /// </summary>
    private static void SetOCRLanguageComboBox(ComboBox comboBox, IronOcr.OcrLanguage newValue)
    {
        LanguageComboBoxHelper.SelectLanguage(comboBox, newValue);
    }

    private void linkLabelAllowBehaviorSyms_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        const string suggestedBehaviorSyms = "“”‘’→⇒•┘∙";

        // Appends each suggested character only if the text lacks it, in the constant's order, so
        // repeated clicks add nothing and characters already typed are not duplicated.
        for (int loop = 0; loop < suggestedBehaviorSyms.Length; ++loop)
        {
            char ch = suggestedBehaviorSyms[loop];

            if(!textBoxRestrictedCharacters.Text.Contains(ch))
                textBoxRestrictedCharacters.Text = textBoxRestrictedCharacters.Text + ch;


        }
    }

    /// <summary>
    /// Enables each dependent control from its governing control: secondary language from its
    /// checkbox, output page deskew from deskew, DPI list from the Custom radio, upscaling from the
    /// Match radio, and the three restriction controls from the restriction checkbox.
    /// </summary>
    private void DisplayOptionApplicability()
    {
        comboBoxSecondaryOcrLanguage.Enabled = checkBoxUseSecondaryLanguage.Checked;
        checkBoxDeskewOutputPages.Enabled = checkBoxDeskew.Checked;
        comboBoxCustomOutputDPI.Enabled = radioButtonCustom.Checked;
        checkBoxUpscaleLowResolution.Enabled = radioButtonMatch.Checked;
        // The chained assignment gives the link, combo box and text box the same enabled state.
        linkLabelAllowBehaviorSyms.Enabled = comboBoxCharacterRestriction.Enabled = textBoxRestrictedCharacters.Enabled = checkBoxRestrictCharacters.Checked;
    }

    private void installToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // The dialog is disposed when the using block ends, whatever result it returned.
        using (var LanguageInstallForm = new LanguagePackForm())
        {
            if (LanguageInstallForm.ShowDialog() == DialogResult.OK)
            {
                // Selections are read before repopulating, because rebuilding the items discards
                // them.
                var prePrimaryOcrLanguage = LanguageComboBoxHelper.GetSelectedLanguage(comboBoxPrimaryOcrLanguage);
                var preSecondaryOcrLanguage = LanguageComboBoxHelper.GetSelectedLanguage(comboBoxSecondaryOcrLanguage);

                PopulateOcrLanguagesAvailability();

                // Only a language that was actually selected is restored; an empty selection stays
                // empty.
                if (prePrimaryOcrLanguage.HasValue)
                {
                    var newPrepPrimaryOcrLanguage = prePrimaryOcrLanguage.GetValueOrDefault();
                    SetOCRLanguageComboBox(comboBoxPrimaryOcrLanguage, newPrepPrimaryOcrLanguage);
                }

                if (preSecondaryOcrLanguage.HasValue)
                {
                    var newPreSecondaryOcrLanguage = preSecondaryOcrLanguage.GetValueOrDefault();
                    SetOCRLanguageComboBox(comboBoxSecondaryOcrLanguage, newPreSecondaryOcrLanguage);
                }

                // After the lists change, the main form is asked to refresh its OCR settings.
                MainForm.Instance.RefreshOcrSettings();
            }
        }
    }

    #endregion

    #region event handlers

    /// <summary>
    /// Each CheckedChanged handler below recomputes all enabled states rather than only the one it
    /// affects.
    /// </summary>
    private void checkBoxUseSecondaryLanguage_CheckedChanged(object sender, EventArgs e)
    {
        DisplayOptionApplicability();
    }

    private void checkBoxDeskew_CheckedChanged(object sender, EventArgs e)
    {
        DisplayOptionApplicability();
    }

    private void radioButtonCustom_CheckedChanged(object sender, EventArgs e)
    {
        // Radio buttons in one container uncheck each other, so checking Ensure still fires this
        // or the Match handler when one of them is unchecked.
        DisplayOptionApplicability();
    }

    private void radioButtonMatch_CheckedChanged(object sender, EventArgs e)
    {
        DisplayOptionApplicability();
    }

    private void checkBoxUpscaleLowResolution_CheckedChanged(object sender, EventArgs e)
    {
        DisplayOptionApplicability();
    }

    private void checkBoxRestrictCharacters_CheckedChanged(object sender, EventArgs e)
    {
        DisplayOptionApplicability();
    }

    #endregion

    #region Dispose handling

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing)
    {
        // Managed components are released only on an explicit Dispose, not from a finalizer.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    #region autoscroll prevention annoyance

    /// <summary>
    /// MouseWheel is declared with MouseEventArgs, but the args here are cast to
    /// HandledMouseEventArgs so Handled can stop the combo box's own wheel handling.
    /// </summary>
    private void comboBoxCustomOutputDPI_MouseWheel(object sender, MouseEventArgs e)
    {
        ((HandledMouseEventArgs)e).Handled = true;
    }

    private void comboBoxCharacterRestriction_MouseWheel(object sender, MouseEventArgs e)
    {
        ((HandledMouseEventArgs)e).Handled = true;
    }

    private void comboBoxHandlingOfFilesWithText_MouseWheel(object sender, MouseEventArgs e)
    {
        ((HandledMouseEventArgs)e).Handled = true;
    }

    private void comboBoxSecondaryOcrLanguage_MouseWheel(object sender, MouseEventArgs e)
    {
        ((HandledMouseEventArgs)e).Handled = true;
    }

    private void comboBoxPrimaryOcrLanguage_MouseWheel(object sender, MouseEventArgs e)
    {
        ((HandledMouseEventArgs)e).Handled = true;
    }

    #endregion

    #region Component Designer generated code

    private IContainer components;
    private GroupBox groupBoxOCR;
    private TableLayoutPanel mainLayout;
    private Label labelLanguage;
    private TableLayoutPanel tableLayoutPanelPrimaryLanguage;
    private ComboBox comboBoxPrimaryOcrLanguage;
    private Button buttonInstallLanguages;
    private CheckBox checkBoxContrast;
    private CheckBox checkBoxSharpen;
    private CheckBox checkBoxDetectPageOrientation;
    private CheckBox checkBoxDeskew;
    private CheckBox checkBoxDeskewOutputPages;
    private Label labelHint;
    private ComboBox comboBoxSecondaryOcrLanguage;
    private CheckBox checkBoxUseSecondaryLanguage;
    private Label labelHandlingOfFilesWithText;
    private ComboBox comboBoxHandlingOfFilesWithText;
    private TableLayoutPanel tableLayoutPanelCustomOutputDPI;
    private ComboBox comboBoxCustomOutputDPI;
    private Label labelDPI;
    private CheckBox checkBoxUpscaleLowResolution;
    private RadioButton radioButtonCustom;
    private Label labelOutputDPI;
    private RadioButton radioButtonEnsure;
    private RadioButton radioButtonMatch;
    private CheckBox checkBoxConvertInput;
    private CheckBox checkBoxMultithreaded;
    private CheckBox checkBoxRestrictCharacters;
    private ComboBox comboBoxCharacterRestriction;
    private TextBox textBoxRestrictedCharacters;
    private LinkLabel linkLabelAllowBehaviorSyms;
    private FlowLayoutPanel flowLayoutPanelCharacterRestriction;

    /// <summary>
    /// Creates the controls, applies localized resources, places them in mainLayout rows 0 to 22
    /// and hooks the CheckedChanged, Click, LinkClicked and Load handlers.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(OcrSettingsPanel));
        groupBoxOCR = new GroupBox();
        mainLayout = new TableLayoutPanel();
        radioButtonCustom = new RadioButton();
        comboBoxHandlingOfFilesWithText = new ComboBox();
        comboBoxSecondaryOcrLanguage = new ComboBox();
        checkBoxContrast = new CheckBox();
        checkBoxSharpen = new CheckBox();
        labelLanguage = new Label();
        tableLayoutPanelPrimaryLanguage = new TableLayoutPanel();
        comboBoxPrimaryOcrLanguage = new ComboBox();
        buttonInstallLanguages = new Button();
        checkBoxDetectPageOrientation = new CheckBox();
        checkBoxDeskew = new CheckBox();
        checkBoxDeskewOutputPages = new CheckBox();
        checkBoxUseSecondaryLanguage = new CheckBox();
        labelHandlingOfFilesWithText = new Label();
        tableLayoutPanelCustomOutputDPI = new TableLayoutPanel();
        comboBoxCustomOutputDPI = new ComboBox();
        labelDPI = new Label();
        labelHint = new Label();
        labelOutputDPI = new Label();
        radioButtonEnsure = new RadioButton();
        radioButtonMatch = new RadioButton();
        checkBoxUpscaleLowResolution = new CheckBox();
        checkBoxConvertInput = new CheckBox();
        checkBoxMultithreaded = new CheckBox();
        checkBoxRestrictCharacters = new CheckBox();
        textBoxRestrictedCharacters = new TextBox();
        flowLayoutPanelCharacterRestriction = new FlowLayoutPanel();
        comboBoxCharacterRestriction = new ComboBox();
        linkLabelAllowBehaviorSyms = new LinkLabel();
        groupBoxOCR.SuspendLayout();
        mainLayout.SuspendLayout();
        tableLayoutPanelPrimaryLanguage.SuspendLayout();
        tableLayoutPanelCustomOutputDPI.SuspendLayout();
        flowLayoutPanelCharacterRestriction.SuspendLayout();
        SuspendLayout();
        // 
        // groupBoxOCR
        // 
        resources.ApplyResources(groupBoxOCR, "groupBoxOCR");
        groupBoxOCR.Controls.Add(mainLayout);
        groupBoxOCR.ForeColor = Color.Gray;
        groupBoxOCR.Name = "groupBoxOCR";
        groupBoxOCR.TabStop = false;
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "mainLayout");
        mainLayout.Controls.Add(radioButtonCustom, 0, 18);
        mainLayout.Controls.Add(comboBoxHandlingOfFilesWithText, 0, 21);
        mainLayout.Controls.Add(comboBoxSecondaryOcrLanguage, 0, 3);
        mainLayout.Controls.Add(checkBoxDetectPageOrientation, 0, 9);
        mainLayout.Controls.Add(checkBoxContrast, 0, 7);
        mainLayout.Controls.Add(checkBoxSharpen, 0, 6);
        mainLayout.Controls.Add(labelLanguage, 0, 0);
        mainLayout.Controls.Add(tableLayoutPanelPrimaryLanguage, 0, 1);
        mainLayout.Controls.Add(checkBoxDeskew, 0, 4);
        mainLayout.Controls.Add(checkBoxDeskewOutputPages, 0, 5);
        mainLayout.Controls.Add(checkBoxUseSecondaryLanguage, 0, 2);
        mainLayout.Controls.Add(labelHandlingOfFilesWithText, 0, 20);
        mainLayout.Controls.Add(tableLayoutPanelCustomOutputDPI, 0, 19);
        mainLayout.Controls.Add(labelHint, 0, 22);
        mainLayout.Controls.Add(labelOutputDPI, 0, 14);
        mainLayout.Controls.Add(radioButtonEnsure, 0, 15);
        mainLayout.Controls.Add(radioButtonMatch, 0, 16);
        mainLayout.Controls.Add(checkBoxUpscaleLowResolution, 0, 17);
        mainLayout.Controls.Add(checkBoxConvertInput, 0, 8);
        mainLayout.Controls.Add(checkBoxMultithreaded, 0, 10);
        mainLayout.Controls.Add(checkBoxRestrictCharacters, 0, 11);
        mainLayout.Controls.Add(textBoxRestrictedCharacters, 0, 13);
        mainLayout.Controls.Add(flowLayoutPanelCharacterRestriction, 0, 12);
        mainLayout.ForeColor = SystemColors.ControlText;
        mainLayout.Name = "mainLayout";
        // 
        // radioButtonCustom
        // 
        resources.ApplyResources(radioButtonCustom, "radioButtonCustom");
        radioButtonCustom.Name = "radioButtonCustom";
        radioButtonCustom.TabStop = true;
        radioButtonCustom.UseVisualStyleBackColor = true;
        radioButtonCustom.CheckedChanged += radioButtonCustom_CheckedChanged;
        // 
        // comboBoxHandlingOfFilesWithText
        // 
        comboBoxHandlingOfFilesWithText.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxHandlingOfFilesWithText.FormattingEnabled = true;
        resources.ApplyResources(comboBoxHandlingOfFilesWithText, "comboBoxHandlingOfFilesWithText");
        comboBoxHandlingOfFilesWithText.Name = "comboBoxHandlingOfFilesWithText";
        // 
        // comboBoxSecondaryOcrLanguage
        // 
        comboBoxSecondaryOcrLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxSecondaryOcrLanguage.FormattingEnabled = true;
        resources.ApplyResources(comboBoxSecondaryOcrLanguage, "comboBoxSecondaryOcrLanguage");
        comboBoxSecondaryOcrLanguage.Name = "comboBoxSecondaryOcrLanguage";
        // 
        // checkBoxContrast
        // 
        resources.ApplyResources(checkBoxContrast, "checkBoxContrast");
        checkBoxContrast.Name = "checkBoxContrast";
        checkBoxContrast.UseVisualStyleBackColor = true;
        // 
        // checkBoxSharpen
        // 
        resources.ApplyResources(checkBoxSharpen, "checkBoxSharpen");
        checkBoxSharpen.Name = "checkBoxSharpen";
        checkBoxSharpen.UseVisualStyleBackColor = true;
        // 
        // labelLanguage
        // 
        resources.ApplyResources(labelLanguage, "labelLanguage");
        labelLanguage.Name = "labelLanguage";
        // 
        // tableLayoutPanelPrimaryLanguage
        // 
        resources.ApplyResources(tableLayoutPanelPrimaryLanguage, "tableLayoutPanelPrimaryLanguage");
        tableLayoutPanelPrimaryLanguage.Controls.Add(comboBoxPrimaryOcrLanguage, 0, 0);
        tableLayoutPanelPrimaryLanguage.Controls.Add(buttonInstallLanguages, 1, 0);
        tableLayoutPanelPrimaryLanguage.Name = "tableLayoutPanelPrimaryLanguage";
        // 
        // comboBoxPrimaryOcrLanguage
        // 
        comboBoxPrimaryOcrLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxPrimaryOcrLanguage.FormattingEnabled = true;
        resources.ApplyResources(comboBoxPrimaryOcrLanguage, "comboBoxPrimaryOcrLanguage");
        comboBoxPrimaryOcrLanguage.Name = "comboBoxPrimaryOcrLanguage";
        // 
        // buttonInstallLanguages
        // 
        resources.ApplyResources(buttonInstallLanguages, "buttonInstallLanguages");
        buttonInstallLanguages.Name = "buttonInstallLanguages";
        buttonInstallLanguages.UseVisualStyleBackColor = true;
        buttonInstallLanguages.Click += installToolStripMenuItem_Click;
        // 
        // checkBoxDetectPageOrientation
        // 
        resources.ApplyResources(checkBoxDetectPageOrientation, "checkBoxDetectPageOrientation");
        checkBoxDetectPageOrientation.Name = "checkBoxDetectPageOrientation";
        checkBoxDetectPageOrientation.UseVisualStyleBackColor = true;
        // 
        // checkBoxDeskew
        // 
        resources.ApplyResources(checkBoxDeskew, "checkBoxDeskew");
        checkBoxDeskew.Name = "checkBoxDeskew";
        checkBoxDeskew.UseVisualStyleBackColor = true;
        checkBoxDeskew.CheckedChanged += checkBoxDeskew_CheckedChanged;
        // 
        // checkBoxDeskewOutputPages
        // 
        resources.ApplyResources(checkBoxDeskewOutputPages, "checkBoxDeskewOutputPages");
        checkBoxDeskewOutputPages.Name = "checkBoxDeskewOutputPages";
        checkBoxDeskewOutputPages.UseVisualStyleBackColor = true;
        // 
        // checkBoxUseSecondaryLanguage
        // 
        resources.ApplyResources(checkBoxUseSecondaryLanguage, "checkBoxUseSecondaryLanguage");
        checkBoxUseSecondaryLanguage.Name = "checkBoxUseSecondaryLanguage";
        checkBoxUseSecondaryLanguage.UseVisualStyleBackColor = true;
        checkBoxUseSecondaryLanguage.CheckedChanged += checkBoxUseSecondaryLanguage_CheckedChanged;
        // 
        // labelHandlingOfFilesWithText
        // 
        resources.ApplyResources(labelHandlingOfFilesWithText, "labelHandlingOfFilesWithText");
        labelHandlingOfFilesWithText.Name = "labelHandlingOfFilesWithText";
        // 
        // tableLayoutPanelCustomOutputDPI
        // 
        resources.ApplyResources(tableLayoutPanelCustomOutputDPI, "tableLayoutPanelCustomOutputDPI");
        tableLayoutPanelCustomOutputDPI.Controls.Add(comboBoxCustomOutputDPI, 0, 0);
        tableLayoutPanelCustomOutputDPI.Controls.Add(labelDPI, 1, 0);
        tableLayoutPanelCustomOutputDPI.Name = "tableLayoutPanelCustomOutputDPI";
        // 
        // comboBoxCustomOutputDPI
        // 
        comboBoxCustomOutputDPI.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxCustomOutputDPI.FormattingEnabled = true;
        resources.ApplyResources(comboBoxCustomOutputDPI, "comboBoxCustomOutputDPI");
        comboBoxCustomOutputDPI.Name = "comboBoxCustomOutputDPI";
        // 
        // labelDPI
        // 
        resources.ApplyResources(labelDPI, "labelDPI");
        labelDPI.Name = "labelDPI";
        // 
        // labelHint
        // 
        resources.ApplyResources(labelHint, "labelHint");
        labelHint.ForeColor = Color.CadetBlue;
        labelHint.Name = "labelHint";
        // 
        // labelOutputDPI
        // 
        resources.ApplyResources(labelOutputDPI, "labelOutputDPI");
        labelOutputDPI.Name = "labelOutputDPI";
        // 
        // radioButtonEnsure
        // 
        resources.ApplyResources(radioButtonEnsure, "radioButtonEnsure");
        radioButtonEnsure.Name = "radioButtonEnsure";
        radioButtonEnsure.TabStop = true;
        radioButtonEnsure.UseVisualStyleBackColor = true;
        // 
        // radioButtonMatch
        // 
        resources.ApplyResources(radioButtonMatch, "radioButtonMatch");
        radioButtonMatch.Name = "radioButtonMatch";
        radioButtonMatch.TabStop = true;
        radioButtonMatch.UseVisualStyleBackColor = true;
        radioButtonMatch.CheckedChanged += radioButtonMatch_CheckedChanged;
        // 
        // checkBoxUpscaleLowResolution
        // 
        resources.ApplyResources(checkBoxUpscaleLowResolution, "checkBoxUpscaleLowResolution");
        checkBoxUpscaleLowResolution.Name = "checkBoxUpscaleLowResolution";
        checkBoxUpscaleLowResolution.UseVisualStyleBackColor = true;
        checkBoxUpscaleLowResolution.CheckedChanged += checkBoxUpscaleLowResolution_CheckedChanged;
        // 
        // checkBoxConvertInput
        // 
        resources.ApplyResources(checkBoxConvertInput, "checkBoxConvertInput");
        checkBoxConvertInput.Name = "checkBoxConvertInput";
        checkBoxConvertInput.UseVisualStyleBackColor = true;
        // 
        // checkBoxMultithreaded
        // 
        resources.ApplyResources(checkBoxMultithreaded, "checkBoxMultithreaded");
        checkBoxMultithreaded.Name = "checkBoxMultithreaded";
        checkBoxMultithreaded.UseVisualStyleBackColor = true;
        // 
        // checkBoxRestrictCharacters
        // 
        resources.ApplyResources(checkBoxRestrictCharacters, "checkBoxRestrictCharacters");
        checkBoxRestrictCharacters.Name = "checkBoxRestrictCharacters";
        checkBoxRestrictCharacters.UseVisualStyleBackColor = true;
        checkBoxRestrictCharacters.CheckedChanged += checkBoxRestrictCharacters_CheckedChanged;
        // 
        // textBoxRestrictedCharacters
        // 
        resources.ApplyResources(textBoxRestrictedCharacters, "textBoxRestrictedCharacters");
        textBoxRestrictedCharacters.Name = "textBoxRestrictedCharacters";
        // 
        // flowLayoutPanelCharacterRestriction
        // 
        resources.ApplyResources(flowLayoutPanelCharacterRestriction, "flowLayoutPanelCharacterRestriction");
        flowLayoutPanelCharacterRestriction.Controls.Add(comboBoxCharacterRestriction);
        flowLayoutPanelCharacterRestriction.Controls.Add(linkLabelAllowBehaviorSyms);
        flowLayoutPanelCharacterRestriction.Name = "flowLayoutPanelCharacterRestriction";
        // 
        // comboBoxCharacterRestriction
        // 
        comboBoxCharacterRestriction.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxCharacterRestriction.FormattingEnabled = true;
        resources.ApplyResources(comboBoxCharacterRestriction, "comboBoxCharacterRestriction");
        comboBoxCharacterRestriction.Name = "comboBoxCharacterRestriction";
        // 
        // linkLabelAllowBehaviorSyms
        // 
        resources.ApplyResources(linkLabelAllowBehaviorSyms, "linkLabelAllowBehaviorSyms");
        linkLabelAllowBehaviorSyms.LinkColor = Color.SteelBlue;
        linkLabelAllowBehaviorSyms.Name = "linkLabelAllowBehaviorSyms";
        linkLabelAllowBehaviorSyms.TabStop = true;
        linkLabelAllowBehaviorSyms.LinkClicked += linkLabelAllowBehaviorSyms_LinkClicked;
        // 
        // OcrSettingsPanel
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(groupBoxOCR);
        DoubleBuffered = true;
        Name = "OcrSettingsPanel";
        Load += OcrSettingsPanel_Load;
        groupBoxOCR.ResumeLayout(false);
        groupBoxOCR.PerformLayout();
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        tableLayoutPanelPrimaryLanguage.ResumeLayout(false);
        tableLayoutPanelPrimaryLanguage.PerformLayout();
        tableLayoutPanelCustomOutputDPI.ResumeLayout(false);
        tableLayoutPanelCustomOutputDPI.PerformLayout();
        flowLayoutPanelCharacterRestriction.ResumeLayout(false);
        flowLayoutPanelCharacterRestriction.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
