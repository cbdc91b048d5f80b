/*
 * Binds the processing section of Options to a settings panel. Load copies options.Processing into
 * the controls, Save writes them back, and IsValid checks that each enabled notification or move
 * option has its recipients or folder filled in. The constructor builds the designer layout first,
 * then appends the queries checkbox, the profile inactivity rows and the no-match rows to
 * tableLayoutPanel in that order, so Load, Save and UpdateEnabledStatus need the constructor to
 * have run. UpdateEnabledStatus ties each dependent control's Enabled state to its checkbox and is
 * called from the CheckedChanged handlers and at the end of Load. The loaded field suppresses the
 * hash-tracking confirmation prompt while values are set from code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes._Options;

partial class ProcessingOptionsPanel : IOptionsPanel
{
    /// <summary>
    /// InitializeComponent must run first because the section builders copy Font, Margin, Anchor
    /// and Size from designer controls and append after tableLayoutPanel's existing rows. Each
    /// section takes the next free row, so the call order is the visual order. With a starting
    /// RowCount of N, the queries checkbox lands in row N, the profile inactivity controls in rows
    /// N+1 to N+6, and the no-match controls in rows N+7 to N+10.
    /// </summary>
    public ProcessingOptionsPanel()
    {
        InitializeComponent();
        InitializeQueriesSection();
        InitializeProfileInactivitySection();
        InitializeNoMatchSection();
    }

    void InitializeNoMatchSection()
    {
        // The header reuses the font of the designer's duplicates header, and its 26-pixel top
        // margin separates it from the rows above.
        labelControlNotifyOnNoMatch = new Label
        {
            AutoSize = true,
            Font = labelControlHeaderDuplicates.Font,
            Margin = new Padding(0, 26, 0, 6),
            Text = LocalizedStrings.LocalizedText402()
        };

        checkBoxNotifyOnNoMatch = new CheckBox
        {
            AutoSize = true,
            UseVisualStyleBackColor = true,
            Margin = checkBoxNotifyOnErrors.Margin,
            Text = LocalizedStrings.LocalizedText41()
        };
        // Toggling this checkbox refreshes whether the no-match recipient label and text box are
        // enabled.
        checkBoxNotifyOnNoMatch.CheckedChanged += checkBoxNotifyOnNoMatch_CheckedChanged;

        labelControlRecipientsOnNoMatch = new Label
        {
            AutoSize = true,
            Margin = flowLayoutPanelRecipientsOnErrors.Margin,
            Text = LocalizedStrings.LocalizedText17()
        };

        // Anchor, Margin and Size are copied from the errors recipients box so the new text box
        // lines up with it.
        textBoxRecipientsOnNoMatch = new TextBox
        {
            Anchor = textBoxRecipientsOnErrors.Anchor,
            Margin = textBoxRecipientsOnErrors.Margin,
            Size = textBoxRecipientsOnErrors.Size
        };

        foreach (Control ctrl in new Control[]
        {
            labelControlNotifyOnNoMatch,
            checkBoxNotifyOnNoMatch,
            labelControlRecipientsOnNoMatch,
            textBoxRecipientsOnNoMatch
        })
        {
            // RowCount is read before it is raised, so each control goes into the row just
            // created, one control per row. Every added row is AutoSize so it fits its content.
            int row = tableLayoutPanel.RowCount;
            tableLayoutPanel.RowCount = row + 1;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel.Controls.Add(ctrl, 0, row);
        }
    }

    void InitializeProfileInactivitySection()
    {
        labelControlHeaderProfileInactivity = new Label
        {
            AutoSize = true,
            Font = labelControlHeaderDuplicates.Font,
            Margin = new Padding(0, 26, 0, 6),
            Text = LocalizedStrings.LocalizedText12()
        };

        // The days setting is a nested one-row table with three auto-sized columns: a label, the
        // number box and a trailing label. It occupies a single row of the outer table.
        TableLayoutPanel tablePanel = new()
        {
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            ColumnCount = 3,
            RowCount = 1,
            Margin = new Padding(3, 6, 3, 6),
        };
        tablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tablePanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

        Label labelDaysSinceFileReceipt = new()
        {
            AutoSize = true,
            Anchor = AnchorStyles.Left,
            Margin = new Padding(3, 0, 6, 0),
            Text = LocalizedStrings.LocalizedText132()
        };

        // The range 1 to 3650 with default 45 is the same range Load clamps stored values into.
        // The size is borrowed from another designer number box for a consistent width.
        numericUpDownProfileInactivityDays = new NumericUpDown
        {
            Minimum = 1,
            Maximum = 3650,
            Value = 45,
            Anchor = AnchorStyles.Left,
            Margin = new Padding(0),
            Size = numericUpDownFileSizeStableSeconds.Size
        };

        Label labelDays = new()
        {
            AutoSize = true,
            Anchor = AnchorStyles.Left,
            Margin = new Padding(6, 0, 0, 0),
            Text = LocalizedStrings.LocalizedText142()
        };

        tablePanel.Controls.Add(labelDaysSinceFileReceipt, 0, 0);
        tablePanel.Controls.Add(numericUpDownProfileInactivityDays, 1, 0);
        tablePanel.Controls.Add(labelDays, 2, 0);

        checkBoxHighlightInactiveProfiles = new CheckBox
        {
            AutoSize = true,
            UseVisualStyleBackColor = true,
            Margin = checkBoxNotifyOnErrors.Margin,
            Text = LocalizedStrings.CheckBoxHighlightInactiveProfiles()
        };

        checkBoxNoticeOnProfileInactivity = new CheckBox
        {
            AutoSize = true,
            UseVisualStyleBackColor = true,
            Margin = checkBoxNotifyOnErrors.Margin,
            Text = LocalizedStrings.LocalizedText162()
        };
        // Toggling this checkbox refreshes whether the profile inactivity recipient controls are
        // enabled.
        checkBoxNoticeOnProfileInactivity.CheckedChanged += checkBoxNoticeOnProfileInactivity_CheckedChanged;

        labelControlRecipientsOnProfileInactivity = new Label
        {
            AutoSize = true,
            Margin = flowLayoutPanelRecipientsOnErrors.Margin,
            Text = LocalizedStrings.LocalizedText17()
        };

        textBoxRecipientsOnProfileInactivity = new TextBox
        {
            Anchor = textBoxRecipientsOnErrors.Anchor,
            Margin = textBoxRecipientsOnErrors.Margin,
            Size = textBoxRecipientsOnErrors.Size
        };

        // Six rows are appended here, in this order, directly after the queries row.
        foreach (Control ctrl in new Control[]
        {
            labelControlHeaderProfileInactivity,
            tablePanel,
            checkBoxHighlightInactiveProfiles,
            checkBoxNoticeOnProfileInactivity,
            labelControlRecipientsOnProfileInactivity,
            textBoxRecipientsOnProfileInactivity
        })
        {
            int row = tableLayoutPanel.RowCount;
            tableLayoutPanel.RowCount = row + 1;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel.Controls.Add(ctrl, 0, row);
        }
    }

    void checkBoxNotifyOnNoMatch_CheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledStatus();
    }

    void checkBoxNoticeOnProfileInactivity_CheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledStatus();
    }

    void InitializeQueriesSection()
    {
        // Unlike the other created controls, this one gets a Name. The field is nullable, so Save
        // and Load use the null-forgiving operator and rely on this method having run.
        checkBoxAllowEmptyInputResultForQueries = new CheckBox
        {
            Name = nameof(checkBoxAllowEmptyInputResultForQueries),
            AutoSize = true,
            UseVisualStyleBackColor = true,
            Margin = new Padding(6, 26, 6, 6),
            Text = LocalizedStrings.GetResourceString25373234()
        };

        // Adds exactly one AutoSize row at the current end of the table and places the checkbox in
        // it.
        int row = tableLayoutPanel.RowCount;
        tableLayoutPanel.RowCount = row + 1;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanel.Controls.Add(checkBoxAllowEmptyInputResultForQueries, 0, row);
    }

    /// <summary>
    /// These CheckedChanged handlers only refresh enabled states. The checkbox values themselves
    /// are read later by Save and IsValid.
    /// </summary>
    void checkBoxNotifyOnErrors_CheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledStatus();
    }
    void checkBoxLimitProcessingWindow_CheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledStatus();
    }

    void checkBoxMoveFilesCausingErrors_CheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledStatus();
    }

    void checkBoxMoveFilesNotMatchingFilterCriteria_CheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledStatus();
    }

    void checkBoxMoveFilesWithoutText_CheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledStatus();
    }

    void checkBoxSendFilesWithoutText_CheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledStatus();
    }

    /// <summary>
    /// When the user clears hash tracking outside Load, a Yes/No warning asks for confirmation,
    /// with No as the default button. Any answer other than Yes puts the check back.
    /// </summary>
    void checkBoxEnableFileHashTracking_CheckedChanged(object sender, EventArgs e)
    {
        // loaded is true during Load and during the revert below, so the prompt appears only for
        // unchecking while loaded is false.
        if (loaded == false && checkBoxEnableFileHashTracking.Checked == false && MessageBox.Show(
            LocalizedStrings.DisableFileHashTrackingMessage(),
            LocalizedStrings.GetResourceString25373418(), MessageBoxButtons.YesNo,
            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
        {
            // Setting loaded before re-checking makes the CheckedChanged raised by the revert skip
            // the prompt and fall through to UpdateEnabledStatus. The finally restores the flag
            // even if that nested handler throws.
            loaded = true;

            try
            {
                checkBoxEnableFileHashTracking.Checked = true;
            }
            finally
            {
                loaded = false;
            }

            // Returning here avoids a second UpdateEnabledStatus, since the nested event already
            // ran it with the box checked.
            return;
        }

        UpdateEnabledStatus();
    }

    void buttonBrowsePathForFilesCausingErrors_Click(object sender, EventArgs e)
    {
        // The one dialog instance serves all three browse buttons. Seeding it with this box's text
        // each time makes it open at that folder rather than one picked for another button. On
        // Cancel the text box keeps its value.
        folderBrowserDialog.SelectedPath = textBoxPathForFilesCausingErrors.Text;
        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            textBoxPathForFilesCausingErrors.Text = folderBrowserDialog.SelectedPath;
    }

    void buttonBrowsePathForFilesNotMatchingFilterCriteria_Click(object sender, EventArgs e)
    {
        // Same seeding and OK-only update as the errors folder, applied to the not-matching
        // folder.
        folderBrowserDialog.SelectedPath = textBoxPathForFilesNotMatchingFilterCriteria.Text;
        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            textBoxPathForFilesNotMatchingFilterCriteria.Text = folderBrowserDialog.SelectedPath;
    }

    void buttonBrowsePathForFilesWithoutText_Click(object sender, EventArgs e)
    {
        // Same seeding and OK-only update, applied to the files-without-text folder.
        folderBrowserDialog.SelectedPath = textBoxPathForFilesWithoutText.Text;
        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            textBoxPathForFilesWithoutText.Text = folderBrowserDialog.SelectedPath;
    }

    /// <summary>
    /// components is disposed only when it exists and the call comes from Dispose rather than a
    /// finalizer. The base call disposes the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Copies every control value into options.Processing. NumericUpDown values are decimals cast
    /// to int, which drops any fraction.
    /// </summary>
    public void Save(Options options)
    {
        options.Processing.CheckInterval = (int)numericUpDownCheckInterval.Value;
        options.Processing.BlockingWaitingForFileGroupCompletion = checkBoxBlockCurrentFileGroup.Checked;
        options.Processing.LogErrors = checkBoxLogErrors.Checked;
        options.Processing.NotifyOnErrors = checkBoxNotifyOnErrors.Checked;
        // The recipient lists for errors, profile inactivity and no-match are trimmed of
        // surrounding whitespace. Paths and the files-without-text recipients are saved as typed.
        options.Processing.RecipientsOnErrors = textBoxRecipientsOnErrors.Text.Trim();

        options.Processing.PauseUntilProcessingNextMessage = (int)numericUpDownPauseFileProcessing.Value;

        options.Processing.LimitProcessingWindow = checkBoxLimitProcessingWindow.Checked;
        // The pickers display only the time of day, but the full DateTime value, date part
        // included, is stored.
        options.Processing.ProcessFrom = dateTimePickerStart.Value;
        options.Processing.ProcessTo = dateTimePickerEnd.Value;


        // The weekday set is cleared and refilled from the checkboxes, so it ends up holding
        // exactly the checked days. With none checked it is saved empty, which the next Load shows
        // as Monday to Friday.
        options.Processing.ProcessWeekdays.Clear();
        SetDayOfWeekOption(checkBoxMonday, DayOfWeek.Monday, options);
        SetDayOfWeekOption(checkBoxTuesday, DayOfWeek.Tuesday, options);
        SetDayOfWeekOption(checkBoxWednesday, DayOfWeek.Wednesday, options);
        SetDayOfWeekOption(checkBoxThursday, DayOfWeek.Thursday, options);
        SetDayOfWeekOption(checkBoxFriday, DayOfWeek.Friday, options);
        SetDayOfWeekOption(checkBoxSaturday, DayOfWeek.Saturday, options);
        SetDayOfWeekOption(checkBoxSunday, DayOfWeek.Sunday, options);

        options.Processing.MoveFilesCausingErrors = checkBoxMoveFilesCausingErrors.Checked;
        options.Processing.PathForFilesCausingErrors = textBoxPathForFilesCausingErrors.Text;

        options.Processing.MoveFilesNotMatchingFilterCriteria = checkBoxMoveFilesNotMatchingFilterCriteria.Checked;
        options.Processing.PathForFilesNotMatchingFilterCriteria =
            textBoxPathForFilesNotMatchingFilterCriteria.Text;

        options.Processing.MoveFilesWithoutText = checkBoxMoveFilesWithoutText.Checked;
        options.Processing.PathForFilesWithoutText = textBoxPathForFilesWithoutText.Text;

        options.Processing.SendFilesWithoutText = checkBoxSendFilesWithoutText.Checked;
        options.Processing.RecipientsOnFilesWithoutText = textBoxRecipientsOnFilesWithoutText.Text;
        options.Processing.IgnoreFilesWithoutText = checkBoxIgnoreFilesWithoutText.Checked;

        options.Processing.ActivateMLForBarcodeDetection = checkBoxActivateMLForBarcodeDetection.Checked;

        options.Processing.EnableFileHashTracking = checkBoxEnableFileHashTracking.Checked;
        options.Processing.FileHashRetentionDays = (int)numericUpDownFileHashRetentionDays.Value;

        options.Processing.FileProcessingTimeoutSeconds = (int)numericUpDownFileProcessingTimeoutSeconds.Value;
        options.Processing.PDFInfoReaderTimeoutSeconds = (int)numericUpDownPDFInfoReaderTimeoutSeconds.Value;
        options.Processing.FileAvailabilityTimeoutSeconds = (int)numericUpDownFileAvailabilityTimeoutSeconds.Value;
        options.Processing.FileSizeStableSeconds = (int)numericUpDownFileSizeStableSeconds.Value;

        options.Processing.AllowEmptyInputResultForQueries = checkBoxAllowEmptyInputResultForQueries!.Checked;

        options.Processing.ProfileInactivityDays = (int)numericUpDownProfileInactivityDays.Value;
        options.Processing.HighlightInactiveProfiles = checkBoxHighlightInactiveProfiles.Checked;
        options.Processing.NotifyOnProfileInactivity = checkBoxNoticeOnProfileInactivity.Checked;
        options.Processing.RecipientsOnProfileInactivity = textBoxRecipientsOnProfileInactivity.Text.Trim();

        options.Processing.NotifyOnNoMatch = checkBoxNotifyOnNoMatch.Checked;
        options.Processing.RecipientsOnNoMatch = textBoxRecipientsOnNoMatch.Text.Trim();
    }

    /// <summary>
    /// The new modifier hides the Load event inherited from UserControl. loaded stays true for the
    /// whole body, so the hash-tracking prompt is not raised while values are written. The finally
    /// resets it even when a control rejects a value.
    /// </summary>
    public new void Load(Options options)
    {
        loaded = true;

        try
        {
            numericUpDownCheckInterval.Value = options.Processing.CheckInterval;
            checkBoxBlockCurrentFileGroup.Checked = options.Processing.BlockingWaitingForFileGroupCompletion;
            checkBoxLogErrors.Checked = options.Processing.LogErrors;
            checkBoxNotifyOnErrors.Checked = options.Processing.NotifyOnErrors;
            textBoxRecipientsOnErrors.Text = options.Processing.RecipientsOnErrors;
            // Clamping to the control's 1 to 3650 range keeps an out-of-range stored value from
            // being refused by the NumericUpDown. For example, 0 becomes 1 and 5000 becomes 3650.
            numericUpDownProfileInactivityDays.Value =
                Math.Min(Math.Max(options.Processing.ProfileInactivityDays, 1), 3650);
            checkBoxHighlightInactiveProfiles.Checked = options.Processing.HighlightInactiveProfiles;
            checkBoxNoticeOnProfileInactivity.Checked = options.Processing.NotifyOnProfileInactivity;
            textBoxRecipientsOnProfileInactivity.Text = options.Processing.RecipientsOnProfileInactivity;

            checkBoxNotifyOnNoMatch.Checked = options.Processing.NotifyOnNoMatch;
            textBoxRecipientsOnNoMatch.Text = options.Processing.RecipientsOnNoMatch;

            numericUpDownPauseFileProcessing.Value = options.Processing.PauseUntilProcessingNextMessage;

            checkBoxLimitProcessingWindow.Checked = options.Processing.LimitProcessingWindow;
            dateTimePickerStart.Value = options.Processing.ProcessFrom;
            dateTimePickerEnd.Value = options.Processing.ProcessTo;

            // An empty stored set is shown as Monday to Friday. Otherwise the stored set is used
            // as is, and each day's checkbox is checked exactly when its day is in it.
            HashSet< DayOfWeek > weekdays = options.Processing.ProcessWeekdays.Any() == false ? new HashSet< DayOfWeek >
            {
                DayOfWeek.Monday,
                DayOfWeek.Tuesday,
                DayOfWeek.Wednesday,
                DayOfWeek.Thursday,
                DayOfWeek.Friday
            } : options.Processing.ProcessWeekdays;
            GetDayOfWeekOption(checkBoxMonday, DayOfWeek.Monday, weekdays);
            GetDayOfWeekOption(checkBoxTuesday, DayOfWeek.Tuesday, weekdays);
            GetDayOfWeekOption(checkBoxWednesday, DayOfWeek.Wednesday, weekdays);
            GetDayOfWeekOption(checkBoxThursday, DayOfWeek.Thursday, weekdays);
            GetDayOfWeekOption(checkBoxFriday, DayOfWeek.Friday, weekdays);
            GetDayOfWeekOption(checkBoxSaturday, DayOfWeek.Saturday, weekdays);
            GetDayOfWeekOption(checkBoxSunday, DayOfWeek.Sunday, weekdays);

            checkBoxMoveFilesCausingErrors.Checked = options.Processing.MoveFilesCausingErrors;
            textBoxPathForFilesCausingErrors.Text = options.Processing.PathForFilesCausingErrors;

            checkBoxMoveFilesNotMatchingFilterCriteria.Checked = options.Processing.MoveFilesNotMatchingFilterCriteria;
            textBoxPathForFilesNotMatchingFilterCriteria.Text =
                options.Processing.PathForFilesNotMatchingFilterCriteria;

            checkBoxMoveFilesWithoutText.Checked = options.Processing.MoveFilesWithoutText;
            textBoxPathForFilesWithoutText.Text = options.Processing.PathForFilesWithoutText;

            checkBoxSendFilesWithoutText.Checked = options.Processing.SendFilesWithoutText;
            textBoxRecipientsOnFilesWithoutText.Text = options.Processing.RecipientsOnFilesWithoutText;
            checkBoxIgnoreFilesWithoutText.Checked = options.Processing.IgnoreFilesWithoutText;

            checkBoxActivateMLForBarcodeDetection.Checked = options.Processing.ActivateMLForBarcodeDetection;

            // Because loaded is true here, loading false into this checkbox does not raise the
            // confirmation prompt.
            checkBoxEnableFileHashTracking.Checked = options.Processing.EnableFileHashTracking;
            numericUpDownFileHashRetentionDays.Value = options.Processing.FileHashRetentionDays;
            numericUpDownFileProcessingTimeoutSeconds.Value = options.Processing.FileProcessingTimeoutSeconds;
            numericUpDownPDFInfoReaderTimeoutSeconds.Value = options.Processing.PDFInfoReaderTimeoutSeconds;
            numericUpDownFileAvailabilityTimeoutSeconds.Value = options.Processing.FileAvailabilityTimeoutSeconds;
            numericUpDownFileSizeStableSeconds.Value = options.Processing.FileSizeStableSeconds;

            checkBoxAllowEmptyInputResultForQueries!.Checked = options.Processing.AllowEmptyInputResultForQueries;

            // This final refresh is needed because CheckedChanged fires only when a value actually
            // changes. A checkbox loaded with the value it already had would otherwise leave its
            // dependent controls in their old state.
            UpdateEnabledStatus();
        }
        finally
        {
            loaded = false;
        }
    }

    /// <summary>
    /// The checks run in this order, and the first failure returns whatever
    /// DialogHelper.ShowInfoMessage returns, passing the failing checkbox's text with the message.
    /// Later checks are skipped, and whitespace-only input counts as empty. The method returns true
    /// only when every enabled option has its recipients or folder filled in.
    /// </summary>
    public bool IsValid()
    {
        if (checkBoxNotifyOnErrors.Checked && string.IsNullOrWhiteSpace(textBoxRecipientsOnErrors.Text))
            return DialogHelper.ShowInfoMessage(
                LocalizedStrings.CantEnableCommonOptionsErrorNotification(),
                checkBoxNotifyOnErrors.Text);

        if (checkBoxSendFilesWithoutText.Checked && string.IsNullOrWhiteSpace(textBoxRecipientsOnFilesWithoutText.Text))
            return DialogHelper.ShowInfoMessage(
                LocalizedStrings.CantEnableCommonOptionsErrorNotification(),
                checkBoxSendFilesWithoutText.Text);

        if (checkBoxNoticeOnProfileInactivity.Checked && string.IsNullOrWhiteSpace(textBoxRecipientsOnProfileInactivity.Text))
            return DialogHelper.ShowInfoMessage(
                LocalizedStrings.CantEnableCommonOptionsErrorNotification(),
                checkBoxNoticeOnProfileInactivity.Text);

        if (checkBoxNotifyOnNoMatch.Checked && string.IsNullOrWhiteSpace(textBoxRecipientsOnNoMatch.Text))
            return DialogHelper.ShowInfoMessage(
                LocalizedStrings.CantEnableCommonOptionsErrorNotification(),
                checkBoxNotifyOnNoMatch.Text);

        // From here on, the checks concern target folders and use the target-directory message
        // instead of the notification one.
        if (checkBoxMoveFilesCausingErrors.Checked && string.IsNullOrWhiteSpace(textBoxPathForFilesCausingErrors.Text))
            return DialogHelper.ShowInfoMessage(
                LocalizedStrings.CantEnableCommonOptionsTargetDirectory(),
                checkBoxMoveFilesCausingErrors.Text);

        if (checkBoxMoveFilesNotMatchingFilterCriteria.Checked &&
            string.IsNullOrWhiteSpace(textBoxPathForFilesNotMatchingFilterCriteria.Text))
            return DialogHelper.ShowInfoMessage(
                LocalizedStrings.CantEnableCommonOptionsTargetDirectory(),
                checkBoxMoveFilesNotMatchingFilterCriteria.Text);

        if (checkBoxMoveFilesWithoutText.Checked && string.IsNullOrWhiteSpace(textBoxPathForFilesWithoutText.Text))
            return DialogHelper.ShowInfoMessage(
                LocalizedStrings.CantEnableCommonOptionsTargetDirectory(),
                checkBoxMoveFilesWithoutText.Text);

        return true;
    }

    /// <summary>
    /// Each chained assignment sets several controls' Enabled from one checkbox, and disabling a
    /// panel also disables the controls inside it. Every control touched here must already exist,
    /// including those created by the section builders.
    /// </summary>
    void UpdateEnabledStatus()
    {
        flowLayoutPanelDaysOfWeek.Enabled = flowLayoutPanelProcessingWindow.Enabled =
            checkBoxLimitProcessingWindow.Checked;
        flowLayoutPanelRecipientsOnErrors.Enabled = textBoxRecipientsOnErrors.Enabled =
            checkBoxNotifyOnErrors.Checked;

        labelControlRecipientsOnProfileInactivity.Enabled =
            textBoxRecipientsOnProfileInactivity.Enabled =
                checkBoxNoticeOnProfileInactivity.Checked;

        labelControlRecipientsOnNoMatch.Enabled = textBoxRecipientsOnNoMatch.Enabled =
            checkBoxNotifyOnNoMatch.Checked;

        tableLayoutPanelPathForFilesCausingErrors.Enabled = checkBoxMoveFilesCausingErrors.Checked;
        tableLayoutPanelPathForFilesNotMatchingFilterCriteria.Enabled = checkBoxMoveFilesNotMatchingFilterCriteria.Checked;
        tableLayoutPanelPathForFilesWithoutText.Enabled = checkBoxMoveFilesWithoutText.Checked;
        flowLayoutPanelRecipientsOnFilesWithoutText.Enabled = textBoxRecipientsOnFilesWithoutText.Enabled =
            checkBoxSendFilesWithoutText.Checked;

        // Only the retention number box and its two labels follow the hash-tracking checkbox.
        // Their flow panel itself stays enabled.
        numericUpDownFileHashRetentionDays.Enabled = labelFileHashRetentionDays.Enabled =
            labelNoteFileHashTracking.Enabled = checkBoxEnableFileHashTracking.Checked;
    }

    /// <summary>
    /// This only adds to the set. Save clears the set beforehand, so unchecked days end up absent.
    /// </summary>
    static void SetDayOfWeekOption(CheckBox checkBox, DayOfWeek dayOfWeek, Options options)
    {
        if (checkBox.Checked)
            options.Processing.ProcessWeekdays.Add(dayOfWeek);
    }

    /// <summary>
    /// Sets the checkbox in both directions, so a day missing from the set is unchecked rather than
    /// left as it was.
    /// </summary>
    static void GetDayOfWeekOption(CheckBox checkBox, DayOfWeek dayOfWeek, HashSet< DayOfWeek > weekdays) =>
        checkBox.Checked = weekdays.Contains(dayOfWeek);
}
