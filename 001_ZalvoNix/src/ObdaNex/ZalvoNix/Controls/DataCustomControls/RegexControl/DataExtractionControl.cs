/*
 * Lets the user type a regular expression and previews what it extracts from an example file.
 * WireControls subscribes to the chooser panel's text-found and result-found events and to the
 * input control's regex-changed event. A regex edit goes through UpdatePreview to the chooser's
 * ApplyRule and then out to the owner's regex handler. Chooser results either go to the read-only
 * preview box or are passed on through the preview handler. Regex edits are ignored until AddRule
 * has applied a rule with a non-blank example path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

namespace ObdaNex.ZalvoNix.Controls.DataCustomControls.RegexControl
{
    public sealed partial class DataExtractionControl : UserControl, IDataCustomControl, RuleEditorBase
    {
        private EventHandler _dataChangedHandler;

        private EventHandler<StringEventArgs> _previewTextHandler;

        private EventHandler<StringEventArgs> _regexTextChangedHandler;

        /// <summary>
        /// Only AddRule clears this, and only when an example path is present; while it is true,
        /// regex edits reach neither the chooser nor the owner.
        /// </summary>
        private bool _firstPreviewUpdate = true;

        /// <summary>
        /// AddRule, ShowSelectedExample and SetRule replace this with the caller's own instance.
        /// </summary>
        private DataExtractionRule _dataExtractionRule = new DataExtractionRule();

        public DataExtractionControl()
        {
            InitializeComponent();
        }

        public EventHandler GetDataChangedHandler()
        {
            return _dataChangedHandler;
        }

        public void SetDataChangedHandler(EventHandler handler)
        {
            _dataChangedHandler = handler;
        }

        public EventHandler<StringEventArgs> GetPreviewTextHandler()
        {
            return _previewTextHandler;
        }

        public void SetPreviewTextHandler(EventHandler<StringEventArgs> handler)
        {
            _previewTextHandler = handler;
        }

        public EventHandler<StringEventArgs> GetRegexTextChangedHandler()
        {
            return _regexTextChangedHandler;
        }

        public void SetRegexTextChangedHandler(EventHandler<StringEventArgs> handler)
        {
            _regexTextChangedHandler = handler;
        }

        #region User Actions

        private void DataExtractionControl_Load(object sender, EventArgs e)
        {
            // The designer also raises Load, so the resource example text is applied only at run
            // time.
            if (DesignMode)
                return;
            
            _regexControl.SetExampleText(ResourceStrings.GetRegexExampleText());
        }

        public void WireControls(List<string> emblems)
        {
            // Adding to the existing delegate keeps earlier subscribers; calling WireControls
            // twice would run these handlers twice per event.
            _regexControlChooser.SetTextFoundHandler(_regexControlChooser.GetTextFoundHandler() + OnChooserTextFound);

            _regexControlChooser.SetResultFoundHandler(_regexControlChooser.GetResultFoundHandler() + OnChooserResultFound);

            _regexControl.SetEmblems(emblems);
            _regexControl.SetRegexTextChangedHandler(_regexControl.GetRegexTextChangedHandler() + OnRegexTextChanged);
        }

        #endregion

        #region Preview

        private void UpdatePreview(string regex)
        {
            if (_firstPreviewUpdate)
                return;
            
            _regexControlChooser.ApplyRule(_dataExtractionRule, regex);
            
            // The owner is told about the new regex only after the chooser has received it.
            GetRegexTextChangedHandler()?.Invoke(this, new StringEventArgs() {Text = regex});
        }

        private void ShowPreviewText(string uri, string text)
        {
            // With no example path, a resource default name labels the preview.
            if (string.IsNullOrEmpty(uri))
                uri = ResourceStrings.GetDefaultSourceName();
            
            string message = uri + " contains text:" + "\n\n" + text;
            _previewBox.Text = message;
            // Selecting everything, shading it light gray, then collapsing the selection to the
            // start leaves the shading without a visible highlight.
            _previewBox.Select(0, message.Length);
            _previewBox.SelectionBackColor = Color.FromArgb(232, 232, 232);
            _previewBox.Select(0, 0);
        }

        private void OnChooserTextFound(object sender, PdfPreviewPanel.TextEventArgs e)
        {
            // Found text is only relayed to the owner, not shown in the preview box.
            GetPreviewTextHandler()?.Invoke(this, new StringEventArgs() {Text = e.GetText()});
        }

        private void OnChooserResultFound(object sender, PdfPreviewPanel.ResultEventArgs e)
        {
            // The result's context is labelled with the input control's current example path.
            ShowPreviewText(_regexControl.GetExampleFilePath(), e.GetContext());
        }

        private void OnRegexTextChanged(object sender, StringEventArgs e)
        {
            UpdatePreview(e.Text);
        }

        #endregion

        public void UpdateRule(DataExtractionRule dataExtractionRule)
        {
            // Only the two regex date/time types copy the example path into the rule; other types
            // leave the rule unchanged.
            if (dataExtractionRule.General.DataType.Type == DataType.Types.SpecialDateTimeRegEx ||
                dataExtractionRule.General.DataType.Type == DataType.Types.TimeSpanRegEx)
                dataExtractionRule.DeterminationByKeyword.ExampleFilePath = _regexControl.GetExampleFilePath();
        }


        public void SaveRule(DataExtractionRule dataExtractionRule) => UpdateRule(dataExtractionRule);

        public void AddRule(DataExtractionRule dataExtractionRule)
        {
            _dataExtractionRule = dataExtractionRule;

            // A whitespace-only path counts as absent: the rule is still stored, but no preview
            // runs and regex edits stay ignored.
            if (!string.IsNullOrWhiteSpace(_regexControl.GetExampleFilePath()))
            {
                _regexControlChooser.ApplyRule(_dataExtractionRule, _regexControl.GetExampleFilePath());
                _firstPreviewUpdate = false;
            }
                
        }

        public bool ContainsRule(DataExtractionRule dataExtractionRule)
        {
            // Every rule is reported as contained, whatever the argument.
            return true;
        }

        public string Translate(string targetText)
        {
            // Text is returned unchanged.
            return targetText;
        }

        public void ShowSelectedExample(DataExtractionRule dataExtractionRule)
        {
            _dataExtractionRule = dataExtractionRule;
            // Uses the rule's selected example file rather than the input control's path, and
            // leaves the first-update flag as it is.
            _regexControlChooser.ApplyRule(_dataExtractionRule, _dataExtractionRule.General.DataType.SelectedExampleFile);
        }

        public void SetRule(DataExtractionRule dataExtractionRule)
        {
            // Stores the rule without refreshing the preview.
            _dataExtractionRule = dataExtractionRule;
        }

        public void SetExamplePath(string text)
        {
            // Nothing is refreshed here; AddRule and UpdateRule read this path later.
            _regexControl.SetExampleFilePath(text);
        }
    }
}
