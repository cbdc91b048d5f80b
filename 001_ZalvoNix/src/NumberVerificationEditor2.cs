using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// This control configures the number verification of a data extraction rule.
/// </summary>
public sealed partial class NumberVerificationEditor2 : UserControl, IExtractionRuleStore
{
    /// <summary>
    /// The last valid number
    /// </summary>
    decimal lastValidNumber = 0;

    /// <summary>
    /// Shows if the current number is valid.
    /// </summary>
    bool isNumberValid = false;

    /// <summary>
    /// Control value changed event - must be implemented and called everytime value is changed.
    /// </summary>
    /// <remarks>Must be set as browsable(false) designer serializable(hidden), so value changed could be notify.</remarks>
    EventHandler ruleChanged; [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler RuleChanged { get { return this.ruleChanged; } set { this.ruleChanged = value; } }

    public EventHandler GetChanged() => RuleChanged;

    public void SetChanged(EventHandler value) => RuleChanged = value;

    /// <summary>
    /// Determines if the settings are being loaded, so change events are ignored.
    /// </summary>
    bool isLoading = true;

    /// <summary>
    /// The current text.
    /// </summary>
    string currentText = string.Empty;

    /// <summary>
    /// Extraction rule context
    /// </summary>
    PDFShared.Classes._Data.DataExtractionRule extractionRule = new PDFShared.Classes._Data.DataExtractionRule();

    /// <summary>
    /// Initializes the control.
    /// </summary>
    public NumberVerificationEditor2() { InitializeComponent(); }

    private void NumberVerificationEditor2_Load(object sender, EventArgs e)
    {
        // The designer has no rule to work with, so the runtime setup is skipped.
        if (this.DesignMode == true) return;

        // Only the lower bound of From and the upper bound of To are widened to the full decimal
        // range. The other bounds keep the designer limit of 2,000,000,000.
        numericUpDownFrom.Minimum = decimal.MinValue;
        numericUpDownTo.Maximum = decimal.MaxValue;

        UpdateControlsEnabled();
    }

    /// <summary>
    /// Sets the verification settings to the data extraction rule.
    /// </summary>
    /// <param name="rule">The target data extraction rule.</param>
    public void Update(DataExtractionRule rule)
    {
        // This replaces the rule's whole number verification object rather than changing it in
        // place.
        rule.Verifications.NumberVerification = CreateNumberVerification();
    }

    /// <summary>
    /// Creates and returns verification settings.
    /// </summary>
    public VerificationForDataTypeNumber CreateNumberVerification()
    {
        return new VerificationForDataTypeNumber()
        {
            CheckNumberIsBetween = checkBoxNumberBetween.Checked,
            NumberFrom = numericUpDownFrom.Value,
            NumberTo = numericUpDownTo.Value,
        };
    }

    /// <summary>
    /// Prepares the configuration UI for the chosen data extraction rule.
    /// </summary>
    /// <param name="rule">The target data extraction rule.</param>
    public void Add(PDFShared.Classes._Data.DataExtractionRule rule)
    {
        this.extractionRule = rule;

        // isLoading makes OnSettingChanged ignore the change events raised by the three
        // assignments below. Because of that, loading neither reruns the preview nor raises
        // RuleChanged. The field starts as true, so events before the first Add are ignored too.
        this.isLoading = true;
        this.checkBoxNumberBetween.Checked = rule.Verifications.NumberVerification.CheckNumberIsBetween;
        this.numericUpDownFrom.Value = rule.Verifications.NumberVerification.NumberFrom;
        this.numericUpDownTo.Value = rule.Verifications.NumberVerification.NumberTo;
        this.isLoading = false;
    }

    /// <summary>
    /// Validates the configuration.
    /// </summary>
    /// <param name="rule">The target data extraction rule.</param>
    /// <returns>A value indicating whether the configuration is valid.</returns>
    public bool Contains(PDFShared.Classes._Data.DataExtractionRule rule)
    {
        return true;
    }

    /// <summary>
    /// Returns the description to use in the Data box when this control is selected.
    /// </summary>
    /// <param name="defaultDescription">The default description.</param>
    /// <returns>The new description.</returns>
    public string Translate(string defaultDescription)
    {
        return isNumberValid ?
            $"{defaultDescription}{ProtectedStrings.Get(25303781)}{LocalizedStrings.VerificationStatusText()}{ProtectedStrings.Get(25181577)}{LocalizedStrings.LocalizedText65()}{ProtectedStrings.Get(25166221)}{lastValidNumber}" :
            $"{defaultDescription}{ProtectedStrings.Get(25303781)}{LocalizedStrings.VerificationStatusText()}{ProtectedStrings.Get(25181577)}{LocalizedStrings.NotValidText()}";
    }

    /// <summary>
    /// Loads data from previous extraction and shows its verification result.
    /// </summary>
    /// <param name="data">Data to load.</param>
    /// <param name="rule">The target data extraction rule.</param>
    public void UpdatePreview(string data, PDFShared.Classes._Data.DataExtractionRule rule)
    {
        this.extractionRule = rule;

        int lineHeight = 15;
        // The fallback of 15 is replaced by the measured height of one line of text in the
        // control's font.
        using (Graphics graphics = this.CreateGraphics()) lineHeight = Convert.ToInt32(graphics.MeasureString(ProtectedStrings.Get(25166210), this.Font).Height);
        this.richTextBoxExtracted.Text = this.currentText = data;
        // The two replacements turn the other line separators into the split separator, so each
        // line break counts once. Null data counts as one line.
        int lineCount = (data ?? string.Empty).Replace(ProtectedStrings.Get(25299399), ProtectedStrings.Get(25166330)).Replace(ProtectedStrings.Get(25166322), ProtectedStrings.Get(25166330)).Split(new string[] { ProtectedStrings.Get(25166330) }, StringSplitOptions.None).Length;
        // The box is sized to fit every line. For example, 3 lines at 15 pixels each give 3 * 15 +
        // 3 = 48 pixels.
        this.richTextBoxExtracted.Height = Math.Max(1, lineCount) * lineHeight + 3;
        // If the client area has no room left for a horizontal scroll bar, the box grows by the
        // scroll bar height plus 3 more pixels.
        if (this.richTextBoxExtracted.ClientSize.Height <= this.richTextBoxExtracted.Height - SystemInformation.HorizontalScrollBarHeight) this.richTextBoxExtracted.Height += SystemInformation.HorizontalScrollBarHeight + 3;
        // The whole text gets a grey background, and then the selection is collapsed so no
        // highlighted selection stays visible.
        this.richTextBoxExtracted.Select(0, (data ?? string.Empty).Length);
        this.richTextBoxExtracted.SelectionBackColor = Color.FromArgb(232, 232, 232);
        this.richTextBoxExtracted.Select(0, 0);

        // This verifier only reads the number, so empty values are not allowed here.
        var verifier = new PDFShared.Classes._Data.Verifier(this.extractionRule, data, false);
        decimal number;
        this.labelNumber.Text = verifier.TryGetNumber(out number) ? number.ToString() : ProtectedStrings.Get(25302144);

        // Empty values count as allowed only when the data comes from forms and those form
        // settings allow them.
        bool allowEmptyValues = this.extractionRule.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue && this.extractionRule.General.DataDetermination.FormsSettings.AllowEmptyValues;
        // The check uses the settings currently in the editor, not those stored in the rule, so
        // the preview shows edits that have not been saved yet.
        PDFShared.Classes._Data.DataExtractionRuleVerifications verifications = new PDFShared.Classes._Data.DataExtractionRuleVerifications()
        {
            NumberVerification = this.CreateNumberVerification(),
        };

        PDFShared.Classes._Data.Verifier.Verifications failures = default;
        if (new PDFShared.Classes._Data.Verifier(this.extractionRule, this.currentText, allowEmptyValues).GetIsValid(verifications, this.extractionRule.General.DataType, out failures))
        {
            this.labelStatus.Text = LocalizedStrings.VerificationSucceededText();
            this.labelStatus.ForeColor = Color.Green;
            // Translate reads the stored number, and it is shown only while isNumberValid is true.
            this.lastValidNumber = number;
            this.isNumberValid = true;
        }
        else
        {
            this.labelStatus.Text = LocalizedStrings.VerificationFailedText() +
            $"{ProtectedStrings.Get(25303781)}{PDFShared.Classes._Data.Verifier.GetVerificationFailureDescription(failures)}{ProtectedStrings.Get(25303772)}";
            if (this.extractionRule.General.AllowEmptyResult) this.labelStatus.Text += $"{ProtectedStrings.Get(25303799)}{LocalizedStrings.EmptyResultAllowedText()}";
            this.labelStatus.ForeColor = Color.DarkRed;
            // After a failure Translate shows the not-valid text instead of a number.
            this.lastValidNumber = 0;
            this.isNumberValid = false;
        }
    }

    private void OnSettingChanged(object sender, EventArgs e)
    {
        if (this.isLoading) return;

        this.UpdatePreview(this.currentText, this.extractionRule);
        // The preview is refreshed before listeners are told, so Translate already returns the new
        // result when they read it.
        this.RuleChanged?.Invoke(this, EventArgs.Empty);
    }

    private void numericUpDownFrom_ValueChanged(object sender, EventArgs e)
    {
        OnSettingChanged(this, EventArgs.Empty);
    }

    private void numericUpDownTo_ValueChanged(object sender, EventArgs e)
    {
        OnSettingChanged(this, EventArgs.Empty);
    }

    private void checkBoxNumberBetween_CheckedChanged(object sender, EventArgs e)
    {
        // The range inputs are enabled only while range checking is on. The check box's state is
        // applied before the change is reported.
        UpdateControlsEnabled();

        OnSettingChanged(this, EventArgs.Empty);
    }

    private void UpdateControlsEnabled()
    {
        this.numericUpDownFrom.Enabled = this.numericUpDownTo.Enabled = this.checkBoxNumberBetween.Checked;
    }
}
