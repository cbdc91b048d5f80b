/*
 * Builds and runs the per-profile settings page for follow-up actions after processing: moving
 * failed or non-matching files to folders, e-mail recipients per event, a sound file, and an
 * inactivity notification. The constructor runs the designer layout, then inserts three extra rows
 * for the inactivity controls into the main table. ApplyProfile loads a profile and the saved
 * recipient history into the controls. IsProfileValid checks the entries before ResetProfile
 * writes them back and saves the history. Every CheckedChanged handler calls
 * UpdateEnabledAndVisibleStates, so each dependent input stays enabled only while its checkbox
 * allows it.
 */
using PDFShared.Classes;
using PDFShared.Classes._Options;

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using InactivityModes = PDFShared.Classes.Notification.InactivityModes;
using ZalvoNix.Interfaces;
using Timer = System.Windows.Forms.Timer;

public sealed class NotificationSettingsControl : UserControl, IProfileProcessor
{
    /// <summary>
    /// Created in code, not by the designer. Its text depends on inactivityMode, and it is enabled
    /// only when that mode is not Off.
    /// </summary>
    private CheckBox enableNotificationsOnProfileInactivity;
    private ComboBox comboRecipientsOnProfileInactivity;
    private Label labelNotificationsOnProfileInactivityStatus;
    /// <summary>
    /// Copied from the profile in ApplyProfile. It is read by UpdateTextInProfileInactivityCheckbox
    /// and UpdateEnabledAndVisibleStates, so it must be set before either runs.
    /// </summary>
    private InactivityModes inactivityMode;
    /// <summary>
    /// Keeps 30 until a profile is applied. The label uses it only when the mode is Custom.
    /// </summary>
    private int inactivityDays = 30;

    /// <summary>
    /// InitializeComponent must run before CreateInactivitySettings, because the new controls copy
    /// margins, anchor and size from designer controls. The no-match controls stay in the layout
    /// but are hidden.
    /// </summary>
    public NotificationSettingsControl()
    {
        Visible = false;
        InitializeComponent();
        CreateInactivitySettings();
        checkNotifyOnNoMatch.Visible = false;
        comboRecipientsOnNoMatch.Visible = false;
    }

    private void CreateInactivitySettings()
    {
        // Copies the partial-processing checkbox margin so the new row lines up with the designer
        // rows above it.
        enableNotificationsOnProfileInactivity = new CheckBox
        {
            Name = StringTable.Get(25426451),
            AutoSize = true,
            Margin = enableNotificationsOnPartialProcessing.Margin,
            Text = LocalizedStrings.LocalizedText24()
        };

        enableNotificationsOnProfileInactivity.UseVisualStyleBackColor = true;

        enableNotificationsOnProfileInactivity.CheckedChanged
            += OnProfileInactivityCheckedChanged;

        // Takes anchor, margin and size from the partial-processing combo so both recipient boxes
        // look the same.
        comboRecipientsOnProfileInactivity = new ComboBox
        {
            Name = StringTable.Get(25426551),
            Anchor = comboRecipientsOnPartialProcessing.Anchor,
            Margin = comboRecipientsOnPartialProcessing.Margin,
            Size = comboRecipientsOnPartialProcessing.Size
        };

        comboRecipientsOnProfileInactivity.Leave += OnRecipientsOnProfileInactivityLeave;

        // Holds a gray italic hint. UpdateInactivitySettings shows it only while the inactivity
        // checkbox is enabled but unchecked.
        labelNotificationsOnProfileInactivityStatus = new Label
        {
            Name = StringTable.Get(25426520),
            AutoSize = true,
            Font = new Font(Font, FontStyle.Italic),
            ForeColor = SystemColors.GrayText,
            Margin = new Padding(comboRecipientsOnPartialProcessing.Margin.Left, 0, 6,
                                 comboRecipientsOnPartialProcessing.Margin.Bottom)
        };

        // Layout is suspended so the panel does not rearrange itself after every row and control
        // change below.
        tableLayoutPanel1.SuspendLayout();
        // The new rows go straight after the partial-processing combo. With that combo at designer
        // row 15, row is 16 and the new controls take rows 16, 17 and 18.
        var row = tableLayoutPanel1.GetRow(comboRecipientsOnPartialProcessing) + 1;

        tableLayoutPanel1.RowCount += 3;

        // Inserting the styles at row pushes the existing styles down along with the controls they
        // belong to.
        for (var i = 0; i < 3; i++)
        {
            tableLayoutPanel1.RowStyles.Insert(row, new RowStyle());
        }

        // These are the only designer controls placed at or after the insertion row (rows 16, 17
        // and 18). Each moves down by three, for example tableLayoutPanel2 goes from 18 to 21, so
        // nothing overlaps the new controls.
        foreach (var control in new Control[]
        {
                tableLayoutPanel2,
                checkPlaySound,
                labelInformationAboutEmailAddresses
        })
        {
            tableLayoutPanel1.SetRow(control, tableLayoutPanel1.GetRow(control) + 3);
        }

        tableLayoutPanel1.Controls.Add(enableNotificationsOnProfileInactivity, 0, row);
        tableLayoutPanel1.Controls.Add(comboRecipientsOnProfileInactivity, 0, row + 1);
        tableLayoutPanel1.Controls.Add(labelNotificationsOnProfileInactivityStatus, 0, row + 2);

        // Passing true runs the layout that was put off at once, so the panel's Bottom is already
        // final when the size handler is attached.
        tableLayoutPanel1.ResumeLayout(true);
        tableLayoutPanel1.SizeChanged += OnNotificationSettingsSizeChanged;
    }

