partial class ProfileEditorControl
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

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileEditorControl));
        this.commentTextBox = new System.Windows.Forms.TextBox();
        this.commentLabel = new System.Windows.Forms.Label();
        this.nameLabel = new System.Windows.Forms.Label();
        this.nameTextBox = new System.Windows.Forms.TextBox();
        this.titleLabel = new System.Windows.Forms.Label();
        this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.stopProcessingCheckBox = new System.Windows.Forms.CheckBox();
        this.passwordTextBox = new System.Windows.Forms.TextBox();
        this.passwordLabel = new System.Windows.Forms.Label();
        this.showColorCheckBox = new System.Windows.Forms.CheckBox();
        this.nameTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.nameHintLabel = new System.Windows.Forms.Label();
        this.colorTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.chooseColorLinkLabel = new System.Windows.Forms.LinkLabel();
        this.colorPanel = new System.Windows.Forms.Panel();
        this.retryCheckBox = new System.Windows.Forms.CheckBox();
        this.retryFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.maxRetriesLabel = new System.Windows.Forms.Label();
        this.maxRetriesNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.intervalLabel = new System.Windows.Forms.Label();
        this.intervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.dateUnitComboBox = new System.Windows.Forms.ComboBox();
        this.extractValuesOnlyOnceCheckBox = new System.Windows.Forms.CheckBox();
        this.extractValuesOnlyOnceHintLabel = new System.Windows.Forms.Label();
        this.colorDialog = new System.Windows.Forms.ColorDialog();
        this.mainTableLayoutPanel.SuspendLayout();
        this.nameTableLayoutPanel.SuspendLayout();
        this.colorTableLayoutPanel.SuspendLayout();
        this.retryFlowLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.maxRetriesNumericUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.intervalNumericUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // commentTextBox
        // 
        resources.ApplyResources(this.commentTextBox, "dje_z3P6BQS2GMXNXLV2_ejd");
        this.commentTextBox.Name = "dje_z3P6BQS2GMXNXLV2_ejd";
        // 
        // commentLabel
        // 
        resources.ApplyResources(this.commentLabel, "dje_zYPM6AMW6_ejd");
        this.commentLabel.Name = "dje_zYPM6AMW6_ejd";
        // 
        // nameLabel
        // 
        resources.ApplyResources(this.nameLabel, "dje_z7EA77LTR_ejd");
        this.nameLabel.Name = "dje_z7EA77LTR_ejd";
        // 
        // nameTextBox
        // 
        resources.ApplyResources(this.nameTextBox, "dje_z2L9VWZPX_ejd");
        this.nameTextBox.Name = "dje_z2L9VWZPX_ejd";
        this.nameTextBox.TextChanged += new System.EventHandler(this.OnNameTextChanged);
        // 
        // titleLabel
        // 
        this.titleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.titleLabel, "dje_zY35JV29HFGQ78WZ_ejd");
        this.titleLabel.ForeColor = System.Drawing.Color.DimGray;
        this.titleLabel.Name = "dje_zY35JV29HFGQ78WZ_ejd";
        // 
        // mainTableLayoutPanel
        // 
        resources.ApplyResources(this.mainTableLayoutPanel, "dje_z9V9XT8XM5SKL8W2_ejd");
        this.mainTableLayoutPanel.Controls.Add(this.stopProcessingCheckBox, 0, 11);
        this.mainTableLayoutPanel.Controls.Add(this.passwordTextBox, 0, 7);
        this.mainTableLayoutPanel.Controls.Add(this.passwordLabel, 0, 6);
        this.mainTableLayoutPanel.Controls.Add(this.commentTextBox, 0, 3);
        this.mainTableLayoutPanel.Controls.Add(this.commentLabel, 0, 2);
        this.mainTableLayoutPanel.Controls.Add(this.nameTextBox, 0, 1);
        this.mainTableLayoutPanel.Controls.Add(this.showColorCheckBox, 0, 4);
        this.mainTableLayoutPanel.Controls.Add(this.nameTableLayoutPanel, 0, 0);
        this.mainTableLayoutPanel.Controls.Add(this.colorTableLayoutPanel, 0, 5);
        this.mainTableLayoutPanel.Controls.Add(this.retryCheckBox, 0, 9);
        this.mainTableLayoutPanel.Controls.Add(this.retryFlowLayoutPanel, 0, 10);
        this.mainTableLayoutPanel.Controls.Add(this.extractValuesOnlyOnceCheckBox, 0, 12);
        this.mainTableLayoutPanel.Controls.Add(this.extractValuesOnlyOnceHintLabel, 0, 13);
        this.mainTableLayoutPanel.Name = "dje_z9V9XT8XM5SKL8W2_ejd";
        // 
        // stopProcessingCheckBox
        // 
        resources.ApplyResources(this.stopProcessingCheckBox, "dje_zRTRMGSD2YW5S2ME2KYCJX_ejd");
        this.stopProcessingCheckBox.Name = "dje_zRTRMGSD2YW5S2ME2KYCJX_ejd";
        this.stopProcessingCheckBox.UseVisualStyleBackColor = true;
        // 
        // passwordTextBox
        // 
        resources.ApplyResources(this.passwordTextBox, "dje_zPZTJYSC6R7P3ZRQ_ejd");
        this.passwordTextBox.Name = "dje_zPZTJYSC6R7P3ZRQ_ejd";
        // 
        // passwordLabel
        // 
        resources.ApplyResources(this.passwordLabel, "dje_z83L233Y2_ejd");
        this.passwordLabel.Name = "dje_z83L233Y2_ejd";
        // 
        // showColorCheckBox
        // 
        resources.ApplyResources(this.showColorCheckBox, "dje_z26W4T5R5GWB2MRA_ejd");
        this.showColorCheckBox.Name = "dje_z26W4T5R5GWB2MRA_ejd";
        this.showColorCheckBox.UseVisualStyleBackColor = true;
        // 
        // nameTableLayoutPanel
        // 
        resources.ApplyResources(this.nameTableLayoutPanel, "dje_zQXFVRDSADP2SPWQ_ejd");
        this.nameTableLayoutPanel.Controls.Add(this.nameLabel, 0, 0);
        this.nameTableLayoutPanel.Controls.Add(this.nameHintLabel, 1, 0);
        this.nameTableLayoutPanel.Name = "dje_zQXFVRDSADP2SPWQ_ejd";
        // 
        // nameHintLabel
        // 
        resources.ApplyResources(this.nameHintLabel, "dje_zS8939X28_ejd");
        this.nameHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.nameHintLabel.Name = "dje_zS8939X28_ejd";
        // 
        // colorTableLayoutPanel
        // 
        resources.ApplyResources(this.colorTableLayoutPanel, "dje_zCBR4LM4Z4LQKLFA_ejd");
        this.colorTableLayoutPanel.Controls.Add(this.chooseColorLinkLabel, 0, 0);
        this.colorTableLayoutPanel.Controls.Add(this.colorPanel, 0, 0);
        this.colorTableLayoutPanel.Name = "dje_zCBR4LM4Z4LQKLFA_ejd";
        // 
        // chooseColorLinkLabel
        // 
        resources.ApplyResources(this.chooseColorLinkLabel, "dje_zUZHPCJUWTMA3PZZ_ejd");
        this.chooseColorLinkLabel.Name = "dje_zUZHPCJUWTMA3PZZ_ejd";
        this.chooseColorLinkLabel.TabStop = true;
        this.chooseColorLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnChooseColorLinkClicked);
        // 
        // colorPanel
        // 
        this.colorPanel.BackColor = System.Drawing.Color.LightSkyBlue;
        this.colorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        resources.ApplyResources(this.colorPanel, "dje_zJXUGY8EMZJNXDAQ_ejd");
        this.colorPanel.Name = "dje_zJXUGY8EMZJNXDAQ_ejd";
        // 
        // retryCheckBox
        // 
        resources.ApplyResources(this.retryCheckBox, "dje_zSE5484JE2TRXQ5Z_ejd");
        this.retryCheckBox.Name = "dje_zSE5484JE2TRXQ5Z_ejd";
        this.retryCheckBox.UseVisualStyleBackColor = true;
        // 
        // retryFlowLayoutPanel
        // 
        resources.ApplyResources(this.retryFlowLayoutPanel, "dje_z7QYB6H9D33QH5RDUJRYYS_ejd");
        this.retryFlowLayoutPanel.Controls.Add(this.maxRetriesLabel);
        this.retryFlowLayoutPanel.Controls.Add(this.maxRetriesNumericUpDown);
        this.retryFlowLayoutPanel.Controls.Add(this.intervalLabel);
        this.retryFlowLayoutPanel.Controls.Add(this.intervalNumericUpDown);
        this.retryFlowLayoutPanel.Controls.Add(this.dateUnitComboBox);
        this.retryFlowLayoutPanel.Name = "dje_z7QYB6H9D33QH5RDUJRYYS_ejd";
        // 
        // maxRetriesLabel
        // 
        resources.ApplyResources(this.maxRetriesLabel, "dje_zEYLNAV7H_ejd");
        this.maxRetriesLabel.Name = "dje_zEYLNAV7H_ejd";
        // 
        // maxRetriesNumericUpDown
        // 
        resources.ApplyResources(this.maxRetriesNumericUpDown, "dje_zPN8DEDHANELEV62_ejd");
        this.maxRetriesNumericUpDown.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.maxRetriesNumericUpDown.Name = "dje_zPN8DEDHANELEV62_ejd";
        this.maxRetriesNumericUpDown.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // intervalLabel
        // 
        resources.ApplyResources(this.intervalLabel, "dje_zQV25YXNP_ejd");
        this.intervalLabel.Name = "dje_zQV25YXNP_ejd";
        // 
        // intervalNumericUpDown
        // 
        resources.ApplyResources(this.intervalNumericUpDown, "dje_z8KQEQ4NW9EPLKZQ_ejd");
        this.intervalNumericUpDown.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.intervalNumericUpDown.Name = "dje_z8KQEQ4NW9EPLKZQ_ejd";
        this.intervalNumericUpDown.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // dateUnitComboBox
        // 
        this.dateUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.dateUnitComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.dateUnitComboBox, "dje_zTM6MK3WVQLXWZLA_ejd");
        this.dateUnitComboBox.Name = "dje_zTM6MK3WVQLXWZLA_ejd";
        // 
        // extractValuesOnlyOnceCheckBox
        // 
        resources.ApplyResources(this.extractValuesOnlyOnceCheckBox, "dje_zNRZS5T5KG7ZJCMWNWWUSQ_ejd");
        this.extractValuesOnlyOnceCheckBox.Name = "dje_zNRZS5T5KG7ZJCMWNWWUSQ_ejd";
        this.extractValuesOnlyOnceCheckBox.UseVisualStyleBackColor = true;
        // 
        // extractValuesOnlyOnceHintLabel
        // 
        resources.ApplyResources(this.extractValuesOnlyOnceHintLabel, "dje_zWKVBM8YA6PBPWTC2YQYNF_ejd");
        this.extractValuesOnlyOnceHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.extractValuesOnlyOnceHintLabel.Name = "dje_zWKVBM8YA6PBPWTC2YQYNF_ejd";
        // 
        // ProfileEditorControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainTableLayoutPanel);
        this.Controls.Add(this.titleLabel);
        this.DoubleBuffered = true;
        this.Name = "dje_zEAEQDWJYD9KGZ7CUR4DKFMC8N8QVLGLW3EUBANPD_ejd";
        this.mainTableLayoutPanel.ResumeLayout(false);
        this.mainTableLayoutPanel.PerformLayout();
        this.nameTableLayoutPanel.ResumeLayout(false);
        this.nameTableLayoutPanel.PerformLayout();
        this.colorTableLayoutPanel.ResumeLayout(false);
        this.colorTableLayoutPanel.PerformLayout();
        this.retryFlowLayoutPanel.ResumeLayout(false);
        this.retryFlowLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.maxRetriesNumericUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.intervalNumericUpDown)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TextBox commentTextBox;
    private System.Windows.Forms.Label commentLabel;
    private System.Windows.Forms.Label nameLabel;
    private System.Windows.Forms.TextBox nameTextBox;
    private System.Windows.Forms.Label titleLabel;
    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
    private System.Windows.Forms.CheckBox showColorCheckBox;
    private System.Windows.Forms.ColorDialog colorDialog;
    private System.Windows.Forms.Label passwordLabel;
    private System.Windows.Forms.TextBox passwordTextBox;
    private System.Windows.Forms.CheckBox stopProcessingCheckBox;
    private System.Windows.Forms.TableLayoutPanel nameTableLayoutPanel;
    private System.Windows.Forms.Label nameHintLabel;
    private System.Windows.Forms.TableLayoutPanel colorTableLayoutPanel;
    private System.Windows.Forms.LinkLabel chooseColorLinkLabel;
    private System.Windows.Forms.Panel colorPanel;
    private System.Windows.Forms.CheckBox retryCheckBox;
    private System.Windows.Forms.FlowLayoutPanel retryFlowLayoutPanel;
    private System.Windows.Forms.Label maxRetriesLabel;
    private System.Windows.Forms.NumericUpDown maxRetriesNumericUpDown;
    private System.Windows.Forms.Label intervalLabel;
    private System.Windows.Forms.NumericUpDown intervalNumericUpDown;
    private System.Windows.Forms.ComboBox dateUnitComboBox;
    private System.Windows.Forms.CheckBox extractValuesOnlyOnceCheckBox;
    private System.Windows.Forms.Label extractValuesOnlyOnceHintLabel;
}
