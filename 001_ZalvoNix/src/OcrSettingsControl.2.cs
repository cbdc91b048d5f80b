/*
 * Binds OCR settings to a WinForms panel of language, image, output-resolution and
 * character-restriction controls, and copies values between the panel and an OCRSettings object.
 * LoadFromSettings fills the drop-down lists on first use through InitializeDataSources, selects
 * the stored values and then runs UpdateControlStates. SaveToSettings reads every control back
 * into the settings object, so the lists must be bound first. The checkbox and radio-button
 * handlers all call UpdateControlStates, which keeps each dependent control enabled only while the
 * option it depends on is chosen. The download button reopens the language list and keeps the
 * current selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using IronOcr;

using PDFShared.Classes;
using PDFShared.Classes._Options;

public sealed class OcrSettingsControl : UserControl
{
    public OcrSettingsControl()
    {
        InitializeComponent();
        // Stays disabled until LoadFromSettings runs UpdateControlStates and finds the
        // secondary-language box checked.
        secondaryLanguageComboBox.Enabled = false;
    }

    private void OcrSettingsControl_Load(object sender, EventArgs e)
    {
        // Marking each wheel event handled stops these drop-downs from changing their selection
        // when the wheel turns over them, such as while scrolling past the panel.
        primaryLanguageComboBox.MouseWheel += (_, args) => ((HandledMouseEventArgs)args).Handled = true;
        secondaryLanguageComboBox.MouseWheel += (_, args) => ((HandledMouseEventArgs)args).Handled = true;
        maxDpiComboBox.MouseWheel += (_, args) => ((HandledMouseEventArgs)args).Handled = true;
        handlingComboBox.MouseWheel += (_, args) => ((HandledMouseEventArgs)args).Handled = true;
        characterRestrictionComboBox.MouseWheel += (_, args) => ((HandledMouseEventArgs)args).Handled = true;
    }

    /// <summary>
    /// The direct casts below unbox SelectedValue and fail if a list has no selection, so
    /// LoadFromSettings must have bound and filled the lists before this is called.
    /// </summary>
    public void SaveToSettings(OCRSettings settings)
    {
        // With no language selected, for example when the language list could not be loaded, the
        // primary language falls back by culture. It is English when the native culture name
        // starts with the looked-up resource string, and German otherwise.
        if (primaryLanguageComboBox.SelectedValue is OcrLanguage primaryLanguage)
        {
            settings.PrimaryLanguage = primaryLanguage;
        }
        else if ((Options.GetCulture().NativeName ?? string.Empty).StartsWith(ResourceStrings2.Lookup(-734803327)))
        {
            settings.PrimaryLanguage = OcrLanguage.English;
        }
        else
        {
            settings.PrimaryLanguage = OcrLanguage.German;
        }

        // The secondary language is taken only when the checkbox is enabled and a language is
        // selected; otherwise German is stored, while the use flag below still mirrors the
        // checkbox.
        settings.SecondaryLanguage = useSecondaryLanguageCheckBox.Enabled && (secondaryLanguageComboBox.SelectedValue is OcrLanguage secondaryLanguage) ? secondaryLanguage : OcrLanguage.German;
        settings.UseSecondaryLanguage = useSecondaryLanguageCheckBox.Checked;

        settings.Deskew = deskewCheckBox.Checked;
        settings.Contrast = contrastCheckBox.Checked;
        settings.Sharpen = sharpenCheckBox.Checked;

        settings.ConvertPDFContentToImagesBeforehand = convertToImagesCheckBox.Checked;
        settings.Multithreaded = multithreadedCheckBox.Checked;

        settings.HandlingOfFilesWithText = (OCRSettings.HandlingsOfFilesWithText)handlingComboBox.SelectedValue;
        settings.UpscaleLowResolutionScans = upscaleCheckBox.Checked;
        // Original wins over Unlimited. If neither is checked, Fixed is stored, even when the
        // fixed button is not checked either.
        settings.OutputDPIOption = originalDpiRadioButton.Checked ? OCRSettings.OutputDPIOptions.Original : unlimitedDpiRadioButton.Checked ? OCRSettings.OutputDPIOptions.Unlimited : OCRSettings.OutputDPIOptions.Fixed;
        settings.MaxOutputDPI = (int)maxDpiComboBox.SelectedValue;
        settings.RestrictCharacters = restrictCharactersCheckBox.Checked;
        settings.CharacterRestriction = (OCRSettings.CharacterRestrictions)characterRestrictionComboBox.SelectedValue;
        settings.RestrictedCharacters = restrictedCharactersTextBox.Text;
    }

    /// <summary>
    /// Binds the lists only on the first call. If loading the languages failed then,
    /// InitializeDataSources leaves the primary list's data source null, so the next call tries
    /// again.
    /// </summary>
    public void LoadFromSettings(OCRSettings settings)
    {
        if (primaryLanguageComboBox.DataSource == null)
        {
            InitializeDataSources();
        }

        // Starts empty so that, if the language query throws, the secondary lookup below finds
        // nothing and falls back to German.
        var availableLanguages = new List<(OcrLanguage Language, string Name)>();

        try
        {
            availableLanguages = OCRLanguageHelper.GetAvailableOcrLanguages();

            // Item1 is the language value of each (Language, Name) pair. A stored language that is
            // no longer available is replaced by the same culture-based fallback used in
            // SaveToSettings.
            if (availableLanguages.Any(language => language.Item1 == settings.PrimaryLanguage))
            {
                primaryLanguageComboBox.SelectedValue = settings.PrimaryLanguage;
            }
            else if ((Options.GetCulture().NativeName ?? string.Empty).StartsWith(ResourceStrings2.Lookup(-734803327)))
            {
                primaryLanguageComboBox.SelectedValue = OcrLanguage.English;
            }
            else
            {
                primaryLanguageComboBox.SelectedValue = OcrLanguage.German;
            }
        }
        catch
        {
            primaryLanguageComboBox.SelectedValue = OcrLanguage.German;
        }

        try
        {
            if (availableLanguages.Any(language => language.Item1 == settings.SecondaryLanguage))
            {
                secondaryLanguageComboBox.SelectedValue = settings.SecondaryLanguage;
            }
            else
            {
                secondaryLanguageComboBox.SelectedValue = OcrLanguage.German;
            }
        }
        catch
        {
            secondaryLanguageComboBox.SelectedValue = OcrLanguage.German;
        }

        // Setting Checked raises the CheckedChanged handlers, but UpdateControlStates is also
        // called at the end so the states are correct even when no value changed.
        useSecondaryLanguageCheckBox.Checked = settings.UseSecondaryLanguage;

        deskewCheckBox.Checked = settings.Deskew;
        contrastCheckBox.Checked = settings.Contrast;
        sharpenCheckBox.Checked = settings.Sharpen;

        convertToImagesCheckBox.Checked = settings.ConvertPDFContentToImagesBeforehand;
        multithreadedCheckBox.Checked = settings.Multithreaded;

        upscaleCheckBox.Checked = settings.UpscaleLowResolutionScans;
        // Exactly one radio button ends up checked for each of the three known options.
        originalDpiRadioButton.Checked = settings.OutputDPIOption == OCRSettings.OutputDPIOptions.Original;
        unlimitedDpiRadioButton.Checked = settings.OutputDPIOption == OCRSettings.OutputDPIOptions.Unlimited;
        fixedDpiRadioButton.Checked = settings.OutputDPIOption == OCRSettings.OutputDPIOptions.Fixed;
        maxDpiComboBox.SelectedValue = settings.MaxOutputDPI;

        handlingComboBox.SelectedValue = settings.HandlingOfFilesWithText;

        restrictCharactersCheckBox.Checked = settings.RestrictCharacters;
        characterRestrictionComboBox.SelectedValue = settings.CharacterRestriction;
        restrictedCharactersTextBox.Text = settings.RestrictedCharacters;

        // Refreshes the enabled states from the values just loaded.
        UpdateControlStates();
    }

    /// <summary>
    /// Every state counts as valid; nothing on the panel is checked.
    /// </summary>
    public bool IsValid() => true;

    public string Identity(string value) => value;

    /// <summary>
    /// Each list is bound to DisplayItem entries through the looked-up display and value member
    /// names, so SelectedValue holds the enum, language or integer itself.
    /// </summary>
    private void InitializeDataSources()
    {
        characterRestrictionComboBox.DisplayMember = ResourceStrings2.Lookup(-734805751);
        characterRestrictionComboBox.ValueMember = ResourceStrings2.Lookup(-734805731);
        // The restriction list is bound outside the try, so it is filled even when the language
        // query below throws.
        characterRestrictionComboBox.DataSource = Enum.GetValues(typeof(OCRSettings.CharacterRestrictions)).Cast<OCRSettings.CharacterRestrictions>().Select(restriction => new DisplayItem<OCRSettings.CharacterRestrictions, string>(restriction, OCRSettings.GetCharacterRestrictionsDescription(restriction))).ToList();

        try
        {
            // Unbinding both language lists first means that, if the query below throws, the
            // primary list stays unbound and LoadFromSettings binds it again next time.
            primaryLanguageComboBox.DataSource = null;
            secondaryLanguageComboBox.DataSource = null;

            // Both language lists get their own copies built from one query, so picking in one
            // does not move the other's position.
            var languages = OCRLanguageHelper.GetAvailableOcrLanguages();

            primaryLanguageComboBox.DisplayMember = ResourceStrings2.Lookup(-734805751);
            primaryLanguageComboBox.ValueMember = ResourceStrings2.Lookup(-734805731);
            primaryLanguageComboBox.DataSource = languages.Select(language => new DisplayItem<OcrLanguage, string>(language.Item1, language.Item2)).ToList();

            secondaryLanguageComboBox.DisplayMember = ResourceStrings2.Lookup(-734805751);
            secondaryLanguageComboBox.ValueMember = ResourceStrings2.Lookup(-734805731);
            secondaryLanguageComboBox.DataSource = languages.Select(language => new DisplayItem<OcrLanguage, string>(language.Item1, language.Item2)).ToList();

            handlingComboBox.DisplayMember = ResourceStrings2.Lookup(-734805751);
            handlingComboBox.ValueMember = ResourceStrings2.Lookup(-734805731);
            handlingComboBox.DataSource = Enum.GetValues(typeof(OCRSettings.HandlingsOfFilesWithText)).Cast<OCRSettings.HandlingsOfFilesWithText>().Select(handling => new DisplayItem<OCRSettings.HandlingsOfFilesWithText, string>(handling, OCRSettings.GetHandlingOfFilesWithTextName(handling))).ToList();

            maxDpiComboBox.DisplayMember = ResourceStrings2.Lookup(-734805751);
            maxDpiComboBox.ValueMember = ResourceStrings2.Lookup(-734805731);
            maxDpiComboBox.DataSource = OCRSettings.GetAvailableOutputDPIs().Select(dpi => new DisplayItem<int, string>(dpi, dpi.ToString())).ToList();
        }
        catch (Exception ex)
        {
            // Shows the inner exception's message when there is one, since it usually carries the
            // real cause; the lists bound before the failure stay as they are.
            MessageBox.Show((ex.InnerException ?? ex).Message, ResourceStrings.GetErrorTitle(), MessageBoxButtons.OK);
        }
    }

    private void OnDownloadLanguagesClick(object sender, EventArgs e)
    {
        using (var languageForm = new OcrLanguageForm())
        {
            if (languageForm.ShowDialog() == DialogResult.OK)
            {
                // Rebuild the lists only when the dialog reports OK, so newly installed languages
                // appear. The current selections are kept across the rebind.
                var previousSelections = new[] { primaryLanguageComboBox, secondaryLanguageComboBox, handlingComboBox, maxDpiComboBox, characterRestrictionComboBox }.Select(comboBox => (Box: comboBox, Value: comboBox.SelectedValue)).ToList();

                InitializeDataSources();

                // Lists that had no selection are skipped, so a null is never written back over
                // the default the rebind chose.
                foreach (var selection in previousSelections.Where(selection => selection.Value != null))
                {
                    selection.Box.SelectedValue = selection.Value;
                }
            }
        }
    }

    /// <summary>
    /// Each dependent control follows one checkbox or radio button. The DPI list works only with
    /// the fixed option, upscaling only with the unlimited option, and the restriction controls
    /// only with restriction on.
    /// </summary>
    private void UpdateControlStates()
    {
        secondaryLanguageComboBox.Enabled = useSecondaryLanguageCheckBox.Checked;

        maxDpiComboBox.Enabled = fixedDpiRadioButton.Checked;
        upscaleCheckBox.Enabled = unlimitedDpiRadioButton.Checked;

        // The chained assignment gives the link, the restriction list and the text box the same
        // enabled state.
        addCharactersLinkLabel.Enabled = characterRestrictionComboBox.Enabled = restrictedCharactersTextBox.Enabled = restrictCharactersCheckBox.Checked;
    }

    private void OnUseSecondaryLanguageCheckedChanged(object sender, EventArgs e)
    {
        UpdateControlStates();
    }

    private void OnUpscaleCheckedChanged(object sender, EventArgs e)
    {
        UpdateControlStates();
    }

    private void OnFixedDpiCheckedChanged(object sender, EventArgs e)
    {
        UpdateControlStates();
    }

    private void OnUnlimitedDpiCheckedChanged(object sender, EventArgs e)
    {
        UpdateControlStates();
    }

    private void OnRestrictCharactersCheckedChanged(object sender, EventArgs e)
    {
        UpdateControlStates();
    }

    private void OnAddCharactersLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Appends each character of the looked-up resource string that the text box does not yet
        // contain, keeping existing text and order. For example, text "ab" and string "bcc" give
        // "abc", because the check sees characters added earlier in the loop.
        foreach (var character in ResourceStrings2.Lookup(-734814357
            ))
        {
            if (restrictedCharactersTextBox.Text.Contains(character) == false)
            {
                restrictedCharactersTextBox.Text += character;
            }
        }
    }

    #region Design-Code

    /// <summary>
    /// The components container is disposed only when disposing from code, not from the finalizer.
    /// The child controls are released by the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the child controls and stacks them in one column of mainLayout, rows 0 to 20. Text
    /// and sizes come from the resource file, and the CheckedChanged, click and Load handlers are
    /// wired here. The original-DPI button has no handler of its own; choosing it unchecks the
    /// fixed or unlimited button, whose handler then refreshes the states.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(OcrSettingsControl));
        this.groupBox = new System.Windows.Forms.GroupBox();
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.fixedDpiRadioButton = new System.Windows.Forms.RadioButton();
        this.handlingComboBox = new System.Windows.Forms.ComboBox();
        this.secondaryLanguageComboBox = new System.Windows.Forms.ComboBox();
        this.contrastCheckBox = new System.Windows.Forms.CheckBox();
        this.sharpenCheckBox = new System.Windows.Forms.CheckBox();
        this.primaryLanguageLabel = new System.Windows.Forms.Label();
        this.primaryLanguageLayout = new System.Windows.Forms.TableLayoutPanel();
        this.primaryLanguageComboBox = new System.Windows.Forms.ComboBox();
        this.downloadLanguagesButton = new System.Windows.Forms.Button();
        this.deskewCheckBox = new System.Windows.Forms.CheckBox();
        this.useSecondaryLanguageCheckBox = new System.Windows.Forms.CheckBox();
        this.handlingLabel = new System.Windows.Forms.Label();
        this.maxDpiLayout = new System.Windows.Forms.TableLayoutPanel();
        this.maxDpiComboBox = new System.Windows.Forms.ComboBox();
        this.dpiUnitLabel = new System.Windows.Forms.Label();
        this.hintLabel = new System.Windows.Forms.Label();
        this.outputDpiLabel = new System.Windows.Forms.Label();
        this.originalDpiRadioButton = new System.Windows.Forms.RadioButton();
        this.unlimitedDpiRadioButton = new System.Windows.Forms.RadioButton();
        this.upscaleCheckBox = new System.Windows.Forms.CheckBox();
        this.convertToImagesCheckBox = new System.Windows.Forms.CheckBox();
        this.multithreadedCheckBox = new System.Windows.Forms.CheckBox();
        this.restrictCharactersCheckBox = new System.Windows.Forms.CheckBox();
        this.restrictedCharactersTextBox = new System.Windows.Forms.TextBox();
        this.characterRestrictionPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.characterRestrictionComboBox = new System.Windows.Forms.ComboBox();
        this.addCharactersLinkLabel = new System.Windows.Forms.LinkLabel();
        this.groupBox.SuspendLayout();
        this.mainLayout.SuspendLayout();
        this.primaryLanguageLayout.SuspendLayout();
        this.maxDpiLayout.SuspendLayout();
        this.characterRestrictionPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox
        // 
        resources.ApplyResources(this.groupBox, "dje_zZXTBNK4DS5ALCV2_ejd");
        this.groupBox.Controls.Add(this.mainLayout);
        this.groupBox.ForeColor = System.Drawing.Color.Gray;
        this.groupBox.Name = "dje_zZXTBNK4DS5ALCV2_ejd";
        this.groupBox.TabStop = false;
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, "dje_zE5F7552FFJQQLU2_ejd");
        this.mainLayout.Controls.Add(this.fixedDpiRadioButton, 0, 16);
        this.mainLayout.Controls.Add(this.handlingComboBox, 0, 19);
        this.mainLayout.Controls.Add(this.secondaryLanguageComboBox, 0, 3);
        this.mainLayout.Controls.Add(this.contrastCheckBox, 0, 6);
        this.mainLayout.Controls.Add(this.sharpenCheckBox, 0, 5);
        this.mainLayout.Controls.Add(this.primaryLanguageLabel, 0, 0);
        this.mainLayout.Controls.Add(this.primaryLanguageLayout, 0, 1);
        this.mainLayout.Controls.Add(this.deskewCheckBox, 0, 4);
        this.mainLayout.Controls.Add(this.useSecondaryLanguageCheckBox, 0, 2);
        this.mainLayout.Controls.Add(this.handlingLabel, 0, 18);
        this.mainLayout.Controls.Add(this.maxDpiLayout, 0, 17);
        this.mainLayout.Controls.Add(this.hintLabel, 0, 20);
        this.mainLayout.Controls.Add(this.outputDpiLabel, 0, 12);
        this.mainLayout.Controls.Add(this.originalDpiRadioButton, 0, 13);
        this.mainLayout.Controls.Add(this.unlimitedDpiRadioButton, 0, 14);
        this.mainLayout.Controls.Add(this.upscaleCheckBox, 0, 15);
        this.mainLayout.Controls.Add(this.convertToImagesCheckBox, 0, 7);
        this.mainLayout.Controls.Add(this.multithreadedCheckBox, 0, 8);
        this.mainLayout.Controls.Add(this.restrictCharactersCheckBox, 0, 9);
        this.mainLayout.Controls.Add(this.restrictedCharactersTextBox, 0, 11);
        this.mainLayout.Controls.Add(this.characterRestrictionPanel, 0, 10);
        this.mainLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        this.mainLayout.Name = "dje_zE5F7552FFJQQLU2_ejd";
        // 
        // fixedDpiRadioButton
        // 
        resources.ApplyResources(this.fixedDpiRadioButton, "dje_zQ6JFAYSYBXJQVQPCC43RD_ejd");
        this.fixedDpiRadioButton.Name = "dje_zQ6JFAYSYBXJQVQPCC43RD_ejd";
        this.fixedDpiRadioButton.TabStop = true;
        this.fixedDpiRadioButton.UseVisualStyleBackColor = true;
        this.fixedDpiRadioButton.CheckedChanged += new System.EventHandler(this.OnFixedDpiCheckedChanged);
        // 
        // handlingComboBox
        // 
        this.handlingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.handlingComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.handlingComboBox, "dje_z4J472ZH5UKBJJ3S2YXU73_ejd");
        this.handlingComboBox.Name = "dje_z4J472ZH5UKBJJ3S2YXU73_ejd";
        // 
        // secondaryLanguageComboBox
        // 
        this.secondaryLanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.secondaryLanguageComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.secondaryLanguageComboBox, "dje_z2D5PUZCJWHCGXSZ_ejd");
        this.secondaryLanguageComboBox.Name = "dje_z2D5PUZCJWHCGXSZ_ejd";
        // 
        // contrastCheckBox
        // 
        resources.ApplyResources(this.contrastCheckBox, "dje_zSZAZ8Z5YBYLUQQZ_ejd");
        this.contrastCheckBox.Name = "dje_zSZAZ8Z5YBYLUQQZ_ejd";
        this.contrastCheckBox.UseVisualStyleBackColor = true;
        // 
        // sharpenCheckBox
        // 
        resources.ApplyResources(this.sharpenCheckBox, "dje_zXJE2YMKCW2ESVZF9FU83S_ejd");
        this.sharpenCheckBox.Name = "dje_zXJE2YMKCW2ESVZF9FU83S_ejd";
        this.sharpenCheckBox.UseVisualStyleBackColor = true;
        // 
        // primaryLanguageLabel
        // 
        resources.ApplyResources(this.primaryLanguageLabel, "dje_z83L233Y2_ejd");
        this.primaryLanguageLabel.Name = "dje_z83L233Y2_ejd";
        // 
        // primaryLanguageLayout
        // 
        resources.ApplyResources(this.primaryLanguageLayout, "dje_z553FUC4Z5SHEVGZ_ejd");
        this.primaryLanguageLayout.Controls.Add(this.primaryLanguageComboBox, 0, 0);
        this.primaryLanguageLayout.Controls.Add(this.downloadLanguagesButton, 1, 0);
        this.primaryLanguageLayout.Name = "dje_z553FUC4Z5SHEVGZ_ejd";
        // 
        // primaryLanguageComboBox
        // 
        this.primaryLanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.primaryLanguageComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.primaryLanguageComboBox, "dje_zEYA94DPRRCJNGKQ_ejd");
        this.primaryLanguageComboBox.Name = "dje_zEYA94DPRRCJNGKQ_ejd";
        // 
        // downloadLanguagesButton
        // 
        resources.ApplyResources(this.downloadLanguagesButton, "dje_zL5VE6XXEYL4N8EQ_ejd");
        this.downloadLanguagesButton.Name = "dje_zL5VE6XXEYL4N8EQ_ejd";
        this.downloadLanguagesButton.UseVisualStyleBackColor = true;
        this.downloadLanguagesButton.Click += new System.EventHandler(this.OnDownloadLanguagesClick);
        // 
        // deskewCheckBox
        // 
        resources.ApplyResources(this.deskewCheckBox, "dje_zJWPWY92T7X7GATUJRYY2S_ejd");
        this.deskewCheckBox.Name = "dje_zJWPWY92T7X7GATUJRYY2S_ejd";
        this.deskewCheckBox.UseVisualStyleBackColor = true;
        // 
        // useSecondaryLanguageCheckBox
        // 
        resources.ApplyResources(this.useSecondaryLanguageCheckBox, "dje_zYD5K72Y2BWR64XVE8FNTF_ejd");
        this.useSecondaryLanguageCheckBox.Name = "dje_zYD5K72Y2BWR64XVE8FNTF_ejd";
        this.useSecondaryLanguageCheckBox.UseVisualStyleBackColor = true;
        this.useSecondaryLanguageCheckBox.CheckedChanged += new System.EventHandler(this.OnUseSecondaryLanguageCheckedChanged);
        // 
        // handlingLabel
        // 
        resources.ApplyResources(this.handlingLabel, "dje_zYPM6AMW6_ejd");
        this.handlingLabel.Name = "dje_zYPM6AMW6_ejd";
        // 
        // maxDpiLayout
        // 
        resources.ApplyResources(this.maxDpiLayout, "dje_z9V9XT8XM5SKL8W2_ejd");
        this.maxDpiLayout.Controls.Add(this.maxDpiComboBox, 0, 0);
        this.maxDpiLayout.Controls.Add(this.dpiUnitLabel, 1, 0);
        this.maxDpiLayout.Name = "dje_z9V9XT8XM5SKL8W2_ejd";
        // 
        // maxDpiComboBox
        // 
        this.maxDpiComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.maxDpiComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.maxDpiComboBox, "dje_zAH3437H67XPLXAKUPCJKR_ejd");
        this.maxDpiComboBox.Name = "dje_zAH3437H67XPLXAKUPCJKR_ejd";
        // 
        // dpiUnitLabel
        // 
        resources.ApplyResources(this.dpiUnitLabel, "dje_zEYLNAV7H_ejd");
        this.dpiUnitLabel.Name = "dje_zEYLNAV7H_ejd";
        // 
        // hintLabel
        // 
        resources.ApplyResources(this.hintLabel, "dje_z7EA77LTR_ejd");
        this.hintLabel.ForeColor = System.Drawing.Color.CadetBlue;
        this.hintLabel.Name = "dje_z7EA77LTR_ejd";
        // 
        // outputDpiLabel
        // 
        resources.ApplyResources(this.outputDpiLabel, "dje_zQV25YXNP_ejd");
        this.outputDpiLabel.Name = "dje_zQV25YXNP_ejd";
        // 
        // originalDpiRadioButton
        // 
        resources.ApplyResources(this.originalDpiRadioButton, "dje_zSG72N6ZP2EAB37KSZWA6F_ejd");
        this.originalDpiRadioButton.Name = "dje_zSG72N6ZP2EAB37KSZWA6F_ejd";
        this.originalDpiRadioButton.TabStop = true;
        this.originalDpiRadioButton.UseVisualStyleBackColor = true;
        // 
        // unlimitedDpiRadioButton
        // 
        resources.ApplyResources(this.unlimitedDpiRadioButton, "dje_zATQE7SFPDG4KMLP3TCYVHF7X7TRQ_ejd");
        this.unlimitedDpiRadioButton.Name = "dje_zATQE7SFPDG4KMLP3TCYVHF7X7TRQ_ejd";
        this.unlimitedDpiRadioButton.TabStop = true;
        this.unlimitedDpiRadioButton.UseVisualStyleBackColor = true;
        this.unlimitedDpiRadioButton.CheckedChanged += new System.EventHandler(this.OnUnlimitedDpiCheckedChanged);
        // 
        // upscaleCheckBox
        // 
        resources.ApplyResources(this.upscaleCheckBox, "dje_z36MEB5VQFF2EGQ24G3U8PJ48C57GSC7Q6A_ejd");
        this.upscaleCheckBox.Name = "dje_z36MEB5VQFF2EGQ24G3U8PJ48C57GSC7Q6A_ejd";
        this.upscaleCheckBox.UseVisualStyleBackColor = true;
        this.upscaleCheckBox.CheckedChanged += new System.EventHandler(this.OnUpscaleCheckedChanged);
        // 
        // convertToImagesCheckBox
        // 
        resources.ApplyResources(this.convertToImagesCheckBox, "dje_zKRT5H6VVKK2ZWV4TC98GFZJEB2LWAT4NG6WLVEE4_ejd");
        this.convertToImagesCheckBox.Name = "dje_zKRT5H6VVKK2ZWV4TC98GFZJEB2LWAT4NG6WLVEE4_ejd";
        this.convertToImagesCheckBox.UseVisualStyleBackColor = true;
        // 
        // multithreadedCheckBox
        // 
        resources.ApplyResources(this.multithreadedCheckBox, "dje_zBNADL4HQRFZERDHUAX4NWTFN5DKA_ejd");
        this.multithreadedCheckBox.Name = "dje_zBNADL4HQRFZERDHUAX4NWTFN5DKA_ejd";
        this.multithreadedCheckBox.UseVisualStyleBackColor = true;
        // 
        // restrictCharactersCheckBox
        // 
        resources.ApplyResources(this.restrictCharactersCheckBox, "dje_z77GXE8HY8UGH8JA_ejd");
        this.restrictCharactersCheckBox.Name = "dje_z77GXE8HY8UGH8JA_ejd";
        this.restrictCharactersCheckBox.UseVisualStyleBackColor = true;
        this.restrictCharactersCheckBox.CheckedChanged += new System.EventHandler(this.OnRestrictCharactersCheckedChanged);
        // 
        // restrictedCharactersTextBox
        // 
        resources.ApplyResources(this.restrictedCharactersTextBox, "dje_z9XP2PS7GUQATVKQ_ejd");
        this.restrictedCharactersTextBox.Name = "dje_z9XP2PS7GUQATVKQ_ejd";
        // 
        // characterRestrictionPanel
        // 
        resources.ApplyResources(this.characterRestrictionPanel, "dje_z5KJSEA8Q29DBJV6V3QR4Z_ejd");
        this.characterRestrictionPanel.Controls.Add(this.characterRestrictionComboBox);
        this.characterRestrictionPanel.Controls.Add(this.addCharactersLinkLabel);
        this.characterRestrictionPanel.Name = "dje_z5KJSEA8Q29DBJV6V3QR4Z_ejd";
        // 
        // characterRestrictionComboBox
        // 
        this.characterRestrictionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.characterRestrictionComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.characterRestrictionComboBox, "dje_zMK7LDNQ5DKAA2AZ_ejd");
        this.characterRestrictionComboBox.Name = "dje_zMK7LDNQ5DKAA2AZ_ejd";
        // 
        // addCharactersLinkLabel
        // 
        resources.ApplyResources(this.addCharactersLinkLabel, "dje_zKDFE5VB4J3C4AFA_ejd");
        this.addCharactersLinkLabel.LinkColor = System.Drawing.Color.SteelBlue;
        this.addCharactersLinkLabel.Name = "dje_zKDFE5VB4J3C4AFA_ejd";
        this.addCharactersLinkLabel.TabStop = true;
        this.addCharactersLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnAddCharactersLinkClicked);
        // 
        // OcrSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.groupBox);
        this.DoubleBuffered = true;
        this.Name = "dje_zU5KCKYKEQYZW9MYRR6HR9SS7PG32AA3EX6WWALNAEL7PXWQ_ejd";
        this.Load += new System.EventHandler(this.OcrSettingsControl_Load);
        this.groupBox.ResumeLayout(false);
        this.groupBox.PerformLayout();
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.primaryLanguageLayout.ResumeLayout(false);
        this.primaryLanguageLayout.PerformLayout();
        this.maxDpiLayout.ResumeLayout(false);
        this.maxDpiLayout.PerformLayout();
        this.characterRestrictionPanel.ResumeLayout(false);
        this.characterRestrictionPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Never assigned in InitializeComponent, so the null check in Dispose skips it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBox;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.Label primaryLanguageLabel;
    private System.Windows.Forms.TableLayoutPanel primaryLanguageLayout;
    private System.Windows.Forms.ComboBox primaryLanguageComboBox;
    private System.Windows.Forms.Button downloadLanguagesButton;
    private System.Windows.Forms.CheckBox contrastCheckBox;
    private System.Windows.Forms.CheckBox sharpenCheckBox;
    private System.Windows.Forms.CheckBox deskewCheckBox;
    private System.Windows.Forms.Label hintLabel;
    private System.Windows.Forms.ComboBox secondaryLanguageComboBox;
    private System.Windows.Forms.CheckBox useSecondaryLanguageCheckBox;
    private System.Windows.Forms.Label handlingLabel;
    private System.Windows.Forms.ComboBox handlingComboBox;
    private System.Windows.Forms.TableLayoutPanel maxDpiLayout;
    private System.Windows.Forms.ComboBox maxDpiComboBox;
    private System.Windows.Forms.Label dpiUnitLabel;
    private System.Windows.Forms.CheckBox upscaleCheckBox;
    private System.Windows.Forms.RadioButton fixedDpiRadioButton;
    private System.Windows.Forms.Label outputDpiLabel;
    private System.Windows.Forms.RadioButton originalDpiRadioButton;
    private System.Windows.Forms.RadioButton unlimitedDpiRadioButton;
    private System.Windows.Forms.CheckBox convertToImagesCheckBox;
    private System.Windows.Forms.CheckBox multithreadedCheckBox;
    private System.Windows.Forms.CheckBox restrictCharactersCheckBox;
    private System.Windows.Forms.ComboBox characterRestrictionComboBox;
    private System.Windows.Forms.TextBox restrictedCharactersTextBox;
    private System.Windows.Forms.LinkLabel addCharactersLinkLabel;
    private System.Windows.Forms.FlowLayoutPanel characterRestrictionPanel;

    #endregion Design-Code
}