    /// <summary>
    /// The status text is rebuilt only when the label will show. It reads the global processing
    /// options, not the profile: if inactivity notifications are on there and the recipient string
    /// is not blank, the trimmed recipients are formatted into the text; otherwise a fixed fallback
    /// text is shown.
    /// </summary>
    private void UpdateInactivitySettings()
    {
        if (enableNotificationsOnProfileInactivity.Enabled &&
            !enableNotificationsOnProfileInactivity.Checked)
        {
            var options = Options.Instance.Processing;
            var isNotificationShown = options.NotifyOnProfileInactivity &&
                                        !string.IsNullOrWhiteSpace(
                                            options.RecipientsOnProfileInactivity);

            labelNotificationsOnProfileInactivityStatus.Text =
                isNotificationShown
                    ? string.Format(LocalizedStrings.InactivityNotificationRecipientsFormat(),
                                                    options.RecipientsOnProfileInactivity.Trim())
                    : LocalizedStrings.LocalizedText352();
        }

        // Visibility uses the same condition as the text update, so a hidden label may keep stale
        // text until it is shown again.
        labelNotificationsOnProfileInactivityStatus.Visible =
            enableNotificationsOnProfileInactivity.Enabled &&
            !enableNotificationsOnProfileInactivity.Checked;
    }

    /// <summary>
    /// Picks the day count for the checkbox text. Custom uses the profile's inactivityDays; any
    /// other mode except Off uses the global ProfileInactivityDays. For example, Custom with 14
    /// days formats 14 into the text, while Off shows the plain text with no number.
    /// </summary>
    private void UpdateTextInProfileInactivityCheckbox()
    {
        if (inactivityMode == InactivityModes.Off)
        {
            enableNotificationsOnProfileInactivity.Text
                = LocalizedStrings.LocalizedText24();

            return;
        }

        var days = inactivityMode == InactivityModes.Custom
                     ? inactivityDays
                     : Options.Instance.Processing.ProfileInactivityDays;

        enableNotificationsOnProfileInactivity.Text
            = string.Format(LocalizedStrings.LocalizedText252(), days);
    }

    /// <summary>
    /// Loads the profile into the controls. Each combo gets its DataSource first and its Text
    /// afterwards, so the profile's recipient string ends up in the box and is not replaced by the
    /// newly bound list.
    /// </summary>
    public void ApplyProfile(Profile aProfile)
    {
        checkMoveFilesCausingAnyErrors.Checked =
            aProfile.SubsequentOperations.MoveFilesCausingAnyErrors;

        textPathForFilesCausingAnyErrors.Text =
            aProfile.SubsequentOperations.PathForFilesCausingAnyErrors;

        checkMoveFilesNotMatchingFilterCriteria.Checked =
            aProfile.SubsequentOperations.MoveFilesNotMatchingFilterCriteria;

        textPathForFilesNotMatchingFilterCriteria.Text =
            aProfile.SubsequentOperations.PathForFilesNotMatchingFilterCriteria;

        // Shared recipient history from the store. Each event has its own list, which fills the
        // drop-down of the matching combo.
        var options = NotificationSettingsStore.Instance.GetSettings();

        comboRecipientsOnSuccess.DataSource      = options.NotificationRecipientsOnSuccess;
        comboRecipientsOnError.DataSource        = options.NotificationRecipientsOnError;
        comboRecipientsOnNoMatch.DataSource      = options.NotificationRecipientsOnNoMatch;
        comboRecipientsOnNoFurtherRetries.DataSource = options.NotificationRecipientsOnNoFurtherRetries;
        comboRecipientsOnPartialProcessing.DataSource = options.NotificationRecipientsOnPartialProcessing;

        enableNotificationsOnSuccess.Checked = aProfile.Notification.NotifyOnSuccess;
        comboRecipientsOnSuccess.Text = aProfile.Notification.RecipientsOnSuccess;
        enableNotificationsOnError.Checked = aProfile.Notification.NotifyOnError;
        comboRecipientsOnError.Text = aProfile.Notification.RecipientsOnError;
        enableNotificationsOnNoFurtherRetries.Checked =
            aProfile.Notification.NotifyOnNoFurtherRetries;
        comboRecipientsOnNoFurtherRetries.Text = aProfile.Notification.RecipientsOnNoFurtherRetries;
        enableNotificationsOnPartialProcessing.Checked =
            aProfile.Notification.NotifyOnPartialProcessing;
        comboRecipientsOnPartialProcessing.Text = aProfile.Notification.RecipientsOnPartialProcessing;
        checkPlaySound.Checked = aProfile.Notification.PlaySound;
        textSoundFile.Text = aProfile.Notification.SoundFilename;
        // Mode and days are stored before the checkbox text and enabled states are computed,
        // because both read these fields.
        inactivityMode = aProfile.Notification.InactivityMode;
        inactivityDays = aProfile.Notification.InactivityDays;

        UpdateTextInProfileInactivityCheckbox();

        comboRecipientsOnProfileInactivity.DataSource = options.NotificationRecipientsOnInactivity;
        enableNotificationsOnProfileInactivity.Checked = aProfile.Notification.NotifyOnInactivity;
        comboRecipientsOnProfileInactivity.Text = aProfile.Notification.RecipientsOnInactivity;

        // Called directly because setting Checked to a value it already has raises no
        // CheckedChanged event, which would leave stale enabled states.
        UpdateEnabledAndVisibleStates();

        // Starts the one-shot timer whose tick clears any text selection left in the combos after
        // their Text was set.
        timerHasChangeInOptionsOccurred.Enabled = true;
    }

