public sealed partial class DataExtractionRuleControl : System.Windows.Forms.UserControl, IDataExtractionRuleView, RuleEditorBase
{
    #region Fields

    /// <summary>
    /// Holds the text last passed to UpdateValue; the verifier and both query evaluators run
    /// against it.
    /// </summary>
    private string sourceText = string.Empty;
    /// <summary>
    /// Replaced by AddRule and by UpdateValue; starting with a new instance keeps the field
    /// non-null before either is called.
    /// </summary>
    private PDFShared.Classes._Data.DataExtractionRule rule = new PDFShared.Classes._Data.DataExtractionRule();
    /// <summary>
    /// Result of the last successful evaluation: Evaluated feeds the status line, and Value fills
    /// the text box and is truncated by Translate. UpdateValue resets both parts to empty strings
    /// on every failure.
    /// </summary>
    private (string Evaluated, string Value) queryResult = new(string.Empty, string.Empty);

    private System.EventHandler dataChangedHandler;
    /// <summary>
    /// Set to true only by the success branch of UpdateValue; Translate uses it to choose between
    /// the succeeded and failed message.
    /// </summary>
    private bool isValid;

    #endregion

    #region Constructors

    public DataExtractionRuleControl()
    {
        // Builds the layout from resources and hooks Load; it must run before any of the child
        // control fields is touched.
        InitializeComponent();
    }

    #endregion

    #region Events

    #region DataChanged

    // Changed Event.
    public System.EventHandler GetDataChangedHandler()
    {
        return dataChangedHandler;
    }

    public void SetDataChangedHandler(System.EventHandler handler)
    {
        dataChangedHandler = handler;
    }

    #endregion

    #endregion

    #region Methods

    #region Event Handlers

    private void DataExtractionRuleControl_Load(object sender, System.EventArgs e)
    {
    }

    #endregion

    #region Rule

    public void UpdateRule(PDFShared.Classes._Data.DataExtractionRule dataExtractionRule)
    {
    }

    public void SaveRule(PDFShared.Classes._Data.DataExtractionRule dataExtractionRule) => UpdateRule(dataExtractionRule);

    public void AddRule(PDFShared.Classes._Data.DataExtractionRule dataExtractionRule)
    {
        rule = dataExtractionRule;
    }

    public bool ContainsRule(PDFShared.Classes._Data.DataExtractionRule dataExtractionRule)
    {
        return true;
    }

    /// <summary>
    /// Builds a one-line result message from the outcome of the most recent UpdateValue call, so it
    /// reflects nothing until UpdateValue has run.
    /// </summary>
    public string Translate(string prefix)
    {
        var value = queryResult.Value;

        // Truncate the evaluted value for the final result message.
        if (isValid && value.Length > 20)
        {
            // A 25-character value becomes its first 20 characters plus "...", 23 characters in
            // all; a failed result never reaches this step.
            value = string.Concat(value.Substring(0, 20), "...");
        }

        // Both messages start with the prefix, ": " and the query-test-result text; only the
        // success form goes on to append the possibly shortened value.
        return isValid ? ($"{prefix}{": "}{ResourceStrings.QueryTestResult()}{ResourceStrings2.Lookup(-734828106)}{ResourceStrings.QueryTestSucceeded()}{ResourceStrings2.Lookup(-734827846)}{value}{ResourceStrings2.Lookup(-734805434)}")
            : ($"{prefix}{": "}{ResourceStrings.QueryTestResult()}{ResourceStrings2.Lookup(-734828106)}{ResourceStrings.QueryTestFailed()}");
    }

