using System;
using System.Collections.Generic;
using System.Linq;

// The user control

public sealed class ProcessingOptionsPanel :
System.Windows.Forms.UserControl, IOptionsCollection
{
  // Required designer variable

  private System.ComponentModel.IContainer components = null;

  private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
  private System.Windows.Forms.Label descriptionLabel;
  private System.Windows.Forms.ColorDialog colorDialog;
  private System.Windows.Forms.CheckBox logErrorsCheckBox;
  private System.Windows.Forms.Label pauseTitleLabel;
  private System.Windows.Forms.NumericUpDown pauseNumericUpDown;
  private System.Windows.Forms.Label pauseUnitLabel;
  private System.Windows.Forms.CheckBox limitProcessingWindowCheckBox;
  private System.Windows.Forms.FlowLayoutPanel weekdaysFlowLayoutPanel;
  private System.Windows.Forms.CheckBox mondayCheckBox;
  private System.Windows.Forms.CheckBox tuesdayCheckBox;
  private System.Windows.Forms.CheckBox wednesdayCheckBox;
  private System.Windows.Forms.CheckBox thursdayCheckBox;
  private System.Windows.Forms.CheckBox fridayCheckBox;
  private System.Windows.Forms.CheckBox saturdayCheckBox;
  private System.Windows.Forms.CheckBox sundayCheckBox;
  private System.Windows.Forms.FlowLayoutPanel timeWindowFlowLayoutPanel;
  private System.Windows.Forms.Label fromLabel;
  private System.Windows.Forms.DateTimePicker processFromDateTimePicker;
  private System.Windows.Forms.Label toLabel;
  private System.Windows.Forms.DateTimePicker processToDateTimePicker;
  private System.Windows.Forms.NumericUpDown checkIntervalNumericUpDown;
  private System.Windows.Forms.Label checkIntervalUnitLabel;
  private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
  private System.Windows.Forms.Label checkIntervalTitleLabel;
  private System.Windows.Forms.CheckBox notifyOnErrorsCheckBox;
  private System.Windows.Forms.FlowLayoutPanel errorRecipientsFlowLayoutPanel;
  private System.Windows.Forms.Label errorRecipientsLabel;
  private System.Windows.Forms.Label errorRecipientsHintLabel;
  private System.Windows.Forms.TextBox errorRecipientsTextBox;
  private System.Windows.Forms.CheckBox moveFilesCausingErrorsCheckBox;
  private System.Windows.Forms.CheckBox moveFilesWithoutTextCheckBox;
  private System.Windows.Forms.CheckBox moveFilesNotMatchingCheckBox;
  private System.Windows.Forms.TableLayoutPanel filesWithoutTextPathTableLayoutPanel;
  private System.Windows.Forms.TextBox filesWithoutTextPathTextBox;
  private System.Windows.Forms.Button filesWithoutTextBrowseButton;
  private System.Windows.Forms.TableLayoutPanel filesNotMatchingPathTableLayoutPanel;
  private System.Windows.Forms.TextBox filesNotMatchingPathTextBox;
  private System.Windows.Forms.Button filesNotMatchingBrowseButton;
  private System.Windows.Forms.TableLayoutPanel filesCausingErrorsPathTableLayoutPanel;
  private System.Windows.Forms.TextBox filesCausingErrorsPathTextBox;
  private System.Windows.Forms.Button filesCausingErrorsBrowseButton;
  private System.Windows.Forms.TextBox filesWithoutTextRecipientsTextBox;
  private System.Windows.Forms.FlowLayoutPanel filesWithoutTextRecipientsFlowLayoutPanel;
  private System.Windows.Forms.Label filesWithoutTextRecipientsLabel;
  private System.Windows.Forms.Label filesWithoutTextRecipientsHintLabel;
  private System.Windows.Forms.CheckBox sendFilesWithoutTextCheckBox;
  private System.Windows.Forms.CheckBox ignoreFilesWithoutTextCheckBox;
  private System.Windows.Forms.CheckBox blockingWaitingCheckBox;
  private System.Windows.Forms.CheckBox treatMovedFilesAsKnownCheckBox;
  private System.Windows.Forms.TableLayoutPanel checkIntervalTableLayoutPanel;
  private System.Windows.Forms.TableLayoutPanel pauseTableLayoutPanel;
  private System.Windows.Forms.CheckBox activateMLForBarcodeDetectionCheckBox;

  /// Constructor
  public ProcessingOptionsPanel()
  {
    InitializeComponent();
  }

  /// Control to object
  public void Save(PDFShared.Classes._Options.Options options)
  {
    var holder = new OptionsHolder() { Options = options };

    holder.Options.Processing.CheckInterval = (int) checkIntervalNumericUpDown.Value;
    holder.Options.Processing.BlockingWaitingForFileGroupCompletion = blockingWaitingCheckBox.Checked;
    holder.Options.Processing.LogErrors = logErrorsCheckBox.Checked;
    holder.Options.Processing.NotifyOnErrors = notifyOnErrorsCheckBox.Checked;
    holder.Options.Processing.RecipientsOnErrors = errorRecipientsTextBox.Text.Trim();
    holder.Options.Processing.PauseUntilProcessingNextMessage = (int) pauseNumericUpDown.Value;
    holder.Options.Processing.LimitProcessingWindow = limitProcessingWindowCheckBox.Checked;
    holder.Options.Processing.ProcessFrom = processFromDateTimePicker.Value;
    holder.Options.Processing.ProcessTo = processToDateTimePicker.Value;
    holder.Options.Processing.ProcessWeekdays.Clear();
    AddWeekdayIfChecked(mondayCheckBox, DayOfWeek.Monday, ref holder);
    AddWeekdayIfChecked(tuesdayCheckBox, DayOfWeek.Tuesday, ref holder);
    AddWeekdayIfChecked(wednesdayCheckBox, DayOfWeek.Wednesday, ref holder);
    AddWeekdayIfChecked(thursdayCheckBox, DayOfWeek.Thursday, ref holder);
    AddWeekdayIfChecked(fridayCheckBox, DayOfWeek.Friday, ref holder);
    AddWeekdayIfChecked(saturdayCheckBox, DayOfWeek.Saturday, ref holder);
    AddWeekdayIfChecked(sundayCheckBox, DayOfWeek.Sunday, ref holder);
    holder.Options.Processing.MoveFilesCausingErrors = moveFilesCausingErrorsCheckBox.Checked;
    holder.Options.Processing.PathForFilesCausingErrors = filesCausingErrorsPathTextBox.Text;
    holder.Options.Processing.MoveFilesNotMatchingFilterCriteria = moveFilesNotMatchingCheckBox.Checked;
    holder.Options.Processing.PathForFilesNotMatchingFilterCriteria = filesNotMatchingPathTextBox.Text;
    holder.Options.Processing.MoveFilesWithoutText = moveFilesWithoutTextCheckBox.Checked;
    holder.Options.Processing.PathForFilesWithoutText = filesWithoutTextPathTextBox.Text;
    holder.Options.Processing.SendFilesWithoutText = sendFilesWithoutTextCheckBox.Checked;
    holder.Options.Processing.RecipientsOnFilesWithoutText = filesWithoutTextRecipientsTextBox.Text;
    holder.Options.Processing.IgnoreFilesWithoutText = ignoreFilesWithoutTextCheckBox.Checked;
    holder.Options.Processing.TreatMovedFilesAsAlreadyKnown = treatMovedFilesAsKnownCheckBox.Checked;
    holder.Options.Processing.ActivateMLForBarcodeDetection = activateMLForBarcodeDetectionCheckBox.Checked;
  }

  /// Object to control
  public void Add(PDFShared.Classes._Options.Options options)
  {
    checkIntervalNumericUpDown.Value = options.Processing.CheckInterval;
    blockingWaitingCheckBox.Checked = options.Processing.BlockingWaitingForFileGroupCompletion;
    logErrorsCheckBox.Checked = options.Processing.LogErrors;
    notifyOnErrorsCheckBox.Checked = options.Processing.NotifyOnErrors;
    errorRecipientsTextBox.Text = options.Processing.RecipientsOnErrors;
    pauseNumericUpDown.Value = options.Processing.PauseUntilProcessingNextMessage;
    limitProcessingWindowCheckBox.Checked = options.Processing.LimitProcessingWindow;
    processFromDateTimePicker.Value = options.Processing.ProcessFrom;
    processToDateTimePicker.Value = options.Processing.ProcessTo;

    var weekdays = !options.Processing.ProcessWeekdays.Any() ?
    new HashSet<DayOfWeek> { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday } :
    options.Processing.ProcessWeekdays;
    var weekdaysHolder = new WeekdaysHolder() { Weekdays = weekdays };
    SetCheckedFromWeekdays(mondayCheckBox, DayOfWeek.Monday, ref weekdaysHolder);
    SetCheckedFromWeekdays(tuesdayCheckBox, DayOfWeek.Tuesday, ref weekdaysHolder);
    SetCheckedFromWeekdays(wednesdayCheckBox, DayOfWeek.Wednesday, ref weekdaysHolder);
    SetCheckedFromWeekdays(thursdayCheckBox, DayOfWeek.Thursday, ref weekdaysHolder);
    SetCheckedFromWeekdays(fridayCheckBox, DayOfWeek.Friday, ref weekdaysHolder);
    SetCheckedFromWeekdays(saturdayCheckBox, DayOfWeek.Saturday, ref weekdaysHolder);
    SetCheckedFromWeekdays(sundayCheckBox, DayOfWeek.Sunday, ref weekdaysHolder);
    moveFilesCausingErrorsCheckBox.Checked = options.Processing.MoveFilesCausingErrors;
    filesCausingErrorsPathTextBox.Text = options.Processing.PathForFilesCausingErrors;
    moveFilesNotMatchingCheckBox.Checked = options.Processing.MoveFilesNotMatchingFilterCriteria;
    filesNotMatchingPathTextBox.Text = options.Processing.PathForFilesNotMatchingFilterCriteria;
    moveFilesWithoutTextCheckBox.Checked = options.Processing.MoveFilesWithoutText;
    filesWithoutTextPathTextBox.Text = options.Processing.PathForFilesWithoutText;
    sendFilesWithoutTextCheckBox.Checked = options.Processing.SendFilesWithoutText;
    filesWithoutTextRecipientsTextBox.Text = options.Processing.RecipientsOnFilesWithoutText;
    ignoreFilesWithoutTextCheckBox.Checked = options.Processing.IgnoreFilesWithoutText;
    treatMovedFilesAsKnownCheckBox.Checked = options.Processing.TreatMovedFilesAsAlreadyKnown;
    activateMLForBarcodeDetectionCheckBox.Checked = options.Processing.ActivateMLForBarcodeDetection;
    UpdateEnabledStates();
  }

  /// Control pre check
  public bool Validate()
  {
    return true;
  }

  private void UpdateEnabledStates()
  {
    weekdaysFlowLayoutPanel.Enabled =
    timeWindowFlowLayoutPanel.Enabled = limitProcessingWindowCheckBox.Checked;

    errorRecipientsFlowLayoutPanel.Enabled =
    errorRecipientsTextBox.Enabled = notifyOnErrorsCheckBox.Checked;

    filesCausingErrorsPathTableLayoutPanel.Enabled = moveFilesCausingErrorsCheckBox.Checked;
    filesNotMatchingPathTableLayoutPanel.Enabled = moveFilesNotMatchingCheckBox.Checked;

    filesWithoutTextPathTableLayoutPanel.Enabled = moveFilesWithoutTextCheckBox.Checked;
    filesWithoutTextRecipientsFlowLayoutPanel.Enabled =
    filesWithoutTextRecipientsTextBox.Enabled = sendFilesWithoutTextCheckBox.Checked;
  }

  private void LimitProcessingWindowCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    UpdateEnabledStates();
  }

  private void NotifyOnErrorsCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    UpdateEnabledStates();
  }

  private void MoveFilesCausingErrorsCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    UpdateEnabledStates();
  }

  private void MoveFilesNotMatchingCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    UpdateEnabledStates();
  }

  private void MoveFilesWithoutTextCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    UpdateEnabledStates();
  }

  private void SendFilesWithoutTextCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    UpdateEnabledStates();
  }

  private void FilesCausingErrorsBrowseButton_Click(object sender, EventArgs e)
  {
    folderBrowserDialog.SelectedPath = filesCausingErrorsPathTextBox.Text;

    if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
    {
      filesCausingErrorsPathTextBox.Text = folderBrowserDialog.SelectedPath;
    }
  }

  private void FilesNotMatchingBrowseButton_Click(object sender, EventArgs e)
  {
    folderBrowserDialog.SelectedPath = filesNotMatchingPathTextBox.Text;

    if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
    {
      filesNotMatchingPathTextBox.Text = folderBrowserDialog.SelectedPath;
    }
  }

  private void FilesWithoutTextBrowseButton_Click(object sender, EventArgs e)
  {
    folderBrowserDialog.SelectedPath = filesWithoutTextPathTextBox.Text;

    if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
    {
      filesWithoutTextPathTextBox.Text = folderBrowserDialog.SelectedPath;
    }
  }

  // Clean up any resources being used

  protected override void Dispose(bool Dispose2)
  {
    if (Dispose2 && (components != null))
      components.Dispose();

    base.Dispose(Dispose2);
  }

  #region Component Designer generated code

  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.

  private void InitializeComponent()
  {
    var resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessingOptionsPanel));
    mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
    activateMLForBarcodeDetectionCheckBox = new System.Windows.Forms.CheckBox();
    filesWithoutTextRecipientsTextBox = new System.Windows.Forms.TextBox();
    filesWithoutTextRecipientsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
    filesWithoutTextRecipientsLabel = new System.Windows.Forms.Label();
    filesWithoutTextRecipientsHintLabel = new System.Windows.Forms.Label();
    sendFilesWithoutTextCheckBox = new System.Windows.Forms.CheckBox();
    filesWithoutTextPathTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
    filesWithoutTextPathTextBox = new System.Windows.Forms.TextBox();
    filesWithoutTextBrowseButton = new System.Windows.Forms.Button();
    filesNotMatchingPathTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
    filesNotMatchingPathTextBox = new System.Windows.Forms.TextBox();
    filesNotMatchingBrowseButton = new System.Windows.Forms.Button();
    filesCausingErrorsPathTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
    filesCausingErrorsPathTextBox = new System.Windows.Forms.TextBox();
    filesCausingErrorsBrowseButton = new System.Windows.Forms.Button();
    notifyOnErrorsCheckBox = new System.Windows.Forms.CheckBox();
    pauseTitleLabel = new System.Windows.Forms.Label();
    limitProcessingWindowCheckBox = new System.Windows.Forms.CheckBox();
    weekdaysFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
    mondayCheckBox = new System.Windows.Forms.CheckBox();
    tuesdayCheckBox = new System.Windows.Forms.CheckBox();
    wednesdayCheckBox = new System.Windows.Forms.CheckBox();
    thursdayCheckBox = new System.Windows.Forms.CheckBox();
    fridayCheckBox = new System.Windows.Forms.CheckBox();
    saturdayCheckBox = new System.Windows.Forms.CheckBox();
    sundayCheckBox = new System.Windows.Forms.CheckBox();
    timeWindowFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
    fromLabel = new System.Windows.Forms.Label();
    processFromDateTimePicker = new System.Windows.Forms.DateTimePicker();
    toLabel = new System.Windows.Forms.Label();
    processToDateTimePicker = new System.Windows.Forms.DateTimePicker();
    checkIntervalTitleLabel = new System.Windows.Forms.Label();
    logErrorsCheckBox = new System.Windows.Forms.CheckBox();
    errorRecipientsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
    errorRecipientsLabel = new System.Windows.Forms.Label();
    errorRecipientsHintLabel = new System.Windows.Forms.Label();
    errorRecipientsTextBox = new System.Windows.Forms.TextBox();
    moveFilesCausingErrorsCheckBox = new System.Windows.Forms.CheckBox();
    moveFilesWithoutTextCheckBox = new System.Windows.Forms.CheckBox();
    moveFilesNotMatchingCheckBox = new System.Windows.Forms.CheckBox();
    ignoreFilesWithoutTextCheckBox = new System.Windows.Forms.CheckBox();
    blockingWaitingCheckBox = new System.Windows.Forms.CheckBox();
    treatMovedFilesAsKnownCheckBox = new System.Windows.Forms.CheckBox();
    checkIntervalTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
    checkIntervalUnitLabel = new System.Windows.Forms.Label();
    checkIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
    pauseTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
    pauseUnitLabel = new System.Windows.Forms.Label();
    pauseNumericUpDown = new System.Windows.Forms.NumericUpDown();
    descriptionLabel = new System.Windows.Forms.Label();
    colorDialog = new System.Windows.Forms.ColorDialog();
    folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
    mainTableLayoutPanel.SuspendLayout();
    filesWithoutTextRecipientsFlowLayoutPanel.SuspendLayout();
    filesWithoutTextPathTableLayoutPanel.SuspendLayout();
    filesNotMatchingPathTableLayoutPanel.SuspendLayout();
    filesCausingErrorsPathTableLayoutPanel.SuspendLayout();
    weekdaysFlowLayoutPanel.SuspendLayout();
    timeWindowFlowLayoutPanel.SuspendLayout();
    errorRecipientsFlowLayoutPanel.SuspendLayout();
    checkIntervalTableLayoutPanel.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(checkIntervalNumericUpDown)).BeginInit();
    pauseTableLayoutPanel.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(pauseNumericUpDown)).BeginInit();
    SuspendLayout();
    //
    // mainTableLayoutPanel
    //
    resources.ApplyResources(mainTableLayoutPanel, ResourceStrings2.Lookup(-734791046));
    mainTableLayoutPanel.Controls.Add(activateMLForBarcodeDetectionCheckBox, 0, 23);
    mainTableLayoutPanel.Controls.Add(filesWithoutTextRecipientsTextBox, 0, 18);
    mainTableLayoutPanel.Controls.Add(filesWithoutTextRecipientsFlowLayoutPanel, 0, 17);
    mainTableLayoutPanel.Controls.Add(sendFilesWithoutTextCheckBox, 0, 16);
    mainTableLayoutPanel.Controls.Add(filesWithoutTextPathTableLayoutPanel, 0, 15);
    mainTableLayoutPanel.Controls.Add(filesNotMatchingPathTableLayoutPanel, 0, 13);
    mainTableLayoutPanel.Controls.Add(filesCausingErrorsPathTableLayoutPanel, 0, 11);
    mainTableLayoutPanel.Controls.Add(notifyOnErrorsCheckBox, 0, 7);
    mainTableLayoutPanel.Controls.Add(pauseTitleLabel, 0, 2);
    mainTableLayoutPanel.Controls.Add(limitProcessingWindowCheckBox, 0, 20);
    mainTableLayoutPanel.Controls.Add(weekdaysFlowLayoutPanel, 0, 21);
    mainTableLayoutPanel.Controls.Add(timeWindowFlowLayoutPanel, 0, 22);
    mainTableLayoutPanel.Controls.Add(checkIntervalTitleLabel, 0, 0);
    mainTableLayoutPanel.Controls.Add(logErrorsCheckBox, 0, 6);
    mainTableLayoutPanel.Controls.Add(errorRecipientsFlowLayoutPanel, 0, 8);
    mainTableLayoutPanel.Controls.Add(errorRecipientsTextBox, 0, 9);
    mainTableLayoutPanel.Controls.Add(moveFilesCausingErrorsCheckBox, 0, 10);
    mainTableLayoutPanel.Controls.Add(moveFilesWithoutTextCheckBox, 0, 14);
    mainTableLayoutPanel.Controls.Add(moveFilesNotMatchingCheckBox, 0, 12);
    mainTableLayoutPanel.Controls.Add(ignoreFilesWithoutTextCheckBox, 0, 19);
    mainTableLayoutPanel.Controls.Add(blockingWaitingCheckBox, 0, 4);
    mainTableLayoutPanel.Controls.Add(treatMovedFilesAsKnownCheckBox, 0, 5);
    mainTableLayoutPanel.Controls.Add(checkIntervalTableLayoutPanel, 0, 1);
    mainTableLayoutPanel.Controls.Add(pauseTableLayoutPanel, 0, 3);
    mainTableLayoutPanel.Name = ResourceStrings2.Lookup(-734791046);
    //
    // activateMLForBarcodeDetectionCheckBox
    //
    resources.ApplyResources(activateMLForBarcodeDetectionCheckBox, ResourceStrings2.Lookup(-734807641));
    activateMLForBarcodeDetectionCheckBox.Name = ResourceStrings2.Lookup(-734807641);
    activateMLForBarcodeDetectionCheckBox.UseVisualStyleBackColor = true;
    //
    // filesWithoutTextRecipientsTextBox
    //
    resources.ApplyResources(filesWithoutTextRecipientsTextBox, ResourceStrings2.Lookup(-734807732));
    filesWithoutTextRecipientsTextBox.Name = ResourceStrings2.Lookup(-734807732);
    //
    // filesWithoutTextRecipientsFlowLayoutPanel
    //
    resources.ApplyResources(filesWithoutTextRecipientsFlowLayoutPanel, ResourceStrings2.Lookup(-734807701));
    filesWithoutTextRecipientsFlowLayoutPanel.Controls.Add(filesWithoutTextRecipientsLabel);
    filesWithoutTextRecipientsFlowLayoutPanel.Controls.Add(filesWithoutTextRecipientsHintLabel);
    filesWithoutTextRecipientsFlowLayoutPanel.Name = ResourceStrings2.Lookup(-734807701);
    //
    // filesWithoutTextRecipientsLabel
    //
    resources.ApplyResources(filesWithoutTextRecipientsLabel, ResourceStrings2.Lookup(-734792517));
    filesWithoutTextRecipientsLabel.Name = ResourceStrings2.Lookup(-734792517);
    //
    // filesWithoutTextRecipientsHintLabel
    //
    resources.ApplyResources(filesWithoutTextRecipientsHintLabel, ResourceStrings2.Lookup(-734807792));
    filesWithoutTextRecipientsHintLabel.ForeColor = System.Drawing.Color.Gray;
    filesWithoutTextRecipientsHintLabel.Name = ResourceStrings2.Lookup(-734807792);
    //
    // sendFilesWithoutTextCheckBox
    //
    resources.ApplyResources(sendFilesWithoutTextCheckBox, ResourceStrings2.Lookup(-734807770));
    sendFilesWithoutTextCheckBox.Name = ResourceStrings2.Lookup(-734807770);
    sendFilesWithoutTextCheckBox.UseVisualStyleBackColor = true;
    sendFilesWithoutTextCheckBox.CheckedChanged += SendFilesWithoutTextCheckBox_CheckedChanged;
    //
    // filesWithoutTextPathTableLayoutPanel
    //
    resources.ApplyResources(filesWithoutTextPathTableLayoutPanel, ResourceStrings2.Lookup(-734807356));
    filesWithoutTextPathTableLayoutPanel.Controls.Add(filesWithoutTextPathTextBox, 0, 0);
    filesWithoutTextPathTableLayoutPanel.Controls.Add(filesWithoutTextBrowseButton, 1, 0);
    filesWithoutTextPathTableLayoutPanel.Name = ResourceStrings2.Lookup(-734807356);
    //
    // filesWithoutTextPathTextBox
    //
    resources.ApplyResources(filesWithoutTextPathTextBox, ResourceStrings2.Lookup(-734807323));
    filesWithoutTextPathTextBox.Name = ResourceStrings2.Lookup(-734807323);
    //
    // filesWithoutTextBrowseButton
    //
    resources.ApplyResources(filesWithoutTextBrowseButton, ResourceStrings2.Lookup(-734807419));
    filesWithoutTextBrowseButton.Name = ResourceStrings2.Lookup(-734807419);
    filesWithoutTextBrowseButton.UseVisualStyleBackColor = true;
    filesWithoutTextBrowseButton.Click += FilesWithoutTextBrowseButton_Click;
    //
    // filesNotMatchingPathTableLayoutPanel
    //
    resources.ApplyResources(filesNotMatchingPathTableLayoutPanel, ResourceStrings2.Lookup(-734807390));
    filesNotMatchingPathTableLayoutPanel.Controls.Add(filesNotMatchingPathTextBox, 0, 0);
    filesNotMatchingPathTableLayoutPanel.Controls.Add(filesNotMatchingBrowseButton, 1, 0);
    filesNotMatchingPathTableLayoutPanel.Name = ResourceStrings2.Lookup(-734807390);
    //
    // filesNotMatchingPathTextBox
    //
    resources.ApplyResources(filesNotMatchingPathTextBox, ResourceStrings2.Lookup(-734807471));
    filesNotMatchingPathTextBox.Name = ResourceStrings2.Lookup(-734807471);
    //
    // filesNotMatchingBrowseButton
    //
    resources.ApplyResources(filesNotMatchingBrowseButton, ResourceStrings2.Lookup(-734807549));
    filesNotMatchingBrowseButton.Name = ResourceStrings2.Lookup(-734807549);
    filesNotMatchingBrowseButton.UseVisualStyleBackColor = true;
    filesNotMatchingBrowseButton.Click += FilesNotMatchingBrowseButton_Click;
    //
    // filesCausingErrorsPathTableLayoutPanel
    //
    resources.ApplyResources(filesCausingErrorsPathTableLayoutPanel, ResourceStrings2.Lookup(-734807494));
    filesCausingErrorsPathTableLayoutPanel.Controls.Add(filesCausingErrorsPathTextBox, 0, 0);
    filesCausingErrorsPathTableLayoutPanel.Controls.Add(filesCausingErrorsBrowseButton, 1, 0);
    filesCausingErrorsPathTableLayoutPanel.Name = ResourceStrings2.Lookup(-734807494);
    //
    // filesCausingErrorsPathTextBox
    //
    resources.ApplyResources(filesCausingErrorsPathTextBox, ResourceStrings2.Lookup(-734807067));
    filesCausingErrorsPathTextBox.Name = ResourceStrings2.Lookup(-734807067);
    //
    // filesCausingErrorsBrowseButton
    //
    resources.ApplyResources(filesCausingErrorsBrowseButton, ResourceStrings2.Lookup(-734807161));
    filesCausingErrorsBrowseButton.Name = ResourceStrings2.Lookup(-734807161);
    filesCausingErrorsBrowseButton.UseVisualStyleBackColor = true;
    filesCausingErrorsBrowseButton.Click += FilesCausingErrorsBrowseButton_Click;
    //
    // notifyOnErrorsCheckBox
    //
    resources.ApplyResources(notifyOnErrorsCheckBox, ResourceStrings2.Lookup(-734807122));
    notifyOnErrorsCheckBox.Name = ResourceStrings2.Lookup(-734807122);
    notifyOnErrorsCheckBox.UseVisualStyleBackColor = true;
    notifyOnErrorsCheckBox.CheckedChanged += NotifyOnErrorsCheckBox_CheckedChanged;
    //
    // pauseTitleLabel
    //
    resources.ApplyResources(pauseTitleLabel, ResourceStrings2.Lookup(-734791299));
    pauseTitleLabel.Name = ResourceStrings2.Lookup(-734791299);
    //
    // limitProcessingWindowCheckBox
    //
    resources.ApplyResources(limitProcessingWindowCheckBox, ResourceStrings2.Lookup(-734807226));
    limitProcessingWindowCheckBox.Name = ResourceStrings2.Lookup(-734807226);
    limitProcessingWindowCheckBox.UseVisualStyleBackColor = true;
    limitProcessingWindowCheckBox.CheckedChanged += LimitProcessingWindowCheckBox_CheckedChanged;
    //
    // weekdaysFlowLayoutPanel
    //
    resources.ApplyResources(weekdaysFlowLayoutPanel, ResourceStrings2.Lookup(-734807193));
    weekdaysFlowLayoutPanel.Controls.Add(mondayCheckBox);
    weekdaysFlowLayoutPanel.Controls.Add(tuesdayCheckBox);
    weekdaysFlowLayoutPanel.Controls.Add(wednesdayCheckBox);
    weekdaysFlowLayoutPanel.Controls.Add(thursdayCheckBox);
    weekdaysFlowLayoutPanel.Controls.Add(fridayCheckBox);
    weekdaysFlowLayoutPanel.Controls.Add(saturdayCheckBox);
    weekdaysFlowLayoutPanel.Controls.Add(sundayCheckBox);
    weekdaysFlowLayoutPanel.Name = ResourceStrings2.Lookup(-734807193);
    //
    // mondayCheckBox
    //
    resources.ApplyResources(mondayCheckBox, ResourceStrings2.Lookup(-734807184));
    mondayCheckBox.Name = ResourceStrings2.Lookup(-734807184);
    mondayCheckBox.UseVisualStyleBackColor = true;
    //
    // tuesdayCheckBox
    //
    resources.ApplyResources(tuesdayCheckBox, ResourceStrings2.Lookup(-734807296));
    tuesdayCheckBox.Name = ResourceStrings2.Lookup(-734807296);
    tuesdayCheckBox.UseVisualStyleBackColor = true;
    //
    // wednesdayCheckBox
    //
    resources.ApplyResources(wednesdayCheckBox, ResourceStrings2.Lookup(-734807277));
    wednesdayCheckBox.Name = ResourceStrings2.Lookup(-734807277);
    wednesdayCheckBox.UseVisualStyleBackColor = true;
    //
    // thursdayCheckBox
    //
    resources.ApplyResources(thursdayCheckBox, ResourceStrings2.Lookup(-734807252));
    thursdayCheckBox.Name = ResourceStrings2.Lookup(-734807252);
    thursdayCheckBox.UseVisualStyleBackColor = true;
    //
    // fridayCheckBox
    //
    resources.ApplyResources(fridayCheckBox, ResourceStrings2.Lookup(-734807234));
    fridayCheckBox.Name = ResourceStrings2.Lookup(-734807234);
    fridayCheckBox.UseVisualStyleBackColor = true;
    //
    // saturdayCheckBox
    //
    resources.ApplyResources(saturdayCheckBox, ResourceStrings2.Lookup(-734808882));
    saturdayCheckBox.Name = ResourceStrings2.Lookup(-734808882);
    saturdayCheckBox.UseVisualStyleBackColor = true;
    //
    // sundayCheckBox
    //
    resources.ApplyResources(sundayCheckBox, ResourceStrings2.Lookup(-734808872));
    sundayCheckBox.Name = ResourceStrings2.Lookup(-734808872);
    sundayCheckBox.UseVisualStyleBackColor = true;
    //
    // timeWindowFlowLayoutPanel
    //
    resources.ApplyResources(timeWindowFlowLayoutPanel, ResourceStrings2.Lookup(-734808856));
    timeWindowFlowLayoutPanel.Controls.Add(fromLabel);
    timeWindowFlowLayoutPanel.Controls.Add(processFromDateTimePicker);
    timeWindowFlowLayoutPanel.Controls.Add(toLabel);
    timeWindowFlowLayoutPanel.Controls.Add(processToDateTimePicker);
    timeWindowFlowLayoutPanel.Name = ResourceStrings2.Lookup(-734808856);
    //
    // fromLabel
    //
    resources.ApplyResources(fromLabel, ResourceStrings2.Lookup(-734805180));
    fromLabel.Name = ResourceStrings2.Lookup(-734805180);
    //
    // processFromDateTimePicker
    //
    processFromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
    resources.ApplyResources(processFromDateTimePicker, ResourceStrings2.Lookup(-734804204));
    processFromDateTimePicker.Name = ResourceStrings2.Lookup(-734804204);
    processFromDateTimePicker.ShowUpDown = true;
    //
    // toLabel
    //
    resources.ApplyResources(toLabel, ResourceStrings2.Lookup(-734808837));
    toLabel.Name = ResourceStrings2.Lookup(-734808837);
    //
    // processToDateTimePicker
    //
    processToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
    resources.ApplyResources(processToDateTimePicker, ResourceStrings2.Lookup(-734804182));
    processToDateTimePicker.Name = ResourceStrings2.Lookup(-734804182);
    processToDateTimePicker.ShowUpDown = true;
    //
    // checkIntervalTitleLabel
    //
    resources.ApplyResources(checkIntervalTitleLabel, ResourceStrings2.Lookup(-734791424));
    checkIntervalTitleLabel.Name = ResourceStrings2.Lookup(-734791424);
    //
    // logErrorsCheckBox
    //
    resources.ApplyResources(logErrorsCheckBox, ResourceStrings2.Lookup(-734808946));
    logErrorsCheckBox.Name = ResourceStrings2.Lookup(-734808946);
    logErrorsCheckBox.UseVisualStyleBackColor = true;
    //
    // errorRecipientsFlowLayoutPanel
    //
    resources.ApplyResources(errorRecipientsFlowLayoutPanel, ResourceStrings2.Lookup(-734808933));
    errorRecipientsFlowLayoutPanel.Controls.Add(errorRecipientsLabel);
    errorRecipientsFlowLayoutPanel.Controls.Add(errorRecipientsHintLabel);
    errorRecipientsFlowLayoutPanel.Name = ResourceStrings2.Lookup(-734808933);
    //
    // errorRecipientsLabel
    //
    resources.ApplyResources(errorRecipientsLabel, ResourceStrings2.Lookup(-734791335));
    errorRecipientsLabel.Name = ResourceStrings2.Lookup(-734791335);
    //
    // errorRecipientsHintLabel
    //
    resources.ApplyResources(errorRecipientsHintLabel, ResourceStrings2.Lookup(-734790903));
    errorRecipientsHintLabel.ForeColor = System.Drawing.Color.Gray;
    errorRecipientsHintLabel.Name = ResourceStrings2.Lookup(-734790903);
    //
    // errorRecipientsTextBox
    //
    resources.ApplyResources(errorRecipientsTextBox, ResourceStrings2.Lookup(-734808898));
    errorRecipientsTextBox.Name = ResourceStrings2.Lookup(-734808898);
    //
    // moveFilesCausingErrorsCheckBox
    //
    resources.ApplyResources(moveFilesCausingErrorsCheckBox, ResourceStrings2.Lookup(-734809005));
    moveFilesCausingErrorsCheckBox.Name = ResourceStrings2.Lookup(-734809005);
    moveFilesCausingErrorsCheckBox.UseVisualStyleBackColor = true;
    moveFilesCausingErrorsCheckBox.CheckedChanged += MoveFilesCausingErrorsCheckBox_CheckedChanged;
    //
    // moveFilesWithoutTextCheckBox
    //
    resources.ApplyResources(moveFilesWithoutTextCheckBox, ResourceStrings2.Lookup(-734808973));
    moveFilesWithoutTextCheckBox.Name = ResourceStrings2.Lookup(-734808973);
    moveFilesWithoutTextCheckBox.UseVisualStyleBackColor = true;
    moveFilesWithoutTextCheckBox.CheckedChanged += MoveFilesWithoutTextCheckBox_CheckedChanged;
    //
    // moveFilesNotMatchingCheckBox
    //
    resources.ApplyResources(moveFilesNotMatchingCheckBox, ResourceStrings2.Lookup(-734809071));
    moveFilesNotMatchingCheckBox.Name = ResourceStrings2.Lookup(-734809071);
    moveFilesNotMatchingCheckBox.UseVisualStyleBackColor = true;
    moveFilesNotMatchingCheckBox.CheckedChanged += MoveFilesNotMatchingCheckBox_CheckedChanged;
    //
    // ignoreFilesWithoutTextCheckBox
    //
    resources.ApplyResources(ignoreFilesWithoutTextCheckBox, ResourceStrings2.Lookup(-734808635));
    ignoreFilesWithoutTextCheckBox.Name = ResourceStrings2.Lookup(-734808635);
    ignoreFilesWithoutTextCheckBox.UseVisualStyleBackColor = true;
    //
    // blockingWaitingCheckBox
    //
    resources.ApplyResources(blockingWaitingCheckBox, ResourceStrings2.Lookup(-734808603));
    blockingWaitingCheckBox.Name = ResourceStrings2.Lookup(-734808603);
    blockingWaitingCheckBox.UseVisualStyleBackColor = true;
    //
    // treatMovedFilesAsKnownCheckBox
    //
    resources.ApplyResources(treatMovedFilesAsKnownCheckBox, ResourceStrings2.Lookup(-734808694));
    treatMovedFilesAsKnownCheckBox.Name = ResourceStrings2.Lookup(-734808694);
    treatMovedFilesAsKnownCheckBox.UseVisualStyleBackColor = true;
    //
    // checkIntervalTableLayoutPanel
    //
    resources.ApplyResources(checkIntervalTableLayoutPanel, ResourceStrings2.Lookup(-734808653));
    checkIntervalTableLayoutPanel.Controls.Add(checkIntervalUnitLabel, 1, 0);
    checkIntervalTableLayoutPanel.Controls.Add(checkIntervalNumericUpDown, 0, 0);
    checkIntervalTableLayoutPanel.Name = ResourceStrings2.Lookup(-734808653);
    //
    // checkIntervalUnitLabel
    //
    resources.ApplyResources(checkIntervalUnitLabel, ResourceStrings2.Lookup(-734791388));
    checkIntervalUnitLabel.Name = ResourceStrings2.Lookup(-734791388);
    //
    // checkIntervalNumericUpDown
    //
    resources.ApplyResources(checkIntervalNumericUpDown, ResourceStrings2.Lookup(-734808757));
    checkIntervalNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
    checkIntervalNumericUpDown.Name = ResourceStrings2.Lookup(-734808757);
    checkIntervalNumericUpDown.Value = new decimal(new int[] { 30, 0, 0, 0 });
    //
    // pauseTableLayoutPanel
    //
    resources.ApplyResources(pauseTableLayoutPanel, ResourceStrings2.Lookup(-734808735));
    pauseTableLayoutPanel.Controls.Add(pauseUnitLabel, 1, 0);
    pauseTableLayoutPanel.Controls.Add(pauseNumericUpDown, 0, 0);
    pauseTableLayoutPanel.Name = ResourceStrings2.Lookup(-734808735);
    //
    // pauseUnitLabel
    //
    resources.ApplyResources(pauseUnitLabel, ResourceStrings2.Lookup(-734805088));
    pauseUnitLabel.Name = ResourceStrings2.Lookup(-734805088);
    //
    // pauseNumericUpDown
    //
    resources.ApplyResources(pauseNumericUpDown, ResourceStrings2.Lookup(-734808706));
    pauseNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
    pauseNumericUpDown.Name = ResourceStrings2.Lookup(-734808706);
    pauseNumericUpDown.Value = new decimal(new int[] { 30, 0, 0, 0 });
    //
    // descriptionLabel
    //
    resources.ApplyResources(descriptionLabel, ResourceStrings2.Lookup(-734805578));
    descriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (240)))), ((int) (((byte) (240)))), ((int) (((byte) (240)))));
    descriptionLabel.ForeColor = System.Drawing.Color.DimGray;
    descriptionLabel.Name = ResourceStrings2.Lookup(-734805578);
    //
    // ProcessingOptionsPanel
    //
    resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    BackColor = System.Drawing.SystemColors.Window;
    Controls.Add(mainTableLayoutPanel);
    Controls.Add(descriptionLabel);
    Name = ResourceStrings2.Lookup(-734808794);
    mainTableLayoutPanel.ResumeLayout(false);
    mainTableLayoutPanel.PerformLayout();
    filesWithoutTextRecipientsFlowLayoutPanel.ResumeLayout(false);
    filesWithoutTextRecipientsFlowLayoutPanel.PerformLayout();
    filesWithoutTextPathTableLayoutPanel.ResumeLayout(false);
    filesWithoutTextPathTableLayoutPanel.PerformLayout();
    filesNotMatchingPathTableLayoutPanel.ResumeLayout(false);
    filesNotMatchingPathTableLayoutPanel.PerformLayout();
    filesCausingErrorsPathTableLayoutPanel.ResumeLayout(false);
    filesCausingErrorsPathTableLayoutPanel.PerformLayout();
    weekdaysFlowLayoutPanel.ResumeLayout(false);
    weekdaysFlowLayoutPanel.PerformLayout();
    timeWindowFlowLayoutPanel.ResumeLayout(false);
    timeWindowFlowLayoutPanel.PerformLayout();
    errorRecipientsFlowLayoutPanel.ResumeLayout(false);
    errorRecipientsFlowLayoutPanel.PerformLayout();
    checkIntervalTableLayoutPanel.ResumeLayout(false);
    checkIntervalTableLayoutPanel.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(checkIntervalNumericUpDown)).EndInit();
    pauseTableLayoutPanel.ResumeLayout(false);
    pauseTableLayoutPanel.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(pauseNumericUpDown)).EndInit();
    ResumeLayout(false);
  }

  #endregion

  private static void AddWeekdayIfChecked(System.Windows.Forms.CheckBox checkBox, DayOfWeek day, ref OptionsHolder holder)
  {
    if (checkBox.Checked)
      holder.Options.Processing.ProcessWeekdays.Add(day);
  }

  private static void SetCheckedFromWeekdays(System.Windows.Forms.CheckBox checkBox, DayOfWeek day, ref WeekdaysHolder holder)
  {
    checkBox.Checked = holder.Weekdays.Contains(day);
  }

  private struct OptionsHolder
  {
    public PDFShared.Classes._Options.Options Options;
  }

  private struct WeekdaysHolder
  {
    public HashSet<DayOfWeek> Weekdays;
  }
}
