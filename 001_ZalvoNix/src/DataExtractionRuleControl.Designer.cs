partial class DataExtractionRuleControl
{
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExtractionRuleControl));
        mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        resultGroupBox = new System.Windows.Forms.GroupBox();
        resultTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        valueCaptionLabel = new System.Windows.Forms.Label();
        valueRichTextBox = new System.Windows.Forms.RichTextBox();
        statusCaptionLabel = new System.Windows.Forms.Label();
        statusLabel = new System.Windows.Forms.Label();
        mainTableLayoutPanel.SuspendLayout();
        resultGroupBox.SuspendLayout();
        resultTableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainTableLayoutPanel
        // 
        resources.ApplyResources(mainTableLayoutPanel, "dje_z9V9XT8XM5SKL8W2_ejd");
        mainTableLayoutPanel.Controls.Add(resultGroupBox, 0, 0);
        mainTableLayoutPanel.Name = "dje_z9V9XT8XM5SKL8W2_ejd";
        // 
        // resultGroupBox
        // 
        resources.ApplyResources(resultGroupBox, "dje_z482ZMMSJ_ejd");
        resultGroupBox.Controls.Add(resultTableLayoutPanel);
        resultGroupBox.Name = "dje_z482ZMMSJ_ejd";
        resultGroupBox.TabStop = false;
        // 
        // resultTableLayoutPanel
        // 
        resources.ApplyResources(resultTableLayoutPanel, "dje_z8B3T4ZHZZPWA83Z_ejd");
        resultTableLayoutPanel.Controls.Add(valueCaptionLabel, 0, 0);
        resultTableLayoutPanel.Controls.Add(valueRichTextBox, 1, 0);
        resultTableLayoutPanel.Controls.Add(statusCaptionLabel, 0, 1);
        resultTableLayoutPanel.Controls.Add(statusLabel, 1, 1);
        resultTableLayoutPanel.Name = "dje_z8B3T4ZHZZPWA83Z_ejd";
        // 
        // valueCaptionLabel
        // 
        resources.ApplyResources(valueCaptionLabel, "dje_z83L233Y2_ejd");
        valueCaptionLabel.Name = "dje_z83L233Y2_ejd";
        // 
        // valueRichTextBox
        // 
        valueRichTextBox.BackColor = System.Drawing.SystemColors.Window;
        valueRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(valueRichTextBox, "dje_z9ZJYLBVH5S8GLS2_ejd");
        valueRichTextBox.Name = "dje_z9ZJYLBVH5S8GLS2_ejd";
        valueRichTextBox.ReadOnly = true;
        // 
        // statusCaptionLabel
        // 
        resources.ApplyResources(statusCaptionLabel, "dje_zEYLNAV7H_ejd");
        statusCaptionLabel.Name = "dje_zEYLNAV7H_ejd";
        // 
        // statusLabel
        // 
        resources.ApplyResources(statusLabel, "dje_zBX5QBDXL_ejd");
        statusLabel.Name = "dje_zBX5QBDXL_ejd";
        // 
        // DataExtractionRuleControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(mainTableLayoutPanel);
        this.DoubleBuffered = true;
        this.Name = "DataExtractionRuleControl";
        Load += new System.EventHandler(DataExtractionRuleControl_Load);
        mainTableLayoutPanel.ResumeLayout(false);
        mainTableLayoutPanel.PerformLayout();
        resultGroupBox.ResumeLayout(false);
        resultGroupBox.PerformLayout();
        resultTableLayoutPanel.ResumeLayout(false);
        resultTableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
    private System.Windows.Forms.GroupBox resultGroupBox;
    private System.Windows.Forms.TableLayoutPanel resultTableLayoutPanel;
    private System.Windows.Forms.Label statusCaptionLabel;

    private System.Windows.Forms.Label statusLabel;
    private System.Windows.Forms.RichTextBox valueRichTextBox;
    private System.Windows.Forms.Label valueCaptionLabel;
}
