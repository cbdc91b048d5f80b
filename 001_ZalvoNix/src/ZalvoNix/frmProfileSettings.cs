/*
 * Runs the settings dialog for one profile: a column of category labels on the left and one page
 * view at a time on the right. Views are created on first visit and cached in _categorySettings.
 * Each page switch reads the outgoing view into the working copy _tmpProfile and fills the
 * incoming view from it, so edits stay in that copy until saving. Save reads every opened view
 * into the copy and validates the pages, placeholder references, folders watched by several
 * profiles and task combinations. Only then does it write the views into SelectedProfile and store
 * profiles through App.Instance. Label captions carry counts, and a one-second timer keeps the
 * current page's caption up to date.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Classes;
using ZalvoNix.Interfaces;
using ZalvoNix.UserControls._Profile;
using PDFShared.Classes;

namespace ZalvoNix
{
    public partial class frmProfileSettings : Form
    {
        /// <summary>
        /// Needs a profile whose General section can be read, because the SelectedProfile setter
        /// copies its name into the header label. The caption and view dictionaries are field
        /// initializers, so they are already filled when this body starts and label creation below
        /// can consult them.
        /// </summary>
        public frmProfileSettings(Profile profile, bool isNewProfile)
        {
            // Runs first because the SelectedProfile setter writes to lblProfileName and
            // GetNewLabel sizes labels from btnOk, and both controls are created here.
            InitializeComponent();

            if (DesignMode)
                return;

            SelectedProfile = profile;
            _isNewProfile = isNewProfile;
            // Child controls that set no font of their own inherit this one, including the page
            // labels created below.
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            // btnOk_Click is the only code here that changes this, to OK, and only after Save
            // succeeds.
            DialogResult = DialogResult.Cancel;

            // Menüeinträge erzeugen
            tpnlCategories.RowStyles.Clear();
            // Row 0 belongs to the designer's label15, so one AutoSize row is added for it before
            // any page row.
            tpnlCategories.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // Walks all sixteen captioned pages. Each label lands in row (int)page + 1, so General
            // (0) goes to row 1 and Notifications (15) to row 16. The enum values, not the loop
            // order, therefore fix the on-screen order.
            foreach (var page in _categoryCaptions.Keys)
            {
                // Task pages and all others get the same placement; the deeper indentation of task
                // labels is applied inside GetNewLabel.
                switch (page)
                {
                    case Pages.TaskRename:
                    case Pages.TaskMove:
                    case Pages.TaskCopy:
                    case Pages.TaskSaveAttachment:
                    case Pages.TaskSaveExtract:
                    case Pages.TaskSplit:
                    case Pages.TaskPrint:
                    case Pages.TaskSendEmail:
                        tpnlCategories.Controls.Add(GetNewLabel(page), 0, (int)page + 1);
                        break;

                    default:
                        tpnlCategories.Controls.Add(GetNewLabel(page), 0, (int)page + 1);
                        break;
                }

                // One AutoSize row per page, so the column stacks at each label's own height.
                tpnlCategories.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }

            // Tmp Profil setzen
            _tmpProfile = Serializer.GetObjectCopy(SelectedProfile);

            // Standardseite anzeigen
            var lbl = GetLabelForPage(Pages.General);
            // Shows General through the same path a click takes. With no previous page yet,
            // nothing is read back, and the General view is created and filled from _tmpProfile.
            OnSelectedPageChanged(lbl, (Pages)lbl.Tag);
        }

        #region PAGES

        /// <summary>
        /// Each value is also the label's row in tpnlCategories minus one, so values must stay
        /// distinct and ordered as the list should read. Tasks and BottomLine are list decorations
        /// without a view, and the eight Task* pages between them are shown indented.
        /// </summary>
        public enum Pages
        {
            General = 0,
            MonitoredFolders = 1,
            Filter = 2,
            ExampleFiles = 3,
            Rules = 4,
            Tasks = 5,
            TaskRename = 6,
            TaskMove = 7,
            TaskCopy = 8,
            TaskSaveAttachment = 9,
            TaskSaveExtract = 10,
            TaskSplit = 11,
            TaskPrint = 12,
            TaskSendEmail = 13,
            BottomLine = 14,
            Notifications = 15,
        }

        #endregion

        #region NEW PROFILE

        /// <summary>
        /// When true, Save does not look for a stored profile with the same Id to drop, so the
        /// working copy joins the duplicate-folder check next to every stored profile.
        /// </summary>
        private bool _isNewProfile;

        #endregion

        #region PRIVATE SELECTION

        private void frmProfileSettings_Load(object sender, EventArgs e)
        {
        }

        #endregion

        #region PRIVATE LABEL CREATION

        /// <summary>
        /// Builds one of three kinds of entry. Pages that have a view slot get a clickable label,
        /// and Tasks gets a grey header without a click handler. Anything else, here only
        /// BottomLine, gets a one-pixel light-grey separator line.
        /// </summary>
        private Label GetNewLabel(Pages page)
        {
            if (GetValidPages().Contains(page))
            {
                // The height follows the OK button, less 3 pixels, so rows track the button's
                // size. The Tag carries the page for GetLabelForPage and for the click handler.
                var lbl = new Label
                {
                    AutoSize = false,
                    Dock = DockStyle.Top,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Height = btnOk.Height - 3,
                    Tag = page,
                    Text = GetFormattedCaption(page),
                    Margin = new Padding(15, 0, 3, 0),
                    Padding = new Padding(7, 0, 0, 0),
                };

                // The eight task pages get a left margin of 25 instead of 15, which nests them
                // under the Tasks header.
                if (new[]
                    {
                        Pages.TaskRename, Pages.TaskMove, Pages.TaskCopy, Pages.TaskSaveAttachment, Pages.TaskSaveExtract, Pages.TaskSplit, Pages.TaskPrint, Pages.TaskSendEmail
                    }
                    .Contains(page))
                    lbl.Margin = new Padding(25, 0, 3, 0);

                // A click runs the full page switch, so the current view's values reach
                // _tmpProfile before this page's view appears.
                lbl.Click += (s, ev) => OnSelectedPageChanged(lbl, (Pages)lbl.Tag);
                return lbl;
            }

            // Tasks is not a key of _categorySettings, so it never counts as valid and only gets
            // this inert header.
            if (page == Pages.Tasks)
            {
                return new Label
                {
                    AutoSize = false,
                    Dock = DockStyle.Top,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Height = btnOk.Height - 3,
                    Tag = page,
                    Text = "-" + GlobalStrings.Aufgaben + "-",
                    Margin = new Padding(12, 5, 3, 0),
                    Padding = new Padding(7, 0, 0, 0),
                    ForeColor = Color.FromArgb(156, 156, 156),
                };
            }
            else

            {
                // A height of 1 with a background colour draws a rule; the right margin of 153
                // keeps it shorter than the column.
                return new Label
                {
                    AutoSize = false,
                    Dock = DockStyle.Top,
                    Height = 1,
                    Tag = page,
                    Text = "",
                    Margin = new Padding(22, 8, 153, 8),
                    Padding = new Padding(7, 0, 0, 0),
                    BackColor = Color.LightGray,
                };
            }
        }

        /// <summary>
        /// Skip(1) steps over label15, which the designer adds first and which carries no Pages
        /// tag; unboxing its null Tag would throw. First throws if no label holds the page, and
        /// Cast throws if a non-Label control is ever added to the panel.
        /// </summary>
        private Label GetLabelForPage(Pages page)
        {
            return tpnlCategories.Controls.Cast<Label>().Skip(1).First(l => (Pages)l.Tag == page);
        }

        #endregion

        #region PRIVATE DATA ACCESS

        /// <summary>
        /// Returns the keys of _categorySettings, in the dictionary's enumeration order. Tasks and
        /// BottomLine are not keys there, so the result is the fourteen pages that can own a view.
        /// </summary>
        private List<Pages> GetValidPages()
        {
            return _categorySettings.Where(k => k.Key != Pages.Tasks && k.Key != Pages.BottomLine).Select(k => k.Key).ToList();
        }

        /// <summary>
        /// Keeps only pages whose view has been created, that is the pages opened since the dialog
        /// started. General is always among them, because the constructor shows it. Save reads and
        /// validates just these, so an unopened page neither contributes values nor gets checked.
        /// </summary>
        private List<Pages> GetVisiblePages()
        {
            return _categorySettings.Where(k =>
            {
                switch (k.Key)
                {
                    case Pages.Tasks:
                    case Pages.BottomLine:
                        return false;

                    default:
                        return k.Value != null;
                }
            }).Select(k => k.Key).ToList();
        }

        #endregion

        #region PRIVATE TMP PROFILE

        /// <summary>
        /// Working copy that views read from and write to while pages switch. The constructor
        /// replaces this initial instance with the result of
        /// Serializer.GetObjectCopy(SelectedProfile). SelectedProfile itself receives view values
        /// only at the end of a successful Save.
        /// </summary>
        private Profile _tmpProfile = new Profile();

        #endregion

        #region PRIVATE CATEGORY CAPTIONS

        /// <summary>
        /// Caption for each of the sixteen pages. Entries ending in " ({0})" are format templates
        /// that GetFormattedCaption fills with a count. BottomLine's caption is empty because it is
        /// drawn as a line. The key order drives label creation in the constructor.
        /// </summary>
        private Dictionary<Pages, string> _categoryCaptions = new Dictionary<Pages, string>
        {
            { Pages.General, GlobalStrings.Allgemein},
            { Pages.MonitoredFolders, GlobalStrings.ÜberwachteOrdner + " ({0})"},
            { Pages.Filter, GlobalStrings.Filter},
            { Pages.ExampleFiles, GlobalStrings.Beispieldateien + " ({0})"},
            { Pages.Rules, GlobalStrings.Datenextrahierung + " ({0})"},

            { Pages.Tasks, GlobalStrings.Aufgaben},
            { Pages.TaskRename, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Rename)},
            { Pages.TaskMove, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Move)},
            { Pages.TaskCopy, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Copy)},
            { Pages.TaskSaveAttachment, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.SaveAttachments)},
            { Pages.TaskSaveExtract, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.SaveExtract)},
            { Pages.TaskSplit, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Split)},
            { Pages.TaskPrint, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Print)},
            { Pages.TaskSendEmail, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.SendEmail)},

            { Pages.BottomLine, ""},

            { Pages.Notifications, GlobalStrings.Benachrichtigungen},
        };

        #endregion

        #region SELECTED PAGE

        /// <summary>
        /// Both are null until the constructor shows General, and after every switch they hold the
        /// same page. The previous one names the view still on screen when the next switch starts,
        /// so its values can be read back first.
        /// </summary>
        private Pages? _previouslySelectedPage = null;
        private Pages? _currentlySelectedPage = null;

        #endregion

        #region SELECTED PROFILE

        private Profile _selectedProfile;
        /// <summary>
        /// The setter needs lblProfileName to exist and reads value.General.Name, so it works only
        /// after InitializeComponent and with a profile whose General section is set.
        /// </summary>
        public Profile SelectedProfile
        {
            get { return _selectedProfile; }
            set
            {
                _selectedProfile = value;
                lblProfileName.Text = _selectedProfile.General.Name;
            }
        }

        #endregion

        #region CATEGORY SETTINGS

        /// <summary>
        /// One slot per page that can show a view; null means the view has not been created yet.
        /// GetCategorySettings fills a slot on first visit, and that view is reused, with its
        /// state, for the rest of the dialog. Tasks and BottomLine have no key, so indexing them
        /// throws KeyNotFoundException.
        /// </summary>
        private Dictionary<Pages, IProfileSettingsView> _categorySettings = new Dictionary<Pages, IProfileSettingsView>()
        {
            { Pages.General, null},
            { Pages.MonitoredFolders, null},
            { Pages.Filter, null},
            { Pages.ExampleFiles, null},
            { Pages.Rules, null},

            { Pages.TaskRename, null},
            { Pages.TaskMove, null},
            { Pages.TaskCopy, null},
            { Pages.TaskSaveAttachment, null},
            { Pages.TaskSaveExtract, null},
            { Pages.TaskSplit, null},
            { Pages.TaskPrint, null},
            { Pages.TaskSendEmail, null},

            { Pages.Notifications, null},
        };

        #endregion

        #region PRIVATE SAVING

        /// <summary>
        /// Returns false and leaves SelectedProfile and storage untouched when any check fails;
        /// each failing check shows a message, switches to the offending page, or both. The order
        /// of steps matters. Views are read into the copy, which is then validated, its
        /// placeholders are repaired and checked, and cross-profile and task rules follow. Only
        /// after all of that are the views written to SelectedProfile.
        /// </summary>
        private bool Save()
        {
            // Snapshot of the profile before this save, compared at the end to decide whether
            // CreationTime moves.
            string jsonOriginal = Newtonsoft.Json.JsonConvert.SerializeObject(SelectedProfile, Newtonsoft.Json.Formatting.Indented);

            #region Werte zum TmpProfile schreiben

            // Includes the page now on screen, whose latest edits no page switch has read back
            // yet.
            foreach (var page in GetVisiblePages())
                _categorySettings[page].GetControlValues(_tmpProfile);

            #endregion

            #region Werte werden gültig überprüft

            // Validation walks the same order, so the page shown on failure is the first invalid
            // one in that order.
            var pagesInCorrectOrder = GetVisiblePages();
            // When _tmpProfile.Tasks.GetHasPrintTaskOnly() is true, ExampleFiles is left out of
            // validation.
            if (_tmpProfile.Tasks.GetHasPrintTaskOnly())
                pagesInCorrectOrder = pagesInCorrectOrder.Except(new[] { Pages.ExampleFiles }).ToList();

            // Stops at the first page whose view rejects the copy, switches to that page and fails
            // the save.
            foreach (var page in pagesInCorrectOrder)
                if (_categorySettings[page].IsValid(_tmpProfile) == false)
                {
                    var tmpLbl = GetLabelForPage(page);
                    OnSelectedPageChanged(tmpLbl, (Pages)tmpLbl.Tag);
                    return false;
                }

            #endregion

            // Brings extract-task rule references in line with the current rules before the orphan
            // checks below read them.
            UpdateCSVPlaceholders();

            #region Platzhalter Prüfen

            // The || chain stops at the first group that reports orphans, so storage tasks are
            // checked before email tasks and those before extract tasks. invalidPage comes from
            // whichever call returned true.
            if (GetProfileStorageHasOrphanedPlaceholders(out Pages invalidPage) ||
                GetProfileEmailHasOrphanedPlaceholders(out invalidPage) ||
                GetProfileExtractManagerHasOrphanedPlaceholders(out invalidPage))
            {
                var tmpLbl = GetLabelForPage(invalidPage);
                OnSelectedPageChanged(tmpLbl, (Pages)tmpLbl.Tag);
                return false;
            }

            #endregion

            // The stored profiles are loaded only for the folder check below; this local list is
            // not passed on to SaveProfiles.
            List<Profile> profiles = Profiles.Load().List;

            // For an existing profile, its stored version is swapped for the edited copy so the
            // check sees the new paths and settings; a new profile is simply added.
            if (!_isNewProfile)
            {
                Profile editProfile = profiles.FirstOrDefault(p => p.General.Id == _selectedProfile.General.Id);
                if (!(editProfile is null))
                {
                    profiles.Remove(editProfile);
                }
            }
            profiles.Add(_tmpProfile);

            #region Info MonitoredFoldersDoublecheck

            // Maps each monitored path to the names of profiles watching it. Only active profiles
            // with no filters and at least one extraction rule are counted, and blank paths are
            // skipped. Names go into a set, so two qualifying profiles with the same name count
            // once.
            var profileNamesByPath = new Dictionary<string, HashSet<string>>();
            profiles.Where(p => p.General.Active && p.Filter.GetTotalFilterCount() == 0 && p.ExtractionRules.Items.Any()).ToList().ForEach(pr => pr.MonitoredFolders.Paths.Where(pa => !string.IsNullOrWhiteSpace(pa)).ToList().ForEach(pa =>
            {
                if (profileNamesByPath.ContainsKey(pa))
                    profileNamesByPath[pa].Add(pr.General.Name);
                else
                    profileNamesByPath.Add(pa, new HashSet<string>() { pr.General.Name });
            }));

            #endregion

            #region Warning if an Folder is monitored more than once

            // Looks only at the edited profile's own paths and takes the first one shared by more
            // than one name. Example: if Alpha and Beta both qualify and watch one of these
            // folders, the message lists "Alpha, Beta". The edited profile need not qualify
            // itself, so a path shared by two other qualifying profiles also blocks the save.
            string matchingPath = _tmpProfile.MonitoredFolders.Paths.FirstOrDefault(p => !string.IsNullOrWhiteSpace(p) && profileNamesByPath.ContainsKey(p) && profileNamesByPath[p].Count > 1);
            if (matchingPath != null)
            {
                string involvedProfiles = string.Join(", ", profileNamesByPath[matchingPath].OrderBy(n => n));
                MessageBox.Show(string.Format(GlobalStrings.OrdnerWirdVonMehrerenProfilenÜberwacht, matchingPath, involvedProfiles));
                // Opens the Filter page, since giving a profile any filter removes it from the map
                // above.
                var lbl = GetLabelForPage(Pages.Filter);
                OnSelectedPageChanged(lbl, (Pages)lbl.Tag);

                return false;
            }
            #endregion

            #region Aufgaben prüfen

            // This check and the next one show a message but stay on the current page.
            if (!_tmpProfile.Tasks.GetHasActiveTask())
            {
                MessageBox.Show(GlobalStrings.EsMussZumindestEineAufgabeAktiviertSein);
                return false;
            }

            // Rename and move may not both be active in one profile; one active task of each type
            // is enough to block the save.
            if (_tmpProfile.Tasks.List.OfType<TaskSettingsRename>().Any(t => t.Active) && _tmpProfile.Tasks.List.OfType<TaskSettingsMove>().Any(t => t.Active))
            {
                MessageBox.Show(GlobalStrings.DieBeidenAufgabenUmbenennenUndVerschieben);
                return false;
            }

            #endregion

            #region: Save

            // Only now are the views written into the real profile, again limited to opened pages.
            foreach (var page in GetVisiblePages())
                _categorySettings[page].GetControlValues(SelectedProfile);

            // An unchanged profile keeps its CreationTime; any difference in the indented JSON
            // sets it to the current local time.
            if (Newtonsoft.Json.JsonConvert.SerializeObject(SelectedProfile, Newtonsoft.Json.Formatting.Indented) != jsonOriginal)
                SelectedProfile.General.CreationTime = DateTime.Now;

            // Storage goes through App.Instance, not through the local profiles list built above.
            App.Instance.SaveProfiles(true);
            #endregion

            return true;
        }

        /// <summary>
        /// Re-links each checked rule reference of every save-extract task, active or not, to the
        /// profile's extraction rules. An Id match comes first, and a name match is used only when
        /// no rule has the Id.
        /// </summary>
        private void UpdateCSVPlaceholders()
        {
            foreach (var extractManager in _tmpProfile.Tasks.List.OfType<TaskSettingsSaveExtract>().Select(t => t.ExtractManager))
            {
                foreach (var ruleInfo in extractManager.CheckedRuleInfos)
                {
                    // With an Id match, the stored name is refreshed. Example: a reference holding
                    // the Id of the rule now named Total gets the Name Total, whatever it said
                    // before.
                    var matchingRuleById = _tmpProfile.ExtractionRules.Items.FirstOrDefault(e => e.General.Id == ruleInfo.ID);
                    if (matchingRuleById != null)
                        ruleInfo.Name = matchingRuleById.General.Name;
                    else
                    {
                        // Without an Id match, a rule with the same name lends its Id and the
                        // reference is re-linked by name. With neither match the entry is left as
                        // it is, for the orphan check to judge.
                        var matchingRuleByName = _tmpProfile.ExtractionRules.Items.FirstOrDefault(e => e.General.Name == ruleInfo.Name);
                        if (matchingRuleByName != null)
                        {
                            ruleInfo.ID = matchingRuleByName.General.Id;
                            ruleInfo.Name = matchingRuleByName.General.Name;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when some active storage task has orphaned placeholders, with invalidPage
        /// set to the page of the first such task in the order built below. invalidPage stays Tasks
        /// when it returns false. Print and send-email tasks are not part of this check.
        /// </summary>
        private bool GetProfileStorageHasOrphanedPlaceholders(out Pages invalidPage)
        {
            invalidPage = Pages.Tasks;

            // The profile keeps its tasks in one list, each type's in list order.
            var taskSettingsList = StorageTasks<TaskSettingsRename>(Pages.TaskRename)
                .Concat(StorageTasks<TaskSettingsMove>(Pages.TaskMove))
                .Concat(StorageTasks<TaskSettingsCopy>(Pages.TaskCopy))
                .Concat(StorageTasks<TaskSettingsSaveAttachments>(Pages.TaskSaveAttachment))
                .Concat(StorageTasks<TaskSettingsSaveExtract>(Pages.TaskSaveExtract))
                .Concat(StorageTasks<TaskSettingsSplit>(Pages.TaskSplit))
                .ToList();

            // FindAll runs the predicate on every entry, and the predicate shows a message box for
            // each failing task. Several messages can therefore appear before the first failing
            // page is chosen.
            var settingsWithOrphanedPlaceholders = taskSettingsList
                .FindAll(i => !GetStorageManagerHasOrphanedPlaceholders(i.active, i.storageManager, i.page));

            if (settingsWithOrphanedPlaceholders.Any())
            {
                invalidPage = settingsWithOrphanedPlaceholders.First().page;
                return true;
            }

            return false;
        }
        /// <summary>
        /// T must implement IStorageManager, because GetStorageTaskSettings casts with as. Any
        /// other task type gives null and then a NullReferenceException on .StorageManager.
        /// </summary>
        private IEnumerable<(bool active, StorageManager storageManager, Pages page)> StorageTasks<T>(Pages page) where T : TaskSettings
            => _tmpProfile.Tasks.List.OfType<T>().Select(t => GetStorageTaskSettings(t, page));
        /// <summary>
        /// Packs a task's active flag and storage manager with the page its errors should open.
        /// </summary>
        internal static (bool active, StorageManager storageManager, Pages page) GetStorageTaskSettings(TaskSettings taskSettings, Pages page)
        {
            return (taskSettings.Active, (taskSettings as IStorageManager).StorageManager, page);
        }
        /// <summary>
        /// Returns false only for an active task whose manager reports at least one orphaned
        /// placeholder, after listing their names one per line in a message. Inactive tasks, and
        /// null or empty results, pass with true.
        /// </summary>
        private bool GetStorageManagerHasOrphanedPlaceholders(bool active, StorageManager storageManager, Pages page)
        {
            if (active)
            {
                List<string> orphanedPH = storageManager.GetOrphanedPlaceHolders(_tmpProfile.ExtractionRules);
                if (orphanedPH != null && orphanedPH.Any())
                {
                    MessageBox.Show($"{GlobalStrings.FolgendePlatzhalterSindVerwaist}{Environment.NewLine}{Environment.NewLine}{string.Join(Environment.NewLine, orphanedPH)}",
                        GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same pattern for send-email tasks: each task lists its own orphaned placeholders, and
        /// any failure points to TaskSendEmail.
        /// </summary>
        private bool GetProfileEmailHasOrphanedPlaceholders(out Pages invalidPage)
        {
            invalidPage = Pages.Tasks;

            var taskSettingsList = _tmpProfile.Tasks.List.OfType<TaskSettingsSendEmail>().Select(t => GetEmailTaskSettings(t, Pages.TaskSendEmail)).ToList();

            var settingsWithOrphanedPlaceholders = taskSettingsList
                .FindAll(i => !GetEmailManagerHasOrphanedPlaceholders(i.active, i.taskSettings, i.page));

            if (settingsWithOrphanedPlaceholders.Any())
            {
                invalidPage = settingsWithOrphanedPlaceholders.First().page;
                return true;
            }

            return false;
        }
        internal static (bool active, TaskSettingsSendEmail taskSettings, Pages page) GetEmailTaskSettings(TaskSettingsSendEmail taskSettings, Pages page)
        {
            return (taskSettings.Active, taskSettings, page);
        }
        /// <summary>
        /// Same rule as the storage variant, but asks the email task itself instead of a storage
        /// manager.
        /// </summary>
        private bool GetEmailManagerHasOrphanedPlaceholders(bool active, TaskSettingsSendEmail taskSettings, Pages page)
        {
            if (active)
            {
                List<string> orphanedPH = taskSettings.GetOrphanedPlaceHolders(_tmpProfile.ExtractionRules);
                if (orphanedPH != null && orphanedPH.Any())
                {
                    MessageBox.Show($"{GlobalStrings.FolgendePlatzhalterSindVerwaist}{Environment.NewLine}{Environment.NewLine}{string.Join(Environment.NewLine, orphanedPH)}",
                        GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same pattern for save-extract tasks through their ExtractManager, run after
        /// UpdateCSVPlaceholders has re-linked rule references.
        /// </summary>
        private bool GetProfileExtractManagerHasOrphanedPlaceholders(out Pages invalidPage)
        {
            invalidPage = Pages.Tasks;

            var taskSettingsList = _tmpProfile.Tasks.List.OfType<TaskSettingsSaveExtract>().Select(t => GetExtractTaskSettings(t, Pages.TaskSaveExtract)).ToList();

            var settingsWithOrphanedPlaceholders = taskSettingsList
                .FindAll(i => !GetExtractManagerHasOrphanedPlaceholders(i.active, i.extractManager, i.page));

            if (settingsWithOrphanedPlaceholders.Any())
            {
                invalidPage = settingsWithOrphanedPlaceholders.First().page;
                return true;
            }

            return false;
        }
        internal static (bool active, ExtractManager extractManager, Pages page) GetExtractTaskSettings(TaskSettingsSaveExtract taskSettings, Pages page)
        {
            return (taskSettings.Active, taskSettings.ExtractManager, page);
        }
        /// <summary>
        /// An active task with orphans shows the message and fails; everything else passes.
        /// </summary>
        private bool GetExtractManagerHasOrphanedPlaceholders(bool active, ExtractManager extractManager, Pages page)
        {
            if (active)
            {
                List<string> orphanedPH = extractManager.GetOrphanedPlaceHolders(_tmpProfile.ExtractionRules);
                if (orphanedPH != null && orphanedPH.Any())
                {
                    MessageBox.Show($"{GlobalStrings.FolgendePlatzhalterSindVerwaist}{Environment.NewLine}{Environment.NewLine}{string.Join(Environment.NewLine, orphanedPH)}",
                        GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return false;
                }
            }
            return true;
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Closes with OK only when Save succeeds. On failure the dialog stays open, on whatever
        /// page Save selected.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Closes without saving; profiles stored earlier through Apply stay stored.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves but keeps the dialog open. The result is ignored because a failed Save has already
        /// shown a message or switched pages. A caller reading DialogResult still sees OK only
        /// after the OK button.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            Save();
        }

        #endregion

        #region CHANGE CATEGORY

        /// <summary>
        /// Switch order: read the outgoing view into _tmpProfile, restore and re-caption its label,
        /// then highlight the new label and fill its view from _tmpProfile. Reading back first is
        /// what keeps edits when moving between pages. Selecting the same page again reads it and
        /// then fills it anew.
        /// </summary>
        private void OnSelectedPageChanged(Label selectedLabel, Pages selectedPage)
        {
            IProfileSettingsView currentProfileSettings;
            if (_previouslySelectedPage.HasValue)
            {
                currentProfileSettings = _categorySettings[_previouslySelectedPage.Value];
                currentProfileSettings.GetControlValues(_tmpProfile);

                var previousLabel = GetLabelForPage(_previouslySelectedPage.Value);
                previousLabel.BackColor = SystemColors.Window;
                previousLabel.ForeColor = SystemColors.ControlText;
                previousLabel.Text = GetFormattedCaption(_previouslySelectedPage.Value);

                // The header follows the working copy's name, which can differ from
                // SelectedProfile after edits on General.
                lblProfileName.Text = _tmpProfile.General.Name;
            }

            _currentlySelectedPage = selectedPage;
            selectedLabel.BackColor = SystemColors.Highlight;
            selectedLabel.ForeColor = SystemColors.HighlightText;

            currentProfileSettings = GetCategorySettings(_currentlySelectedPage.Value);
            // The view is filled every time it is shown, so changes made on other pages since its
            // last visit reach it.
            currentProfileSettings.SetControlValues(_tmpProfile);

            // A new scroll panel wraps the view on each switch; the view itself is the cached
            // instance from _categorySettings.
            pnlViewsContainer.Controls.Clear();
            var aspScrollPanel = new AutoScrollPanel { AutoScroll = true, Padding = new Padding(0, 0, 8, 8), Dock = DockStyle.Fill };
            pnlViewsContainer.Controls.Add(aspScrollPanel);
            aspScrollPanel.Controls.Add((UserControl)currentProfileSettings);
            // Some pages (the monitored folders, the print tasks) start hidden until their host shows them.
            ((UserControl)currentProfileSettings).Visible = true;

            // The rules view fills the area. Other views dock to the top so they keep their own
            // height and the panel scrolls when they are taller.
            if (currentProfileSettings is ucProfileRules)
                (currentProfileSettings as UserControl).Dock = DockStyle.Fill;
            else
                (currentProfileSettings as UserControl).Dock = DockStyle.Top;

            (currentProfileSettings as UserControl).Visible = true;
            aspScrollPanel.AutoScroll = true;

            // Now equals the current page, ready to be read back on the next switch and used by
            // tmrUpdate.
            _previouslySelectedPage = _currentlySelectedPage.Value;

            // Starts the caption refresh; nothing here turns it off again.
            tmrUpdate.Enabled = true;
        }

        /// <summary>
        /// Re-captions the current page's label on each tick, every 1000 ms per the designer, so
        /// counts such as active tasks follow edits as they happen. Any exception is discarded, so
        /// that tick simply changes nothing.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            try
            {
                var tmpLbl = GetLabelForPage(_currentlySelectedPage.Value);
                tmpLbl.Text = GetFormattedCaption(_currentlySelectedPage.Value);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region GET FORMATTED Captions AND CATEGORY SETTINGS

        /// <summary>
        /// The page must be a key of _categorySettings, since the first test indexes it. A created
        /// view builds the caption itself from the template; otherwise the count comes from
        /// SelectedProfile.
        /// </summary>
        private string GetFormattedCaption(Pages page)
        {

            if (_categorySettings[page] != null)
            {
                return _categorySettings[page].GetFormattedCaption(_categoryCaptions[page]);
            }
            else
            {
                int count;
                switch (page)
                {
                    case Pages.General:
                        return _categoryCaptions[page];

                    case Pages.MonitoredFolders:
                        // Counts every entry in Paths, blank ones included.
                        return string.Format(_categoryCaptions[page], _selectedProfile.MonitoredFolders.Paths.Count);

                    case Pages.Filter:
                        // Filter count: one per non-empty text field, include or DNC, plus one per
                        // size, date or number condition whose operator is not None. Example: a
                        // file-name filter and a page-count condition give 2 and the caption
                        // Filter (2); with 0 only the bare caption shows.
                        count = new[] { _selectedProfile.Filter.FILE_Path,
                            _selectedProfile.Filter.FILE_PathDNC,
                            _selectedProfile.Filter.FILE_Name,
                            _selectedProfile.Filter.FILE_NameDNC }.Count(v => !string.IsNullOrEmpty(v));

                        count = _selectedProfile.Filter.FILE_Size.Operator != FileSizeFilter.ComparisonOperators.None ? ++count : count;
                        count = _selectedProfile.Filter.FILE_DateCreated.Operator != DateFilter.ComparisonOperators.None ? ++count : count;
                        count = _selectedProfile.Filter.FILE_DateModified.Operator != DateFilter.ComparisonOperators.None ? ++count : count;

                        count = count + new[] { _selectedProfile.Filter.PDF_Text,
                            _selectedProfile.Filter.PDF_TextDNC,
                            _selectedProfile.Filter.PDF_Creator,
                            _selectedProfile.Filter.PDF_CreatorDNC,
                            _selectedProfile.Filter.PDF_Author,
                            _selectedProfile.Filter.PDF_AuthorDNC,
                            _selectedProfile.Filter.PDF_Title,
                            _selectedProfile.Filter.PDF_TitleDNC,
                            _selectedProfile.Filter.PDF_Keywords,
                            _selectedProfile.Filter.PDF_KeywordsDNC,
                            _selectedProfile.Filter.PDF_Subject,
                            _selectedProfile.Filter.PDF_SubjectDNC,
                            _selectedProfile.Filter.PDF_Producer,
                            _selectedProfile.Filter.PDF_ProducerDNC,
                            _selectedProfile.Filter.PDF_AttachmentName,
                            _selectedProfile.Filter.PDF_AttachmentNameDNC }.Count(v => !string.IsNullOrEmpty(v));

                        count = _selectedProfile.Filter.PDF_AttachmentCount.Operator != NumberFilter.ComparisonOperators.None ? ++count : count;
                        count = _selectedProfile.Filter.PDF_PageCount.Operator != NumberFilter.ComparisonOperators.None ? ++count : count;
                        count = _selectedProfile.Filter.PDF_DateCreated.Operator != DateFilter.ComparisonOperators.None ? ++count : count;
                        count = _selectedProfile.Filter.PDF_DateModified.Operator != DateFilter.ComparisonOperators.None ? ++count : count;

                        if (count > 0)
                        {
                            return string.Format(GlobalStrings.Filter + " ({0})", count);
                        }

                        return GlobalStrings.Filter;

                    case Pages.ExampleFiles:
                        return string.Format(_categoryCaptions[page], _selectedProfile.ExampleFiles.Count);

                    case Pages.Rules:
                        return string.Format(_categoryCaptions[page], _selectedProfile.ExtractionRules.Items.Count);

                    case Pages.Tasks:
                        return _categoryCaptions[page];

                    // Task pages count only active tasks of their own type; three active ones add
                    // " (3)" to the caption, none leaves it bare.
                    case Pages.TaskRename:
                        count = _selectedProfile.Tasks.List.OfType<TaskSettingsRename>().Count(t => t.Active);
                        if (count > 0)
                        {
                            return string.Format(_categoryCaptions[page] + " ({0})", count);
                        }

                        return _categoryCaptions[page];

                    case Pages.TaskMove:
                        count = _selectedProfile.Tasks.List.OfType<TaskSettingsMove>().Count(t => t.Active);
                        if (count > 0)
                        {
                            return string.Format(_categoryCaptions[page] + " ({0})", count);
                        }

                        return _categoryCaptions[page];

                    case Pages.TaskCopy:
                        count = _selectedProfile.Tasks.List.OfType<TaskSettingsCopy>().Count(t => t.Active);
                        if (count > 0)
                        {
                            return string.Format(_categoryCaptions[page] + " ({0})", count);
                        }

                        return _categoryCaptions[page];

                    case Pages.TaskSaveAttachment:
                        count = _selectedProfile.Tasks.List.OfType<TaskSettingsSaveAttachments>().Count(t => t.Active);
                        if (count > 0)
                        {
                            return string.Format(_categoryCaptions[page] + " ({0})", count);
                        }

                        return _categoryCaptions[page];

                    case Pages.TaskSaveExtract:
                        count = _selectedProfile.Tasks.List.OfType<TaskSettingsSaveExtract>().Count(t => t.Active);
                        if (count > 0)
                        {
                            return string.Format(_categoryCaptions[page] + " ({0})", count);
                        }

                        return _categoryCaptions[page];

                    case Pages.TaskSplit:
                        count = _selectedProfile.Tasks.List.OfType<TaskSettingsSplit>().Count(t => t.Active);
                        if (count > 0)
                        {
                            return string.Format(_categoryCaptions[page] + " ({0})", count);
                        }

                        return _categoryCaptions[page];

                    case Pages.TaskPrint:
                        count = _selectedProfile.Tasks.List.OfType<TaskSettingsPrint>().Count(t => t.Active);
                        if (count > 0)
                        {
                            return string.Format(_categoryCaptions[page] + " ({0})", count);
                        }

                        return _categoryCaptions[page];

                    case Pages.TaskSendEmail:
                        count = _selectedProfile.Tasks.List.OfType<TaskSettingsSendEmail>().Count(t => t.Active);
                        if (count > 0)
                        {
                            return string.Format(_categoryCaptions[page] + " ({0})", count);
                        }

                        return _categoryCaptions[page];

                    case Pages.BottomLine:
                        return _categoryCaptions[page];

                    case Pages.Notifications:
                        // Counts the notification flags that are set, at most 3, and shows no
                        // number when none is.
                        count = new[] { _selectedProfile.Notification.NotifyOnSuccess,
                            _selectedProfile.Notification.NotifyOnError,
                            _selectedProfile.Notification.NotifyOnNoMatch,}.Count(c => c);

                        if (count > 0)
                        {
                            return string.Format(GlobalStrings.Benachrichtigungen + " ({0})", count);
                        }

                        return GlobalStrings.Benachrichtigungen;

                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Creates a page's view on first request and caches it, so each page keeps one view
        /// instance for the dialog's lifetime. Task pages share control classes told apart by
        /// TaskType. Rename and move use ucProfileTaskStore, while copy, attachments, extract and
        /// split use ucProfileTaskMultiStore.
        /// </summary>
        private IProfileSettingsView GetCategorySettings(Pages page)
        {
            if (_categorySettings[page] == null)
            {
                switch (page)
                {
                    case Pages.General:
                        var ucPGeneral = new ucProfileGeneral();
                        // Hooked once, when the view is created, so the header follows the name
                        // while it is typed.
                        ucPGeneral.OnNameChanged += OnNameChanged;
                        _categorySettings[page] = ucPGeneral;
                        break;

                    case Pages.MonitoredFolders:
                        _categorySettings[page] = new ucProfileMonitoredFolders();
                        break;

                    case Pages.Filter:
                        _categorySettings[page] = new ucProfileFilter();
                        break;

                    case Pages.ExampleFiles:
                        _categorySettings[page] = new ucProfileExampleFiles();
                        break;

                    case Pages.Rules:
                        _categorySettings[page] = new ucProfileRules();
                        break;

                    case Pages.TaskRename:
                        _categorySettings[page] = new ucProfileTaskStore() { TaskType = TaskSettings.Types.Rename };
                        break;

                    case Pages.TaskMove:
                        _categorySettings[page] = new ucProfileTaskStore() { TaskType = TaskSettings.Types.Move };
                        break;

                    case Pages.TaskCopy:
                        _categorySettings[page] = new ucProfileTaskMultiStore() { TaskType = TaskSettings.Types.Copy };
                        break;

                    case Pages.TaskSaveAttachment:
                        _categorySettings[page] = new ucProfileTaskMultiStore() { TaskType = TaskSettings.Types.SaveAttachments };
                        break;

                    case Pages.TaskSaveExtract:
                        _categorySettings[page] = new ucProfileTaskMultiStore() { TaskType = TaskSettings.Types.SaveExtract };
                        break;

                    case Pages.TaskSplit:
                        _categorySettings[page] = new ucProfileTaskMultiStore() { TaskType = TaskSettings.Types.Split };
                        break;

                    case Pages.TaskPrint:
                        _categorySettings[page] = new ucProfileTaskMultiPrint() { TaskType = TaskSettings.Types.Print };
                        break;

                    case Pages.TaskSendEmail:
                        _categorySettings[page] = new ucProfileTaskMultiSendEmail() { TaskType = TaskSettings.Types.SendEmail };
                        break;

                    case Pages.Notifications:
                        _categorySettings[page] = new ucProfileNotifications();
                        break;
                }
            }

            return _categorySettings[page];
        }

        /// <summary>
        /// Changes only the header label; the profile's name itself changes when the General view
        /// is read back.
        /// </summary>
        private void OnNameChanged(object sender, ucProfileGeneral.NameChangedEventArgs e)
        {
            lblProfileName.Text = e.Name;
        }

        #endregion
    }
}