    /// <summary>
    /// Writes the current control values back into the profile, the reverse of ApplyProfile, then
    /// adds each recipient text to its history list and saves the store. Inactivity mode and days,
    /// and the no-match controls, are not written here.
    /// </summary>
    public void ResetProfile(Profile aProfile)
    {
        aProfile.SubsequentOperations.MoveFilesCausingAnyErrors =
            checkMoveFilesCausingAnyErrors.Checked;

        aProfile.SubsequentOperations.PathForFilesCausingAnyErrors =
            textPathForFilesCausingAnyErrors.Text;

        aProfile.SubsequentOperations.MoveFilesNotMatchingFilterCriteria =
            checkMoveFilesNotMatchingFilterCriteria.Checked;

        aProfile.SubsequentOperations.PathForFilesNotMatchingFilterCriteria =
            textPathForFilesNotMatchingFilterCriteria.Text;

        aProfile.Notification.NotifyOnSuccess = enableNotificationsOnSuccess.Checked;
        aProfile.Notification.RecipientsOnSuccess = comboRecipientsOnSuccess.Text;
        aProfile.Notification.NotifyOnError = enableNotificationsOnError.Checked;
        aProfile.Notification.RecipientsOnError = comboRecipientsOnError.Text;
        aProfile.Notification.NotifyOnNoFurtherRetries = enableNotificationsOnNoFurtherRetries.Checked;
        aProfile.Notification.RecipientsOnNoFurtherRetries = comboRecipientsOnNoFurtherRetries.Text;
        aProfile.Notification.NotifyOnPartialProcessing = enableNotificationsOnPartialProcessing.Checked;
        aProfile.Notification.RecipientsOnPartialProcessing = comboRecipientsOnPartialProcessing.Text;
        aProfile.Notification.PlaySound = checkPlaySound.Checked;
        aProfile.Notification.SoundFilename = textSoundFile.Text;

        // Stored from Checked alone, even when the checkbox is disabled because the mode is Off.
        aProfile.Notification.NotifyOnInactivity = enableNotificationsOnProfileInactivity.Checked;

        aProfile.Notification.RecipientsOnInactivity = comboRecipientsOnProfileInactivity.Text;

        // The same settings object that ApplyProfile bound to the combos. The history lists it
        // updates are the ones those combos read on the next load.
        var options = NotificationSettingsStore.Instance.GetSettings();
        
        options.AddNotificationRecipient(options.NotificationRecipientsOnInactivity,
                                                   comboRecipientsOnProfileInactivity.Text);

        options.AddNotificationRecipient(options.NotificationRecipientsOnSuccess,
                                                   comboRecipientsOnSuccess.Text);

        options.AddNotificationRecipient(options.NotificationRecipientsOnError,
                                                   comboRecipientsOnError.Text);

        options.AddNotificationRecipient(options.NotificationRecipientsOnNoFurtherRetries,
                                                   comboRecipientsOnNoFurtherRetries.Text);
        
        options.AddNotificationRecipient(options.NotificationRecipientsOnPartialProcessing,
                                                   comboRecipientsOnPartialProcessing.Text);
        
        // Saved once, after all five history lists have been updated.
        options.Save();
    }

    /// <summary>
    /// Checks the inputs in a fixed order and stops at the first problem. It shows a message box
    /// for that problem and returns false, and returns true only when every check passes. The
    /// aProfile argument is not read.
    /// </summary>
    public bool IsProfileValid(Profile aProfile)
    {
        if (checkMoveFilesCausingAnyErrors.Checked &&
            string.IsNullOrWhiteSpace(textPathForFilesCausingAnyErrors.Text))
        {
            MessageBox.Show(LocalizedStrings.MissingSubsequentOperationPath());
            return false;
        }

        if (checkMoveFilesNotMatchingFilterCriteria.Checked &&
            string.IsNullOrWhiteSpace(textPathForFilesNotMatchingFilterCriteria.Text))
        {
            MessageBox.Show(LocalizedStrings.MissingSubsequentOperationPath());
            return false;
        }

        // Any enabled event with a blank recipient box gives one shared message. The inactivity
        // case counts only while its checkbox is enabled, so an Off mode never blocks saving.
        if ((enableNotificationsOnSuccess.Checked &&
            string.IsNullOrWhiteSpace(comboRecipientsOnSuccess.Text)) ||

            (enableNotificationsOnError.Checked &&
            string.IsNullOrWhiteSpace(comboRecipientsOnError.Text)) ||

            (enableNotificationsOnNoFurtherRetries.Checked &&
            string.IsNullOrWhiteSpace(comboRecipientsOnNoFurtherRetries.Text)) ||

            (enableNotificationsOnPartialProcessing.Checked &&
            string.IsNullOrWhiteSpace(comboRecipientsOnPartialProcessing.Text)) ||

            (enableNotificationsOnProfileInactivity.Enabled && 
            enableNotificationsOnProfileInactivity.Checked &&
            string.IsNullOrWhiteSpace(comboRecipientsOnProfileInactivity.Text)))
        {
            MessageBox.Show(LocalizedStrings.MissingNotificationRecipients());
            return false;
        }

        // A sound file is required only when sound is turned on. Whether the file exists is not
        // checked.
        if (checkPlaySound.Checked &&
            string.IsNullOrWhiteSpace(textSoundFile.Text))
        {
            MessageBox.Show(LocalizedStrings.MissingSoundFile());
            return false;
        }

        return true;
    }

