using System.Drawing;
using System.Windows.Forms;

partial class NumberVerificationEditor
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberVerificationEditor));
        tableLayoutPanel = new TableLayoutPanel();
        comboBoxOperators = new ComboBox();
        label1 = new Label();
        numericUpDownValue1 = new NumericUpDown();
        numericUpDownValue2 = new NumericUpDown();
        labelFilterName = new Label();
        tableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownValue1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numericUpDownValue2).BeginInit();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(tableLayoutPanel, ResourceStrings2.Lookup(-734791046));
        tableLayoutPanel.Controls.Add(comboBoxOperators, 1, 0);
        tableLayoutPanel.Controls.Add(label1, 3, 0);
        tableLayoutPanel.Controls.Add(numericUpDownValue1, 2, 0);
        tableLayoutPanel.Controls.Add(numericUpDownValue2, 4, 0);
        tableLayoutPanel.Controls.Add(labelFilterName, 0, 0);
        tableLayoutPanel.Name = ResourceStrings2.Lookup(-734791046);
        // 
        // comboBoxOperators
        // 
        resources.ApplyResources(comboBoxOperators, ResourceStrings2.Lookup(-734809437));
        comboBoxOperators.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxOperators.FormattingEnabled = true;
        comboBoxOperators.Name = ResourceStrings2.Lookup(-734809437);
        // 
        // label1
        // 
        resources.ApplyResources(label1, ResourceStrings2.Lookup(-734824489));
        label1.Name = ResourceStrings2.Lookup(-734824489);
        // 
        // numericUpDownValue1
        // 
        resources.ApplyResources(numericUpDownValue1, ResourceStrings2.Lookup(-734824486));
        numericUpDownValue1.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
        numericUpDownValue1.Name = ResourceStrings2.Lookup(-734824486);
        numericUpDownValue1.ValueChanged += numericUpDownValue1_ValueChanged;
        // 
        // numericUpDownValue2
        // 
        resources.ApplyResources(numericUpDownValue2, ResourceStrings2.Lookup(-734824469));
        numericUpDownValue2.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
        numericUpDownValue2.Name = ResourceStrings2.Lookup(-734824469);
        numericUpDownValue2.ValueChanged += numericUpDownValue2_ValueChanged;
        // 
        // labelFilterName
        // 
        resources.ApplyResources(labelFilterName, ResourceStrings2.Lookup(-734810928));
        labelFilterName.Name = ResourceStrings2.Lookup(-734810928);
        // 
        // NumberVerificationEditor
        // 
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(tableLayoutPanel);
        DoubleBuffered = true;
        Name = ResourceStrings2.Lookup(-734824456);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownValue1).EndInit();
        ((System.ComponentModel.ISupportInitialize)numericUpDownValue2).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.ComboBox comboBoxOperators;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown numericUpDownValue1;
    private System.Windows.Forms.NumericUpDown numericUpDownValue2;
    private System.Windows.Forms.Label labelFilterName;
}
