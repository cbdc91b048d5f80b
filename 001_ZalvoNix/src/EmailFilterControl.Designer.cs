using System;
using System.ComponentModel;
using System.Windows.Forms;

partial class EmailFilterControl
{
    private IContainer components = null;

    private GroupBox subjectGroupBox;
    private Panel panelForGroupBox;

    protected override void Dispose(bool Dispose2)
    {
        if (Dispose2 && components != null)
            components.Dispose();

        base.Dispose(Dispose2);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(TextFilterBox));
        this.subjectGroupBox = new System.Windows.Forms.GroupBox();
        this.panelForGroupBox = new System.Windows.Forms.Panel();
        this.attachmentNamesFilterUC = new FilterEditor2();
        this.subjectFilterUC = new FilterEditor2();
        this.subjectGroupBox.SuspendLayout();
        this.panelForGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // subjectGroupBox
        // 
        this.subjectGroupBox.Controls.Add(this.panelForGroupBox);
        componentResourceManager.ApplyResources(this.subjectGroupBox, "subjectGroupBox");
        this.subjectGroupBox.Name = "subjectGroupBox";
        this.subjectGroupBox.TabStop = false;
        // 
        // panelForGroupBox
        // 
        componentResourceManager.ApplyResources(this.panelForGroupBox, "panelForGroupBox");
        this.panelForGroupBox.Controls.Add(this.attachmentNamesFilterUC);
        this.panelForGroupBox.Controls.Add(this.subjectFilterUC);
        this.panelForGroupBox.Name = "panelForGroupBox";
        // 
        // attachmentNamesFilterUC
        // 
        componentResourceManager.ApplyResources(this.attachmentNamesFilterUC, "attachmentNamesFilterUC");
        this.attachmentNamesFilterUC.SetFilterText(string.Empty);
        this.attachmentNamesFilterUC.Name = "attachmentNamesFilterUC";
        // 
        // subjectFilterUC
        // 
        componentResourceManager.ApplyResources(this.subjectFilterUC, "subjectFilterUC");
        this.subjectFilterUC.SetFilterText(string.Empty);
        this.subjectFilterUC.Name = "subjectFilterUC";
        // 
        // EmailFilterControl
        // 
        componentResourceManager.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.subjectGroupBox);
        this.DoubleBuffered = true;
        this.Name = "EmailFilterControl";
        this.Load += new System.EventHandler(this.EmailFilterControl_Load);
        this.subjectGroupBox.ResumeLayout(false);
        this.panelForGroupBox.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private FilterEditor2 subjectFilterUC;
    private FilterEditor2 attachmentNamesFilterUC;
}