    /// <summary>
    /// Counts active options from stored profile data rather than from the controls, and returns 0
    /// if the profile or either sub-object is null. Inactivity counts only when the mode is not
    /// Off. For example, MoveFilesCausingAnyErrors and PlaySound true, plus NotifyOnInactivity true
    /// with mode Off, gives 2.
    /// </summary>
    public static int CountEnabledNotifications(Profile aProfile)
    {
        if (aProfile?.SubsequentOperations == null || aProfile.Notification == null)
        {
            return 0;
        }

        var ss = aProfile.SubsequentOperations;
        var n = aProfile.Notification;

        return new[]
               {
                   ss.MoveFilesCausingAnyErrors,
                   ss.MoveFilesNotMatchingFilterCriteria,
                   n.NotifyOnSuccess,
                   n.NotifyOnError,
                   n.NotifyOnNoFurtherRetries,
                   n.NotifyOnPartialProcessing,
                   n.PlaySound,
                   n.NotifyOnInactivity && n.InactivityMode != InactivityModes.Off
               }.Count(aValue => aValue);
    }

    /// <summary>
    /// Does the same count as CountEnabledNotifications, but from the live checkboxes. The title
    /// gets a suffix from the string table, and the count is formatted into it; a count of 0
    /// returns the title unchanged.
    /// </summary>
    public string FormatLabel(string aTitle)
    {
        var howManyOptionalValuesAreSet = new[]
                                          {
                                              checkMoveFilesCausingAnyErrors,
                                              checkMoveFilesNotMatchingFilterCriteria,
                                              enableNotificationsOnSuccess,
                                              enableNotificationsOnError,
                                              enableNotificationsOnNoFurtherRetries,
                                              enableNotificationsOnPartialProcessing,
                                              checkPlaySound
                                          }.Count(aCheckBox => aCheckBox.Checked);
        
        // Checking Enabled here matches CountEnabledNotifications ignoring the Off mode, since
        // UpdateEnabledAndVisibleStates enables the box only when the mode is not Off.
        if (enableNotificationsOnProfileInactivity.Enabled && 
            enableNotificationsOnProfileInactivity.Checked)
        {
            howManyOptionalValuesAreSet++;
        }

        if (howManyOptionalValuesAreSet > 0)
        {
            return string.Format(aTitle + StringTable.Get(25404420),
                         howManyOptionalValuesAreSet);
        }

        return aTitle;
    }

    /// <summary>
    /// Sets each dependent input's Enabled from its checkbox. The order matters at the end: the
    /// inactivity checkbox gets its Enabled first, then the combo, then UpdateInactivitySettings,
    /// which reads that Enabled value.
    /// </summary>
    private void UpdateEnabledAndVisibleStates()
    {
        comboRecipientsOnSuccess.Enabled
            = enableNotificationsOnSuccess.Checked;

        comboRecipientsOnError.Enabled
            = enableNotificationsOnError.Checked;

        comboRecipientsOnNoMatch.Enabled
            = checkNotifyOnNoMatch.Checked;

        comboRecipientsOnNoFurtherRetries.Enabled
            = enableNotificationsOnNoFurtherRetries.Checked;

        comboRecipientsOnPartialProcessing.Enabled
            = enableNotificationsOnPartialProcessing.Checked;

        tableLayoutPanel3.Enabled
            = checkMoveFilesCausingAnyErrors.Checked;

        tableLayoutPanel4.Enabled
            = checkMoveFilesNotMatchingFilterCriteria.Checked;

        tableLayoutPanel2.Enabled
            = checkPlaySound.Checked;

        // The mode is fixed by the profile, so this checkbox can be switched on only when the
        // profile defines an inactivity mode.
        enableNotificationsOnProfileInactivity.Enabled = inactivityMode != InactivityModes.Off;

        comboRecipientsOnProfileInactivity.Enabled = 
            enableNotificationsOnProfileInactivity.Enabled && 
            enableNotificationsOnProfileInactivity.Checked;

        UpdateInactivitySettings();
    }

    /// <summary>
    /// Each Leave handler sets SelectionLength to 0 so the combo does not keep its text highlighted
    /// after focus moves away.
    /// </summary>
    private void OnLanguageTextBoxLeave(object sender, EventArgs e)
    {
        comboRecipientsOnSuccess.SelectionLength = 0;
    }

    private void OnNotifyOnErrorLeave(object sender, EventArgs e)
    {
        comboRecipientsOnError.SelectionLength = 0;
    }

    private void OnNotifyOnNoMatchLeave(object sender, EventArgs e)
    {
        comboRecipientsOnNoMatch.SelectionLength = 0;
    }

