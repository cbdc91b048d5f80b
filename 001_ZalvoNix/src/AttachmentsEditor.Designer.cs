using System;
using System.Collections.Generic;
using System.Windows.Forms;

partial class AttachmentsEditor
{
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentsEditor));
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.contentPanel = new System.Windows.Forms.Panel();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tabPage1 = new System.Windows.Forms.TabPage();
        this.spacerPanel = new System.Windows.Forms.Panel();
        this.toolStrip = new ActionToolStrip();
        this.addButton = new System.Windows.Forms.ToolStripButton();
        this.separator1 = new System.Windows.Forms.ToolStripSeparator();
        this.moveLeftButton = new System.Windows.Forms.ToolStripButton();
        this.moveRightButton = new System.Windows.Forms.ToolStripButton();
        this.separator2 = new System.Windows.Forms.ToolStripSeparator();
        this.deleteButton = new System.Windows.Forms.ToolStripButton();
        this.tableLayoutPanel.SuspendLayout();
        this.contentPanel.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.toolStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(this.tableLayoutPanel, "dje_zE5F7552FFJQQLU2_ejd");
        this.tableLayoutPanel.Controls.Add(this.descriptionLabel, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.contentPanel, 0, 1);
        this.tableLayoutPanel.Name = "dje_zE5F7552FFJQQLU2_ejd";
        // 
        // descriptionLabel
        // 
        resources.ApplyResources(this.descriptionLabel, "dje_zS8939X28_ejd");
        this.descriptionLabel.ForeColor = System.Drawing.Color.Gray;
        this.descriptionLabel.Name = "dje_zS8939X28_ejd";
        // 
        // contentPanel
        // 
        resources.ApplyResources(this.contentPanel, "dje_zZU5V633G7DGRQ82_ejd");
        this.contentPanel.Controls.Add(this.tabControl);
        this.contentPanel.Controls.Add(this.spacerPanel);
        this.contentPanel.Controls.Add(this.toolStrip);
        this.contentPanel.Name = "dje_zZU5V633G7DGRQ82_ejd";
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabPage1);
        resources.ApplyResources(this.tabControl, "dje_zE3WY47SSA845FLQ_ejd");
        this.tabControl.Name = "dje_zE3WY47SSA845FLQ_ejd";
        this.tabControl.SelectedIndex = 0;
        // 
        // tabPage1
        // 
        resources.ApplyResources(this.tabPage1, "dje_zV8MAYSJX7JTJJR2_ejd");
        this.tabPage1.Name = "dje_zV8MAYSJX7JTJJR2_ejd";
        this.tabPage1.UseVisualStyleBackColor = true;
        // 
        // spacerPanel
        // 
        resources.ApplyResources(this.spacerPanel, "dje_z96UNKQBCDN446VZ_ejd");
        this.spacerPanel.Name = "dje_z96UNKQBCDN446VZ_ejd";
        // 
        // toolStrip
        // 
        this.toolStrip.SetFlatStyle(true);
        this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.addButton,
        this.separator1,
        this.moveLeftButton,
        this.moveRightButton,
        this.separator2,
        this.deleteButton});
        resources.ApplyResources(this.toolStrip, "dje_zDRXEAT2EHUNC9ZQ_ejd");
        this.toolStrip.Name = "dje_zDRXEAT2EHUNC9ZQ_ejd";
        // 
        // addButton
        // 
        this.addButton.Image = ImageResources.GetBitmap01();
        resources.ApplyResources(this.addButton, "dje_zW6M5RH3Q2334F2Z_ejd");
        this.addButton.Name = "dje_zW6M5RH3Q2334F2Z_ejd";
        this.addButton.Click += new System.EventHandler(this.AddButton_Click);
        // 
        // separator1
        // 
        this.separator1.Name = "dje_zCBK3HUX4E4PV8ZQ_ejd";
        resources.ApplyResources(this.separator1, "dje_zCBK3HUX4E4PV8ZQ_ejd");
        // 
        // moveLeftButton
        // 
        this.moveLeftButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.moveLeftButton.Image = ImageResources.GetBitmap06();
        resources.ApplyResources(this.moveLeftButton, "dje_zZJVQQ7NZNMEQBQ2_ejd");
        this.moveLeftButton.Name = "dje_zZJVQQ7NZNMEQBQ2_ejd";
        this.moveLeftButton.Click += new System.EventHandler(this.MoveLeftButton_Click);
        // 
        // moveRightButton
        // 
        this.moveRightButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.moveRightButton.Image = ImageResources.GetBitmap07();
        resources.ApplyResources(this.moveRightButton, "dje_z2GAND3VZTMYRJVA_ejd");
        this.moveRightButton.Name = "dje_z2GAND3VZTMYRJVA_ejd";
        this.moveRightButton.Click += new System.EventHandler(this.MoveRightButton_Click);
        // 
        // separator2
        // 
        this.separator2.Name = "dje_z34YJYZJMM243VJA_ejd";
        resources.ApplyResources(this.separator2, "dje_z34YJYZJMM243VJA_ejd");
        // 
        // deleteButton
        // 
        this.deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.deleteButton.Image = ImageResources.GetBitmap21();
        resources.ApplyResources(this.deleteButton, "dje_zLUKDEDLP_ejd");
        this.deleteButton.Name = "dje_zLUKDEDLP_ejd";
        this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
        // 
        // AttachmentsEditor
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel);
        this.Name = "dje_zTT4WEV595VSD65F7TK3GG5NWUWXR2UBNYVY6K6JNXCEDQHA_ejd";
        this.Load += new System.EventHandler(this.AttachmentsEditor_Load);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.contentPanel.ResumeLayout(false);
        this.contentPanel.PerformLayout();
        this.tabControl.ResumeLayout(false);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.Panel contentPanel;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPage1;
    private ActionToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton addButton;
    private System.Windows.Forms.ToolStripSeparator separator1;
    private System.Windows.Forms.ToolStripButton moveLeftButton;
    private System.Windows.Forms.ToolStripButton moveRightButton;
    private System.Windows.Forms.ToolStripSeparator separator2;
    private System.Windows.Forms.ToolStripButton deleteButton;
    private System.Windows.Forms.Panel spacerPanel;
}
