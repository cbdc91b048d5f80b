using System;
using System.Windows.Forms;

partial class SearchOptionsControl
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchOptionsControl));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.labelFunctionality = new System.Windows.Forms.Label();
        this.checkLookUp = new System.Windows.Forms.CheckBox();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.radioOption1 = new System.Windows.Forms.RadioButton();
        this.radio2 = new System.Windows.Forms.RadioButton();
        this.radio3 = new System.Windows.Forms.RadioButton();
        this.tableLayoutPanelDisplayNumber = new System.Windows.Forms.TableLayoutPanel();
        this.labelDigits = new System.Windows.Forms.Label();
        this.numericUpDownDigits = new System.Windows.Forms.NumericUpDown();
        this.tableLayoutPanelOccurrence = new System.Windows.Forms.TableLayoutPanel();
        this.labelRelation = new System.Windows.Forms.Label();
        this.numericOccurrence = new System.Windows.Forms.NumericUpDown();
        this.cbRelation = new System.Windows.Forms.ComboBox();
        this.labelHelp = new System.Windows.Forms.Label();
        this.tableLayoutPanel1.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        this.tableLayoutPanelDisplayNumber.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDigits)).BeginInit();
        this.tableLayoutPanelOccurrence.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericOccurrence)).BeginInit();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.AutoSize = true;
        this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanel1.ColumnCount = 1;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel1.Controls.Add(this.labelFunctionality, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.checkLookUp, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.labelHelp, 0, 3);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 4;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel1.TabIndex = 0;
        // 
        // labelFunctionality
        // 
        this.labelFunctionality.AutoSize = true;
        this.labelFunctionality.ForeColor = System.Drawing.SystemColors.GrayText;
        this.labelFunctionality.Margin = new System.Windows.Forms.Padding(3, 9, 3, 6);
        resources.ApplyResources(this.labelFunctionality, "labelFunctionality");
        this.labelFunctionality.Name = "labelFunctionality";
        // 
        // checkLookUp
        // 
        this.checkLookUp.AutoSize = true;
        this.checkLookUp.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        resources.ApplyResources(this.checkLookUp, "checkLookUp");
        this.checkLookUp.Name = "checkLookUp";
        this.checkLookUp.UseVisualStyleBackColor = true;
        this.checkLookUp.CheckedChanged += new System.EventHandler(this.checkLookUp_CheckedChanged);
        // 
        // tableLayoutPanel2
        // 
        this.tableLayoutPanel2.AutoSize = true;
        this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanel2.ColumnCount = 1;
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel2.Controls.Add(this.radioOption1, 0, 0);
        this.tableLayoutPanel2.Controls.Add(this.radio2, 0, 1);
        this.tableLayoutPanel2.Controls.Add(this.radio3, 0, 2);
        this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanelDisplayNumber, 0, 3);
        this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanelOccurrence, 0, 4);
        this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(22, 3, 3, 3);
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        this.tableLayoutPanel2.RowCount = 5;
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel2.TabIndex = 2;
        // 
        // radioOption1
        // 
        this.radioOption1.AutoSize = true;
        this.radioOption1.Checked = true;
        resources.ApplyResources(this.radioOption1, "radioOption1");
        this.radioOption1.Name = "radioOption1";
        this.radioOption1.TabStop = true;
        this.radioOption1.UseVisualStyleBackColor = true;
        this.radioOption1.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
        // 
        // radio2
        // 
        this.radio2.AutoSize = true;
        resources.ApplyResources(this.radio2, "radio2");
        this.radio2.Name = "radio2";
        this.radio2.UseVisualStyleBackColor = true;
        this.radio2.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
        // 
        // radio3
        // 
        this.radio3.AutoSize = true;
        resources.ApplyResources(this.radio3, "radio3");
        this.radio3.Name = "radio3";
        this.radio3.UseVisualStyleBackColor = true;
        this.radio3.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
        // 
        // tableLayoutPanelDisplayNumber
        // 
        this.tableLayoutPanelDisplayNumber.AutoSize = true;
        this.tableLayoutPanelDisplayNumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelDisplayNumber.ColumnCount = 2;
        this.tableLayoutPanelDisplayNumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelDisplayNumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelDisplayNumber.Controls.Add(this.labelDigits, 0, 0);
        this.tableLayoutPanelDisplayNumber.Controls.Add(this.numericUpDownDigits, 1, 0);
        this.tableLayoutPanelDisplayNumber.Margin = new System.Windows.Forms.Padding(19, 0, 3, 3);
        this.tableLayoutPanelDisplayNumber.Name = "tableLayoutPanelDisplayNumber";
        this.tableLayoutPanelDisplayNumber.RowCount = 1;
        this.tableLayoutPanelDisplayNumber.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        // 
        // labelDigits
        // 
        this.labelDigits.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelDigits.AutoSize = true;
        this.labelDigits.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        resources.ApplyResources(this.labelDigits, "labelDigits");
        this.labelDigits.Name = "labelDigits";
        // 
        // numericUpDownDigits
        // 
        this.numericUpDownDigits.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.numericUpDownDigits.Maximum = new decimal(new int[] {
        50,
        0,
        0,
        0});
        this.numericUpDownDigits.Minimum = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.numericUpDownDigits.Name = "numericUpDownDigits";
        this.numericUpDownDigits.Size = new System.Drawing.Size(64, 23);
        this.numericUpDownDigits.TabIndex = 1;
        this.numericUpDownDigits.ValueChanged += new System.EventHandler(this.digitsValue_ValueChanged);
        // 
        // tableLayoutPanelOccurrence
        // 
        this.tableLayoutPanelOccurrence.AutoSize = true;
        this.tableLayoutPanelOccurrence.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelOccurrence.ColumnCount = 3;
        this.tableLayoutPanelOccurrence.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelOccurrence.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelOccurrence.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelOccurrence.Controls.Add(this.labelRelation, 0, 0);
        this.tableLayoutPanelOccurrence.Controls.Add(this.numericOccurrence, 1, 0);
        this.tableLayoutPanelOccurrence.Controls.Add(this.cbRelation, 2, 0);
        this.tableLayoutPanelOccurrence.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
        this.tableLayoutPanelOccurrence.Name = "tableLayoutPanelOccurrence";
        this.tableLayoutPanelOccurrence.RowCount = 1;
        this.tableLayoutPanelOccurrence.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        // 
        // labelRelation
        // 
        this.labelRelation.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelRelation.AutoSize = true;
        this.labelRelation.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        resources.ApplyResources(this.labelRelation, "labelRelation");
        this.labelRelation.Name = "labelRelation";
        // 
        // numericOccurrence
        // 
        this.numericOccurrence.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.numericOccurrence.Maximum = new decimal(new int[] {
        9999,
        0,
        0,
        0});
        this.numericOccurrence.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numericOccurrence.Name = "numericOccurrence";
        this.numericOccurrence.Size = new System.Drawing.Size(64, 23);
        this.numericOccurrence.TabIndex = 1;
        this.numericOccurrence.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numericOccurrence.ValueChanged += new System.EventHandler(this.numericOccurrence_ValueChanged);
        // 
        // cbRelation
        // 
        this.cbRelation.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.cbRelation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbRelation.FormattingEnabled = true;
        this.cbRelation.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
        this.cbRelation.Name = "cbRelation";
        this.cbRelation.Size = new System.Drawing.Size(160, 23);
        this.cbRelation.TabIndex = 2;
        this.cbRelation.SelectedIndexChanged += new System.EventHandler(this.cbRelation_SelectedIndexChanged);
        // 
        // labelHelp
        // 
        this.labelHelp.AutoSize = true;
        this.labelHelp.ForeColor = System.Drawing.SystemColors.GrayText;
        this.labelHelp.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
        resources.ApplyResources(this.labelHelp, "labelHelp");
        this.labelHelp.Name = "labelHelp";
        // 
        // SearchOptionsControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Name = "NumberSettings";
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.tableLayoutPanel2.ResumeLayout(false);
        this.tableLayoutPanel2.PerformLayout();
        this.tableLayoutPanelDisplayNumber.ResumeLayout(false);
        this.tableLayoutPanelDisplayNumber.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDigits)).EndInit();
        this.tableLayoutPanelOccurrence.ResumeLayout(false);
        this.tableLayoutPanelOccurrence.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericOccurrence)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private TableLayoutPanel tableLayoutPanel1;
    private Label labelFunctionality;
    private CheckBox checkLookUp;
    private TableLayoutPanel tableLayoutPanel2;
    private RadioButton radioOption1;
    private RadioButton radio2;
    private RadioButton radio3;
    private TableLayoutPanel tableLayoutPanelDisplayNumber;
    private Label labelDigits;
    private NumericUpDown numericUpDownDigits;
    private TableLayoutPanel tableLayoutPanelOccurrence;
    private Label labelRelation;
    private NumericUpDown numericOccurrence;
    private ComboBox cbRelation;
    private Label labelHelp;
}
