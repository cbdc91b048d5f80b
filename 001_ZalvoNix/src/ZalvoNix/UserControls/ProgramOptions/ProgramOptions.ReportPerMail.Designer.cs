using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Options;

namespace ZalvoNix.UserControls.ProgramOptions
{
    partial class ucProgramOptionsReportPerMail
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProgramOptionsReportPerMail));
            this.tpnlSettings = new System.Windows.Forms.TableLayoutPanel();
            this.tpnlRecipients = new System.Windows.Forms.TableLayoutPanel();
            this.tbRecipients = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tpnlPeriod = new System.Windows.Forms.TableLayoutPanel();
            this.lblPeriodDays = new System.Windows.Forms.Label();
            this.udPeriodDays = new System.Windows.Forms.NumericUpDown();
            this.cbPeriods = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tpnlInterval = new System.Windows.Forms.TableLayoutPanel();
            this.fpnlTimeDetails = new System.Windows.Forms.FlowLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.fpnlDateDetails = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.cbWeekdays = new System.Windows.Forms.ComboBox();
            this.cbDaysOfMonth = new System.Windows.Forms.ComboBox();
            this.cbIntervals = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.chkSendReport = new System.Windows.Forms.CheckBox();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.tpnlSettings.SuspendLayout();
            this.tpnlRecipients.SuspendLayout();
            this.tpnlPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPeriodDays)).BeginInit();
            this.tpnlInterval.SuspendLayout();
            this.fpnlTimeDetails.SuspendLayout();
            this.fpnlDateDetails.SuspendLayout();
            this.tpnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpnlSettings
            // 
            resources.ApplyResources(this.tpnlSettings, "tpnlSettings");
            this.tpnlSettings.Controls.Add(this.tpnlRecipients, 0, 1);
            this.tpnlSettings.Controls.Add(this.tpnlPeriod, 0, 3);
            this.tpnlSettings.Controls.Add(this.tpnlInterval, 0, 0);
            this.tpnlSettings.Name = "tpnlSettings";
            // 
            // tpnlRecipients
            // 
            resources.ApplyResources(this.tpnlRecipients, "tpnlRecipients");
            this.tpnlRecipients.Controls.Add(this.tbRecipients, 1, 1);
            this.tpnlRecipients.Controls.Add(this.label8, 0, 1);
            this.tpnlRecipients.Controls.Add(this.label7, 1, 0);
            this.tpnlRecipients.Name = "tpnlRecipients";
            // 
            // tbRecipients
            // 
            resources.ApplyResources(this.tbRecipients, "tbRecipients");
            this.tbRecipients.Name = "tbRecipients";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Gray;
            this.label7.Name = "label7";
            // 
            // tpnlPeriod
            // 
            resources.ApplyResources(this.tpnlPeriod, "tpnlPeriod");
            this.tpnlPeriod.Controls.Add(this.lblPeriodDays, 3, 0);
            this.tpnlPeriod.Controls.Add(this.udPeriodDays, 2, 0);
            this.tpnlPeriod.Controls.Add(this.cbPeriods, 1, 0);
            this.tpnlPeriod.Controls.Add(this.label1, 0, 0);
            this.tpnlPeriod.Name = "tpnlPeriod";
            // 
            // lblPeriodDays
            // 
            resources.ApplyResources(this.lblPeriodDays, "lblPeriodDays");
            this.lblPeriodDays.Name = "lblPeriodDays";
            // 
            // udPeriodDays
            // 
            resources.ApplyResources(this.udPeriodDays, "udPeriodDays");
            this.udPeriodDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udPeriodDays.Name = "udPeriodDays";
            this.udPeriodDays.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // cbPeriods
            // 
            this.cbPeriods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeriods.FormattingEnabled = true;
            resources.ApplyResources(this.cbPeriods, "cbPeriods");
            this.cbPeriods.Name = "cbPeriods";
            this.cbPeriods.SelectedIndexChanged += new System.EventHandler(this.cbPeriods_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tpnlInterval
            // 
            resources.ApplyResources(this.tpnlInterval, "tpnlInterval");
            this.tpnlInterval.Controls.Add(this.fpnlTimeDetails, 3, 0);
            this.tpnlInterval.Controls.Add(this.fpnlDateDetails, 2, 0);
            this.tpnlInterval.Controls.Add(this.cbIntervals, 1, 0);
            this.tpnlInterval.Controls.Add(this.label3, 0, 0);
            this.tpnlInterval.Name = "tpnlInterval";
            // 
            // fpnlTimeDetails
            // 
            resources.ApplyResources(this.fpnlTimeDetails, "fpnlTimeDetails");
            this.fpnlTimeDetails.Controls.Add(this.label5);
            this.fpnlTimeDetails.Controls.Add(this.dtpTime);
            this.fpnlTimeDetails.Name = "fpnlTimeDetails";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dtpTime
            // 
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dtpTime, "dtpTime");
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            // 
            // fpnlDateDetails
            // 
            resources.ApplyResources(this.fpnlDateDetails, "fpnlDateDetails");
            this.fpnlDateDetails.Controls.Add(this.label4);
            this.fpnlDateDetails.Controls.Add(this.cbWeekdays);
            this.fpnlDateDetails.Controls.Add(this.cbDaysOfMonth);
            this.fpnlDateDetails.Name = "fpnlDateDetails";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbWeekdays
            // 
            this.cbWeekdays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWeekdays.FormattingEnabled = true;
            resources.ApplyResources(this.cbWeekdays, "cbWeekdays");
            this.cbWeekdays.Name = "cbWeekdays";
            // 
            // cbDaysOfMonth
            // 
            this.cbDaysOfMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDaysOfMonth.FormattingEnabled = true;
            resources.ApplyResources(this.cbDaysOfMonth, "cbDaysOfMonth");
            this.cbDaysOfMonth.Name = "cbDaysOfMonth";
            // 
            // cbIntervals
            // 
            this.cbIntervals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIntervals.FormattingEnabled = true;
            resources.ApplyResources(this.cbIntervals, "cbIntervals");
            this.cbIntervals.Name = "cbIntervals";
            this.cbIntervals.SelectedIndexChanged += new System.EventHandler(this.cbIntervals_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // chkSendReport
            // 
            resources.ApplyResources(this.chkSendReport, "chkSendReport");
            this.chkSendReport.Name = "chkSendReport";
            this.chkSendReport.UseVisualStyleBackColor = true;
            this.chkSendReport.CheckedChanged += new System.EventHandler(this.chkSendReport_CheckedChanged);
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.chkSendReport, 0, 0);
            this.tpnlMain.Controls.Add(this.tpnlSettings, 0, 1);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // ucProgramOptionsReportPerMail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.Controls.Add(this.label15);
            this.DoubleBuffered = true;
            this.Name = "ucProgramOptionsReportPerMail";
            this.Load += new System.EventHandler(this.ucProgramOptionsReportPerMail_Load);
            this.tpnlSettings.ResumeLayout(false);
            this.tpnlSettings.PerformLayout();
            this.tpnlRecipients.ResumeLayout(false);
            this.tpnlRecipients.PerformLayout();
            this.tpnlPeriod.ResumeLayout(false);
            this.tpnlPeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPeriodDays)).EndInit();
            this.tpnlInterval.ResumeLayout(false);
            this.tpnlInterval.PerformLayout();
            this.fpnlTimeDetails.ResumeLayout(false);
            this.fpnlTimeDetails.PerformLayout();
            this.fpnlDateDetails.ResumeLayout(false);
            this.fpnlDateDetails.PerformLayout();
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tpnlSettings;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbIntervals;
        private System.Windows.Forms.FlowLayoutPanel fpnlDateDetails;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbWeekdays;
        private System.Windows.Forms.ComboBox cbDaysOfMonth;
        private System.Windows.Forms.FlowLayoutPanel fpnlTimeDetails;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.CheckBox chkSendReport;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPeriods;
        private System.Windows.Forms.NumericUpDown udPeriodDays;
        private System.Windows.Forms.Label lblPeriodDays;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.TableLayoutPanel tpnlPeriod;
        private System.Windows.Forms.TableLayoutPanel tpnlRecipients;
        private TextBox tbRecipients;
        private Label label8;
        private Label label7;
        private TableLayoutPanel tpnlInterval;
    }
}
