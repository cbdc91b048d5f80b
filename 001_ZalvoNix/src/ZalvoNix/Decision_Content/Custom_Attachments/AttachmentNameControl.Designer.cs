namespace ZalvoNix.Decision_Content.Custom_Attachments;

public sealed partial class AttachmentNameControl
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentNameControl));
        this.groupBox = new System.Windows.Forms.GroupBox();
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.filterEditor = new ContainsFilterEditor();
        this.groupBox.SuspendLayout();
        this.mainLayout.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox
        // 
        resources.ApplyResources(this.groupBox, EncodedStrings.Get(25368988));
        this.groupBox.Controls.Add(this.mainLayout);
        this.groupBox.ForeColor = System.Drawing.Color.Gray;
        this.groupBox.Name = EncodedStrings.Get(25368988);
        this.groupBox.TabStop = false;
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, EncodedStrings.Get(25356024));
        this.mainLayout.Controls.Add(this.filterEditor, 0, 0);
        this.mainLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        this.mainLayout.Name = EncodedStrings.Get(25356024);
        // 
        // filterEditor
        // 
        resources.ApplyResources(this.filterEditor, EncodedStrings.Get(25417776));
        this.filterEditor.FilterText = string.Empty;
        this.filterEditor.FilterTextDNC = string.Empty;
        this.filterEditor.Name = EncodedStrings.Get(25417776);
        this.filterEditor.ValueChanged = null;

        resources.ApplyResources(this, EncodedStrings.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.groupBox);
        this.DoubleBuffered = true;
        this.Name = EncodedStrings.Get(25417761);
        this.Load += new System.EventHandler(this.AttachmentNameControl_Load);
        this.groupBox.ResumeLayout(false);
        this.groupBox.PerformLayout();
        this.mainLayout.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.GroupBox groupBox;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private ContainsFilterEditor filterEditor;
}
