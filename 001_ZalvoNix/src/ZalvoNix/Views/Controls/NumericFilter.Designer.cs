#pragma warning disable CS8618
namespace ZalvoNix.Views.Controls;

partial class NumericFilter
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
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(NumericFilter));
        groupBox1 = new System.Windows.Forms.GroupBox();
        tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        nud_Value2 = new System.Windows.Forms.NumericUpDown();
        nud_Value1 = new System.Windows.Forms.NumericUpDown();
        cb_Operator = new System.Windows.Forms.ComboBox();
        lbl_AndSeparator = new System.Windows.Forms.Label();
        groupBox1.SuspendLayout();
        tableLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)nud_Value2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nud_Value1).BeginInit();
        SuspendLayout();
        // 
        // groupBox1
        // 
        groupBox1.Controls.Add(tableLayoutPanel2);
        resources.ApplyResources(groupBox1, "groupBox1");
        groupBox1.Name = "groupBox1";
        groupBox1.TabStop = false;
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
        tableLayoutPanel2.Controls.Add(nud_Value2, 3, 0);
        tableLayoutPanel2.Controls.Add(nud_Value1, 0, 0);
        tableLayoutPanel2.Controls.Add(cb_Operator, 0, 0);
        tableLayoutPanel2.Controls.Add(lbl_AndSeparator, 2, 0);
        tableLayoutPanel2.Name = "tableLayoutPanel2";
        // 
        // nud_Value2
        // 
        resources.ApplyResources(nud_Value2, "nud_Value2");
        nud_Value2.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        nud_Value2.Name = "nud_Value2";
        // 
        // nud_Value1
        // 
        resources.ApplyResources(nud_Value1, "nud_Value1");
        nud_Value1.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        nud_Value1.Name = "nud_Value1";
        // 
        // cb_Operator
        // 
        cb_Operator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cb_Operator.FormattingEnabled = true;
        resources.ApplyResources(cb_Operator, "cb_Operator");
        cb_Operator.Name = "cb_Operator";
        cb_Operator.SelectedIndexChanged += Operator_SelectedIndexChanged;
        // 
        // lbl_AndSeparator
        // 
        resources.ApplyResources(lbl_AndSeparator, "lbl_AndSeparator");
        lbl_AndSeparator.Name = "lbl_AndSeparator";
        // 
        // NumericFilter
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(groupBox1);
        Name = "NumericFilter";
        groupBox1.ResumeLayout(false);
        tableLayoutPanel2.ResumeLayout(false);
        tableLayoutPanel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)nud_Value2).EndInit();
        ((System.ComponentModel.ISupportInitialize)nud_Value1).EndInit();
        ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.ComboBox cb_Operator;
    private System.Windows.Forms.NumericUpDown nud_Value2;
    private System.Windows.Forms.NumericUpDown nud_Value1;
    private System.Windows.Forms.Label lbl_AndSeparator;
}
