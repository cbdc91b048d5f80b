using System;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class FieldSelectionDialog
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
    private ActionToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton checkAllButton;
    private System.Windows.Forms.ToolStripButton uncheckAllButton;
    private System.Windows.Forms.ToolStripButton checkSelectedButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
    private System.Windows.Forms.ListView fieldsListView;
    private System.Windows.Forms.ColumnHeader nameColumnHeader;
    private System.Windows.Forms.ColumnHeader valueColumnHeader;
    private System.Windows.Forms.TableLayoutPanel buttonsTableLayoutPanel;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldSelectionDialog));
        mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        buttonsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        okButton = new System.Windows.Forms.Button();
        cancelButton = new System.Windows.Forms.Button();
        fieldsListView = new System.Windows.Forms.ListView();
        nameColumnHeader = new System.Windows.Forms.ColumnHeader();
        valueColumnHeader = new System.Windows.Forms.ColumnHeader();
        toolStrip = new ActionToolStrip();
        checkAllButton = new System.Windows.Forms.ToolStripButton();
        uncheckAllButton = new System.Windows.Forms.ToolStripButton();
        checkSelectedButton = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
        mainTableLayoutPanel.SuspendLayout();
        buttonsTableLayoutPanel.SuspendLayout();
        toolStrip.SuspendLayout();
        SuspendLayout();
        // 
        // mainTableLayoutPanel
        // 
        resources.ApplyResources(mainTableLayoutPanel, "dje_zE5F7552FFJQQLU2_ejd");
        mainTableLayoutPanel.Controls.Add(buttonsTableLayoutPanel, 0, 1);
        mainTableLayoutPanel.Controls.Add(fieldsListView, 0, 0);
        mainTableLayoutPanel.Name = "dje_zE5F7552FFJQQLU2_ejd";
        // 
        // buttonsTableLayoutPanel
        // 
        resources.ApplyResources(buttonsTableLayoutPanel, "dje_zZFBF5GU5DXKSJQA_ejd");
        buttonsTableLayoutPanel.Controls.Add(okButton, 1, 0);
        buttonsTableLayoutPanel.Controls.Add(cancelButton, 2, 0);
        buttonsTableLayoutPanel.Name = "dje_zZFBF5GU5DXKSJQA_ejd";
        // 
        // okButton
        // 
        resources.ApplyResources(okButton, "dje_z3DREKV29DZXNMRQ_ejd");
        okButton.Name = "dje_z3DREKV29DZXNMRQ_ejd";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(OkButton_Click);
        // 
        // cancelButton
        // 
        resources.ApplyResources(cancelButton, "dje_zRJ47YYTLS5BKXJQ_ejd");
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Name = "dje_zRJ47YYTLS5BKXJQ_ejd";
        cancelButton.UseVisualStyleBackColor = true;
        // 
        // fieldsListView
        // 
        resources.ApplyResources(fieldsListView, "dje_zPH58XJERRME3QVZ_ejd");
        fieldsListView.CheckBoxes = true;
        fieldsListView.Columns.AddRange(new ColumnHeader[] {
        nameColumnHeader,
        valueColumnHeader});
        fieldsListView.FullRowSelect = true;
        fieldsListView.HideSelection = false;
        fieldsListView.Name = "dje_zPH58XJERRME3QVZ_ejd";
        fieldsListView.UseCompatibleStateImageBehavior = false;
        fieldsListView.View = View.Details;
        // 
        // nameColumnHeader
        // 
        resources.ApplyResources(nameColumnHeader, "dje_zSQCTLVGGUCZN9LA_ejd");
        // 
        // valueColumnHeader
        // 
        resources.ApplyResources(valueColumnHeader, "dje_z4P4SDFAB99NR5Q2_ejd");
        // 
        // toolStrip
        // 
        resources.ApplyResources(toolStrip, "dje_zDRXEAT2EHUNC9ZQ_ejd");
        toolStrip.SetClickActivation(true);
        toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        toolStrip.Items.AddRange(new ToolStripItem[] {
        checkAllButton,
        uncheckAllButton,
        checkSelectedButton,
        toolStripSeparator});
        toolStrip.Name = "dje_zDRXEAT2EHUNC9ZQ_ejd";
        // 
        // checkAllButton
        // 
        resources.ApplyResources(checkAllButton, "dje_zWJ9QL3DZJKSSCAQ_ejd");
        checkAllButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        checkAllButton.Image = ImageResources.GetBitmap57();
        checkAllButton.Name = "dje_zWJ9QL3DZJKSSCAQ_ejd";
        checkAllButton.Click += new EventHandler(CheckAllButton_Click);
        // 
        // uncheckAllButton
        // 
        resources.ApplyResources(uncheckAllButton, "dje_zV9R8VRXDGL3SFWQ_ejd");
        uncheckAllButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        uncheckAllButton.Image = ImageResources.GetBitmap58();
        uncheckAllButton.Margin = new Padding(5, 1, 0, 2);
        uncheckAllButton.Name = "dje_zV9R8VRXDGL3SFWQ_ejd";
        uncheckAllButton.Click += new EventHandler(UncheckAllButton_Click);
        // 
        // checkSelectedButton
        // 
        resources.ApplyResources(checkSelectedButton, "dje_zHGTFH422K5WDKJQ_ejd");
        checkSelectedButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        checkSelectedButton.Image = ImageResources.GetBitmap39();
        checkSelectedButton.Margin = new Padding(5, 1, 0, 2);
        checkSelectedButton.Name = "dje_zHGTFH422K5WDKJQ_ejd";
        checkSelectedButton.Click += new EventHandler(CheckSelectedButton_Click);
        // 
        // toolStripSeparator
        // 
        resources.ApplyResources(toolStripSeparator, "dje_zCBK3HUX4E4PV8ZQ_ejd");
        toolStripSeparator.Name = "dje_zCBK3HUX4E4PV8ZQ_ejd";
        // 
        // FieldSelectionDialog
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(mainTableLayoutPanel);
        Controls.Add(toolStrip);
        MinimizeBox = false;
        Name = "dje_zWCX2PMY25VJ66L6XKG844RS52V46JRJ72Q6FVX2G_ejd";
        ShowIcon = false;
        ShowInTaskbar = false;
        Shown += new EventHandler(FieldSelectionDialog_Shown);
        mainTableLayoutPanel.ResumeLayout(false);
        mainTableLayoutPanel.PerformLayout();
        buttonsTableLayoutPanel.ResumeLayout(false);
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
