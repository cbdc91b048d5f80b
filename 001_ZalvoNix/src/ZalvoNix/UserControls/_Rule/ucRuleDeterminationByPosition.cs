/*
 * Edits a rule's by-position settings by tying an example-file picker and a page-determination
 * editor to a PDF area selector, whose determination is kept in step with both. Initialize wires
 * the child events and SetControlValues loads a rule, then clears _loading. From then on each
 * child change is copied into vwPDFSelector.Determination, the selector is redrawn with the
 * current data type, and OnChange is raised. GetControlValues writes the example path and page
 * determination back to the rule, and the area only if the selector was edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using static PDFShared.Classes._Data.DataDetermination;
using System.Drawing;
using static PDFShared.Classes._Data.DataType;
using ZalvoNix.Interfaces;
using ZalvoNix.Properties;
using PDFShared.Classes._Data;
using ZalvoNix.UserControls._Rule._Determination;
using ZalvoNix.Classes;

namespace ZalvoNix.UserControls._Rule
{
    public partial class ucRuleDeterminationByPosition : UserControl, IRuleSettingsView
    {
        #region Fields (2)
        /// <summary>
        /// Data type last taken from the rule or from ForceUpdatePreviewText; it is passed to every
        /// UpdateSelector call.
        /// </summary>
        private DataType.Types _dataType;
        /// <summary>
        /// Stays true until SetControlValues has loaded a rule. Until then the change handlers skip
        /// their work and never raise OnChange.
        /// </summary>
        private bool _loading = true;

        #endregion Fields

        #region Constructors (1)

        public ucRuleDeterminationByPosition()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Properties (3)

        [Browsable(false)]
        public PasswordManager PasswordManager { get; set; }

        [Browsable(false)]
        public EventHandler OnChange { get; set; }

        [Browsable(false)]
        public EventHandler<StringEventArgs> OnPreviewTextChanged { get; set; }

        #endregion Properties

        #region Methods (12)

        /// <summary>
        /// Icon and text follow the check state even while loading. Only after loading does the
        /// toggle switch selector editing and redraw it.
        /// </summary>
        private void chkEditing_CheckedChanged(object sender, EventArgs e)
        {
            chkEditing.Image = chkEditing.Checked ? Resources.security_lock : Resources.security_unlock;
            chkEditing.Text = chkEditing.Checked ? GlobalStrings.PositionFixieren : GlobalStrings.PositionÄndern;
            if (_loading) return;

            vwPDFSelector.AllowEditing = chkEditing.Checked;
            vwPDFSelector.UpdateSelector(_dataType);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Unlike the change handlers, this redraws even while _loading is still true.
        /// </summary>
        public void ForceUpdatePreviewText(DataType.Types dataType)
        {
            _dataType = dataType;
            vwPDFSelector.UpdateSelector(_dataType);
        }

        public string GetFormattedCaption(string caption)
        {
            return caption;
        }

        /// <summary>
        /// The area is copied only when the user edited it in the selector; otherwise the rule
        /// keeps its stored area.
        /// </summary>
        public void GetControlValues(DataExtractionRule rule)
        {
            rule.DeterminationByPosition.ExampleFilePath = vwExampleFileSelection.SelectedExampleFile;
            rule.DeterminationByPosition.PageDetermination = vwPageDetermination.Determination;
            if (vwPDFSelector.HasEdited)
                rule.DeterminationByPosition.AreaDetermination = vwPDFSelector.Determination.AreaDetermination;
        }

        /// <summary>
        /// Handlers are added with +=, so each further call attaches them again and each event then
        /// runs its handler more than once.
        /// </summary>
        public void Initialize(List<string> exampleFiles)
        {
            vwPageDetermination.MoveOccurenceInfoToRight();
            vwPageDetermination.TextDetermination = TextDeterminations.Position;

            vwPDFSelector.OnTextChanged += (_, ea) => UpdatePreviewText(ea.Text);
            vwPageDetermination.OnChange += (_, __) => PageDeterminationChanged();
            vwExampleFileSelection.ExampleFiles = exampleFiles;
            vwExampleFileSelection.OnSelectedExampleFileChanged += (se, ea) => OnSelectedExampleFileChanged(ea.Text);
        }

        /// <summary>
        /// Accepts every rule; no setting here is checked.
        /// </summary>
        public bool IsValid(DataExtractionRule rule)
        {
            return true;
        }

        /// <summary>
        /// Moves the chosen file into the selector's determination so the preview redraws from that
        /// PDF.
        /// </summary>
        private void OnSelectedExampleFileChanged(string path)
        {
            if (_loading) return;

            vwPDFSelector.Determination.ExampleFilePath = path;
            vwPDFSelector.UpdateSelector(_dataType);

            OnChange?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copies the edited page rule into the selector so the preview shows the newly chosen
        /// page.
        /// </summary>
        private void PageDeterminationChanged()
        {
            if (_loading) return;

            vwPDFSelector.Determination.PageDetermination = vwPageDetermination.Determination;
            vwPDFSelector.UpdateSelector(_dataType);

            OnChange?.Invoke(this, EventArgs.Empty);
        }

        public void SetControlValues(DataExtractionRule rule)
        {
            vwPageDetermination.Determination = rule.DeterminationByPosition.PageDetermination;
            vwPDFSelector.Determination = rule.DeterminationByPosition;
            // The example path comes from the file picker, not from the rule, so the preview uses
            // whichever example file is currently selected.
            vwPDFSelector.Determination.ExampleFilePath = vwExampleFileSelection.SelectedExampleFile;
            vwPDFSelector.Determination.PasswordManager = PasswordManager;
            vwPDFSelector.AllowEditing = false;
            // CheckedChanged fires only if the box was checked. On a first load _loading is true,
            // so only icon and text change; on a later load it also redraws the selector.
            chkEditing.Checked = false;
            _dataType = rule.General.DataType.Type;

            // With a blank example path the selector is not redrawn.
            if (!string.IsNullOrWhiteSpace(vwPDFSelector.Determination.ExampleFilePath))
            {
                vwPDFSelector.UpdateSelector(_dataType);
            }
            // Cleared last, so events raised by the steps above do not reach OnChange.
            _loading = false;
        }

        private void ucRuleDeterminationByPosition_Load(object sender, EventArgs e)
        {
            // The localized label is set only at run time, not in the designer.
            if (DesignMode)
                return;

            vwExampleFileSelection.LabelText = GlobalStrings.BeispieldateiFürVorschau;
        }

        private void UpdatePreviewText(string previewText)
        {
            // The preview text is forwarded before anything else, even while loading.
            OnPreviewTextChanged?.Invoke(this, new StringEventArgs { Text = previewText });

            if (vwPDFSelector.HasValidPageDetermination)
            {
                // Selecting everything, tinting it and then selecting 0,0 leaves the tint as a
                // background with no visible selection. Valid text gets grey 232,232,232; the
                // invalid-page message gets the reddish 243,232,232.
                rtfPreview.Text = previewText;
                rtfPreview.Select(0, previewText.Length);
                rtfPreview.SelectionBackColor = Color.FromArgb(232, 232, 232);
                rtfPreview.Select(0, 0);
            }
            else
            {
                rtfPreview.Text = GlobalStrings.KeineGültigeSeite;
                rtfPreview.Select(0, rtfPreview.Text.Length);
                rtfPreview.SelectionBackColor = Color.FromArgb(243, 232, 232);
                rtfPreview.Select(0, 0);
            }

            // OnChange is held back during loading, but OnPreviewTextChanged above is not.
            if (_loading) return;

            OnChange?.Invoke(this, EventArgs.Empty);
        }

        #endregion Methods

        #region Enums (1)

        private enum SelectorTypes
        {
            Selector,
            SelectorViewer,
            Both
        }
        #endregion Enums
    }
}
