using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed class PrintSettingsPanel2 : System.Windows.Forms.UserControl, IGroupBoxSource
{
    private System.ComponentModel.IContainer components;
    private PrintSettingsPanel settingsPanel;
    private System.Windows.Forms.Label statusLabel;
    private System.Windows.Forms.Panel contentPanel;
    private System.Windows.Forms.GroupBox settingsGroupBox;

    public PrintSettingsPanel2()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Sets the status message label text.
    /// </summary>
    public void SetStatusText(string text)
    {
        this.statusLabel.Text = text;
    }

    /// <summary>
    /// Returns the text provided by the print settings editor.
    /// </summary>
    public string GetSummary()
    {
        return this.settingsPanel.GetSelectedPagesText();
    }

    /// <summary>
    /// Applies the page print settings of the given task settings.
    /// </summary>
    public void ApplySettings(PDFShared.Classes.TaskSettingsPrint taskSettings)
    {
        settingsPanel.ApplySettings(taskSettings.PrintSettings);
    }

    /// <summary>
    /// Sets the profile and populates the UI.
    /// </summary>
    public void LoadSettings(PDFShared.Classes.Profile profile, PDFShared.Classes.TaskSettingsPrint taskSettings)
    {
        settingsPanel.LoadSettings(profile, taskSettings.PrintSettings);
    }

    /// <summary>
    /// Returns whether the print settings editor has a valid file storage.
    /// </summary>
    public bool HasValidFileStorage()
    {
        return settingsPanel.HasValidFileStorage();
    }

    /// <summary>
    /// Returns the Settings GroupBox for external reference.
    /// </summary>
    public GroupBox GetGroupBox()
    {
        return settingsGroupBox;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager vbResources = new ComponentResourceManager(typeof(PrintSettingsPanel2));

        this.statusLabel = new Label();
        this.contentPanel = new Panel();
        this.settingsGroupBox = new GroupBox();
        this.settingsPanel = new PrintSettingsPanel();
        this.contentPanel.SuspendLayout();
        this.settingsGroupBox.SuspendLayout();
        this.SuspendLayout();

        // statusLabel - Label
        vbResources.ApplyResources(this.statusLabel, "dje_zE74L27UKM4XNGYA_ejd");
        this.statusLabel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        this.statusLabel.ForeColor = System.Drawing.Color.DimGray;
        this.statusLabel.Name = "dje_zE74L27UKM4XNGYA_ejd";

        // contentPanel - Panel
        vbResources.ApplyResources(this.contentPanel, "dje_zGBD4EASM_ejd");
        this.contentPanel.Controls.Add(this.settingsGroupBox);
        this.contentPanel.Name = "dje_zGBD4EASM_ejd";

        // settingsGroupBox - GroupBox
        vbResources.ApplyResources(this.settingsGroupBox, "dje_zHBA2YV3TKMQHHRQ_ejd");
        this.settingsGroupBox.Controls.Add(this.settingsPanel);
        this.settingsGroupBox.ForeColor = System.Drawing.Color.Gray;
        this.settingsGroupBox.Name = "dje_zHBA2YV3TKMQHHRQ_ejd";
        this.settingsGroupBox.TabStop = false;

        // settingsPanel - Print settings editor (UserControl)
        vbResources.ApplyResources(this.settingsPanel, "dje_zE9RU6SVEZAGMBY2_ejd");
        this.settingsPanel.BackColor = System.Drawing.SystemColors.Window;
        this.settingsPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.settingsPanel.Name = "dje_zE9RU6SVEZAGMBY2_ejd";

        // Me (UserControl)
        vbResources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.contentPanel);
        this.Controls.Add(this.statusLabel);
        this.DoubleBuffered = true;
        this.Name = "AxForms";
        this.contentPanel.ResumeLayout(false);
        this.contentPanel.PerformLayout();
        this.settingsGroupBox.ResumeLayout(false);
        this.settingsGroupBox.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
