public sealed partial class ProcessingOptionsPanel : System.Windows.Forms.UserControl
{
    bool loaded;
    System.Windows.Forms.CheckBox? checkBoxAllowEmptyInputResultForQueries;
    System.Windows.Forms.Label labelControlNotifyOnNoMatch;
    System.Windows.Forms.CheckBox checkBoxNotifyOnNoMatch;
    System.Windows.Forms.Label labelControlRecipientsOnNoMatch;
    System.Windows.Forms.TextBox textBoxRecipientsOnNoMatch;
    System.Windows.Forms.Label labelControlHeaderProfileInactivity;
    System.Windows.Forms.NumericUpDown numericUpDownProfileInactivityDays;
    System.Windows.Forms.CheckBox checkBoxHighlightInactiveProfiles;
    System.Windows.Forms.CheckBox checkBoxNoticeOnProfileInactivity;
    System.Windows.Forms.Label labelControlRecipientsOnProfileInactivity;
    System.Windows.Forms.TextBox textBoxRecipientsOnProfileInactivity;
    System.ComponentModel.IContainer? components = null;
    System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    System.Windows.Forms.Label labelControlHeaderDuplicates;
    System.Windows.Forms.ColorDialog colorDialog;
    System.Windows.Forms.CheckBox checkBoxLogErrors;
    System.Windows.Forms.Label labelControlBlockCurrentFileGroup;
    System.Windows.Forms.NumericUpDown numericUpDownPauseFileProcessing;
    System.Windows.Forms.Label labelControlSecondsAfterProcessingAFile;
    System.Windows.Forms.CheckBox checkBoxLimitProcessingWindow;
    System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDaysOfWeek;
    System.Windows.Forms.CheckBox checkBoxMonday;
    System.Windows.Forms.CheckBox checkBoxTuesday;
    System.Windows.Forms.CheckBox checkBoxWednesday;
    System.Windows.Forms.CheckBox checkBoxThursday;
    System.Windows.Forms.CheckBox checkBoxFriday;
    System.Windows.Forms.CheckBox checkBoxSaturday;
    System.Windows.Forms.CheckBox checkBoxSunday;
    System.Windows.Forms.FlowLayoutPanel flowLayoutPanelProcessingWindow;
    System.Windows.Forms.Label labelControlHeaderProcessingWindow;
    System.Windows.Forms.DateTimePicker dateTimePickerStart;
    System.Windows.Forms.Label labelStart;
    System.Windows.Forms.DateTimePicker dateTimePickerEnd;
    System.Windows.Forms.NumericUpDown numericUpDownCheckInterval;
    System.Windows.Forms.Label labelControlCheckInterval;
    System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    System.Windows.Forms.Label labelControlHeaderQueries;
    System.Windows.Forms.CheckBox checkBoxNotifyOnErrors;
    System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRecipientsOnErrors;
    System.Windows.Forms.Label labelControlRecipientsOnErrors;
    System.Windows.Forms.Label labelNoteSemicolonSeparatedAddressList;
    System.Windows.Forms.TextBox textBoxRecipientsOnErrors;
    System.Windows.Forms.CheckBox checkBoxMoveFilesCausingErrors;
    System.Windows.Forms.CheckBox checkBoxMoveFilesWithoutText;
    System.Windows.Forms.CheckBox checkBoxMoveFilesNotMatchingFilterCriteria;
    System.Windows.Forms.TableLayoutPanel tableLayoutPanelPathForFilesWithoutText;
    System.Windows.Forms.TextBox textBoxPathForFilesWithoutText;
    System.Windows.Forms.Button buttonBrowsePathForFilesWithoutText;
    System.Windows.Forms.TableLayoutPanel tableLayoutPanelPathForFilesNotMatchingFilterCriteria;
    System.Windows.Forms.TextBox textBoxPathForFilesNotMatchingFilterCriteria;
    System.Windows.Forms.Button buttonBrowsePathForFilesNotMatchingFilterCriteria;
    System.Windows.Forms.TableLayoutPanel tableLayoutPanelPathForFilesCausingErrors;
    System.Windows.Forms.TextBox textBoxPathForFilesCausingErrors;
    System.Windows.Forms.Button buttonBrowsePathForFilesCausingErrors;
    System.Windows.Forms.TextBox textBoxRecipientsOnFilesWithoutText;
    System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRecipientsOnFilesWithoutText;
    System.Windows.Forms.Label labelControlRecipientsOnFilesWithoutText;
    System.Windows.Forms.Label labelNoteRecipientsOnFilesWithoutText;
    System.Windows.Forms.CheckBox checkBoxSendFilesWithoutText;
    System.Windows.Forms.CheckBox checkBoxIgnoreFilesWithoutText;
    System.Windows.Forms.CheckBox checkBoxBlockCurrentFileGroup;
    System.Windows.Forms.TableLayoutPanel tableLayoutPanelCheckInterval;
    System.Windows.Forms.TableLayoutPanel tableLayoutPanelPauseFileProcessing;
    System.Windows.Forms.CheckBox checkBoxActivateMLForBarcodeDetection;
    System.Windows.Forms.CheckBox checkBoxEnableFileHashTracking;
    System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFileHashRetentionDays;
    System.Windows.Forms.Label labelFileHashRetentionDays;
    System.Windows.Forms.NumericUpDown numericUpDownFileHashRetentionDays;
    System.Windows.Forms.Label labelNoteFileHashTracking;
    System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFileProcessingTimeoutSeconds;
    System.Windows.Forms.Label labelFileProcessingTimeoutSeconds;
    System.Windows.Forms.NumericUpDown numericUpDownFileProcessingTimeoutSeconds;
    System.Windows.Forms.Label labelNoteFileProcessingTimeoutSeconds;
    System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPDFInfoReaderTimeoutSeconds;
    System.Windows.Forms.Label labelPDFInfoReaderTimeoutSeconds;
    System.Windows.Forms.NumericUpDown numericUpDownPDFInfoReaderTimeoutSeconds;
    System.Windows.Forms.Label labelNotePDFInfoReaderTimeoutSeconds;
    System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFileAvailabilityTimeoutSeconds;
    System.Windows.Forms.Label labelFileAvailabilityTimeoutSeconds;
    System.Windows.Forms.NumericUpDown numericUpDownFileAvailabilityTimeoutSeconds;
    System.Windows.Forms.Label labelNoteFileAvailabilityTimeoutSeconds;
    System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFileSizeStableSeconds;
    System.Windows.Forms.Label labelFileSizeStableSeconds;
    System.Windows.Forms.NumericUpDown numericUpDownFileSizeStableSeconds;
    System.Windows.Forms.Label labelNoteFileSizeStableSeconds;

