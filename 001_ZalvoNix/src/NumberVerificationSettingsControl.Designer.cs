using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class NumberVerificationSettingsControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberVerificationSettingsControl));
        this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.settingsGroupBox = new System.Windows.Forms.GroupBox();
        this.settingsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.numberToUpDown = new System.Windows.Forms.NumericUpDown();
        this.andLabel = new System.Windows.Forms.Label();
        this.checkBetweenCheckBox = new System.Windows.Forms.CheckBox();
        this.numberFromUpDown = new System.Windows.Forms.NumericUpDown();
        this.previewGroupBox = new System.Windows.Forms.GroupBox();
        this.previewLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.convertedValueLabel = new System.Windows.Forms.Label();
        this.convertedCaptionLabel = new System.Windows.Forms.Label();
        this.foundValueTextBox = new System.Windows.Forms.RichTextBox();
        this.foundValueCaptionLabel = new System.Windows.Forms.Label();
        this.resultCaptionLabel = new System.Windows.Forms.Label();
        this.resultLabel = new System.Windows.Forms.Label();
        this.mainLayoutPanel.SuspendLayout();
        this.settingsGroupBox.SuspendLayout();
        this.settingsLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numberToUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numberFromUpDown)).BeginInit();
        this.previewGroupBox.SuspendLayout();
        this.previewLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainLayoutPanel
        // 
        resources.ApplyResources(this.mainLayoutPanel, "dje_z9V9XT8XM5SKL8W2_ejd");
        this.mainLayoutPanel.Controls.Add(this.settingsGroupBox, 0, 1);
        this.mainLayoutPanel.Controls.Add(this.previewGroupBox, 0, 0);
        this.mainLayoutPanel.Name = "dje_z9V9XT8XM5SKL8W2_ejd";
        // 
        // settingsGroupBox
        // 
        resources.ApplyResources(this.settingsGroupBox, "dje_zFTYCFFZ63QYL6V2_ejd");
        this.settingsGroupBox.Controls.Add(this.settingsLayoutPanel);
        this.settingsGroupBox.Name = "dje_zFTYCFFZ63QYL6V2_ejd";
        this.settingsGroupBox.TabStop = false;
        // 
        // settingsLayoutPanel
        // 
        resources.ApplyResources(this.settingsLayoutPanel, "dje_zCBR4LM4Z4LQKLFA_ejd");
        this.settingsLayoutPanel.Controls.Add(this.numberToUpDown, 3, 0);
        this.settingsLayoutPanel.Controls.Add(this.andLabel, 2, 0);
        this.settingsLayoutPanel.Controls.Add(this.checkBetweenCheckBox, 0, 0);
        this.settingsLayoutPanel.Controls.Add(this.numberFromUpDown, 1, 0);
        this.settingsLayoutPanel.Name = "dje_zCBR4LM4Z4LQKLFA_ejd";
        // 
        // numberToUpDown
        // 
        resources.ApplyResources(this.numberToUpDown, "dje_zUWB7XSYVL98GCZQ_ejd");
        this.numberToUpDown.DecimalPlaces = 2;
        this.numberToUpDown.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
        this.numberToUpDown.Minimum = new decimal(new int[] { 2000000000, 0, 0, -2147483648 });
        this.numberToUpDown.Name = "dje_zUWB7XSYVL98GCZQ_ejd";
        this.numberToUpDown.ValueChanged += new System.EventHandler(this.NumberTo_ValueChanged);
        // 
        // andLabel
        // 
        resources.ApplyResources(this.andLabel, "dje_z7EA77LTR_ejd");
        this.andLabel.Name = "dje_z7EA77LTR_ejd";
        // 
        // checkBetweenCheckBox
        // 
        resources.ApplyResources(this.checkBetweenCheckBox, "dje_zQQ2WEYM3UEKQ7WZ_ejd");
        this.checkBetweenCheckBox.Name = "dje_zQQ2WEYM3UEKQ7WZ_ejd";
        this.checkBetweenCheckBox.UseVisualStyleBackColor = true;
        this.checkBetweenCheckBox.CheckedChanged += new System.EventHandler(this.CheckBetween_CheckedChanged);
        // 
        // numberFromUpDown
        // 
        resources.ApplyResources(this.numberFromUpDown, "dje_z93BMXJ3BGSN44JQ_ejd");
        this.numberFromUpDown.DecimalPlaces = 2;
        this.numberFromUpDown.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
        this.numberFromUpDown.Minimum = new decimal(new int[] { 2000000000, 0, 0, -2147483648 });
        this.numberFromUpDown.Name = "dje_z93BMXJ3BGSN44JQ_ejd";
        this.numberFromUpDown.ValueChanged += new System.EventHandler(this.NumberFrom_ValueChanged);
        // 
        // previewGroupBox
        // 
        resources.ApplyResources(this.previewGroupBox, "dje_z482ZMMSJ_ejd");
        this.previewGroupBox.Controls.Add(this.previewLayoutPanel);
        this.previewGroupBox.Name = "dje_z482ZMMSJ_ejd";
        this.previewGroupBox.TabStop = false;
        // 
        // previewLayoutPanel
        // 
        resources.ApplyResources(this.previewLayoutPanel, "dje_z8B3T4ZHZZPWA83Z_ejd");
        this.previewLayoutPanel.Controls.Add(this.convertedValueLabel, 1, 1);
        this.previewLayoutPanel.Controls.Add(this.convertedCaptionLabel, 0, 1);
        this.previewLayoutPanel.Controls.Add(this.foundValueTextBox, 1, 0);
        this.previewLayoutPanel.Controls.Add(this.foundValueCaptionLabel, 0, 0);
        this.previewLayoutPanel.Controls.Add(this.resultCaptionLabel, 0, 2);
        this.previewLayoutPanel.Controls.Add(this.resultLabel, 1, 2);
        this.previewLayoutPanel.Name = "dje_z8B3T4ZHZZPWA83Z_ejd";
        // 
        // convertedValueLabel
        // 
        resources.ApplyResources(this.convertedValueLabel, "dje_zZTYBGXMG_ejd");
        this.convertedValueLabel.Name = "dje_zZTYBGXMG_ejd";
        // 
        // convertedCaptionLabel
        // 
        resources.ApplyResources(this.convertedCaptionLabel, "dje_z83L233Y2_ejd");
        this.convertedCaptionLabel.Name = "dje_z83L233Y2_ejd";
        // 
        // foundValueTextBox
        // 
        resources.ApplyResources(this.foundValueTextBox, "dje_z9ZJYLBVH5S8GLS2_ejd");
        this.foundValueTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.foundValueTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.foundValueTextBox.Name = "dje_z9ZJYLBVH5S8GLS2_ejd";
        this.foundValueTextBox.ReadOnly = true;
        // 
        // foundValueCaptionLabel
        // 
        resources.ApplyResources(this.foundValueCaptionLabel, "dje_zYPM6AMW6_ejd");
        this.foundValueCaptionLabel.Name = "dje_zYPM6AMW6_ejd";
        // 
        // resultCaptionLabel
        // 
        resources.ApplyResources(this.resultCaptionLabel, "dje_zEYLNAV7H_ejd");
        this.resultCaptionLabel.Name = "dje_zEYLNAV7H_ejd";
        // 
        // resultLabel
        // 
        resources.ApplyResources(this.resultLabel, "dje_zBX5QBDXL_ejd");
        this.resultLabel.Name = "dje_zBX5QBDXL_ejd";
        // 
        // NumberVerificationSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayoutPanel);
        this.DoubleBuffered = true;
        this.Name = "dje_zALQ7Y8FBAG8J55MYC359RM2WFT2YJXX2D3MFVU68FHHYWM2_ejd";
        this.Load += new System.EventHandler(this.OnControlLoad);
        this.mainLayoutPanel.ResumeLayout(false);
        this.mainLayoutPanel.PerformLayout();
        this.settingsGroupBox.ResumeLayout(false);
        this.settingsGroupBox.PerformLayout();
        this.settingsLayoutPanel.ResumeLayout(false);
        this.settingsLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numberToUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numberFromUpDown)).EndInit();
        this.previewGroupBox.ResumeLayout(false);
        this.previewGroupBox.PerformLayout();
        this.previewLayoutPanel.ResumeLayout(false);
        this.previewLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
    private TableLayoutPanel mainLayoutPanel;
    private TableLayoutPanel settingsLayoutPanel;
    private GroupBox settingsGroupBox;
    private GroupBox previewGroupBox;
    private TableLayoutPanel previewLayoutPanel;
    private Label foundValueCaptionLabel;
    private Label resultCaptionLabel;
    private Label resultLabel;
    private RichTextBox foundValueTextBox;
    private Label andLabel;
    private CheckBox checkBetweenCheckBox;
    private NumericUpDown numberToUpDown;
    private NumericUpDown numberFromUpDown;
    private Label convertedCaptionLabel;
    private Label convertedValueLabel;
}
