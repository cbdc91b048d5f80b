partial class PagePrintSettingsPanel { private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel21;
    private System.Windows.Forms.ColorDialog colorDialog1;
    private System.Windows.Forms.CheckBox checkBox_TreatRecurringFilesAsNew;
    private System.Windows.Forms.CheckBox checkBox_StopProcessingAfterApplying;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox comboBox_PrintSizeMode;
    private System.Windows.Forms.NumericUpDown numericUpDown_ScalingInPercent;
    private System.Windows.Forms.CheckBox checkBox_AutoCenterContent;
    private System.Windows.Forms.CheckBox checkBox_AutoRotatePages;
    private System.Windows.Forms.Label label2;

    protected override void Dispose(bool disposing) { if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing); }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PagePrintSettingsPanel));
        label21 = new System.Windows.Forms.Label();
        label1 = new System.Windows.Forms.Label();
        tableLayoutPanel21 = new System.Windows.Forms.TableLayoutPanel();
        checkBox_StopProcessingAfterApplying = new System.Windows.Forms.CheckBox();
        label3 = new System.Windows.Forms.Label();
        tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
        label4 = new System.Windows.Forms.Label();
        comboBox_PrintSizeMode = new System.Windows.Forms.ComboBox();
        numericUpDown_ScalingInPercent = new System.Windows.Forms.NumericUpDown();
        checkBox_TreatRecurringFilesAsNew = new System.Windows.Forms.CheckBox();
        checkBox_AutoRotatePages = new System.Windows.Forms.CheckBox();
        label2 = new System.Windows.Forms.Label();
        checkBox_AutoCenterContent = new System.Windows.Forms.CheckBox();
        colorDialog1 = new System.Windows.Forms.ColorDialog();
        tableLayoutPanel21.SuspendLayout();
        tableLayoutPanel4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDown_ScalingInPercent).BeginInit();
        SuspendLayout();
        // 
        // label21
        // 
        resources.ApplyResources(label21, "label21");
        label21.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        label21.ForeColor = System.Drawing.Color.DimGray;
        label21.Name = "label21";
        // 
        // label1
        // 
        resources.ApplyResources(label1, "label1");
        label1.Name = "label1";
        // 
        // tableLayoutPanel21
        // 
        resources.ApplyResources(tableLayoutPanel21, "tableLayoutPanel21");
        tableLayoutPanel21.Controls.Add(label3, 0, 0);
        tableLayoutPanel21.Controls.Add(checkBox_StopProcessingAfterApplying, 0, 1);
        tableLayoutPanel21.Controls.Add(checkBox_TreatRecurringFilesAsNew, 0, 2);
        tableLayoutPanel21.Controls.Add(label1, 0, 3);
        tableLayoutPanel21.Controls.Add(checkBox_AutoRotatePages, 0, 4);
        tableLayoutPanel21.Controls.Add(checkBox_AutoCenterContent, 0, 4);
        tableLayoutPanel21.Controls.Add(label2, 0, 6);
        tableLayoutPanel21.Controls.Add(tableLayoutPanel4, 0, 7);
        tableLayoutPanel21.Name = "tableLayoutPanel21";
        // 
        // checkBox_StopProcessingAfterApplying
        // 
        resources.ApplyResources(checkBox_StopProcessingAfterApplying, "checkBox_StopProcessingAfterApplying");
        checkBox_StopProcessingAfterApplying.Name = "checkBox_StopProcessingAfterApplying";
        checkBox_StopProcessingAfterApplying.UseVisualStyleBackColor = true;
        // 
        // label3
        // 
        resources.ApplyResources(label3, "label3");
        label3.Name = "label3";
        // 
        // tableLayoutPanel4
        // 
        resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
        tableLayoutPanel4.Controls.Add(label4, 2, 0);
        tableLayoutPanel4.Controls.Add(comboBox_PrintSizeMode, 0, 0);
        tableLayoutPanel4.Controls.Add(numericUpDown_ScalingInPercent, 1, 0);
        tableLayoutPanel4.Name = "tableLayoutPanel4";
        // 
        // label4
        // 
        resources.ApplyResources(label4, "label4");
        label4.Name = "label4";
        // 
        // comboBox_PrintSizeMode
        // 
        resources.ApplyResources(comboBox_PrintSizeMode, "comboBox_PrintSizeMode");
        comboBox_PrintSizeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBox_PrintSizeMode.FormattingEnabled = true;
        comboBox_PrintSizeMode.Name = "comboBox_PrintSizeMode";
        comboBox_PrintSizeMode.SelectedIndexChanged += comboBox_PrintSizeMode_SelectedIndexChanged;
        // 
        // numericUpDown_ScalingInPercent
        // 
        resources.ApplyResources(numericUpDown_ScalingInPercent, "numericUpDown_ScalingInPercent");
        numericUpDown_ScalingInPercent.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
        numericUpDown_ScalingInPercent.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDown_ScalingInPercent.Name = "numericUpDown_ScalingInPercent";
        numericUpDown_ScalingInPercent.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // checkBox_TreatRecurringFilesAsNew
        // 
        resources.ApplyResources(checkBox_TreatRecurringFilesAsNew, "checkBox_TreatRecurringFilesAsNew");
        checkBox_TreatRecurringFilesAsNew.Name = "checkBox_TreatRecurringFilesAsNew";
        checkBox_TreatRecurringFilesAsNew.UseVisualStyleBackColor = true;
        // 
        // checkBox_AutoRotatePages
        // 
        resources.ApplyResources(checkBox_AutoRotatePages, "checkBox_AutoRotatePages");
        checkBox_AutoRotatePages.Name = "checkBox_AutoRotatePages";
        checkBox_AutoRotatePages.UseVisualStyleBackColor = true;
        // 
        // label2
        // 
        resources.ApplyResources(label2, "label2");
        label2.Name = "label2";
        // 
        // checkBox_AutoCenterContent
        // 
        resources.ApplyResources(checkBox_AutoCenterContent, "checkBox_AutoCenterContent");
        checkBox_AutoCenterContent.Name = "checkBox_AutoCenterContent";
        checkBox_AutoCenterContent.UseVisualStyleBackColor = true;
        // 
        // PagePrintSettingsPanel
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(label21);
        Controls.Add(tableLayoutPanel21);
        Name = "SetOptions_PagePrintSizing";
        tableLayoutPanel21.ResumeLayout(false);
        tableLayoutPanel21.PerformLayout();
        tableLayoutPanel4.ResumeLayout(false);
        tableLayoutPanel4.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDown_ScalingInPercent).EndInit();
        ResumeLayout(false);
    }

    #endregion Component Designer generated code
}
