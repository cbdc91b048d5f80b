/*
 * Edits a rule's list of editing tasks for the clean-up or format page and shows a two-pane
 * preview of input text and the result of applying those tasks. SetControlValues loads the task
 * list from the rule section chosen by Page, and GetControlValues writes it back to the same
 * section, so Page must be set before either is called. UpdatePreviewText stores the input, runs
 * it through an Editor and sizes the panes by line count. When the task view reports a change,
 * ValueChanged reruns the preview with the stored input and raises OnChange, except while values
 * are being loaded.
 */
using static ZalvoNix.Classes.RuleSettings;
using ZalvoNix.Interfaces;
using PDFShared.Classes._Data;
using PDFShared.Classes._Data._Editing;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Localization;
namespace ZalvoNix.UserControls._Rule
{
    public partial class ucRuleEditing : UserControl, IRuleSettingsView
    {
        /// <summary>
        /// Starts true so that task-view change events arriving before the first SetControlValues
        /// completes are ignored.
        /// </summary>
        bool _loading = true;

        [Browsable(false)]
        public Classes.RuleSettings.Pages Page { get; set; }
        [Browsable(false)]
        public EventHandler OnChange { get; set; }
        /// <summary>
        /// Last input given to UpdatePreviewText, kept so a task edit can recompute the preview
        /// without the caller supplying the text again; empty until the first call.
        /// </summary>
        string _originalText = "";

        public ucRuleEditing()
        {
            InitializeComponent();
        }

        private void ucRuleEditing_Load(object sender, EventArgs e)
        {
            vwEditingTasks.OnChange += ValueChanged;
        }

        #region IRuleSettingsView Members
        public void GetControlValues(DataExtractionRule rule)
        {
            // Any Page other than CleanUp writes to the Format section.
            if (Page == Pages.CleanUp)
            {
                rule.CleanUp.EditingTasks = vwEditingTasks.EditingTasks;
            }
            else
            {
                rule.Format.EditingTasks = vwEditingTasks.EditingTasks;
            }
        }

        public void SetControlValues(DataExtractionRule rule)
        {
            // Raised around the task-list assignment so that, if assigning raises the view's
            // change event, ValueChanged returns early instead of refreshing the preview and
            // firing OnChange.
            _loading = true;

            if (Page == Pages.CleanUp)
            {
                vwEditingTasks.EditingTasks = rule.CleanUp.EditingTasks;
                gbOriginal.Text = GlobalStrings.ExtrahierterText;
                gbCleanedUp.Text = GlobalStrings.BereinigterText;
            }
            else
            {
                vwEditingTasks.EditingTasks = rule.Format.EditingTasks;
                // On the format page the input pane is captioned as cleaned text and the output as
                // formatted text.
                gbOriginal.Text = GlobalStrings.BereinigterText;
                gbCleanedUp.Text = GlobalStrings.FormatierterText;
            }

            _loading = false;
        }

        public bool IsValid(DataExtractionRule rule)
        {
            return true;
        }

        public string GetFormattedCaption(string caption)
        {
            return caption;
        }
        #endregion

        #region Public Methods
        public void UpdatePreviewText(string originalText, out string cleanedUpText)
        {
            int height = 15;
            int lines;

            using (Graphics gfx = CreateGraphics())
            {
                // Pixel height of one text line in this control's font, used for all measured pane
                // heights below.
                height = Convert.ToInt32(gfx.MeasureString("A", this.Font).Height);
            }

            rtfOriginal.Text = _originalText = originalText;

            // Normalizes CRLF and LF to CR before counting, so "a\r\nb\nc" gives 3 lines; null or
            // empty text gives 1.
            lines = (originalText ?? "").Replace("\r\n", "\r").Replace("\n", "\r").Split(new string[] { "\r" }, StringSplitOptions.None).Length;

            // For example, 3 lines at 15 px with a 17 px scrollbar give (3 + 2) * 15 + 17 - 5 = 87
            // px.
            scPreview.Height = (Math.Max(1, lines + 2) * height) + SystemInformation.HorizontalScrollBarHeight - 5;

            rtfOriginal.Height = (Math.Max(1, lines) * height) + SystemInformation.HorizontalScrollBarHeight + 3;
            // Tints the whole text light gray, then collapses the selection to the start so no
            // highlight remains.
            rtfOriginal.Select(0, (originalText ?? "").Length);
            rtfOriginal.SelectionBackColor = Color.FromArgb(232, 232, 232);
            rtfOriginal.Select(0, 0);

            Editor editor = new Editor();
            cleanedUpText = editor.GetAdjustedString(originalText, vwEditingTasks.EditingTasks, Page == Pages.CleanUp);

            // Only the first error is shown, and primary errors take precedence over secondary
            // ones.
            if (editor.PrimaryEditingErrors.Any())
            {
                rtfCleanedUp.Text = $"{GlobalStrings.FehlerBei}: {EditingTask.GetPrimaryTaskPartsDescription(editor.PrimaryEditingErrors.First())}";
            }
            else if (editor.SecondaryEditingErrors.Any())
            {
                rtfCleanedUp.Text = $"{GlobalStrings.FehlerBei}: {EditingTask.GetFullSecondaryTaskPartsDescription(editor.SecondaryEditingErrors.First())}";
            }

            if (editor.PrimaryEditingErrors.Any() || editor.SecondaryEditingErrors.Any())
            {
                scPreview.Height = Math.Max(scPreview.Height, 30);
                // In the error case the output pane is sized by the input's line count and tinted
                // reddish.
                rtfCleanedUp.Height = Math.Max(1, lines) * height;
                rtfCleanedUp.Select(0, rtfCleanedUp.Text.Length);
                rtfCleanedUp.SelectionBackColor = Color.FromArgb(243, 232, 232);
                rtfCleanedUp.Select(0, 0);
            }
            else
            {
                // Counts result lines by splitting on CR only and sizes with a fixed 15 px per
                // line; scPreview can only grow here because of Math.Max.
                lines = (cleanedUpText ?? "").Split(new string[] { "\r" }, StringSplitOptions.None).Length;
                rtfCleanedUp.Text = cleanedUpText;
                scPreview.Height = Math.Max(scPreview.Height, (lines + 2) * 15);
                rtfCleanedUp.Height = (Math.Max(1, lines) * 15) + SystemInformation.HorizontalScrollBarHeight + 3;
                rtfCleanedUp.Select(0, (cleanedUpText ?? "").Length);
                rtfCleanedUp.SelectionBackColor = Color.FromArgb(232, 232, 232);
                rtfCleanedUp.Select(0, 0);
            }
        }
        #endregion

        #region "private events"
        private void ValueChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }

            // Reruns the preview with the stored input so the output pane matches the current
            // tasks, then notifies the host.
            UpdatePreviewText(_originalText, out string cleanedUpText);

            OnChange?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
