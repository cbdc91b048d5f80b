namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileNotifications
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileNotifications));
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbRecipientsOnNoMatch = new System.Windows.Forms.ComboBox();
            this.chkNotifyOnNoMatch = new System.Windows.Forms.CheckBox();
            this.cbRecipientsOnError = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.tpnlPlaySound = new System.Windows.Forms.TableLayoutPanel();
            this.tbSoundFile = new System.Windows.Forms.TextBox();
            this.btnExecuteSelectSound = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.chkNotifyOnError = new System.Windows.Forms.CheckBox();
            this.chkNotifyOnSuccess = new System.Windows.Forms.CheckBox();
            this.cbRecipientsOnSuccess = new System.Windows.Forms.ComboBox();
            this.chkPlaySound = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.tmrDeselect = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tpnlPlaySound.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cbRecipientsOnNoMatch, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.chkNotifyOnNoMatch, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbRecipientsOnError, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tpnlPlaySound, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.chkNotifyOnError, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkNotifyOnSuccess, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbRecipientsOnSuccess, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkPlaySound, 0, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cbRecipientsOnNoMatch
            // 
            resources.ApplyResources(this.cbRecipientsOnNoMatch, "cbRecipientsOnNoMatch");
            this.cbRecipientsOnNoMatch.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cbRecipientsOnNoMatch.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbRecipientsOnNoMatch.FormattingEnabled = true;
            this.cbRecipientsOnNoMatch.Name = "cbRecipientsOnNoMatch";
            this.cbRecipientsOnNoMatch.Leave += new System.EventHandler(this.cbRecipientsOnNoMatch_Leave);
            // 
            // chkNotifyOnNoMatch
            // 
            resources.ApplyResources(this.chkNotifyOnNoMatch, "chkNotifyOnNoMatch");
            this.chkNotifyOnNoMatch.Name = "chkNotifyOnNoMatch";
            this.chkNotifyOnNoMatch.UseVisualStyleBackColor = true;
            this.chkNotifyOnNoMatch.CheckedChanged += new System.EventHandler(this.chkNotifyOnNoMatch_CheckedChanged);
            // 
            // cbRecipientsOnError
            // 
            resources.ApplyResources(this.cbRecipientsOnError, "cbRecipientsOnError");
            this.cbRecipientsOnError.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cbRecipientsOnError.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbRecipientsOnError.FormattingEnabled = true;
            this.cbRecipientsOnError.Name = "cbRecipientsOnError";
            this.cbRecipientsOnError.Leave += new System.EventHandler(this.cbRecipientsOnError_Leave);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.label4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Gray;
            this.label4.Name = "label4";
            // 
            // tpnlPlaySound
            // 
            resources.ApplyResources(this.tpnlPlaySound, "tpnlPlaySound");
            this.tpnlPlaySound.Controls.Add(this.tbSoundFile, 0, 0);
            this.tpnlPlaySound.Controls.Add(this.btnExecuteSelectSound, 1, 0);
            this.tpnlPlaySound.Name = "tpnlPlaySound";
            // 
            // tbSoundFile
            // 
            resources.ApplyResources(this.tbSoundFile, "tbSoundFile");
            this.tbSoundFile.Name = "tbSoundFile";
            // 
            // btnExecuteSelectSound
            // 
            resources.ApplyResources(this.btnExecuteSelectSound, "btnExecuteSelectSound");
            this.btnExecuteSelectSound.Name = "btnExecuteSelectSound";
            this.btnExecuteSelectSound.UseVisualStyleBackColor = true;
            this.btnExecuteSelectSound.Click += new System.EventHandler(this.btnExecuteSelectSound_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkNotifyOnError
            // 
            resources.ApplyResources(this.chkNotifyOnError, "chkNotifyOnError");
            this.chkNotifyOnError.Name = "chkNotifyOnError";
            this.chkNotifyOnError.UseVisualStyleBackColor = true;
            this.chkNotifyOnError.CheckedChanged += new System.EventHandler(this.chkNotifyOnError_CheckedChanged);
            // 
            // chkNotifyOnSuccess
            // 
            resources.ApplyResources(this.chkNotifyOnSuccess, "chkNotifyOnSuccess");
            this.chkNotifyOnSuccess.Name = "chkNotifyOnSuccess";
            this.chkNotifyOnSuccess.UseVisualStyleBackColor = true;
            this.chkNotifyOnSuccess.CheckedChanged += new System.EventHandler(this.chkNotifyOnSuccess_CheckedChanged);
            // 
            // cbRecipientsOnSuccess
            // 
            resources.ApplyResources(this.cbRecipientsOnSuccess, "cbRecipientsOnSuccess");
            this.cbRecipientsOnSuccess.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cbRecipientsOnSuccess.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbRecipientsOnSuccess.FormattingEnabled = true;
            this.cbRecipientsOnSuccess.Name = "cbRecipientsOnSuccess";
            this.cbRecipientsOnSuccess.Leave += new System.EventHandler(this.cbRecipients_Leave);
            // 
            // chkPlaySound
            // 
            resources.ApplyResources(this.chkPlaySound, "chkPlaySound");
            this.chkPlaySound.Name = "chkPlaySound";
            this.chkPlaySound.UseVisualStyleBackColor = true;
            this.chkPlaySound.CheckedChanged += new System.EventHandler(this.chkExecutePlay_CheckedChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // tmrDeselect
            // 
            this.tmrDeselect.Interval = 10;
            this.tmrDeselect.Tick += new System.EventHandler(this.tmrDeselect_Tick);
            // 
            // ucProfileNotifications
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label15);
            this.Name = "ucProfileNotifications";
            this.Load += new System.EventHandler(this.ucProfileNotifications_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tpnlPlaySound.ResumeLayout(false);
            this.tpnlPlaySound.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.CheckBox chkNotifyOnError;
        private System.Windows.Forms.CheckBox chkNotifyOnSuccess;
        private System.Windows.Forms.ComboBox cbRecipientsOnSuccess;
        private System.Windows.Forms.Timer tmrDeselect;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkPlaySound;
        private System.Windows.Forms.TableLayoutPanel tpnlPlaySound;
        private System.Windows.Forms.TextBox tbSoundFile;
        private System.Windows.Forms.Button btnExecuteSelectSound;
        private System.Windows.Forms.ComboBox cbRecipientsOnNoMatch;
        private System.Windows.Forms.CheckBox chkNotifyOnNoMatch;
        private System.Windows.Forms.ComboBox cbRecipientsOnError;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label4;
    }
}
