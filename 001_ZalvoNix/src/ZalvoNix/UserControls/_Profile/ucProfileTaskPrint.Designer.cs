namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileTaskPrint
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ZalvoNix.UserControls._Profile.ucProfilePrintSettings vwPrintSettings;
        private ucProfileTaskGeneral vwGeneral;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.Label label2;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileTaskPrint));
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.vwGeneral = new ZalvoNix.UserControls._Profile.ucProfileTaskGeneral();
            this.vwPrintSettings = new ZalvoNix.UserControls._Profile.ucProfilePrintSettings();
            this.tpnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            //  tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.label2, 0, 2);
            this.tpnlMain.Controls.Add(this.vwGeneral, 0, 0);
            this.tpnlMain.Controls.Add(this.vwPrintSettings, 0, 1);
            this.tpnlMain.Name = "tpnlMain";
            // 
            //  label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Name = "label2";
            // 
            //  vwGeneral
            // 
            this.vwGeneral.Active = false;
            resources.ApplyResources(this.vwGeneral, "vwGeneral");
            this.vwGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.vwGeneral.Name = "vwGeneral";
            this.vwGeneral.OnActiveChanged = null;
            this.vwGeneral.TaskType = PDFShared.Classes.TaskSettings.Types.Print;
            // 
            //  vwPrintSettings
            // 
            resources.ApplyResources(this.vwPrintSettings, "vwPrintSettings");
            this.vwPrintSettings.BackColor = System.Drawing.SystemColors.Window;
            this.vwPrintSettings.Name = "vwPrintSettings";
            // 
            //  ucProfileTaskPrint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.DoubleBuffered = true;
            this.Name = "ucProfileTaskPrint";
            this.Load += new System.EventHandler(this.ucProfileTaskPrint_Load);
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
