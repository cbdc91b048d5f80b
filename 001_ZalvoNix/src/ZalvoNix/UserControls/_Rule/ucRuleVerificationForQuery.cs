/*
 * Shows how a query-type data type evaluates against a preview text: the text is verified, then
 * the query is evaluated to a matched search term and a result text shown in a status label and a
 * preview box. UpdatePreviewText stores the outcome in _valid and _queryResult, which
 * GetFormattedCaption reads, so the caption reflects the latest preview call. GetControlValues
 * writes nothing and IsValid returns true; SetControlValues only records the rule's data type,
 * which the next UpdatePreviewText replaces with its own argument.
 */
using ZalvoNix.Interfaces;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalvoNix.Localization;
namespace ZalvoNix.UserControls._Rule
{
    public partial class ucRuleVerificationForQuery : UserControl, IRuleSettingsView
    {
        /// <summary>
        /// False until a preview call passes verification.
        /// </summary>
        bool _valid = false;

        [Browsable(false)]
        public EventHandler OnChange { get; set; }
        private string _previewText = "";
        private DataType _dataType = new DataType() { Type = DataType.Types.Query };
        /// <summary>
        /// Item1 is the matched search term shown in the status label; Item2 is the result text
        /// shown in the preview and caption; both are reset to empty when verification fails.
        /// </summary>
        private (string, string) _queryResult = ("", "");

        public ucRuleVerificationForQuery()
        {
            InitializeComponent();
        }

        private void ucRuleVerification_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;
        }

        #region IRuleSettingsView Members
        public void GetControlValues(DataExtractionRule rule)
        {

        }

        public void SetControlValues(DataExtractionRule rule)
        {
            _dataType = rule.General.DataType;
        }

        public bool IsValid(DataExtractionRule rule)
        {
            return true;
        }

        public string GetFormattedCaption(string caption)
        {
            // A valid result longer than 20 characters is cut to its first 20 plus "...", so a
            // 25-character result shows 23 characters; one of exactly 20 stays whole.
            string shortResult = _queryResult.Item2;
            if (_valid && shortResult.Length > 20)
            {
                shortResult = shortResult.Substring(0, 20) + "...";
            }

            if (!_valid)
            {
                return caption + " (" + GlobalStrings.Abfrage + ") -> " + GlobalStrings.ungültig;
            }
            else
            {
                return caption + " (" + GlobalStrings.Abfrage + ") -> " + GlobalStrings.gültig +  " -> \"" + shortResult + "\"";
            }
        }
        #endregion

        public void UpdatePreviewText(string previewText, DataType dataType)
        {
            _dataType = dataType;

            int height = 15;
            List<string> errors;
            // Only the query verification is set, so GetIsValid checks just that one.
            DataExtractionRuleVerifications verifications = new DataExtractionRuleVerifications()
            {
                QueryVerification = new VerificationForDataTypeQuery()
            };

            using (Graphics gfx = CreateGraphics())
            {
                height = Convert.ToInt32(gfx.MeasureString("A", this.Font).Height);
            }

            _previewText = previewText;

            errors = new List<string>();
            // The verifier gets a fresh empty rule, so only the preview text and data type decide
            // the result.
            Verifier verifier = new Verifier(new DataExtractionRule(), _previewText);
            if (verifier.GetIsValid(verifications, _dataType, out Verifier.Verifications failedVerification))
            {
                // Type Query goes through QueryDataEvaluator with its QueryData; any other type
                // goes through QueryListDataEvaluator using a temporary rule that carries only
                // this data type.
                _queryResult = _dataType.Type == DataType.Types.Query ? QueryDataEvaluator.GetQueryResult(_dataType.QueryData, _previewText, out errors) : 
                    QueryListDataEvaluator.GetQueryResult(new DataExtractionRule { General = { DataType = _dataType } }, _previewText, out errors, out _);

                // An empty Item1 means no search term was found in the text.
                if (string.IsNullOrEmpty(_queryResult.Item1))
                    lblStatus.Text = GlobalStrings.SuchbegriffNichtEnthalten;
                else
                    lblStatus.Text = GlobalStrings.EnthaltenerSuchbegriff + ": " + _queryResult.Item1;

                lblStatus.ForeColor = SystemColors.ControlText;

                // previewText is reused for the result so the shared tinting code at the end
                // covers the displayed text.
                previewText = _queryResult.Item2;
                int lines = (previewText ?? "").Replace("\r\n", "\r").Replace("\n", "\r").Split(new string[] { "\r" }, StringSplitOptions.None).Length;

                rtfPreview.Text = previewText;
                rtfPreview.Height = Math.Max(1, lines) * height;
                _valid = true;
            }
            else
            {
                // On failure the preview is emptied to one line's height and the status shows the
                // failure reason in dark red.
                rtfPreview.Text = previewText = "";
                rtfPreview.Height = height;
                lblStatus.Text = GlobalStrings.ÜberprüfungFehlgeschlagen + " (" + 
                    Verifier.GetVerificationFailureDescription(failedVerification) + ")";
                lblStatus.ForeColor = System.Drawing.Color.DarkRed;
                _queryResult = ("", "");

                _valid = false;
            }

            // Tints all displayed text light gray, then collapses the selection; after a failure
            // the text is empty, so nothing is tinted.
            rtfPreview.Select(0, previewText.Length);
            rtfPreview.SelectionBackColor = Color.FromArgb(232, 232, 232);
            rtfPreview.Select(0, 0);
        }
    }
}