    void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(ProcessingOptionsPanel));
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxActivateMLForBarcodeDetection = new System.Windows.Forms.CheckBox();
        this.checkBoxEnableFileHashTracking = new System.Windows.Forms.CheckBox();
        this.flowLayoutPanelFileHashRetentionDays = new System.Windows.Forms.FlowLayoutPanel();
        this.labelFileHashRetentionDays = new System.Windows.Forms.Label();
        this.numericUpDownFileHashRetentionDays = new System.Windows.Forms.NumericUpDown();
        this.labelNoteFileHashTracking = new System.Windows.Forms.Label();
        this.flowLayoutPanelFileProcessingTimeoutSeconds = new System.Windows.Forms.FlowLayoutPanel();
        this.labelFileProcessingTimeoutSeconds = new System.Windows.Forms.Label();
        this.numericUpDownFileProcessingTimeoutSeconds = new System.Windows.Forms.NumericUpDown();
        this.labelNoteFileProcessingTimeoutSeconds = new System.Windows.Forms.Label();
        this.flowLayoutPanelPDFInfoReaderTimeoutSeconds = new System.Windows.Forms.FlowLayoutPanel();
        this.labelPDFInfoReaderTimeoutSeconds = new System.Windows.Forms.Label();
        this.numericUpDownPDFInfoReaderTimeoutSeconds = new System.Windows.Forms.NumericUpDown();
        this.labelNotePDFInfoReaderTimeoutSeconds = new System.Windows.Forms.Label();
        this.flowLayoutPanelFileAvailabilityTimeoutSeconds = new System.Windows.Forms.FlowLayoutPanel();
        this.labelFileAvailabilityTimeoutSeconds = new System.Windows.Forms.Label();
        this.numericUpDownFileAvailabilityTimeoutSeconds = new System.Windows.Forms.NumericUpDown();
        this.labelNoteFileAvailabilityTimeoutSeconds = new System.Windows.Forms.Label();
        this.flowLayoutPanelFileSizeStableSeconds = new System.Windows.Forms.FlowLayoutPanel();
        this.labelFileSizeStableSeconds = new System.Windows.Forms.Label();
        this.numericUpDownFileSizeStableSeconds = new System.Windows.Forms.NumericUpDown();
        this.labelNoteFileSizeStableSeconds = new System.Windows.Forms.Label();
        this.textBoxRecipientsOnFilesWithoutText = new System.Windows.Forms.TextBox();
        this.flowLayoutPanelRecipientsOnFilesWithoutText = new System.Windows.Forms.FlowLayoutPanel();
        this.labelControlRecipientsOnFilesWithoutText = new System.Windows.Forms.Label();
        this.labelNoteRecipientsOnFilesWithoutText = new System.Windows.Forms.Label();
        this.checkBoxSendFilesWithoutText = new System.Windows.Forms.CheckBox();
        this.tableLayoutPanelPathForFilesWithoutText = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxPathForFilesWithoutText = new System.Windows.Forms.TextBox();
        this.buttonBrowsePathForFilesWithoutText = new System.Windows.Forms.Button();
        this.tableLayoutPanelPathForFilesNotMatchingFilterCriteria = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxPathForFilesNotMatchingFilterCriteria = new System.Windows.Forms.TextBox();
        this.buttonBrowsePathForFilesNotMatchingFilterCriteria = new System.Windows.Forms.Button();
        this.tableLayoutPanelPathForFilesCausingErrors = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxPathForFilesCausingErrors = new System.Windows.Forms.TextBox();
        this.buttonBrowsePathForFilesCausingErrors = new System.Windows.Forms.Button();
        this.checkBoxNotifyOnErrors = new System.Windows.Forms.CheckBox();
        this.labelControlBlockCurrentFileGroup = new System.Windows.Forms.Label();
        this.checkBoxLimitProcessingWindow = new System.Windows.Forms.CheckBox();
        this.flowLayoutPanelDaysOfWeek = new System.Windows.Forms.FlowLayoutPanel();
        this.checkBoxMonday = new System.Windows.Forms.CheckBox();
        this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
        this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
        this.checkBoxThursday = new System.Windows.Forms.CheckBox();
        this.checkBoxFriday = new System.Windows.Forms.CheckBox();
        this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
        this.checkBoxSunday = new System.Windows.Forms.CheckBox();
        this.flowLayoutPanelProcessingWindow = new System.Windows.Forms.FlowLayoutPanel();
        this.labelControlHeaderProcessingWindow = new System.Windows.Forms.Label();
        this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
        this.labelStart = new System.Windows.Forms.Label();
        this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
        this.labelControlHeaderQueries = new System.Windows.Forms.Label();
        this.checkBoxLogErrors = new System.Windows.Forms.CheckBox();
        this.flowLayoutPanelRecipientsOnErrors = new System.Windows.Forms.FlowLayoutPanel();
        this.labelControlRecipientsOnErrors = new System.Windows.Forms.Label();
        this.labelNoteSemicolonSeparatedAddressList = new System.Windows.Forms.Label();
        this.textBoxRecipientsOnErrors = new System.Windows.Forms.TextBox();
        this.checkBoxMoveFilesCausingErrors = new System.Windows.Forms.CheckBox();
        this.checkBoxMoveFilesWithoutText = new System.Windows.Forms.CheckBox();
        this.checkBoxMoveFilesNotMatchingFilterCriteria = new System.Windows.Forms.CheckBox();
        this.checkBoxIgnoreFilesWithoutText = new System.Windows.Forms.CheckBox();
        this.checkBoxBlockCurrentFileGroup = new System.Windows.Forms.CheckBox();
        this.tableLayoutPanelCheckInterval = new System.Windows.Forms.TableLayoutPanel();
        this.labelControlCheckInterval = new System.Windows.Forms.Label();
        this.numericUpDownCheckInterval = new System.Windows.Forms.NumericUpDown();
        this.tableLayoutPanelPauseFileProcessing = new System.Windows.Forms.TableLayoutPanel();
        this.labelControlSecondsAfterProcessingAFile = new System.Windows.Forms.Label();
        this.numericUpDownPauseFileProcessing = new System.Windows.Forms.NumericUpDown();
        this.labelControlHeaderDuplicates = new System.Windows.Forms.Label();
        this.colorDialog = new System.Windows.Forms.ColorDialog();
        this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
        this.tableLayoutPanel.SuspendLayout();
        this.flowLayoutPanelFileHashRetentionDays.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownFileHashRetentionDays).BeginInit();
        this.flowLayoutPanelFileProcessingTimeoutSeconds.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownFileProcessingTimeoutSeconds).BeginInit();
        this.flowLayoutPanelPDFInfoReaderTimeoutSeconds.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownPDFInfoReaderTimeoutSeconds).BeginInit();
        this.flowLayoutPanelFileAvailabilityTimeoutSeconds.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownFileAvailabilityTimeoutSeconds).BeginInit();
        this.flowLayoutPanelFileSizeStableSeconds.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownFileSizeStableSeconds).BeginInit();
        this.flowLayoutPanelRecipientsOnFilesWithoutText.SuspendLayout();
        this.tableLayoutPanelPathForFilesWithoutText.SuspendLayout();
        this.tableLayoutPanelPathForFilesNotMatchingFilterCriteria.SuspendLayout();
        this.tableLayoutPanelPathForFilesCausingErrors.SuspendLayout();
        this.flowLayoutPanelDaysOfWeek.SuspendLayout();
        this.flowLayoutPanelProcessingWindow.SuspendLayout();
        this.flowLayoutPanelRecipientsOnErrors.SuspendLayout();
        this.tableLayoutPanelCheckInterval.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownCheckInterval).BeginInit();
        this.tableLayoutPanelPauseFileProcessing.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownPauseFileProcessing).BeginInit();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
        this.tableLayoutPanel.Controls.Add(this.checkBoxActivateMLForBarcodeDetection, 0, 23);
        this.tableLayoutPanel.Controls.Add(this.checkBoxEnableFileHashTracking, 0, 24);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelFileHashRetentionDays, 0, 25);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelFileProcessingTimeoutSeconds, 0, 26);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelPDFInfoReaderTimeoutSeconds, 0, 27);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelFileAvailabilityTimeoutSeconds, 0, 28);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelFileSizeStableSeconds, 0, 29);
        this.tableLayoutPanel.Controls.Add(this.textBoxRecipientsOnFilesWithoutText, 0, 18);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelRecipientsOnFilesWithoutText, 0, 17);
        this.tableLayoutPanel.Controls.Add(this.checkBoxSendFilesWithoutText, 0, 16);
        this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelPathForFilesWithoutText, 0, 15);
        this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelPathForFilesNotMatchingFilterCriteria, 0, 13);
        this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelPathForFilesCausingErrors, 0, 11);
        this.tableLayoutPanel.Controls.Add(this.checkBoxNotifyOnErrors, 0, 7);
        this.tableLayoutPanel.Controls.Add(this.labelControlBlockCurrentFileGroup, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.checkBoxLimitProcessingWindow, 0, 20);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelDaysOfWeek, 0, 21);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelProcessingWindow, 0, 22);
        this.tableLayoutPanel.Controls.Add(this.labelControlHeaderQueries, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.checkBoxLogErrors, 0, 6);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelRecipientsOnErrors, 0, 8);
        this.tableLayoutPanel.Controls.Add(this.textBoxRecipientsOnErrors, 0, 9);
        this.tableLayoutPanel.Controls.Add(this.checkBoxMoveFilesCausingErrors, 0, 10);
        this.tableLayoutPanel.Controls.Add(this.checkBoxMoveFilesWithoutText, 0, 14);
        this.tableLayoutPanel.Controls.Add(this.checkBoxMoveFilesNotMatchingFilterCriteria, 0, 12);
        this.tableLayoutPanel.Controls.Add(this.checkBoxIgnoreFilesWithoutText, 0, 19);
        this.tableLayoutPanel.Controls.Add(this.checkBoxBlockCurrentFileGroup, 0, 4);
        this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelCheckInterval, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelPauseFileProcessing, 0, 3);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        // 
        // checkBoxActivateMLForBarcodeDetection
        // 
        resources.ApplyResources(this.checkBoxActivateMLForBarcodeDetection, "checkBoxActivateMLForBarcodeDetection");
        this.checkBoxActivateMLForBarcodeDetection.Name = "checkBoxActivateMLForBarcodeDetection";
        this.checkBoxActivateMLForBarcodeDetection.UseVisualStyleBackColor = true;
        // 
        // checkBoxEnableFileHashTracking
        // 
        resources.ApplyResources(this.checkBoxEnableFileHashTracking, "checkBoxEnableFileHashTracking");
        this.checkBoxEnableFileHashTracking.Name = "checkBoxEnableFileHashTracking";
        this.checkBoxEnableFileHashTracking.UseVisualStyleBackColor = true;
        this.checkBoxEnableFileHashTracking.CheckedChanged += new System.EventHandler(this.checkBoxEnableFileHashTracking_CheckedChanged);
        // 
        // flowLayoutPanelFileHashRetentionDays
        // 
        resources.ApplyResources(this.flowLayoutPanelFileHashRetentionDays, "flowLayoutPanelFileHashRetentionDays");
        this.flowLayoutPanelFileHashRetentionDays.Controls.Add(this.labelFileHashRetentionDays);
        this.flowLayoutPanelFileHashRetentionDays.Controls.Add(this.numericUpDownFileHashRetentionDays);
        this.flowLayoutPanelFileHashRetentionDays.Controls.Add(this.labelNoteFileHashTracking);
        this.flowLayoutPanelFileHashRetentionDays.Name = "flowLayoutPanelFileHashRetentionDays";
        // 
        // labelFileHashRetentionDays
        // 
        resources.ApplyResources(this.labelFileHashRetentionDays, "labelFileHashRetentionDays");
        this.labelFileHashRetentionDays.Name = "labelFileHashRetentionDays";
        // 
        // numericUpDownFileHashRetentionDays
        // 
        resources.ApplyResources(this.numericUpDownFileHashRetentionDays, "numericUpDownFileHashRetentionDays");
        this.numericUpDownFileHashRetentionDays.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
        this.numericUpDownFileHashRetentionDays.Name = "numericUpDownFileHashRetentionDays";
        this.numericUpDownFileHashRetentionDays.Value = new decimal(new int[] { 90, 0, 0, 0 });
        // 
        // labelNoteFileHashTracking
        // 
        resources.ApplyResources(this.labelNoteFileHashTracking, "labelNoteFileHashTracking");
        this.labelNoteFileHashTracking.Name = "labelNoteFileHashTracking";
        // 
        // flowLayoutPanelFileProcessingTimeoutSeconds
        // 
        resources.ApplyResources(this.flowLayoutPanelFileProcessingTimeoutSeconds, "flowLayoutPanelFileProcessingTimeoutSeconds");
        this.flowLayoutPanelFileProcessingTimeoutSeconds.Controls.Add(this.labelFileProcessingTimeoutSeconds);
        this.flowLayoutPanelFileProcessingTimeoutSeconds.Controls.Add(this.numericUpDownFileProcessingTimeoutSeconds);
        this.flowLayoutPanelFileProcessingTimeoutSeconds.Controls.Add(this.labelNoteFileProcessingTimeoutSeconds);
        this.flowLayoutPanelFileProcessingTimeoutSeconds.Name = "flowLayoutPanelFileProcessingTimeoutSeconds";
        // 
        // labelFileProcessingTimeoutSeconds
        // 
        resources.ApplyResources(this.labelFileProcessingTimeoutSeconds, "labelFileProcessingTimeoutSeconds");
        this.labelFileProcessingTimeoutSeconds.Name = "labelFileProcessingTimeoutSeconds";
        // 
        // numericUpDownFileProcessingTimeoutSeconds
        // 
        resources.ApplyResources(this.numericUpDownFileProcessingTimeoutSeconds, "numericUpDownFileProcessingTimeoutSeconds");
        this.numericUpDownFileProcessingTimeoutSeconds.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
        this.numericUpDownFileProcessingTimeoutSeconds.Name = "numericUpDownFileProcessingTimeoutSeconds";
        this.numericUpDownFileProcessingTimeoutSeconds.Value = new decimal(new int[] { 120, 0, 0, 0 });
        // 
        // labelNoteFileProcessingTimeoutSeconds
        // 
        resources.ApplyResources(this.labelNoteFileProcessingTimeoutSeconds, "labelNoteFileProcessingTimeoutSeconds");
        this.labelNoteFileProcessingTimeoutSeconds.Name = "labelNoteFileProcessingTimeoutSeconds";
        // 
        // flowLayoutPanelPDFInfoReaderTimeoutSeconds
        // 
        resources.ApplyResources(this.flowLayoutPanelPDFInfoReaderTimeoutSeconds, "flowLayoutPanelPDFInfoReaderTimeoutSeconds");
        this.flowLayoutPanelPDFInfoReaderTimeoutSeconds.Controls.Add(this.labelPDFInfoReaderTimeoutSeconds);
        this.flowLayoutPanelPDFInfoReaderTimeoutSeconds.Controls.Add(this.numericUpDownPDFInfoReaderTimeoutSeconds);
        this.flowLayoutPanelPDFInfoReaderTimeoutSeconds.Controls.Add(this.labelNotePDFInfoReaderTimeoutSeconds);
        this.flowLayoutPanelPDFInfoReaderTimeoutSeconds.Name = "flowLayoutPanelPDFInfoReaderTimeoutSeconds";
        // 
        // labelPDFInfoReaderTimeoutSeconds
        // 
        resources.ApplyResources(this.labelPDFInfoReaderTimeoutSeconds, "labelPDFInfoReaderTimeoutSeconds");
        this.labelPDFInfoReaderTimeoutSeconds.Name = "labelPDFInfoReaderTimeoutSeconds";
        // 
        // numericUpDownPDFInfoReaderTimeoutSeconds
        // 
        resources.ApplyResources(this.numericUpDownPDFInfoReaderTimeoutSeconds, "numericUpDownPDFInfoReaderTimeoutSeconds");
        this.numericUpDownPDFInfoReaderTimeoutSeconds.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
        this.numericUpDownPDFInfoReaderTimeoutSeconds.Name = "numericUpDownPDFInfoReaderTimeoutSeconds";
        this.numericUpDownPDFInfoReaderTimeoutSeconds.Value = new decimal(new int[] { 60, 0, 0, 0 });
        // 
        // labelNotePDFInfoReaderTimeoutSeconds
        // 
        resources.ApplyResources(this.labelNotePDFInfoReaderTimeoutSeconds, "labelNotePDFInfoReaderTimeoutSeconds");
        this.labelNotePDFInfoReaderTimeoutSeconds.Name = "labelNotePDFInfoReaderTimeoutSeconds";
        // 
        // flowLayoutPanelFileAvailabilityTimeoutSeconds
        // 
        resources.ApplyResources(this.flowLayoutPanelFileAvailabilityTimeoutSeconds, "flowLayoutPanelFileAvailabilityTimeoutSeconds");
        this.flowLayoutPanelFileAvailabilityTimeoutSeconds.Controls.Add(this.labelFileAvailabilityTimeoutSeconds);
        this.flowLayoutPanelFileAvailabilityTimeoutSeconds.Controls.Add(this.numericUpDownFileAvailabilityTimeoutSeconds);
        this.flowLayoutPanelFileAvailabilityTimeoutSeconds.Controls.Add(this.labelNoteFileAvailabilityTimeoutSeconds);
        this.flowLayoutPanelFileAvailabilityTimeoutSeconds.Name = "flowLayoutPanelFileAvailabilityTimeoutSeconds";
        // 
        // labelFileAvailabilityTimeoutSeconds
        // 
        resources.ApplyResources(this.labelFileAvailabilityTimeoutSeconds, "labelFileAvailabilityTimeoutSeconds");
        this.labelFileAvailabilityTimeoutSeconds.Name = "labelFileAvailabilityTimeoutSeconds";
        // 
        // numericUpDownFileAvailabilityTimeoutSeconds
        // 
        resources.ApplyResources(this.numericUpDownFileAvailabilityTimeoutSeconds, "numericUpDownFileAvailabilityTimeoutSeconds");
        this.numericUpDownFileAvailabilityTimeoutSeconds.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
        this.numericUpDownFileAvailabilityTimeoutSeconds.Name = "numericUpDownFileAvailabilityTimeoutSeconds";
        this.numericUpDownFileAvailabilityTimeoutSeconds.Value = new decimal(new int[] { 10, 0, 0, 0 });
        // 
        // labelNoteFileAvailabilityTimeoutSeconds
        // 
        resources.ApplyResources(this.labelNoteFileAvailabilityTimeoutSeconds, "labelNoteFileAvailabilityTimeoutSeconds");
        this.labelNoteFileAvailabilityTimeoutSeconds.Name = "labelNoteFileAvailabilityTimeoutSeconds";
        // 
        // flowLayoutPanelFileSizeStableSeconds
        // 
        resources.ApplyResources(this.flowLayoutPanelFileSizeStableSeconds, "flowLayoutPanelFileSizeStableSeconds");
        this.flowLayoutPanelFileSizeStableSeconds.Controls.Add(this.labelFileSizeStableSeconds);
        this.flowLayoutPanelFileSizeStableSeconds.Controls.Add(this.numericUpDownFileSizeStableSeconds);
        this.flowLayoutPanelFileSizeStableSeconds.Controls.Add(this.labelNoteFileSizeStableSeconds);
        this.flowLayoutPanelFileSizeStableSeconds.Name = "flowLayoutPanelFileSizeStableSeconds";
        // 
        // labelFileSizeStableSeconds
        // 
        resources.ApplyResources(this.labelFileSizeStableSeconds, "labelFileSizeStableSeconds");
        this.labelFileSizeStableSeconds.Name = "labelFileSizeStableSeconds";
        // 
        // numericUpDownFileSizeStableSeconds
        // 
        resources.ApplyResources(this.numericUpDownFileSizeStableSeconds, "numericUpDownFileSizeStableSeconds");
        this.numericUpDownFileSizeStableSeconds.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
        this.numericUpDownFileSizeStableSeconds.Name = "numericUpDownFileSizeStableSeconds";
        // 
        // labelNoteFileSizeStableSeconds
        // 
        resources.ApplyResources(this.labelNoteFileSizeStableSeconds, "labelNoteFileSizeStableSeconds");
        this.labelNoteFileSizeStableSeconds.Name = "labelNoteFileSizeStableSeconds";
        // 
        // textBoxRecipientsOnFilesWithoutText
        // 
        resources.ApplyResources(this.textBoxRecipientsOnFilesWithoutText, "textBoxRecipientsOnFilesWithoutText");
        this.textBoxRecipientsOnFilesWithoutText.Name = "textBoxRecipientsOnFilesWithoutText";
        // 
        // flowLayoutPanelRecipientsOnFilesWithoutText
        // 
        resources.ApplyResources(this.flowLayoutPanelRecipientsOnFilesWithoutText, "flowLayoutPanelRecipientsOnFilesWithoutText");
        this.flowLayoutPanelRecipientsOnFilesWithoutText.Controls.Add(this.labelControlRecipientsOnFilesWithoutText);
        this.flowLayoutPanelRecipientsOnFilesWithoutText.Controls.Add(this.labelNoteRecipientsOnFilesWithoutText);
        this.flowLayoutPanelRecipientsOnFilesWithoutText.Name = "flowLayoutPanelRecipientsOnFilesWithoutText";
        // 
        // labelControlRecipientsOnFilesWithoutText
        // 
        resources.ApplyResources(this.labelControlRecipientsOnFilesWithoutText, "labelControlRecipientsOnFilesWithoutText");
        this.labelControlRecipientsOnFilesWithoutText.Name = "labelControlRecipientsOnFilesWithoutText";
        // 
        // labelNoteRecipientsOnFilesWithoutText
        // 
        resources.ApplyResources(this.labelNoteRecipientsOnFilesWithoutText, "labelNoteRecipientsOnFilesWithoutText");
        this.labelNoteRecipientsOnFilesWithoutText.ForeColor = System.Drawing.Color.Gray;
        this.labelNoteRecipientsOnFilesWithoutText.Name = "labelNoteRecipientsOnFilesWithoutText";
        // 
        // checkBoxSendFilesWithoutText
        // 
        resources.ApplyResources(this.checkBoxSendFilesWithoutText, "checkBoxSendFilesWithoutText");
        this.checkBoxSendFilesWithoutText.Name = "checkBoxSendFilesWithoutText";
        this.checkBoxSendFilesWithoutText.UseVisualStyleBackColor = true;
        this.checkBoxSendFilesWithoutText.CheckedChanged += new System.EventHandler(this.checkBoxSendFilesWithoutText_CheckedChanged);
        // 
        // tableLayoutPanelPathForFilesWithoutText
        // 
        resources.ApplyResources(this.tableLayoutPanelPathForFilesWithoutText, "tableLayoutPanelPathForFilesWithoutText");
        this.tableLayoutPanelPathForFilesWithoutText.Controls.Add(this.textBoxPathForFilesWithoutText, 0, 0);
        this.tableLayoutPanelPathForFilesWithoutText.Controls.Add(this.buttonBrowsePathForFilesWithoutText, 1, 0);
        this.tableLayoutPanelPathForFilesWithoutText.Name = "tableLayoutPanelPathForFilesWithoutText";
        // 
        // textBoxPathForFilesWithoutText
        // 
        resources.ApplyResources(this.textBoxPathForFilesWithoutText, "textBoxPathForFilesWithoutText");
        this.textBoxPathForFilesWithoutText.Name = "textBoxPathForFilesWithoutText";
        // 
        // buttonBrowsePathForFilesWithoutText
        // 
        resources.ApplyResources(this.buttonBrowsePathForFilesWithoutText, "buttonBrowsePathForFilesWithoutText");
        this.buttonBrowsePathForFilesWithoutText.Name = "buttonBrowsePathForFilesWithoutText";
        this.buttonBrowsePathForFilesWithoutText.UseVisualStyleBackColor = true;
        this.buttonBrowsePathForFilesWithoutText.Click += new System.EventHandler(this.buttonBrowsePathForFilesWithoutText_Click);
        // 
        // tableLayoutPanelPathForFilesNotMatchingFilterCriteria
        // 
        resources.ApplyResources(this.tableLayoutPanelPathForFilesNotMatchingFilterCriteria, "tableLayoutPanelPathForFilesNotMatchingFilterCriteria");
        this.tableLayoutPanelPathForFilesNotMatchingFilterCriteria.Controls.Add(this.textBoxPathForFilesNotMatchingFilterCriteria, 0, 0);
        this.tableLayoutPanelPathForFilesNotMatchingFilterCriteria.Controls.Add(this.buttonBrowsePathForFilesNotMatchingFilterCriteria, 1, 0);
        this.tableLayoutPanelPathForFilesNotMatchingFilterCriteria.Name = "tableLayoutPanelPathForFilesNotMatchingFilterCriteria";
        // 
        // textBoxPathForFilesNotMatchingFilterCriteria
        // 
        resources.ApplyResources(this.textBoxPathForFilesNotMatchingFilterCriteria, "textBoxPathForFilesNotMatchingFilterCriteria");
        this.textBoxPathForFilesNotMatchingFilterCriteria.Name = "textBoxPathForFilesNotMatchingFilterCriteria";
        // 
        // buttonBrowsePathForFilesNotMatchingFilterCriteria
        // 
        resources.ApplyResources(this.buttonBrowsePathForFilesNotMatchingFilterCriteria, "buttonBrowsePathForFilesNotMatchingFilterCriteria");
        this.buttonBrowsePathForFilesNotMatchingFilterCriteria.Name = "buttonBrowsePathForFilesNotMatchingFilterCriteria";
        this.buttonBrowsePathForFilesNotMatchingFilterCriteria.UseVisualStyleBackColor = true;
        this.buttonBrowsePathForFilesNotMatchingFilterCriteria.Click += new System.EventHandler(this.buttonBrowsePathForFilesNotMatchingFilterCriteria_Click);
        // 
        // tableLayoutPanelPathForFilesCausingErrors
        // 
        resources.ApplyResources(this.tableLayoutPanelPathForFilesCausingErrors, "tableLayoutPanelPathForFilesCausingErrors");
        this.tableLayoutPanelPathForFilesCausingErrors.Controls.Add(this.textBoxPathForFilesCausingErrors, 0, 0);
        this.tableLayoutPanelPathForFilesCausingErrors.Controls.Add(this.buttonBrowsePathForFilesCausingErrors, 1, 0);
        this.tableLayoutPanelPathForFilesCausingErrors.Name = "tableLayoutPanelPathForFilesCausingErrors";
        // 
        // textBoxPathForFilesCausingErrors
        // 
        resources.ApplyResources(this.textBoxPathForFilesCausingErrors, "textBoxPathForFilesCausingErrors");
        this.textBoxPathForFilesCausingErrors.Name = "textBoxPathForFilesCausingErrors";
        // 
        // buttonBrowsePathForFilesCausingErrors
        // 
        resources.ApplyResources(this.buttonBrowsePathForFilesCausingErrors, "buttonBrowsePathForFilesCausingErrors");
        this.buttonBrowsePathForFilesCausingErrors.Name = "buttonBrowsePathForFilesCausingErrors";
        this.buttonBrowsePathForFilesCausingErrors.UseVisualStyleBackColor = true;
        this.buttonBrowsePathForFilesCausingErrors.Click += new System.EventHandler(this.buttonBrowsePathForFilesCausingErrors_Click);
        // 
        // checkBoxNotifyOnErrors
        // 
        resources.ApplyResources(this.checkBoxNotifyOnErrors, "checkBoxNotifyOnErrors");
        this.checkBoxNotifyOnErrors.Name = "checkBoxNotifyOnErrors";
        this.checkBoxNotifyOnErrors.UseVisualStyleBackColor = true;
        this.checkBoxNotifyOnErrors.CheckedChanged += new System.EventHandler(this.checkBoxNotifyOnErrors_CheckedChanged);
        // 
        // labelControlBlockCurrentFileGroup
        // 
        resources.ApplyResources(this.labelControlBlockCurrentFileGroup, "labelControlBlockCurrentFileGroup");
        this.labelControlBlockCurrentFileGroup.Name = "labelControlBlockCurrentFileGroup";
        // 
        // checkBoxLimitProcessingWindow
        // 
        resources.ApplyResources(this.checkBoxLimitProcessingWindow, "checkBoxLimitProcessingWindow");
        this.checkBoxLimitProcessingWindow.Name = "checkBoxLimitProcessingWindow";
        this.checkBoxLimitProcessingWindow.UseVisualStyleBackColor = true;
        this.checkBoxLimitProcessingWindow.CheckedChanged += new System.EventHandler(this.checkBoxLimitProcessingWindow_CheckedChanged);
        // 
        // flowLayoutPanelDaysOfWeek
        // 
        resources.ApplyResources(this.flowLayoutPanelDaysOfWeek, "flowLayoutPanelDaysOfWeek");
        this.flowLayoutPanelDaysOfWeek.Controls.Add(this.checkBoxMonday);
        this.flowLayoutPanelDaysOfWeek.Controls.Add(this.checkBoxTuesday);
        this.flowLayoutPanelDaysOfWeek.Controls.Add(this.checkBoxWednesday);
        this.flowLayoutPanelDaysOfWeek.Controls.Add(this.checkBoxThursday);
        this.flowLayoutPanelDaysOfWeek.Controls.Add(this.checkBoxFriday);
        this.flowLayoutPanelDaysOfWeek.Controls.Add(this.checkBoxSaturday);
        this.flowLayoutPanelDaysOfWeek.Controls.Add(this.checkBoxSunday);
        this.flowLayoutPanelDaysOfWeek.Name = "flowLayoutPanelDaysOfWeek";
        // 
        // checkBoxMonday
        // 
        resources.ApplyResources(this.checkBoxMonday, "checkBoxMonday");
        this.checkBoxMonday.Name = "checkBoxMonday";
        this.checkBoxMonday.UseVisualStyleBackColor = true;
        // 
        // checkBoxTuesday
        // 
        resources.ApplyResources(this.checkBoxTuesday, "checkBoxTuesday");
        this.checkBoxTuesday.Name = "checkBoxTuesday";
        this.checkBoxTuesday.UseVisualStyleBackColor = true;
        // 
        // checkBoxWednesday
        // 
        resources.ApplyResources(this.checkBoxWednesday, "checkBoxWednesday");
        this.checkBoxWednesday.Name = "checkBoxWednesday";
        this.checkBoxWednesday.UseVisualStyleBackColor = true;
        // 
        // checkBoxThursday
        // 
        resources.ApplyResources(this.checkBoxThursday, "checkBoxThursday");
        this.checkBoxThursday.Name = "checkBoxThursday";
        this.checkBoxThursday.UseVisualStyleBackColor = true;
        // 
        // checkBoxFriday
        // 
        resources.ApplyResources(this.checkBoxFriday, "checkBoxFriday");
        this.checkBoxFriday.Name = "checkBoxFriday";
        this.checkBoxFriday.UseVisualStyleBackColor = true;
        // 
        // checkBoxSaturday
        // 
        resources.ApplyResources(this.checkBoxSaturday, "checkBoxSaturday");
        this.checkBoxSaturday.Name = "checkBoxSaturday";
        this.checkBoxSaturday.UseVisualStyleBackColor = true;
        // 
        // checkBoxSunday
        // 
        resources.ApplyResources(this.checkBoxSunday, "checkBoxSunday");
        this.checkBoxSunday.Name = "checkBoxSunday";
        this.checkBoxSunday.UseVisualStyleBackColor = true;
        // 
        // flowLayoutPanelProcessingWindow
        // 
        resources.ApplyResources(this.flowLayoutPanelProcessingWindow, "flowLayoutPanelProcessingWindow");
        this.flowLayoutPanelProcessingWindow.Controls.Add(this.labelControlHeaderProcessingWindow);
        this.flowLayoutPanelProcessingWindow.Controls.Add(this.dateTimePickerStart);
        this.flowLayoutPanelProcessingWindow.Controls.Add(this.labelStart);
        this.flowLayoutPanelProcessingWindow.Controls.Add(this.dateTimePickerEnd);
        this.flowLayoutPanelProcessingWindow.Name = "flowLayoutPanelProcessingWindow";
        // 
        // labelControlHeaderProcessingWindow
        // 
        resources.ApplyResources(this.labelControlHeaderProcessingWindow, "labelControlHeaderProcessingWindow");
        this.labelControlHeaderProcessingWindow.Name = "labelControlHeaderProcessingWindow";
        // 
        // dateTimePickerStart
        // 
        this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Time;
        resources.ApplyResources(this.dateTimePickerStart, "dateTimePickerStart");
        this.dateTimePickerStart.Name = "dateTimePickerStart";
        this.dateTimePickerStart.ShowUpDown = true;
        // 
        // labelStart
        // 
        resources.ApplyResources(this.labelStart, "labelStart");
        this.labelStart.Name = "labelStart";
        // 
        // dateTimePickerEnd
        // 
        this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Time;
        resources.ApplyResources(this.dateTimePickerEnd, "dateTimePickerEnd");
        this.dateTimePickerEnd.Name = "dateTimePickerEnd";
        this.dateTimePickerEnd.ShowUpDown = true;
        // 
        // labelControlHeaderQueries
        // 
        resources.ApplyResources(this.labelControlHeaderQueries, "labelControlHeaderQueries");
        this.labelControlHeaderQueries.Name = "labelControlHeaderQueries";
        // 
        // checkBoxLogErrors
        // 
        resources.ApplyResources(this.checkBoxLogErrors, "checkBoxLogErrors");
        this.checkBoxLogErrors.Name = "checkBoxLogErrors";
        this.checkBoxLogErrors.UseVisualStyleBackColor = true;
        // 
        // flowLayoutPanelRecipientsOnErrors
        // 
        resources.ApplyResources(this.flowLayoutPanelRecipientsOnErrors, "flowLayoutPanelRecipientsOnErrors");
        this.flowLayoutPanelRecipientsOnErrors.Controls.Add(this.labelControlRecipientsOnErrors);
        this.flowLayoutPanelRecipientsOnErrors.Controls.Add(this.labelNoteSemicolonSeparatedAddressList);
        this.flowLayoutPanelRecipientsOnErrors.Name = "flowLayoutPanelRecipientsOnErrors";
        // 
        // labelControlRecipientsOnErrors
        // 
        resources.ApplyResources(this.labelControlRecipientsOnErrors, "labelControlRecipientsOnErrors");
        this.labelControlRecipientsOnErrors.Name = "labelControlRecipientsOnErrors";
        // 
        // labelNoteSemicolonSeparatedAddressList
        // 
        resources.ApplyResources(this.labelNoteSemicolonSeparatedAddressList, "labelNoteSemicolonSeparatedAddressList");
        this.labelNoteSemicolonSeparatedAddressList.ForeColor = System.Drawing.Color.Gray;
        this.labelNoteSemicolonSeparatedAddressList.Name = "labelNoteSemicolonSeparatedAddressList";
        // 
        // textBoxRecipientsOnErrors
        // 
        resources.ApplyResources(this.textBoxRecipientsOnErrors, "textBoxRecipientsOnErrors");
        this.textBoxRecipientsOnErrors.Name = "textBoxRecipientsOnErrors";
        // 
        // checkBoxMoveFilesCausingErrors
        // 
        resources.ApplyResources(this.checkBoxMoveFilesCausingErrors, "checkBoxMoveFilesCausingErrors");
        this.checkBoxMoveFilesCausingErrors.Name = "checkBoxMoveFilesCausingErrors";
        this.checkBoxMoveFilesCausingErrors.UseVisualStyleBackColor = true;
        this.checkBoxMoveFilesCausingErrors.CheckedChanged += new System.EventHandler(this.checkBoxMoveFilesCausingErrors_CheckedChanged);
        // 
        // checkBoxMoveFilesWithoutText
        // 
        resources.ApplyResources(this.checkBoxMoveFilesWithoutText, "checkBoxMoveFilesWithoutText");
        this.checkBoxMoveFilesWithoutText.Name = "checkBoxMoveFilesWithoutText";
        this.checkBoxMoveFilesWithoutText.UseVisualStyleBackColor = true;
        this.checkBoxMoveFilesWithoutText.CheckedChanged += new System.EventHandler(this.checkBoxMoveFilesWithoutText_CheckedChanged);
        // 
        // checkBoxMoveFilesNotMatchingFilterCriteria
        // 
        resources.ApplyResources(this.checkBoxMoveFilesNotMatchingFilterCriteria, "checkBoxMoveFilesNotMatchingFilterCriteria");
        this.checkBoxMoveFilesNotMatchingFilterCriteria.Name = "checkBoxMoveFilesNotMatchingFilterCriteria";
        this.checkBoxMoveFilesNotMatchingFilterCriteria.UseVisualStyleBackColor = true;
        this.checkBoxMoveFilesNotMatchingFilterCriteria.CheckedChanged += new System.EventHandler(this.checkBoxMoveFilesNotMatchingFilterCriteria_CheckedChanged);
        // 
        // checkBoxIgnoreFilesWithoutText
        // 
        resources.ApplyResources(this.checkBoxIgnoreFilesWithoutText, "checkBoxIgnoreFilesWithoutText");
        this.checkBoxIgnoreFilesWithoutText.Name = "checkBoxIgnoreFilesWithoutText";
        this.checkBoxIgnoreFilesWithoutText.UseVisualStyleBackColor = true;
        // 
        // checkBoxBlockCurrentFileGroup
        // 
        resources.ApplyResources(this.checkBoxBlockCurrentFileGroup, "checkBoxBlockCurrentFileGroup");
        this.checkBoxBlockCurrentFileGroup.Name = "checkBoxBlockCurrentFileGroup";
        this.checkBoxBlockCurrentFileGroup.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelCheckInterval
        // 
        resources.ApplyResources(this.tableLayoutPanelCheckInterval, "tableLayoutPanelCheckInterval");
        this.tableLayoutPanelCheckInterval.Controls.Add(this.labelControlCheckInterval, 1, 0);
        this.tableLayoutPanelCheckInterval.Controls.Add(this.numericUpDownCheckInterval, 0, 0);
        this.tableLayoutPanelCheckInterval.Name = "tableLayoutPanelCheckInterval";
        // 
        // labelControlCheckInterval
        // 
        resources.ApplyResources(this.labelControlCheckInterval, "labelControlCheckInterval");
        this.labelControlCheckInterval.Name = "labelControlCheckInterval";
        // 
        // numericUpDownCheckInterval
        // 
        resources.ApplyResources(this.numericUpDownCheckInterval, "numericUpDownCheckInterval");
        this.numericUpDownCheckInterval.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        this.numericUpDownCheckInterval.Name = "numericUpDownCheckInterval";
        this.numericUpDownCheckInterval.Value = new decimal(new int[] { 30, 0, 0, 0 });
        // 
        // tableLayoutPanelPauseFileProcessing
        // 
        resources.ApplyResources(this.tableLayoutPanelPauseFileProcessing, "tableLayoutPanelPauseFileProcessing");
        this.tableLayoutPanelPauseFileProcessing.Controls.Add(this.labelControlSecondsAfterProcessingAFile, 1, 0);
        this.tableLayoutPanelPauseFileProcessing.Controls.Add(this.numericUpDownPauseFileProcessing, 0, 0);
        this.tableLayoutPanelPauseFileProcessing.Name = "tableLayoutPanelPauseFileProcessing";
        // 
        // labelControlSecondsAfterProcessingAFile
        // 
        resources.ApplyResources(this.labelControlSecondsAfterProcessingAFile, "labelControlSecondsAfterProcessingAFile");
        this.labelControlSecondsAfterProcessingAFile.Name = "labelControlSecondsAfterProcessingAFile";
        // 
        // numericUpDownPauseFileProcessing
        // 
        resources.ApplyResources(this.numericUpDownPauseFileProcessing, "numericUpDownPauseFileProcessing");
        this.numericUpDownPauseFileProcessing.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        this.numericUpDownPauseFileProcessing.Name = "numericUpDownPauseFileProcessing";
        this.numericUpDownPauseFileProcessing.Value = new decimal(new int[] { 30, 0, 0, 0 });
        // 
        // labelControlHeaderDuplicates
        // 
        this.labelControlHeaderDuplicates.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        resources.ApplyResources(this.labelControlHeaderDuplicates, "labelControlHeaderDuplicates");
        this.labelControlHeaderDuplicates.ForeColor = System.Drawing.Color.DimGray;
        this.labelControlHeaderDuplicates.Name = "labelControlHeaderDuplicates";
        // 
        // ProcessingOptionsPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel);
        this.Controls.Add(this.labelControlHeaderDuplicates);
        this.Name = "ProcessingOptionsPanel";
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.flowLayoutPanelFileHashRetentionDays.ResumeLayout(false);
        this.flowLayoutPanelFileHashRetentionDays.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownFileHashRetentionDays).EndInit();
        this.flowLayoutPanelFileProcessingTimeoutSeconds.ResumeLayout(false);
        this.flowLayoutPanelFileProcessingTimeoutSeconds.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownFileProcessingTimeoutSeconds).EndInit();
        this.flowLayoutPanelPDFInfoReaderTimeoutSeconds.ResumeLayout(false);
        this.flowLayoutPanelPDFInfoReaderTimeoutSeconds.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownPDFInfoReaderTimeoutSeconds).EndInit();
        this.flowLayoutPanelFileAvailabilityTimeoutSeconds.ResumeLayout(false);
        this.flowLayoutPanelFileAvailabilityTimeoutSeconds.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownFileAvailabilityTimeoutSeconds).EndInit();
        this.flowLayoutPanelFileSizeStableSeconds.ResumeLayout(false);
        this.flowLayoutPanelFileSizeStableSeconds.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownFileSizeStableSeconds).EndInit();
        this.flowLayoutPanelRecipientsOnFilesWithoutText.ResumeLayout(false);
        this.flowLayoutPanelRecipientsOnFilesWithoutText.PerformLayout();
        this.tableLayoutPanelPathForFilesWithoutText.ResumeLayout(false);
        this.tableLayoutPanelPathForFilesWithoutText.PerformLayout();
        this.tableLayoutPanelPathForFilesNotMatchingFilterCriteria.ResumeLayout(false);
        this.tableLayoutPanelPathForFilesNotMatchingFilterCriteria.PerformLayout();
        this.tableLayoutPanelPathForFilesCausingErrors.ResumeLayout(false);
        this.tableLayoutPanelPathForFilesCausingErrors.PerformLayout();
        this.flowLayoutPanelDaysOfWeek.ResumeLayout(false);
        this.flowLayoutPanelDaysOfWeek.PerformLayout();
        this.flowLayoutPanelProcessingWindow.ResumeLayout(false);
        this.flowLayoutPanelProcessingWindow.PerformLayout();
        this.flowLayoutPanelRecipientsOnErrors.ResumeLayout(false);
        this.flowLayoutPanelRecipientsOnErrors.PerformLayout();
        this.tableLayoutPanelCheckInterval.ResumeLayout(false);
        this.tableLayoutPanelCheckInterval.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownCheckInterval).EndInit();
        this.tableLayoutPanelPauseFileProcessing.ResumeLayout(false);
        this.tableLayoutPanelPauseFileProcessing.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownPauseFileProcessing).EndInit();
        this.ResumeLayout(false);
    }
}
