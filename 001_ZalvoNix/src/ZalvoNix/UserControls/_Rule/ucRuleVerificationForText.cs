/*
 * Edits the text verification settings of a data extraction rule and shows live whether a sample
 * text passes them. SetControlValues copies a rule's settings into the child editors, and
 * GetVerificationRule reads them back into a new VerificationForDataTypeText. The Load handler
 * wires every child editor to ValueChanged, which re-runs UpdatePreviewText on the stored preview
 * text and data type and then raises OnChange. UpdatePreviewText sizes and shades the preview box,
 * runs a Verifier over the text, and keeps the pass or fail result that GetFormattedCaption turns
 * into a caption.
 */
using ZalvoNix.Interfaces;
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule
{
    public partial class ucRuleVerificationForText : UserControl, IRuleSettingsView
    {
        /// <summary>
        /// Raised by ValueChanged after each edit made while not loading; hidden from the
        /// designer's property grid.
        /// </summary>
        [Browsable(false)]
        public EventHandler OnChange { get; set; }
        /// <summary>
        /// Starts true, so edits are ignored until SetControlValues has run once and cleared it.
        /// </summary>
        private bool _loading = true;
        /// <summary>
        /// _valid and _text hold the outcome of the last verification and are read only by
        /// GetFormattedCaption.
        /// </summary>
        private bool _valid = false;
        private string _previewText = "";
        /// <summary>
        /// Used until UpdatePreviewText supplies the real data type.
        /// </summary>
        private DataType _dataType = new DataType() { Type = DataType.Types.Text };
        private string _text = "";

        public ucRuleVerificationForText()
        {
            InitializeComponent();
        }

        private void ucRuleVerification_Load(object sender, EventArgs e)
        {
            // Delegate.Combine keeps any handler already attached and appends ValueChanged; with
            // the designer's null, ValueChanged becomes the only handler.
            vwVerifyNumberOfChars.OnChange = (EventHandler)Delegate.Combine(vwVerifyNumberOfChars.OnChange, new EventHandler(ValueChanged));
            vwVerifyNumberOfLines.OnChange = (EventHandler)Delegate.Combine(vwVerifyNumberOfLines.OnChange, new EventHandler(ValueChanged));
            vwTextIsEqualTo.OnChange = (EventHandler)Delegate.Combine(vwTextIsEqualTo.OnChange, new EventHandler(ValueChanged));
            vwTextIsNotEqualTo.OnChange = (EventHandler)Delegate.Combine(vwTextIsNotEqualTo.OnChange, new EventHandler(ValueChanged));
            vwTextDoesContain.OnChange = (EventHandler)Delegate.Combine(vwTextDoesContain.OnChange, new EventHandler(ValueChanged));
            vwTextDoesNotContain.OnChange = (EventHandler)Delegate.Combine(vwTextDoesNotContain.OnChange, new EventHandler(ValueChanged));
            vwTextDoesStartWith.OnChange = (EventHandler)Delegate.Combine(vwTextDoesStartWith.OnChange, new EventHandler(ValueChanged));
            vwTextDoesNotStartWith.OnChange = (EventHandler)Delegate.Combine(vwTextDoesNotStartWith.OnChange, new EventHandler(ValueChanged));
            vwTextDoesEndWith.OnChange = (EventHandler)Delegate.Combine(vwTextDoesEndWith.OnChange, new EventHandler(ValueChanged));
            vwTextDoesNotEndWith.OnChange = (EventHandler)Delegate.Combine(vwTextDoesNotEndWith.OnChange, new EventHandler(ValueChanged));
            tbTextDoesMatchRegex.TextChanged += new EventHandler(ValueChanged);
            tbTextDoesNotMatchRegex.TextChanged += new EventHandler(ValueChanged);
            // The character list exposes its handler only through a getter and setter pair, so the
            // combine is done by hand.
            vwVerifyCharacters.SetChangedHandler((EventHandler)Delegate.Combine(vwVerifyCharacters.GetChangedHandler(), new EventHandler(ValueChanged)));
        }

        public void GetControlValues(DataExtractionRule rule)
        {
            // Replaces the rule's whole text verification with a fresh object built from the
            // editors.
            rule.Verifications.TextVerification = GetVerificationRule();
        }

        public VerificationForDataTypeText GetVerificationRule()
        {
            // The regex entries use nested object initializers, which set Text on the objects the
            // new instance already holds instead of assigning new ones, so those properties must
            // be non-null after construction.
            return new VerificationForDataTypeText()
            {
                NumberOfChars = vwVerifyNumberOfChars.NumberVerification,
                NumberOfLines = vwVerifyNumberOfLines.NumberVerification,
                TextIsEqualTo = vwTextIsEqualTo.TextVerification,
                TextIsNotEqualTo = vwTextIsNotEqualTo.TextVerification,
                TextDoesContain = vwTextDoesContain.TextVerification,
                TextDoesNotContain = vwTextDoesNotContain.TextVerification,
                TextDoesStartWith = vwTextDoesStartWith.TextVerification,
                TextDoesNotStartWith = vwTextDoesNotStartWith.TextVerification,
                TextDoesEndWith = vwTextDoesEndWith.TextVerification,
                TextDoesNotEndWith = vwTextDoesNotEndWith.TextVerification,
                TextDoesMatchRegex =
                {
                    Text = tbTextDoesMatchRegex.Text
                },
                TextDoesNotMatchRegex =
                {
                    Text = tbTextDoesNotMatchRegex.Text
                },
                CharacterVerifications = vwVerifyCharacters.CharacterVerifications
            };
        }

        public void SetControlValues(DataExtractionRule rule)
        {
            // While raised, the regex boxes' TextChanged and the editors' callbacks return early,
            // so loading neither re-verifies part-way nor raises OnChange.
            _loading = true;
            vwVerifyNumberOfChars.NumberVerification = rule.Verifications.TextVerification.NumberOfChars;
            vwVerifyNumberOfLines.NumberVerification = rule.Verifications.TextVerification.NumberOfLines;
            vwTextIsEqualTo.TextVerification = rule.Verifications.TextVerification.TextIsEqualTo;
            vwTextIsNotEqualTo.TextVerification = rule.Verifications.TextVerification.TextIsNotEqualTo;
            vwTextDoesContain.TextVerification = rule.Verifications.TextVerification.TextDoesContain;
            vwTextDoesNotContain.TextVerification = rule.Verifications.TextVerification.TextDoesNotContain;
            vwTextDoesStartWith.TextVerification = rule.Verifications.TextVerification.TextDoesStartWith;
            vwTextDoesNotStartWith.TextVerification = rule.Verifications.TextVerification.TextDoesNotStartWith;
            vwTextDoesEndWith.TextVerification = rule.Verifications.TextVerification.TextDoesEndWith;
            vwTextDoesNotEndWith.TextVerification = rule.Verifications.TextVerification.TextDoesNotEndWith;
            tbTextDoesMatchRegex.Text = rule.Verifications.TextVerification.TextDoesMatchRegex.Text;
            tbTextDoesNotMatchRegex.Text = rule.Verifications.TextVerification.TextDoesNotMatchRegex.Text;
            vwVerifyCharacters.CharacterVerifications = rule.Verifications.TextVerification.CharacterVerifications;
            _loading = false;
        }

        public bool IsValid(DataExtractionRule rule)
        {
            return true;
        }


        /// <summary>
        /// Only a valid result shows the text, cut to 20 characters plus "...". For example,
        /// "ABCDEFGHIJKLMNOPQRSTUVWXYZ" (26 characters) appears as "ABCDEFGHIJKLMNOPQRST...".
        /// </summary>
        public string GetFormattedCaption(string caption)
        {
            string s = _text;
            if (_valid && s.Length > 20)
                s = s.Substring(0, 20) + "...";

            return
                !_valid ?
                    caption + " (" + GlobalStrings.Text + ") -> " +
                    GlobalStrings.ungültig :
                    caption + " (" + GlobalStrings.Text + ") -> " +
                    GlobalStrings.gültig + " -> \"" +
                    s + "\"";
        }

        public void UpdatePreviewText(string previewText, DataType dataType)
        {
            _dataType = dataType;
            // 15 is a fallback; the measured height of "A" in the control's font replaces it.
            int iLineHeight = 15;
            using (Graphics g = CreateGraphics())
                iLineHeight = Convert.ToInt32(g.MeasureString("A", Font).Height);

            _previewText = rtfPreview.Text = previewText;
            // CRLF and lone LF are turned into CR before splitting, so "a\r\nb\nc" becomes
            // "a\rb\rc" and counts 3 lines, giving a height of 3 line heights. Null or empty text
            // splits into one element, so the box keeps one line.
            int newHeight = ((previewText ?? "").Replace("\r\n", "\r").Replace("\n", "\r").Split(new string[] { "\r" }, StringSplitOptions.None)).Length;
            rtfPreview.Height = Math.Max(1, newHeight) * iLineHeight;
            //overwrite text highlighting
            rtfPreview.Select(0, (previewText ?? "").Length);
            // Shades the whole text grey, then collapses the selection to the start so nothing
            // stays selected.
            rtfPreview.SelectionBackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            rtfPreview.Select(0, 0);

            // Verifies against an empty DataExtractionRule using only the editors' current
            // settings, so the result reflects unsaved edits.
            DataExtractionRuleVerifications verifications = new DataExtractionRuleVerifications() { TextVerification = GetVerificationRule() };
            if (new Verifier(new DataExtractionRule(), this._previewText).GetIsValid(verifications, this._dataType, out Verifier.Verifications failureState))
            {
                // On success the text, with null stored as empty, is kept so the caption can show
                // it.
                this.lblStatus.Text = GlobalStrings.ÜberprüfungErfolgreich;
                this.lblStatus.ForeColor = System.Drawing.Color.Green;
                _text = previewText ?? "";
                _valid = true;
                return;
            }
            // The failure state from GetIsValid is turned into a readable reason that is appended
            // to the status.
            this.lblStatus.Text = GlobalStrings.ÜberprüfungFehlgeschlagen + " (" + Verifier.GetVerificationFailureDescription(failureState) + ")";
            this.lblStatus.ForeColor = System.Drawing.Color.DarkRed;
            _text = "";
            _valid = false;
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            // The last preview is re-verified with the new settings before listeners are told, so
            // a listener calling GetFormattedCaption sees the updated outcome.
            UpdatePreviewText(_previewText, _dataType);

            OnChange?.Invoke(this, EventArgs.Empty);
        }
    }
}
