partial class LicensePanelControl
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
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicensePanelControl));
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.titleLabel = new System.Windows.Forms.Label();
        this.linkCaptionLabel = new System.Windows.Forms.Label();
        this.MachineForAction = new System.Windows.Forms.RichTextBox();
        this.showFolderButton = new System.Windows.Forms.Button();
        this.activateButton = new System.Windows.Forms.Button();
        this.hintLabel = new System.Windows.Forms.Label();
        this.topSeparator = new System.Windows.Forms.Panel();
        this.bottomSeparator = new System.Windows.Forms.Panel();
        this.infoLabel = new System.Windows.Forms.Label();
        this.mainLayout.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, "mainLayout");
        this.mainLayout.Controls.Add(this.titleLabel, 0, 0);
        this.mainLayout.Controls.Add(this.linkCaptionLabel, 0, 6);
        this.mainLayout.Controls.Add(this.MachineForAction, 0, 7);
        this.mainLayout.Controls.Add(this.showFolderButton, 0, 8);
        this.mainLayout.Controls.Add(this.activateButton, 0, 1);
        this.mainLayout.Controls.Add(this.hintLabel, 0, 3);
        this.mainLayout.Controls.Add(this.topSeparator, 0, 2);
        this.mainLayout.Controls.Add(this.bottomSeparator, 0, 4);
        this.mainLayout.Controls.Add(this.infoLabel, 0, 5);
        this.mainLayout.Name = "mainLayout";
        // 
        // titleLabel
        // 
        resources.ApplyResources(this.titleLabel, "titleLabel");
        this.titleLabel.Name = "titleLabel";
        // 
        // linkCaptionLabel
        // 
        resources.ApplyResources(this.linkCaptionLabel, "linkCaptionLabel");
        this.linkCaptionLabel.Name = "linkCaptionLabel";
        // 
        // MachineForAction
        // 
        resources.ApplyResources(this.MachineForAction, "MachineForAction");
        this.MachineForAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.MachineForAction.Name = "MachineForAction";
        this.MachineForAction.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.MachineForAction_LinkClicked);
        // 
        // showFolderButton
        // 
        this.showFolderButton.Image = ImageResources.GetFolderBitmap();
        resources.ApplyResources(this.showFolderButton, "showFolderButton");
        this.showFolderButton.Name = "showFolderButton";
        this.showFolderButton.UseVisualStyleBackColor = true;
        this.showFolderButton.Click += new System.EventHandler(this.ShowPanel_Click);
        // 
        // activateButton
        // 
        this.activateButton.Image = ImageResources.GetBitmap25397580();
        resources.ApplyResources(this.activateButton, "activateButton");
        this.activateButton.Name = "activateButton";
        this.activateButton.UseVisualStyleBackColor = true;
        this.activateButton.Click += new System.EventHandler(this.ActivateLink_Click);
        // 
        // hintLabel
        // 
        resources.ApplyResources(this.hintLabel, "hintLabel");
        this.hintLabel.ForeColor = System.Drawing.Color.DimGray;
        this.hintLabel.Name = "hintLabel";
        // 
        // topSeparator
        // 
        resources.ApplyResources(this.topSeparator, "topSeparator");
        this.topSeparator.BackColor = System.Drawing.Color.DimGray;
        this.topSeparator.Name = "topSeparator";
        // 
        // bottomSeparator
        // 
        resources.ApplyResources(this.bottomSeparator, "bottomSeparator");
        this.bottomSeparator.BackColor = System.Drawing.Color.DimGray;
        this.bottomSeparator.Name = "bottomSeparator";
        // 
        // infoLabel
        // 
        resources.ApplyResources(this.infoLabel, "infoLabel");
        this.infoLabel.Name = "infoLabel";
        // 
        // LicensePanelControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.mainLayout);
        this.Name = "LicensePanelControl";
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.Label titleLabel;
    private System.Windows.Forms.Label linkCaptionLabel;
    private System.Windows.Forms.RichTextBox MachineForAction;
    private System.Windows.Forms.Button showFolderButton;
    private System.Windows.Forms.Button activateButton;
    private System.Windows.Forms.Label hintLabel;
    private System.Windows.Forms.Panel topSeparator;
    private System.Windows.Forms.Panel bottomSeparator;
    private System.Windows.Forms.Label infoLabel;
}
