public sealed partial class AttachmentListControl
{
    /// <summary>   Required designer variable. </summary>

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.Panel layoutPanel;
    private System.Windows.Forms.ListView mAttachmentsListView;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private ScalableToolStrip mAttachmentsToolStrip;
    private System.Windows.Forms.ToolStripButton addAttachmentButton;
    private System.Windows.Forms.ToolStripButton removeAttachmentButton;
    private System.Windows.Forms.Label dragFilesLabel;
    private System.Windows.Forms.TableLayoutPanel mainLayout;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentListControl));
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.layoutPanel = new System.Windows.Forms.Panel();
        this.mAttachmentsListView = new System.Windows.Forms.ListView();
        this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.mAttachmentsToolStrip = new ScalableToolStrip();
        this.addAttachmentButton = new System.Windows.Forms.ToolStripButton();
        this.removeAttachmentButton = new System.Windows.Forms.ToolStripButton();
        this.dragFilesLabel = new System.Windows.Forms.Label();
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.layoutPanel.SuspendLayout();
        this.mAttachmentsToolStrip.SuspendLayout();
        this.mainLayout.SuspendLayout();
        this.SuspendLayout();
        // 
        // openFileDialog
        // 
        this.openFileDialog.Multiselect = true;
        // 
        // layoutPanel
        // 
        resources.ApplyResources(this.layoutPanel, "layoutPanel");
        this.layoutPanel.Controls.Add(this.mAttachmentsListView);
        this.layoutPanel.Controls.Add(this.mAttachmentsToolStrip);
        this.layoutPanel.Name = "layoutPanel";
        // 
        // mAttachmentsListView
        // 
        this.mAttachmentsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1});
        resources.ApplyResources(this.mAttachmentsListView, "mAttachmentsListView");
        this.mAttachmentsListView.HideSelection = false;
        this.mAttachmentsListView.Name = "mAttachmentsListView";
        this.mAttachmentsListView.UseCompatibleStateImageBehavior = false;
        this.mAttachmentsListView.View = System.Windows.Forms.View.List;
        this.mAttachmentsListView.SelectedIndexChanged += new System.EventHandler(this.mAttachmentsListView_SelectedIndexChanged);
        // 
        // columnHeader1
        // 
        resources.ApplyResources(this.columnHeader1, "columnHeader1");
        // 
        // mAttachmentsToolStrip
        // 
        this.mAttachmentsToolStrip.SetClickActivation(true);
        this.mAttachmentsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.mAttachmentsToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.mAttachmentsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.addAttachmentButton,
        this.removeAttachmentButton});
        resources.ApplyResources(this.mAttachmentsToolStrip, "mAttachmentsToolStrip");
        this.mAttachmentsToolStrip.Name = "mAttachmentsToolStrip";
        // 
        // addAttachmentButton
        // 
        this.addAttachmentButton.Image = global::ImageResources.GetBitmap25401231();
        resources.ApplyResources(this.addAttachmentButton, "toolStripButton1");
        this.addAttachmentButton.Name = "toolStripButton1";
        this.addAttachmentButton.Click += new System.EventHandler(this.addAttachmentButton_Click);
        // 
        // removeAttachmentButton
        // 
        this.removeAttachmentButton.Image = global::ImageResources.GetBitmap25397369();
        resources.ApplyResources(this.removeAttachmentButton, "toolStripButton2");
        this.removeAttachmentButton.Name = "toolStripButton2";
        this.removeAttachmentButton.Click += new System.EventHandler(this.removeAttachmentButton_Click);
        // 
        // dragFilesLabel
        // 
        resources.ApplyResources(this.dragFilesLabel, "dragFilesLabel");
        this.dragFilesLabel.ForeColor = System.Drawing.Color.Gray;
        this.dragFilesLabel.Name = "dragFilesLabel";
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, "tableLayoutPanel1");
        this.mainLayout.Controls.Add(this.dragFilesLabel, 0, 0);
        this.mainLayout.Controls.Add(this.layoutPanel, 0, 1);
        this.mainLayout.Name = "tableLayoutPanel1";
        // 
        // AttachmentListControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.Name = "EmailAttachmentsControl2";
        this.layoutPanel.ResumeLayout(false);
        this.layoutPanel.PerformLayout();
        this.mAttachmentsToolStrip.ResumeLayout(false);
        this.mAttachmentsToolStrip.PerformLayout();
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}
