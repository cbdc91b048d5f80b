partial class PurposeSettingsControl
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
        if ( disposing && (components != null) )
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PurposeSettingsControl));
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.separatorPanel = new System.Windows.Forms.Panel();
        this.purposeTabControl = new System.Windows.Forms.TabControl();
        this.editTabPage = new System.Windows.Forms.TabPage();
        this.editSettings = new AnnotationSettingsControl();
        this.notesTabPage = new System.Windows.Forms.TabPage();
        this.notesSettings = new AnnotationSettingsControl();
        this.purposeTabControl.SuspendLayout();
        this.editTabPage.SuspendLayout();
        this.notesTabPage.SuspendLayout();
        this.SuspendLayout();
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.descriptionLabel, ResourceStrings2.Lookup(-734808273));
        this.descriptionLabel.ForeColor = System.Drawing.Color.DimGray;
        this.descriptionLabel.Name = ResourceStrings2.Lookup(-734808273);
        // 
        // separatorPanel
        // 
        resources.ApplyResources(this.separatorPanel, ResourceStrings2.Lookup(-734808259));
        this.separatorPanel.Name = ResourceStrings2.Lookup(-734808259);
        // 
        // purposeTabControl
        // 
        this.purposeTabControl.Controls.Add(this.notesTabPage);
        this.purposeTabControl.Controls.Add(this.editTabPage);
        resources.ApplyResources(this.purposeTabControl, ResourceStrings2.Lookup(-734809917));
        this.purposeTabControl.Name = ResourceStrings2.Lookup(-734809917);
        this.purposeTabControl.SelectedIndex = 0;
        this.purposeTabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabSelectedIndexChanged);
        // 
        // editTabPage
        // 
        this.editTabPage.Controls.Add(this.editSettings);
        resources.ApplyResources(this.editTabPage, ResourceStrings2.Lookup(-734809898));
        this.editTabPage.Name = ResourceStrings2.Lookup(-734809898);
        this.editTabPage.UseVisualStyleBackColor = true;
        // 
        // editSettings
        // 
        this.editSettings.SetSelectionChangedHandler(null);
        resources.ApplyResources(this.editSettings, ResourceStrings2.Lookup(-734809873));
        this.editSettings.BackColor = System.Drawing.SystemColors.Window;
        this.editSettings.Name = ResourceStrings2.Lookup(-734809873);
        this.editSettings.SetPurpose(PDFShared.Classes._Options.SendSettings.Purposes.Notification);
        // 
        // notesTabPage
        // 
        this.notesTabPage.Controls.Add(this.notesSettings);
        resources.ApplyResources(this.notesTabPage, ResourceStrings2.Lookup(-734809975));
        this.notesTabPage.Name = ResourceStrings2.Lookup(-734809975);
        this.notesTabPage.UseVisualStyleBackColor = true;
        // 
        // notesSettings
        // 
        this.notesSettings.SetSelectionChangedHandler(null);
        resources.ApplyResources(this.notesSettings, ResourceStrings2.Lookup(-734809946));
        this.notesSettings.BackColor = System.Drawing.SystemColors.Window;
        this.notesSettings.Name = ResourceStrings2.Lookup(-734809946);
        this.notesSettings.SetPurpose(PDFShared.Classes._Options.SendSettings.Purposes.Notification);
        // 
        // PurposeSettingsControl
        // 
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.purposeTabControl);
        this.Controls.Add(this.separatorPanel);
        this.Controls.Add(this.descriptionLabel);
        this.Name = ResourceStrings2.Lookup(-734810048);
        this.purposeTabControl.ResumeLayout(false);
        this.editTabPage.ResumeLayout(false);
        this.editTabPage.PerformLayout();
        this.notesTabPage.ResumeLayout(false);
        this.notesTabPage.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.Panel separatorPanel;
    private System.Windows.Forms.TabControl purposeTabControl;
    private System.Windows.Forms.TabPage editTabPage;
    private System.Windows.Forms.TabPage notesTabPage;
    private AnnotationSettingsControl editSettings;
    private AnnotationSettingsControl notesSettings;
}
