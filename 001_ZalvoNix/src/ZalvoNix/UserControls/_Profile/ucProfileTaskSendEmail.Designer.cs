namespace ZalvoNix.UserControls._Profile
{
  partial class ucProfileTaskSendEmail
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileTaskSendEmail));
      this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
      this.vwGeneral = new ZalvoNix.UserControls._Profile.ucProfileTaskGeneral();
      this.tcMain = new System.Windows.Forms.TabControl();
      this.tpgRecipients = new System.Windows.Forms.TabPage();
      this.vwRecipients = new ZalvoNix.UserControls._Profile.ucProfileEmailRecipients();
      this.tpgNachricht = new System.Windows.Forms.TabPage();
      this.vwMessageText = new ZalvoNix.UserControls._Profile.ucProfileEmailMessageText();
      this.tpgAdditionalStaticAttachments = new System.Windows.Forms.TabPage();
      this.vwStaticFiles = new ZalvoNix.UserControls._Profile.ucProfileEmailAdditionalStaticFiles();
      this.tpgAdditionalDynamicAttachments = new System.Windows.Forms.TabPage();
      this.vwDynamicFiles = new ZalvoNix.UserControls._Profile.ucProfileEmailAdditionalStaticFiles();
      this.tpgOther = new System.Windows.Forms.TabPage();
      this.lblOpenSendSettings = new System.Windows.Forms.LinkLabel();
      this.tpnlMain.SuspendLayout();
      this.tcMain.SuspendLayout();
      this.tpgRecipients.SuspendLayout();
      this.tpgNachricht.SuspendLayout();
      this.tpgAdditionalStaticAttachments.SuspendLayout();
      this.tpgAdditionalDynamicAttachments.SuspendLayout();
      this.tpgOther.SuspendLayout();
      this.SuspendLayout();
      // 
      // tpnlMain
      // 
      resources.ApplyResources(this.tpnlMain, "tpnlMain");
      this.tpnlMain.Controls.Add(this.vwGeneral, 0, 0);
      this.tpnlMain.Controls.Add(this.tcMain, 0, 1);
      this.tpnlMain.Name = "tpnlMain";
      // 
      // vwGeneral
      // 
      this.vwGeneral.Active = false;
      this.vwGeneral.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.vwGeneral, "vwGeneral");
      this.vwGeneral.Name = "vwGeneral";
      this.vwGeneral.OnActiveChanged = null;
      this.vwGeneral.TaskType = PDFShared.Classes.TaskSettings.Types.SendEmail;
      // 
      // tcMain
      // 
      resources.ApplyResources(this.tcMain, "tcMain");
      this.tcMain.Controls.Add(this.tpgRecipients);
      this.tcMain.Controls.Add(this.tpgNachricht);
      this.tcMain.Controls.Add(this.tpgAdditionalStaticAttachments);
      this.tcMain.Controls.Add(this.tpgAdditionalDynamicAttachments);
      this.tcMain.Controls.Add(this.tpgOther);
      this.tcMain.Name = "tcMain";
      this.tcMain.SelectedIndex = 0;
      // 
      // tpgRecipients
      // 
      this.tpgRecipients.Controls.Add(this.vwRecipients);
      resources.ApplyResources(this.tpgRecipients, "tpgRecipients");
      this.tpgRecipients.Name = "tpgRecipients";
      this.tpgRecipients.UseVisualStyleBackColor = true;
      // 
      // vwRecipients
      // 
      this.vwRecipients.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.vwRecipients, "vwRecipients");
      this.vwRecipients.Name = "vwRecipients";
      // 
      // tpgNachricht
      // 
      this.tpgNachricht.Controls.Add(this.vwMessageText);
      resources.ApplyResources(this.tpgNachricht, "tpgNachricht");
      this.tpgNachricht.Name = "tpgNachricht";
      this.tpgNachricht.UseVisualStyleBackColor = true;
      // 
      // vwMessageText
      // 
      this.vwMessageText.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.vwMessageText, "vwMessageText");
      this.vwMessageText.Name = "vwMessageText";
      // 
      // tpgAdditionalStaticAttachments
      // 
      this.tpgAdditionalStaticAttachments.Controls.Add(this.vwStaticFiles);
      resources.ApplyResources(this.tpgAdditionalStaticAttachments, "tpgAdditionalStaticAttachments");
      this.tpgAdditionalStaticAttachments.Name = "tpgAdditionalStaticAttachments";
      this.tpgAdditionalStaticAttachments.UseVisualStyleBackColor = true;
      // 
      // vwStaticFiles
      // 
      this.vwStaticFiles.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.vwStaticFiles, "vwStaticFiles");
      this.vwStaticFiles.Name = "vwStaticFiles";
      // 
      // tpgAdditionalDynamicAttachments
      // 
      this.tpgAdditionalDynamicAttachments.Controls.Add(this.vwDynamicFiles);
      resources.ApplyResources(this.tpgAdditionalDynamicAttachments, "tpgAdditionalDynamicAttachments");
      this.tpgAdditionalDynamicAttachments.Name = "tpgAdditionalDynamicAttachments";
      this.tpgAdditionalDynamicAttachments.UseVisualStyleBackColor = true;
      // 
      // vwDynamicFiles
      // 
      this.vwDynamicFiles.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.vwDynamicFiles, "vwDynamicFiles");
      this.vwDynamicFiles.Name = "vwDynamicFiles";
      // 
      // tpgOther
      // 
      this.tpgOther.Controls.Add(this.lblOpenSendSettings);
      resources.ApplyResources(this.tpgOther, "tpgOther");
      this.tpgOther.Name = "tpgOther";
      this.tpgOther.UseVisualStyleBackColor = true;
      // 
      // lblOpenSendSettings
      // 
      resources.ApplyResources(this.lblOpenSendSettings, "lblOpenSendSettings");
      this.lblOpenSendSettings.Name = "lblOpenSendSettings";
      this.lblOpenSendSettings.TabStop = true;
      this.lblOpenSendSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblOpenSendSettings_LinkClicked);
      // 
      // ucProfileTaskSendEmail
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.tpnlMain);
      this.Name = "ucProfileTaskSendEmail";
      this.Load += new System.EventHandler(this.ucProfileTaskSendEmail_Load);
      this.tpnlMain.ResumeLayout(false);
      this.tpnlMain.PerformLayout();
      this.tcMain.ResumeLayout(false);
      this.tpgRecipients.ResumeLayout(false);
      this.tpgNachricht.ResumeLayout(false);
      this.tpgAdditionalStaticAttachments.ResumeLayout(false);
      this.tpgAdditionalDynamicAttachments.ResumeLayout(false);
      this.tpgOther.ResumeLayout(false);
      this.tpgOther.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private ucProfileTaskGeneral vwGeneral;
    private System.Windows.Forms.TableLayoutPanel tpnlMain;
    private System.Windows.Forms.TabControl tcMain;
    private System.Windows.Forms.TabPage tpgRecipients;
    private ucProfileEmailRecipients vwRecipients;
    private System.Windows.Forms.TabPage tpgNachricht;
    private System.Windows.Forms.TabPage tpgAdditionalStaticAttachments;
    private ucProfileEmailMessageText vwMessageText;
    private ucProfileEmailAdditionalStaticFiles vwStaticFiles;
    private System.Windows.Forms.TabPage tpgAdditionalDynamicAttachments;
    private ucProfileEmailAdditionalStaticFiles vwDynamicFiles;
    private System.Windows.Forms.TabPage tpgOther;
    private System.Windows.Forms.LinkLabel lblOpenSendSettings;
  }
}
