using System;
using PDFShared.Classes;
using System.Windows.Forms;

partial class OutlookSendSettingsControl
{
	private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookSendSettingsControl));
        this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.pauseLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.pauseSecondsNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.secondsLabel = new System.Windows.Forms.Label();
        this.pauseAfterSendingCheckBox = new System.Windows.Forms.CheckBox();
        this.defaultAccountRadioButton = new System.Windows.Forms.RadioButton();
        this.titleLabel = new System.Windows.Forms.Label();
        this.checkDefaultAccountCheckBox = new System.Windows.Forms.CheckBox();
        this.customAccountRadioButton = new System.Windows.Forms.RadioButton();
        this.accountComboBox = new System.Windows.Forms.ComboBox();
        this.testButton = new System.Windows.Forms.Button();
        this.mainLayoutPanel.SuspendLayout();
        this.pauseLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pauseSecondsNumericUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // mainLayoutPanel
        // 
        resources.ApplyResources(this.mainLayoutPanel, "dje_zE5F7552FFJQQLU2_ejd");
        this.mainLayoutPanel.Controls.Add(this.pauseLayoutPanel, 0, 7);
        this.mainLayoutPanel.Controls.Add(this.pauseAfterSendingCheckBox, 0, 6);
        this.mainLayoutPanel.Controls.Add(this.defaultAccountRadioButton, 0, 1);
        this.mainLayoutPanel.Controls.Add(this.titleLabel, 0, 0);
        this.mainLayoutPanel.Controls.Add(this.checkDefaultAccountCheckBox, 0, 2);
        this.mainLayoutPanel.Controls.Add(this.customAccountRadioButton, 0, 3);
        this.mainLayoutPanel.Controls.Add(this.accountComboBox, 0, 4);
        this.mainLayoutPanel.Controls.Add(this.testButton, 0, 5);
        this.mainLayoutPanel.Name = "dje_zE5F7552FFJQQLU2_ejd";
        // 
        // pauseLayoutPanel
        // 
        resources.ApplyResources(this.pauseLayoutPanel, "dje_z8Z2DFCSNG9U8VD2_ejd");
        this.pauseLayoutPanel.Controls.Add(this.pauseSecondsNumericUpDown, 0, 0);
        this.pauseLayoutPanel.Controls.Add(this.secondsLabel, 1, 0);
        this.pauseLayoutPanel.Name = "dje_z8Z2DFCSNG9U8VD2_ejd";
        // 
        // pauseSecondsNumericUpDown
        // 
        resources.ApplyResources(this.pauseSecondsNumericUpDown, "dje_zX37FBGXXD7RGKX2_ejd");
        this.pauseSecondsNumericUpDown.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.pauseSecondsNumericUpDown.Name = "dje_zX37FBGXXD7RGKX2_ejd";
        this.pauseSecondsNumericUpDown.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // secondsLabel
        // 
        resources.ApplyResources(this.secondsLabel, "dje_zSH7ZWW58_ejd");
        this.secondsLabel.Name = "dje_zSH7ZWW58_ejd";
        // 
        // pauseAfterSendingCheckBox
        // 
        resources.ApplyResources(this.pauseAfterSendingCheckBox, "dje_zCY92Y95JT6PGMBZ_ejd");
        this.pauseAfterSendingCheckBox.Name = "dje_zCY92Y95JT6PGMBZ_ejd";
        this.pauseAfterSendingCheckBox.UseVisualStyleBackColor = true;
        this.pauseAfterSendingCheckBox.CheckedChanged += new System.EventHandler(this.PauseAfterSendingCheckBox_CheckedChanged);
        // 
        // defaultAccountRadioButton
        // 
        resources.ApplyResources(this.defaultAccountRadioButton, "dje_z7DU2QNPNMT5X7Z5W2X6UF_ejd");
        this.defaultAccountRadioButton.Name = "dje_z7DU2QNPNMT5X7Z5W2X6UF_ejd";
        this.defaultAccountRadioButton.TabStop = true;
        this.defaultAccountRadioButton.UseVisualStyleBackColor = true;
        this.defaultAccountRadioButton.CheckedChanged += new System.EventHandler(this.DefaultAccountRadioButton_CheckedChanged);
        // 
        // titleLabel
        // 
        resources.ApplyResources(this.titleLabel, "dje_z9BG82RLG_ejd");
        this.titleLabel.Name = "dje_z9BG82RLG_ejd";
        // 
        // checkDefaultAccountCheckBox
        // 
        resources.ApplyResources(this.checkDefaultAccountCheckBox, "dje_zSKGHX2JZU8FQ2G2_ejd");
        this.checkDefaultAccountCheckBox.Name = "dje_zSKGHX2JZU8FQ2G2_ejd";
        this.checkDefaultAccountCheckBox.UseVisualStyleBackColor = true;
        // 
        // customAccountRadioButton
        // 
        resources.ApplyResources(this.customAccountRadioButton, "dje_zFSH3GMPJSED37HCQLMGUX_ejd");
        this.customAccountRadioButton.Name = "dje_zFSH3GMPJSED37HCQLMGUX_ejd";
        this.customAccountRadioButton.TabStop = true;
        this.customAccountRadioButton.UseVisualStyleBackColor = true;
        // 
        // accountComboBox
        // 
        this.accountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.accountComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.accountComboBox, "dje_zXC7UJ454JTM3MVPA4ZK2A_ejd");
        this.accountComboBox.Name = "dje_zXC7UJ454JTM3MVPA4ZK2A_ejd";
        // 
        // testButton
        // 
        resources.ApplyResources(this.testButton, "dje_zCFBB3MNW7Q9QKV2_ejd");
        this.testButton.Name = "dje_zCFBB3MNW7Q9QKV2_ejd";
        this.testButton.UseVisualStyleBackColor = true;
        this.testButton.Click += new System.EventHandler(this.TestButton_Click);
        // 
        // OutlookSendSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayoutPanel);
        this.Name = "dje_zXJQ664996ZYLFEB4BJK497CQJ466NDX76YMWHUMSL6D88TLSUAK9KZMJB7AQ_ejd";
        this.Load += new System.EventHandler(this.OutlookSendSettingsControl_Load);
        this.mainLayoutPanel.ResumeLayout(false);
        this.mainLayoutPanel.PerformLayout();
        this.pauseLayoutPanel.ResumeLayout(false);
        this.pauseLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pauseSecondsNumericUpDown)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    private TableLayoutPanel mainLayoutPanel;
    private Label titleLabel;
    private RadioButton defaultAccountRadioButton;
    private CheckBox checkDefaultAccountCheckBox;
    private RadioButton customAccountRadioButton;
    private ComboBox accountComboBox;
    private Button testButton;
    private CheckBox pauseAfterSendingCheckBox;
    private TableLayoutPanel pauseLayoutPanel;
    private NumericUpDown pauseSecondsNumericUpDown;
    private Label secondsLabel;
}
