/*
 * Implements the editor dialog for one processing profile: a left column of page labels and a
 * right panel that shows the section control for the selected page. The constructor builds the
 * labels, stores Serializer.GetObjectCopy of the incoming profile as the working profile
 * m_ChangedProfile, and opens the General page. SwitchUserControl writes the edits of the page
 * being left into that working profile and loads it into the page being entered; GetUserControl
 * creates each page control on first use and caches it. HandleSave pushes every loaded page into
 * the working profile and runs page validation plus placeholder, rule and folder-overlap checks.
 * Only when all of them pass does it write the pages into the original profile, replace that
 * profile in the store and save; Save then closes with OK, Apply stays open and Cancel just
 * closes.
 */
using Newtonsoft.Json;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed partial class ProfileSettingsForm : Form, IProfileProvider
{
    #region Fields

    /// <summary>
    /// The profile handed to the constructor. Pages write into it only at the end of a successful
    /// HandleSave, and GetText reads its counts for pages whose control has not been created yet.
    /// </summary>
    private Profile m_Profile;

    /// <summary>
    /// When true, HandleSave appends the working profile to the loaded list without first removing
    /// an entry that has the same Id.
    /// </summary>
    private bool m_Startup;

    /// <summary>
    /// Format-rule mode: the FileGroup page gets no label, the General page hides its retry
    /// options, and the "no active task" check in HandleSave is skipped.
    /// </summary>
    private bool m_FormatRuleOnSelect;

    /// <summary>
    /// The page currently shown in pnlWorkflow; null only until the first SwitchUserControl call,
    /// which the constructor makes.
    /// </summary>
    private SettingsPage? m_CurrentProfileSettings = null;

    /// <summary>
    /// The page most recently selected; the refresh timer reads it to update that page's label
    /// text.
    /// </summary>
    private SettingsPage? m_LeftClickedProfileSettings = null;

    /// <summary>
    /// Working profile that collects the edits from all pages, so the original profile stays
    /// untouched until a save passes every check.
    /// </summary>
    private Profile m_ChangedProfile = new Profile();

    /// <summary>
    /// Caption of each navigation label. Entries containing "{0}" always receive a count from
    /// GetText; the other pages get " (n)" appended only when their count is above zero.
    /// </summary>
    private Dictionary<SettingsPage, string> m_Texts = new Dictionary<SettingsPage, string>()
    {
        { SettingsPage.General, ResourceStrings.General() },
        { SettingsPage.FileGroup, ResourceStrings.FileGroup() },
        { SettingsPage.MonitoredFolders, ResourceStrings.MonitoredFolders() + " ({0})" },
        { SettingsPage.Filter, ResourceStrings.Filter() },
        { SettingsPage.ExampleFiles, ResourceStrings.ExampleFiles() + " ({0})" },
        { SettingsPage.Rules, ResourceStrings.Rules() + " ({0})" },
        { SettingsPage.Tasks, ResourceStrings.Tasks() },
        { SettingsPage.TaskRename, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Rename) },
        { SettingsPage.TaskMove, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Move) },
        { SettingsPage.TaskCopy, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Copy) },
        { SettingsPage.TaskOCR, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.OCR) },
        { SettingsPage.TaskSaveAttachment, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.SaveAttachments) },
        { SettingsPage.TaskSaveExtract, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.SaveExtract) },
        { SettingsPage.TaskChangeFileProtection, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.ChangeFileProtection) },
        { SettingsPage.TaskMerge, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Merge) },
        { SettingsPage.TaskSplit, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Split) },
        { SettingsPage.TaskPrint, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Print) },
        { SettingsPage.TaskSendEmail, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.SendEmail) },
        { SettingsPage.TaskDelete, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Delete) },
        { SettingsPage.TaskUseTemplate, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.UseTemplate) },
        { SettingsPage.BottomLine, string.Empty },
        { SettingsPage.Subsequently, ResourceStrings.Subsequently() },
    };

    /// <summary>
    /// Keys are the pages that have an editable section; a null value means that page's control has
    /// not been created yet. Tasks and BottomLine are not keys, so looking them up here throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<SettingsPage, ISettingsSection> m_UserControls = new Dictionary<SettingsPage, ISettingsSection>()
    {
        { SettingsPage.General, null },
        { SettingsPage.FileGroup, null },
        { SettingsPage.MonitoredFolders, null },
        { SettingsPage.Filter, null },
        { SettingsPage.ExampleFiles, null },
        { SettingsPage.Rules, null },
        { SettingsPage.TaskRename, null },
        { SettingsPage.TaskMove, null },
        { SettingsPage.TaskCopy, null },
        { SettingsPage.TaskOCR, null },
        { SettingsPage.TaskSaveAttachment, null },
        { SettingsPage.TaskSaveExtract, null },
        { SettingsPage.TaskChangeFileProtection, null },
        { SettingsPage.TaskMerge, null },
        { SettingsPage.TaskSplit, null },
        { SettingsPage.TaskPrint, null },
        { SettingsPage.TaskSendEmail, null },
        { SettingsPage.TaskDelete, null },
        { SettingsPage.TaskUseTemplate, null },
        { SettingsPage.Subsequently, null },
    };

    #endregion

    #region Enums

    /// <summary>
    /// The numeric value of each member fixes its label's row in tblNavigation (value + 1), so
    /// reordering members reorders the navigation column; for example FileGroup = 21 lands in row
    /// 22, below Subsequently.
    /// </summary>
    public enum SettingsPage
    {
        General,
        MonitoredFolders,
        Filter,
        ExampleFiles,
        Rules,
        Tasks,
        TaskChangeFileProtection,
        TaskRename,
        TaskCopy,
        TaskSaveAttachment,
        TaskSaveExtract,
        TaskOCR,
        TaskMerge,
        TaskSplit,
        TaskPrint,
        TaskSendEmail,
        TaskMove,
        TaskDelete,
        TaskUseTemplate,
        BottomLine,
        Subsequently,
        FileGroup,
    }

    #endregion

    #region Constructor

    /// <summary>
    /// The page controls are wired up before the first page is shown, because SwitchUserControl
    /// needs both the labels and m_ChangedProfile to exist.
    /// </summary>
    public ProfileSettingsForm(Profile profile, bool startup, bool formatRuleOnSelect = false)
    {
        InitializeComponent();

        // In the designer none of the runtime wiring below is needed, and the profile argument
        // would not be usable.
        if (DesignMode)
            return;

        // Shows the barcode configuration dialog whenever the shared provider is about to read a
        // file; Dispose removes this handler again.
        PDFBarcodeProvider.Instance.OnBeforeReadingFile += LoadExample_BarcodeReader_BeforeRead;

        SetProfile(profile);

        m_Startup = startup;

        m_FormatRuleOnSelect = formatRuleOnSelect;

        // Registers the password manager of the incoming profile; SwitchUserControl later
        // registers the working profile's one each time the user leaves a page.
        PDFPasswordProvider.Instance.AddProfilePasswordManager(profile.General.PasswordManager);

        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);

        // The result stays Cancel for Apply, Cancel and window closing; only Button_Click_Save
        // sets OK.
        DialogResult = DialogResult.Cancel;

        // Row 0 is left to lblHeader, which the designer places there; every page row below it
        // sizes to its label.
        tblNavigation.RowStyles.Clear();
        tblNavigation.RowStyles.Add(new RowStyle(SizeType.AutoSize));

        // Every page except Tasks gets a label: editable pages become clickable entries and
        // BottomLine becomes a thin separator inside CreateLeftLabel. In format-rule mode
        // FileGroup is filtered out here, so later code must not call GetLabel for it.
        foreach (SettingsPage profileSettings in m_Texts.Keys.Where((this_ProfileSettings) => !formatRuleOnSelect || this_ProfileSettings != SettingsPage.FileGroup))
        {
            // Both branches add the same label; together they amount to "add a label unless the
            // page is Tasks".
            if (GetProfileSettings().Contains(profileSettings))
                tblNavigation.Controls.Add(CreateLeftLabel(profileSettings), 0, (int)profileSettings + 1);
            else if (profileSettings != SettingsPage.Tasks)
                tblNavigation.Controls.Add(CreateLeftLabel(profileSettings), 0, (int)profileSettings + 1);

            tblNavigation.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        }

        // The working copy is made before the first page loads, because SwitchUserControl hands
        // m_ChangedProfile to the page through Add.
        m_ChangedProfile = Serializer.GetObjectCopy(GetProfile2());

        // GetLabel throws if no label carries this tag, so General must always be among the labels
        // created above.
        var firstRuleLabel = GetLabel(SettingsPage.General);

        SwitchUserControl(firstRuleLabel, (SettingsPage)firstRuleLabel.Tag);

        // The maximum size is the working area of the screen that holds this form, so a stored
        // size can never push the form past it.
        MaximumSize = new Size(Screen.FromHandle(this.Handle).WorkingArea.Width, Screen.FromHandle(this.Handle).WorkingArea.Height);

        // Restores the last stored width and height; Form_ProfileSettings_FormClosed writes them
        // back into the same dimension object.
        var (width, height) = ZalvoNix.Classes.Settings.GetFormDimension(AppSettingsHost.ProfileStore.GetFormDimensions().ProfileSettingsFormWidth, AppSettingsHost.ProfileStore.GetFormDimensions().ProfileSettingsFormHeight);
        Width = width;
        Height = height;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns the original profile itself, not the working copy that the pages edit.
    /// </summary>
    public Profile GetProfile2() => m_Profile;

    /// <summary>
    /// Replaces the original profile and shows its name as the form title; m_ChangedProfile is not
    /// rebuilt here.
    /// </summary>
    public void SetProfile(Profile profile)
    {
        m_Profile = profile;

        lblFormTitle.Text = m_Profile.General.Name;
    }

    #endregion

    #region Dispose

    /// <summary>
    /// The section controls are disposed here because only the current one is parented inside
    /// pnlWorkflow; cached pages that are not shown are not in the form's control tree and would
    /// not be reached by the base disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
            PDFBarcodeProvider.Instance.OnBeforeReadingFile -= LoadExample_BarcodeReader_BeforeRead;

        // The foreach conversion requires every created section to be a UserControl; any other
        // ISettingsSection would raise InvalidCastException here.
        foreach (UserControl item in m_UserControls.Values.Where((controol) => controol != null))
            item.Dispose();

        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    #endregion

    #region Events

    /// <summary>
    /// Called by the shared barcode provider before it reads a file; it blocks on a modal settings
    /// dialog that receives the file path and data determination from the event arguments.
    /// </summary>
    private void LoadExample_BarcodeReader_BeforeRead(object sender, PDFBarcodeProvider.BarcodeConfigEventArgs e)
    {
        BarcodeConfigForm barcodeReaderSettingsForm = new BarcodeConfigForm();

        barcodeReaderSettingsForm.SetPath(e.Path);
        barcodeReaderSettingsForm.SetDataDetermination(e.DataDetermination);

        // The using block disposes the dialog once ShowDialog returns.
        using (barcodeReaderSettingsForm)
            barcodeReaderSettingsForm.ShowDialog();
    }

    /// <summary>
    /// Skips the first control, lblHeader, whose Tag is null and would fail the unboxing cast.
    /// First throws when no label has the requested tag, for example FileGroup in format-rule mode.
    /// </summary>
    private Label GetLabel(SettingsPage profileSettings) => Enumerable.First(Enumerable.Skip(Enumerable.Cast<Label>(tblNavigation.Controls), 1), (label) => (SettingsPage)label.Tag == profileSettings);

    /// <summary>
    /// Pages that have an editable section, which are exactly the keys of m_UserControls.
    /// </summary>
    private List<SettingsPage> GetProfileSettings() => m_UserControls.Keys.Where((profileSettings) => profileSettings != SettingsPage.Tasks && profileSettings != SettingsPage.BottomLine).ToList();

    /// <summary>
    /// Only pages whose control already exists; pages the user never opened keep whatever
    /// m_ChangedProfile already holds for them.
    /// </summary>
    private List<SettingsPage> GetLoadedProfileSettings() => m_UserControls.Keys.Where(IsLoadedProfileSetting).ToList();

    private bool IsLoadedProfileSetting(SettingsPage profileSettings)
    {
        if (profileSettings == SettingsPage.Tasks || profileSettings == SettingsPage.BottomLine)
            return false;

        return m_UserControls[profileSettings] != null;
    }

    /// <summary>
    /// Gives other components, such as the FileGroup page that receives this form as its profile
    /// source, the current edits: all loaded pages are applied first, so unsaved changes in open
    /// pages are included.
    /// </summary>
    public Profile GetProfile()
    {
        foreach (var profileSetting in GetLoadedProfileSettings())
            m_UserControls[profileSetting].ApplyTo(m_ChangedProfile);

        // Returns the result of Serializer.GetObjectCopy rather than m_ChangedProfile itself.
        return Serializer.GetObjectCopy(m_ChangedProfile);
    }

    /// <summary>
    /// Returns false and leaves the original profile and store unchanged when any check fails,
    /// normally after switching to the page at fault. The order matters: pages are applied to the
    /// working profile, validated, rule infos refreshed, cross-checks run, overlap and active-task
    /// checks done, and only then are the pages written into the original profile.
    /// </summary>
    private bool HandleSave()
    {
        // JSON snapshots taken before anything is applied; they later decide whether CreationTime
        // is updated and whether the store is told that the monitored folders changed.
        var _profileJSONBeforeForm = JsonConvert.SerializeObject(GetProfile2(), Formatting.Indented);

        var _MonitoredFolders1JSONBeforeForm = JsonConvert.SerializeObject(GetProfile2().MonitoredFolders);

        // Pulls the latest edits of every opened page into the working profile before validating
        // it.
        foreach (var profileSetting in GetLoadedProfileSettings())
            m_UserControls[profileSetting].ApplyTo(m_ChangedProfile);

        // Each page validates itself by checking the working profile through Contains; the first
        // page that fails becomes the visible one.
        var profileSettingsToCheck = GetLoadedProfileSettings();

        // ExampleFiles is exempt from validation when the configured tasks do not need example
        // files.
        if (m_ChangedProfile.Tasks.GetDoesNotNeedExampleFiles())
            profileSettingsToCheck = profileSettingsToCheck.Except(new SettingsPage[] { SettingsPage.ExampleFiles }).ToList();

        foreach (var profileSetting in profileSettingsToCheck)
        {
            if (!m_UserControls[profileSetting].Contains(m_ChangedProfile))
            {
                var label = GetLabel(profileSetting);

                SwitchUserControl(label, (SettingsPage)label.Tag);

                return false;
            }
        }

        // Refreshes rule infos from the three SaveExtract tasks before HasUnknownExtractRules
        // examines them.
        UpdateRuleInfos();

        // The checks short-circuit, so only the first failing group reports. Within that group
        // FindAll runs every entry, so the user may see one message per invalid task; the page of
        // the first invalid entry is then shown.
        if (HasOrphanedStoragePlaceholders(out SettingsPage invalidProfileSetting) || HasOrphanedSendEmailPlaceholders(out invalidProfileSetting) || HasUnknownExtractRules(out invalidProfileSetting) || HasUnknownFileGroupRules(out invalidProfileSetting))
        {
            // In format-rule mode the FileGroup page has no label to switch to.
            if (m_FormatRuleOnSelect && invalidProfileSetting == SettingsPage.FileGroup)
                return false;

            var label = GetLabel(invalidProfileSetting);

            SwitchUserControl(label, (SettingsPage)label.Tag);

            return false;
        }

        // The duplicate-folder check works on the profiles loaded from Profiles.Load, with the
        // edited profile standing in for its stored version.
        var _profiles = PDFShared.Classes.Profiles.Load().List;

        // Outside startup the stored entry with the same Id is removed, so the edited profile is
        // not counted against its own older copy.
        if (!m_Startup)
        {
            var _existingProfile = _profiles.FirstOrDefault((_Profile) => _Profile.General.Id == m_Profile.General.Id);

            if (_existingProfile != null)
                _profiles.Remove(_existingProfile);
        }

        _profiles.Add(m_ChangedProfile);

        // Maps each monitored folder path to the distinct names of the profiles watching it; names
        // are kept in a HashSet, so two profiles with the same name count once.
        Dictionary<string, HashSet<string>> foundDuplicatedFolders = new Dictionary<string, HashSet<string>>();

        // Only active profiles that have no filters and at least one extraction rule take part;
        // blank paths are ignored.
        Enumerable.ToList(Enumerable.Where(_profiles, (profile) => profile.General.Active && profile.Filter.GetTotalFilterCount() == 0 && Enumerable.Any(profile.ExtractionRules.Items))).ForEach((profile) =>
        {
            profile.MonitoredFolders.Paths.Where((folder) => !String.IsNullOrWhiteSpace(folder)).ToList().ForEach((folder) =>
            {
                if (foundDuplicatedFolders.ContainsKey(folder))
                {
                    foundDuplicatedFolders[folder].Add(profile.General.Name);
                }
                else
                {
                    foundDuplicatedFolders.Add(folder, new HashSet<string> { profile.General.Name });
                }
            });
        });

        // The overlap check runs only when this option is on. It looks at the edited profile's
        // paths, but counts every qualifying profile in the map; for example a path watched by
        // profiles "A" and "B" has a set of size 2 and is reported.
        if (PDFShared.Classes._Options.Options.Instance.Other.CheckMonitoredFoldersForOverlappingWhenSaving)
        {
            var _overlappedFolder = Enumerable.FirstOrDefault(m_ChangedProfile.MonitoredFolders.Paths, (folder) => !String.IsNullOrWhiteSpace(folder) && foundDuplicatedFolders.ContainsKey(folder) && foundDuplicatedFolders[folder].Count > 1);

            if (_overlappedFolder != null)
            {
                // The profile names sharing the folder are sorted and joined with the separator
                // literal for the message.
                var _duplicatedItems = String.Join(@"""URL"";""profile""", Enumerable.OrderBy(foundDuplicatedFolders[_overlappedFolder], (item) => item));

                MessageBox.Show(String.Format(ResourceStrings.OverlappingMonitoredFolder(), _overlappedFolder, _duplicatedItems));

                // After the overlap message, the Filter page is shown.
                var label = GetLabel(SettingsPage.Filter);

                SwitchUserControl(label, (SettingsPage)label.Tag);

                return false;
            }
        }

        // In format-rule mode a profile without an active task is accepted.
        if (!m_FormatRuleOnSelect && !m_ChangedProfile.Tasks.GetHasActiveTask())
        {
            MessageBox.Show(ResourceStrings.NoActiveTask());

            return false;
        }

        // All checks have passed, so the pages are now written into the original profile, which
        // the store holds.
        foreach (var profileSetting in GetLoadedProfileSettings())
        {
            m_UserControls[profileSetting].ApplyTo(GetProfile2());
        }

        // Any difference in the indented JSON of the original profile, before and after, sets
        // CreationTime to the current time.
        var _profileJSONAfterForm = JsonConvert.SerializeObject(GetProfile2(), Formatting.Indented);

        if (_profileJSONAfterForm != _profileJSONBeforeForm)
            GetProfile2().General.CreationTime = DateTime.Now;

        // Replaces the store entry that has the same Id with the original profile; if no entry
        // matches, nothing is added to the collection.
        for (int i = 0; i < AppSettingsHost.ProfileStore.ProfileCollection.List.Count; i++)
        {
            if (AppSettingsHost.ProfileStore.ProfileCollection.List[i].General.Id == GetProfile2().General.Id)
            {
                AppSettingsHost.ProfileStore.ProfileCollection.List[i] = GetProfile2();

                break;
            }
        }

        // Compares the monitored folders before and after so Save learns whether they changed.
        var _cachedMonitoredFolders = JsonConvert.SerializeObject(GetProfile2().MonitoredFolders);

        var monitoredFolders1Changed = _cachedMonitoredFolders != _MonitoredFolders1JSONBeforeForm;

        AppSettingsHost.ProfileStore.Save(monitoredFolders1Changed);

        return true;
    }

    /// <summary>
    /// Each of the three SaveExtract tasks passes its checked rule infos to the working profile's
    /// extraction rules.
    /// </summary>
    private void UpdateRuleInfos()
    {
        foreach (ExtractManager extractManager in new ExtractManager[] { m_ChangedProfile.Tasks.SaveExtract1.ExtractManager, m_ChangedProfile.Tasks.SaveExtract2.ExtractManager, m_ChangedProfile.Tasks.SaveExtract3.ExtractManager })
            m_ChangedProfile.ExtractionRules.UpdateRuleInfos(extractManager.CheckedRuleInfos);
    }

    /// <summary>
    /// Returns true and the page of the first active storage task whose storage settings reference
    /// placeholders missing from the working profile's extraction rules. Every task passed in must
    /// implement IStorageManager, or CreateStorageTaskEntry throws. The out value stays Tasks when
    /// nothing is found.
    /// </summary>
    private bool HasOrphanedStoragePlaceholders(out SettingsPage profileSettings)
    {
        profileSettings = SettingsPage.Tasks;

        var _invalidTasks = new List<(bool, StorageManager, SettingsPage)>
        {
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.Rename1, SettingsPage.TaskRename),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.Move1, SettingsPage.TaskMove),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.Copy1, SettingsPage.TaskCopy),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.Copy2, SettingsPage.TaskCopy),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.Copy3, SettingsPage.TaskCopy),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.OCR1, SettingsPage.TaskOCR),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.OCR2, SettingsPage.TaskOCR),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.OCR3, SettingsPage.TaskOCR),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.SaveAttachments1, SettingsPage.TaskSaveAttachment),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.SaveAttachments2, SettingsPage.TaskSaveAttachment),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.SaveAttachments3, SettingsPage.TaskSaveAttachment),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.SaveExtract1, SettingsPage.TaskSaveExtract),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.SaveExtract2, SettingsPage.TaskSaveExtract),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.SaveExtract3, SettingsPage.TaskSaveExtract),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.Merge1, SettingsPage.TaskMerge),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.Merge2, SettingsPage.TaskMerge),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.Merge3, SettingsPage.TaskMerge),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.Split1, SettingsPage.TaskSplit),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.Split2, SettingsPage.TaskSplit),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.Split3, SettingsPage.TaskSplit),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.UseTemplate1, SettingsPage.TaskUseTemplate),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.UseTemplate2, SettingsPage.TaskUseTemplate),
            CreateStorageTaskEntry(m_ChangedProfile.Tasks.UseTemplate3, SettingsPage.TaskUseTemplate),
        }.FindAll(PredicateStorageManager);

        // By now FindAll has already shown a message for each invalid task; only the first one
        // chooses the page.
        if (Enumerable.Any(_invalidTasks))
        {
            profileSettings = Enumerable.First(_invalidTasks).Item3;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Same pattern as the storage check, for the three send-email tasks; the out value stays Tasks
    /// when none is invalid.
    /// </summary>
    private bool HasOrphanedSendEmailPlaceholders(out SettingsPage profileSettings)
    {
        profileSettings = SettingsPage.Tasks;

        var _invalidTasks = new List<(bool, TaskSettingsSendEmail, SettingsPage)>
        {
            CreateSendEmail(m_ChangedProfile.Tasks.SendEmail1, SettingsPage.TaskSendEmail),
            CreateSendEmail(m_ChangedProfile.Tasks.SendEmail2, SettingsPage.TaskSendEmail),
            CreateSendEmail(m_ChangedProfile.Tasks.SendEmail3, SettingsPage.TaskSendEmail),
        }.FindAll(PredicateSendEmail);

        if (Enumerable.Any(_invalidTasks))
        {
            profileSettings = Enumerable.First(_invalidTasks).Item3;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Reports the first active SaveExtract task whose checked rule infos name rules missing from
    /// the working profile, showing one message per such task.
    /// </summary>
    private bool HasUnknownExtractRules(out SettingsPage profileSettings)
    {
        profileSettings = SettingsPage.Tasks;

        var _invalidTasks = new List<(bool, ExtractManager, SettingsPage)>
        {
            CreateExtractTaskEntry(m_ChangedProfile.Tasks.SaveExtract1, SettingsPage.TaskSaveExtract),
            CreateExtractTaskEntry(m_ChangedProfile.Tasks.SaveExtract2, SettingsPage.TaskSaveExtract),
            CreateExtractTaskEntry(m_ChangedProfile.Tasks.SaveExtract3, SettingsPage.TaskSaveExtract),
        }.FindAll(PredicateExtractManager);

        if (Enumerable.Any(_invalidTasks))
        {
            profileSettings = Enumerable.First(_invalidTasks).Item3;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Unlike the task checks, this one applies regardless of any Active flag and always reports
    /// FileGroup; HandleSave returns without switching pages when that page has no label.
    /// </summary>
    private bool HasUnknownFileGroupRules(out SettingsPage profileSettings)
    {
        profileSettings = SettingsPage.FileGroup;

        var _unknownRuleInfos = GetCheckedRuleInfos(m_ChangedProfile.FileGroup.CheckedRuleInfos, m_ChangedProfile.ExtractionRules);

        if (_unknownRuleInfos != null && Enumerable.Any(_unknownRuleInfos))
        {
            MessageBox.Show(ResourceStrings.CannotSaveSettings() + Environment.NewLine + Environment.NewLine + String.Join(Environment.NewLine, _unknownRuleInfos), ResourceStrings.SaveSettings(), MessageBoxButtons.OK, MessageBoxIcon.Information);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Moving between pages is how edits travel: the page being left writes into m_ChangedProfile
    /// and the page being entered is loaded from it. Both the constructor and HandleSave call this
    /// to bring a page to the front.
    /// </summary>
    private void SwitchUserControl(Label sender, SettingsPage profileSetting)
    {
        // Skipped only on the first call, from the constructor, when no page is shown yet.
        if (m_CurrentProfileSettings.HasValue)
        {
            var _userControl = GetUserControl(m_CurrentProfileSettings.Value);

            // Saving the leaving page first means the entered page and later checks see its edits.
            _userControl.ApplyTo(m_ChangedProfile);

            var _backS = GetLabel(m_CurrentProfileSettings.Value);

            _backS.BackColor = SystemColors.Window;
            _backS.ForeColor = SystemColors.ControlText;
            // Resetting the old label's text picks up counts changed on that page; GetText prefers
            // the loaded control's Translate.
            _backS.Text = GetText(m_CurrentProfileSettings.Value);

            lblFormTitle.Text = m_ChangedProfile.General.Name;

            // Registers the working profile's password manager, which the General page may have
            // changed.
            PDFPasswordProvider.Instance.AddProfilePasswordManager(m_ChangedProfile.General.PasswordManager);
        }

        m_LeftClickedProfileSettings = profileSetting;

        sender.BackColor = SystemColors.Highlight;
        sender.ForeColor = SystemColors.HighlightText;

        // Creates the control on first visit; later visits reuse the cached instance.
        var userControl = GetUserControl(m_LeftClickedProfileSettings.Value);

        // Loads the working profile into the page each time it is shown, so it reflects edits made
        // on other pages.
        userControl.Add(m_ChangedProfile);

        // The General page is always a ProfileEditorControl, so the as-cast yields a non-null
        // value here.
        if (m_FormatRuleOnSelect && profileSetting == SettingsPage.General)
            (userControl as ProfileEditorControl).HideRetryOptions();

        // Removes the previous wrapper panel, and on the first call also the designer's
        // pnl_Filler.
        pnlWorkflow.Controls.Clear();

        // A new wrapper on each switch supplies the padding and, through AutoScroll, scrolling for
        // pages docked to the top.
        SectionPanel userControl_Empty = new SectionPanel() { Padding = new Padding(0, 0, 8, 8), Dock = DockStyle.Fill };

        pnlWorkflow.Controls.Add(userControl_Empty);

        userControl_Empty.Controls.Add(userControl as UserControl);

        // Rules, Filter and FileGroup stretch to fill the panel; the other pages keep their own
        // height at the top and scroll inside the wrapper when taller.
        if (CheckIfUserControlCanFillPanel(ref userControl))
            (userControl as UserControl).Dock = DockStyle.Fill;
        else
            (userControl as UserControl).Dock = DockStyle.Top;

        (userControl as UserControl).Visible = true;

        userControl_Empty.AutoScroll = true;

        // Recorded last so the next switch knows which page to write back.
        m_CurrentProfileSettings = m_LeftClickedProfileSettings;

        // This class never disables the timer, so once set it ticks every 1000 ms for the life of
        // the form.
        tmrRefreshCurrentUserControlAfterFormClosed.Enabled = true;
    }

    /// <summary>
    /// Refreshes the selected page's label each second so counts edited inside that page show up
    /// without leaving it; any failure, for example a missing label, is ignored until the next
    /// tick.
    /// </summary>
    private void TimerRefreshCurrentUserControlAfterFormClosed_Tick(object sender, EventArgs e)
    {
        try
        {
            GetLabel(m_LeftClickedProfileSettings.Value).Text = GetText(m_LeftClickedProfileSettings.Value);
        }
        catch { }
    }

    /// <summary>
    /// Builds a label caption. A loaded page formats its own caption through Translate; otherwise
    /// counts come from the original profile m_Profile, not from the working copy.
    /// </summary>
    private string GetText(SettingsPage profileSettings)
    {
        if (m_UserControls[profileSettings] != null)
            return m_UserControls[profileSettings].Translate(m_Texts[profileSettings]);

        switch (profileSettings)
        {
            case SettingsPage.General:
                return m_Texts[profileSettings];
            case SettingsPage.FileGroup:
                // Counts the primary subgroup plus the secondary ones; for example 2 secondary
                // subgroups give "(3)".
                var _count = Enumerable.Any(m_Profile.FileGroup.SecondarySubgroups) ? m_Profile.FileGroup.SecondarySubgroups.Count + 1 : 0;

                // With no secondary subgroups, a primary subgroup that can hold multiple files
                // still counts as 1; otherwise the count is 0 and no suffix is added.
                if (!Enumerable.Any(m_Profile.FileGroup.SecondarySubgroups) && m_Profile.FileGroup.PrimarySubgroupCanContainMultipleFiles)
                    _count = 1;

                if (_count <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _count);
            case SettingsPage.MonitoredFolders:
                // MonitoredFolders, ExampleFiles and Rules already carry "{0}" in m_Texts, so they
                // show a count even when it is zero.
                return string.Format(m_Texts[profileSettings], m_Profile.MonitoredFolders.Paths.Count);
            case SettingsPage.Filter:
                // Filter and the task pages append " (n)" only for a positive count; the task
                // pages count active tasks of their type.
                var _filterCount = m_Profile.Filter.GetTotalFilterCount();

                if (_filterCount <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _filterCount);
            case SettingsPage.ExampleFiles:
                return string.Format(m_Texts[profileSettings], m_Profile.ExampleFiles.Count);
            case SettingsPage.Rules:
                return string.Format(m_Texts[profileSettings], m_Profile.ExtractionRules.Items.Count);
            case SettingsPage.Tasks:
                return m_Texts[profileSettings];
            case SettingsPage.TaskRename:
                var _countRenamed = Enumerable.Count(m_Profile.Tasks.TasksRename, T => T.Active);

                if (_countRenamed <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countRenamed);
            case SettingsPage.TaskMove:
                var _countMoved = Enumerable.Count(m_Profile.Tasks.TasksMove, T => T.Active);

                if (_countMoved <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countMoved);
            case SettingsPage.TaskCopy:
                var _countCopied = Enumerable.Count(m_Profile.Tasks.TasksCopy, T => T.Active);

                if (_countCopied <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countCopied);
            case SettingsPage.TaskOCR:
                var _countOCRed = Enumerable.Count(m_Profile.Tasks.TasksOCR, T => T.Active);

                if (_countOCRed <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countOCRed);
            case SettingsPage.TaskSaveAttachment:
                var _countTasksSaveAttachments = Enumerable.Count(m_Profile.Tasks.TasksSaveAttachments, T => T.Active);

                if (_countTasksSaveAttachments <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countTasksSaveAttachments);
            case SettingsPage.TaskSaveExtract:
                var _countExtracted = Enumerable.Count(m_Profile.Tasks.TasksSaveExtract, T => T.Active);

                if (_countExtracted <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countExtracted);
            case SettingsPage.TaskMerge:
                var _countMerged = Enumerable.Count(m_Profile.Tasks.TasksMerge, T => T.Active);

                if (_countMerged <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countMerged);
            case SettingsPage.TaskSplit:
                var _countSplitted = Enumerable.Count(m_Profile.Tasks.TasksSplit, T => T.Active);

                if (_countSplitted <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countSplitted);
            case SettingsPage.TaskPrint:
                var _countPrinted = Enumerable.Count(m_Profile.Tasks.TasksPrint, T => T.Active);

                if (_countPrinted <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countPrinted);
            case SettingsPage.TaskSendEmail:
                var _countEmailed = Enumerable.Count(m_Profile.Tasks.TasksSendEmail, T => T.Active);

                if (_countEmailed <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countEmailed);
            case SettingsPage.TaskDelete:
                var _countDeleted = Enumerable.Count(m_Profile.Tasks.TasksDelete, T => T.Active);

                if (_countDeleted <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countDeleted);
            case SettingsPage.TaskChangeFileProtection:
                var _countProtected = Enumerable.Count(m_Profile.Tasks.TasksChangeFileProtection, T => T.Active);

                if (_countProtected <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countProtected);
            case SettingsPage.TaskUseTemplate:
                var _countTasksUseTemplate = Enumerable.Count(m_Profile.Tasks.TasksUseTemplate, T => T.Active);

                if (_countTasksUseTemplate <= 0)
                    return m_Texts[profileSettings];

                return string.Format(m_Texts[profileSettings] + " ({0})", _countTasksUseTemplate);
            case SettingsPage.BottomLine:
                return m_Texts[profileSettings];
            case SettingsPage.Subsequently:
                // Counts which of the four notification flags are on; for example success and
                // error on gives "(2)".
                var _subsequentlyCount = Enumerable.Count(new bool[] { m_Profile.Notification.NotifyOnSuccess, m_Profile.Notification.NotifyOnError, m_Profile.Notification.NotifyOnNoMatch, m_Profile.Notification.NotifyOnNoFurtherRetries }, (this_Profile) => this_Profile);

                if (_subsequentlyCount <= 0)
                    return ResourceStrings.Subsequently();

                return string.Format(ResourceStrings.Subsequently() + " ({0})", _subsequentlyCount);
            // Every declared SettingsPage has its own case, so this branch only sees values
            // outside the enum.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Lazily creates and caches the control for a page; task pages share panel classes and differ
    /// only in the task type they are given. Tasks and BottomLine are not keys, so the first lookup
    /// throws for them.
    /// </summary>
    private ISettingsSection GetUserControl(SettingsPage profileSettings)
    {
        if (m_UserControls[profileSettings] == null)
        {
            switch (profileSettings)
            {
                case SettingsPage.General:
                    var _profileEditorControl = new ProfileEditorControl();

                    // Adds this form's handler to the control's existing name-changed handler, so
                    // renaming the profile updates the title right away.
                    _profileEditorControl.SetNameChangedHandler(_profileEditorControl.GetNameChangedHandler() + new EventHandler<ProfileEditorControl.NameChangedEventArgs>(this.ProfileEditorControl_NameChanged));

                    m_UserControls[profileSettings] = _profileEditorControl;
                    break;
                case SettingsPage.FileGroup:
                    var _fileGroupSettingsControl = new FileGroupSettingsControl();

                    // The FileGroup page reads profile data back from this form through
                    // GetProfile.
                    _fileGroupSettingsControl.SetProfileSource(this);

                    m_UserControls[profileSettings] = _fileGroupSettingsControl;
                    break;
                case SettingsPage.MonitoredFolders:
                    m_UserControls[profileSettings] = new MonitoredFoldersControl();
                    break;
                case SettingsPage.Filter:
                    m_UserControls[profileSettings] = new FilterSettingsControl();
                    break;
                case SettingsPage.ExampleFiles:
                    m_UserControls[profileSettings] = new ExampleFilesPanel();
                    break;
                case SettingsPage.Rules:
                    m_UserControls[profileSettings] = new ExtractionRulesPage();
                    break;
                case SettingsPage.TaskRename:
                    var _renamePanel = new TaskEditorPanel();
                    _renamePanel.SetTaskType(TaskSettings.Types.Rename);
                    m_UserControls[profileSettings] = _renamePanel;
                    break;
                case SettingsPage.TaskMove:
                    var _movePanel = new TaskEditorPanel();
                    _movePanel.SetTaskType(TaskSettings.Types.Move);
                    m_UserControls[profileSettings] = _movePanel;
                    break;
                case SettingsPage.TaskCopy:
                    var _copyPanel = new StorageTaskSettingsPanel();
                    _copyPanel.SetTaskType(TaskSettings.Types.Copy);
                    m_UserControls[profileSettings] = _copyPanel;
                    break;
                case SettingsPage.TaskOCR:
                    var _ocrPanel = new StorageTaskSettingsPanel();
                    _ocrPanel.SetTaskType(TaskSettings.Types.OCR);
                    m_UserControls[profileSettings] = _ocrPanel;
                    break;
                case SettingsPage.TaskSaveAttachment:
                    var _saveAttachmentPanel = new StorageTaskSettingsPanel();
                    _saveAttachmentPanel.SetTaskType(TaskSettings.Types.SaveAttachments);
                    m_UserControls[profileSettings] = _saveAttachmentPanel;
                    break;
                case SettingsPage.TaskSaveExtract:
                    var _saveExtractPanel = new StorageTaskSettingsPanel();
                    _saveExtractPanel.SetTaskType(TaskSettings.Types.SaveExtract);
                    m_UserControls[profileSettings] = _saveExtractPanel;
                    break;
                case SettingsPage.TaskChangeFileProtection:
                    var _fileProtectionPanel = new FileProtectionPanel();
                    _fileProtectionPanel.SetTaskType(TaskSettings.Types.ChangeFileProtection);
                    m_UserControls[profileSettings] = _fileProtectionPanel;
                    break;
                case SettingsPage.TaskMerge:
                    var _mergePanel = new StorageTaskSettingsPanel();
                    _mergePanel.SetTaskType(TaskSettings.Types.Merge);
                    m_UserControls[profileSettings] = _mergePanel;
                    break;
                case SettingsPage.TaskSplit:
                    var _splitPanel = new StorageTaskSettingsPanel();
                    _splitPanel.SetTaskType(TaskSettings.Types.Split);
                    m_UserControls[profileSettings] = _splitPanel;
                    break;
                case SettingsPage.TaskPrint:
                    var _printPanel = new TaskSettingsPanel2();
                    _printPanel.SetTaskType(TaskSettings.Types.Print);
                    m_UserControls[profileSettings] = _printPanel;
                    break;
                case SettingsPage.TaskSendEmail:
                    var _sendEmailPanel = new SendEmailTaskSettingsPanel();
                    _sendEmailPanel.SetTaskType(TaskSettings.Types.SendEmail);
                    m_UserControls[profileSettings] = _sendEmailPanel;
                    break;
                case SettingsPage.TaskDelete:
                    var _deletePanel = new DeleteTaskSettingsPanel();
                    _deletePanel.SetTaskType(TaskSettings.Types.Delete);
                    m_UserControls[profileSettings] = _deletePanel;
                    break;
                case SettingsPage.TaskUseTemplate:
                    var _useTemplatePanel = new ProfileTasksControl();
                    _useTemplatePanel.SetTaskType(TaskSettings.Types.UseTemplate);
                    m_UserControls[profileSettings] = _useTemplatePanel;
                    break;
                case SettingsPage.Subsequently:
                    m_UserControls[profileSettings] = new ProfileNotificationPanel();
                    break;
                default:
                    break;
            }
        }

        // The default branch leaves the entry null for a key without a case; no such key exists in
        // m_UserControls.
        return m_UserControls[profileSettings];
    }

    private void ProfileEditorControl_NameChanged(object sender, ProfileEditorControl.NameChangedEventArgs e)
    {
        lblFormTitle.Text = e.GetName();
    }

    /// <summary>
    /// Only updates the in-memory dimension object; this handler calls no Save, so the values
    /// persist only if the store is saved later.
    /// </summary>
    private void Form_ProfileSettings_FormClosed(object sender, FormClosedEventArgs e)
    {
        AppSettingsHost.ProfileStore.GetFormDimensions().ProfileSettingsFormWidth = Width;
        AppSettingsHost.ProfileStore.GetFormDimensions().ProfileSettingsFormHeight = Height;
    }

    /// <summary>
    /// Editable pages get a clickable label whose height follows the Save button; task pages are
    /// indented by 25 scaled pixels instead of 15. Any other page falls through to a one-pixel
    /// light gray separator line, which is how BottomLine is drawn.
    /// </summary>
    private Label CreateLeftLabel(SettingsPage profileSettings)
    {
        if (GetProfileSettings().Contains(profileSettings))
        {
            Label lbl = new Label()
            {
                AutoSize = false,
                Dock = DockStyle.Top,
                TextAlign = ContentAlignment.MiddleLeft,
                Height = btnSave.Height - DpiScaler.Scale(this.Handle, 3),
                Tag = profileSettings,
                Text = GetText(profileSettings),
                Margin = new Padding(DpiScaler.Scale(this.Handle, 15), 0, 3, 0),
                Padding = new Padding(7, 0, 0, 0)
            };

            // Task pages are indented further so they sit visually under the task group.
            if (new SettingsPage[]
                {
                SettingsPage.TaskRename,
                SettingsPage.TaskMove,
                SettingsPage.TaskCopy,
                SettingsPage.TaskOCR,
                SettingsPage.TaskSaveAttachment,
                SettingsPage.TaskSaveExtract,
                SettingsPage.TaskMerge,
                SettingsPage.TaskSplit,
                SettingsPage.TaskPrint,
                SettingsPage.TaskSendEmail,
                SettingsPage.TaskDelete,
                SettingsPage.TaskChangeFileProtection,
                SettingsPage.TaskUseTemplate
                }.Contains(profileSettings))
                lbl.Margin = new Padding(DpiScaler.Scale(this.Handle, 25), 0, 3, 0);

            // The lambda captures the label itself, so the click always switches to the page
            // stored in its Tag.
            lbl.Click += (sender, e) => SwitchUserControl(lbl, (SettingsPage)lbl.Tag);

            return lbl;
        }
        else
        {
            if (profileSettings == SettingsPage.Tasks)
                return new Label()
                {
                    AutoSize = false,
                    Dock = DockStyle.Top,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Height = btnSave.Height - 3,
                    Tag = profileSettings,
                    Text = "1. " + m_Texts[SettingsPage.Tasks] + "1.",
                    Margin = new Padding(12, 5, 3, 0),
                    Padding = new Padding(7, 0, 0, 0),
                    ForeColor = Color.FromArgb(156, 156, 156),
                };
        }

        // The separator has no Click handler, so it cannot be selected.
        return new Label()
        {
            AutoSize = false,
            Dock = DockStyle.Top,
            Height = 1,
            Tag = profileSettings,
            Text = string.Empty,
            Margin = new Padding(22, 8, 153, 8),
            Padding = new Padding(7, 0, 0, 0),
            BackColor = Color.LightGray
        };
    }

    /// <summary>
    /// The ref parameter is only read; the control is never replaced.
    /// </summary>
    private bool CheckIfUserControlCanFillPanel(ref ISettingsSection userControl)
    {
        if (userControl is ExtractionRulesPage)
            return true;

        if (userControl is FilterSettingsControl)
            return true;

        if (userControl is FileGroupSettingsControl)
            return true;

        return false;
    }

    /// <summary>
    /// Returns true when the task is inactive or has no orphaned placeholders; otherwise it shows
    /// the list in a message and returns false, so a false result always comes with a message.
    /// </summary>
    private bool GetCheckedOrphanedPlaceholders(bool active, StorageManager storageManager, SettingsPage profileSettings)
    {
        if (active)
        {
            var _invalidPlaceholders = storageManager.GetOrphanedPlaceHolders(m_ChangedProfile.ExtractionRules);

            if (_invalidPlaceholders != null && Enumerable.Any(_invalidPlaceholders))
            {
                MessageBox.Show(ResourceStrings.CannotSaveSettings() + Environment.NewLine + Environment.NewLine + String.Join(Environment.NewLine, _invalidPlaceholders), ResourceStrings.SaveSettings(), MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The cast to IStorageManager throws InvalidCastException for a task type that does not
    /// implement it.
    /// </summary>
    internal static (bool, StorageManager, SettingsPage) CreateStorageTaskEntry(TaskSettings taskSettings, SettingsPage profileSettings) => (taskSettings.Active, ((IStorageManager)taskSettings).StorageManager, profileSettings);

    /// <summary>
    /// Inverts the check so FindAll keeps exactly the entries that failed.
    /// </summary>
    private bool PredicateStorageManager((bool, StorageManager, SettingsPage) checkStorageManager) => !GetCheckedOrphanedPlaceholders(checkStorageManager.Item1, checkStorageManager.Item2, checkStorageManager.Item3);

    private bool GetCheckedSendEmailPlaceholders(bool active, TaskSettingsSendEmail taskSettings, SettingsPage profileSettings)
    {
        if (active)
        {
            var _invalidPlaceholders = taskSettings.GetOrphanedPlaceHolders(m_ChangedProfile.ExtractionRules);

            if (_invalidPlaceholders != null && Enumerable.Any(_invalidPlaceholders))
            {
                MessageBox.Show(ResourceStrings.CannotSaveSettings() + Environment.NewLine + Environment.NewLine + String.Join(Environment.NewLine, _invalidPlaceholders), ResourceStrings.SaveSettings(), MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }
        }

        return true;
    }

    internal static (bool, TaskSettingsSendEmail, SettingsPage) CreateSendEmail(TaskSettingsSendEmail taskSettings, SettingsPage profileSettings) => (taskSettings.Active, taskSettings, profileSettings);

    private bool PredicateSendEmail((bool, TaskSettingsSendEmail, SettingsPage) checkSendEmail) => !GetCheckedSendEmailPlaceholders(checkSendEmail.Item1, checkSendEmail.Item2, checkSendEmail.Item3);

    /// <summary>
    /// Returns false, after a message, when an active extract task refers to rule infos that no
    /// longer match a rule in the working profile.
    /// </summary>
    private bool GetCheckedRules(bool active, ExtractManager extractManager, SettingsPage profileSettings)
    {
        if (active)
        {
            var _unknownRuleInfos = GetCheckedRuleInfos(extractManager.CheckedRuleInfos, m_ChangedProfile.ExtractionRules);

            if (_unknownRuleInfos != null && Enumerable.Any(_unknownRuleInfos))
            {
                MessageBox.Show(ResourceStrings.CannotSaveSettings() + Environment.NewLine + Environment.NewLine + String.Join(Environment.NewLine, _unknownRuleInfos), ResourceStrings.SaveSettings(), MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Pairs each extract task's Active flag with its ExtractManager and the page to show on
    /// failure.
    /// </summary>
    internal static (bool, ExtractManager, SettingsPage) CreateExtractTaskEntry(TaskSettingsSaveExtract taskSettings, SettingsPage profileSettings) => (taskSettings.Active, taskSettings.ExtractManager, profileSettings);

    private bool PredicateExtractManager((bool, ExtractManager, SettingsPage) checkExtractManager) => !GetCheckedRules(checkExtractManager.Item1, checkExtractManager.Item2, checkExtractManager.Item3);

    /// <summary>
    /// Returns the names of rule infos that match no extraction rule. A rule info counts as known
    /// if any rule shares its ID or, failing that, its name; for example info {ID 7, "Invoice"} is
    /// known when rule 7 exists even under another name, and also when a rule named "Invoice"
    /// exists with another ID. The result is never null, only possibly empty.
    /// </summary>
    private List<string> GetCheckedRuleInfos(List<RuleInfo> ruleInfos, DataExtractionRules dataExtractionRules)
    {
        List<string> result = new List<string>();

        foreach (var ruleInfo in ruleInfos)
        {
            if (Enumerable.FirstOrDefault(dataExtractionRules.Items, (dataExtractionRule) => dataExtractionRule.General.Id == ruleInfo.ID) == null && Enumerable.FirstOrDefault(dataExtractionRules.Items, (dataExtractionRule) => dataExtractionRule.General.Name == ruleInfo.Name) == null)
                result.Add(ruleInfo.Name);
        }

        return result;
    }

    /// <summary>
    /// The form closes only when the save succeeded; on failure it stays open on the page at fault.
    /// </summary>
    private void Button_Click_Save(object sender, EventArgs e)
    {
        if (HandleSave())
        {
            // Setting OK before Close tells the caller that the profile was stored.
            DialogResult = DialogResult.OK;

            Close();
        }
    }

    /// <summary>
    /// Closes without applying anything, so the original profile keeps its state from the last
    /// successful Apply, if any.
    /// </summary>
    private void Button_Click_Cancel(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Saves but keeps the form open, and DialogResult stays Cancel; the next save takes its
    /// before-snapshots from the profile that has just been updated.
    /// </summary>
    private void Button_Click_Apply(object sender, EventArgs e)
    {
        HandleSave();
    }

    #endregion
}
