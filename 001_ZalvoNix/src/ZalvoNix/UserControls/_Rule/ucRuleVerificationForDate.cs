/*
 * Edits the date-range check of a data extraction rule and shows live whether the current preview
 * text passes it. SetControlValues loads the rule's DateVerification into the checkbox and the two
 * pickers, and GetControlValues writes them back. UpdatePreviewText runs Verifier on the preview
 * text to fill the value and status labels. Each picker or checkbox change reruns that check with
 * the cached text and data type, then raises OnChange. GetFormattedCaption reads the _valid and
 * _date left by the last check.
 */
using ZalvoNix.Interfaces;
using PDFShared.Classes._Data;
using System;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule
{
    public partial class ucRuleVerificationForDate : UserControl, IRuleSettingsView
    {
        // Eigenschaften

        /// <summary>
        /// Ereignishandler für Wertänderungen in den Steuerelementen
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public EventHandler OnChange { get; set; }

        // Felder

        private bool _valid = false;  // DateTime is valid
        /// <summary>
        /// Starts true, so control events neither re-verify nor raise OnChange until
        /// SetControlValues has run and cleared it.
        /// </summary>
        private bool _loading = true;
        /// <summary>
        /// Cached by UpdatePreviewText so ValueChanged can rerun the check on the same input;
        /// before the first call the check runs on an empty string typed as text.
        /// </summary>
        private string _previewText = "";
        private DataType _dataType = new DataType() { Type = DataType.Types.Text };
        /// <summary>
        /// Holds the date read in the last passing check, reset to DateTime.MinValue when a check
        /// fails.
        /// </summary>
        private DateTime _date = DateTime.MinValue;

        // Konstruktoren

        public ucRuleVerificationForDate()
        {
            InitializeComponent();
        }

        // Ereignishandler

        private void ucRuleVerification_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                // nichts ausführen
                return;

            // The pickers are enabled only while the range check is ticked.
            UpdateControlEnablement();
        }
        
        public void GetControlValues(DataExtractionRule rule)
        {
            rule.Verifications.DateVerification = GetVerificationRule();
        }

        /// <summary>
        /// .Date drops the time part, so both bounds are stored at midnight.
        /// </summary>
        public VerificationForDataTypeDate GetVerificationRule()
        {
            return new VerificationForDataTypeDate()
            {
                CheckDateIsBetween = chkDateIsBetween.Checked,
                DateFrom = dtpFrom.Value.Date,
                DateTo = dtpTo.Value.Date
            };
        }

        public void SetControlValues(DataExtractionRule rule)
        {
            _loading = true;

            // Setting Checked raises CheckedChanged, which still updates enablement, while
            // ValueChanged returns early because _loading is set.
            chkDateIsBetween.Checked = rule.Verifications.DateVerification.CheckDateIsBetween;
            // DateTimePicker.Value throws ArgumentOutOfRangeException outside its MinDate..MaxDate
            // range, so stored bounds must lie inside it.
            dtpFrom.Value = rule.Verifications.DateVerification.DateFrom;
            dtpTo.Value = rule.Verifications.DateVerification.DateTo;

            _loading = false;
        }

        /// <summary>
        /// Accepts every setting; the rule is not inspected.
        /// </summary>
        public bool IsValid(DataExtractionRule rule)
        {
            return true;
        }

        public string GetFormattedCaption(string caption)
        {
            // True only when hour, minute and second are all zero (none is negative); such a date
            // is shown short, any other with its time.
            bool hasTimeInfo =
                _date.Hour + _date.Minute + _date.Second == 0;
            string strDate = (hasTimeInfo) ? _date.ToShortDateString() : _date.ToString();
            
            if (!_valid) 
                // kein gültiger Wert ermittelt
                return caption + " (" + GlobalStrings.Datum + ") -> " + GlobalStrings.ungültig;
            else
                // gültiger Wert ermittelt
                return 
                    caption + " (" + GlobalStrings.Datum + ") -> " +
                    GlobalStrings.gültig + " -> " + strDate;
        }

        public void UpdatePreviewText(string previewText, DataType dataType)
        {
            _dataType = dataType;

            int rowHeight = 15;
            // Replaces the 15-pixel fallback with the measured height of one character in the
            // control font, rounded to an integer.
            using (var graphics = this.CreateGraphics())
                rowHeight = Convert.ToInt32(graphics.MeasureString("A", this.Font).Height);

            _previewText = rtfPreview.Text = previewText;
            // CRLF and LF become CR before splitting, e.g. "a\r\nb\nc" gives 3 parts and a box 3
            // rows tall; null or empty text gives one part.
            int lines = (previewText ?? "").Replace("\r\n", "\r").Replace("\n", "\r").Split(new[] { "\r" }, StringSplitOptions.None).Length;
            rtfPreview.Height = Math.Max(1, lines) * rowHeight;

            // Vorschautext hervorheben
            rtfPreview.Select(0, (previewText ?? "").Length);
            rtfPreview.SelectionBackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            // Collapses the selection after tinting the whole text grey, so only the background
            // tint remains visible.
            rtfPreview.Select(0, 0);

            // Wert auslesen
            DateTime date;
            // Shows the date parsed with the given data type, or "-"; this value is cached only if
            // the verification below passes.
            lblValue.Text = new Verifier(new DataExtractionRule { General = { DataType = dataType } }, previewText).TryGetDate(out date) ? date.ToString() : "-";


            // Überprüfungsregel erstellen
            var verification = new DataExtractionRuleVerifications() { DateVerification = GetVerificationRule() };

            // Überprüfung durchführen
            Verifier.Verifications failedVerification;
            bool result = new Verifier(new DataExtractionRule { General = { DataType = _dataType } }, _previewText).GetIsValid(verification, _dataType, out failedVerification);
            
            // On failure the description follows a space for DateIsInFuture and is put in
            // parentheses for any other check.
            if (result)
            {
                // erfolgreich
                lblStatus.Text = GlobalStrings.ÜberprüfungErfolgreich;
                lblStatus.ForeColor = System.Drawing.Color.Green;

                // Datum zwischenspeichern
                _date = date;

                _valid = true;
            }
            else
            {
                // fehlgeschlagen
                lblStatus.Text =
                    (failedVerification == Verifier.Verifications.DateIsInFuture) ?
                        GlobalStrings.ÜberprüfungFehlgeschlagen + " " +
                        Verifier.GetVerificationFailureDescription(failedVerification) :
                        GlobalStrings.ÜberprüfungFehlgeschlagen + " (" +
                        Verifier.GetVerificationFailureDescription(failedVerification) + ")";
                lblStatus.ForeColor = System.Drawing.Color.DarkRed;

                _date = DateTime.MinValue;
                _valid = false;
            }
        }

        /// <summary>
        /// Shared by all control handlers: re-verifies with the cached text and type, then notifies
        /// the owner.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;

            // neuen Wert auswerten
            UpdatePreviewText(_previewText, _dataType);

            // Änderung melden
            OnChange?.Invoke(this, EventArgs.Empty);
        }

        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            ValueChanged(this, EventArgs.Empty);
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            ValueChanged(this, EventArgs.Empty);
        }

        private void chkDateIsBetween_CheckedChanged(object sender, EventArgs e)
        {
            // Enablement is updated even while _loading suppresses ValueChanged.
            UpdateControlEnablement();
            ValueChanged(this, EventArgs.Empty);
        }

        private void UpdateControlEnablement()
        {
            dtpFrom.Enabled = dtpTo.Enabled = chkDateIsBetween.Checked;
        }
        
    }
}
