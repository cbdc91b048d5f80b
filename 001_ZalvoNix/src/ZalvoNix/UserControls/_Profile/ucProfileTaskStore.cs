/*
 * Edits one task of a profile (rename, move, copy, save attachments, save extract or split) by
 * combining nested views: general, storage, date and follow-up execution, plus one type-specific
 * view that is made visible for the three types that have one. SetControlValues loads a task from
 * the profile and GetControlValues writes the views back into it, and both find the task through
 * TaskType and TaskIndex, which must be set first. Events from the type-specific views are turned
 * into preview updates on the storage view, using the example file and password manager cached
 * during loading.
 */
using ZalvoNix.Interfaces;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileTaskStore : UserControl, IProfileSettingsView
    {
        /// <summary>
        /// Cached by SetControlValues because the attachment handler runs later without access to
        /// the profile.
        /// </summary>
        PasswordManager _passwordManager;
        /// <summary>
        /// Set from FirstOrDefault, so it can become null; the attachment handler treats null and
        /// whitespace alike as "no example file".
        /// </summary>
        string _exampleFilePath = "";
        Filter _filter;

        #region properties
        public TaskSettings.Types TaskType { get; set; }
        /// <summary>
        /// Index among tasks of the same type only, since GetTaskSettings filters with OfType
        /// before ElementAt: for tasks [Move, Copy, Move], Move with index 1 is the third entry.
        /// </summary>
        public int TaskIndex { get; set; }
        public bool Active
        {
            get { return vwGeneral.Active; }
        }
        public EventHandler OnActiveChanged { get; set; }
        public EventHandler OnDimensionsChanged { get; set; }
        protected override CreateParams CreateParams
        {
            get
            {
                // Composited painting double-buffers the whole tree of child controls, which
                // limits flicker while the nested views grow and shrink.
                var cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }
        #endregion

        #region constructor
        public ucProfileTaskStore()
        {
            InitializeComponent();
        }
        private void ucProfileTaskStore_Load(object sender, EventArgs e)
        {
            // Handlers are attached only at run time, once per Load.
            if (DesignMode) return;
            vwGeneral.OnActiveChanged += (se, ea) => OnActiveChanged?.Invoke(this, e);
            // A change of splitting type reaches the host as a change of size, not of content.
            vwSplit.OnSplittingTypeChanged += (se, ea) => OnDimensionsChanged?.Invoke(this, EventArgs.Empty);
            vwAttachments.OnChange += OnAttachmentFilterChanged;
            vwExtract.OnFileFormatChanged += OnFileFormatChanged;
            vwExtract.OnCollectiveFileOptionChanged += OnCollectiveFileOptionChanged;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Throws if TaskIndex is past the last task of that type; the null for other types is
        /// dereferenced by every caller, so TaskType must be one of the six listed.
        /// </summary>
        private TaskSettings GetTaskSettings(Profile profile)
        {
            switch (TaskType)
            {
                case TaskSettings.Types.Rename:
                    return profile.Tasks.List.OfType<TaskSettingsRename>().ElementAt(TaskIndex);
                case TaskSettings.Types.Move:
                    return profile.Tasks.List.OfType<TaskSettingsMove>().ElementAt(TaskIndex);
                case TaskSettings.Types.Copy:
                    return profile.Tasks.List.OfType<TaskSettingsCopy>().ElementAt(TaskIndex);
                case TaskSettings.Types.SaveAttachments:
                    return profile.Tasks.List.OfType<TaskSettingsSaveAttachments>().ElementAt(TaskIndex);
                case TaskSettings.Types.SaveExtract:
                    return profile.Tasks.List.OfType<TaskSettingsSaveExtract>().ElementAt(TaskIndex);
                case TaskSettings.Types.Split:
                    return profile.Tasks.List.OfType<TaskSettingsSplit>().ElementAt(TaskIndex);
                default:
                    return null;
            }

        }
        #endregion

        #region public methods
        /// <summary>
        /// The task classes are reached through dynamic, so StorageManager, DateManager and the
        /// other managers are bound at run time, and a task type lacking one fails only when this
        /// runs.
        /// </summary>
        public void GetControlValues(Profile profile)
        {
            {
                var taskSettings = GetTaskSettings(profile);
                taskSettings.Active = vwGeneral.Active;
                vwStoreSettings.GetControlValues(((dynamic)taskSettings).StorageManager);
                vwDate.GetControlValues(((dynamic)taskSettings).DateManager);
                vwSubsequent.GetControlValues(((dynamic)taskSettings).ExecutionManager);
            }
            if (TaskType == TaskSettings.Types.SaveAttachments)
                vwAttachments.GetControlValues(((dynamic)GetTaskSettings(profile)).AttachmentManager);
            else if (TaskType == TaskSettings.Types.SaveExtract)
                vwExtract.GetControlValues(((dynamic)GetTaskSettings(profile)).ExtractManager);
            else if (TaskType == TaskSettings.Types.Split)
                vwSplit.GetControlValues(((dynamic)GetTaskSettings(profile)).SplittingSettings);
        }
        public void SetControlValues(Profile profile)
        {
            // These are kept for the event handlers, which read the example file and password when
            // a filter or format changes.
            _exampleFilePath = profile.ExampleFiles.FirstOrDefault();
            _passwordManager = profile.General.PasswordManager;
            _filter = profile.Filter;
            // Each newly loaded task starts scrolled to the top.
            this.AutoScrollPosition = new System.Drawing.Point(0, 0);
            vwGeneral.Active = GetTaskSettings(profile).Active;
            if (TaskType == TaskSettings.Types.Copy || TaskType == TaskSettings.Types.SaveExtract || TaskType == TaskSettings.Types.SaveAttachments)
                vwGeneral.HideLabel();
            vwGeneral.SetTaskText(TaskSettings.GetTaskTypeAsString(TaskType) ?? "");
            // Each view's TaskType is assigned before that view loads its values.
            vwStoreSettings.TaskType = TaskType;
            vwStoreSettings.SetControlValues(profile, ((dynamic)GetTaskSettings(profile)).StorageManager);
            if (TaskType == TaskSettings.Types.SaveAttachments)
            {
                vwAttachments.Visible = true;
                vwAttachments.SetControlValues(((dynamic)GetTaskSettings(profile)).AttachmentManager);
                // Run once by hand so the storage view shows the attachment preview at once; it
                // relies on the example path and password manager cached above.
                OnAttachmentFilterChanged(this, EventArgs.Empty);
            }
            else if (TaskType == TaskSettings.Types.SaveExtract)
            {
                vwExtract.Visible = true;
                vwExtract.SetControlValues(((dynamic)GetTaskSettings(profile)).ExtractManager, profile.ExtractionRules);
                // Both extract handlers are replayed so the file name and the file-exists option
                // match the loaded settings.
                OnFileFormatChanged(this, EventArgs.Empty);
                OnCollectiveFileOptionChanged(this, EventArgs.Empty);
            }
            else if (TaskType == TaskSettings.Types.Split)
            {
                vwSplit.Visible = true;
                vwSplit.SetControlValues(((dynamic)GetTaskSettings(profile)).SplittingSettings);
            }

            vwDate.TaskType = TaskType;
            vwDate.SetControlValues(((dynamic)GetTaskSettings(profile)).DateManager, profile.ExtractionRules);
            vwSubsequent.TaskType = TaskType;
            vwSubsequent.LoadFromProfile(profile, ((dynamic)GetTaskSettings(profile)).ExecutionManager);
        }
        /// <summary>
        /// Inactive tasks always pass; for active ones the shared views are checked first, and
        /// because &amp;&amp; stops early, type-specific checks and their message box run only if
        /// those pass.
        /// </summary>
        public bool IsValid(Profile profile)
        {
            bool GetDefaultViewsAreValid()
            {
                return vwStoreSettings.IsValid() && vwDate.IsValid() && vwSubsequent.IsValid();
            }
            bool GetIsValidCollectiveFileName()
            {
                // A collective file is only accepted when the storage view has a file name.
                var isValid = vwExtract.GetIsCollectiveFile() == false || vwStoreSettings.GetHasFileName();
                if (!isValid)
                    MessageBox.Show(GlobalStrings.SammlerdateiOhneDateiname, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return isValid;
            }
            if (!vwGeneral.Active)
                return true;
            switch (TaskType)
            {
                case TaskSettings.Types.Rename:
                case TaskSettings.Types.Move:
                case TaskSettings.Types.Copy:
                    return GetDefaultViewsAreValid();
                case TaskSettings.Types.SaveAttachments:
                    return GetDefaultViewsAreValid() && vwAttachments.IsValid();
                case TaskSettings.Types.SaveExtract:
                    return GetDefaultViewsAreValid() && GetIsValidCollectiveFileName() && vwExtract.IsValid();
                case TaskSettings.Types.Split:
                    return GetDefaultViewsAreValid() && vwSplit.IsValid();
                default:
                    return true;
            }
        }
        /// <summary>
        /// An active task gets a count of one, so "Copy" becomes "Copy (1)"; an inactive one keeps
        /// its caption.
        /// </summary>
        public string GetFormattedCaption(string caption)
        {
            if (!vwGeneral.Active)
                return caption;
            else
                return string.Format(caption + " ({0})", 1);
        }
        #endregion

        #region events
        private void OnAttachmentFilterChanged(object sender, EventArgs e)
        {
            // The filter is read into a fresh manager so the profile's own attachment settings are
            // left untouched.
            var attachmentManager = new AttachmentManager();
            vwAttachments.GetControlValues(attachmentManager);

            var attName = "";
            var errorMessage = "";
            if (string.IsNullOrWhiteSpace(_exampleFilePath))
            {
                errorMessage = GlobalStrings.EsWurdenNochKeineBeispieldateienAngegeben;
            }
            else
            {
                // Only the cached password manager is tried, and the error text from the read is
                // discarded.
                if (PDFDataProvider.Instance.TryGetMetadata(_exampleFilePath, new PasswordManager[] { _passwordManager },
                    out PDFMetadata md, out string _))
                {
                    // Picks the first attachment name that passes the current filter; none yields
                    // null, which the whitespace check below turns into an error.
                    attName = md.AttachmentNames.FirstOrDefault(n => attachmentManager.GetIsValid(n));
                    if (string.IsNullOrWhiteSpace(attName))
                        errorMessage = GlobalStrings.KeinAnhangsnameErfülltDieFilterkriterien;
                }
                else
                {
                    errorMessage = GlobalStrings.FehlerBeimLesenDerDatei + ": " + _exampleFilePath;
                }
            }
            // Always called, so the storage view gets either a name with an empty message or an
            // empty name with a message.
            vwStoreSettings.UpdateAttachmentName(attName, errorMessage);
        }
        private void OnFileFormatChanged(object sender, EventArgs e)
        {
            var extractManager = new ExtractManager();
            vwExtract.GetControlValues(extractManager);
            // A fresh manager holds only what the extract view currently shows, whose file format
            // drives the storage file name.
            vwStoreSettings.UpdateExtractFileName(extractManager.FileFormat);
        }
        private void OnCollectiveFileOptionChanged(object sender, EventArgs e)
        {
            var extractManager = new ExtractManager();
            vwExtract.GetControlValues(extractManager);
            // The file-exists option is shown only when the output is not a CSV collective file.
            vwStoreSettings.UpdateFileExistsOptionVisibility(extractManager.CSVCollectiveFile == false);
        }
        #endregion
    }
}
