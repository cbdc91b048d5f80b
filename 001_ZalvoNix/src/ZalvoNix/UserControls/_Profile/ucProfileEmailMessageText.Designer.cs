namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileEmailMessageText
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileEmailMessageText));
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.tpnlSubjectPlaceholder = new System.Windows.Forms.TableLayoutPanel();
            this.lblSubFolderCaption = new System.Windows.Forms.Label();
            this.lblSubjectPlaceholders = new System.Windows.Forms.LinkLabel();
            this.tpnlMessage = new System.Windows.Forms.TableLayoutPanel();
            this.tpnlMessagePlaceholder = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMessagePlaceholders = new System.Windows.Forms.LinkLabel();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.chkSendHTMLMessage = new System.Windows.Forms.CheckBox();
            this.tbSubject = new System.Windows.Forms.TextBox();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tpnlMain.SuspendLayout();
            this.tpnlSubjectPlaceholder.SuspendLayout();
            this.tpnlMessage.SuspendLayout();
            this.tpnlMessagePlaceholder.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.tpnlSubjectPlaceholder, 0, 0);
            this.tpnlMain.Controls.Add(this.tpnlMessage, 0, 2);
            this.tpnlMain.Controls.Add(this.chkSendHTMLMessage, 0, 3);
            this.tpnlMain.Controls.Add(this.tbSubject, 0, 1);
            this.tpnlMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tpnlMain.Name = "tpnlMain";
            // 
            // tpnlSubjectPlaceholder
            // 
            resources.ApplyResources(this.tpnlSubjectPlaceholder, "tpnlSubjectPlaceholder");
            this.tpnlSubjectPlaceholder.Controls.Add(this.lblSubFolderCaption, 0, 0);
            this.tpnlSubjectPlaceholder.Controls.Add(this.lblSubjectPlaceholders, 1, 0);
            this.tpnlSubjectPlaceholder.Name = "tpnlSubjectPlaceholder";
            // 
            // lblSubFolderCaption
            // 
            resources.ApplyResources(this.lblSubFolderCaption, "lblSubFolderCaption");
            this.lblSubFolderCaption.Name = "lblSubFolderCaption";
            // 
            // lblSubjectPlaceholders
            // 
            resources.ApplyResources(this.lblSubjectPlaceholders, "lblSubjectPlaceholders");
            this.lblSubjectPlaceholders.Name = "lblSubjectPlaceholders";
            this.lblSubjectPlaceholders.TabStop = true;
            this.lblSubjectPlaceholders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSubjectPlaceholders_LinkClicked);
            this.lblSubjectPlaceholders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblSubjectPlaceholders_MouseUp);
            // 
            // tpnlMessage
            // 
            resources.ApplyResources(this.tpnlMessage, "tpnlMessage");
            this.tpnlMessage.Controls.Add(this.tpnlMessagePlaceholder, 0, 0);
            this.tpnlMessage.Controls.Add(this.tbMessage, 0, 1);
            this.tpnlMessage.Name = "tpnlMessage";
            // 
            // tpnlMessagePlaceholder
            // 
            resources.ApplyResources(this.tpnlMessagePlaceholder, "tpnlMessagePlaceholder");
            this.tpnlMessagePlaceholder.Controls.Add(this.label1, 0, 0);
            this.tpnlMessagePlaceholder.Controls.Add(this.lblMessagePlaceholders, 1, 0);
            this.tpnlMessagePlaceholder.Name = "tpnlMessagePlaceholder";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblMessagePlaceholders
            // 
            resources.ApplyResources(this.lblMessagePlaceholders, "lblMessagePlaceholders");
            this.lblMessagePlaceholders.Name = "lblMessagePlaceholders";
            this.lblMessagePlaceholders.TabStop = true;
            this.lblMessagePlaceholders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMessagePlaceholders_LinkClicked);
            this.lblMessagePlaceholders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblMessagePlaceholders_MouseUp);
            // 
            // tbMessage
            // 
            this.tbMessage.AcceptsReturn = true;
            this.tbMessage.AcceptsTab = true;
            resources.ApplyResources(this.tbMessage, "tbMessage");
            this.tbMessage.Name = "tbMessage";
            // 
            // chkSendHTMLMessage
            // 
            resources.ApplyResources(this.chkSendHTMLMessage, "chkSendHTMLMessage");
            this.chkSendHTMLMessage.Name = "chkSendHTMLMessage";
            this.chkSendHTMLMessage.UseVisualStyleBackColor = true;
            // 
            // tbSubject
            // 
            resources.ApplyResources(this.tbSubject, "tbSubject");
            this.tbSubject.Name = "tbSubject";
            // 
            // cmsMain
            // 
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.cmsMain.Name = "cmsMain";
            resources.ApplyResources(this.cmsMain, "cmsMain");
            this.cmsMain.Tag = "PropertyReader. ";
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // ucProfileEmailMessageText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.Name = "ucProfileEmailMessageText";
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.tpnlSubjectPlaceholder.ResumeLayout(false);
            this.tpnlSubjectPlaceholder.PerformLayout();
            this.tpnlMessage.ResumeLayout(false);
            this.tpnlMessage.PerformLayout();
            this.tpnlMessagePlaceholder.ResumeLayout(false);
            this.tpnlMessagePlaceholder.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.TableLayoutPanel tpnlMessage;
        private System.Windows.Forms.TextBox tbMessage;
        private System.Windows.Forms.CheckBox chkSendHTMLMessage;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.TextBox tbSubject;
        private System.Windows.Forms.TableLayoutPanel tpnlSubjectPlaceholder;
        private System.Windows.Forms.Label lblSubFolderCaption;
        private System.Windows.Forms.LinkLabel lblSubjectPlaceholders;
        private System.Windows.Forms.TableLayoutPanel tpnlMessagePlaceholder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lblMessagePlaceholders;
    }
}
