partial class ProfileEditorControl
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileEditorControl));
        tabControl_Profiles = new System.Windows.Forms.TabControl();
        tabPage_General = new System.Windows.Forms.TabPage();
        userControl_Settings_Profiles_General_PageSettings = new FileFilterPanel();
        tabPage_Matching = new System.Windows.Forms.TabPage();
        userControl_Settings_Profiles_General_MatchingSettings = new MetadataFilterPanel();
        tabPage_ExtractionRules = new System.Windows.Forms.TabPage();
        userControl_Settings_Profiles_General_ExtractionSettings = new ExtractionRuleListControl();
        tabPage_Filename = new System.Windows.Forms.TabPage();
        userControl_Settings_Profiles_FilenameExtraction_Output = new FilenameExtractionOutputControl();
        tabPage_TestFileExtraction = new System.Windows.Forms.TabPage();
        userControl_Settings_Profiles_TestFileExtraction_Output = new TestFileExtractionOutputControl();
        panel_Splitter = new System.Windows.Forms.Panel();
        label_ProfileName = new System.Windows.Forms.Label();
        tabControl_Profiles.SuspendLayout();
        tabPage_General.SuspendLayout();
        tabPage_Matching.SuspendLayout();
        tabPage_ExtractionRules.SuspendLayout();
        tabPage_Filename.SuspendLayout();
        tabPage_TestFileExtraction.SuspendLayout();
        SuspendLayout();
        // 
        // tabControl_Profiles
        // 
        tabControl_Profiles.Controls.Add(tabPage_General);
        tabControl_Profiles.Controls.Add(tabPage_Matching);
        tabControl_Profiles.Controls.Add(tabPage_ExtractionRules);
        tabControl_Profiles.Controls.Add(tabPage_Filename);
        tabControl_Profiles.Controls.Add(tabPage_TestFileExtraction);
        resources.ApplyResources(tabControl_Profiles, "tabControl_Profiles");
        tabControl_Profiles.Name = "tabControl_Profiles";
        tabControl_Profiles.SelectedIndex = 0;
        tabControl_Profiles.SelectedIndexChanged += new System.EventHandler(tabControl_Profiles_SelectedIndexChanged);
        // 
        // tabPage_General
        // 
        resources.ApplyResources(tabPage_General, "tabPage_General");
        tabPage_General.BackColor = System.Drawing.SystemColors.Window;
        tabPage_General.Controls.Add(userControl_Settings_Profiles_General_PageSettings);
        tabPage_General.Name = "tabPage_General";
        // 
        // userControl_Settings_Profiles_General_PageSettings
        // 
        resources.ApplyResources(userControl_Settings_Profiles_General_PageSettings, "userControl_Settings_Profiles_General_PageSettings");
        userControl_Settings_Profiles_General_PageSettings.BackColor = System.Drawing.SystemColors.Window;
        userControl_Settings_Profiles_General_PageSettings.Name = "userControl_Settings_Profiles_General_PageSettings";
        // 
        // tabPage_Matching
        // 
        resources.ApplyResources(tabPage_Matching, "tabPage_Matching");
        tabPage_Matching.BackColor = System.Drawing.SystemColors.Window;
        tabPage_Matching.Controls.Add(userControl_Settings_Profiles_General_MatchingSettings);
        tabPage_Matching.Name = "tabPage_Matching";
        // 
        // userControl_Settings_Profiles_General_MatchingSettings
        // 
        resources.ApplyResources(userControl_Settings_Profiles_General_MatchingSettings, "userControl_Settings_Profiles_General_MatchingSettings");
        userControl_Settings_Profiles_General_MatchingSettings.BackColor = System.Drawing.SystemColors.Window;
        userControl_Settings_Profiles_General_MatchingSettings.Name = "userControl_Settings_Profiles_General_MatchingSettings";
        // 
        // tabPage_ExtractionRules
        // 
        resources.ApplyResources(tabPage_ExtractionRules, "tabPage_ExtractionRules");
        tabPage_ExtractionRules.BackColor = System.Drawing.SystemColors.Window;
        tabPage_ExtractionRules.Controls.Add(userControl_Settings_Profiles_General_ExtractionSettings);
        tabPage_ExtractionRules.Name = "tabPage_ExtractionRules";
        // 
        // userControl_Settings_Profiles_General_ExtractionSettings
        // 
        userControl_Settings_Profiles_General_ExtractionSettings.BackColor = System.Drawing.SystemColors.Window;
        userControl_Settings_Profiles_General_ExtractionSettings.Dock = System.Windows.Forms.DockStyle.Fill;
        userControl_Settings_Profiles_General_ExtractionSettings.Name = "userControl_Settings_Profiles_General_ExtractionSettings";
        // 
        // tabPage_Filename
        // 
        resources.ApplyResources(tabPage_Filename, "tabPage_Filename");
        tabPage_Filename.BackColor = System.Drawing.SystemColors.Window;
        tabPage_Filename.Controls.Add(userControl_Settings_Profiles_FilenameExtraction_Output);
        tabPage_Filename.Name = "tabPage_Filename";
        // 
        // userControl_Settings_Profiles_FilenameExtraction_Output
        // 
        resources.ApplyResources(userControl_Settings_Profiles_FilenameExtraction_Output, "userControl_Settings_Profiles_FilenameExtraction_Output");
        userControl_Settings_Profiles_FilenameExtraction_Output.BackColor = System.Drawing.SystemColors.Window;
        userControl_Settings_Profiles_FilenameExtraction_Output.Name = "userControl_Settings_Profiles_FilenameExtraction_Output";
        // 
        // tabPage_TestFileExtraction
        // 
        resources.ApplyResources(tabPage_TestFileExtraction, "tabPage_TestFileExtraction");
        tabPage_TestFileExtraction.BackColor = System.Drawing.SystemColors.Window;
        tabPage_TestFileExtraction.Controls.Add(userControl_Settings_Profiles_TestFileExtraction_Output);
        tabPage_TestFileExtraction.Name = "tabPage_TestFileExtraction";
        // 
        // userControl_Settings_Profiles_TestFileExtraction_Output
        // 
        userControl_Settings_Profiles_TestFileExtraction_Output.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(userControl_Settings_Profiles_TestFileExtraction_Output, "userControl_Settings_Profiles_TestFileExtraction_Output");
        userControl_Settings_Profiles_TestFileExtraction_Output.Name = "userControl_Settings_Profiles_TestFileExtraction_Output";
        // 
        // panel_Splitter
        // 
        resources.ApplyResources(panel_Splitter, "panel_Splitter");
        panel_Splitter.Name = "panel_Splitter";
        // 
        // label_ProfileName
        // 
        label_ProfileName.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        resources.ApplyResources(label_ProfileName, "label_ProfileName");
        label_ProfileName.ForeColor = System.Drawing.Color.DimGray;
        label_ProfileName.Name = "label_ProfileName";
        // 
        // ProfileEditorControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tabControl_Profiles);
        Controls.Add(panel_Splitter);
        Controls.Add(label_ProfileName);
        DoubleBuffered = true;
        Name = "ProfileEditorControl";
        tabControl_Profiles.ResumeLayout(false);
        tabPage_General.ResumeLayout(false);
        tabPage_General.PerformLayout();
        tabPage_Matching.ResumeLayout(false);
        tabPage_Matching.PerformLayout();
        tabPage_ExtractionRules.ResumeLayout(false);
        tabPage_Filename.ResumeLayout(false);
        tabPage_Filename.PerformLayout();
        tabPage_TestFileExtraction.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TabControl tabControl_Profiles;
    private System.Windows.Forms.TabPage tabPage_General;
    private System.Windows.Forms.TabPage tabPage_Matching;
    private System.Windows.Forms.TabPage tabPage_ExtractionRules;
    private ExtractionRuleListControl userControl_Settings_Profiles_General_ExtractionSettings;
    private System.Windows.Forms.Panel panel_Splitter;
    private System.Windows.Forms.Label label_ProfileName;
    private FileFilterPanel userControl_Settings_Profiles_General_PageSettings;
    private MetadataFilterPanel userControl_Settings_Profiles_General_MatchingSettings;
    private System.Windows.Forms.TabPage tabPage_Filename;
    private FilenameExtractionOutputControl userControl_Settings_Profiles_FilenameExtraction_Output;
    private System.Windows.Forms.TabPage tabPage_TestFileExtraction;
    private TestFileExtractionOutputControl userControl_Settings_Profiles_TestFileExtraction_Output;
}
