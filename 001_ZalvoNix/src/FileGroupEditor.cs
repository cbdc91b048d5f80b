/*
 * Edits a profile's file group. ApplyProfile fills the controls and rebuilds one tab per secondary
 * subgroup, and ResetProfile reads the controls back into a new FileGroup on the given profile.
 * The first two tab pages are fixed; each later page holds a SecondarySubgroupEditor both as a
 * child control and in its Tag, and the helper lists read the editors from those Tags in tab
 * order. Each editor gets delegates back to this control, so it can read the other subgroups'
 * profiles and the current profile when it needs them. Visibility updates wait until the first
 * ApplyProfile finishes, and the insights tab previews whatever profile the provider from
 * SetProfileProvider returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using ZalvoNix.Interfaces;

public sealed partial class FileGroupEditor : UserControl, IProfileProcessor
{
    /// <summary>
    /// Set by ApplyProfile and handed to each subgroup editor through GetCurrentProfile, so editors
    /// always see the profile loaded last.
    /// </summary>
    private Profile currentProfile;
    private IProfileProvider profileProvider;
    /// <summary>
    /// Stays true until the first ApplyProfile completes, which keeps
    /// GetSortedCreationDateDeviations from toggling visibility while controls are still being
    /// filled.
    /// </summary>
    private bool isLoading = true;

    public FileGroupEditor()
    {
        InitializeComponent();

        // Remains disabled until the multiple-files checkbox raises CheckedChanged; if the loaded
        // value stays false, no event fires and the panel stays disabled.
        panelGlobalGroup.Enabled = false;
        dataextractionrulesRules.SetToolStripVisible(false);
    }

    /// <summary>
    /// Die Formdaten in das Profile umwandeln.
    /// </summary>
    public void ResetProfile(Profile profile)
    {
        // A new FileGroup replaces the old one, so any FileGroup setting this form does not show
        // is not carried over.
        var fileGroup = new FileGroup
        {
            SecondarySubgroups = GetSubGroups(),
            PrimarySubgroupCanContainMultipleFiles = checkboxPrimaryGroupCanContainMultipleFiles.Checked,
            CheckedRuleInfos = dataextractionrulesRules.GetCheckedRules(),
            MaxWaitingTimeInSeconds = (int)numericupdownWaitForCompletion.Value
        };

        // Falls back to the enum's zero value when the combo box has no selection, for example
        // before FillCreationDateDeviations has run.
        fileGroup.CreationDateDeviation = ((comboboxCreationDateDeviation.SelectedValue is FileGroup.CreationDateDeviations deviation) ? deviation : 0);
        fileGroup.MaxCreationDateDeviation = (int)numericupdownCreationDateMaxDeviation.Value;
        fileGroup.ProcessFilesIndividually = checkboxSecondariesFilesIndividually.Checked;
        fileGroup.IncludeAlreadyKnownFiles = checkboxIncludeAlreadyKnownFiles.Checked;
        fileGroup.ExtendTaskExecutionToPrimarySubgroup = checkboxExtendTaskExecutionToPrimarySubgroup.Checked;

        profile.FileGroup = fileGroup;
    }

    public void SetProfileProvider(IProfileProvider provider)
    {
        profileProvider = provider;
    }

    /// <summary>
    /// Profil in die Form laden.
    /// </summary>
    public void ApplyProfile(Profile profile)
    {
        // The data source is built only once, on the first load; later loads reuse it.
        if (comboboxCreationDateDeviation.DataSource == null)
            FillCreationDateDeviations();

        currentProfile = profile;
        // Clears the subgroup tabs of any earlier profile before the new profile's subgroups are
        // added.
        ReverseAddedTabPages();

        profile.FileGroup.SecondarySubgroups.ForEach(t => AddNewSubgroup(t));
        // Refreshes only after every tab exists, so each editor sees the complete set of sibling
        // subgroups.
        GetSubGroupControls().ForEach(t => t.RefreshFileGroups());

        checkboxPrimaryGroupCanContainMultipleFiles.Checked = profile.FileGroup.PrimarySubgroupCanContainMultipleFiles;
        numericupdownWaitForCompletion.Value = profile.FileGroup.MaxWaitingTimeInSeconds;
        comboboxCreationDateDeviation.SelectedValue = profile.FileGroup.CreationDateDeviation;
        numericupdownCreationDateMaxDeviation.Value = profile.FileGroup.MaxCreationDateDeviation;
        checkboxSecondariesFilesIndividually.Checked = profile.FileGroup.ProcessFilesIndividually;
        checkboxIncludeAlreadyKnownFiles.Checked = profile.FileGroup.IncludeAlreadyKnownFiles;
        checkboxExtendTaskExecutionToPrimarySubgroup.Checked = profile.FileGroup.ExtendTaskExecutionToPrimarySubgroup;

        // The editor gets a copy of the extraction rules, so edits in the rule selector do not
        // change profile.ExtractionRules directly.
        dataextractionrulesRules.LoadRules(profile.FileGroup.CheckedRuleInfos, Serializer.GetObjectCopy<DataExtractionRules>(profile.ExtractionRules));

        isLoading = false;

        GetSortedCreationDateDeviations();
        SetTabHeader();
        // Needs profileProvider to be set whenever the insights tab is the selected tab at this
        // point.
        ShowCurrentProfileInInsightsTab();
    }

    public bool IsProfileValid(Profile profile)
    {
        // Stops at the first editor that fails validation; its tab is then selected so the user
        // sees the failing subgroup.
        var invalidSubgroup = GetSubGroupControls().FirstOrDefault(t => !t.ValidateFileGroups());

        if (invalidSubgroup != null)
        {
            var invalidTab = GetUserTabPages().FirstOrDefault(t => t.Tag == invalidSubgroup);

            if (invalidTab != null)
            {
                tabcontrolSubGroup.SelectedTab = invalidTab;
                MessageBox.Show(LocalizedStrings.GetResourceString25374026(), LocalizedStrings.GetWarningCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        return true;
    }

    public string FormatLabel(string label)
    {
        // Counts the primary group plus each secondary one: two subgroup tabs give 3. With no
        // subgroups the count is 1 only when the primary group may hold multiple files.
        int count = GetSubGroupControls().Any() ? GetSubGroupControls().Count + 1 : 0;

        if (count == 0 && checkboxPrimaryGroupCanContainMultipleFiles.Checked)
            count = 1;

        if (count <= 0)
            return label;

        // Appends a format suffix taken from EncryptedStrings to the label and fills in the count.
        return string.Format(label + EncryptedStrings.Get(25404420), count);
    }

    #region GetSubGroups and Ersatzwerte (Existvalues)

    private List<TabPage> GetUserTabPages()
    {
        // Skips the General and insights pages, which the designer adds first, so the subgroup
        // tabs start at index 2.
        return tabcontrolSubGroup.TabPages.Cast<TabPage>().Skip(2).ToList();
    }

    private List<SecondarySubgroupEditor> GetSubGroupControls()
    {
        return GetUserTabPages().Select(t => t.Tag as SecondarySubgroupEditor).ToList();
    }

    private List<SecondarySubgroup> GetSubGroups()
    {
        return GetSubGroupControls().Select(t => t.BuildSubgroup()).ToList();
    }

    private List<Profile> GetExistValues()
    {
        // Builds a fresh subgroup from each editor to collect their profiles.
        return GetSubGroups().Select(t => t.Profile).ToList();
    }

    #endregion GetSubGroups and Ersatzwerte (Existvalues)

    private void ReverseAddedTabPages()
    {
        var pages = GetUserTabPages();
        pages.Reverse();

        this.tabcontrolSubGroup.SuspendLayout();
        // Removes every subgroup tab, the last one first, inside one layout suspension.
        pages.ForEach(t => tabcontrolSubGroup.TabPages.Remove(t));

        this.tabcontrolSubGroup.ResumeLayout();
    }


    #region Methods - Unterordner hinzufügen

    private void buttonAddSubgroup_Click(object sender, EventArgs e)
    {
        AddNewSubgroup(new SecondarySubgroup());

        // Every editor is refreshed so each sees the newly added subgroup.
        GetSubGroupControls().ForEach(t => t.RefreshFileGroups());

        // New pages are appended at the end, so the last tab is the one just added.
        tabcontrolSubGroup.SelectedTab = tabcontrolSubGroup.TabPages[tabcontrolSubGroup.TabPages.Count - 1];
    }

    private Profile GetCurrentProfile()
    {
        return currentProfile;
    }

    private void AddNewSubgroup(SecondarySubgroup subGroup)
    {
        var subGroupControl = new SecondarySubgroupEditor
        {
            Dock = DockStyle.Fill
        };

        // Passes method delegates rather than values, so the editor reads the current subgroup
        // list and profile each time it calls them.
        subGroupControl.LoadSubgroup(subGroup, GetExistValues, GetCurrentProfile);

        // Combines the handler into the editor's existing delegate through its getter and setter
        // instead of using event syntax.
        subGroupControl.SetProfileChanged(subGroupControl.GetProfileChanged() + new EventHandler(SubGroupControl_UpdateControlHeaderInfo));
        subGroupControl.SetRemoveRequested(subGroupControl.GetRemoveRequested() + new EventHandler(SubGroupControlLoeschen_Clicked));
        subGroupControl.SetCopyRequested(subGroupControl.GetCopyRequested() + new EventHandler(TabPageLeftverschieben_Clicked));
        subGroupControl.SetAddRequested(subGroupControl.GetAddRequested() + new EventHandler(TabPageRechtsverschieben_Clicked));

        // Setting All to 0 first clears every side, and then Top and Right override it to 7 and 3.
        subGroupControl.Padding = new Padding { All = 0, Top = 7, Right = 3 };

        // The placeholder title is replaced at once by UpdateTabHeaderInfo with the subgroup's
        // profile name.
        var tabPage = new TabPage(LocalizedStrings.KeinBeschreibungsProfil())
        {
            Controls = { subGroupControl },
            Tag = subGroupControl
        };

        tabcontrolSubGroup.TabPages.Add(tabPage);
        UpdateTabHeaderInfo(tabPage);
    }

    private void SubGroupControl_UpdateControlHeaderInfo(object sender, EventArgs e)
    {
        GetSubGroupControls().ForEach(t => t.RefreshFileGroups());

        UpdateTabHeaderInfo(sender as TabPage);
    }

    private static void UpdateTabHeaderInfo(TabPage tab)
    {
        // The tab title comes from the profile name of a subgroup built from the editor's current
        // state.
        Profile profile = (tab.Tag as SecondarySubgroupEditor).BuildSubgroup().Profile;
        var profileName = profile.General.Name;
        tab.Text = profileName;
    }

    /// <summary>
    /// TabPage nach links verschieben
    /// </summary>
    private void TabPageLeftverschieben_Clicked(object sender, EventArgs e)
    {
        TabPage tabpage = sender as TabPage;
        var index = tabcontrolSubGroup.TabPages.IndexOf(tabpage);

        // Index 2 is the first subgroup tab; moving it left would swap it with a fixed page.
        if (index <= 2)
            return;

        var previous = tabcontrolSubGroup.TabPages[index - 1];
        ChangeTabpageToPanel(tabpage, previous);
    }

    /// <summary>
    /// TabPage nach rechts verschieben
    /// </summary>
    private void TabPageRechtsverschieben_Clicked(object sender, EventArgs e)
    {
        TabPage tabpage = sender as TabPage;
        var index = tabcontrolSubGroup.TabPages.IndexOf(tabpage);

        // The last tab has no right-hand neighbour to swap with.
        if (index >= tabcontrolSubGroup.TabPages.Count - 1)
            return;

        var next = tabcontrolSubGroup.TabPages[index + 1];
        ChangeTabpageToPanel(tabpage, next);
    }

    /// <summary>
    /// Zwei TabPages tauschen.
    /// </summary>
    private void ChangeTabpageToPanel(TabPage source, TabPage target)
    {
        var sourceSubgroup = source.Tag as SecondarySubgroupEditor;
        var targetSubgroup = target.Tag as SecondarySubgroupEditor;

        // Swaps the editors rather than the pages. Updating the Tags keeps GetSubGroupControls,
        // and so the saved subgroup order, in line with what the tabs show.
        source.Controls.Remove(sourceSubgroup);
        target.Controls.Remove(targetSubgroup);

        source.Controls.Add(targetSubgroup);
        source.Tag = targetSubgroup;

        target.Controls.Add(sourceSubgroup);
        target.Tag = sourceSubgroup;

        UpdateTabHeaderInfo(source);
        UpdateTabHeaderInfo(target);

        // Selecting the target keeps the moved editor in view.
        tabcontrolSubGroup.SelectedTab = target;
    }

    private void SubGroupControlLoeschen_Clicked(object sender, EventArgs e)
    {
        var tabpage = sender as TabPage;

        tabcontrolSubGroup.TabPages.Remove(tabpage);
    }

    #endregion Methods - Unterordner hinzufügen

    #region Methods - show subgroup test profile

    private void tabcontrolSubGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        ShowCurrentProfileInInsightsTab();
    }

    private void ShowCurrentProfileInInsightsTab()
    {
        if (tabcontrolSubGroup.SelectedTab == insightsTesterTabPage)
        {
            // The preview uses the profile from the provider, not currentProfile, so it shows what
            // the provider builds at this moment.
            var profile = profileProvider.GetProfile();
            insightTrackerTest.LoadProfile(profile);
        }
    }

    #endregion Methods - show subgroup test profile

    private void checkboxPrimaryGroupCanContainMultipleFiles_CheckedChanged(object sender, EventArgs e)
    {
        this.panelGlobalGroup.Enabled = this.checkboxPrimaryGroupCanContainMultipleFiles.Checked;
    }

    private void FillCreationDateDeviations()
    {
        // Names come from IdLabelPair<int, string>; the property names match the enum-typed pairs
        // in the data source, so SelectedValue returns the enum value.
        comboboxCreationDateDeviation.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        comboboxCreationDateDeviation.ValueMember = nameof(IdLabelPair<int, string>.Id);
        comboboxCreationDateDeviation.DataSource = Enum.GetValues(typeof(FileGroup.CreationDateDeviations))
            .Cast<FileGroup.CreationDateDeviations>()
            .Select(t => new IdLabelPair<FileGroup.CreationDateDeviations, string>(t, FileGroup.GetCreationDateDeviationDescription(t)))
            .ToList();
    }

    private void GetSortedCreationDateDeviations()
    {
        if (isLoading)
            return;

        // The maximum-deviation input and its label are shown only when Limited is selected.
        numericupdownCreationDateMaxDeviation.Visible = labelCreationDateDeviation.Visible = comboboxCreationDateDeviation.SelectedValue is FileGroup.CreationDateDeviations value && value == FileGroup.CreationDateDeviations.Limited;

        // Hidden while secondary files are processed individually.
        checkboxExtendTaskExecutionToPrimarySubgroup.Visible = !checkboxSecondariesFilesIndividually.Checked;
    }

    private void checkboxSecondariesFilesIndividually_CheckedChanged(object sender, EventArgs e)
    {
        GetSortedCreationDateDeviations();
    }

    private void comboboxCreationDateDeviation_SelectedIndexChanged(object sender, EventArgs e)
    {
        GetSortedCreationDateDeviations();
    }

    private void SetTabHeader()
    {
        // Fills the header format with the number of rules currently checked in the rule selector.
        labelPrimaryGroup.Text = string.Format(LocalizedStrings.CheckedRulesCount(), dataextractionrulesRules.GetCheckedRules().Count);
    }

    private void dataextractionrulesRules_PrimarySubGroupChanged(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
    {
        SetTabHeader();
    }
}
