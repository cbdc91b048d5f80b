partial class ProfileOptionsEditor {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileOptionsEditor));
        this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.extractValuesOnlyOnceCheckBox = new System.Windows.Forms.CheckBox();
        this.extractValuesOnlyOnceHintLabel = new System.Windows.Forms.Label();
        this.fileGroupWaitLabel = new System.Windows.Forms.Label();
        this.fileGroupWaitModeComboBox = new System.Windows.Forms.ComboBox();
        this.fileGroupProfilesCheckedListBox = new System.Windows.Forms.CheckedListBox();
        this.useProcessingScheduleCheckBox = new System.Windows.Forms.CheckBox();
        this.scheduleFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.editScheduleButton = new System.Windows.Forms.Button();
        this.scheduleSummaryTextBox = new System.Windows.Forms.TextBox();
        this.delayFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.delayLabel = new System.Windows.Forms.Label();
        this.delayNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.delaySecondsLabel = new System.Windows.Forms.Label();
        this.delayHintLabel = new System.Windows.Forms.Label();
        this.revalidateFilterCheckBox = new System.Windows.Forms.CheckBox();
        this.revalidateFilterHintLabel = new System.Windows.Forms.Label();
        this.continueAfterNotOverwrittenCheckBox = new System.Windows.Forms.CheckBox();
        this.continueAfterNotOverwrittenHintLabel = new System.Windows.Forms.Label();
        this.keepSignedFilesCheckBox = new System.Windows.Forms.CheckBox();
        this.keepSignedFilesHintLabel = new System.Windows.Forms.Label();
        this.retryGroupBox = new System.Windows.Forms.GroupBox();
        this.retryTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.retryActiveCheckBox = new System.Windows.Forms.CheckBox();
        this.retryFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.maxRetriesLabel = new System.Windows.Forms.Label();
        this.maxRetriesNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.retryIntervalLabel = new System.Windows.Forms.Label();
        this.retryIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.retryUnitComboBox = new System.Windows.Forms.ComboBox();
        this.treatRecurringFilesAsNewCheckBox = new System.Windows.Forms.CheckBox();
        this.treatRecurringFilesAsNewHintLabel = new System.Windows.Forms.Label();
        this.reprocessFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.reprocessFileCheckBox = new System.Windows.Forms.CheckBox();
        this.reprocessIterationsNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.reprocessHintLabel = new System.Windows.Forms.Label();
        this.postponementGroupBox = new System.Windows.Forms.GroupBox();
        this.postponementFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.postponeProcessingCheckBox = new System.Windows.Forms.CheckBox();
        this.postponeValueFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.postponeByLabel = new System.Windows.Forms.Label();
        this.postponeValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.postponeUnitComboBox = new System.Windows.Forms.ComboBox();
        this.postponeHintLabel = new System.Windows.Forms.Label();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.mainTableLayoutPanel.SuspendLayout();
        this.scheduleFlowLayoutPanel.SuspendLayout();
        this.delayFlowLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.delayNumericUpDown)).BeginInit();
        this.retryGroupBox.SuspendLayout();
        this.retryTableLayoutPanel.SuspendLayout();
        this.retryFlowLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.maxRetriesNumericUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.retryIntervalNumericUpDown)).BeginInit();
        this.reprocessFlowLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.reprocessIterationsNumericUpDown)).BeginInit();
        this.postponementGroupBox.SuspendLayout();
        this.postponementFlowLayoutPanel.SuspendLayout();
        this.postponeValueFlowLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.postponeValueNumericUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // mainTableLayoutPanel
        // 
        resources.ApplyResources(this.mainTableLayoutPanel, "mainTableLayoutPanel");
        this.mainTableLayoutPanel.Controls.Add(this.extractValuesOnlyOnceCheckBox, 0, 0);
        this.mainTableLayoutPanel.Controls.Add(this.extractValuesOnlyOnceHintLabel, 0, 1);
        this.mainTableLayoutPanel.Controls.Add(this.fileGroupWaitLabel, 0, 2);
        this.mainTableLayoutPanel.Controls.Add(this.fileGroupWaitModeComboBox, 0, 3);
        this.mainTableLayoutPanel.Controls.Add(this.fileGroupProfilesCheckedListBox, 0, 4);
        this.mainTableLayoutPanel.Controls.Add(this.useProcessingScheduleCheckBox, 0, 5);
        this.mainTableLayoutPanel.Controls.Add(this.scheduleFlowLayoutPanel, 0, 6);
        this.mainTableLayoutPanel.Controls.Add(this.delayFlowLayoutPanel, 0, 7);
        this.mainTableLayoutPanel.Controls.Add(this.delayHintLabel, 0, 8);
        this.mainTableLayoutPanel.Controls.Add(this.revalidateFilterCheckBox, 0, 9);
        this.mainTableLayoutPanel.Controls.Add(this.revalidateFilterHintLabel, 0, 10);
        this.mainTableLayoutPanel.Controls.Add(this.continueAfterNotOverwrittenCheckBox, 0, 11);
        this.mainTableLayoutPanel.Controls.Add(this.continueAfterNotOverwrittenHintLabel, 0, 12);
        this.mainTableLayoutPanel.Controls.Add(this.keepSignedFilesCheckBox, 0, 13);
        this.mainTableLayoutPanel.Controls.Add(this.keepSignedFilesHintLabel, 0, 14);
        this.mainTableLayoutPanel.Controls.Add(this.retryGroupBox, 0, 15);
        this.mainTableLayoutPanel.Controls.Add(this.postponementGroupBox, 0, 16);
        this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
        // 
        // extractValuesOnlyOnceCheckBox
        // 
        resources.ApplyResources(this.extractValuesOnlyOnceCheckBox, "extractValuesOnlyOnceCheckBox");
        this.extractValuesOnlyOnceCheckBox.Name = "extractValuesOnlyOnceCheckBox";
        this.extractValuesOnlyOnceCheckBox.UseVisualStyleBackColor = true;
        // 
        // extractValuesOnlyOnceHintLabel
        // 
        resources.ApplyResources(this.extractValuesOnlyOnceHintLabel, "extractValuesOnlyOnceHintLabel");
        this.extractValuesOnlyOnceHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.extractValuesOnlyOnceHintLabel.Name = "extractValuesOnlyOnceHintLabel";
        // 
        // fileGroupWaitLabel
        // 
        resources.ApplyResources(this.fileGroupWaitLabel, "fileGroupWaitLabel");
        this.fileGroupWaitLabel.Name = "fileGroupWaitLabel";
        // 
        // fileGroupWaitModeComboBox
        // 
        this.fileGroupWaitModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.fileGroupWaitModeComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.fileGroupWaitModeComboBox, "fileGroupWaitModeComboBox");
        this.fileGroupWaitModeComboBox.Name = "fileGroupWaitModeComboBox";
        // 
        // fileGroupProfilesCheckedListBox
        // 
        this.fileGroupProfilesCheckedListBox.CheckOnClick = true;
        resources.ApplyResources(this.fileGroupProfilesCheckedListBox, "fileGroupProfilesCheckedListBox");
        this.fileGroupProfilesCheckedListBox.FormattingEnabled = true;
        this.fileGroupProfilesCheckedListBox.Name = "fileGroupProfilesCheckedListBox";
        // 
        // useProcessingScheduleCheckBox
        // 
        resources.ApplyResources(this.useProcessingScheduleCheckBox, "useProcessingScheduleCheckBox");
        this.useProcessingScheduleCheckBox.Name = "useProcessingScheduleCheckBox";
        this.useProcessingScheduleCheckBox.UseVisualStyleBackColor = true;
        this.useProcessingScheduleCheckBox.CheckedChanged += new System.EventHandler(this.UseProcessingScheduleCheckBox_CheckedChanged);
        // 
        // scheduleFlowLayoutPanel
        // 
        this.scheduleFlowLayoutPanel.Controls.Add(this.editScheduleButton);
        this.scheduleFlowLayoutPanel.Controls.Add(this.scheduleSummaryTextBox);
        resources.ApplyResources(this.scheduleFlowLayoutPanel, "scheduleFlowLayoutPanel");
        this.scheduleFlowLayoutPanel.Name = "scheduleFlowLayoutPanel";
        // 
        // editScheduleButton
        // 
        resources.ApplyResources(this.editScheduleButton, "editScheduleButton");
        this.editScheduleButton.Name = "editScheduleButton";
        this.editScheduleButton.UseVisualStyleBackColor = true;
        this.editScheduleButton.Click += new System.EventHandler(this.EditScheduleButton_Click);
        // 
        // scheduleSummaryTextBox
        // 
        this.scheduleSummaryTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.scheduleSummaryTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        resources.ApplyResources(this.scheduleSummaryTextBox, "scheduleSummaryTextBox");
        this.scheduleSummaryTextBox.Name = "scheduleSummaryTextBox";
        this.scheduleSummaryTextBox.ReadOnly = true;
        // 
        // delayFlowLayoutPanel
        // 
        resources.ApplyResources(this.delayFlowLayoutPanel, "delayFlowLayoutPanel");
        this.delayFlowLayoutPanel.Controls.Add(this.delayLabel);
        this.delayFlowLayoutPanel.Controls.Add(this.delayNumericUpDown);
        this.delayFlowLayoutPanel.Controls.Add(this.delaySecondsLabel);
        this.delayFlowLayoutPanel.Name = "delayFlowLayoutPanel";
        // 
        // delayLabel
        // 
        resources.ApplyResources(this.delayLabel, "delayLabel");
        this.delayLabel.Name = "delayLabel";
        // 
        // delayNumericUpDown
        // 
        resources.ApplyResources(this.delayNumericUpDown, "delayNumericUpDown");
        this.delayNumericUpDown.Maximum = new decimal(new int[] { 7200, 0, 0, 0 });
        this.delayNumericUpDown.Name = "delayNumericUpDown";
        // 
        // delaySecondsLabel
        // 
        resources.ApplyResources(this.delaySecondsLabel, "delaySecondsLabel");
        this.delaySecondsLabel.Name = "delaySecondsLabel";
        // 
        // delayHintLabel
        // 
        resources.ApplyResources(this.delayHintLabel, "delayHintLabel");
        this.delayHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.delayHintLabel.Name = "delayHintLabel";
        // 
        // revalidateFilterCheckBox
        // 
        resources.ApplyResources(this.revalidateFilterCheckBox, "revalidateFilterCheckBox");
        this.revalidateFilterCheckBox.Name = "revalidateFilterCheckBox";
        this.revalidateFilterCheckBox.UseVisualStyleBackColor = true;
        // 
        // revalidateFilterHintLabel
        // 
        resources.ApplyResources(this.revalidateFilterHintLabel, "revalidateFilterHintLabel");
        this.revalidateFilterHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.revalidateFilterHintLabel.Name = "revalidateFilterHintLabel";
        // 
        // keepSignedFilesCheckBox
        // 
        resources.ApplyResources(this.keepSignedFilesCheckBox, "keepSignedFilesCheckBox");
        this.keepSignedFilesCheckBox.Name = "keepSignedFilesCheckBox";
        this.keepSignedFilesCheckBox.UseVisualStyleBackColor = true;
        // 
        // keepSignedFilesHintLabel
        // 
        resources.ApplyResources(this.keepSignedFilesHintLabel, "keepSignedFilesHintLabel");
        this.keepSignedFilesHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.keepSignedFilesHintLabel.Name = "keepSignedFilesHintLabel";
        // 
        // continueAfterNotOverwrittenCheckBox
        // 
        resources.ApplyResources(this.continueAfterNotOverwrittenCheckBox, "continueAfterNotOverwrittenCheckBox");
        this.continueAfterNotOverwrittenCheckBox.Name = "continueAfterNotOverwrittenCheckBox";
        this.continueAfterNotOverwrittenCheckBox.UseVisualStyleBackColor = true;
        // 
        // continueAfterNotOverwrittenHintLabel
        // 
        resources.ApplyResources(this.continueAfterNotOverwrittenHintLabel, "continueAfterNotOverwrittenHintLabel");
        this.continueAfterNotOverwrittenHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.continueAfterNotOverwrittenHintLabel.Name = "continueAfterNotOverwrittenHintLabel";
        // 
        // retryGroupBox
        // 
        resources.ApplyResources(this.retryGroupBox, "retryGroupBox");
        this.retryGroupBox.Controls.Add(this.retryTableLayoutPanel);
        this.retryGroupBox.Name = "retryGroupBox";
        this.retryGroupBox.TabStop = false;
        // 
        // retryTableLayoutPanel
        // 
        resources.ApplyResources(this.retryTableLayoutPanel, "retryTableLayoutPanel");
        this.retryTableLayoutPanel.Controls.Add(this.retryActiveCheckBox, 0, 0);
        this.retryTableLayoutPanel.Controls.Add(this.retryFlowLayoutPanel, 0, 1);
        this.retryTableLayoutPanel.Controls.Add(this.treatRecurringFilesAsNewCheckBox, 0, 2);
        this.retryTableLayoutPanel.Controls.Add(this.treatRecurringFilesAsNewHintLabel, 0, 3);
        this.retryTableLayoutPanel.Controls.Add(this.reprocessFlowLayoutPanel, 0, 4);
        this.retryTableLayoutPanel.Controls.Add(this.reprocessHintLabel, 0, 5);
        this.retryTableLayoutPanel.Name = "retryTableLayoutPanel";
        // 
        // retryActiveCheckBox
        // 
        resources.ApplyResources(this.retryActiveCheckBox, "retryActiveCheckBox");
        this.retryActiveCheckBox.Name = "retryActiveCheckBox";
        this.retryActiveCheckBox.UseVisualStyleBackColor = true;
        // 
        // retryFlowLayoutPanel
        // 
        resources.ApplyResources(this.retryFlowLayoutPanel, "retryFlowLayoutPanel");
        this.retryFlowLayoutPanel.Controls.Add(this.maxRetriesLabel);
        this.retryFlowLayoutPanel.Controls.Add(this.maxRetriesNumericUpDown);
        this.retryFlowLayoutPanel.Controls.Add(this.retryIntervalLabel);
        this.retryFlowLayoutPanel.Controls.Add(this.retryIntervalNumericUpDown);
        this.retryFlowLayoutPanel.Controls.Add(this.retryUnitComboBox);
        this.retryFlowLayoutPanel.Name = "retryFlowLayoutPanel";
        // 
        // maxRetriesLabel
        // 
        resources.ApplyResources(this.maxRetriesLabel, "maxRetriesLabel");
        this.maxRetriesLabel.Name = "maxRetriesLabel";
        // 
        // maxRetriesNumericUpDown
        // 
        resources.ApplyResources(this.maxRetriesNumericUpDown, "maxRetriesNumericUpDown");
        this.maxRetriesNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.maxRetriesNumericUpDown.Name = "maxRetriesNumericUpDown";
        this.maxRetriesNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // retryIntervalLabel
        // 
        resources.ApplyResources(this.retryIntervalLabel, "retryIntervalLabel");
        this.retryIntervalLabel.Name = "retryIntervalLabel";
        // 
        // retryIntervalNumericUpDown
        // 
        resources.ApplyResources(this.retryIntervalNumericUpDown, "retryIntervalNumericUpDown");
        this.retryIntervalNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.retryIntervalNumericUpDown.Name = "retryIntervalNumericUpDown";
        this.retryIntervalNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // retryUnitComboBox
        // 
        this.retryUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.retryUnitComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.retryUnitComboBox, "retryUnitComboBox");
        this.retryUnitComboBox.Name = "retryUnitComboBox";
        // 
        // treatRecurringFilesAsNewCheckBox
        // 
        resources.ApplyResources(this.treatRecurringFilesAsNewCheckBox, "treatRecurringFilesAsNewCheckBox");
        this.treatRecurringFilesAsNewCheckBox.Name = "treatRecurringFilesAsNewCheckBox";
        this.treatRecurringFilesAsNewCheckBox.UseVisualStyleBackColor = true;
        // 
        // treatRecurringFilesAsNewHintLabel
        // 
        resources.ApplyResources(this.treatRecurringFilesAsNewHintLabel, "treatRecurringFilesAsNewHintLabel");
        this.treatRecurringFilesAsNewHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.treatRecurringFilesAsNewHintLabel.Name = "treatRecurringFilesAsNewHintLabel";
        // 
        // reprocessFlowLayoutPanel
        // 
        resources.ApplyResources(this.reprocessFlowLayoutPanel, "reprocessFlowLayoutPanel");
        this.reprocessFlowLayoutPanel.Controls.Add(this.reprocessFileCheckBox);
        this.reprocessFlowLayoutPanel.Controls.Add(this.reprocessIterationsNumericUpDown);
        this.reprocessFlowLayoutPanel.Name = "reprocessFlowLayoutPanel";
        // 
        // reprocessFileCheckBox
        // 
        resources.ApplyResources(this.reprocessFileCheckBox, "reprocessFileCheckBox");
        this.reprocessFileCheckBox.Name = "reprocessFileCheckBox";
        this.reprocessFileCheckBox.UseVisualStyleBackColor = true;
        this.reprocessFileCheckBox.CheckedChanged += new System.EventHandler(this.ReprocessFileCheckBox_CheckedChanged);
        // 
        // reprocessIterationsNumericUpDown
        // 
        resources.ApplyResources(this.reprocessIterationsNumericUpDown, "reprocessIterationsNumericUpDown");
        this.reprocessIterationsNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
        this.reprocessIterationsNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.reprocessIterationsNumericUpDown.Name = "reprocessIterationsNumericUpDown";
        this.reprocessIterationsNumericUpDown.Value = new decimal(new int[] { 3, 0, 0, 0 });
        // 
        // reprocessHintLabel
        // 
        resources.ApplyResources(this.reprocessHintLabel, "reprocessHintLabel");
        this.reprocessHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.reprocessHintLabel.Name = "reprocessHintLabel";
        // 
        // postponementGroupBox
        // 
        resources.ApplyResources(this.postponementGroupBox, "postponementGroupBox");
        this.postponementGroupBox.Controls.Add(this.postponementFlowLayoutPanel);
        this.postponementGroupBox.Name = "postponementGroupBox";
        this.postponementGroupBox.TabStop = false;
        // 
        // postponementFlowLayoutPanel
        // 
        resources.ApplyResources(this.postponementFlowLayoutPanel, "postponementFlowLayoutPanel");
        this.postponementFlowLayoutPanel.Controls.Add(this.postponeProcessingCheckBox);
        this.postponementFlowLayoutPanel.Controls.Add(this.postponeValueFlowLayoutPanel);
        this.postponementFlowLayoutPanel.Controls.Add(this.postponeHintLabel);
        this.postponementFlowLayoutPanel.Name = "postponementFlowLayoutPanel";
        // 
        // postponeProcessingCheckBox
        // 
        resources.ApplyResources(this.postponeProcessingCheckBox, "postponeProcessingCheckBox");
        this.postponeProcessingCheckBox.Name = "postponeProcessingCheckBox";
        this.postponeProcessingCheckBox.UseVisualStyleBackColor = true;
        this.postponeProcessingCheckBox.CheckedChanged += new System.EventHandler(this.PostponeProcessingCheckBox_CheckedChanged);
        // 
        // postponeValueFlowLayoutPanel
        // 
        resources.ApplyResources(this.postponeValueFlowLayoutPanel, "postponeValueFlowLayoutPanel");
        this.postponeValueFlowLayoutPanel.Controls.Add(this.postponeByLabel);
        this.postponeValueFlowLayoutPanel.Controls.Add(this.postponeValueNumericUpDown);
        this.postponeValueFlowLayoutPanel.Controls.Add(this.postponeUnitComboBox);
        this.postponeValueFlowLayoutPanel.Name = "postponeValueFlowLayoutPanel";
        // 
        // postponeByLabel
        // 
        resources.ApplyResources(this.postponeByLabel, "postponeByLabel");
        this.postponeByLabel.Name = "postponeByLabel";
        // 
        // postponeValueNumericUpDown
        // 
        resources.ApplyResources(this.postponeValueNumericUpDown, "postponeValueNumericUpDown");
        this.postponeValueNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
        this.postponeValueNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.postponeValueNumericUpDown.Name = "postponeValueNumericUpDown";
        this.postponeValueNumericUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
        // 
        // postponeUnitComboBox
        // 
        this.postponeUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.postponeUnitComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.postponeUnitComboBox, "postponeUnitComboBox");
        this.postponeUnitComboBox.Name = "postponeUnitComboBox";
        // 
        // postponeHintLabel
        // 
        resources.ApplyResources(this.postponeHintLabel, "postponeHintLabel");
        this.postponeHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.postponeHintLabel.Name = "postponeHintLabel";
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
        this.descriptionLabel.ForeColor = System.Drawing.Color.DimGray;
        this.descriptionLabel.Name = "descriptionLabel";
        //
        // ProfileOptionsEditor
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainTableLayoutPanel);
        this.Controls.Add(this.descriptionLabel);
        this.DoubleBuffered = true;
        this.Name = "ProfileOptionsEditor";
        this.mainTableLayoutPanel.ResumeLayout(false);
        this.mainTableLayoutPanel.PerformLayout();
        this.scheduleFlowLayoutPanel.ResumeLayout(false);
        this.scheduleFlowLayoutPanel.PerformLayout();
        this.delayFlowLayoutPanel.ResumeLayout(false);
        this.delayFlowLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.delayNumericUpDown)).EndInit();
        this.retryGroupBox.ResumeLayout(false);
        this.retryGroupBox.PerformLayout();
        this.retryTableLayoutPanel.ResumeLayout(false);
        this.retryTableLayoutPanel.PerformLayout();
        this.retryFlowLayoutPanel.ResumeLayout(false);
        this.retryFlowLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.maxRetriesNumericUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.retryIntervalNumericUpDown)).EndInit();
        this.reprocessFlowLayoutPanel.ResumeLayout(false);
        this.reprocessFlowLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.reprocessIterationsNumericUpDown)).EndInit();
        this.postponementGroupBox.ResumeLayout(false);
        this.postponementGroupBox.PerformLayout();
        this.postponementFlowLayoutPanel.ResumeLayout(false);
        this.postponementFlowLayoutPanel.PerformLayout();
        this.postponeValueFlowLayoutPanel.ResumeLayout(false);
        this.postponeValueFlowLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.postponeValueNumericUpDown)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.CheckBox extractValuesOnlyOnceCheckBox;
    private System.Windows.Forms.Label extractValuesOnlyOnceHintLabel;
    private System.Windows.Forms.Label fileGroupWaitLabel;
    private System.Windows.Forms.ComboBox fileGroupWaitModeComboBox;
    private System.Windows.Forms.CheckedListBox fileGroupProfilesCheckedListBox;
    private System.Windows.Forms.CheckBox useProcessingScheduleCheckBox;
    private System.Windows.Forms.FlowLayoutPanel scheduleFlowLayoutPanel;
    private System.Windows.Forms.Button editScheduleButton;
    private System.Windows.Forms.TextBox scheduleSummaryTextBox;
    private System.Windows.Forms.FlowLayoutPanel delayFlowLayoutPanel;
    private System.Windows.Forms.Label delayLabel;
    private System.Windows.Forms.NumericUpDown delayNumericUpDown;
    private System.Windows.Forms.Label delaySecondsLabel;
    private System.Windows.Forms.Label delayHintLabel;
    private System.Windows.Forms.CheckBox revalidateFilterCheckBox;
    private System.Windows.Forms.Label revalidateFilterHintLabel;
    private System.Windows.Forms.CheckBox continueAfterNotOverwrittenCheckBox;
    private System.Windows.Forms.Label continueAfterNotOverwrittenHintLabel;
    private System.Windows.Forms.CheckBox keepSignedFilesCheckBox;
    private System.Windows.Forms.Label keepSignedFilesHintLabel;
    private System.Windows.Forms.GroupBox retryGroupBox;
    private System.Windows.Forms.TableLayoutPanel retryTableLayoutPanel;
    private System.Windows.Forms.CheckBox retryActiveCheckBox;
    private System.Windows.Forms.FlowLayoutPanel retryFlowLayoutPanel;
    private System.Windows.Forms.Label maxRetriesLabel;
    private System.Windows.Forms.NumericUpDown maxRetriesNumericUpDown;
    private System.Windows.Forms.Label retryIntervalLabel;
    private System.Windows.Forms.NumericUpDown retryIntervalNumericUpDown;
    private System.Windows.Forms.ComboBox retryUnitComboBox;
    private System.Windows.Forms.CheckBox treatRecurringFilesAsNewCheckBox;
    private System.Windows.Forms.Label treatRecurringFilesAsNewHintLabel;
    private System.Windows.Forms.FlowLayoutPanel reprocessFlowLayoutPanel;
    private System.Windows.Forms.CheckBox reprocessFileCheckBox;
    private System.Windows.Forms.NumericUpDown reprocessIterationsNumericUpDown;
    private System.Windows.Forms.Label reprocessHintLabel;
    private System.Windows.Forms.GroupBox postponementGroupBox;
    private System.Windows.Forms.FlowLayoutPanel postponementFlowLayoutPanel;
    private System.Windows.Forms.CheckBox postponeProcessingCheckBox;
    private System.Windows.Forms.FlowLayoutPanel postponeValueFlowLayoutPanel;
    private System.Windows.Forms.Label postponeByLabel;
    private System.Windows.Forms.NumericUpDown postponeValueNumericUpDown;
    private System.Windows.Forms.ComboBox postponeUnitComboBox;
    private System.Windows.Forms.Label postponeHintLabel;
}
