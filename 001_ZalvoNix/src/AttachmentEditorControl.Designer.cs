public sealed partial class AttachmentEditorControl : System.Windows.Forms.UserControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.GroupBox groupBox;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private TextFilterBox textFilterBox;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentEditorControl));

        this.groupBox = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.textFilterBox = new TextFilterBox();
        this.groupBox.SuspendLayout();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox1
        // 
        resources.ApplyResources(this.groupBox, "groupBox1");
        this.groupBox.Controls.Add(this.tableLayoutPanel);
        this.groupBox.ForeColor = System.Drawing.Color.Gray;
        this.groupBox.Name = "groupBox1";
        this.groupBox.TabStop = false;

        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel1");
        this.tableLayoutPanel.Controls.Add(this.textFilterBox, 0, 0);
        this.tableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutPanel.Name = "tableLayoutPanel1";
        // 
        // ucClasPager1
        // 
        resources.ApplyResources(this.textFilterBox, "ucClasPager1");
        this.textFilterBox.SetContainsText(string.Empty);
        this.textFilterBox.SetNotContainsText(string.Empty);
        this.textFilterBox.Name = "ucClasPager1";
        this.textFilterBox.SetAttachmentChanged(null);
        // 
        // ucPagedDocumentTableColumn
        // 

        resources.ApplyResources(this, "$this");

        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.groupBox);
        this.DoubleBuffered = true;
        this.Name = "AttachmentEditorControl";

        this.Load += new System.EventHandler(this.AttachmentEditorControl_Load);

        this.groupBox.ResumeLayout(false);
        this.groupBox.PerformLayout();
        this.tableLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
