/*
 * Edits a profile's advanced processing options. ApplyProfile copies a profile's values into the
 * controls, and ResetProfile writes the current control state back into a given profile, which
 * FormatLabel also uses to count active options. The constructor fills the combo boxes and inserts
 * the inactivity row, built in code, into the designer's table above the retry group. The
 * isLoading flag stops the wait-mode and schedule handlers from acting while ApplyProfile runs, so
 * ApplyProfile calls those updates itself. processingSchedule is a working copy that the schedule
 * dialog can replace.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Profile;
using PDFShared.Classes._Service;
using ZalvoNix.Interfaces;

public sealed partial class ProfileOptionsEditor : UserControl, IProfileProcessor {
    /// <summary>
    /// These inactivity controls are built by AddInactivityControls rather than the designer, so
    /// they only exist once the constructor has run.
    /// </summary>
    private Label inactivityLabel;
    private ComboBox inactivityModeComboBox;
    private NumericUpDown inactivityDaysNumericUpDown;
    private Label inactivityDaysLabel;

    /// <summary>
    /// Raised only when the postpone check box changes. Outside code subscribes through
    /// AddSettingsChangedHandler and RemoveSettingsChangedHandler.
    /// </summary>
    private event EventHandler SettingsChanged;

    /// <summary>
    /// Starts true, so the handlers that check it do nothing until the first ApplyProfile finishes.
    /// </summary>
    private bool isLoading = true;
    private List<Profile> profiles = new List<Profile>();
    /// <summary>
    /// Stays -1 until ApplyProfile sets it. FillFileGroupProfiles leaves this id out so a profile
    /// cannot wait for itself.
    /// </summary>
    private int currentProfileId = -1;
    /// <summary>
    /// ApplyProfile and ResetProfile clone every slot on the way in and out, so this list and the
    /// profile's list never share slot objects.
    /// </summary>
    private List<ProcessingTimeSlot> processingSchedule = new List<ProcessingTimeSlot>();

    /// <summary>
    /// InitializeComponent must run first, because the following calls read the designer controls'
    /// sizes and margins. The hint widths computed here use an early ClientSize, so Load,
    /// HandleCreated and SizeChanged recompute them.
    /// </summary>
    public ProfileOptionsEditor() {
        InitializeComponent();

        InitializeRetryUnits();
        InitializeFileGroupWaitModes();
        InitializePostponementUnits();
        AddInactivityControls();

        Load += ProfileOptionsEditor_Load;
        HandleCreated += ProfileOptionsEditor_HandleCreated;
        SizeChanged += ProfileOptionsEditor_SizeChanged;

        UpdateHintLabelWidths();
    }

    /// <summary>
    /// Builds the inactivity label and its combo box, number box and unit label, then inserts them
    /// as two new rows of mainTableLayoutPanel directly above the retry group.
    /// </summary>
    private void AddInactivityControls() {
        // A 32 pixel top margin separates these check boxes from the section above them.
        foreach (Control control in new Control[] { useProcessingScheduleCheckBox, continueAfterNotOverwrittenCheckBox, keepSignedFilesCheckBox }) {
            control.Margin = new Padding(control.Margin.Left, 32, control.Margin.Right, control.Margin.Bottom);
        }

        inactivityLabel = new Label {
            Name = "inactivityLabel",
            AutoSize = true,
            Margin = new Padding(fileGroupWaitLabel.Margin.Left, 32, fileGroupWaitLabel.Margin.Right, fileGroupWaitLabel.Margin.Bottom),
            Text = LocalizedStrings.LocalizedText182()
        };

        // Three auto-sized columns place the mode combo box, the day count and the unit label on
        // one line.
        TableLayoutPanel inactivityTableLayoutPanel = new TableLayoutPanel {
            Name = "inactivityTableLayoutPanel",
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            ColumnCount = 3,
            RowCount = 1,
            Margin = fileGroupWaitModeComboBox.Margin
        };
        inactivityTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        inactivityTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        inactivityTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        inactivityTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

        inactivityModeComboBox = new ComboBox {
            Name = "inactivityModeComboBox",
            DropDownStyle = ComboBoxStyle.DropDownList,
            Anchor = AnchorStyles.Left,
            Margin = new Padding(0, 0, 12, 0),
            Size = fileGroupWaitModeComboBox.Size
        };
        inactivityModeComboBox.SelectedIndexChanged += InactivityModeComboBox_SelectedIndexChanged;

        // The range 1 to 3650 matches the clamp ApplyProfile uses before setting Value.
        inactivityDaysNumericUpDown = new NumericUpDown {
            Name = "inactivityDaysNumericUpDown",
            Minimum = 1,
            Maximum = 3650,
            Value = 45,
            Anchor = AnchorStyles.Left,
            Margin = new Padding(0, 0, 8, 0),
            Size = delayNumericUpDown.Size
        };

        inactivityDaysLabel = new Label {
            Name = "inactivityDaysLabel",
            AutoSize = true,
            Anchor = AnchorStyles.Left,
            Margin = new Padding(0),
            Text = LocalizedStrings.LocalizedText23()
        };

        inactivityTableLayoutPanel.Controls.Add(inactivityModeComboBox, 0, 0);
        inactivityTableLayoutPanel.Controls.Add(inactivityDaysNumericUpDown, 1, 0);
        inactivityTableLayoutPanel.Controls.Add(inactivityDaysLabel, 2, 0);

        // Layout is suspended so the row shifts and insertions below are laid out once, at
        // ResumeLayout.
        mainTableLayoutPanel.SuspendLayout();
        mainTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        mainTableLayoutPanel.AutoSize = true;
        mainTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;

        // Example with the designer rows: retry sits in row 15 and postponement in 16. Both move
        // down by two to 17 and 18, freeing 15 and 16 for the label and the inactivity table. The
        // shift has to happen before the adds so the new controls don't land in occupied cells.
        int row = mainTableLayoutPanel.GetRow(retryGroupBox);
        mainTableLayoutPanel.RowCount += 2;
        mainTableLayoutPanel.RowStyles.Insert(row, new RowStyle(SizeType.AutoSize));
        mainTableLayoutPanel.RowStyles.Insert(row, new RowStyle(SizeType.AutoSize));

        foreach (Control control in new Control[] { postponementGroupBox, retryGroupBox }) {
            mainTableLayoutPanel.SetRow(control, mainTableLayoutPanel.GetRow(control) + 2);
        }

        mainTableLayoutPanel.Controls.Add(inactivityLabel, 0, row);
        mainTableLayoutPanel.Controls.Add(inactivityTableLayoutPanel, 0, row + 1);
        mainTableLayoutPanel.ResumeLayout(true);
        // The table grows to fit its content, and this handler makes the control tall enough to
        // show all of it.
        mainTableLayoutPanel.SizeChanged += MainTableLayoutPanel_SizeChanged;

        // SelectedIndex is still -1 at this point, so the first item gets selected.
        UpdateInactivityModeItems();
    }

    /// <summary>
    /// Rebuilds the three mode items and keeps the previous selection, or selects 0 if there was
    /// none. The first item's text comes from the global options: it shows the global day count
    /// when highlighting or notification of inactive profiles is on. ResetProfile and ApplyProfile
    /// convert between item index and Notification.InactivityModes by a plain cast, so the item
    /// order must follow the enum's numeric order.
    /// </summary>
    private void UpdateInactivityModeItems() {
        OptionsProcessing processing = Options.Instance.Processing;
        string defaultText = processing.HighlightInactiveProfiles || processing.NotifyOnProfileInactivity
            ? string.Format(LocalizedStrings.LocalizedText192(), processing.ProfileInactivityDays)
            : LocalizedStrings.LocalizedText20();

        int selectedIndex = inactivityModeComboBox.SelectedIndex;
        inactivityModeComboBox.Items.Clear();
        inactivityModeComboBox.Items.Add(defaultText);
        inactivityModeComboBox.Items.Add(LocalizedStrings.LocalizedText212());
        inactivityModeComboBox.Items.Add(LocalizedStrings.LocalizedText222());
        inactivityModeComboBox.SelectedIndex = selectedIndex >= 0 ? selectedIndex : 0;
    }

    private void UpdateInactivityDaysEnabled() {
        // Only the second item enables the day count.
        bool isCustom = inactivityModeComboBox.SelectedIndex == 1;
        inactivityDaysNumericUpDown.Enabled = inactivityDaysLabel.Enabled = isCustom;
    }

    /// <summary>
    /// Limits each hint label's width so its text wraps. Example: a client width of 500 with a 6
    /// pixel horizontal margin gives 500 - 6 - 32 = 462. A result of 100 or less is ignored, which
    /// keeps the previous limit while the control is still tiny. A height of 0 leaves the height
    /// unlimited.
    /// </summary>
    private void UpdateHintLabelWidths() {
        foreach (Label label in new Label[] { reprocessHintLabel, treatRecurringFilesAsNewHintLabel, postponeHintLabel }) {
            if (label != null) {
                int width = ClientSize.Width - label.Margin.Horizontal - 32;
                if (width > 100) {
                    label.MaximumSize = new Size(width, 0);
                }
            }
        }
    }

    private void ReprocessFileCheckBox_CheckedChanged(object sender, EventArgs e) {
        reprocessIterationsNumericUpDown.Enabled = reprocessFileCheckBox.Checked;
    }

    /// <summary>
    /// Each unit is bound as an Id/Label pair, so SelectedValue is a Postponement.Units value and
    /// the display shows its unit name.
    /// </summary>
    private void InitializePostponementUnits() {
        postponeUnitComboBox.DisplayMember = "Label";
        postponeUnitComboBox.ValueMember = "Id";
        postponeUnitComboBox.DataSource = Enum.GetValues(typeof(Postponement.Units))
            .Cast<Postponement.Units>()
            .Select(unit => new IdLabelPair<Postponement.Units, string>(unit, Postponement.GetUnitName(unit)))
            .ToList();
    }

    public bool IsPostponementEnabled() {
        return postponeProcessingCheckBox.Checked;
    }

    public void AddSettingsChangedHandler(EventHandler handler) {
        SettingsChanged += handler;
    }

    public void RemoveSettingsChangedHandler(EventHandler handler) {
        SettingsChanged -= handler;
    }

    /// <summary>
    /// This handler doesn't check isLoading, so ApplyProfile changing the check box also raises
    /// SettingsChanged.
    /// </summary>
    private void PostponeProcessingCheckBox_CheckedChanged(object sender, EventArgs e) {
        postponeValueNumericUpDown.Enabled = postponeProcessingCheckBox.Checked;
        postponeUnitComboBox.Enabled = postponeProcessingCheckBox.Checked;

        SettingsChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Overwrites the given profile with the control state. If a combo box's SelectedValue is not
    /// the expected enum, for example when nothing is selected, the fallback is Hour or
    /// WaitForNone.
    /// </summary>
    public void ResetProfile(Profile profile) {
        profile.General.RetrySettings.Active = retryActiveCheckBox.Checked;
        profile.General.RetrySettings.MaxRetries = (int)maxRetriesNumericUpDown.Value;
        profile.General.RetrySettings.TimeSpanValue = (int)retryIntervalNumericUpDown.Value;
        profile.General.RetrySettings.DateUnit = retryUnitComboBox.SelectedValue is RetrySettings.DateUnits dateUnit
            ? dateUnit
            : RetrySettings.DateUnits.Hour;

        profile.General.ExtractValuesOnlyOnce = extractValuesOnlyOnceCheckBox.Checked;
        profile.General.FileGroupWaitMode = fileGroupWaitModeComboBox.SelectedValue is General.FileGroupWaitModes waitMode
            ? waitMode
            : General.FileGroupWaitModes.WaitForNone;
        // Checked profiles are saved even while the list is hidden because a mode other than
        // WaitForSelected is chosen.
        profile.General.WaitForFileGroupProfileIds = fileGroupProfilesCheckedListBox.CheckedItems
            .Cast<ProfileListItem>()
            .Select(item => item.GetProfileId())
            .ToList();

        profile.General.UseProfileProcessingSchedule = useProcessingScheduleCheckBox.Checked;
        profile.General.ProcessingSchedule = processingSchedule.Select(slot => slot.Clone()).ToList();
        profile.General.DelayBeforeProcessingSeconds = (int)delayNumericUpDown.Value;
        profile.General.TreatRecurringFilesAsNew = treatRecurringFilesAsNewCheckBox.Checked;
        profile.General.ReprocessFile = reprocessFileCheckBox.Checked;
        profile.General.ReprocessIterationCount = (int)reprocessIterationsNumericUpDown.Value;
        profile.General.RevalidateFilterBeforeEachTask = revalidateFilterCheckBox.Checked;
        profile.General.ContinueTasksAfterNotOverwritten = continueAfterNotOverwrittenCheckBox.Checked;
        profile.General.KeepSignedFilesUnchanged = keepSignedFilesCheckBox.Checked;

        // A missing selection (-1) is saved as mode 0.
        profile.Notification.InactivityMode = (Notification.InactivityModes)(inactivityModeComboBox.SelectedIndex >= 0 ? inactivityModeComboBox.SelectedIndex : 0);
        profile.Notification.InactivityDays = (int)inactivityDaysNumericUpDown.Value;

        profile.General.Postponement.PostponeProcessing = postponeProcessingCheckBox.Checked;
        profile.General.Postponement.Value = (int)postponeValueNumericUpDown.Value;
        profile.General.Postponement.Unit = postponeUnitComboBox.SelectedValue is Postponement.Units unit
            ? unit
            : Postponement.Units.Hour;
    }

    /// <summary>
    /// Loads the profile into the controls with isLoading set. currentProfileId and LoadProfiles
    /// must come before FillFileGroupProfiles, which filters and reads them. Visibility is updated
    /// explicitly here because the guarded handlers skip their work during loading.
    /// </summary>
    public void ApplyProfile(Profile profile) {
        isLoading = true;

        retryActiveCheckBox.Checked = profile.General.RetrySettings.Active;
        maxRetriesNumericUpDown.Value = profile.General.RetrySettings.MaxRetries;
        retryIntervalNumericUpDown.Value = profile.General.RetrySettings.TimeSpanValue;
        retryUnitComboBox.SelectedValue = profile.General.RetrySettings.DateUnit;

        extractValuesOnlyOnceCheckBox.Checked = profile.General.ExtractValuesOnlyOnce;

        currentProfileId = profile.General.Id;
        LoadProfiles();
        fileGroupWaitModeComboBox.SelectedValue = profile.General.FileGroupWaitMode;
        FillFileGroupProfiles(profile.General.WaitForFileGroupProfileIds);
        UpdateFileGroupProfilesVisibility();

        useProcessingScheduleCheckBox.Checked = profile.General.UseProfileProcessingSchedule;
        // A null schedule becomes an empty list.
        processingSchedule = profile.General.ProcessingSchedule?.Select(slot => slot.Clone()).ToList() ?? new List<ProcessingTimeSlot>();
        UpdateScheduleVisibility();
        UpdateScheduleSummary();

        delayNumericUpDown.Value = profile.General.DelayBeforeProcessingSeconds;
        treatRecurringFilesAsNewCheckBox.Checked = profile.General.TreatRecurringFilesAsNew;
        reprocessFileCheckBox.Checked = profile.General.ReprocessFile;
        // NumericUpDown.Value throws outside Minimum and Maximum, so the stored count is clamped
        // first. For example, 0 becomes 1 and 150 becomes 99.
        reprocessIterationsNumericUpDown.Value = Math.Max(1, Math.Min(99, profile.General.ReprocessIterationCount));
        reprocessIterationsNumericUpDown.Enabled = reprocessFileCheckBox.Checked;
        revalidateFilterCheckBox.Checked = profile.General.RevalidateFilterBeforeEachTask;
        continueAfterNotOverwrittenCheckBox.Checked = profile.General.ContinueTasksAfterNotOverwritten;
        keepSignedFilesCheckBox.Checked = profile.General.KeepSignedFilesUnchanged;

        // The items are rebuilt before the index is set so the first entry shows the current
        // global inactivity settings.
        UpdateInactivityModeItems();
        inactivityModeComboBox.SelectedIndex = (int)profile.Notification.InactivityMode;
        inactivityDaysNumericUpDown.Value = Math.Min(Math.Max(profile.Notification.InactivityDays, 1), 3650);
        UpdateInactivityDaysEnabled();

        postponeProcessingCheckBox.Checked = profile.General.Postponement.PostponeProcessing;
        postponeValueNumericUpDown.Value = Math.Max(1, Math.Min(9999, profile.General.Postponement.Value));
        postponeUnitComboBox.SelectedValue = profile.General.Postponement.Unit;
        // Sets the enabled state directly, because CheckedChanged only fires when the check state
        // actually changes.
        postponeValueNumericUpDown.Enabled = postponeUnitComboBox.Enabled = postponeProcessingCheckBox.Checked;

        isLoading = false;
    }

    /// <summary>
    /// No checks are made here; every profile is accepted.
    /// </summary>
    public bool IsProfileValid(Profile profile) {
        return true;
    }

    /// <summary>
    /// Writes the current controls into a new Profile and counts its active advanced options. For
    /// example, "Options" with 3 active gives "Options (3)". A count of zero or less returns the
    /// label unchanged.
    /// </summary>
    public string FormatLabel(string label) {
        Profile profile = new Profile();
        ResetProfile(profile);

        int activeCount = General.GetActiveAdvancedOptionCount(profile);
        if (activeCount <= 0) {
            return label;
        }

        return string.Format(label + " ({0})", activeCount);
    }

    private void InitializeRetryUnits() {
        retryUnitComboBox.DisplayMember = "Label";
        retryUnitComboBox.ValueMember = "Id";
        retryUnitComboBox.DataSource = Enum.GetValues(typeof(RetrySettings.DateUnits))
            .Cast<RetrySettings.DateUnits>()
            .Select(unit => new IdLabelPair<RetrySettings.DateUnits, string>(unit, RetrySettings.GetDescription(unit)))
            .ToList();
    }

    /// <summary>
    /// The three wait modes are listed in a fixed order. The change handler is attached after the
    /// data source is set.
    /// </summary>
    private void InitializeFileGroupWaitModes() {
        fileGroupWaitModeComboBox.DisplayMember = "Label";
        fileGroupWaitModeComboBox.ValueMember = "Id";
        fileGroupWaitModeComboBox.DataSource = new[] {
            new IdLabelPair<General.FileGroupWaitModes, string>(General.FileGroupWaitModes.WaitForNone, GetFileGroupWaitModeText(General.FileGroupWaitModes.WaitForNone)),
            new IdLabelPair<General.FileGroupWaitModes, string>(General.FileGroupWaitModes.WaitForSelected, GetFileGroupWaitModeText(General.FileGroupWaitModes.WaitForSelected)),
            new IdLabelPair<General.FileGroupWaitModes, string>(General.FileGroupWaitModes.WaitForAll, GetFileGroupWaitModeText(General.FileGroupWaitModes.WaitForAll))
        }.ToList();
        fileGroupWaitModeComboBox.SelectedValueChanged += FileGroupWaitModeComboBox_SelectedValueChanged;
    }

    private void LoadProfiles() {
        // Uses the store's in-memory profile list when there is one. Otherwise it loads the
        // profiles through Profiles.Load.
        profiles = ProfileStore.Instance.UserProfiles?.List ?? Profiles.Load().List;
    }

    /// <summary>
    /// Clears the list and refills it with every other profile that has file subgroups, sorted by
    /// name. A profile is checked when its id is in selectedProfileIds.
    /// </summary>
    private void FillFileGroupProfiles(List<int> selectedProfileIds) {
        fileGroupProfilesCheckedListBox.Items.Clear();

        foreach (Profile profile in profiles
            .Where(p => p.FileGroup.GetHasSubgroups() && p.General.Id != currentProfileId)
            .OrderBy(p => p.General.Name)
            .ToList()) {
            ProfileListItem item = new ProfileListItem();
            item.SetProfileId(profile.General.Id);
            item.SetName(profile.General.Name);

            bool isChecked = selectedProfileIds.Contains(profile.General.Id);
            fileGroupProfilesCheckedListBox.Items.Add(item, isChecked);
        }
    }

    private void UpdateFileGroupProfilesVisibility() {
        // The profile list is shown only for WaitForSelected.
        bool showProfiles = fileGroupWaitModeComboBox.SelectedValue is General.FileGroupWaitModes mode
            && mode == General.FileGroupWaitModes.WaitForSelected;
        fileGroupProfilesCheckedListBox.Visible = showProfiles;
    }

    private void FileGroupWaitModeComboBox_SelectedValueChanged(object sender, EventArgs e) {
        if (!isLoading) {
            UpdateFileGroupProfilesVisibility();
        }
    }

    private static string GetFileGroupWaitModeText(General.FileGroupWaitModes mode) {
        return General.GetFileGroupWaitModeDescription(mode);
    }

    private void UpdateScheduleVisibility() {
        scheduleFlowLayoutPanel.Visible = useProcessingScheduleCheckBox.Checked;
    }

    private void UpdateScheduleSummary() {
        string summary = ProcessingScheduleValidator.GetScheduleSummary(processingSchedule);
        // An empty or null summary is replaced by the text for no defined schedule.
        scheduleSummaryTextBox.Text = string.IsNullOrEmpty(summary) ? ProcessingScheduleValidator.GetNoScheduleDefinedText() : summary;
    }

    private void UseProcessingScheduleCheckBox_CheckedChanged(object sender, EventArgs e) {
        if (!isLoading) {
            UpdateScheduleVisibility();
        }
    }

    /// <summary>
    /// On OK the working schedule is replaced by the dialog's list and the summary is refreshed.
    /// Cancel leaves it unchanged. SettingsChanged is not raised here.
    /// </summary>
    private void EditScheduleButton_Click(object sender, EventArgs e) {
        using (ScheduleEditorForm form = new ScheduleEditorForm()) {
            form.Schedule = processingSchedule;
            if (form.ShowDialog() == DialogResult.OK) {
                processingSchedule = form.Schedule;
                UpdateScheduleSummary();
            }
        }
    }

    private void ProfileOptionsEditor_Load(object sender, EventArgs e) {
        UpdateHintLabelWidths();
    }

    private void ProfileOptionsEditor_HandleCreated(object sender, EventArgs e) {
        UpdateHintLabelWidths();
    }

    private void ProfileOptionsEditor_SizeChanged(object sender, EventArgs e) {
        UpdateHintLabelWidths();
    }

    private void InactivityModeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
        UpdateInactivityDaysEnabled();
    }

    private void MainTableLayoutPanel_SizeChanged(object sender, EventArgs e) {
        // The required height is the table's bottom plus its left offset, so the bottom gap equals
        // the left one. For example, Left 12 and Bottom 600 give 612. The height only grows here
        // and never shrinks.
        int requiredHeight = mainTableLayoutPanel.Bottom + mainTableLayoutPanel.Left;
        if (Height < requiredHeight) {
            Height = requiredHeight;
        }
    }

    /// <summary>
    /// The item shown in the wait-for profile list. ToString returns the name so the CheckedListBox
    /// displays it, while the id is what ResetProfile saves.
    /// </summary>
    private sealed class ProfileListItem {
        private int profileId;
        private string name;

        public int GetProfileId() {
            return profileId;
        }

        public void SetProfileId(int value) {
            profileId = value;
        }

        public string GetName() {
            return name;
        }

        public void SetName(string value) {
            name = value;
        }

        public override string ToString() {
            return GetName();
        }
    }
}
