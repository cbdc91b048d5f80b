/// <summary>Control for configuring an "Email" task.</summary>
public sealed partial class SendEmailSettingsControl
{
    /// <summary>Required designer variable.</summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>Clean up any resources being used.</summary>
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
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendEmailSettingsControl));
        this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.subjectHeaderTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.subjectLabel = new System.Windows.Forms.Label();
        this.subjectInsertPlaceHolderLinkLabel = new System.Windows.Forms.LinkLabel();
        this.messageTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.messageHeaderTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.messageLabel = new System.Windows.Forms.Label();
        this.messageInsertPlaceHolderLinkLabel = new System.Windows.Forms.LinkLabel();
        this.messageTextBox = new System.Windows.Forms.TextBox();
        this.sendHtmlCheckBox = new System.Windows.Forms.CheckBox();
        this.subjectTextBox = new System.Windows.Forms.TextBox();
        this.saveAsDraftCheckBox = new System.Windows.Forms.CheckBox();
        this.openDraftCheckBox = new System.Windows.Forms.CheckBox();
        this.subjectContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.messageContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.mainTableLayoutPanel.SuspendLayout();
        this.subjectHeaderTableLayoutPanel.SuspendLayout();
        this.messageTableLayoutPanel.SuspendLayout();
        this.messageHeaderTableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainTableLayoutPanel
        // 
        resources.ApplyResources(this.mainTableLayoutPanel, "dje_zE5F7552FFJQQLU2_ejd");
        this.mainTableLayoutPanel.Controls.Add(this.subjectHeaderTableLayoutPanel, 0, 0);
        this.mainTableLayoutPanel.Controls.Add(this.messageTableLayoutPanel, 0, 2);
        this.mainTableLayoutPanel.Controls.Add(this.sendHtmlCheckBox, 0, 3);
        this.mainTableLayoutPanel.Controls.Add(this.subjectTextBox, 0, 1);
        this.mainTableLayoutPanel.Controls.Add(this.saveAsDraftCheckBox, 0, 4);
        this.mainTableLayoutPanel.Controls.Add(this.openDraftCheckBox, 0, 5);
        this.mainTableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.mainTableLayoutPanel.Name = "dje_zE5F7552FFJQQLU2_ejd";
        // 
        // subjectHeaderTableLayoutPanel
        // 
        resources.ApplyResources(this.subjectHeaderTableLayoutPanel, "dje_zG6ZDJNGGKA4NHTVNH9RZW_ejd");
        this.subjectHeaderTableLayoutPanel.Controls.Add(this.subjectLabel, 0, 0);
        this.subjectHeaderTableLayoutPanel.Controls.Add(this.subjectInsertPlaceHolderLinkLabel, 1, 0);
        this.subjectHeaderTableLayoutPanel.Name = "dje_zG6ZDJNGGKA4NHTVNH9RZW_ejd";
        // 
        // subjectLabel
        // 
        resources.ApplyResources(this.subjectLabel, "dje_z4BPS5DKELDXKEERULVZD3_ejd");
        this.subjectLabel.Name = "dje_z4BPS5DKELDXKEERULVZD3_ejd";
        // 
        // subjectInsertPlaceHolderLinkLabel
        // 
        resources.ApplyResources(this.subjectInsertPlaceHolderLinkLabel, "dje_zRPAPQRJ53F5SDWZ_ejd");
        this.subjectInsertPlaceHolderLinkLabel.Name = "dje_zRPAPQRJ53F5SDWZ_ejd";
        this.subjectInsertPlaceHolderLinkLabel.TabStop = true;
        this.subjectInsertPlaceHolderLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SubjectInsertPlaceHolderLinkLabel_LinkClicked);
        this.subjectInsertPlaceHolderLinkLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SubjectInsertPlaceHolderLinkLabel_MouseUp);
        // 
        // messageTableLayoutPanel
        // 
        resources.ApplyResources(this.messageTableLayoutPanel, "dje_z3X8KYJHL8GY6AKZ_ejd");
        this.messageTableLayoutPanel.Controls.Add(this.messageHeaderTableLayoutPanel, 0, 0);
        this.messageTableLayoutPanel.Controls.Add(this.messageTextBox, 0, 1);
        this.messageTableLayoutPanel.Name = "dje_z3X8KYJHL8GY6AKZ_ejd";
        // 
        // messageHeaderTableLayoutPanel
        // 
        resources.ApplyResources(this.messageHeaderTableLayoutPanel, "dje_z7DR7RD2FULK9LL2_ejd");
        this.messageHeaderTableLayoutPanel.Controls.Add(this.messageLabel, 0, 0);
        this.messageHeaderTableLayoutPanel.Controls.Add(this.messageInsertPlaceHolderLinkLabel, 1, 0);
        this.messageHeaderTableLayoutPanel.Name = "dje_z7DR7RD2FULK9LL2_ejd";
        // 
        // messageLabel
        // 
        resources.ApplyResources(this.messageLabel, "dje_z83L233Y2_ejd");
        this.messageLabel.Name = "dje_z83L233Y2_ejd";
        // 
        // messageInsertPlaceHolderLinkLabel
        // 
        resources.ApplyResources(this.messageInsertPlaceHolderLinkLabel, "dje_zPXKSACKZ5C77J9A_ejd");
        this.messageInsertPlaceHolderLinkLabel.Name = "dje_zPXKSACKZ5C77J9A_ejd";
        this.messageInsertPlaceHolderLinkLabel.TabStop = true;
        this.messageInsertPlaceHolderLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MessageInsertPlaceHolderLinkLabel_LinkClicked);
        this.messageInsertPlaceHolderLinkLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MessageInsertPlaceHolderLinkLabel_MouseUp);
        // 
        // messageTextBox
        // 
        this.messageTextBox.AcceptsReturn = true;
        this.messageTextBox.AcceptsTab = true;
        resources.ApplyResources(this.messageTextBox, "dje_zJUJ6WPHH_ejd");
        this.messageTextBox.Name = "dje_zJUJ6WPHH_ejd";
        // 
        // sendHtmlCheckBox
        // 
        resources.ApplyResources(this.sendHtmlCheckBox, "dje_zRWWG9EWN8A5CPRZ_ejd");
        this.sendHtmlCheckBox.Name = "dje_zRWWG9EWN8A5CPRZ_ejd";
        this.sendHtmlCheckBox.UseVisualStyleBackColor = true;
        // 
        // subjectTextBox
        // 
        resources.ApplyResources(this.subjectTextBox, "dje_zDWWKD339FETR3SZ_ejd");
        this.subjectTextBox.Name = "dje_zDWWKD339FETR3SZ_ejd";
        // 
        // saveAsDraftCheckBox
        // 
        resources.ApplyResources(this.saveAsDraftCheckBox, "dje_zCNZVQK8EHGHYS52TY344R_ejd");
        this.saveAsDraftCheckBox.Name = "dje_zCNZVQK8EHGHYS52TY344R_ejd";
        this.saveAsDraftCheckBox.UseVisualStyleBackColor = true;
        // 
        // openDraftCheckBox
        // 
        resources.ApplyResources(this.openDraftCheckBox, "dje_zFG2TCSBA83LBJQA_ejd");
        this.openDraftCheckBox.Name = "dje_zFG2TCSBA83LBJQA_ejd";
        this.openDraftCheckBox.UseVisualStyleBackColor = true;
        // 
        // subjectContextMenuStrip
        // 
        this.subjectContextMenuStrip.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.subjectContextMenuStrip.Name = "dje_z8NDQDR4H5FWAB3Q_ejd";
        resources.ApplyResources(this.subjectContextMenuStrip, "dje_z8NDQDR4H5FWAB3Q_ejd");
        this.subjectContextMenuStrip.Tag = "DataPlaceHolder";
        this.subjectContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.SubjectContextMenuStrip_Opening);
        // 
        // messageContextMenuStrip
        // 
        this.messageContextMenuStrip.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.messageContextMenuStrip.Name = "dje_z8NDQDR4H5FWAB3Q_ejd";
        resources.ApplyResources(this.messageContextMenuStrip, "dje_zCXPNUX2GRZWBLHZ_ejd");
        this.messageContextMenuStrip.Tag = "DataPlaceHolder";
        this.messageContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.MessageContextMenuStrip_Opening);
        // 
        // SendEmailSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainTableLayoutPanel);
        this.Name = "dje_zMQ9H8DAWWD54YPV6BVNAPTLXJ5EY8SQ5U4NXHPLS73F73C2_ejd";
        this.mainTableLayoutPanel.ResumeLayout(false);
        this.mainTableLayoutPanel.PerformLayout();
        this.subjectHeaderTableLayoutPanel.ResumeLayout(false);
        this.subjectHeaderTableLayoutPanel.PerformLayout();
        this.messageTableLayoutPanel.ResumeLayout(false);
        this.messageTableLayoutPanel.PerformLayout();
        this.messageHeaderTableLayoutPanel.ResumeLayout(false);
        this.messageHeaderTableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);

    }



    #endregion
    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel messageTableLayoutPanel;
    private System.Windows.Forms.TextBox messageTextBox;
    private System.Windows.Forms.CheckBox sendHtmlCheckBox;
    private System.Windows.Forms.ContextMenuStrip subjectContextMenuStrip;
    private System.Windows.Forms.TextBox subjectTextBox;
    private System.Windows.Forms.TableLayoutPanel subjectHeaderTableLayoutPanel;
    private System.Windows.Forms.Label subjectLabel;
    private System.Windows.Forms.LinkLabel subjectInsertPlaceHolderLinkLabel;
    private System.Windows.Forms.TableLayoutPanel messageHeaderTableLayoutPanel;
    private System.Windows.Forms.Label messageLabel;
    private System.Windows.Forms.LinkLabel messageInsertPlaceHolderLinkLabel;
    private System.Windows.Forms.CheckBox saveAsDraftCheckBox;
    private System.Windows.Forms.CheckBox openDraftCheckBox;
    private System.Windows.Forms.ContextMenuStrip messageContextMenuStrip;
}
