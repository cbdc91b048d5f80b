partial class DynamicAttachmentsEditor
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicAttachmentsEditor));
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.infoLabel = new System.Windows.Forms.Label();
        this.panel2 = new System.Windows.Forms.Panel();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.emailAttachmentTabPage1 = new System.Windows.Forms.TabPage();
        this.headerPanel = new System.Windows.Forms.Panel();
        this.headerToolStrip = new ScalableToolStrip();
        this.addToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.moveLeftToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.moveRightToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.removeSelectedTabToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.mainLayout.SuspendLayout();
        this.panel2.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.headerToolStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, "tableLayoutPanel1");
        this.mainLayout.Controls.Add(this.infoLabel, 0, 0);
        this.mainLayout.Controls.Add(this.panel2, 0, 1);
        this.mainLayout.Name = "tableLayoutPanel1";
        // 
        // infoLabel
        // 
        resources.ApplyResources(this.infoLabel, "infoLabel");
        this.infoLabel.ForeColor = System.Drawing.Color.Gray;
        this.infoLabel.Name = "infoLabel";
        // 
        // panel2
        // 
        resources.ApplyResources(this.panel2, "panel2");
        this.panel2.Controls.Add(this.tabControl);
        this.panel2.Controls.Add(this.headerPanel);
        this.panel2.Controls.Add(this.headerToolStrip);
        this.panel2.Name = "panel2";
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.emailAttachmentTabPage1);
        resources.ApplyResources(this.tabControl, "tabControl");
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        // 
        // emailAttachmentTabPage1
        // 
        resources.ApplyResources(this.emailAttachmentTabPage1, "emailAttachmentTabPage1");
        this.emailAttachmentTabPage1.Name = "emailAttachmentTabPage1";
        this.emailAttachmentTabPage1.UseVisualStyleBackColor = true;
        // 
        // headerPanel
        // 
        resources.ApplyResources(this.headerPanel, "headerPanel");
        this.headerPanel.Name = "headerPanel";
        // 
        // headerToolStrip
        // 
        this.headerToolStrip.SetClickActivation(true);
        this.headerToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.headerToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.headerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.addToolStripButton,
        this.toolStripSeparator2,
        this.moveLeftToolStripButton,
        this.moveRightToolStripButton,
        this.toolStripSeparator1,
        this.removeSelectedTabToolStripButton});
        resources.ApplyResources(this.headerToolStrip, "headerToolStrip");
        this.headerToolStrip.Name = "headerToolStrip";
        // 
        // addToolStripButton
        // 
        this.addToolStripButton.Image = ImageResources.GetBitmap25401231();
        resources.ApplyResources(this.addToolStripButton, "addToolStripButton");
        this.addToolStripButton.Name = "addToolStripButton";
        this.addToolStripButton.Click += new System.EventHandler(this.headerToolStrip_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
        // 
        // moveLeftToolStripButton
        // 
        this.moveLeftToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.moveLeftToolStripButton.Image = ImageResources.GetBitmap25401142();
        resources.ApplyResources(this.moveLeftToolStripButton, "moveLeftToolStripButton");
        this.moveLeftToolStripButton.Name = "moveLeftToolStripButton";
        this.moveLeftToolStripButton.Click += new System.EventHandler(this.moveLeftToolStripButton_Click);
        // 
        // moveRightToolStripButton
        // 
        this.moveRightToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.moveRightToolStripButton.Image = ImageResources.GetImage2();
        resources.ApplyResources(this.moveRightToolStripButton, "moveRightToolStripButton");
        this.moveRightToolStripButton.Name = "moveRightToolStripButton";
        this.moveRightToolStripButton.Click += new System.EventHandler(this.moveRightToolStripButton_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
        // 
        // removeSelectedTabToolStripButton
        // 
        this.removeSelectedTabToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.removeSelectedTabToolStripButton.Image = ImageResources.GetBitmap25397369();
        resources.ApplyResources(this.removeSelectedTabToolStripButton, "removeSelectedTabToolStripButton");
        this.removeSelectedTabToolStripButton.Name = "removeSelectedTabToolStripButton";
        this.removeSelectedTabToolStripButton.Click += new System.EventHandler(this.removeSelectedTabToolStripButton_Click);
        // 
        // DynamicAttachmentsEditor
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.Name = "EmailAttachmentsTabUserControl";
        this.Load += new System.EventHandler(this.EmailAttachmentsTabUserControl_Load);
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.tabControl.ResumeLayout(false);
        this.headerToolStrip.ResumeLayout(false);
        this.headerToolStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.Label infoLabel;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage emailAttachmentTabPage1;
    private ScalableToolStrip headerToolStrip;
    private System.Windows.Forms.ToolStripButton addToolStripButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton moveLeftToolStripButton;
    private System.Windows.Forms.ToolStripButton moveRightToolStripButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton removeSelectedTabToolStripButton;
    private System.Windows.Forms.Panel headerPanel;
}
