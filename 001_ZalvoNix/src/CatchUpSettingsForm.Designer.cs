using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class CatchUpSettingsForm : Form
{
	private IContainer components;
	private GroupBox settingsGroupBox;
	private Label dateToLabel;
	private DateTimePicker dateToDatePicker;
	private Label dateFromLabel;
	private DateTimePicker dateFromDatePicker;
	private Button okButton;
	private Button cancelButton;
	private TableLayoutPanel mainTableLayoutPanel;
	private CheckBox limitPeriodCheckBox;
	private ComboBox dateTypeComboBox;
	private Label dateTypeLabel;
	private TableLayoutPanel dateFromTableLayoutPanel;
	private TableLayoutPanel dateToTableLayoutPanel;
	private DateTimePicker timeFromPicker;
	private DateTimePicker timeToPicker;
	private CheckBox sendNotificationsCheckBox;
	private CheckBox notifyOnLockedFilesCheckBox;
	private CheckBox considerProcessingTimesCheckBox;
	private Label deferralsHintLabel;
	private CheckBox ignoreProfilesWithActiveDeferralsCheckBox;
	private CheckBox ignoreActiveDeferralsCheckBox;
	private CheckBox offerUnprocessedFilesCheckBox;

	private void CatchUpSettingsForm_Shown(object sender, EventArgs e)
	{
		Text = GetSettingsHost() == default ? LocalizedStrings.CatchUpTitleForDefaultHost() : LocalizedStrings.CatchUpTitleForOtherHost();
		dateFromTableLayoutPanel.Enabled = dateToTableLayoutPanel.Enabled = false;
		dateTypeComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
		dateTypeComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
		dateTypeComboBox.DataSource = Enum.GetValues(typeof(CatchUpSettings.DateTypes)).Cast<CatchUpSettings.DateTypes>()
			.Select(dateType => new IdLabelPair<CatchUpSettings.DateTypes, string>(dateType, CatchUpSettings.GetDateTypeName(dateType)))
			.ToList();
		dateTypeComboBox.SelectedValue = LocalSettings.Instance.GetSettings().CatchUpDateType;

		dateFromDatePicker.Value = timeFromPicker.Value = GetCatchUpSettings().DateFrom;
		dateToDatePicker.Value = timeToPicker.Value = GetCatchUpSettings().DateTo;

		sendNotificationsCheckBox.Checked = LocalSettings.Instance.GetSettings().CatchUpSendNotifications;
		notifyOnLockedFilesCheckBox.Checked = LocalSettings.Instance.GetSettings().CatchUpNotifyOnLockedFiles;
		considerProcessingTimesCheckBox.Checked = LocalSettings.Instance.GetSettings().CatchUpConsiderProcessingTimes;
		offerUnprocessedFilesCheckBox.Checked = LocalSettings.Instance.GetSettings().CatchUpOfferUnprocessedFiles;

		AdjustSizeToContent();
	}

	private void AdjustSizeToContent()
	{
		try
		{
			var preferredSize = mainTableLayoutPanel.GetPreferredSize(new System.Drawing.Size(mainTableLayoutPanel.Width, 0));
			var heightDifference = preferredSize.Height - mainTableLayoutPanel.Height;
			if (heightDifference > 0)
			{
				Height += heightDifference;
			}

			var widthDifference = preferredSize.Width - mainTableLayoutPanel.Width;
			if (widthDifference > 0)
			{
				Width += widthDifference;
			}
		}
		catch
		{
		}
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		if (!PDFShared.Classes._Options.Options.Instance.Processing.BlockingWaitingForFileGroupCompletion)
		{
			var hasOptionalSubgroups = Profiles.Load().List.Any(profile => GetProfileIds().Contains(profile.General.Id) && profile.FileGroup.SecondarySubgroups.Any(subgroup => subgroup.ExistenceType == SecondarySubgroup.ExistenceTypes.CanExist));
			if (hasOptionalSubgroups)
			{
				using var optionalFilesMissingForm = new OptionalFilesMissingForm();
				if (optionalFilesMissingForm.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				GetCatchUpSettings().FileGroups.ProcedureWhenOptionalFilesAreMissing = optionalFilesMissingForm.GetSelectedProcedure();
			}
		}

		GetCatchUpSettings().ProfileIDs = GetProfileIds();
		GetCatchUpSettings().LimitPeriod = limitPeriodCheckBox.Checked;
		GetCatchUpSettings().DateType = (CatchUpSettings.DateTypes)dateTypeComboBox.SelectedValue;

		var selectedFrom = dateFromDatePicker.Value.Date + timeFromPicker.Value.TimeOfDay;
		var selectedTo = dateToDatePicker.Value.Date + timeToPicker.Value.TimeOfDay;
		var dateFrom = selectedFrom <= selectedTo ? selectedFrom : selectedTo;
		var dateTo = selectedTo >= selectedFrom ? selectedTo : selectedFrom;

		//Start at the beginning of the second.
		dateFrom = dateFrom.AddMilliseconds(-dateFrom.Millisecond);

		//End at the end of the second.
		dateTo = dateTo.AddMilliseconds(999 - dateTo.Millisecond);

		GetCatchUpSettings().DateFrom = dateFrom;
		GetCatchUpSettings().DateTo = dateTo;

		GetCatchUpSettings().SendNotifications = sendNotificationsCheckBox.Checked;
		GetCatchUpSettings().NotifyOnLockedFiles = notifyOnLockedFilesCheckBox.Checked;
		GetCatchUpSettings().ConsiderProcessingTimes = considerProcessingTimesCheckBox.Checked;
		GetCatchUpSettings().OfferUnprocessedFiles = offerUnprocessedFilesCheckBox.Checked;
		GetCatchUpSettings().IgnoreProfilesWithActiveDeferrals = ignoreProfilesWithActiveDeferralsCheckBox.Checked;
		GetCatchUpSettings().IgnoreActiveDeferrals = ignoreActiveDeferralsCheckBox.Checked;

		var settingsChanged = false;

		if (LocalSettings.Instance.GetSettings().CatchUpSendNotifications != sendNotificationsCheckBox.Checked)
		{
			LocalSettings.Instance.GetSettings().CatchUpSendNotifications = sendNotificationsCheckBox.Checked;
			settingsChanged = true;
		}

		if (LocalSettings.Instance.GetSettings().CatchUpNotifyOnLockedFiles != notifyOnLockedFilesCheckBox.Checked)
		{
			LocalSettings.Instance.GetSettings().CatchUpNotifyOnLockedFiles = notifyOnLockedFilesCheckBox.Checked;
			settingsChanged = true;
		}

		if (LocalSettings.Instance.GetSettings().CatchUpConsiderProcessingTimes != considerProcessingTimesCheckBox.Checked)
		{
			LocalSettings.Instance.GetSettings().CatchUpConsiderProcessingTimes = considerProcessingTimesCheckBox.Checked;
			settingsChanged = true;
		}

		if (LocalSettings.Instance.GetSettings().CatchUpOfferUnprocessedFiles != offerUnprocessedFilesCheckBox.Checked)
		{
			LocalSettings.Instance.GetSettings().CatchUpOfferUnprocessedFiles = offerUnprocessedFilesCheckBox.Checked;
			settingsChanged = true;
		}

		if (LocalSettings.Instance.GetSettings().CatchUpDateType != GetCatchUpSettings().DateType)
		{
			LocalSettings.Instance.GetSettings().CatchUpDateType = GetCatchUpSettings().DateType;
			settingsChanged = true;
		}

		if (settingsChanged)
		{
			LocalSettings.Instance.GetSettings().Save();
		}

		DialogResult = DialogResult.OK;
	}

	private void LimitPeriodCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		dateFromTableLayoutPanel.Enabled = dateToTableLayoutPanel.Enabled = limitPeriodCheckBox.Checked;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		var resources = new ComponentResourceManager(typeof(CatchUpSettingsForm));
		settingsGroupBox = new GroupBox();
		mainTableLayoutPanel = new TableLayoutPanel();
		sendNotificationsCheckBox = new CheckBox();
		notifyOnLockedFilesCheckBox = new CheckBox();
		dateToLabel = new Label();
		dateFromLabel = new Label();
		limitPeriodCheckBox = new CheckBox();
		dateTypeComboBox = new ComboBox();
		dateTypeLabel = new Label();
		dateFromTableLayoutPanel = new TableLayoutPanel();
		dateFromDatePicker = new DateTimePicker();
		timeFromPicker = new DateTimePicker();
		dateToTableLayoutPanel = new TableLayoutPanel();
		timeToPicker = new DateTimePicker();
		dateToDatePicker = new DateTimePicker();
		considerProcessingTimesCheckBox = new CheckBox();
		deferralsHintLabel = new Label();
		ignoreProfilesWithActiveDeferralsCheckBox = new CheckBox();
		ignoreActiveDeferralsCheckBox = new CheckBox();
		offerUnprocessedFilesCheckBox = new CheckBox();
		okButton = new Button();
		cancelButton = new Button();
		settingsGroupBox.SuspendLayout();
		mainTableLayoutPanel.SuspendLayout();
		dateFromTableLayoutPanel.SuspendLayout();
		dateToTableLayoutPanel.SuspendLayout();
		SuspendLayout();

		resources.ApplyResources(settingsGroupBox, ProtectedStrings.Get(25368622));
		settingsGroupBox.Controls.Add(mainTableLayoutPanel);
		settingsGroupBox.Name = ProtectedStrings.Get(25368622);
		settingsGroupBox.TabStop = false;

		resources.ApplyResources(mainTableLayoutPanel, ProtectedStrings.Get(25370320));
		mainTableLayoutPanel.Controls.Add(sendNotificationsCheckBox, 0, 4);
		mainTableLayoutPanel.Controls.Add(notifyOnLockedFilesCheckBox, 0, 5);
		mainTableLayoutPanel.Controls.Add(dateToLabel, 0, 2);
		mainTableLayoutPanel.Controls.Add(dateFromLabel, 0, 1);
		mainTableLayoutPanel.Controls.Add(limitPeriodCheckBox, 0, 0);
		mainTableLayoutPanel.Controls.Add(dateTypeComboBox, 1, 0);
		mainTableLayoutPanel.Controls.Add(dateTypeLabel, 2, 0);
		mainTableLayoutPanel.Controls.Add(dateFromTableLayoutPanel, 1, 1);
		mainTableLayoutPanel.Controls.Add(dateToTableLayoutPanel, 1, 2);
		mainTableLayoutPanel.Controls.Add(considerProcessingTimesCheckBox, 0, 3);
		mainTableLayoutPanel.Controls.Add(offerUnprocessedFilesCheckBox, 0, 6);
		mainTableLayoutPanel.Controls.Add(deferralsHintLabel, 0, 7);
		mainTableLayoutPanel.Controls.Add(ignoreProfilesWithActiveDeferralsCheckBox, 0, 8);
		mainTableLayoutPanel.Controls.Add(ignoreActiveDeferralsCheckBox, 0, 9);
		mainTableLayoutPanel.Name = ProtectedStrings.Get(25370320);

		resources.ApplyResources(sendNotificationsCheckBox, ProtectedStrings.Get(25174901));
		mainTableLayoutPanel.SetColumnSpan(sendNotificationsCheckBox, 3);
		sendNotificationsCheckBox.Name = ProtectedStrings.Get(25174901);
		sendNotificationsCheckBox.UseVisualStyleBackColor = true;

		resources.ApplyResources(notifyOnLockedFilesCheckBox, ProtectedStrings.Get(25174874));
		mainTableLayoutPanel.SetColumnSpan(notifyOnLockedFilesCheckBox, 3);
		notifyOnLockedFilesCheckBox.Name = ProtectedStrings.Get(25174874);
		notifyOnLockedFilesCheckBox.UseVisualStyleBackColor = true;

		resources.ApplyResources(dateToLabel, ProtectedStrings.Get(25171961));
		dateToLabel.Name = ProtectedStrings.Get(25171961);

		resources.ApplyResources(dateFromLabel, ProtectedStrings.Get(25412783));
		dateFromLabel.Name = ProtectedStrings.Get(25412783);

		resources.ApplyResources(limitPeriodCheckBox, ProtectedStrings.Get(25175229));
		limitPeriodCheckBox.Name = ProtectedStrings.Get(25175229);
		limitPeriodCheckBox.UseVisualStyleBackColor = true;
		limitPeriodCheckBox.CheckedChanged += LimitPeriodCheckBox_CheckedChanged;

		dateTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		dateTypeComboBox.FormattingEnabled = true;
		resources.ApplyResources(dateTypeComboBox, ProtectedStrings.Get(25175208));
		dateTypeComboBox.Name = ProtectedStrings.Get(25175208);

		resources.ApplyResources(dateTypeLabel, ProtectedStrings.Get(25356138));
		dateTypeLabel.Name = ProtectedStrings.Get(25356138);

		resources.ApplyResources(dateFromTableLayoutPanel, ProtectedStrings.Get(25175190));
		mainTableLayoutPanel.SetColumnSpan(dateFromTableLayoutPanel, 2);
		dateFromTableLayoutPanel.Controls.Add(dateFromDatePicker, 0, 0);
		dateFromTableLayoutPanel.Controls.Add(timeFromPicker, 1, 0);
		dateFromTableLayoutPanel.Name = ProtectedStrings.Get(25175190);

		dateFromDatePicker.Format = DateTimePickerFormat.Short;
		resources.ApplyResources(dateFromDatePicker, ProtectedStrings.Get(25175171));
		dateFromDatePicker.Name = ProtectedStrings.Get(25175171);

		timeFromPicker.Format = DateTimePickerFormat.Time;
		resources.ApplyResources(timeFromPicker, ProtectedStrings.Get(25404189));
		timeFromPicker.Name = ProtectedStrings.Get(25404189);
		timeFromPicker.ShowUpDown = true;

		resources.ApplyResources(dateToTableLayoutPanel, ProtectedStrings.Get(25175281));
		mainTableLayoutPanel.SetColumnSpan(dateToTableLayoutPanel, 2);
		dateToTableLayoutPanel.Controls.Add(timeToPicker, 1, 0);
		dateToTableLayoutPanel.Controls.Add(dateToDatePicker, 0, 0);
		dateToTableLayoutPanel.Name = ProtectedStrings.Get(25175281);

		timeToPicker.Format = DateTimePickerFormat.Time;
		resources.ApplyResources(timeToPicker, ProtectedStrings.Get(25404283));
		timeToPicker.Name = ProtectedStrings.Get(25404283);
		timeToPicker.ShowUpDown = true;

		dateToDatePicker.Format = DateTimePickerFormat.Short;
		resources.ApplyResources(dateToDatePicker, ProtectedStrings.Get(25175264));
		dateToDatePicker.Name = ProtectedStrings.Get(25175264);

		resources.ApplyResources(considerProcessingTimesCheckBox, ProtectedStrings.Get(25175248));
		mainTableLayoutPanel.SetColumnSpan(considerProcessingTimesCheckBox, 3);
		considerProcessingTimesCheckBox.Name = ProtectedStrings.Get(25175248);
		considerProcessingTimesCheckBox.UseVisualStyleBackColor = true;

		resources.ApplyResources(deferralsHintLabel, ProtectedStrings.Get(25175087));
		mainTableLayoutPanel.SetColumnSpan(deferralsHintLabel, 3);
		deferralsHintLabel.ForeColor = Color.Gray;
		deferralsHintLabel.Name = ProtectedStrings.Get(25175087);

		resources.ApplyResources(ignoreProfilesWithActiveDeferralsCheckBox, ProtectedStrings.Get(25175063));
		mainTableLayoutPanel.SetColumnSpan(ignoreProfilesWithActiveDeferralsCheckBox, 3);
		ignoreProfilesWithActiveDeferralsCheckBox.Name = ProtectedStrings.Get(25175063);
		ignoreProfilesWithActiveDeferralsCheckBox.UseVisualStyleBackColor = true;

		resources.ApplyResources(ignoreActiveDeferralsCheckBox, ProtectedStrings.Get(25175154));
		mainTableLayoutPanel.SetColumnSpan(ignoreActiveDeferralsCheckBox, 3);
		ignoreActiveDeferralsCheckBox.Name = ProtectedStrings.Get(25175154);
		ignoreActiveDeferralsCheckBox.UseVisualStyleBackColor = true;

		offerUnprocessedFilesCheckBox.AutoSize = true;
		resources.ApplyResources(offerUnprocessedFilesCheckBox, ProtectedStrings.Get(25175123));
		mainTableLayoutPanel.SetColumnSpan(offerUnprocessedFilesCheckBox, 3);
		offerUnprocessedFilesCheckBox.Name = ProtectedStrings.Get(25175123);
		offerUnprocessedFilesCheckBox.UseVisualStyleBackColor = true;

		resources.ApplyResources(okButton, ProtectedStrings.Get(25356086));
		okButton.Name = ProtectedStrings.Get(25356086);
		okButton.UseVisualStyleBackColor = true;
		okButton.Click += OkButton_Click;

		resources.ApplyResources(cancelButton, ProtectedStrings.Get(25354319));
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Name = ProtectedStrings.Get(25354319);
		cancelButton.UseVisualStyleBackColor = true;

		resources.ApplyResources(this, ProtectedStrings.Get(25354493));
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(settingsGroupBox);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = ProtectedStrings.Get(25345398);
		ShowIcon = false;
		ShowInTaskbar = false;
		Shown += CatchUpSettingsForm_Shown;
		settingsGroupBox.ResumeLayout(false);
		settingsGroupBox.PerformLayout();
		mainTableLayoutPanel.ResumeLayout(false);
		mainTableLayoutPanel.PerformLayout();
		dateFromTableLayoutPanel.ResumeLayout(false);
		dateToTableLayoutPanel.ResumeLayout(false);
		ResumeLayout(false);
	}
}
