/*
 * Edits the keyword-based determination of a data extraction rule and previews it through the PDF
 * viewer. Initialize wires each child editor's change event to a handler. The handler copies that
 * editor's value into the viewer's Determination, refreshes the viewer for _dataType and raises
 * OnChange. SetControlValues loads a rule into the editors and viewer, then clears _loading. Until
 * then the handlers return early and no change is reported. Text the viewer produces comes back
 * through UpdatePreviewText into rtfPreview and OnPreviewTextChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalvoNix.Classes;
using ZalvoNix.Interfaces;
using ZalvoNix.Properties;
using ZalvoNix.UserControls._Rule._Determination;
using ZalvoNix.UserControls._Rule._Other;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using static PDFShared.Classes._Data.DataDetermination;
using ZalvoNix.UserControls._Rule.DeterminationByKeyword;

namespace ZalvoNix.UserControls._Rule
{
    public partial class ucRuleDeterminationByKeyword : UserControl, IRuleSettingsView
    {
        [Browsable(false)] public PasswordManager PasswordManager { get; set; }
        [Browsable(false)] public EventHandler OnChange { get; set; }
        [Browsable(false)] public EventHandler<StringEventArgs> OnPreviewTextChanged { get; set; }
        [Browsable(false)] public EventHandler<StringEventArgs> OnSelectedExampleFileChanged { get; set; }

        /// <summary>
        /// Data type passed to every UpdateViewer call; set by SetControlValues and replaced by
        /// ForceUpdatePreviewText.
        /// </summary>
        DataType.Types _dataType;
        /// <summary>
        /// Stays true until SetControlValues has loaded a rule. While true, the change handlers
        /// neither update the viewer nor raise OnChange.
        /// </summary>
        bool _loading = true;

        public ucRuleDeterminationByKeyword()
        {
            InitializeComponent();
        }

        private void ucRuleDeterminationByKeyword_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;

            vwExampleFileSelection.LabelText = GlobalStrings.BeispieldateiFürVorschau;
        }

        /// <summary>
        /// Subscribes to the child controls' events and hands the example file list to the
        /// selection control; these subscriptions are what connect editing to the viewer.
        /// </summary>
        public void Initialize(List<string> exampleFiles)
        {
            vwPDFViewer.OnTextChanged += (_, ea) =>
            {
                UpdatePreviewText(ea.Text);
            };
            vwPageDetermination.OnChange += (_, ea) =>
            {
                PageDeterminationChanged();
            };
            vwAreaDetermination.OnChange += (_, ea) =>
            {
                AreaDeterminationChanged();
            };
            // The page editor is fixed to keyword text determination, the same value the designer
            // assigns.
            vwPageDetermination.TextDetermination = DataDetermination.TextDeterminations.Keyword;            
            vwAreaExtension1.OnChange += (_, ea) =>
            {
                AreaExtensionChanged();
            };
            vwAreaExtension2.OnChange += (_, ea) =>
            {
                AreaExtensionChanged();
            };

            vwExampleFileSelection.ExampleFiles = exampleFiles;
            // The local handler runs first, then the outer OnSelectedExampleFileChanged is raised;
            // the outer event fires even while _loading, when the local handler does nothing.
            vwExampleFileSelection.OnSelectedExampleFileChanged += (_, ea) =>
            {
                SelectedExampleFileChanged(ea.Text);
                OnSelectedExampleFileChanged?.Invoke(this, ea);
            };
        }
        /// <summary>
        /// Points the viewer at the newly chosen example file and redraws it.
        /// </summary>
        void SelectedExampleFileChanged(string path)
        {
            if (_loading)
                return;

            vwPDFViewer.Determination.ExampleFilePath = path;
            vwPDFViewer.UpdateViewer(_dataType);

            OnChange?.Invoke(this, EventArgs.Empty);
        }
        void PageDeterminationChanged()
        {
            if (_loading)
                return;

            vwPDFViewer.Determination.PageDetermination = vwPageDetermination.Determination;
            vwPDFViewer.UpdateViewer(_dataType);
                
            OnChange?.Invoke(this, EventArgs.Empty);
        }
        private void AreaDeterminationChanged()
        {
            if (_loading)
                return;

            vwPDFViewer.Determination.AreaDetermination = vwAreaDetermination.AreaDetermination;
            vwPDFViewer.UpdateViewer(_dataType);

            OnChange?.Invoke(this, EventArgs.Empty); 
        }
        void AreaExtensionChanged()
        {
            if (_loading)
                return;

            // Both extension sets are copied, because both tabs share this one handler and it
            // cannot tell which tab changed.
            vwPDFViewer.Determination.AreaExtensions1 = vwAreaExtension1.Extensions;
            vwPDFViewer.Determination.AreaExtensions2 = vwAreaExtension2.Extensions;
            vwPDFViewer.UpdateViewer(_dataType);
            // Tab titles are refreshed here so the active marker follows edits.
            UpdateAreaExtensionTabs();

            OnChange?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Appends the lowercase active word in parentheses to a tab title when that extension
        /// set's GetIsActive returns true; otherwise the plain title is shown.
        /// </summary>
        void UpdateAreaExtensionTabs()
        {
            tpgAreaExtension1.Text = GlobalStrings.DatenbereichErweitern +
                (vwAreaExtension1.Extensions.GetIsActive() ? " (" + GlobalStrings.aktivKleinGeschrieben + ")" : "");
            tpgAreaExtension2.Text = GlobalStrings.DatenbereichserweiterungAnpassen +
                (vwAreaExtension2.Extensions.GetIsActive() ? " (" + GlobalStrings.aktivKleinGeschrieben + ")" : "");
        }

        /// <summary>
        /// Raises OnPreviewTextChanged with the raw viewer text whether or not the page
        /// determination is valid.
        /// </summary>
        void UpdatePreviewText(string previewText)
        {
            OnPreviewTextChanged?.Invoke(this, new StringEventArgs { Text = previewText });

            if (vwPDFViewer.HasValidPageDetermination)
            {
                rtfPreview.Text = previewText;
                // Selecting all, colouring the selection background and then collapsing the
                // selection to 0,0 leaves the grey shading (232,232,232) without a visible
                // selection.
                rtfPreview.Select(0, previewText.Length);
                rtfPreview.SelectionBackColor = Color.FromArgb(232, 232, 232);
                rtfPreview.Select(0, 0);
            }
            else
            {
                // An invalid keyword-type page determination gets the invalid-keyword message; any
                // other type gets the invalid-page message, shaded reddish (243,232,232).
                rtfPreview.Text = vwPDFViewer.Determination.PageDetermination.Type == DataPageDetermination.Types.Keyword ?
                    GlobalStrings.KeinGültigesSchlüsselwort : GlobalStrings.KeineGültigeSeite; 
                rtfPreview.Select(0, rtfPreview.Text.Length);
                rtfPreview.SelectionBackColor = Color.FromArgb(243, 232, 232);
                rtfPreview.Select(0, 0);
            }

            // Preview text produced during loading must not flag the rule as changed.
            if (_loading)
                return;

            OnChange?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the current editor values back into the rule, taking the example file path from
        /// the selection control.
        /// </summary>
        public void GetControlValues(DataExtractionRule rule)
        {
            rule.DeterminationByKeyword.ExampleFilePath = vwExampleFileSelection.SelectedExampleFile;
            rule.DeterminationByKeyword.PageDetermination = vwPageDetermination.Determination;
            rule.DeterminationByKeyword.AreaDetermination = vwAreaDetermination.AreaDetermination;
            rule.DeterminationByKeyword.AreaExtensions1 = vwAreaExtension1.Extensions;
            rule.DeterminationByKeyword.AreaExtensions2 = vwAreaExtension2.Extensions;
        }

        /// <summary>
        /// Loads the editors first and refreshes the tab titles before the viewer receives the
        /// determination, so the viewer sees the rule's values when it draws.
        /// </summary>
        public void SetControlValues(DataExtractionRule rule)
        {
            vwPageDetermination.Determination = rule.DeterminationByKeyword.PageDetermination;
            vwAreaDetermination.AreaDetermination = rule.DeterminationByKeyword.AreaDetermination;
            vwAreaExtension1.Extensions = rule.DeterminationByKeyword.AreaExtensions1;
            vwAreaExtension2.Extensions = rule.DeterminationByKeyword.AreaExtensions2;
            UpdateAreaExtensionTabs();

            vwPDFViewer.Determination = rule.DeterminationByKeyword;
            rule.DeterminationByKeyword.PasswordManager = PasswordManager;
            // The rule's example file path is replaced by the file currently selected in the
            // selection control.
            rule.DeterminationByKeyword.ExampleFilePath = vwExampleFileSelection.SelectedExampleFile;
            _dataType = rule.General.DataType.Type;

            if (string.IsNullOrWhiteSpace(vwPDFViewer.Determination.ExampleFilePath) == false)
            {
                // The viewer is refreshed while _loading is still true, so preview text produced
                // during loading raises no OnChange.
                vwPDFViewer.UpdateViewer(_dataType);
            }
            _loading = false;
        }

        /// <summary>
        /// This view imposes no validation of its own.
        /// </summary>
        public bool IsValid(DataExtractionRule rule)
        {
            return true;
        }

        public string GetFormattedCaption(string caption)
        {
            return caption;
        }

        /// <summary>
        /// Stores the new data type so later change handlers refresh with it, then redraws at once,
        /// even while _loading.
        /// </summary>
        public void ForceUpdatePreviewText(DataType.Types dataType)
        {
            _dataType = dataType;
            vwPDFViewer.UpdateViewer(_dataType);
        }

        public void ForceUpdatePreviewText(DataType dataType)
        {
            ForceUpdatePreviewText(dataType.Type);
        }

        /// <summary>
        /// Selects the example file that the rule's query was set up with and shows it.
        /// </summary>
        public void SetSelectedExampleFileForQuery(string path)
        {
            // Passes the control's SelectedExampleFile rather than path, so the handler uses
            // whatever value the control kept; during loading the handler does nothing.
            vwExampleFileSelection.SelectedExampleFile = path;
            SelectedExampleFileChanged(vwExampleFileSelection.SelectedExampleFile);
        }
    }
}
