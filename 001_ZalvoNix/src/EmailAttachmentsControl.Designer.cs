public sealed partial class EmailAttachmentsControl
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailAttachmentsControl));
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.listPanel = new System.Windows.Forms.Panel();
        this.attachmentsListView = new System.Windows.Forms.ListView();
        this.pathColumnHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.actionToolStrip = new ActionToolStrip();
        this.addButton = new System.Windows.Forms.ToolStripButton();
        this.removeButton = new System.Windows.Forms.ToolStripButton();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.listPanel.SuspendLayout();
        this.actionToolStrip.SuspendLayout();
        this.mainTableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // openFileDialog
        // 
        this.openFileDialog.Multiselect = true;
        // 
        // listPanel
        // 
        resources.ApplyResources(this.listPanel, "dje_z9D59795Q_ejd");
        this.listPanel.Controls.Add(this.attachmentsListView);
        this.listPanel.Controls.Add(this.actionToolStrip);
        this.listPanel.Name = "dje_z9D59795Q_ejd";
        // 
        // attachmentsListView
        // 
        this.attachmentsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.pathColumnHeader});
        resources.ApplyResources(this.attachmentsListView, "dje_zNQK97QMUZ5SUHLQ_ejd");
        this.attachmentsListView.HideSelection = false;
        this.attachmentsListView.Name = "dje_zNQK97QMUZ5SUHLQ_ejd";
        this.attachmentsListView.UseCompatibleStateImageBehavior = false;
        this.attachmentsListView.View = System.Windows.Forms.View.Details;
        this.attachmentsListView.SelectedIndexChanged += new System.EventHandler(AttachmentsListView_SelectedIndexChanged);
        // 
        // pathColumnHeader
        // 
        resources.ApplyResources(this.pathColumnHeader, "dje_zSQCTLVGGUCZN9LA_ejd");
        // 
        // actionToolStrip
        // 
        this.actionToolStrip.SetFlatAppearance(true);
        this.actionToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.actionToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.actionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.addButton,
        this.removeButton});
        resources.ApplyResources(this.actionToolStrip, "dje_zDRXEAT2EHUNC9ZQ_ejd");
        this.actionToolStrip.Name = "dje_zDRXEAT2EHUNC9ZQ_ejd";
        // 
        // addButton
        // 
        this.addButton.Image = ((System.Drawing.Image)(ImageResources.GetBitmap01()));
        resources.ApplyResources(this.addButton, "dje_zASTQNY4F_ejd");
        this.addButton.Name = "dje_zASTQNY4F_ejd";
        this.addButton.Click += new System.EventHandler(AddButton_Click);
        // 
        // removeButton
        // 
        this.removeButton.Image = ((System.Drawing.Image)(ImageResources.GetBitmap21()));
        resources.ApplyResources(this.removeButton, "dje_zLUKDEDLP_ejd");
        this.removeButton.Name = "dje_zLUKDEDLP_ejd";
        this.removeButton.Click += new System.EventHandler(RemoveButton_Click);
        // 
        // descriptionLabel
        // 
        resources.ApplyResources(this.descriptionLabel, "dje_zS8939X28_ejd");
        this.descriptionLabel.ForeColor = System.Drawing.Color.Gray;
        this.descriptionLabel.Name = "dje_zS8939X28_ejd";
        // 
        // mainTableLayoutPanel
        // 
        resources.ApplyResources(this.mainTableLayoutPanel, "dje_zE5F7552FFJQQLU2_ejd");
        this.mainTableLayoutPanel.Controls.Add(this.descriptionLabel, 0, 0);
        this.mainTableLayoutPanel.Controls.Add(this.listPanel, 0, 1);
        this.mainTableLayoutPanel.Name = "dje_zE5F7552FFJQQLU2_ejd";
        // 
        // EmailAttachmentsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainTableLayoutPanel);
        this.Name = "dje_zYQ9E6M9K967BGSRQVDSXPZNY43R3MDHAS4YUMQ24FTCUYQA_ejd";
        this.listPanel.ResumeLayout(false);
        this.listPanel.PerformLayout();
        this.actionToolStrip.ResumeLayout(false);
        this.actionToolStrip.PerformLayout();
        this.mainTableLayoutPanel.ResumeLayout(false);
        this.mainTableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.Panel listPanel;
    private System.Windows.Forms.ListView attachmentsListView;
    private System.Windows.Forms.ColumnHeader pathColumnHeader;
    private ActionToolStrip actionToolStrip;
    private System.Windows.Forms.ToolStripButton addButton;
    private System.Windows.Forms.ToolStripButton removeButton;
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
}