    private void OnNotifyOnNoFurtherRetriesLeave(object sender, EventArgs e)
    {
        comboRecipientsOnNoFurtherRetries.SelectionLength = 0;
    }

    /// <summary>
    /// Disables itself first, so each ApplyProfile gives only one tick.
    /// </summary>
    private void OnTimerPartialProcessingTick(object sender, EventArgs e)
    {
        timerHasChangeInOptionsOccurred.Enabled = false;

        comboRecipientsOnSuccess.SelectionLength = 0;
        comboRecipientsOnError.SelectionLength = 0;
        comboRecipientsOnNoMatch.SelectionLength = 0;
        comboRecipientsOnNoFurtherRetries.SelectionLength = 0;
        comboRecipientsOnPartialProcessing.SelectionLength = 0;
    }

    /// <summary>
    /// The dialog opens at the current path text. The text changes only when the user confirms with
    /// OK.
    /// </summary>
    private void OnBrowseForPathForFilesCausingAnyErrors(object sender, EventArgs e)
    {
        folderBrowserDialog1.SelectedPath = textPathForFilesCausingAnyErrors.Text;

        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
        {
            textPathForFilesCausingAnyErrors.Text = folderBrowserDialog1.SelectedPath;
        }
    }

    private void OnBrowseForPathForFilesNotMatchingFilterCriteria(object sender, EventArgs e)
    {
        folderBrowserDialog1.SelectedPath = textPathForFilesNotMatchingFilterCriteria.Text;

        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
        {
            textPathForFilesNotMatchingFilterCriteria.Text = folderBrowserDialog1.SelectedPath;
        }
    }

