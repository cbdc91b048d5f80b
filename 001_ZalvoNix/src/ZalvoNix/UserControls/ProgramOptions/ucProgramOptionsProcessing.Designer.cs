namespace ZalvoNix.UserControls.ProgramOptions
{
    partial class ucProgramOptionsProcessing
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProgramOptionsProcessing));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tbRecipientsOnFilesWithoutText = new System.Windows.Forms.TextBox();
            this.fpnlRecipientsOnFilesWithoutText = new System.Windows.Forms.FlowLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.chkSendFilesWithoutText = new System.Windows.Forms.CheckBox();
            this.tpnlMoveFilesWithoutText = new System.Windows.Forms.TableLayoutPanel();
            this.tbPathForFilesWithoutText = new System.Windows.Forms.TextBox();
            this.btnSelectPathForFilesWithoutText = new System.Windows.Forms.Button();
            this.tpnlMoveFilesNotMatchingFilterCriteria = new System.Windows.Forms.TableLayoutPanel();
            this.tbPathForMoveFilesNotMatchingFilterCriteria = new System.Windows.Forms.TextBox();
            this.btnSelectPathForMoveFilesNotMatchingFilterCriteria = new System.Windows.Forms.Button();
            this.tpnlMoveFilesCausingErrors = new System.Windows.Forms.TableLayoutPanel();
            this.tbPathForFilesCausingErrors = new System.Windows.Forms.TextBox();
            this.btnSelectPathForFilesCausingErrors = new System.Windows.Forms.Button();
            this.chkNotifyOnErrors = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.udCheckInterval = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.udPauseUntilProcessingNextMessage = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkLimitProcessingWindow = new System.Windows.Forms.CheckBox();
            this.fpnlWeekdays = new System.Windows.Forms.FlowLayoutPanel();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.chkWednesday = new System.Windows.Forms.CheckBox();
            this.chkThursday = new System.Windows.Forms.CheckBox();
            this.chkFriday = new System.Windows.Forms.CheckBox();
            this.chkSaturday = new System.Windows.Forms.CheckBox();
            this.chkSunday = new System.Windows.Forms.CheckBox();
            this.fpnlFromTo = new System.Windows.Forms.FlowLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.chkLogErrors = new System.Windows.Forms.CheckBox();
            this.fpnlRecipientsOnErrors = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbRecipientsOnErrors = new System.Windows.Forms.TextBox();
            this.chkMoveFilesCausingErrors = new System.Windows.Forms.CheckBox();
            this.chkMoveFilesWithoutText = new System.Windows.Forms.CheckBox();
            this.chkMoveFilesNotMatchingFilterCriteria = new System.Windows.Forms.CheckBox();
            this.chkIgnoreFilesWithoutText = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.dlgSelectDirectory = new System.Windows.Forms.FolderBrowserDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.fpnlRecipientsOnFilesWithoutText.SuspendLayout();
            this.tpnlMoveFilesWithoutText.SuspendLayout();
            this.tpnlMoveFilesNotMatchingFilterCriteria.SuspendLayout();
            this.tpnlMoveFilesCausingErrors.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCheckInterval)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPauseUntilProcessingNextMessage)).BeginInit();
            this.fpnlWeekdays.SuspendLayout();
            this.fpnlFromTo.SuspendLayout();
            this.fpnlRecipientsOnErrors.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tbRecipientsOnFilesWithoutText, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.fpnlRecipientsOnFilesWithoutText, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.chkSendFilesWithoutText, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.tpnlMoveFilesWithoutText, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.tpnlMoveFilesNotMatchingFilterCriteria, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.tpnlMoveFilesCausingErrors, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.chkNotifyOnErrors, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkLimitProcessingWindow, 0, 18);
            this.tableLayoutPanel1.Controls.Add(this.fpnlWeekdays, 0, 19);
            this.tableLayoutPanel1.Controls.Add(this.fpnlFromTo, 0, 20);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkLogErrors, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.fpnlRecipientsOnErrors, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.tbRecipientsOnErrors, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.chkMoveFilesCausingErrors, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.chkMoveFilesWithoutText, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.chkMoveFilesNotMatchingFilterCriteria, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.chkIgnoreFilesWithoutText, 0, 17);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tbRecipientsOnFilesWithoutText
            // 
            resources.ApplyResources(this.tbRecipientsOnFilesWithoutText, "tbRecipientsOnFilesWithoutText");
            this.tbRecipientsOnFilesWithoutText.Name = "tbRecipientsOnFilesWithoutText";
            // 
            // fpnlRecipientsOnFilesWithoutText
            // 
            resources.ApplyResources(this.fpnlRecipientsOnFilesWithoutText, "fpnlRecipientsOnFilesWithoutText");
            this.fpnlRecipientsOnFilesWithoutText.Controls.Add(this.label6);
            this.fpnlRecipientsOnFilesWithoutText.Controls.Add(this.label10);
            this.fpnlRecipientsOnFilesWithoutText.Name = "fpnlRecipientsOnFilesWithoutText";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Gray;
            this.label10.Name = "label10";
            // 
            // chkSendFilesWithoutText
            // 
            resources.ApplyResources(this.chkSendFilesWithoutText, "chkSendFilesWithoutText");
            this.chkSendFilesWithoutText.Name = "chkSendFilesWithoutText";
            this.chkSendFilesWithoutText.UseVisualStyleBackColor = true;
            this.chkSendFilesWithoutText.CheckedChanged += new System.EventHandler(this.chkSendFilesWithoutText_CheckedChanged);
            // 
            // tpnlMoveFilesWithoutText
            // 
            resources.ApplyResources(this.tpnlMoveFilesWithoutText, "tpnlMoveFilesWithoutText");
            this.tpnlMoveFilesWithoutText.Controls.Add(this.tbPathForFilesWithoutText, 0, 0);
            this.tpnlMoveFilesWithoutText.Controls.Add(this.btnSelectPathForFilesWithoutText, 1, 0);
            this.tpnlMoveFilesWithoutText.Name = "tpnlMoveFilesWithoutText";
            // 
            // tbPathForFilesWithoutText
            // 
            resources.ApplyResources(this.tbPathForFilesWithoutText, "tbPathForFilesWithoutText");
            this.tbPathForFilesWithoutText.Name = "tbPathForFilesWithoutText";
            // 
            // btnSelectPathForFilesWithoutText
            // 
            resources.ApplyResources(this.btnSelectPathForFilesWithoutText, "btnSelectPathForFilesWithoutText");
            this.btnSelectPathForFilesWithoutText.Name = "btnSelectPathForFilesWithoutText";
            this.btnSelectPathForFilesWithoutText.UseVisualStyleBackColor = true;
            this.btnSelectPathForFilesWithoutText.Click += new System.EventHandler(this.btnSelectPathForFilesWithoutText_Click);
            // 
            // tpnlMoveFilesNotMatchingFilterCriteria
            // 
            resources.ApplyResources(this.tpnlMoveFilesNotMatchingFilterCriteria, "tpnlMoveFilesNotMatchingFilterCriteria");
            this.tpnlMoveFilesNotMatchingFilterCriteria.Controls.Add(this.tbPathForMoveFilesNotMatchingFilterCriteria, 0, 0);
            this.tpnlMoveFilesNotMatchingFilterCriteria.Controls.Add(this.btnSelectPathForMoveFilesNotMatchingFilterCriteria, 1, 0);
            this.tpnlMoveFilesNotMatchingFilterCriteria.Name = "tpnlMoveFilesNotMatchingFilterCriteria";
            // 
            // tbPathForMoveFilesNotMatchingFilterCriteria
            // 
            resources.ApplyResources(this.tbPathForMoveFilesNotMatchingFilterCriteria, "tbPathForMoveFilesNotMatchingFilterCriteria");
            this.tbPathForMoveFilesNotMatchingFilterCriteria.Name = "tbPathForMoveFilesNotMatchingFilterCriteria";
            // 
            // btnSelectPathForMoveFilesNotMatchingFilterCriteria
            // 
            resources.ApplyResources(this.btnSelectPathForMoveFilesNotMatchingFilterCriteria, "btnSelectPathForMoveFilesNotMatchingFilterCriteria");
            this.btnSelectPathForMoveFilesNotMatchingFilterCriteria.Name = "btnSelectPathForMoveFilesNotMatchingFilterCriteria";
            this.btnSelectPathForMoveFilesNotMatchingFilterCriteria.UseVisualStyleBackColor = true;
            this.btnSelectPathForMoveFilesNotMatchingFilterCriteria.Click += new System.EventHandler(this.btnSelectPathForMoveFilesNotMatchingFilterCriteria_Click);
            // 
            // tpnlMoveFilesCausingErrors
            // 
            resources.ApplyResources(this.tpnlMoveFilesCausingErrors, "tpnlMoveFilesCausingErrors");
            this.tpnlMoveFilesCausingErrors.Controls.Add(this.tbPathForFilesCausingErrors, 0, 0);
            this.tpnlMoveFilesCausingErrors.Controls.Add(this.btnSelectPathForFilesCausingErrors, 1, 0);
            this.tpnlMoveFilesCausingErrors.Name = "tpnlMoveFilesCausingErrors";
            // 
            // tbPathForFilesCausingErrors
            // 
            resources.ApplyResources(this.tbPathForFilesCausingErrors, "tbPathForFilesCausingErrors");
            this.tbPathForFilesCausingErrors.Name = "tbPathForFilesCausingErrors";
            // 
            // btnSelectPathForFilesCausingErrors
            // 
            resources.ApplyResources(this.btnSelectPathForFilesCausingErrors, "btnSelectPathForFilesCausingErrors");
            this.btnSelectPathForFilesCausingErrors.Name = "btnSelectPathForFilesCausingErrors";
            this.btnSelectPathForFilesCausingErrors.UseVisualStyleBackColor = true;
            this.btnSelectPathForFilesCausingErrors.Click += new System.EventHandler(this.btnSelectPathForFilesCausingErrors_Click);
            // 
            // chkNotifyOnErrors
            // 
            resources.ApplyResources(this.chkNotifyOnErrors, "chkNotifyOnErrors");
            this.chkNotifyOnErrors.Name = "chkNotifyOnErrors";
            this.chkNotifyOnErrors.UseVisualStyleBackColor = true;
            this.chkNotifyOnErrors.CheckedChanged += new System.EventHandler(this.chkNotifyOnErrors_CheckedChanged);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.udCheckInterval);
            this.flowLayoutPanel2.Controls.Add(this.label2);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // udCheckInterval
            // 
            resources.ApplyResources(this.udCheckInterval, "udCheckInterval");
            this.udCheckInterval.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.udCheckInterval.Name = "udCheckInterval";
            this.udCheckInterval.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.udPauseUntilProcessingNextMessage);
            this.flowLayoutPanel1.Controls.Add(this.label7);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // udPauseUntilProcessingNextMessage
            // 
            resources.ApplyResources(this.udPauseUntilProcessingNextMessage, "udPauseUntilProcessingNextMessage");
            this.udPauseUntilProcessingNextMessage.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.udPauseUntilProcessingNextMessage.Name = "udPauseUntilProcessingNextMessage";
            this.udPauseUntilProcessingNextMessage.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkLimitProcessingWindow
            // 
            resources.ApplyResources(this.chkLimitProcessingWindow, "chkLimitProcessingWindow");
            this.chkLimitProcessingWindow.Name = "chkLimitProcessingWindow";
            this.chkLimitProcessingWindow.UseVisualStyleBackColor = true;
            this.chkLimitProcessingWindow.CheckedChanged += new System.EventHandler(this.chkLimitProcessingWindow_CheckedChanged);
            // 
            // fpnlWeekdays
            // 
            resources.ApplyResources(this.fpnlWeekdays, "fpnlWeekdays");
            this.fpnlWeekdays.Controls.Add(this.chkMonday);
            this.fpnlWeekdays.Controls.Add(this.chkTuesday);
            this.fpnlWeekdays.Controls.Add(this.chkWednesday);
            this.fpnlWeekdays.Controls.Add(this.chkThursday);
            this.fpnlWeekdays.Controls.Add(this.chkFriday);
            this.fpnlWeekdays.Controls.Add(this.chkSaturday);
            this.fpnlWeekdays.Controls.Add(this.chkSunday);
            this.fpnlWeekdays.Name = "fpnlWeekdays";
            // 
            // chkMonday
            // 
            resources.ApplyResources(this.chkMonday, "chkMonday");
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.UseVisualStyleBackColor = true;
            // 
            // chkTuesday
            // 
            resources.ApplyResources(this.chkTuesday, "chkTuesday");
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.UseVisualStyleBackColor = true;
            // 
            // chkWednesday
            // 
            resources.ApplyResources(this.chkWednesday, "chkWednesday");
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.UseVisualStyleBackColor = true;
            // 
            // chkThursday
            // 
            resources.ApplyResources(this.chkThursday, "chkThursday");
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.UseVisualStyleBackColor = true;
            // 
            // chkFriday
            // 
            resources.ApplyResources(this.chkFriday, "chkFriday");
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.UseVisualStyleBackColor = true;
            // 
            // chkSaturday
            // 
            resources.ApplyResources(this.chkSaturday, "chkSaturday");
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.UseVisualStyleBackColor = true;
            // 
            // chkSunday
            // 
            resources.ApplyResources(this.chkSunday, "chkSunday");
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.UseVisualStyleBackColor = true;
            // 
            // fpnlFromTo
            // 
            resources.ApplyResources(this.fpnlFromTo, "fpnlFromTo");
            this.fpnlFromTo.Controls.Add(this.label8);
            this.fpnlFromTo.Controls.Add(this.dtpFrom);
            this.fpnlFromTo.Controls.Add(this.label9);
            this.fpnlFromTo.Controls.Add(this.dtpTo);
            this.fpnlFromTo.Name = "fpnlFromTo";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // dtpFrom
            // 
            resources.ApplyResources(this.dtpFrom, "dtpFrom");
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.ShowUpDown = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // dtpTo
            // 
            resources.ApplyResources(this.dtpTo, "dtpTo");
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.ShowUpDown = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkLogErrors
            // 
            resources.ApplyResources(this.chkLogErrors, "chkLogErrors");
            this.chkLogErrors.Name = "chkLogErrors";
            this.chkLogErrors.UseVisualStyleBackColor = true;
            // 
            // fpnlRecipientsOnErrors
            // 
            resources.ApplyResources(this.fpnlRecipientsOnErrors, "fpnlRecipientsOnErrors");
            this.fpnlRecipientsOnErrors.Controls.Add(this.label4);
            this.fpnlRecipientsOnErrors.Controls.Add(this.label5);
            this.fpnlRecipientsOnErrors.Name = "fpnlRecipientsOnErrors";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Name = "label5";
            // 
            // tbRecipientsOnErrors
            // 
            resources.ApplyResources(this.tbRecipientsOnErrors, "tbRecipientsOnErrors");
            this.tbRecipientsOnErrors.Name = "tbRecipientsOnErrors";
            // 
            // chkMoveFilesCausingErrors
            // 
            resources.ApplyResources(this.chkMoveFilesCausingErrors, "chkMoveFilesCausingErrors");
            this.chkMoveFilesCausingErrors.Name = "chkMoveFilesCausingErrors";
            this.chkMoveFilesCausingErrors.UseVisualStyleBackColor = true;
            this.chkMoveFilesCausingErrors.CheckedChanged += new System.EventHandler(this.chkMoveFilesCausingErrors_CheckedChanged);
            // 
            // chkMoveFilesWithoutText
            // 
            resources.ApplyResources(this.chkMoveFilesWithoutText, "chkMoveFilesWithoutText");
            this.chkMoveFilesWithoutText.Name = "chkMoveFilesWithoutText";
            this.chkMoveFilesWithoutText.UseVisualStyleBackColor = true;
            this.chkMoveFilesWithoutText.CheckedChanged += new System.EventHandler(this.chkMoveFilesWithoutText_CheckedChanged);
            // 
            // chkMoveFilesNotMatchingFilterCriteria
            // 
            resources.ApplyResources(this.chkMoveFilesNotMatchingFilterCriteria, "chkMoveFilesNotMatchingFilterCriteria");
            this.chkMoveFilesNotMatchingFilterCriteria.Name = "chkMoveFilesNotMatchingFilterCriteria";
            this.chkMoveFilesNotMatchingFilterCriteria.UseVisualStyleBackColor = true;
            this.chkMoveFilesNotMatchingFilterCriteria.CheckedChanged += new System.EventHandler(this.chkMoveFilesNotMatchingFilterCriteria_CheckedChanged);
            // 
            // chkIgnoreFilesWithoutText
            // 
            resources.ApplyResources(this.chkIgnoreFilesWithoutText, "chkIgnoreFilesWithoutText");
            this.chkIgnoreFilesWithoutText.Name = "chkIgnoreFilesWithoutText";
            this.chkIgnoreFilesWithoutText.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // dlgSelectDirectory
            // 
            resources.ApplyResources(this.dlgSelectDirectory, "dlgSelectDirectory");
            // 
            // ucProgramOptionsProcessing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label15);
            this.Name = "ucProgramOptionsProcessing";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.fpnlRecipientsOnFilesWithoutText.ResumeLayout(false);
            this.fpnlRecipientsOnFilesWithoutText.PerformLayout();
            this.tpnlMoveFilesWithoutText.ResumeLayout(false);
            this.tpnlMoveFilesWithoutText.PerformLayout();
            this.tpnlMoveFilesNotMatchingFilterCriteria.ResumeLayout(false);
            this.tpnlMoveFilesNotMatchingFilterCriteria.PerformLayout();
            this.tpnlMoveFilesCausingErrors.ResumeLayout(false);
            this.tpnlMoveFilesCausingErrors.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCheckInterval)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPauseUntilProcessingNextMessage)).EndInit();
            this.fpnlWeekdays.ResumeLayout(false);
            this.fpnlWeekdays.PerformLayout();
            this.fpnlFromTo.ResumeLayout(false);
            this.fpnlFromTo.PerformLayout();
            this.fpnlRecipientsOnErrors.ResumeLayout(false);
            this.fpnlRecipientsOnErrors.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.CheckBox chkLogErrors;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.NumericUpDown udPauseUntilProcessingNextMessage;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkLimitProcessingWindow;
        private System.Windows.Forms.FlowLayoutPanel fpnlWeekdays;
        private System.Windows.Forms.CheckBox chkMonday;
        private System.Windows.Forms.CheckBox chkTuesday;
        private System.Windows.Forms.CheckBox chkWednesday;
        private System.Windows.Forms.CheckBox chkThursday;
        private System.Windows.Forms.CheckBox chkFriday;
        private System.Windows.Forms.CheckBox chkSaturday;
        private System.Windows.Forms.CheckBox chkSunday;
        private System.Windows.Forms.FlowLayoutPanel fpnlFromTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.NumericUpDown udCheckInterval;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FolderBrowserDialog dlgSelectDirectory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkNotifyOnErrors;
        private System.Windows.Forms.FlowLayoutPanel fpnlRecipientsOnErrors;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbRecipientsOnErrors;
        private System.Windows.Forms.CheckBox chkMoveFilesCausingErrors;
        private System.Windows.Forms.CheckBox chkMoveFilesWithoutText;
        private System.Windows.Forms.CheckBox chkMoveFilesNotMatchingFilterCriteria;
        private System.Windows.Forms.TableLayoutPanel tpnlMoveFilesWithoutText;
        private System.Windows.Forms.TextBox tbPathForFilesWithoutText;
        private System.Windows.Forms.Button btnSelectPathForFilesWithoutText;
        private System.Windows.Forms.TableLayoutPanel tpnlMoveFilesNotMatchingFilterCriteria;
        private System.Windows.Forms.TextBox tbPathForMoveFilesNotMatchingFilterCriteria;
        private System.Windows.Forms.Button btnSelectPathForMoveFilesNotMatchingFilterCriteria;
        private System.Windows.Forms.TableLayoutPanel tpnlMoveFilesCausingErrors;
        private System.Windows.Forms.TextBox tbPathForFilesCausingErrors;
        private System.Windows.Forms.Button btnSelectPathForFilesCausingErrors;
        private System.Windows.Forms.TextBox tbRecipientsOnFilesWithoutText;
        private System.Windows.Forms.FlowLayoutPanel fpnlRecipientsOnFilesWithoutText;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox chkSendFilesWithoutText;
        private System.Windows.Forms.CheckBox chkIgnoreFilesWithoutText;
    }
}
