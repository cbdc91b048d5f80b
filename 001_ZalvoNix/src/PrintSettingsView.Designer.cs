public sealed class PrintSettingsView : System.Windows.Forms.UserControl
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private PagePrintSettingsControl pagePrintSettingsControl;
    private System.Windows.Forms.Label labelTitle;
    private System.Windows.Forms.Panel panelMain;
    private System.Windows.Forms.GroupBox groupBoxSettings;

    public PrintSettingsView()
    {
        InitializeComponent();
    }

    public void SetTitle(string title)
    {
        labelTitle.Text = title;
    }

    public void SaveSettings(PDFShared.Classes.TaskSettingsPrint taskSettings)
    {
        this.pagePrintSettingsControl.ApplySettings(taskSettings.PrintSettings);
    }

    public void LoadSettings(PDFShared.Classes.TaskSettingsPrint taskSettings)
    {
        this.pagePrintSettingsControl.LoadSettings(new PDFShared.Classes.Profile(), taskSettings.PrintSettings);
    }

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if(disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintSettingsView));
        this.labelTitle = new System.Windows.Forms.Label();
        this.panelMain = new System.Windows.Forms.Panel();
        this.groupBoxSettings = new System.Windows.Forms.GroupBox();
        this.pagePrintSettingsControl = new PagePrintSettingsControl();
        this.panelMain.SuspendLayout();
        this.groupBoxSettings.SuspendLayout();
        this.SuspendLayout();
        // 
        // labelTitle
        // 
        resources.ApplyResources(this.labelTitle, ResourceStrings2.Lookup(-734813635));
        this.labelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.labelTitle.ForeColor = System.Drawing.Color.DimGray;
        this.labelTitle.Name = ResourceStrings2.Lookup(-734813635);
        // 
        // panelMain
        // 
        resources.ApplyResources(this.panelMain, ResourceStrings2.Lookup(-734790781));
        this.panelMain.Controls.Add(this.groupBoxSettings);
        this.panelMain.Name = ResourceStrings2.Lookup(-734790781);
        // 
        // groupBoxSettings
        // 
        resources.ApplyResources(this.groupBoxSettings, ResourceStrings2.Lookup(-734790724));
        this.groupBoxSettings.Controls.Add(this.pagePrintSettingsControl);
        this.groupBoxSettings.ForeColor = System.Drawing.Color.Gray;
        this.groupBoxSettings.Name = ResourceStrings2.Lookup(-734790724);
        this.groupBoxSettings.TabStop = false;
        // 
        // pagePrintSettingsControl
        // 
        resources.ApplyResources(this.pagePrintSettingsControl, ResourceStrings2.Lookup(-734815595));
        this.pagePrintSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.pagePrintSettingsControl.ForeColor = System.Drawing.SystemColors.ControlText;
        this.pagePrintSettingsControl.Name = ResourceStrings2.Lookup(-734815595);
        // 
        // PrintSettingsView
        // 
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.panelMain);
        this.Controls.Add(this.labelTitle);
        this.DoubleBuffered = true;
        this.Name = ResourceStrings2.Lookup(-734815581);
        this.panelMain.ResumeLayout(false);
        this.panelMain.PerformLayout();
        this.groupBoxSettings.ResumeLayout(false);
        this.groupBoxSettings.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}
