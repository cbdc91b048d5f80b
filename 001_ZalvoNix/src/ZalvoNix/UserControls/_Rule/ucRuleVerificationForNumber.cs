/*
 * Edits the numeric-range check of a data extraction rule and shows live whether the current
 * preview text passes it. SetControlValues loads NumberVerification into the checkbox and two
 * up-down boxes, and GetControlValues writes it back. UpdatePreviewText runs Verifier on the text
 * to fill the value and status labels. Each control change reruns that check with the cached text
 * and data type and raises OnChange. GetFormattedCaption reports the _valid and _number left by
 * the last check.
 */
using ZalvoNix.Interfaces;
using PDFShared.Classes._Data;
using System;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule
{
    public partial class ucRuleVerificationForNumber : UserControl, IRuleSettingsView
    {
        // Eigenschaften

        /// <summary>
        /// Ereignishandler für Wertänderungen in den Steuerelementen
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public EventHandler OnChange { get; set; }

        // Felder

        private bool _valid = false;    // Zahl ist gültig
        /// <summary>
        /// Set from the parsed number only when the last check passed, otherwise 0.
        /// </summary>
        private decimal _number = 0;    // ermittelte Zahl
        /// <summary>
        /// Starts true, so control events are ignored until SetControlValues has run and cleared
        /// it.
        /// </summary>
        private bool _loading = true;
        /// <summary>
        /// Cached so ValueChanged can repeat the check on the same text.
        /// </summary>
        private string _previewText = "";
        private DataType _dataType = new DataType() { Type = DataType.Types.Text };

        // Konstruktoren

        public ucRuleVerificationForNumber()
        {
            InitializeComponent();
        }

        // Ereignishandler

        private void ucRuleVerification_Load(object sender, EventArgs e)
        {
            // At run time the designer's ±2,000,000,000 limits are widened only for From's minimum
            // and To's maximum. From stays capped at 2,000,000,000 and To cannot go below
            // -2,000,000,000.
            if (this.DesignMode)
                // nichts ausführen
                return;

            // maximal und minimal zulässige Werte in NUD-Controls setzen
            udNumberFrom.Minimum = Decimal.MinValue; 
            udNumberTo.Maximum = Decimal.MaxValue;

            UpdateControlEnablement();
        }
        
        public void GetControlValues(DataExtractionRule rule)
        {
            rule.Verifications.NumberVerification = GetVerificationRule();
        }

        /// <summary>
        /// Copies the values as they are; a From above To is not corrected.
        /// </summary>
        public VerificationForDataTypeNumber GetVerificationRule()
        {
            return new VerificationForDataTypeNumber()
            {
                CheckNumberIsBetween = chkNumberIsBetween.Checked,
                NumberFrom = udNumberFrom.Value,
                NumberTo = udNumberTo.Value
            };
        }

        public void SetControlValues(DataExtractionRule rule)
        {
            _loading = true;

            // CheckedChanged still updates enablement here, while ValueChanged returns early
            // because _loading is set.
            chkNumberIsBetween.Checked = rule.Verifications.NumberVerification.CheckNumberIsBetween;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // before Load the designer limits apply.
            udNumberFrom.Value = rule.Verifications.NumberVerification.NumberFrom;
            udNumberTo.Value = rule.Verifications.NumberVerification.NumberTo;

            _loading = false;
        }

        /// <summary>
        /// Accepts every setting without inspecting the rule.
        /// </summary>
        public bool IsValid(DataExtractionRule rule)
        {
            return true;
        }

        public string GetFormattedCaption(string caption)
        {
            // After a passing check on 12.5 the number is appended after the valid marker,
            // formatted with the current culture.
            if (!_valid)
                // Zahl ungültig
                return caption + " (" + GlobalStrings.Zahl + ") -> " + GlobalStrings.ungültig;
            else
                // Zahl ok
                return string.Format("{0} ({1}) -> {2} -> {3}", caption, GlobalStrings.Zahl, GlobalStrings.gültig, _number);
        }

        public void UpdatePreviewText(string previewText, DataType dataType)
        {
            _dataType = dataType;

            int rowHeight = 15;
            // The measured height of one character in the control font, rounded, replaces the
            // 15-pixel fallback.
            using (var graphics = this.CreateGraphics())
                rowHeight = Convert.ToInt32(graphics.MeasureString("A", this.Font).Height);

            _previewText = rtfPreview.Text = previewText;
            // Lines are counted after turning CRLF and LF into CR, e.g. "1\n2" gives 2 rows; empty
            // text gives one.
            int lines = (previewText ?? "").Replace("\r\n", "\r").Replace("\n", "\r").Split(new[] { "\r" }, StringSplitOptions.None).Length;
            rtfPreview.Height = Math.Max(1, lines) * rowHeight;

            // Vorschautext hervorheben
            rtfPreview.Select(0, (previewText ?? "").Length);
            rtfPreview.SelectionBackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            // Collapses the selection so only the grey background tint remains visible.
            rtfPreview.Select(0, 0);

            // Wert auslesen
            decimal number;
            // Parses with a default rule; the number shown here is the one cached if the check
            // passes.
            lblValue.Text = new Verifier(new DataExtractionRule(), previewText).TryGetNumber(out number) ? number.ToString() : "-";

            // Überprüfungsregel erstellen
            var verification = new DataExtractionRuleVerifications() { NumberVerification = GetVerificationRule() };

            // Überprüfung durchführen
            Verifier.Verifications failedVerification;
            // Checks the range built from the current controls against the cached text and data
            // type.
            bool result = new Verifier(new DataExtractionRule(), _previewText).GetIsValid(verification, _dataType, out failedVerification);
            
            // Green status and cached number on success; on failure the description goes in
            // parentheses and the cache resets.
            if (result)
            {
                // erfolgreich
                lblStatus.Text = GlobalStrings.ÜberprüfungErfolgreich;
                lblStatus.ForeColor = System.Drawing.Color.Green;

                // Zahl zwischenspeichern (für String.Format())
                _number = number;

                _valid = true;
            }
            else
            {
                // fehlgeschlagen
                lblStatus.Text = GlobalStrings.ÜberprüfungFehlgeschlagen + " (" + 
                    Verifier.GetVerificationFailureDescription(failedVerification) + ")";
                lblStatus.ForeColor = System.Drawing.Color.DarkRed;

                _number = 0;
                _valid = false;
            }
        }

        /// <summary>
        /// Re-verifies with the cached input, then notifies the owner through OnChange.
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

        private void udNumberFrom_ValueChanged(object sender, EventArgs e)
        {
            ValueChanged(this, EventArgs.Empty);
        }

        private void udNumberTo_ValueChanged(object sender, EventArgs e)
        {
            ValueChanged(this, EventArgs.Empty);
        }

        private void chkNumberIsBetween_CheckedChanged(object sender, EventArgs e)
        {
            // Enablement is updated even while _loading suppresses ValueChanged.
            UpdateControlEnablement();
            ValueChanged(this, EventArgs.Empty);
        }

        private void UpdateControlEnablement()
        {
            udNumberFrom.Enabled = udNumberTo.Enabled = chkNumberIsBetween.Checked;
        }

    }
}
