/*
 * Edits a number-range check for a data extraction rule and previews it against a sample value.
 * AddRule loads a rule's settings into the controls, SaveRule writes them back, and UpdateDisplay
 * shows the sample, its number conversion and a valid or invalid result. Any edit after loading
 * refreshes that preview and then calls the handler set through SetDataChangedHandler. Translate
 * builds its text from the validity and number kept by the last UpdateDisplay.
 */
using PDFShared.Classes._Data;
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class NumberVerificationSettingsControl : UserControl, IFieldVerificationControl
{
    EventHandler dataChangedHandler;
    /// <summary>
    /// Starts true and is cleared only at the end of AddRule, so edits made before a rule is loaded
    /// neither refresh the preview nor raise the data-changed handler.
    /// </summary>
    bool isLoading = true;
    string currentValue = string.Empty;
    bool isValid;
    decimal convertedNumber;
    DataExtractionRule currentRule = new DataExtractionRule();

    public NumberVerificationSettingsControl()
    {
        InitializeComponent();
    }

    public EventHandler GetDataChangedHandler()
    {
        return dataChangedHandler;
    }

    public void SetDataChangedHandler(EventHandler handler)
    {
        dataChangedHandler = handler;
    }

    private void OnControlLoad(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        // At run time the lower bound of the "from" box and the upper bound of the "to" box are
        // widened beyond the ±2,000,000,000 set in the designer.
        numberFromUpDown.Minimum = decimal.MinValue;
        numberToUpDown.Maximum = decimal.MaxValue;
        UpdateEnabledState();
    }

    public void SaveRule(DataExtractionRule rule)
    {
        rule.Verifications.NumberVerification = CreateNumberVerification();
    }

    public VerificationForDataTypeNumber CreateNumberVerification()
    {
        return new VerificationForDataTypeNumber()
        {
            CheckNumberIsBetween = checkBetweenCheckBox.Checked, NumberFrom = numberFromUpDown.Value, NumberTo = numberToUpDown.Value
        };
    }

    public void AddRule(DataExtractionRule rule)
    {
        currentRule = rule;

        // The flag keeps the value and checkbox events from refreshing the preview while the rule
        // is applied; NumberFrom must still be at most 2,000,000,000 and NumberTo at least
        // -2,000,000,000, or NumericUpDown throws.
        isLoading = true;
        checkBetweenCheckBox.Checked = rule.Verifications.NumberVerification.CheckNumberIsBetween;
        numberFromUpDown.Value = rule.Verifications.NumberVerification.NumberFrom;
        numberToUpDown.Value = rule.Verifications.NumberVerification.NumberTo;
        isLoading = false;
    }

    public bool ContainsRule(DataExtractionRule rule)
    {
        return true;
    }

    public string Translate(string text)
    {
        if (isValid == false)
            return text + ResourceStrings2.Lookup(-734810003) + ResourceStrings.MatchValue() +
                ResourceStrings2.Lookup(-734828106) + ResourceStrings.ClickAnotherResultHint();
        return string.Format(ResourceStrings2.Lookup(-734827833),
            text, ResourceStrings.MatchValue(), ResourceStrings.ConversionSupportNote(), convertedNumber);
    }

    public void UpdateDisplay(string value, DataExtractionRule rule)
    {
        currentRule = rule;

        int linesCount = 15;
        using (Graphics g = this.CreateGraphics())
        {
            // Uses the font's line height instead of the default 15.
            linesCount = Convert.ToInt32(g.MeasureString("A", this.Font).Height)
;            }

        currentValue = foundValueTextBox.Text = value;

        // Normalises line breaks before counting, so "a\r\nb" gives 2 lines and null or empty
        // gives 1; with a line height of 17, 2 lines make a height of 2 * 17 + 3 = 37.
        int actualLines = ((value ?? string.Empty).Replace("\r\r\n", "\n").Replace("\r\n", "\n").Split(new[] { "\n" }, StringSplitOptions.None).Length);
        foundValueTextBox.Height = Math.Max(1, actualLines) * linesCount + 3;

        if (foundValueTextBox.ClientSize.Height <= foundValueTextBox.Height - SystemInformation.HorizontalScrollBarHeight)
        {
            foundValueTextBox.Height += SystemInformation.HorizontalScrollBarHeight + 3;
        }

        foundValueTextBox.Select(0, (value ?? string.Empty).Length);
        foundValueTextBox.SelectionBackColor = Color.FromArgb(232, 232, 232);
        foundValueTextBox.Select(0, 0);

        // Conversion only: a failed parse shows "N/A" instead of a number.
        convertedValueLabel.Text = new Verifier(currentRule, value, false).TryGetNumber(out decimal number) ? number.ToString() : "N/A";

        // Empty values pass only when the rule reads a form field value and allows empty values.
        bool allowEmp = currentRule.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue &&
            currentRule.General.DataDetermination.FormsSettings.AllowEmptyValues == true;

        // Checks the unsaved values from the controls, so the preview follows edits before
        // SaveRule runs.
        DataExtractionRuleVerifications verification = new DataExtractionRuleVerifications()
        {
            NumberVerification = CreateNumberVerification()
        };


        if (new Verifier(currentRule, currentValue, allowEmp).GetIsValid(verification, currentRule.General.DataType, out Verifier.Verifications failures))
        {
            resultLabel.Text = ResourceStrings.ValidMessage();
            resultLabel.ForeColor = Color.Green;
            // Translate uses this number; when the check fails it is reset to zero.
            convertedNumber = number;
            isValid = true;
        }
        else
        {
            resultLabel.Text = ResourceStrings.InvalidMessage() + ResourceStrings2.Lookup(-734810003) +
                Verifier.GetVerificationFailureDescription(failures) + ResourceStrings2.Lookup(-734809996);
            resultLabel.ForeColor = Color.DarkRed;
            convertedNumber = default;
            isValid = false;
        }
    }

    void OnSettingChanged(object sender, EventArgs e)
    {
        if (isLoading)
            return;

        UpdateDisplay(currentValue, currentRule);
        GetDataChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void NumberFrom_ValueChanged(object sender, EventArgs e)
    {
        OnSettingChanged(this, EventArgs.Empty);
    }

    private void NumberTo_ValueChanged(object sender, EventArgs e)
    {
        OnSettingChanged(this, EventArgs.Empty);
    }

    private void CheckBetween_CheckedChanged(object sender, EventArgs e)
    {
        // This runs before the loading check, so the boxes' enabled state follows the checkbox
        // even while AddRule sets it.
        UpdateEnabledState();
        OnSettingChanged(this, EventArgs.Empty);
    }

    void UpdateEnabledState()
    {
        numberFromUpDown.Enabled = numberToUpDown.Enabled = checkBetweenCheckBox.Checked;
    }
}
