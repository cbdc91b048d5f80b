/*
 * Edits the settings of a page-removal task and converts them to and from a
 * TaskSettingsRemovePages object. The constructor fills the four combo boxes from enum values,
 * then SetTaskSettings copies a settings object into the controls and three child settings
 * controls, and GetTaskSettings builds a fresh object from the current control state. The
 * ignoreChanges flag starts true, so the checkbox and combo handlers do nothing until
 * SetTaskSettings has loaded every control; it then clears the flag and applies enablement and
 * panel visibility itself. IsEnabled validates the input, and the Load handler forwards changes
 * from FeatureFlags to the registered change handler.
 */
using ZalvoNix.Interfaces;
namespace PDFSharpTasks800.Task
{
    using PDFShared;
    using PDFShared.Classes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Barcode = PDFShared.Classes._Data.Barcode;

    public sealed partial class RemovePagesPage : UserControl, ITaskSettingsProvider, IGroupBoxProvider, IControlMapProvider
    {
        /// <summary>
        /// Only stored and returned here; SetTaskSettings passes it on to the three child settings
        /// controls.
        /// </summary>
        private TaskSettings.Types settingsType;
        /// <summary>
        /// Looked up each time FeatureFlags reports a change, so a handler set after Load is still
        /// the one invoked.
        /// </summary>
        private EventHandler dataChanged;
        /// <summary>
        /// Stays true through construction and the first load, because binding data sources and
        /// assigning values raise SelectedIndexChanged and CheckedChanged before the controls hold
        /// consistent values.
        /// </summary>
        private bool ignoreChanges = true;

        public RemovePagesPage()
        {
            this.InitializeComponent();
            // Must come after InitializeComponent, since the combo boxes it fills are created
            // there.
            this.InitializeDataSources();
        }

        public TaskSettings.Types GetTaskType()
        {
            return this.settingsType;
        }

        public void SetSettingsType(TaskSettings.Types type)
        {
            this.settingsType = type;
        }

        public EventHandler GetChangeHandler()
        {
            return this.dataChanged;
        }

        public void SetChangeHandler(EventHandler eventHandler)
        {
            this.dataChanged = eventHandler;
        }

        public bool IsActive()
        {
            return this.FeatureFlags.IsPrimarySelected;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // WS_EX_COMPOSITED has Windows paint this control and its children bottom-to-top
                // with double buffering, which reduces flicker while panels are shown and hidden.
                cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return cp;
            }
        }

        private void RemovePagesPage_Load(object sender, System.EventArgs e)
        {
            // Reads the handler through GetChangeHandler at call time rather than capturing it
            // now, and passes this page as the sender.
            EventHandler raiseChanged = (s, ev) => this.GetChangeHandler()?.Invoke(this, e);
            // Delegate addition keeps any handler FeatureFlags already had.
            this.FeatureFlags.SetChangedHandler(this.FeatureFlags.GetChangedHandler() + raiseChanged);

            // Marking the wheel event handled keeps scrolling over a closed combo box from
            // changing its selection.
            this.comboBox_PageNumberOption.MouseWheel += (s, ev) => ((HandledMouseEventArgs)ev).Handled = true;
            this.comboBox_RemovalCriterion.MouseWheel += (s, ev) => ((HandledMouseEventArgs)ev).Handled = true;
            this.comboBox_BarcodeFormat.MouseWheel += (s, ev) => ((HandledMouseEventArgs)ev).Handled = true;
            this.comboBox_BarcodePreprocessing.MouseWheel += (s, ev) => ((HandledMouseEventArgs)ev).Handled = true;
        }

        public TaskSettings GetTaskSettings()
        {
            var settings = new TaskSettingsRemovePages
            {
                Active = this.FeatureFlags.IsPrimarySelected
            };

            var pageRemoval = settings.PageRemovalSettings;

            // An unboxing cast, so the combo must have a selected item of this enum type.
            pageRemoval.RemovalCriterionType = (PageRemovalSettings.RemovalCriterionTypes)this.comboBox_RemovalCriterion.SelectedValue;
            // Falls back to Auto when nothing is selected; the preprocessing line below falls back
            // to None.
            pageRemoval.BarcodeFormat = (Barcode.Formats)(this.comboBox_BarcodeFormat.SelectedValue is Barcode.Formats formats ? formats : Barcode.Formats.Auto);
            pageRemoval.BarcodePreprocessing = (Barcode.Preprocessings)(this.comboBox_BarcodePreprocessing.SelectedValue is Barcode.Preprocessings preprocessings ? preprocessings : Barcode.Preprocessings.None);

            pageRemoval.RemovePagesWithoutBarcode = this.checkBoxRemovePagesWithoutBarcode.Checked;

            pageRemoval.RemovePagesContaining = this.TextValueMultiple_RemovePagesContaining.ContainsTemplate;
            pageRemoval.RemovePagesNotContaining = this.TextValueMultiple_RemovePagesContaining.DoesNotContainTemplate;

            pageRemoval.RemovePagesWithLessThanXCharacters = this.checkBoxRemovePagesWithoutXCharacters.Checked;
            // The designer limits the value to 1..100000, so the conversion to int cannot
            // overflow.
            pageRemoval.MinNumberOfCharacters = (int)this.numericUpDownMinCharacters.Value;

            pageRemoval.PageNumberOption = (PageRemovalSettings.PageNumberOptions)this.comboBox_PageNumberOption.SelectedValue;
            // Stored trimmed, so leading or trailing spaces do not reach the saved ranges.
            pageRemoval.PageRangesToRemove = this.textBoxPageRanges.Text.Trim();

            // Each child control writes its own part into the matching manager of the new settings
            // object.
            this.textPageProcessingSettings.ApplyOutputSettings(settings.StorageManager);
            this.textValueCollectionPageProcessingSettings.ApplyDateSettings(settings.DateManager);
            this.pageProcessingSettings.WriteSettings(settings.ExecutionManager);

            return settings;
        }

