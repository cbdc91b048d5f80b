/*
 * Runs a data extraction rule's query or query-list evaluation against an input string and shows
 * the result in a read-only rich text box with a status line below it. ShowValue is the entry
 * point: it checks the input with Verifier, evaluates the query, and then either displays the
 * value in a box sized to its line count or clears the box and shows a dark red failure message.
 * Translate reads the hasValue flag and cached queryResult that the last ShowValue call left
 * behind, so its summary matches the most recent display. Add and SetChanged store state handed in
 * through the rule store interface, Update does nothing, and Contains reports true for any rule.
 */
using System.ComponentModel;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed partial class RuleValueControl : UserControl, IExtractionRuleStore {
    private EventHandler changedHandler;
    /// <summary>
    /// Set to true only when both verification and evaluation succeed in ShowValue; Translate uses
    /// it to choose which summary to build.
    /// </summary>
    private bool hasValue;

    private string inputData = string.Empty;
    private DataExtractionRule extractionRule = new();
    /// <summary>
    /// Holds the details and value of the last successful evaluation, and is reset to a pair of
    /// empty strings on every failure.
    /// </summary>
    private (string Details, string ValueData) queryResult = (string.Empty, string.Empty);

    public RuleValueControl() {
        InitializeComponent();
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler ChangedHandler {
        get => changedHandler; set => changedHandler = value;
    }

    public EventHandler GetChanged() => ChangedHandler;

    public void SetChanged(EventHandler value) => ChangedHandler = value;

    private void RuleValueControl_Load(object sender, EventArgs e) {
        if (DesignMode)
            return;
    }

    public void Update(DataExtractionRule rule) { }

    public void Add(DataExtractionRule rule) => extractionRule = rule;

    public bool Contains(DataExtractionRule rule) => true;

    /// <summary>
    /// Builds a one-line summary for name and shortens long values, so a 25-character value shows
    /// its first 20 characters followed by "...".
    /// </summary>
    public string Translate(string name) {
        string ValueDataViewTest = queryResult.ValueData;
        if (hasValue && ValueDataViewTest.Length > 20)
            ValueDataViewTest = ValueDataViewTest[..20] + "...";

        switch (hasValue) {
            case true:
                return $"{name} = {LocalizedStrings.QueryText()} instances, {LocalizedStrings.LocalizedText65()} ({ValueDataViewTest})";
            case false:
            default:
                return $"{name} = {LocalizedStrings.QueryText()} instances, {LocalizedStrings.NotEnumeratedText()}";
        }
    }

    public void ShowValue(string value, DataExtractionRule rule) {
        inputData = value;
        extractionRule = rule;

        DataType DataTypeTest = extractionRule.General.DataType;

        // The 15 is only a fallback; it is replaced by the measured height of one line of text in
        // the control's font, which sets the box height per line below.
        int TextBoxHeight = 15;
        using (Graphics EntryControlTest = CreateGraphics())
            TextBoxHeight = Convert.ToInt32(EntryControlTest.MeasureString("Measure height", Font).Height);

        // The verifier accepts empty values only when the data comes from a form field value and
        // that form setting allows empty values.
        bool AllowEmptyValues =
            extractionRule.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue
            && extractionRule.General.DataDetermination.FormsSettings.AllowEmptyValues;
        DataExtractionRuleVerifications DataExtractionRuleVerificationsTest = new() {
            QueryVerification = new VerificationForDataTypeQuery()
        };
        bool IsValidTest = new Verifier(extractionRule, inputData, AllowEmptyValues).GetIsValid(DataExtractionRuleVerificationsTest, DataTypeTest, out Verifier.Verifications LatestVerificationTest);
        // Even when the verifier passes, empty or whitespace input is rejected unless DataReader
        // allows empty input for this rule, and the empty-data code is used.
        if (IsValidTest && string.IsNullOrWhiteSpace(inputData) && !DataReader.IsAllowEmptyInputForQuery(extractionRule)) {
            IsValidTest = false;
            LatestVerificationTest = Verifier.Verifications.UnableToVerifyReadingDataWithQueryEmptyData;
        }
        bool GetQueryResultTest = false;
        string ErrorMessageGetQueryResult = string.Empty;
        switch (IsValidTest) {
            case true:
                // The plain Query type uses QueryDataEvaluator; every other type goes to the list
                // evaluator, which is the only path that can set an error message.
                queryResult =
                    DataTypeTest.Type == DataType.Types.Query
                    ? QueryDataEvaluator.GetQueryResult(DataTypeTest.QueryData, inputData, out List<string> _)
                    : QueryListDataEvaluator.GetQueryResult(extractionRule, inputData, out List<string> _, out ErrorMessageGetQueryResult);

                bool AllowEmptyQueryResultTest = DataTypeTest.Type == DataType.Types.Query ? DataTypeTest.QueryData.AllowEmptyQueryResult : DataTypeTest.QueryListData.AllowEmptyQueryResult;
                // When the evaluator reports an error, GetQueryResultTest stays false, so the
                // failure branch below shows that message instead of a verification description.
                if (string.IsNullOrEmpty(ErrorMessageGetQueryResult))
                    if (AllowEmptyQueryResultTest) {
                        GetQueryResultTest = true;
                    } else {
                        // If empty results are not allowed, an empty value counts as a failure and
                        // is reported with the empty-data code.
                        GetQueryResultTest = !string.IsNullOrEmpty(queryResult.ValueData);
                        if (!GetQueryResultTest)
                            LatestVerificationTest = Verifier.Verifications.UnableToVerifyReadingDataWithQueryEmptyData;
                    }
                break;
            case false:
                break;
        }
        switch (IsValidTest & GetQueryResultTest) {
            case true:
                labelStatus.Text = !string.IsNullOrEmpty(queryResult.Details) ? $"{LocalizedStrings.QueryResultFromText()} ({queryResult.Details}" : LocalizedStrings.QueryResultText();
                labelStatus.ForeColor = SystemColors.ControlText;
                value = queryResult.ValueData;
                // Counts lines after turning CRLF and CR into LF, so "a\r\nb\rc" gives 3 and a
                // height of 3 * TextBoxHeight + 3; a null value counts as one line.
                int HeightIncrement =
                    (value ?? string.Empty)
                    .Replace("\r\n", "\n").Replace("\r", "\n")
                    .Split(["\n"], StringSplitOptions.None).Length;
                richTextBoxValue.Text = value;
                richTextBoxValue.Height = ((Math.Max(1, HeightIncrement) * TextBoxHeight) + 3);
                // If the client area is not taller than the height minus a scroll bar, the scroll
                // bar height plus 3 is added so a horizontal scroll bar does not cover the text;
                // the discard only forces the conditional to run.
                _ = richTextBoxValue.ClientSize.Height > richTextBoxValue.Height - SystemInformation.HorizontalScrollBarHeight
                    ? richTextBoxValue.Height
                    : richTextBoxValue.Height += SystemInformation.HorizontalScrollBarHeight + 3;

                hasValue = true;
                break;
            case false:
                // An evaluator error is shown as it was returned; otherwise the status is built
                // from the verification code, with a note added when the rule allows empty
                // results.
                if (!string.IsNullOrEmpty(ErrorMessageGetQueryResult)) {
                    richTextBoxValue.Text = value = string.Empty;
                    richTextBoxValue.Height = TextBoxHeight;
                    _ = richTextBoxValue.ClientSize.Height > richTextBoxValue.Height - SystemInformation.HorizontalScrollBarHeight
                        ? richTextBoxValue.Height
                        : richTextBoxValue.Height += SystemInformation.HorizontalScrollBarHeight + 3;

                    labelStatus.Text = ErrorMessageGetQueryResult;
                    labelStatus.ForeColor = Color.DarkRed;

                    queryResult = (string.Empty, string.Empty);
                    hasValue = false;
                } else {
                    richTextBoxValue.Text = value = string.Empty;
                    richTextBoxValue.Height = TextBoxHeight;
                    _ = richTextBoxValue.ClientSize.Height > richTextBoxValue.Height - SystemInformation.HorizontalScrollBarHeight
                        ? richTextBoxValue.Height
                        : richTextBoxValue.Height += SystemInformation.HorizontalScrollBarHeight + 3;
                    labelStatus.Text = $"{LocalizedStrings.QueryFailedText()} ({Verifier.GetVerificationFailureDescription(LatestVerificationTest)})";
                    if (extractionRule.General.AllowEmptyResult)
                        labelStatus.Text += $" {LocalizedStrings.EmptyResultAllowedText()}";
                    labelStatus.ForeColor = Color.DarkRed;

                    queryResult = (string.Empty, string.Empty);
                    hasValue = false;
                }
                break;
        }
        // Shades the whole text light grey and then collapses the selection so no text appears
        // selected; on failure value is empty, so nothing is shaded.
        richTextBoxValue.Select(0, value.Length);
        richTextBoxValue.SelectionBackColor = Color.FromArgb(232, 232, 232);

        richTextBoxValue.Select(0, 0);
    }
}
