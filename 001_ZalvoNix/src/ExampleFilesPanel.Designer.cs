public sealed partial class ExampleFilesPanel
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
        var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ExampleFilesPanel));
            this.hintLabel = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.listPanel = new System.Windows.Forms.Panel();
            this.lstExampleFiles = new System.Windows.Forms.ListView();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.toolStrip = new ActionToolStrip();
            this.tlbAddFiles = new System.Windows.Forms.ToolStripButton();
            this.tlbAddNew = new System.Windows.Forms.ToolStripButton();
            this.tlbEdit = new System.Windows.Forms.ToolStripButton();
            this.tlbRemove = new System.Windows.Forms.ToolStripButton();
            this.lblExampleFiles = new System.Windows.Forms.Label();
            this.listPanel.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // hintLabel
            // 
            this.hintLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            componentResourceManager.ApplyResources(this.hintLabel, "label27");
            this.hintLabel.ForeColor = System.Drawing.Color.DimGray;
            this.hintLabel.Name = "label27";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Multiselect = true;
            // 
            // listPanel
            // 
            this.listPanel.Controls.Add(this.lstExampleFiles);
            this.listPanel.Controls.Add(this.toolStrip);
            componentResourceManager.ApplyResources(this.listPanel, "panel6");
            this.listPanel.Name = "panel6";
            // 
            // lstExampleFiles
            // 
            this.lstExampleFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFileName});
            componentResourceManager.ApplyResources(this.lstExampleFiles, "lstExampleFiles");
            this.lstExampleFiles.HideSelection = false;
            this.lstExampleFiles.Name = "lstExampleFiles";
            this.lstExampleFiles.UseCompatibleStateImageBehavior = false;
            this.lstExampleFiles.View = System.Windows.Forms.View.Details;
            this.lstExampleFiles.SelectedIndexChanged += new System.EventHandler(this.lstExampleFiles_SelectedIndexChanged);
            this.lstExampleFiles.SizeChanged += new System.EventHandler(this.lstExampleFiles_SizeChanged);
            this.lstExampleFiles.DoubleClick += new System.EventHandler(this.lstExampleFiles_DoubleClick);
            this.lstExampleFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstExampleFiles_KeyUp);
            // 
            // colFileName
            // 
            componentResourceManager.ApplyResources(this.colFileName, "colFileName");
            // 
            // toolStrip
            // 
            this.toolStrip.SetFlatAppearance(true);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlbAddFiles,
            this.tlbAddNew,
            this.tlbEdit,
            this.tlbRemove});
            componentResourceManager.ApplyResources(this.toolStrip, "toolStrip4");
            this.toolStrip.Name = "toolStrip4";
            // 
            // tlbAddFiles
            // 
            this.tlbAddFiles.Image = global::ImageResources.GetBitmap01();
            componentResourceManager.ApplyResources(this.tlbAddFiles, "tlbAddFiles");
            this.tlbAddFiles.Name = "tlbAddFiles";
            this.tlbAddFiles.Click += new System.EventHandler(this.tlbAddFiles_Click);
            // 
            // tlbAddNew
            // 
            this.tlbAddNew.Image = global::ImageResources.GetBitmap01();
            componentResourceManager.ApplyResources(this.tlbAddNew, "tlbaddNew");
            this.tlbAddNew.Name = "tlbaddNew";
            this.tlbAddNew.Click += new System.EventHandler(this.tlbAddNew_Click);
            // 
            // tlbEdit
            // 
            this.tlbEdit.Image = global::ImageResources.GetEditBitmap();
            componentResourceManager.ApplyResources(this.tlbEdit, "tlbEdit");
            this.tlbEdit.Name = "tlbEdit";
            this.tlbEdit.Click += new System.EventHandler(this.tlbEdit_Click);
            // 
            // tlbRemove
            // 
            this.tlbRemove.Image = global::ImageResources.GetBitmap21();
            componentResourceManager.ApplyResources(this.tlbRemove, "tlbRemove");
            this.tlbRemove.Name = "tlbRemove";
            this.tlbRemove.Click += new System.EventHandler(this.tlbRemove_Click);
            // 
            // lblExampleFiles
            // 
            componentResourceManager.ApplyResources(this.lblExampleFiles, "lblExampleFiles");
            this.lblExampleFiles.ForeColor = System.Drawing.Color.Gray;
            this.lblExampleFiles.Name = "lblExampleFiles";
            // 
            // ExampleFilesPanel
            // 
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.listPanel);
            this.Controls.Add(this.lblExampleFiles);
            this.Controls.Add(this.hintLabel);
            this.DoubleBuffered = true;
            this.Name = "ExampleFilesPanel";
            this.listPanel.ResumeLayout(false);
            this.listPanel.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label hintLabel;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.Panel listPanel;
    private System.Windows.Forms.ColumnHeader colFileName;
    private System.Windows.Forms.ToolStripButton tlbAddFiles;
    private System.Windows.Forms.ToolStripButton tlbRemove;
    private System.Windows.Forms.Label lblExampleFiles;
    private System.Windows.Forms.ToolStripButton tlbAddNew;
    private System.Windows.Forms.ListView lstExampleFiles;
    private ActionToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton tlbEdit;
}
