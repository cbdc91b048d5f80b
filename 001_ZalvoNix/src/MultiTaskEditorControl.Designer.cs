public sealed partial class MultiTaskEditorControl
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label headerLabel;
    private System.Windows.Forms.TabControl taskTabs;
    private System.Windows.Forms.TabPage firstTabPage;
    private System.Windows.Forms.TabPage secondTabPage;
    private System.Windows.Forms.TabPage thirdTabPage;
    private TaskEditorPanel secondTaskPanel;
    private TaskEditorPanel thirdTaskPanel;
    private System.Windows.Forms.Panel spacerPanel;
    private TaskEditorPanel firstTaskPanel;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="Dispose2">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool Dispose2)
    {
        if (Dispose2 && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(Dispose2);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiTaskEditorControl));
        this.headerLabel = new System.Windows.Forms.Label();
        this.taskTabs = new System.Windows.Forms.TabControl();
        this.firstTabPage = new System.Windows.Forms.TabPage();
        this.secondTabPage = new System.Windows.Forms.TabPage();
        this.secondTaskPanel = new TaskEditorPanel();
        this.thirdTabPage = new System.Windows.Forms.TabPage();
        this.thirdTaskPanel = new TaskEditorPanel();
        this.spacerPanel = new System.Windows.Forms.Panel();
        this.firstTaskPanel = new TaskEditorPanel();
        this.taskTabs.SuspendLayout();
        this.firstTabPage.SuspendLayout();
        this.secondTabPage.SuspendLayout();
        this.thirdTabPage.SuspendLayout();
        this.SuspendLayout();
        // 
        // headerLabel
        // 
        this.headerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.headerLabel, ResourceStrings2.Lookup(-734813635));
        this.headerLabel.ForeColor = System.Drawing.Color.DimGray;
        this.headerLabel.Name = ResourceStrings2.Lookup(-734813635);
        // 
        // taskTabs
        // 
        this.taskTabs.Controls.Add(this.firstTabPage);
        this.taskTabs.Controls.Add(this.secondTabPage);
        this.taskTabs.Controls.Add(this.thirdTabPage);
        resources.ApplyResources(this.taskTabs, ResourceStrings2.Lookup(-734819383));
        this.taskTabs.Name = ResourceStrings2.Lookup(-734819383);
        this.taskTabs.SelectedIndex = 0;
        this.taskTabs.SelectedIndexChanged += new System.EventHandler(TaskTabsSelectedIndexChanged);
        // 
        // firstTabPage
        // 
        this.firstTabPage.Controls.Add(this.firstTaskPanel);
        resources.ApplyResources(this.firstTabPage, ResourceStrings2.Lookup(-734811976));
        this.firstTabPage.Name = ResourceStrings2.Lookup(-734811976);
        this.firstTabPage.UseVisualStyleBackColor = true;
        // 
        // secondTabPage
        // 
        this.secondTabPage.Controls.Add(this.secondTaskPanel);
        resources.ApplyResources(this.secondTabPage, ResourceStrings2.Lookup(-734819352));
        this.secondTabPage.Name = ResourceStrings2.Lookup(-734819352);
        this.secondTabPage.UseVisualStyleBackColor = true;
        // 
        // secondTaskPanel
        // 
        resources.ApplyResources(this.secondTaskPanel, ResourceStrings2.Lookup(-734819533));
        this.secondTaskPanel.BackColor = System.Drawing.SystemColors.Window;
        this.secondTaskPanel.Name = ResourceStrings2.Lookup(-734819533);
        this.secondTaskPanel.SetChangedHandler(null);
        this.secondTaskPanel.SetCompletedHandler(null);
        this.secondTaskPanel.SetTaskIndex(0);
        this.secondTaskPanel.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // thirdTabPage
        // 
        this.thirdTabPage.Controls.Add(this.thirdTaskPanel);
        resources.ApplyResources(this.thirdTabPage, ResourceStrings2.Lookup(-734819446));
        this.thirdTabPage.Name = ResourceStrings2.Lookup(-734819446);
        this.thirdTabPage.UseVisualStyleBackColor = true;
        // 
        // thirdTaskPanel
        // 
        resources.ApplyResources(this.thirdTaskPanel, ResourceStrings2.Lookup(-734821172));
        this.thirdTaskPanel.BackColor = System.Drawing.SystemColors.Window;
        this.thirdTaskPanel.Name = ResourceStrings2.Lookup(-734821172);
        this.thirdTaskPanel.SetChangedHandler(null);
        this.thirdTaskPanel.SetCompletedHandler(null);
        this.thirdTaskPanel.SetTaskIndex(0);
        this.thirdTaskPanel.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // spacerPanel
        // 
        resources.ApplyResources(this.spacerPanel, ResourceStrings2.Lookup(-734808259));
        this.spacerPanel.Name = ResourceStrings2.Lookup(-734808259);
        // 
        // firstTaskPanel
        // 
        resources.ApplyResources(this.firstTaskPanel, ResourceStrings2.Lookup(-734821159));
        this.firstTaskPanel.BackColor = System.Drawing.SystemColors.Window;
        this.firstTaskPanel.Name = ResourceStrings2.Lookup(-734821159);
        this.firstTaskPanel.SetChangedHandler(null);
        this.firstTaskPanel.SetCompletedHandler(null);
        this.firstTaskPanel.SetTaskIndex(0);
        this.firstTaskPanel.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // MultiTaskEditorControl
        // 
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.taskTabs);
        this.Controls.Add(this.spacerPanel);
        this.Controls.Add(this.headerLabel);
        this.DoubleBuffered = true;
        this.Name = ResourceStrings2.Lookup(-734821142);
        this.Load += new System.EventHandler(ControlLoad);
        this.VisibleChanged += new System.EventHandler(ControlVisibleChanged);
        this.taskTabs.ResumeLayout(false);
        this.firstTabPage.ResumeLayout(false);
        this.firstTabPage.PerformLayout();
        this.secondTabPage.ResumeLayout(false);
        this.secondTabPage.PerformLayout();
        this.thirdTabPage.ResumeLayout(false);
        this.thirdTabPage.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