    /// <summary>
    /// A new dialog is created on each click. It starts from the current file name and uses the
    /// localized sound filter.
    /// </summary>
    private void OnBrowseForNotificationSound(object sender, EventArgs e)
    {
        var dialog = new OpenFileDialog
        {
            FileName = textSoundFile.Text,
            Filter   = LocalizedStrings.SoundFileFilter()
        };

        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
            textSoundFile.Text = dialog.FileName;
        }
    }

    /// <summary>
    /// The checkbox handlers below all run the same full recompute, so one checkbox can never leave
    /// another control in a stale state.
    /// </summary>
    private void OnEnablePrimaryNotificationCheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledAndVisibleStates();
    }

    private void OnEnableErrorNotificationCheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledAndVisibleStates();
    }

    private void OnEnableNoMatchNotificationCheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledAndVisibleStates();
    }

    private void OnEnableNoFurtherRetriesNotificationCheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledAndVisibleStates();
    }

    private void OnEnablePartialProcessingNotificationCheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledAndVisibleStates();
    }

    private void OnNotifyOnPartialProcessingLeave(object sender, EventArgs e)
    {
        comboRecipientsOnPartialProcessing.SelectionLength = 0;
    }

    private void OnEnableMoveFilesCausingAnyErrorsCheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledAndVisibleStates();
    }

    private void OnEnableMoveFilesNotMatchingFilterCriteriaCheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledAndVisibleStates();
    }

    private void OnEnablePlaySoundCheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledAndVisibleStates();
    }

    private void OnProfileInactivityCheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledAndVisibleStates();
    }

    private void OnRecipientsOnProfileInactivityLeave(object sender, EventArgs e)
    {
        comboRecipientsOnProfileInactivity.SelectionLength = 0;
    }

    /// <summary>
    /// Only ever grows the control. The minimum height is the table's bottom edge plus its left
    /// offset, which gives a bottom margin equal to the left one. For example, Bottom 500 and Left
    /// 8 give at least 508.
    /// </summary>
    private void OnNotificationSettingsSizeChanged(object sender, EventArgs e)
    {
        var requiredHeight = tableLayoutPanel1.Bottom + tableLayoutPanel1.Left;

        if (Height < requiredHeight)
        {
            Height = requiredHeight;
        }
    }

    #region Designer Generated Code

    /// <summary>
    /// components holds the timer, so the timer is released here when disposing is true.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the designer layout, with rows 0 to 18 of tableLayoutPanel1 in use before the
    /// constructor inserts three more. ApplyResources loads the localized properties for each
    /// control under the same key that is used as its Name.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();

        var resources = new System.ComponentModel.ComponentResourceManager(
            typeof(NotificationSettingsControl));

        labelNotifications = new Label();
        tableLayoutPanel1 = new TableLayoutPanel();
        comboRecipientsOnNoMatch = new ComboBox();
        checkNotifyOnNoMatch = new CheckBox();
        comboRecipientsOnError = new ComboBox();
        flowLayoutPanel1 = new FlowLayoutPanel();
        labelSoundFile = new Label();
        tableLayoutPanel2 = new TableLayoutPanel();
        textSoundFile = new TextBox();
        buttonBrowseForSoundFile = new Button();
        labelInformationAboutEmailAddresses = new Label();
        enableNotificationsOnError = new CheckBox();
        enableNotificationsOnSuccess = new CheckBox();
        comboRecipientsOnSuccess = new ComboBox();
        checkPlaySound = new CheckBox();
        labelMoveFilesCausingAnyErrorsToSubfolder = new Label();
        checkMoveFilesCausingAnyErrors = new CheckBox();
        tableLayoutPanel3 = new TableLayoutPanel();
        textPathForFilesCausingAnyErrors = new TextBox();
        buttonBrowseForPathForFilesCausingAnyErrors = new Button();
        checkMoveFilesNotMatchingFilterCriteria = new CheckBox();
        tableLayoutPanel4 = new TableLayoutPanel();
        textPathForFilesNotMatchingFilterCriteria = new TextBox();
        buttonBrowseForPathForFilesNotMatchingFilterCriteria = new Button();
        enableNotificationsOnNoFurtherRetries = new CheckBox();
        comboRecipientsOnNoFurtherRetries = new ComboBox();
        enableNotificationsOnPartialProcessing = new CheckBox();
        comboRecipientsOnPartialProcessing = new ComboBox();
        labelMoveFilesNotMatchingFilterCriteriaToSubfolder = new Label();
        timerHasChangeInOptionsOccurred = new Timer(components);
        folderBrowserDialog1 = new FolderBrowserDialog();

        tableLayoutPanel1.SuspendLayout();
        flowLayoutPanel1.SuspendLayout();
        tableLayoutPanel2.SuspendLayout();
        tableLayoutPanel3.SuspendLayout();
        tableLayoutPanel4.SuspendLayout();
        SuspendLayout();

        resources.ApplyResources(labelNotifications, StringTable.Get(25356110));
        labelNotifications.Name = StringTable.Get(25356110);

        resources.ApplyResources(tableLayoutPanel1, StringTable.Get(25368598));
        tableLayoutPanel1.Controls.Add(comboRecipientsOnNoMatch, 0, 11);
        tableLayoutPanel1.Controls.Add(checkNotifyOnNoMatch, 0, 10);
        tableLayoutPanel1.Controls.Add(comboRecipientsOnError, 0, 9);
        tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 5);
        tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 18);
        tableLayoutPanel1.Controls.Add(labelInformationAboutEmailAddresses, 0, 16);
        tableLayoutPanel1.Controls.Add(enableNotificationsOnError, 0, 8);
        tableLayoutPanel1.Controls.Add(enableNotificationsOnSuccess, 0, 6);
        tableLayoutPanel1.Controls.Add(comboRecipientsOnSuccess, 0, 7);
        tableLayoutPanel1.Controls.Add(checkPlaySound, 0, 17);
        tableLayoutPanel1.Controls.Add(labelMoveFilesCausingAnyErrorsToSubfolder, 0, 0);
        tableLayoutPanel1.Controls.Add(checkMoveFilesCausingAnyErrors, 0, 1);
        tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 2);
        tableLayoutPanel1.Controls.Add(checkMoveFilesNotMatchingFilterCriteria, 0, 3);
        tableLayoutPanel1.Controls.Add(tableLayoutPanel4, 0, 4);
        tableLayoutPanel1.Controls.Add(enableNotificationsOnNoFurtherRetries, 0, 12);
        tableLayoutPanel1.Controls.Add(comboRecipientsOnNoFurtherRetries, 0, 13);
        tableLayoutPanel1.Controls.Add(enableNotificationsOnPartialProcessing, 0, 14);
        tableLayoutPanel1.Controls.Add(comboRecipientsOnPartialProcessing, 0, 15);
        tableLayoutPanel1.Name = StringTable.Get(25368598);

        resources.ApplyResources(comboRecipientsOnNoMatch,
            StringTable.Get(25426870));
        comboRecipientsOnNoMatch.AutoCompleteMode = AutoCompleteMode.Append;
        comboRecipientsOnNoMatch.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboRecipientsOnNoMatch.FormattingEnabled = true;
        comboRecipientsOnNoMatch.Name = StringTable.Get(25426870);
        comboRecipientsOnNoMatch.Leave += OnNotifyOnNoMatchLeave;

        resources.ApplyResources(checkNotifyOnNoMatch,
            StringTable.Get(25426842));
        checkNotifyOnNoMatch.Name = StringTable.Get(25426842);
        checkNotifyOnNoMatch.UseVisualStyleBackColor = true;
        checkNotifyOnNoMatch.CheckedChanged += OnEnableNoMatchNotificationCheckedChanged;

        resources.ApplyResources(comboRecipientsOnError,
            StringTable.Get(25426817));
        comboRecipientsOnError.AutoCompleteMode = AutoCompleteMode.Append;
        comboRecipientsOnError.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboRecipientsOnError.FormattingEnabled = true;
        comboRecipientsOnError.Name = StringTable.Get(25426817);
        comboRecipientsOnError.Leave += OnNotifyOnErrorLeave;

        resources.ApplyResources(flowLayoutPanel1, StringTable.Get(25369011));
        flowLayoutPanel1.Controls.Add(labelNotifications);
        flowLayoutPanel1.Controls.Add(labelSoundFile);
        flowLayoutPanel1.Name = StringTable.Get(25369011);

        resources.ApplyResources(labelSoundFile, StringTable.Get(25356051));
        labelSoundFile.ForeColor = System.Drawing.Color.Gray;
        labelSoundFile.Name = StringTable.Get(25356051);

        resources.ApplyResources(tableLayoutPanel2, StringTable.Get(25426919));
        tableLayoutPanel2.Controls.Add(textSoundFile, 0, 0);
        tableLayoutPanel2.Controls.Add(buttonBrowseForSoundFile, 1, 0);
        tableLayoutPanel2.Name = StringTable.Get(25426919);

        resources.ApplyResources(textSoundFile, StringTable.Get(25426899));
        textSoundFile.Name = StringTable.Get(25426899);

        resources.ApplyResources(buttonBrowseForSoundFile, StringTable.Get(25426881));
        buttonBrowseForSoundFile.Name = StringTable.Get(25426881);
        buttonBrowseForSoundFile.UseVisualStyleBackColor = true;
        buttonBrowseForSoundFile.Click += OnBrowseForNotificationSound;

        resources.ApplyResources(labelInformationAboutEmailAddresses, StringTable.Get(25356151));
        labelInformationAboutEmailAddresses.Name = StringTable.Get(25356151);

        resources.ApplyResources(enableNotificationsOnError,
            StringTable.Get(25426725));
        enableNotificationsOnError.Name = StringTable.Get(25426725);
        enableNotificationsOnError.UseVisualStyleBackColor = true;
        enableNotificationsOnError.CheckedChanged += OnEnableErrorNotificationCheckedChanged;

        resources.ApplyResources(enableNotificationsOnSuccess, StringTable.Get(25426702));
        enableNotificationsOnSuccess.Name = StringTable.Get(25426702);
        enableNotificationsOnSuccess.UseVisualStyleBackColor = true;
        enableNotificationsOnSuccess.CheckedChanged += OnEnablePrimaryNotificationCheckedChanged;

        resources.ApplyResources(comboRecipientsOnSuccess, StringTable.Get(25426805));
        comboRecipientsOnSuccess.AutoCompleteMode = AutoCompleteMode.Append;
        comboRecipientsOnSuccess.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboRecipientsOnSuccess.FormattingEnabled = true;
        comboRecipientsOnSuccess.Name = StringTable.Get(25426805);
        comboRecipientsOnSuccess.Leave += OnLanguageTextBoxLeave;

        resources.ApplyResources(checkPlaySound, StringTable.Get(25426777));
        checkPlaySound.Name = StringTable.Get(25426777);
        checkPlaySound.UseVisualStyleBackColor = true;
        checkPlaySound.CheckedChanged += OnEnablePlaySoundCheckedChanged;

        resources.ApplyResources(labelMoveFilesCausingAnyErrorsToSubfolder,
            StringTable.Get(25356138));
        labelMoveFilesCausingAnyErrorsToSubfolder.Name = StringTable.Get(25356138);

        resources.ApplyResources(checkMoveFilesCausingAnyErrors,
            StringTable.Get(25426758));
        checkMoveFilesCausingAnyErrors.Name = StringTable.Get(25426758);
        checkMoveFilesCausingAnyErrors.UseVisualStyleBackColor = true;
        checkMoveFilesCausingAnyErrors.CheckedChanged +=
            OnEnableMoveFilesCausingAnyErrorsCheckedChanged;

        resources.ApplyResources(tableLayoutPanel3, StringTable.Get(25427107));
        tableLayoutPanel3.Controls.Add(textPathForFilesCausingAnyErrors, 0, 0);
        tableLayoutPanel3.Controls.Add(buttonBrowseForPathForFilesCausingAnyErrors, 1, 0);
        tableLayoutPanel3.Name = StringTable.Get(25427107);

        resources.ApplyResources(textPathForFilesCausingAnyErrors,
            StringTable.Get(25427196));
        textPathForFilesCausingAnyErrors.Name = StringTable.Get(25427196);

        resources.ApplyResources(buttonBrowseForPathForFilesCausingAnyErrors,
            StringTable.Get(25427159));
        buttonBrowseForPathForFilesCausingAnyErrors.Name = StringTable.Get(25427159);
        buttonBrowseForPathForFilesCausingAnyErrors.UseVisualStyleBackColor = true;
        buttonBrowseForPathForFilesCausingAnyErrors.Click +=
            OnBrowseForPathForFilesCausingAnyErrors;

        resources.ApplyResources(checkMoveFilesNotMatchingFilterCriteria,
            StringTable.Get(25409409));
        checkMoveFilesNotMatchingFilterCriteria.Name = StringTable.Get(25409409);
        checkMoveFilesNotMatchingFilterCriteria.UseVisualStyleBackColor = true;
        checkMoveFilesNotMatchingFilterCriteria.CheckedChanged +=
            OnEnableMoveFilesNotMatchingFilterCriteriaCheckedChanged;

        resources.ApplyResources(tableLayoutPanel4, StringTable.Get(25426987));
        tableLayoutPanel4.Controls.Add(textPathForFilesNotMatchingFilterCriteria, 0, 0);
        tableLayoutPanel4.Controls.Add(buttonBrowseForPathForFilesNotMatchingFilterCriteria, 1, 0);
        tableLayoutPanel4.Name = StringTable.Get(25426987);

        resources.ApplyResources(textPathForFilesNotMatchingFilterCriteria,
            StringTable.Get(25427067));
        textPathForFilesNotMatchingFilterCriteria.Name = StringTable.Get(25427067);

        resources.ApplyResources(buttonBrowseForPathForFilesNotMatchingFilterCriteria,
            StringTable.Get(25427021));
        buttonBrowseForPathForFilesNotMatchingFilterCriteria.Name =
            StringTable.Get(25427021);

        buttonBrowseForPathForFilesNotMatchingFilterCriteria.UseVisualStyleBackColor = true;
        buttonBrowseForPathForFilesNotMatchingFilterCriteria.Click +=
            OnBrowseForPathForFilesNotMatchingFilterCriteria;

        resources.ApplyResources(enableNotificationsOnNoFurtherRetries,
            StringTable.Get(25427352));
        enableNotificationsOnNoFurtherRetries.Name = StringTable.Get(25427352);
        enableNotificationsOnNoFurtherRetries.UseVisualStyleBackColor = true;
        enableNotificationsOnNoFurtherRetries.CheckedChanged +=
            OnEnableNoFurtherRetriesNotificationCheckedChanged;

        resources.ApplyResources(comboRecipientsOnNoFurtherRetries,
            StringTable.Get(25427446));
        comboRecipientsOnNoFurtherRetries.AutoCompleteMode = AutoCompleteMode.Append;
        comboRecipientsOnNoFurtherRetries.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboRecipientsOnNoFurtherRetries.FormattingEnabled = true;
        comboRecipientsOnNoFurtherRetries.Name = StringTable.Get(25427446);
        comboRecipientsOnNoFurtherRetries.Leave += OnNotifyOnNoFurtherRetriesLeave;

        resources.ApplyResources(enableNotificationsOnPartialProcessing,
            StringTable.Get(25427409));
        enableNotificationsOnPartialProcessing.Name = StringTable.Get(25427409);
        enableNotificationsOnPartialProcessing.UseVisualStyleBackColor = true;
        enableNotificationsOnPartialProcessing.CheckedChanged +=
            OnEnablePartialProcessingNotificationCheckedChanged;

        resources.ApplyResources(comboRecipientsOnPartialProcessing, StringTable.Get(25427246));
        comboRecipientsOnPartialProcessing.AutoCompleteMode = AutoCompleteMode.Append;
        comboRecipientsOnPartialProcessing.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboRecipientsOnPartialProcessing.FormattingEnabled = true;
        comboRecipientsOnPartialProcessing.Name = StringTable.Get(25427246);
        comboRecipientsOnPartialProcessing.Leave += OnNotifyOnPartialProcessingLeave;

        labelMoveFilesNotMatchingFilterCriteriaToSubfolder.BackColor =
            System.Drawing.Color.FromArgb(240, 240, 240);

        resources.ApplyResources(labelMoveFilesNotMatchingFilterCriteriaToSubfolder,
            StringTable.Get(25409820));

        labelMoveFilesNotMatchingFilterCriteriaToSubfolder.ForeColor = System.Drawing.Color.DimGray;
        labelMoveFilesNotMatchingFilterCriteriaToSubfolder.Name = StringTable.Get(25409820);

        timerHasChangeInOptionsOccurred.Interval = 10;
        timerHasChangeInOptionsOccurred.Tick += OnTimerPartialProcessingTick;

        resources.ApplyResources(this, StringTable.Get(25354493));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(tableLayoutPanel1);
        Controls.Add(labelMoveFilesNotMatchingFilterCriteriaToSubfolder);
        Name = StringTable.Get(25427208);

        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        flowLayoutPanel1.ResumeLayout(false);
        flowLayoutPanel1.PerformLayout();
        tableLayoutPanel2.ResumeLayout(false);
        tableLayoutPanel2.PerformLayout();
        tableLayoutPanel3.ResumeLayout(false);
        tableLayoutPanel3.PerformLayout();
        tableLayoutPanel4.ResumeLayout(false);
        tableLayoutPanel4.PerformLayout();
        ResumeLayout(false);
    }

    /// <summary>
    /// Container created in InitializeComponent. It owns the timer and is disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private Label labelNotifications;
    private TableLayoutPanel tableLayoutPanel1;
    private Label labelMoveFilesNotMatchingFilterCriteriaToSubfolder;
    private CheckBox enableNotificationsOnError;
    private CheckBox enableNotificationsOnSuccess;
    private ComboBox comboRecipientsOnSuccess;
    private Timer timerHasChangeInOptionsOccurred;
    private Label labelInformationAboutEmailAddresses;
    private CheckBox checkPlaySound;
    private TableLayoutPanel tableLayoutPanel2;
    private TextBox textSoundFile;
    private Button buttonBrowseForSoundFile;
    private ComboBox comboRecipientsOnNoMatch;
    private CheckBox checkNotifyOnNoMatch;
    private ComboBox comboRecipientsOnError;
    private FlowLayoutPanel flowLayoutPanel1;
    private Label labelSoundFile;
    private Label labelMoveFilesCausingAnyErrorsToSubfolder;
    private CheckBox checkMoveFilesCausingAnyErrors;
    private TableLayoutPanel tableLayoutPanel3;
    private TextBox textPathForFilesCausingAnyErrors;
    private Button buttonBrowseForPathForFilesCausingAnyErrors;
    private CheckBox checkMoveFilesNotMatchingFilterCriteria;
    private TableLayoutPanel tableLayoutPanel4;
    private TextBox textPathForFilesNotMatchingFilterCriteria;
    private Button buttonBrowseForPathForFilesNotMatchingFilterCriteria;
    private FolderBrowserDialog folderBrowserDialog1;
    private CheckBox enableNotificationsOnNoFurtherRetries;
    private ComboBox comboRecipientsOnNoFurtherRetries;
    private CheckBox enableNotificationsOnPartialProcessing;
    private ComboBox comboRecipientsOnPartialProcessing;

    #endregion
}