    /// <summary>
    /// Verifies the rule against the text and evaluates the query, then takes one of three outcomes
    /// (valid value, evaluator error, failed verification) to set the status label, value box, box
    /// height, queryResult and isValid.
    /// </summary>
    public void UpdateValue(string text, PDFShared.Classes._Data.DataExtractionRule dataExtractionRule)
    {
        sourceText = text;
        rule = dataExtractionRule;

        var dataType = rule.General.DataType;
        // Fallback height only; the measurement below overwrites it.
        var lineHeight = 15;

        using (var graphics = CreateGraphics())
        {
            // Measuring "Cg" gives one line's height in the control's font, covering both a
            // capital and a descender.
            lineHeight = System.Convert.ToInt32(graphics.MeasureString("Cg", Font).Height);
        }

        // Empty values are allowed only when the data comes from a form field value and that form
        // setting permits them.
        var allowEmptyValues = rule.General.DataDetermination.Source == PDFShared.Classes._Data.DataDetermination.Sources.FormFieldValue && rule.General.DataDetermination.FormsSettings.AllowEmptyValues;
        var verifications = new PDFShared.Classes._Data.DataExtractionRuleVerifications
        { QueryVerification = new PDFShared.Classes._Data.VerificationForDataTypeQuery() };
        var verification = default(PDFShared.Classes._Data.Verifier.Verifications);
        var verifier = new PDFShared.Classes._Data.Verifier(rule, sourceText, allowEmptyValues);
        // On failure, verification receives the failure kind that the final else branch describes.
        var isVerified = verifier.GetIsValid(verifications, dataType, out verification);
        var isValueValid = false;
        var errorMessage = string.Empty;
        System.Collections.Generic.List<string> queryMessages = null;

        if (isVerified)
        {
            // The Query type uses QueryDataEvaluator; every other type goes to the list evaluator,
            // the only one of the two that can fill errorMessage.
            queryResult = dataType.Type == PDFShared.Classes._Data.DataType.Types.Query ? PDFShared.Classes._Data.QueryDataEvaluator.GetQueryResult(dataType.QueryData, sourceText, out queryMessages)
                : PDFShared.Classes._Data.QueryListDataEvaluator.GetQueryResult(rule, sourceText, out queryMessages, out errorMessage);

            // Evaluation succeeded (meaning the query result was returned without runtime error).
            var allowEmptyQueryResult = dataType.Type == PDFShared.Classes._Data.DataType.Types.Query ? dataType.QueryData.AllowEmptyQueryResult : dataType.QueryListData.AllowEmptyQueryResult;
            // A non-empty errorMessage leaves isValueValid false, which sends control to the error
            // branch below.
            if (string.IsNullOrEmpty(errorMessage))
            {
                if (allowEmptyQueryResult)
                {
                    isValueValid = true;
                }
                else
                {
                    isValueValid = !string.IsNullOrEmpty(queryResult.Value);

                    if (!isValueValid)
                    {
                        // Recording this failure kind makes the last branch report an empty value
                        // rather than a leftover verifier result.
                        verification = PDFShared.Classes._Data.Verifier.Verifications.FormsValueEmpy;
                    }
                }
            }
        }

        if (isVerified && isValueValid)
        {
            // Shows the evaluated expression when there is one, otherwise a plain valid-value
            // message.
            statusLabel.Text = !string.IsNullOrEmpty(queryResult.Evaluated) ? ($"{ResourceStrings.QueryEvaluatedAs()}{" - "}{queryResult.Evaluated}")
                : ResourceStrings.QueryValueValid();
            statusLabel.ForeColor = System.Drawing.SystemColors.ControlText;

            text = queryResult.Value ?? string.Empty;
            // CRLF and lone CR are turned into LF before splitting, so each break counts once;
            // "a\r\nb\rc" gives 3 lines.
            var lineCount = (text ?? string.Empty)
                .Replace("\r\n", "\n")
                .Replace("\r", "\n")
                .Split(new[] { "\n" }, System.StringSplitOptions.None).Length;
            valueRichTextBox.Text = text;

            // For example, 3 lines at a lineHeight of 15 give a height of 48 pixels.
            valueRichTextBox.Height = (System.Math.Max(1, lineCount) * lineHeight) + 3;

            // When the client area is no taller than the box minus a scrollbar's height, the box
            // grows by that height plus 3 pixels so the lines stay visible.
            if (valueRichTextBox.ClientSize.Height <= valueRichTextBox.Height - System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight)
            {
                valueRichTextBox.Height += System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight + 3;
            }

            isValid = true;
        }
        else if (!string.IsNullOrEmpty(errorMessage))
        {
            // Clearing text as well keeps the closing selection step at zero length.
            text = valueRichTextBox.Text = string.Empty;

            valueRichTextBox.Height = lineHeight;

            if (valueRichTextBox.ClientSize.Height <= valueRichTextBox.Height - System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight)
            {
                valueRichTextBox.Height += System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight + 3;
            }

            statusLabel.Text = errorMessage;
            statusLabel.ForeColor = System.Drawing.Color.DarkRed;

            // Reset so that Translate cannot report a value from an earlier run.
            queryResult = new(string.Empty, string.Empty);

            isValid = false;
        }
        else
        {
            text = valueRichTextBox.Text = string.Empty;

            valueRichTextBox.Height = lineHeight;

            if (valueRichTextBox.ClientSize.Height <= valueRichTextBox.Height - System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight)
            {
                valueRichTextBox.Height += System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight + 3;
            }

            // The description comes from verification, which is either the verifier's result or
            // the empty-value kind set above.
            statusLabel.Text = $"{ResourceStrings.VerificationFailed()}{": "}{PDFShared.Classes._Data.Verifier.GetVerificationFailureDescription(verification)}{"."}";
            statusLabel.ForeColor = System.Drawing.Color.DarkRed;

            queryResult = new(string.Empty, string.Empty);

            isValid = false;
        }

        // Shades the whole value light grey and then collapses the selection to the start, so no
        // text remains highlighted; on the failure paths the text is empty and nothing is shaded.
        valueRichTextBox.Select(0, text.Length);
        valueRichTextBox.SelectionBackColor = System.Drawing.Color.FromArgb(232, 232, 232);
        valueRichTextBox.Select(0, 0);
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        // Child components are released only on an explicit Dispose; a call with disposing false
        // skips them.
        if (disposing && (components is not null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion
}
