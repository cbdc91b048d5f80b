partial class ExecutionSettingsControl
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ContextMenuStrip placeholderMenu;
    private System.Windows.Forms.CheckBox runHiddenCheckBox;
    private System.Windows.Forms.CheckBox runProgramCheckBox;
    private System.Windows.Forms.TextBox parameterTextBox;
    private System.Windows.Forms.TableLayoutPanel parameterLayout;
    private System.Windows.Forms.Label parameterLabel;
    private System.Windows.Forms.LinkLabel addParameterLink;
    private System.Windows.Forms.TableLayoutPanel programPathLayout;
    private System.Windows.Forms.TextBox programPathTextBox;
    private System.Windows.Forms.Button browseProgramButton;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.TableLayoutPanel programSettingsLayout;
    private System.Windows.Forms.GroupBox groupBox;
    private System.Windows.Forms.ComboBox splittingOptionComboBox;
    private System.Windows.Forms.CheckBox runOnlyOnceCheckBox;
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
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExecutionSettingsControl));
        this.placeholderMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.runHiddenCheckBox = new System.Windows.Forms.CheckBox();
        this.runProgramCheckBox = new System.Windows.Forms.CheckBox();
        this.parameterTextBox = new System.Windows.Forms.TextBox();
        this.parameterLayout = new System.Windows.Forms.TableLayoutPanel();
        this.parameterLabel = new System.Windows.Forms.Label();
        this.addParameterLink = new System.Windows.Forms.LinkLabel();
        this.programPathLayout = new System.Windows.Forms.TableLayoutPanel();
        this.programPathTextBox = new System.Windows.Forms.TextBox();
        this.browseProgramButton = new System.Windows.Forms.Button();
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.programSettingsLayout = new System.Windows.Forms.TableLayoutPanel();
        this.splittingOptionComboBox = new System.Windows.Forms.ComboBox();
        this.runOnlyOnceCheckBox = new System.Windows.Forms.CheckBox();
        this.groupBox = new System.Windows.Forms.GroupBox();
        this.parameterLayout.SuspendLayout();
        this.programPathLayout.SuspendLayout();
        this.mainLayout.SuspendLayout();
        this.programSettingsLayout.SuspendLayout();
        this.groupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // placeholderMenu
        // 
        this.placeholderMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.placeholderMenu.Name = "dje_z6GEYFCKQYL5XCQA_ejd";
        resources.ApplyResources(this.placeholderMenu, "dje_z6GEYFCKQYL5XCQA_ejd");
        // 
        // runHiddenCheckBox
        // 
        resources.ApplyResources(this.runHiddenCheckBox, "dje_zAYF2TB9EGLSBA7Z_ejd");
        this.runHiddenCheckBox.Name = "dje_zAYF2TB9EGLSBA7Z_ejd";
        this.runHiddenCheckBox.UseVisualStyleBackColor = true;
        // 
        // runProgramCheckBox
        // 
        resources.ApplyResources(this.runProgramCheckBox, "dje_zQSF9WNC268GQSAQ_ejd");
        this.runProgramCheckBox.Name = "dje_zQSF9WNC268GQSAQ_ejd";
        this.runProgramCheckBox.UseVisualStyleBackColor = true;
        this.runProgramCheckBox.CheckedChanged += new System.EventHandler(this.RunProgramCheckBox_CheckedChanged);
        // 
        // parameterTextBox
        // 
        resources.ApplyResources(this.parameterTextBox, "dje_zNMESR76MYV284CZ_ejd");
        this.parameterTextBox.Name = "dje_zNMESR76MYV284CZ_ejd";
        // 
        // parameterLayout
        // 
        resources.ApplyResources(this.parameterLayout, "dje_zDU38YQ8WYTNVWDQ_ejd");
        this.parameterLayout.Controls.Add(this.parameterLabel, 0, 0);
        this.parameterLayout.Controls.Add(this.addParameterLink, 1, 0);
        this.parameterLayout.Name = "dje_zDU38YQ8WYTNVWDQ_ejd";
        // 
        // parameterLabel
        // 
        resources.ApplyResources(this.parameterLabel, "dje_zC29AUD3E_ejd");
        this.parameterLabel.Name = "dje_zC29AUD3E_ejd";
        // 
        // addParameterLink
        // 
        resources.ApplyResources(this.addParameterLink, "dje_zC9FR9AGDVKPTAQA_ejd");
        this.addParameterLink.Name = "dje_zC9FR9AGDVKPTAQA_ejd";
        this.addParameterLink.TabStop = true;
        this.addParameterLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddParameterLink_LinkClicked);
        this.addParameterLink.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AddParameterLink_MouseUp);
        // 
        // programPathLayout
        // 
        resources.ApplyResources(this.programPathLayout, "dje_zP2G7WXAUGSU8TQ2_ejd");
        this.programPathLayout.Controls.Add(this.programPathTextBox, 0, 0);
        this.programPathLayout.Controls.Add(this.browseProgramButton, 1, 0);
        this.programPathLayout.Name = "dje_zP2G7WXAUGSU8TQ2_ejd";
        // 
        // programPathTextBox
        // 
        resources.ApplyResources(this.programPathTextBox, "dje_zV2HETXXE3HYMMBQ_ejd");
        this.programPathTextBox.Name = "dje_zV2HETXXE3HYMMBQ_ejd";
        // 
        // browseProgramButton
        // 
        resources.ApplyResources(this.browseProgramButton, "dje_z8DFDGXAUDDE5UJWHZ6FWQ_ejd");
        this.browseProgramButton.Name = "dje_z8DFDGXAUDDE5UJWHZ6FWQ_ejd";
        this.browseProgramButton.UseVisualStyleBackColor = true;
        this.browseProgramButton.Click += new System.EventHandler(this.BrowseProgramButton_Click);
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, "dje_z76F8FZH6HK88ZLZ_ejd");
        this.mainLayout.Controls.Add(this.runProgramCheckBox, 0, 0);
        this.mainLayout.Controls.Add(this.programSettingsLayout, 0, 1);
        this.mainLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        this.mainLayout.Name = "dje_z76F8FZH6HK88ZLZ_ejd";
        // 
        // programSettingsLayout
        // 
        resources.ApplyResources(this.programSettingsLayout, "dje_zY69KBSNQ8MGPYRA_ejd");
        this.programSettingsLayout.Controls.Add(this.splittingOptionComboBox, 0, 5);
        this.programSettingsLayout.Controls.Add(this.programPathLayout, 0, 0);
        this.programSettingsLayout.Controls.Add(this.parameterLayout, 0, 1);
        this.programSettingsLayout.Controls.Add(this.parameterTextBox, 0, 2);
        this.programSettingsLayout.Controls.Add(this.runHiddenCheckBox, 0, 3);
        this.programSettingsLayout.Controls.Add(this.runOnlyOnceCheckBox, 0, 4);
        this.programSettingsLayout.Name = "dje_zY69KBSNQ8MGPYRA_ejd";
        // 
        // splittingOptionComboBox
        // 
        this.splittingOptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.splittingOptionComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.splittingOptionComboBox, "dje_zSW53CK4KJMJQEAQ_ejd");
        this.splittingOptionComboBox.Name = "dje_zSW53CK4KJMJQEAQ_ejd";
        // 
        // runOnlyOnceCheckBox
        // 
        resources.ApplyResources(this.runOnlyOnceCheckBox, "dje_zV9A99UNFX84VXVH857NAC_ejd");
        this.runOnlyOnceCheckBox.Name = "dje_zV9A99UNFX84VXVH857NAC_ejd";
        this.runOnlyOnceCheckBox.UseVisualStyleBackColor = true;
        this.runOnlyOnceCheckBox.CheckedChanged += new System.EventHandler(this.RunOnlyOnceCheckBox_CheckedChanged);
        // 
        // groupBox
        // 
        resources.ApplyResources(this.groupBox, "dje_zHBA2YV3TKMQHHRQ_ejd");
        this.groupBox.Controls.Add(this.mainLayout);
        this.groupBox.ForeColor = System.Drawing.Color.Gray;
        this.groupBox.Name = "dje_zHBA2YV3TKMQHHRQ_ejd";
        this.groupBox.TabStop = false;
        // 
        // this
        // 
        resources.ApplyResources(this, "this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.groupBox);
        this.DoubleBuffered = true;
        this.Name = "dje_zTPKG6NU7H4Z3SFXELDQR5SPJRQ5FP7EXLSCPTUTK7ZEW4MM5KZJRA_ejd";
        this.Load += new System.EventHandler(this.ExecutionSettingsControl_Load);
        this.parameterLayout.ResumeLayout(false);
        this.parameterLayout.PerformLayout();
        this.programPathLayout.ResumeLayout(false);
        this.programPathLayout.PerformLayout();
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.programSettingsLayout.ResumeLayout(false);
        this.programSettingsLayout.PerformLayout();
        this.groupBox.ResumeLayout(false);
        this.groupBox.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