        public void SetTaskSettings(Profile profile, TaskSettings.Types type, TaskSettings settings)
        {
            this.FeatureFlags.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.RemovePages) ?? string.Empty);

            // settings must be a TaskSettingsRemovePages; any other type makes this null and the
            // next line throws.
            var taskSettings = settings as TaskSettingsRemovePages;

            this.FeatureFlags.IsPrimarySelected = taskSettings.Active;

            var removeSettings = taskSettings.PageRemovalSettings;

            this.comboBox_RemovalCriterion.SelectedValue = removeSettings.RemovalCriterionType;
            this.comboBox_BarcodeFormat.SelectedValue = removeSettings.BarcodeFormat;
            this.comboBox_BarcodePreprocessing.SelectedValue = removeSettings.BarcodePreprocessing;

            this.checkBoxRemovePagesWithoutBarcode.Checked = removeSettings.RemovePagesWithoutBarcode;
            this.TextValueMultiple_RemovePagesContaining.ContainsTemplate = removeSettings.RemovePagesContaining;
            this.TextValueMultiple_RemovePagesContaining.DoesNotContainTemplate = removeSettings.RemovePagesNotContaining;

            this.checkBoxRemovePagesWithoutXCharacters.Checked = removeSettings.RemovePagesWithLessThanXCharacters;
            // NumericUpDown rejects values outside its range, so the stored count is clamped
            // first: 0 becomes 1 and 250000 becomes 100000.
            this.numericUpDownMinCharacters.Value = Math.Max(this.numericUpDownMinCharacters.Minimum, Math.Min(this.numericUpDownMinCharacters.Maximum, removeSettings.MinNumberOfCharacters));

            this.comboBox_PageNumberOption.SelectedValue = removeSettings.PageNumberOption;
            this.textBoxPageRanges.Text = removeSettings.PageRangesToRemove;

            // Each child receives the task type before it loads its settings.
            this.textPageProcessingSettings.SetSettingsType(this.GetTaskType());
            this.textPageProcessingSettings.LoadProfile(profile, taskSettings.StorageManager);

            this.textValueCollectionPageProcessingSettings.SetSettingsType(this.GetTaskType());
            this.textValueCollectionPageProcessingSettings.LoadDateSettings(taskSettings.DateManager, profile.ExtractionRules);

            this.pageProcessingSettings.SetSettingsType(this.GetTaskType());
            this.pageProcessingSettings.LoadSettings(profile, taskSettings.ExecutionManager);
            // Cleared only after every control is filled, so later user edits run the handlers.
            this.ignoreChanges = false;

            // Both updates are called explicitly because the handlers skipped them while loading.
            this.EnableOrDisableNumericUpDown();
            this.UpdatePanelsVisibility();
        }

        /// <summary>
        /// Returns true at once for an inactive task; otherwise the checks run in order and the
        /// first failure ends them.
        /// </summary>
        public bool IsEnabled(Profile profile)
        {
            if (!this.FeatureFlags.IsPrimarySelected)
            {
                return true;
            }

            // Runs before the page-range check, so a placeholder error is reported first.
            if (!this.TextValueMultiple_RemovePagesContaining.ValidatePlaceholders(true))
            {
                return false;
            }
            else if (!string.IsNullOrWhiteSpace(this.textBoxPageRanges.Text) && !PageRemovalSettings.TryParsePageRanges(this.textBoxPageRanges.Text, 1000, out _))
            {
                // Blank range text skips the parse; text that does not parse shows a message and
                // moves focus to the range box.
                System.Windows.Forms.MessageBox.Show(LocalizedStrings.NotAllPageRangesWereValid(), Localization.SharedStrings.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textBoxPageRanges.Focus();
                return false;
            }

            // Short-circuits, so a later child control is not validated once an earlier one fails.
            return this.textPageProcessingSettings.Validate()
                && this.textValueCollectionPageProcessingSettings.IsValid()
                && this.pageProcessingSettings.Validate();
        }

        public string Translate(string task)
        {
            if (!this.FeatureFlags.IsPrimarySelected)
            {
                return task;
            }

            // The task string becomes part of the format string, so any braces in it are read as
            // format items too; the argument 1 fills the page-number offset.
            return string.Format(task + Localization.VariableManagementStrings.AddCurrentPageNumberWithOffset, 1);
        }

        /// <summary>
        /// Each combo lists every value of its enum paired with a description; DisplayMember and
        /// ValueMember must name properties of IdLabelPair and are set before DataSource so the
        /// first binding already uses them.
        /// </summary>
        private void InitializeDataSources()
        {
            this.comboBox_RemovalCriterion.DisplayMember = Localization.CommonStrings.Description;
            this.comboBox_RemovalCriterion.ValueMember = Localization.CommonStrings.Value;
            this.comboBox_RemovalCriterion.DataSource = Enum.GetValues(typeof(PageRemovalSettings.RemovalCriterionTypes)).Cast<PageRemovalSettings.RemovalCriterionTypes>().Select(x => new IdLabelPair<PageRemovalSettings.RemovalCriterionTypes, string>(x, PageRemovalSettings.GetRemovalCriterionTypeDescription(x))).ToList();

            this.comboBox_BarcodeFormat.DisplayMember = Localization.CommonStrings.Description;
            this.comboBox_BarcodeFormat.ValueMember = Localization.CommonStrings.Value;
            this.comboBox_BarcodeFormat.DataSource = Enum.GetValues(typeof(Barcode.Formats)).Cast<Barcode.Formats>().Select(x => new IdLabelPair<Barcode.Formats, string>(x, Barcode.GetFormatDescription(x))).ToList();

            this.comboBox_BarcodePreprocessing.DisplayMember = Localization.CommonStrings.Description;
            this.comboBox_BarcodePreprocessing.ValueMember = Localization.CommonStrings.Value;
            this.comboBox_BarcodePreprocessing.DataSource = Enum.GetValues(typeof(Barcode.Preprocessings)).Cast<Barcode.Preprocessings>().Select(x => new IdLabelPair<Barcode.Preprocessings, string>(x, Barcode.GetPreprocessingDescription(x))).ToList();

            this.comboBox_PageNumberOption.DisplayMember = Localization.CommonStrings.Description;
            this.comboBox_PageNumberOption.ValueMember = Localization.CommonStrings.Value;
            this.comboBox_PageNumberOption.DataSource = Enum.GetValues(typeof(PageRemovalSettings.PageNumberOptions)).Cast<PageRemovalSettings.PageNumberOptions>().Select(x => new IdLabelPair<PageRemovalSettings.PageNumberOptions, string>(x, PageRemovalSettings.GetPageNumberOptionDescription(x))).ToList();
        }

        private void EnableOrDisableNumericUpDown()
        {
            this.numericUpDownMinCharacters.Enabled = this.checkBoxRemovePagesWithoutXCharacters.Checked;
        }

        /// <summary>
        /// The barcode criterion shows the barcode format and preprocessing panel and the
        /// without-barcode checkbox and hides the minimum-characters row; any other criterion
        /// reverses this. The filter editor's label switches between barcode value and page text.
        /// </summary>
        private void UpdatePanelsVisibility()
        {
            // A null SelectedValue fails the pattern match and counts as not using the barcode
            // criterion.
            var usingBarcodeCriterion = this.comboBox_RemovalCriterion.SelectedValue is PageRemovalSettings.RemovalCriterionTypes removalCriterion && removalCriterion == PageRemovalSettings.RemovalCriterionTypes.BarcodeValue;
            this.tableLayoutPanelBarcodeSettings.Visible = usingBarcodeCriterion;

            this.checkBoxRemovePagesWithoutBarcode.Visible = usingBarcodeCriterion;
            this.flowLayoutPanelMinCharacters.Visible = !usingBarcodeCriterion;

            this.TextValueMultiple_RemovePagesContaining.FilterDescription = usingBarcodeCriterion ? SharedGlobalStrings.BarcodeWert : SharedGlobalStrings.Seitentext;
        }

        /// <summary>
        /// Keeps the minimum-characters box enabled only while its checkbox is checked.
        /// </summary>
        private void CheckBox_RemovePagesWithoutXCharacters_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ignoreChanges)
            {
                return;
            }

            this.EnableOrDisableNumericUpDown();
        }

        /// <summary>
        /// Refreshes the visible panels when the criterion changes after loading.
        /// </summary>
        private void ComboBox_RemovalCriterion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ignoreChanges)
            {
                return;
            }

            this.UpdatePanelsVisibility();
        }

        /// <summary>
        /// Hands out the group boxes owned by the child settings controls.
        /// </summary>
        public GroupBox GetOptionsGroupBox()
        {
            return this.textPageProcessingSettings.GetGroupBox();
        }

        public GroupBox GetOutputGroupBox()
        {
            return this.textValueCollectionPageProcessingSettings.GetGroupBox();
        }

        public GroupBox GetFilterGroupBox()
        {
            return this.pageProcessingSettings.GetGroupBox();
        }

        /// <summary>
        /// Maps a single localized key to the group box holding the page removal options.
        /// </summary>
        public Dictionary<string, Control> GetControlMap()
        {
            return new Dictionary<string, Control>
            {
                { SharedGlobalStrings.Seiteneinstellungen, this.groupBox2 },
            };
        }
    }
}
