/*
 * Hosts a dialog that edits a copy of the caller's extraction rule data and hands it back through
 * RuleData only when validation passes. Load copies RuleData into workingData, binds that copy to
 * both the rules list and the detail panel, and wires an OcrCoordinator whose callbacks read this
 * form's OCR state when they are called. Apply and OK check that equally named rules agree on data
 * type, then assign the copy to RuleData; OK also closes with DialogResult.OK. The form stores its
 * size in the profile settings and cleans up an OCR provider only when it created that provider
 * itself.
 */
namespace ZalvoNix.Forms.DataExtractionTab
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using PDFShared;
    using PDFShared.Classes;
    using PDFShared.Classes._Data;
    using Settings = Classes.Settings;

    /// <summary>
    /// Represents a standalone Form for editing rules
    /// </summary>
    public sealed partial class RuleSettingsForm : Form
    {
        #region Fields

        private Data ruleData;
        private int selectedRuleIndex;
        private readonly OcrCoordinator ocrCoordinator = new OcrCoordinator();
        private OcrSupport ocr;
        private Action onOcrActivationRequested;
        private TempOCRProvider tempOcr;
        /// <summary>
        /// Provider actually used: TempOcr when the caller set one, otherwise one created in Load.
        /// </summary>
        private TempOCRProvider ocrProvider;
        /// <summary>
        /// True only when Load created ocrProvider itself; FormClosed calls Cleanup only in that
        /// case.
        /// </summary>
        private bool ownsOcrProvider;
        /// <summary>
        /// Object that both panels edit; RuleData is replaced by it only in ApplyChanges.
        /// </summary>
        private Data workingData = new Data();
        /// <summary>
        /// Created in Load only when Ocr is non-null, so it stays null otherwise.
        /// </summary>
        private CheckBox ocrCheckBox;
        /// <summary>
        /// Set while the code itself unchecks the box, so OcrCheckBox_CheckedChanged ignores that
        /// change instead of prompting again.
        /// </summary>
        private bool suppressOcrCheckedChanged;

        #endregion Fields

        #region Construction

        public RuleSettingsForm()
        {
            InitializeComponent();
            // The font is replaced after InitializeComponent; the width and height below come from
            // the profile values that FormClosed saves.
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            (int width, int height) = Settings.GetFormDimension(ProfileManager.Instance.GetSettings().RuleSettingsFormWidth, ProfileManager.Instance.GetSettings().RuleSettingsFormHeight);
            Width = width;
            Height = height;
        }

        #endregion Construction

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Data RuleData { get => ruleData; set => ruleData = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedRuleIndex
        {
            get => selectedRuleIndex;
            set => selectedRuleIndex = value;
        }

        /// <summary>
        /// Gets or sets the ocr support object on new data dialog display
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OcrSupport Ocr { get => ocr; set => ocr = value; }

        /// <summary>
        /// Gets or sets the action that executes when the ocr support check box is checked and the user agrees to activate ocr support
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Action OnOcrActivationRequested
        {
            get => onOcrActivationRequested;
            set => onOcrActivationRequested = value;
        }

        /// <summary>
        /// Gets or sets the ocr provider of the document
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TempOCRProvider TempOcr { get => tempOcr; set => tempOcr = value; }

        #endregion Properties

        #region Methods


        private void RuleSettingsForm_Load(object sender, EventArgs e)
        {
            // Skips all runtime wiring when the form is hosted in the designer.
            if (DesignMode)
            {
                return;
            }

            StatusReporter.SetStatus(StringTable.Get(25182602));

            // The panels edit this copy rather than RuleData itself; the caller's object changes
            // only when ApplyChanges assigns the copy back.
            workingData = Serializer.GetObjectCopy(RuleData);

            // Example: with TempOcr null, a fresh provider is made and ownsOcrProvider becomes
            // true, so FormClosed calls Cleanup on it; with a caller's provider, that provider is
            // left to the caller.
            ocrProvider = TempOcr ?? new TempOCRProvider();
            ownsOcrProvider = TempOcr == null;
            ocrCoordinator.SetOcrProvider(ocrProvider);
            // These callbacks are evaluated each time the coordinator calls them, so later changes
            // to Ocr or to the check box are seen; with no check box, the can-use callback yields
            // false.
            ocrCoordinator.SetOcrSupportFactory(() => Ocr);
            ocrCoordinator.SetCanUseOcr(() => ocrCheckBox?.Checked ?? false);
            ocrCoordinator.SetOwnerWindowProvider(() => this);
            // When OCR use is cancelled, the box is unchecked under the suppress flag so the
            // CheckedChanged prompt does not run again.
            ocrCoordinator.SetOnCancelled(() =>
            {
                suppressOcrCheckedChanged = true;
                ocrCheckBox.Checked = false;
                suppressOcrCheckedChanged = false;
            });

            // Both panels are bound to the same workingData object, so edits made through either
            // are visible to the other.
            rulesPanel.ExtractionData = workingData;
            rulesPanel.RuleSelected += RulesPanel_RuleSelected;
            rulesPanel.RulesChanged += RulesPanel_RulesChanged;
            rulesPanel.ReloadRules();

            ruleDetailPanel.DocumentData = workingData;
            ruleDetailPanel.SourceChanged += RuleDetailPanel_SourceChanged;
            ruleDetailPanel.FormFieldsSelected += RuleDetailPanel_FormFieldsSelected;
            ruleDetailPanel.InitializeBindings();
            // Stays disabled until ApplySelectedRule receives a non-null rule.
            ruleDetailPanel.Enabled = false;

            // Registers UpdateHeaderColumnWidth to run again after a DPI change; the next line
            // applies the same width now.
            DpiScaling.ScaleImageOnDpiChange(headerPictureBox, UpdateHeaderColumnWidth);

            // Set the form controls' sizes
            mainLayout.ColumnStyles[0] = new ColumnStyle(SizeType.Absolute, headerPictureBox.PreferredSize.Width + headerPictureBox.Margin.Horizontal);
            // Column 1 takes all remaining width; column 2 is fixed to the buttons panel's
            // preferred width plus its margins.
            mainLayout.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, 100f);
            mainLayout.ColumnStyles[2] = new ColumnStyle(SizeType.Absolute, buttonsPanel.PreferredSize.Width + buttonsPanel.Margin.Horizontal);

            // Extra row for the OCR check box in an auto-size column and a hidden ZoomBar in a
            // filling column, placed at row 2 across two columns of the main layout.
            TableLayoutPanel tableLayoutPanel = new()
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                ColumnCount = 2,
                RowCount = 1,
                Dock = DockStyle.Fill,
                Margin = Padding.Empty
            };
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));

            mainLayout.Controls.Add(tableLayoutPanel, 0, 2);
            mainLayout.SetColumnSpan(tableLayoutPanel, 2);

            ZoomBar RuleTypes = new()
            {
                Visible = false,
                Anchor = AnchorStyles.Right
            };
            tableLayoutPanel.Controls.Add(RuleTypes, 1, 0);
            // The hidden ZoomBar is handed to the detail panel as its target.
            ruleDetailPanel.SetTarget(RuleTypes);

            // Add the check box
            if (Ocr != null)
            {
                // Checked is set in the initializer, before the handler is attached, so the
                // starting value raises no prompt; the left margin is 9 logical units scaled to
                // the form's DPI.
                ocrCheckBox = new CheckBox
                {
                    Text = SharedGlobalStrings.OcrUnterstützung,
                    AutoSize = true,
                    Anchor = AnchorStyles.Left,
                    Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 9), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3)),
                    Checked = Ocr.Active
                };

                ocrCheckBox.CheckedChanged += OcrCheckBox_CheckedChanged;

                tableLayoutPanel.Controls.Add(ocrCheckBox, 0, 0);
            }

            StatusReporter.SetStatus(StringTable.Get(25182697));

            // Runs last, once both panels are bound and the handlers are attached.
            rulesPanel.SelectIndex(SelectedRuleIndex);
        }

        private void RuleSettingsForm_Shown(object sender, EventArgs e)
        {
            // Example: a working area 900 pixels high caps MaximumSize at the working area; at
            // 1000 or more no cap is set.
            if (Screen.FromHandle(Handle).WorkingArea.Height < 1000) // Limit the form size to the working area on low resolutions
            {
                MaximumSize = new Size(Screen.FromHandle(Handle).WorkingArea.Width, Screen.FromHandle(Handle).WorkingArea.Height);
            }

            // Check example files
            var exampleFiles = (workingData?.ExampleFiles ?? []).Where(file => !string.IsNullOrWhiteSpace(file)).ToList();
            // Blank entries are dropped first; when none remain, no check is started.
            if (exampleFiles.Any())
            {
                // File.Exists runs on a thread-pool thread so slow paths do not block the UI; the
                // warning is marshalled back to the UI thread with BeginInvoke.
                _ = Task.Run(() =>
                {
                    // The warning is shown when at least one of the listed files does not exist.
                    bool isExampleFileMissing = !exampleFiles.All(File.Exists);

                    // The form may close between the handle check and BeginInvoke; the resulting
                    // ObjectDisposedException or InvalidOperationException is swallowed.
                    try
                    {
                        if (isExampleFileMissing && IsHandleCreated && !IsDisposed)
                        {
                            _ = BeginInvoke(() =>
                            {
                                _ = ApplicationCore.ShowWarningMessageBox(this, string.Format(SharedGlobalStrings.DieExtraktionsregelKönnenNichtErstelltWerdenWeilNichtAlleBeispieldateienVorhandenSindBitteÖffnenSieDieRegelkonfiguration, Environment.NewLine));
                            });
                        }
                    }
                    catch (ObjectDisposedException)
                    { }
                    catch (InvalidOperationException)
                    { }
                });
            }
            StatusReporter.SetStatus(StringTable.Get(25182519));
        }

        /// <summary>
        /// Called when the selected data extraction rule has changed
        /// </summary>
        private void ApplySelectedRule(DataExtractionRule rule)
        {
            // A null rule disables and clears the detail panel. A rule arriving before the detail
            // panel is initialized is not loaded; instead the last list entry is removed. List
            // texts are refreshed in every case.
            ruleDetailPanel.Enabled = rule != null;
            if (rule == null)
            {
                ruleDetailPanel.LoadRule(null);
            }
            else if (!ruleDetailPanel.IsInitialized)
            {
                rulesPanel.RemoveLastRule();
            }
            else
            {
                ruleDetailPanel.LoadRule(rule);
            }

            rulesPanel.RefreshItemTexts();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only when validation passes; otherwise it stays open after
            // the message box.
            if (ApplyChanges())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Closes without calling ApplyChanges, so RuleData keeps what it held before,
            // including the result of any earlier Apply.
            Close();
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            // The result is discarded: on failure the message box has already been shown and the
            // form stays open.
            _ = ApplyChanges();
        }

        private bool ApplyChanges()
        {
            if (!ValidateDataTypes())
            {
                return false;
            }

            // RuleData now refers to the same object the panels keep editing, not to a copy of it.
            RuleData = workingData;
            return true;
        }

        private bool ValidateDataTypes()
        {
            // Rules of type Table or List and rules sourced from custom data are skipped. The rest
            // are grouped by name, and a name is reported when its group uses more than one
            // distinct data type. Example: two rules named Total with two different data types
            // give a count of 2 and Total is listed; two Total rules of the same type give 1 and
            // pass.
            var rulesWithDuplicateNames = workingData.ExtractionRules.Items
                .Where(rule => rule.General.DataType.Type != DataType.Types.Table && rule.General.DataType.Type != DataType.Types.List && rule.General.DataDetermination.Source != DataDetermination.Sources.CustomData)
                .GroupBy(rule => rule.General.Name, (name, rules) => new KeyedCount<string, int>(name, rules.Select(groupedRule => groupedRule.General.DataType.Type).Distinct().Count()))
                .Where(group => group.GetCount() > 1)
                .Select(group => group.GetKey());


            // The query is lazy, so Any and string.Join each enumerate it again over the current
            // rules.
            if (rulesWithDuplicateNames.Any())
            {
                _ = MessageBox.Show(LocalizedStrings.DifferentDataTypesMessage() + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, rulesWithDuplicateNames),
                    LocalizedStrings.LocalizedText67(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks the rule detail panel to select the given rule category
        /// </summary>
        /// <param name="category">The rule category to select</param>
        /// <returns>The result of the rule detail panel</returns>
        public bool CanSelectRule(ExtractionRuleTypes.RuleCategory category)
        {
            // Returns whatever SelectKind reports; this form adds no logic of its own.
            return ruleDetailPanel.SelectKind(category);
        }

        public Control GetRuleDetailControl()
        {
            return ruleDetailPanel;
        }

        public Control GetRulesControl()
        {
            return rulesPanel;
        }

        private void RuleSettingsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The saved size is read back by the constructor the next time the form is created.
            ProfileManager.Instance.GetSettings().RuleSettingsFormWidth = Width;
            ProfileManager.Instance.GetSettings().RuleSettingsFormHeight = Height;

            // A provider passed in through TempOcr belongs to the caller and is not cleaned up
            // here.
            if (ownsOcrProvider)
            {
                ocrProvider?.Cleanup();
            }
        }

        /// <summary>
        /// Handles the <see cref="CheckBox.CheckedChanged"/> event of the OCR <see cref="CheckBox"/>
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void OcrCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores changes the code makes itself while reverting the box.
            if (suppressOcrCheckedChanged)
            {
                return;
            }

            if (ocrCheckBox.Checked)
            {
                // The prompt appears only when the box is checked while Ocr is inactive or absent;
                // unchecking, or checking with OCR already active, goes straight to the refresh.
                if (Ocr?.Active != true)
                {
                    if (MessageBox.Show(SharedGlobalStrings.OcrUnterstützungNochNichtAktiviertFrage, SharedGlobalStrings.OcrUnterstützung, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // On Yes the box stays checked and the caller's activation action runs, if
                        // one was set.
                        OnOcrActivationRequested?.Invoke();
                    }
                    else
                    {
                        // On No the box is reverted under the suppress flag and the refresh is
                        // skipped.
                        suppressOcrCheckedChanged = true;
                        ocrCheckBox.Checked = false;
                        suppressOcrCheckedChanged = false;

                        return;
                    }
                }
            }

            // Asks the detail panel to refresh so it reflects the new check box state.
            ruleDetailPanel.RefreshIfLoaded();
        }

        public string GetText(string filePath)
        {
            // Both path lookups are delegated to the OcrCoordinator, whose provider and callbacks
            // Load configured.
            return ocrCoordinator.ResolveSearchablePath(filePath);

        }
        public string GetDisplayName(string filePath)
        {
            return ocrCoordinator.ResolveAlternatePath(filePath);
        }

        #endregion Methods
    }
}
