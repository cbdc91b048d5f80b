/*
 * Provides a Windows Forms editor for one profile. A left column of labels is built from
 * SettingsSection, and a right detail panel shows the editor control for the chosen section, or a
 * task editor through the embedded task list. Edits go to workingCopy, a serialized deep copy of
 * originalProfile. Each section control is filled from it with ApplyProfile when shown and hands
 * its edits back with ResetProfile when left or when the profile is read. ApplyChanges flushes
 * controls and tasks, runs hints and validation on the working copy, then lets the same controls
 * write into originalProfile, stamps times, replaces the stored entry by Id and saves. A static
 * list of open instances exposes the newest form, and a one-second timer keeps the selected
 * label's title current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using System.IO;
using ZalvoNix.Classes;
using PDFShared.Classes._Service;
using PDFShared.Classes._Data;
using Newtonsoft.Json;
using PDFShared.Classes._Options;
using ZalvoNix.Settings.UserControls.Profiles;
using ZalvoNix.Interfaces;
namespace ZalvoNix.Settings.Forms.Profiles
{
    public sealed class ProfileSettingsForm : Form, IProfileProvider
    {
        /// <summary>
        /// The profile passed in. It is left alone while editing and only receives changes in
        /// ApplyChanges, where section controls and the task list write into it directly. Section
        /// titles built while no control exists are counted from this object, not from the working
        /// copy.
        /// </summary>
        private Profile originalProfile;
        // static readonly
        private static readonly List<ProfileSettingsForm> openForms = new List<ProfileSettingsForm>();
        // init
        private Profile workingCopy = new Profile();
        private bool isNewProfile;
        /// <summary>
        /// When true, the constructor leaves out the FileGroup and Advanced labels, rule validation
        /// receives the flag, and other code can read it through IsInitialSetup.
        /// </summary>
        private bool isInitialSetup;
        /// <summary>
        /// Owned by this form: it is handed to the OCR helper as its provider and cleaned up in
        /// Dispose.
        /// </summary>
        private readonly TempOCRProvider tempOcrProvider = new TempOCRProvider();
        /// <summary>
        /// Created in the constructor because Tasks is always a key of sectionTitles. SelectLabel
        /// and ApplyChanges call into it without a null check, while the public helpers still check
        /// for null.
        /// </summary>
        private TaskListControl taskListControl;
        /// <summary>
        /// The section whose control currently sits in the detail panel, or null after the task
        /// list has taken the panel over; it tells the next switch which control to flush.
        /// </summary>
        private SettingsSection? displayedSection;
        /// <summary>
        /// The section last chosen. Unlike displayedSection it is not cleared when a task is
        /// selected, so the timer keeps refreshing that label.
        /// </summary>
        private SettingsSection? selectedSection;
        private OcrActivationHelper ocrHelper;
        /// <summary>
        /// Set once the OCR helper reports a cancel; from then on CanUseOcr returns false for the
        /// rest of this form's life.
        /// </summary>
        private bool ocrCancelled;
        /// <summary>
        /// Acknowledgement list worked out by ConfirmValidationHints and copied into the original
        /// profile in ApplyChanges; null until the first apply.
        /// </summary>
        private List<int> acknowledgedStopProfileIds;

        private IContainer components;
        private Label labelSectionsHeader;
        private TableLayoutPanel tableLayoutPanelSections;
        private TableLayoutPanel tableLayoutPanelMain;
        private PictureBox pictureBoxIcon;
        private GroupBox groupBoxContent;
        private Panel panelSeparator;
        private Panel panelDetail;
        private FlowLayoutPanel flowLayoutPanelTitle;
        private Label labelTitle;
        private Label labelProfileName;
        private FlowLayoutPanel flowLayoutPanelButtons;
        private Button buttonApply;
        private Button buttonCancel;
        private Button buttonOk;
        private Panel panelDetailContent;
        /// <summary>
        /// Enabled by each SelectLabel call, with a 1000 ms interval set in InitializeComponent, so
        /// the selected label's title is rebuilt once a second.
        /// </summary>
        private System.Windows.Forms.Timer timerRefreshLabel;

        // private (readonly)
        private Dictionary<SettingsSection, string> sectionTitles = new Dictionary<SettingsSection, string>
        {
            { SettingsSection.General, LocalizedStrings.GeneralSectionTitle() },
            { SettingsSection.Advanced, LocalizedStrings.AdvancedSectionTitle() },
            { SettingsSection.FileGroup, LocalizedStrings.FileGroupSectionTitle() },
            { SettingsSection.MonitoredFolders, LocalizedStrings.FoldersSectionTitle() + " ({0})" },
            { SettingsSection.OcrSupport, SharedGlobalStrings.OcrUnterstützung },
            { SettingsSection.Filter, LocalizedStrings.LocalizedText35() },
            { SettingsSection.ExampleFiles, LocalizedStrings.ExampleFilesSectionTitle() + " ({0})" },
            { SettingsSection.Rules, LocalizedStrings.RulesSectionTitle() + " ({0})" },
            { SettingsSection.Tasks, LocalizedStrings.TasksSectionTitle() },
            { SettingsSection.BottomLine, string.Empty },
            { SettingsSection.Subsequently, LocalizedStrings.GetResourceString25376765() },
            { SettingsSection.DeferredProcessings, SharedGlobalStrings.VerzoegerteVerarbeitungenTab + " ({0})" },
            { SettingsSection.Overview, SharedGlobalStrings.Übersicht }
        };

        /// <summary>
        /// Cache of section editors, filled on first selection by GetOrCreateControl and reused
        /// afterwards; a null value means the section was never opened. Tasks and BottomLine are
        /// not keys here, so indexing with them throws KeyNotFoundException.
        /// </summary>
        private Dictionary<SettingsSection, IProfileProcessor> sectionControls = new Dictionary<SettingsSection, IProfileProcessor>
        {
            { SettingsSection.General, null },
            { SettingsSection.Advanced, null },
            { SettingsSection.FileGroup, null },
            { SettingsSection.MonitoredFolders, null },
            { SettingsSection.OcrSupport, null },
            { SettingsSection.Filter, null },
            { SettingsSection.ExampleFiles, null },
            { SettingsSection.Rules, null },
            { SettingsSection.Subsequently, null },
            { SettingsSection.DeferredProcessings, null },
            { SettingsSection.Overview, null },
        };
        #region Ctors, ###
        /// <summary>
        /// Builds the section list, wires the task list and OCR helper and opens on General. The
        /// profile must not be null, since its name and password manager are read right away.
        /// </summary>
        public ProfileSettingsForm(Profile profile, bool isNewProfile, bool isInitialSetup = false) : base()
        {

            // The designer controls must exist before the steps below touch pictureBoxIcon,
            // labelProfileName or tableLayoutPanelSections.
            InitializeComponent();

            // In the designer construction stops here, because the remaining steps need a real
            // profile and the runtime singletons.
            if (DesignMode)
            {
                return;
            }

            DpiScaling.ScaleImageOnDpiChange(pictureBoxIcon, null);

            // Log
            StatusReporter.SetStatus($"EditProfileForm geöffnet für Profil \"{profile.General.Name}\"");

            // Barcode dialog
            PDFBarcodeProvider barcodeInstance = PDFBarcodeProvider.Instance;
            // The barcode provider singleton raises this event before reading a file, so the form
            // can show its options dialog. Dispose unsubscribes again, so a closed form is no
            // longer called.
            barcodeInstance.OnBeforeReadingFile += BarcodeOptions_FormClosing;

            // Must run before the working copy is taken below, because GetProfile2 returns the
            // field set here.
            SetProfile(profile);
            this.isNewProfile = isNewProfile;
            this.isInitialSetup = isInitialSetup;

            PDFPasswordProvider.Instance.AddProfilePasswordManager(profile.General.PasswordManager);

            this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);

            // Cancel stays the result when the form is closed by the cancel button or the window
            // frame; only ButtonOk_Click switches it to OK, after a successful apply.
            DialogResult = DialogResult.Cancel; // need to be the default value for dialog handling

            // Clear the placeholder row style that was created in the constructor
            tableLayoutPanelSections.RowStyles.Clear();
            // One AutoSize row for the header label that InitializeComponent placed at row 0. The
            // loop then adds one row per section, and one more follows for the bottom line.
            tableLayoutPanelSections.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            // Get a working copy of the profile
            workingCopy = Serializer.GetObjectCopy(GetProfile2());

            // Dispose removes this entry again; GetTopForm returns the entry added last.
            openForms.Add(this);

            // The helper gets its data through callbacks rather than values, so each time it asks
            // it sees the current working copy and cancel flag.
            OcrActivationHelper helper = new OcrActivationHelper();
            helper.SetOcrProvider(GetTempOcrProvider());
            helper.SetOcrSupportFactory(() => GetOcrSupport());
            helper.SetCanUseOcr(() => CanUseOcr());
            helper.SetOwnerWindowProvider(() => GetOwnerWindow());
            helper.SetOnCancelled(() => OnOcrCancelled());
            ocrHelper = helper;

            // User controls
            foreach (SettingsSection section in sectionTitles.Keys)
            {
                // In initial setup these two sections get no label at all. FindLabel then returns
                // null for them, and RefreshSectionLabel does nothing for them.
                if (isInitialSetup && (section == SettingsSection.FileGroup || section == SettingsSection.Advanced))
                {
                    continue;
                }

                // Rows are placed by explicit index from GetRowIndex, so the visual order comes
                // from the enum values, not from the enumeration order of sectionTitles.
                if (GetSelectableSections().Contains(section))
                {
                    tableLayoutPanelSections.Controls.Add(CreateSectionLabel(section), 0, GetRowIndex(section));
                }
                else if (section == SettingsSection.Tasks)
                {
                    // Tasks takes two rows: its grey heading at GetRowIndex and the task list
                    // directly beneath it. This is why GetRowIndex shifts each later section down
                    // by one.
                    tableLayoutPanelSections.Controls.Add(CreateSectionLabel(section), 0, GetRowIndex(section));


                    taskListControl = new TaskListControl();
                    taskListControl.Dock = DockStyle.Top;
                    taskListControl.AutoSize = true;
                    taskListControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    // The task list shows its task editor in the same panelDetail that the section
                    // controls use. Its selection event below lets the form flush and un-highlight
                    // the section that held the panel.
                    taskListControl.SetEditorPanel(panelDetail);
                    taskListControl.LoadProfile(workingCopy, this);
                    // The + combines the list's existing delegate with this handler, so handlers
                    // already set on the list are kept.
                    taskListControl.SetSelectionChanged(taskListControl.GetSelectionChanged() + TaskList_SelectionChanged);
                    taskListControl.SetListEmptied(taskListControl.GetListEmptied() + TaskList_ListEmptied);

                    tableLayoutPanelSections.Controls.Add(taskListControl, 0, GetRowIndex(section) + 1);
                }
                else
                {
                    tableLayoutPanelSections.Controls.Add(CreateSectionLabel(section), 0, GetRowIndex(section));
                }

                // One AutoSize row style per section. With 13 keys plus the header row and the
                // extra row below, the table gets 15 row styles for rows 0 to 14.
                tableLayoutPanelSections.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            // row for the bottom line
            tableLayoutPanelSections.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            // Opening on General needs the loop above to have created both the General label and
            // taskListControl, because SelectLabel uses both.
            Label label = FindLabel(SettingsSection.General);
            SelectLabel(label, (SettingsSection)label.Tag);
            // Hides Deferred processings unless the working copy has postponement switched on; the
            // Advanced control can toggle it again later.
            SetDeferredSectionVisible(IsPostponeProcessingEnabled());

            var settings = ProfileStore.Instance.GetSettings();
            if (settings != null)
            {
                // Restores the size saved by Form_FormClosed; GetFormDimension takes the stored
                // width and height and this form.
                var (width, height) = ZalvoNix.Classes.Settings.GetFormDimension(settings.ProfileSettingsFormWidth, settings.ProfileSettingsFormHeight, this);
                Width = width;
                Height = height;
            }
        }
        #endregion
        // public
        public Profile GetProfile2() // get
        {
            // Returns the original profile, not the working copy; GetProfile is the one that
            // returns edited data.
            return originalProfile;
        }
        public void SetProfile(Profile profile) // set
        {
            // Only swaps the reference and the header name; it rebuilds neither the working copy
            // nor the section controls.
            originalProfile = profile;
            labelProfileName.Text = originalProfile.General.Name;
        }
        public TempOCRProvider GetTempOcrProvider()
        {
            return tempOcrProvider;
        }
        public static ProfileSettingsForm GetTopForm()
        {
            // Null when no instance is open; otherwise the most recently constructed form that has
            // not yet been disposed.
            if (openForms.Count <= 0)
            {
                return null;
            }
            return openForms[openForms.Count - 1];
        }
        // private
        private void SelectGeneralSection()
        {
            // General
            Label label = FindLabel(SettingsSection.General);
            // Used when the task list becomes empty, so the panel shows a section again once the
            // last task is gone.
            SelectLabel(label, (SettingsSection)label.Tag);
        }
        private void DeselectCurrentSection()
        {
            // Same deselection steps as the first half of SelectLabel, but it also clears
            // displayedSection. The next SelectLabel then skips flushing a control that no longer
            // owns the panel.
            if (displayedSection != null)
            {
                sectionControls[(SettingsSection)displayedSection].ResetProfile(workingCopy);
                Control control = FindLabel((SettingsSection)displayedSection);
                control.BackColor = SystemColors.Window;
                control.ForeColor = SystemColors.ControlText;
                control.Text = GetSectionTitle((SettingsSection)displayedSection);
                labelProfileName.Text = workingCopy.General.Name;
                // Runs after the flush, so the provider holds the working copy's current password
                // manager.
                PDFPasswordProvider.Instance.AddProfilePasswordManager(workingCopy.General.PasswordManager);
                displayedSection = null;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {

                PDFBarcodeProvider barcodeInstance = PDFBarcodeProvider.Instance;
                // Without this the provider singleton would keep a reference to this form and call
                // BarcodeOptions_FormClosing after disposal.
                barcodeInstance.OnBeforeReadingFile -= BarcodeOptions_FormClosing;
            }

            if (disposing)
            {
                // Cleanup and removal happen only on explicit dispose; after removal, GetTopForm
                // no longer returns this form.
                GetTempOcrProvider().Cleanup();
                openForms.Remove(this);
            }

            // Disposes each created section control, whether on display or not. Controls removed
            // by panelDetail.Controls.Clear are no longer children of the form, so base.Dispose
            // would not reach them.
            foreach (var userControl in sectionControls.Values.Where(value => value is not null))
            {
                ((Control)userControl).Dispose();
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void BarcodeOptions_FormClosing(object sender, PDFBarcodeProvider.BarcodeConfigEventArgs e)
        {
            // The provider may raise the event while the form is being torn down; nothing is shown
            // then.
            if (IsDisposed || Disposing)
                return;

            // An empty path, or a file that no longer exists, leaves nothing to configure.
            if (string.IsNullOrEmpty(e.Path) || !File.Exists(e.Path))
            {
                return;
            }

            using (var barcodeOptions = new BarcodeOptions())
            {
                barcodeOptions.SetFilePath(e.Path);
                barcodeOptions.SetDetermination(e.DataDetermination);
                // The dialog is modal and owned by this form; the using block disposes it once it
                // closes.
                barcodeOptions.ShowDialog(this);
            }
        }
        private int GetRowIndex(SettingsSection section) // int for row
        {
            // Row 0 holds the header label, so General (0) goes to row 1.
            int value = (int)section + 1; // + 1
            // Sections after Tasks skip the extra row that holds the task list. Tasks (7) sits on
            // row 8 with its list on row 9, BottomLine (8) goes to row 10, FileGroup (10) to 12
            // and Overview (12) to 14.
            if ((int)section > (int)SettingsSection.Tasks)
            {
                value = value + 1;
            }
            return value;
        }
        private Label FindLabel(SettingsSection section)
        {
            // Linear search over the table's controls. Only labels tagged with a SettingsSection
            // match, so the untagged header label and the task list are passed over. Returns null
            // when no label exists, for example Advanced during initial setup.
            foreach (Control control in tableLayoutPanelSections.Controls)
            {
                if (control is Label)
                {
                    Label label = (Label)control;
                    if (label.Tag is SettingsSection)
                    {
                        SettingsSection param = (SettingsSection)label.Tag;

                        if (param == section)
                        {
                            return label;
                        }
                    }
                }
            }
            return null;
        }
        private Label CreateSectionLabel(SettingsSection section)
        {

            // Builds one of three label kinds: a clickable entry for a section with an editor, a
            // grey non-clickable heading for Tasks, or a 1-pixel light grey line for anything
            // else, which is BottomLine.
            if (GetSelectableSections().Contains(section))
            {
                Label mLabel_Name = new Label
                {
                    AutoSize = false,
                    Dock = DockStyle.Top,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Height = buttonOk.Height - DpiScaling.ScaleLength(this.Handle, 3),
                    Tag = section,
                    Text = GetSectionTitle(section),
                    Padding = new Padding(7, 0, 0, 0)
                };

                // The lambda captures the label itself, so a click selects exactly the section
                // stored in its Tag.
                mLabel_Name.Click += (object sender, EventArgs e) =>
                {
                    SelectLabel(mLabel_Name, (SettingsSection)mLabel_Name.Tag);
                };

                return mLabel_Name;
            }
            else if (section == SettingsSection.Tasks)
            {
                Label mLabel_Name = new Label
                {
                    AutoSize = false,
                    Dock = DockStyle.Top,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Height = buttonOk.Height - 3,
                    Tag = section,
                    Text = "   " + LocalizedStrings.TasksSectionTitle() + "   ",
                    Margin = new Padding(12, 5, 3, 0),
                    Padding = new Padding(7, 0, 0, 0),
                    ForeColor = Color.FromArgb(156, 156, 156)
                };

                return mLabel_Name;
            }
            else
            {
                // Height 1, a grey background and wide side margins draw a separator line instead
                // of text.
                Label mLabel_Name = new Label
                {
                    AutoSize = false,
                    Dock = DockStyle.Top,
                    Height = 1,
                    Tag = section,
                    Text = string.Empty,
                    Margin = new Padding(22, 8, 153, 8),
                    Padding = new Padding(7, 0, 0, 0),
                    BackColor = Color.LightGray
                };

                return mLabel_Name;
            }
        }
        /// <summary>
        /// False when the working copy, its General part or its postponement settings are missing.
        /// </summary>
        private bool IsPostponeProcessingEnabled() { return workingCopy?.General?.Postponement?.PostponeProcessing ?? false; } // get
        private void SetDeferredSectionVisible(bool visible)
        {
            Label label = FindLabel(SettingsSection.DeferredProcessings);
            if (label == null)
                return;

            // Selection moves to General before hiding, so the hidden entry is never the selected
            // one.
            if (!visible && selectedSection == SettingsSection.DeferredProcessings)
            {
                var generalLabel = FindLabel(SettingsSection.General);
                if (generalLabel != null) SelectLabel(generalLabel, SettingsSection.General);
            }

            label.Visible = visible;
        }

        private List<SettingsSection> GetSelectableSections() // GetControlPanelSectionList
        {
            // sectionControls has no Tasks or BottomLine key, so this filter returns all of its
            // keys; the list is rebuilt on each call.
            return sectionControls.Keys
                                   .Where(k => k is not SettingsSection.Tasks and not SettingsSection.BottomLine)
                                   .ToList();

        }

        private List<SettingsSection> GetLoadedSections()
        {
            // Only sections whose control has been created, that is, opened at least once.
            // Sections never opened are neither flushed nor validated.
            return sectionControls.Keys.Where(key => key is not SettingsSection.Tasks and not SettingsSection.BottomLine && sectionControls[key] != null).ToList();
        }

        public Profile GetProfile() // GetWorkingCopy
        {
            // Flushes each created control into the working copy, including ones not on display,
            // then returns a deep copy so callers cannot change the working copy.
            foreach (var userControl in GetLoadedSections())
            {
                sectionControls[userControl].ResetProfile(workingCopy); // store the last displayed
            }
            return PDFShared.Classes.Serializer.GetObjectCopy(workingCopy);
        }
        /// <summary>
        /// Compares four top-level tokens of two TypeNameHandling.All JSON texts: $type, Name,
        /// DisplayId and the $content of MonitoredFolders. A token missing on both sides counts as
        /// equal, since JToken.DeepEquals returns true for two nulls.
        /// </summary>
        private static bool HasIdentityChanged(string origJson, string newJson)
        {
            try
            {
                var mJ1 = Newtonsoft.Json.Linq.JObject.Parse(origJson);
                var mJ2 = Newtonsoft.Json.Linq.JObject.Parse(newJson);

                return !Newtonsoft.Json.Linq.JToken.DeepEquals(mJ1["$type"], mJ2["$type"]) ||
                       !Newtonsoft.Json.Linq.JToken.DeepEquals(mJ1["Name"], mJ2["Name"]) ||
                       !Newtonsoft.Json.Linq.JToken.DeepEquals(mJ1["DisplayId"], mJ2["DisplayId"]) ||
                       !Newtonsoft.Json.Linq.JToken.DeepEquals(mJ1["MonitoredFolders"]?["$content"],
                                                               mJ2["MonitoredFolders"]?["$content"]);
            }
            catch
            {
                // If either text fails to parse as a JSON object, any difference at all counts as
                // a change.
                return origJson != newJson;
            }
        }
        private bool ConfirmProfileChange(int profileId)
        {
            // Reuses the deletion guard with a single profile Id; false means the user declined,
            // and nothing is saved.
            return ProfileDeletionGuard.ConfirmDeletion(LocalizedStrings.LocalizedText69(), new int[] { profileId });
        }

        /// <summary>
        /// Returns true only when the profile was validated, written into the original object and
        /// saved. Order matters: controls flush into the working copy, hints and validation run on
        /// that copy, and only then do controls write into the original.
        /// </summary>
        private bool ApplyChanges()
        {
            DiagnosticLogger.Log($"Speicherung profil {originalProfile?.General?.Name} Id: {originalProfile?.General?.Id}");

            // The same settings produce origJson and newJson, so the string comparison of the two
            // compares like with like.
            var settings = new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.All,
                Formatting = Newtonsoft.Json.Formatting.Indented
            };

            // Taken before anything is written, so it holds the profile's state at the start of
            // this apply.
            var origJson = JsonConvert.SerializeObject(GetProfile2(), settings);
            // Serialized with default settings and later compared with absoluteFinalFolders, to
            // tell SaveProfiles whether the monitored folders changed.
            var absoluteOrigFolders = JsonConvert.SerializeObject(GetProfile2().MonitoredFolders);

            // Update the files in the working copy
            var allUserControls = GetLoadedSections();
            foreach (var userControl in allUserControls)
            {
                sectionControls[userControl].ResetProfile(workingCopy); // store the last displayed
            }

            // Without extraction rules, the example files section is left out of validation.
            if (!workingCopy.ExtractionRules.Items.Any())
            {
                allUserControls = allUserControls.Except([SettingsSection.ExampleFiles]).ToList();
            }

            // Tasks are saved into the working copy before the hints run, so RuleValidator sees
            // the current tasks.
            StoreTaskSettings();

            if (!ConfirmValidationHints())
            {
                return false;
            }

            // Drops extraction-result filter entries whose RuleId matches no rule in the working
            // copy. For example, entries for rules 3 and 5 with only rule 3 present leave just the
            // entry for 3.
            workingCopy.Filter.PDF_ExtractionResult.Items.RemoveAll(x =>
            {

                var rule = workingCopy.ExtractionRules.Items.Where(r => r.General.Id == x.RuleId).FirstOrDefault();

                if (rule == null)
                {
                    return true;
                }

                return false;
            });


            // Let all controls validate their input
            foreach (var userControl in allUserControls)
            {
                // The first invalid section is brought up and saving stops; sections after it are
                // not checked.
                if (!sectionControls[userControl].IsProfileValid(workingCopy))
                {
                    var label = FindLabel(userControl);
                    SelectLabel(label, (SettingsSection)label.Tag);
                    return false;
                }
            }

            // Enforce certain settings
            taskListControl.SetProfile(workingCopy);
            // The task list must be given the working copy before ValidateTasks and
            // UpdateExtractionRules run.
            if (!taskListControl.ValidateTasks(workingCopy))
            {
                return false;
            }
            taskListControl.UpdateExtractionRules();

            // Validate the edited data, which can only be done here since some information might be edited on separate pages
            if (taskListControl.ShowFirstInvalidTask())
            {
                return false;
            }

            // Store the edited data into the working copy
            taskListControl.SaveTasks(workingCopy);

            // Only update some settings if necessary
            var newJson = JsonConvert.SerializeObject(workingCopy, settings);
            // Any textual difference from the state at the start marks the profile as modified and
            // sets ModifiedTime below.
            bool wasModified = newJson != origJson;
            // True when one of the tokens compared in HasIdentityChanged differs; this drives the
            // confirmation below and the new CreationTime.
            bool wasNew = HasIdentityChanged(origJson, newJson);

            DiagnosticLogger.Log($"ProfileEqual empty Ids {wasNew}");

            if (wasNew && !ConfirmProfileChange(GetProfile2().General.Id))
            {
                return false;
            }

            DiagnosticLogger.Log("Dynamisches File (54)-(57) in ApplyChanges gelöscht");

            // The original profile receives the edits through each created control and the task
            // list, not by copying the working copy over it.
            foreach (var userControl in GetLoadedSections())
            {
                sectionControls[userControl].ResetProfile(GetProfile2());
            }
            taskListControl.SaveTasks(GetProfile2());
            // Set by ConfirmValidationHints earlier in this same call, before any of its early
            // returns.
            GetProfile2().General.AcknowledgedEarlierStopProfileIds = acknowledgedStopProfileIds;

            if (wasModified)
            {
                // Local time is used for both timestamps.
                GetProfile2().General.ModifiedTime = DateTime.Now;
            }
            if (wasNew)
            {
                GetProfile2().General.CreationTime = DateTime.Now;
            }

            // Replaces the stored entry that has the same Id. If none matches, the list is left as
            // it is and SaveProfiles still runs.
            for (int iProfile = 0; iProfile < ProfileStore.Instance.UserProfiles.List.Count; iProfile++)
            {
                if (ProfileStore.Instance.UserProfiles.List[iProfile].General.Id == GetProfile2().General.Id)
                {
                    ProfileStore.Instance.UserProfiles.List[iProfile] = GetProfile2();
                    break;
                }
            }

            var absoluteFinalFolders = JsonConvert.SerializeObject(GetProfile2().MonitoredFolders);

            DiagnosticLogger.Log("Save Profiles Start");
            // The flag is true only when the folder JSON differs from its state at the start of
            // this apply.
            ProfileStore.Instance.SaveProfiles(absoluteFinalFolders != absoluteOrigFolders);
            DiagnosticLogger.Log("Save Profiles End");

            return true;
        }
        /// <summary>
        /// Returns false when saving must stop, either because enabled hints exist or because the
        /// user declines the warnings. Hints about earlier stop profiles appear only when
        /// EarlierStopProfileHint says a confirmation is needed.
        /// </summary>
        private bool ConfirmValidationHints()
        {

            // Falls back to loading the profiles when the store has no list; the validators get a
            // new list rather than the store's own.
            var allProfiles = new List<Profile>(ProfileStore.Instance.UserProfiles?.List ?? PDFShared.Classes.Profiles.Load().List);

            List<FolderTaskSpec> mHints = RuleValidator.Validate(workingCopy, allProfiles, isInitialSetup);

            // Ids of earlier stop profiles that cover this profile; they are weighed below against
            // the ids acknowledged before.
            var mCoveringIds = StopProfileOverlapDetector.GetEarlierStopProfilesCoveringProfiles(workingCopy, allProfiles).Select(p => p.General.Id).ToList();
            var mPreviouslyAcknowledged = GetProfile2().General.AcknowledgedEarlierStopProfileIds;

            // A missing option counts as showing the hint; only an explicit false turns it off.
            var mShowEarlierStopHint = Options.Instance?.Other?.ShowEarlierStopProfilesHintWhenSaving != false;

            var mNeedsConfirmation = EarlierStopProfileHint.NeedsConfirmation(mCoveringIds, mPreviouslyAcknowledged, mShowEarlierStopHint);

            // When no confirmation is needed, hints about earlier stop profiles are dropped, so
            // they neither block nor prompt.
            if (!mNeedsConfirmation)
            {
                mHints.RemoveAll(h => h.GetWarningCode() == ProfileWarningCode.EarlierStopProfiles);
            }

            var mHasActionableCriterion = mHints.Any(h => h.GetWarningCode() == ProfileWarningCode.EarlierStopProfiles);

            // Computed before any return, so ApplyChanges has a value to store. It is recomputed
            // as confirmed only if the user accepts such a hint below.
            acknowledgedStopProfileIds = EarlierStopProfileHint.GetAcknowledgementToSave(mCoveringIds, mPreviouslyAcknowledged, confirmedNow: false);

            if (mHints.Count == 0)
            {
                return true; // nothing to confirm
            }

            var mNewline = Environment.NewLine + Environment.NewLine;
            // Enabled hints cannot be confirmed away. Their folder paths are listed, separated by
            // blank lines, the first one's target is focused, and saving stops.
            var mBlockingHints = mHints.Where(h => h.IsEnabled()).ToList();
            if (mBlockingHints.Count > 0)
            {
                var mMessage = LocalizedStrings.LocalizedString39() + mNewline +
                               string.Join(mNewline,
                                   mBlockingHints.Select(h => " " + h.GetFolderPath()));
                MessageBox.Show(mMessage, LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Jumps to the task or section linked to the first hint.
                HandleTaskAction(mBlockingHints[0].GetMode());
                return false;
            }

            // The remaining hints are warnings: declining jumps to the first one, while accepting
            // lets saving continue.
            if (!ProfileChoiceForm.Confirm(this, mHints, out bool mDontShowAgain))
            {
                HandleTaskAction(mHints[0].GetMode());
                return false;
            }

            if (mHasActionableCriterion)
            {
                acknowledgedStopProfileIds = EarlierStopProfileHint.GetAcknowledgementToSave(mCoveringIds, mPreviouslyAcknowledged, confirmedNow: true);
                // "Don't show again" is written to the global options and saved at once, and only
                // when an earlier-stop hint was among the warnings.
                if (mDontShowAgain)
                {
                    if (Options.Instance?.Other != null)
                    {
                        Options.Instance.Other.ShowEarlierStopProfilesHintWhenSaving = false;
                        Options.Instance.Save();
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// An index of 0 or more selects that task; when that fails, the Tasks entry is used. A
        /// negative index means a section: flagged items open the filter with its extracted data,
        /// and others open the section given by GetItem.
        /// </summary>
        public void HandleTaskAction(ItemWithIndex item) // OnFocusRequest
        {
            if (item == null)
            {
                return;
            }

            if (item.GetIndex() >= 0)
            {
                if (!SelectTask(item.GetIndex()))
                {
                    RefreshSectionLabel(SettingsSection.Tasks);
                }
            }
            else
            {
                if (item.IsFlagged())
                {
                    RefreshFilterSection();
                }
                else
                {
                    RefreshSectionLabel(item.GetItem());
                }
            }
        }

        public bool IsInitialSetup() { return isInitialSetup; }

        #region Steuerung
        /// <summary>
        /// The form closes with OK only after a successful apply; otherwise it stays open.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (ApplyChanges())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// DialogResult stays Cancel as set in the constructor; the working copy is discarded with
        /// the form.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves without closing; the form stays open whatever the result.
        /// </summary>
        private void ButtonApply_Click(object sender, EventArgs e)
        {
            ApplyChanges();
        }
        /// <summary>
        /// To switch sections, the control on display hands its edits to the working copy. The new
        /// section's control is then created if needed, filled from the working copy and placed in
        /// a new SectionPanel.
        /// </summary>
        private void SelectLabel(Label label, SettingsSection section) // SelectLabel
        {
            StatusReporter.SetStatus($"SelectLabel {section} Profil: {workingCopy?.General.Name}");

            IProfileProcessor userControl;

            // De-selection of old control
            if (displayedSection != null)
            {
                userControl = sectionControls[(SettingsSection)displayedSection];
                userControl.ResetProfile(workingCopy); // store the last displayed
                Control control = FindLabel((SettingsSection)displayedSection);
                control.BackColor = SystemColors.Window;
                control.ForeColor = SystemColors.ControlText;
                control.Text = GetSectionTitle((SettingsSection)displayedSection);

                labelProfileName.Text = workingCopy.General.Name;
                PDFPasswordProvider.Instance.AddProfilePasswordManager(workingCopy.General.PasswordManager);
            }

            // Any task selection is cleared, since the detail panel now belongs to a section
            // control.
            taskListControl.ClearSelection(); // hide

            this.selectedSection = section;

            // Selecting the new control
            label.BackColor = SystemColors.Highlight;
            label.ForeColor = SystemColors.HighlightText;

            // The overview reads tasks from the working copy, so pending task edits are saved into
            // it first.
            if (section == SettingsSection.Overview)
            {
                StoreTaskSettings();
            }

            userControl = GetOrCreateControl(selectedSection.Value);
            // Refills the control each time it is shown, so edits made in other sections since its
            // last display appear in it.
            userControl.ApplyProfile(workingCopy);

            // Stretches the detail panel to the right edge of its parent, minus its own right
            // margin.
            panelDetail.Width = panelDetail.Parent.ClientSize.Width -
                                             panelDetail.Left -
                                             panelDetail.Margin.Right;

            // Removes the previous SectionPanel or task editor; the removed section control stays
            // cached in sectionControls for reuse.
            panelDetail.Controls.Clear();
            SectionPanel panel = new SectionPanel()
            {
                Padding = new Padding(0, 0, 8, 8),
                Dock = DockStyle.Fill
            };
            panelDetail.Controls.Add(panel);
            panel.Controls.Add(userControl as UserControl);

            // Editors listed in FillsPanel take the whole panel. Others dock to the top with their
            // height fitted to their content, and the SectionPanel scrolls.
            if (FillsPanel())
            {
                (userControl as UserControl).Dock = DockStyle.Fill;
            }
            else
            {
                (userControl as UserControl).Dock = DockStyle.Top;
                AutoSizeHelper.FitHeightToContent(userControl as UserControl);
            }

            (userControl as UserControl).Visible = true;
            panel.AutoScroll = true;
            // Remembered so the next switch, or DeselectCurrentSection, flushes and un-highlights
            // this section.
            displayedSection = selectedSection.Value;

            // Starts the one-second title refresh; nothing in this form disables it again.
            timerRefreshLabel.Enabled = true; // Call Tick Event

            bool FillsPanel()
            {
                return userControl is OverviewControl
                    || userControl is ExtractionRulesPanel
                    || userControl is ProfileEditorControl
                    || userControl is FileGroupEditor
                    || userControl is DeferredProcessingControl;
            }
        }

        /// <summary>
        /// Errors while saving tasks are logged instead of thrown, so opening the overview or
        /// applying continues.
        /// </summary>
        private void StoreTaskSettings()
        {
            try
            {
                taskListControl.SaveTasks(workingCopy);
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        #endregion
        #region Funktion
        /// <summary>
        /// Selects a section's label and pumps pending window messages, so the change is painted
        /// before the caller goes on. Sections that have no label are ignored.
        /// </summary>
        public void RefreshSectionLabel(SettingsSection section)
        {
            // The Tasks label only heads the task list and has no section control: the list is
            // shown instead, with its first task selected where it has one.
            if (section == SettingsSection.Tasks)
            {
                // If no first task can be selected, the task list is scrolled into view instead.
                if (taskListControl != null && !SelectTask(0))
                    tableLayoutPanelSections.ScrollControlIntoView(taskListControl);
                return;
            }

            var mLabel = FindLabel(section);

            if (mLabel != null)
            {
                SelectLabel(mLabel, section);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// After the filter section is shown, its control is asked to show extracted data, provided
        /// it is a ProfileEditorControl.
        /// </summary>
        public void RefreshFilterSection()
        {
            RefreshSectionLabel(SettingsSection.Filter);

            (sectionControls[SettingsSection.Filter] as ProfileEditorControl)?.ShowExtractedData();

            Application.DoEvents();
        }
        public string TranslateOcrText(string text)
        {
            // Null when there is no helper; otherwise the helper maps the path to its alternate
            // path.
            return ocrHelper?.ResolveAlternatePath(text);
        }
        // The previews ask for the path of a file's OCR text under these names.
        public string GetContentPath(string path) { return TranslateOcrText(path); }
        /// <summary>
        /// Same mapping as GetContentPath.
        /// </summary>
        public string GetPdfContentPath(string path) { return TranslateOcrText(path); }
        public string GetOcrContentPath(string path) { return TranslateOcrText(path); }
        /// <summary>
        /// Switches OCR on in the working copy, refreshes the OCR control if it was ever created,
        /// and rebuilds the label title.
        /// </summary>
        public void OnOcrActivated() // EnableOCROption
        {
            workingCopy.OcrSupport.Active = true;
            var userControlInstance = sectionControls[SettingsSection.OcrSupport];
            userControlInstance?.ApplyProfile(workingCopy);
            Label labelc = FindLabel(SettingsSection.OcrSupport);
            if (labelc != null)
            {
                // When the OCR control was never created, the title is built from originalProfile
                // rather than from the working copy.
                labelc.Text = GetSectionTitle(SettingsSection.OcrSupport);
            }
        }
        public void RefreshOcrSection() // SelectOCROptionMenuEntry
        {
            RefreshSectionLabel(SettingsSection.OcrSupport);
            Application.DoEvents();
        }
        /// <summary>
        /// False without a task list; otherwise returns whatever SelectTaskOfType reports.
        /// </summary>
        public bool SelectTask(TaskSettings.Types taskType)
        {
            if (taskListControl == null)
                return false;
            return taskListControl.SelectTaskOfType(taskType);
        }
        public bool SelectTask(int index)
        {
            return taskListControl != null && taskListControl.SelectTaskAt(index);
        }
        public SettingsSection? GetSelectedSection() { return selectedSection; } // get
        public TaskSettings GetTaskSettings() { return taskListControl?.GetSelectedTask()?.GetTaskSettings(); } // get
        /// <summary>
        /// Adds a task of that type and selects it; nothing happens without a task list.
        /// </summary>
        public void AddTaskOfType(TaskSettings.Types taskType)
        {
            if (taskListControl != null)
            {
                taskListControl.AddAndSelectTask(taskType);
            }
        }
        // The task runner adds a task of a type to an emptied list, or picks the profile's task of a type.
        public void ExecuteTask(TaskSettings.Types taskType) { AddTaskOfType(taskType); }
        /// <summary>
        /// Unlike ExecuteTask this adds nothing; it returns SelectTask's result for that type.
        /// </summary>
        public bool ExecuteTaskAlone(TaskSettings.Types taskType) { return SelectTask(taskType); }
        public Label GetSectionLabel(SettingsSection section) // FindLabelFromProfilePart
        {
            return FindLabel(section);
        }

        public Control GetDetailPanel() // GetParentPanel
        {
            return panelDetail;
        }
        /// <summary>
        /// Null when the task list is missing or has no selected task.
        /// </summary>
        public ITaskSettingsProvider GetTaskPanelState() { return taskListControl?.GetSelectedTask(); } // get
        public TaskListControl GetTasksPanel() { return taskListControl; } // get
        #endregion

        // Events
        private void TimerRefreshLabel_Tick(object sender, EventArgs e)
        {
            // Rebuilds the title from current data. A missing label or an unset selectedSection
            // throws, and the empty catch keeps the timer running silently.
            try
            {
                (FindLabel(selectedSection.Value)).Text = GetSectionTitle(selectedSection.Value);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the title for the side menu
        /// </summary>
        private string GetSectionTitle(SettingsSection section)
        {
            // A created control formats the template itself, so its count follows its live state;
            // without one, counts come from originalProfile. The section must be a key of
            // sectionControls, or the indexer throws.
            if (sectionControls[section] != null)
            {
                return sectionControls[section].FormatLabel(sectionTitles[section]);
            }

            switch (section)
            {
                case SettingsSection.General:
                    return sectionTitles[section];
                case SettingsSection.Advanced:
                    // The count is appended only when above zero; for example, 2 active options
                    // give the title followed by "(2)".
                    int amountActivatedAdvancedOptions = PDFShared.Classes.General.GetActiveAdvancedOptionCount(originalProfile);
                    if (amountActivatedAdvancedOptions > 0)
                    {
                        return string.Format(sectionTitles[section] + " ({0})", amountActivatedAdvancedOptions);
                    }

                    return sectionTitles[section];
                case SettingsSection.FileGroup:
                    // Two secondary subgroups count as 3, the primary plus two. No secondary
                    // subgroups with a multi-file primary counts as 1; otherwise the plain title
                    // is shown.
                    int amountFileGroups = originalProfile.FileGroup.SecondarySubgroups.Any() ? originalProfile.FileGroup.SecondarySubgroups.Count + 1 : 0;
                    if (!originalProfile.FileGroup.SecondarySubgroups.Any()
                        && originalProfile.FileGroup.PrimarySubgroupCanContainMultipleFiles)
                    {
                        amountFileGroups = 1;
                    }
                    if (amountFileGroups > 0)
                    {
                        return string.Format(sectionTitles[section] + " ({0})", amountFileGroups);
                    }

                    return sectionTitles[section];
                case SettingsSection.MonitoredFolders:
                    // The template already holds {0}, so 4 folder paths give the folders title
                    // followed by "(4)".
                    return string.Format(sectionTitles[section], originalProfile.MonitoredFolders.Paths.Count);
                case SettingsSection.OcrSupport:
                    if (originalProfile.OcrSupport.Active)
                    {
                        return string.Format(sectionTitles[section] + " ({0})", 1);
                    }

                    return sectionTitles[section];
                case SettingsSection.Filter:
                    int amountActivatedFilters = originalProfile.Filter.GetTotalFilterCount();
                    if (amountActivatedFilters > 0)
                    {
                        return string.Format(LocalizedStrings.LocalizedText35() + " ({0})", amountActivatedFilters);
                    }

                    return LocalizedStrings.LocalizedText35();
                case SettingsSection.ExampleFiles:
                    // Example files and rules always show their count, including 0.
                    return string.Format(sectionTitles[section], originalProfile.ExampleFiles.Count);
                case SettingsSection.Rules:
                    return string.Format(sectionTitles[section], originalProfile.ExtractionRules.Items.Count);
                case SettingsSection.Tasks:
                    return sectionTitles[section];
                case SettingsSection.BottomLine:
                    return sectionTitles[section];
                case SettingsSection.Subsequently:
                    int amountSubsequently = NotificationSettingsControl.CountEnabledNotifications(originalProfile);
                    if (amountSubsequently > 0)
                    {
                        return string.Format(LocalizedStrings.GetResourceString25376765() + " ({0})", amountSubsequently);
                    }

                    return LocalizedStrings.GetResourceString25376765();
                case SettingsSection.Overview:
                    return sectionTitles[section];
                case SettingsSection.DeferredProcessings:
                    // Counts the deferred processings for this profile's Id across the stored
                    // profiles; an empty list is used when the store has none.
                    int amountDefferred = new DeferredProcessingManager(ProfileStore.Instance.UserProfiles?.List ?? new List<Profile>()).GetCountForProfile(originalProfile.General.Id);
                    if (amountDefferred > 0)
                        return string.Format(SharedGlobalStrings.VerzoegerteVerarbeitungenTab + " ({0})", amountDefferred);

                    return SharedGlobalStrings.VerzoegerteVerarbeitungenTab;

                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Creates a section's control on first use and caches it; later calls return the same
        /// instance, which keeps its state between switches.
        /// </summary>
        private IProfileProcessor GetOrCreateControl(SettingsSection section)
        {
            if (sectionControls[section] == null)
            {
                switch (section)
                {
                    case SettingsSection.General:
                        ProfileGeneralSettingsControl Profile_Control = new ProfileGeneralSettingsControl();
                        // Keeps the header name in step with edits in the General section.
                        Profile_Control.NameChanged += new EventHandler<ProfileGeneralSettingsControl.NameChangedEventArgs>(this.ProfileControl_NameChanged);
                        sectionControls[section] = Profile_Control;
                        break;
                    case SettingsSection.Advanced:
                        ProfileOptionsEditor advancedOptions_Control = new ProfileOptionsEditor();
                        // Showing or hiding Deferred processings follows the postponement setting
                        // of the Advanced control as soon as its settings change.
                        advancedOptions_Control.AddSettingsChangedHandler((object sender, System.EventArgs e) =>
                        {
                            this.SetDeferredSectionVisible(advancedOptions_Control.IsPostponementEnabled());
                        });
                        sectionControls[section] = advancedOptions_Control;
                        break;
                    case SettingsSection.FileGroup:
                        FileGroupEditor fileGroup_Control = new FileGroupEditor();
                        // FileGroupEditor gets this form as its IProfileProvider.
                        fileGroup_Control.SetProfileProvider(this);
                        sectionControls[section] = fileGroup_Control;
                        break;
                    case SettingsSection.MonitoredFolders:
                        ProfileFoldersControl folders_Control = new ProfileFoldersControl();
                        sectionControls[section] = folders_Control;
                        break;
                    case SettingsSection.OcrSupport:
                        OcrSupportControl ocrSupport_Control = new OcrSupportControl();
                        sectionControls[section] = ocrSupport_Control;
                        break;
                    case SettingsSection.Filter:
                        ProfileEditorControl filter_Control = new ProfileEditorControl();
                        sectionControls[section] = filter_Control;
                        break;
                    case SettingsSection.ExampleFiles:
                        ExampleFilesControl files_Control = new ExampleFilesControl();
                        sectionControls[section] = files_Control;
                        break;
                    case SettingsSection.Rules:
                        ExtractionRulesPanel dataRule_Control = new ExtractionRulesPanel();
                        sectionControls[section] = dataRule_Control;
                        break;
                    case SettingsSection.Subsequently:
                        NotificationSettingsControl subsequentlyControl = new NotificationSettingsControl();
                        sectionControls[section] = subsequentlyControl;
                        break;
                    case SettingsSection.DeferredProcessings:
                        DeferredProcessingControl deferredProcessingsControl = new DeferredProcessingControl();
                        sectionControls[section] = deferredProcessingsControl;
                        break;
                    case SettingsSection.Overview:
                        OverviewControl overview_Control = new OverviewControl();
                        sectionControls[section] = overview_Control;
                        break;
                }
            }
            return sectionControls[section];
        }
        private void ProfileControl_NameChanged(object sender, ProfileGeneralSettingsControl.NameChangedEventArgs e)
        {
            this.labelProfileName.Text = e.GetName();
        }
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only stores width and height in the settings object; it is not saved here.
            var settings = ProfileStore.Instance.GetSettings();
            if (settings != null)
            {
                settings.ProfileSettingsFormWidth = Width;
                settings.ProfileSettingsFormHeight = Height;
            }
        }
        private OcrSupport GetOcrSupport()
        {
            return workingCopy?.OcrSupport;
        }
        /// <summary>
        /// False after a cancel; otherwise follows the working copy's OCR Active flag, and is false
        /// when that is missing.
        /// </summary>
        private bool CanUseOcr()
        {
            if (!ocrCancelled)
            {
                return workingCopy?.OcrSupport?.Active ?? false;
            }
            return false;
        }
        private IWin32Window GetOwnerWindow()
        {
            // Dialogs the helper opens are owned by whatever form is active, falling back to this
            // one.
            IWin32Window activeForm = Form.ActiveForm;
            return activeForm ?? this;
        }
        private void OnOcrCancelled()
        {
            ocrCancelled = true;
        }
        /// <summary>
        /// A task selected in the list takes over panelDetail, so the section on display is flushed
        /// and un-highlighted.
        /// </summary>
        private void TaskList_SelectionChanged(object sender, EventArgs e)
        {
            DeselectCurrentSection();
        }
        /// <summary>
        /// When the last task is removed, General is shown again.
        /// </summary>
        private void TaskList_ListEmptied(object sender, EventArgs e)
        {
            SelectGeneralSection();
        }
        /// <summary>
        /// Designer layout: the header label sits in row 0 of tableLayoutPanelSections, the button
        /// row holds Apply, Cancel and OK, and the timer gets a 1000 ms interval but is not started
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProfileSettingsForm));
            labelSectionsHeader = new Label();
            tableLayoutPanelSections = new TableLayoutPanel();
            tableLayoutPanelMain = new TableLayoutPanel();
            pictureBoxIcon = new PictureBox();
            flowLayoutPanelTitle = new FlowLayoutPanel();
            labelTitle = new Label();
            labelProfileName = new Label();
            flowLayoutPanelButtons = new FlowLayoutPanel();
            buttonApply = new Button();
            buttonCancel = new Button();
            buttonOk = new Button();
            groupBoxContent = new GroupBox();
            panelSeparator = new Panel();
            panelDetail = new Panel();
            panelDetailContent = new Panel();
            timerRefreshLabel = new System.Windows.Forms.Timer(components);
            tableLayoutPanelSections.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            ((ISupportInitialize)pictureBoxIcon).BeginInit();
            flowLayoutPanelTitle.SuspendLayout();
            flowLayoutPanelButtons.SuspendLayout();
            groupBoxContent.SuspendLayout();
            panelDetail.SuspendLayout();
            SuspendLayout();
            // 
            // labelSectionsHeader
            // 
            resources.ApplyResources(labelSectionsHeader, "labelSectionsHeader");
            labelSectionsHeader.BackColor = Color.FromArgb(240, 240, 240);
            labelSectionsHeader.ForeColor = Color.DimGray;
            labelSectionsHeader.Name = "labelSectionsHeader";
            // 
            // tableLayoutPanelSections
            // 
            resources.ApplyResources(tableLayoutPanelSections, "tableLayoutPanelSections");
            tableLayoutPanelSections.BackColor = SystemColors.Window;
            tableLayoutPanelSections.Controls.Add(labelSectionsHeader, 0, 0);
            tableLayoutPanelSections.Name = "tableLayoutPanelSections";
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(tableLayoutPanelMain, "tableLayoutPanelMain");
            tableLayoutPanelMain.BackColor = SystemColors.Window;
            tableLayoutPanelMain.Controls.Add(pictureBoxIcon, 0, 0);
            tableLayoutPanelMain.Controls.Add(flowLayoutPanelTitle, 1, 0);
            tableLayoutPanelMain.Controls.Add(flowLayoutPanelButtons, 2, 2);
            tableLayoutPanelMain.Controls.Add(groupBoxContent, 0, 1);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // pictureBoxIcon
            // 
            resources.ApplyResources(pictureBoxIcon, "pictureBoxIcon");
            pictureBoxIcon.Name = "pictureBoxIcon";
            pictureBoxIcon.TabStop = false;
            // 
            // flowLayoutPanelTitle
            // 
            resources.ApplyResources(flowLayoutPanelTitle, "flowLayoutPanelTitle");
            flowLayoutPanelTitle.Controls.Add(labelTitle);
            flowLayoutPanelTitle.Controls.Add(labelProfileName);
            flowLayoutPanelTitle.Name = "flowLayoutPanelTitle";
            // 
            // labelTitle
            // 
            resources.ApplyResources(labelTitle, "labelTitle");
            labelTitle.Name = "labelTitle";
            // 
            // labelProfileName
            // 
            resources.ApplyResources(labelProfileName, "labelProfileName");
            labelProfileName.ForeColor = Color.DimGray;
            labelProfileName.Name = "labelProfileName";
            // 
            // flowLayoutPanelButtons
            // 
            resources.ApplyResources(flowLayoutPanelButtons, "flowLayoutPanelButtons");
            flowLayoutPanelButtons.BackColor = SystemColors.Window;
            flowLayoutPanelButtons.Controls.Add(buttonApply);
            flowLayoutPanelButtons.Controls.Add(buttonCancel);
            flowLayoutPanelButtons.Controls.Add(buttonOk);
            flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            // 
            // buttonApply
            // 
            resources.ApplyResources(buttonApply, "buttonApply");
            buttonApply.Name = "buttonApply";
            buttonApply.UseVisualStyleBackColor = true;
            buttonApply.Click += new EventHandler(ButtonApply_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(ButtonCancel_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(buttonOk, "buttonOk");
            buttonOk.Name = "buttonOk";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(ButtonOk_Click);
            // 
            // groupBoxContent
            // 
            resources.ApplyResources(groupBoxContent, "groupBoxContent");
            groupBoxContent.BackColor = SystemColors.Window;
            tableLayoutPanelMain.SetColumnSpan(groupBoxContent, 2);
            groupBoxContent.Controls.Add(panelSeparator);
            groupBoxContent.Controls.Add(tableLayoutPanelSections);
            groupBoxContent.Controls.Add(panelDetail);
            groupBoxContent.Name = "groupBoxContent";
            groupBoxContent.TabStop = false;
            // 
            // panelSeparator
            // 
            resources.ApplyResources(panelSeparator, "panelSeparator");
            panelSeparator.BackColor = Color.FromArgb(234, 234, 234);
            panelSeparator.Name = "panelSeparator";
            // 
            // panelDetail
            // 
            resources.ApplyResources(panelDetail, "panelDetail");
            panelDetail.BackColor = SystemColors.Window;
            panelDetail.Controls.Add(panelDetailContent);
            panelDetail.Name = "panelDetail";
            // 
            // panelDetailContent
            // 
            resources.ApplyResources(panelDetailContent, "panelDetailContent");
            panelDetailContent.Name = "panelDetailContent";
            // 
            // timerRefreshLabel
            // 
            timerRefreshLabel.Interval = 1000;
            timerRefreshLabel.Tick += new EventHandler(TimerRefreshLabel_Tick);
            // 
            // ProfileSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(tableLayoutPanelMain);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProfileSettingsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            FormClosed += new FormClosedEventHandler(Form_FormClosed);
            tableLayoutPanelSections.ResumeLayout(false);
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMain.PerformLayout();
            ((ISupportInitialize)pictureBoxIcon).EndInit();
            flowLayoutPanelTitle.ResumeLayout(false);
            flowLayoutPanelTitle.PerformLayout();
            flowLayoutPanelButtons.ResumeLayout(false);
            groupBoxContent.ResumeLayout(false);
            panelDetail.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// The values set each label's row through GetRowIndex, independent of the order of the
        /// dictionaries; changing a value moves its label.
        /// </summary>
        public enum SettingsSection : int
        {
            General = 0,
            Advanced = 1,
            MonitoredFolders = 2,
            OcrSupport = 3,
            Filter = 4,
            ExampleFiles = 5,
            Rules = 6,
            /// <summary>
            /// Sections with a higher value are pushed down one extra row, to make room for the
            /// task list.
            /// </summary>
            Tasks = 7,
            /// <summary>
            /// A separator line rather than a selectable section; it has no editor control.
            /// </summary>
            BottomLine = 8,
            Subsequently = 9,
            FileGroup = 10,
            DeferredProcessings = 11,
            Overview = 12,
        }
    }
}
