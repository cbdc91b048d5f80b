using PDFShared.CustomControls;
using ZalvoNix.Interfaces;

namespace PDFShared.CustomControls
{
    public sealed class CopyAdditionalFilesSettingsControl : global::System.Windows.Forms.UserControl, IGroupBoxSource
    {
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.GroupBox groupBox;
        private global::System.Windows.Forms.TableLayoutPanel mainLayout;
        private global::System.Windows.Forms.CheckBox checkBoxCopyAdditionYesNo;
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private global::System.Windows.Forms.Label lblCopyAdditionalFilesWaitingTime;
        private global::System.Windows.Forms.NumericUpDown numericUpDownCopyAdditionalFilesWaitingtimeInSeconds;
        private global::System.Windows.Forms.Label lblCopyAdditionFilesSeconds;

        public CopyAdditionalFilesSettingsControl()
        {
            this.InitializeComponent();
        }

        public void ApplyToSettings(global::PDFShared.Classes.CopyAdditionalFilesSettings copyAdditionalFilesSettings)
        {
            copyAdditionalFilesSettings.CopyRemainingFiles = this.checkBoxCopyAdditionYesNo.Checked;
            copyAdditionalFilesSettings.WaitingTimeInSeconds = (int) this.numericUpDownCopyAdditionalFilesWaitingtimeInSeconds.Value;
        }

        public void LoadFromSettings(global::PDFShared.Classes.CopyAdditionalFilesSettings copyAdditionalFilesSettings)
        {
            this.checkBoxCopyAdditionYesNo.Checked = copyAdditionalFilesSettings.CopyRemainingFiles;
            this.numericUpDownCopyAdditionalFilesWaitingtimeInSeconds.Value = (decimal) copyAdditionalFilesSettings.WaitingTimeInSeconds;
        }

        public global::System.Windows.Forms.GroupBox GetGroupBox()
        {
            return this.groupBox;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager obj = new global::System.ComponentModel.ComponentResourceManager(typeof(CopyAdditionalFilesSettingsControl));
            this.groupBox = new global::System.Windows.Forms.GroupBox();
            this.mainLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.checkBoxCopyAdditionYesNo = new global::System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2 = new global::System.Windows.Forms.TableLayoutPanel();
            this.lblCopyAdditionalFilesWaitingTime = new global::System.Windows.Forms.Label();
            this.numericUpDownCopyAdditionalFilesWaitingtimeInSeconds = new global::System.Windows.Forms.NumericUpDown();
            this.lblCopyAdditionFilesSeconds = new global::System.Windows.Forms.Label();
            this.groupBox.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDownCopyAdditionalFilesWaitingtimeInSeconds).BeginInit();
            this.SuspendLayout();
            obj.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Controls.Add(this.mainLayout);
            this.groupBox.ForeColor = global::System.Drawing.Color.Gray;
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            obj.ApplyResources(this.mainLayout, "tableLayoutPanel1");
            this.mainLayout.Controls.Add(this.checkBoxCopyAdditionYesNo, 0, 0);
            this.mainLayout.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.mainLayout.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.mainLayout.Name = "tableLayoutPanel1";
            obj.ApplyResources(this.checkBoxCopyAdditionYesNo, "checkBoxCopyAdditionYesNo");
            this.checkBoxCopyAdditionYesNo.Name = "checkBoxCopyAdditionYesNo";
            this.checkBoxCopyAdditionYesNo.UseVisualStyleBackColor = true;
            obj.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblCopyAdditionalFilesWaitingTime, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.numericUpDownCopyAdditionalFilesWaitingtimeInSeconds, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCopyAdditionFilesSeconds, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            obj.ApplyResources(this.lblCopyAdditionalFilesWaitingTime, "lblCopyAdditionalFilesWaitingTime");
            this.lblCopyAdditionalFilesWaitingTime.Name = "lblCopyAdditionalFilesWaitingTime";
            obj.ApplyResources(this.numericUpDownCopyAdditionalFilesWaitingtimeInSeconds, "numericUpDownCopyAdditionalFilesWaitingtimeInSeconds");
            this.numericUpDownCopyAdditionalFilesWaitingtimeInSeconds.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericUpDownCopyAdditionalFilesWaitingtimeInSeconds.Name = "numericUpDownCopyAdditionalFilesWaitingtimeInSeconds";
            obj.ApplyResources(this.lblCopyAdditionFilesSeconds, "lblCopyAdditionFilesSeconds");
            this.lblCopyAdditionFilesSeconds.Name = "lblCopyAdditionFilesSeconds";
            obj.ApplyResources(this, "$this");
            base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.SystemColors.Window;
            base.Controls.Add(this.groupBox);
            base.Name = "CopyAdditionalFilesSettingsControl";
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.mainLayout.ResumeLayout(false);
            this.mainLayout.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.numericUpDownCopyAdditionalFilesWaitingtimeInSeconds).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
