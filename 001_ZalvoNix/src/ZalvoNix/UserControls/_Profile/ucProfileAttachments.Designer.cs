using PDFShared.Classes;

namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileAttachments
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileAttachments));
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.vwFilter = new ZalvoNix.UserControls.ucFilterGroupText();
            this.gbMain.SuspendLayout();
            this.tpnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.Controls.Add(this.tpnlMain);
            this.gbMain.ForeColor = System.Drawing.Color.Gray;
            this.gbMain.Name = "gbMain";
            this.gbMain.TabStop = false;
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.vwFilter, 0, 0);
            this.tpnlMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tpnlMain.Name = "tpnlMain";
            // 
            // vwFilter
            // 
            resources.ApplyResources(this.vwFilter, "vwFilter");
            this.vwFilter.FilterTextC = "";
            this.vwFilter.FilterTextDNC = "";
            this.vwFilter.Name = "vwFilter";
            this.vwFilter.OnChange = null;
            // 
            // ucProfileAttachments
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.gbMain);
            this.DoubleBuffered = true;
            this.Name = "ucProfileAttachments";
            this.Load += new System.EventHandler(this.ucProfileAttachments_Load);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.tpnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private ucFilterGroupText vwFilter;
    }
}
