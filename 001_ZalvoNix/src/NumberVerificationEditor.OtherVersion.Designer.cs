using System.ComponentModel;

partial class NumberVerificationEditor
{
    private IContainer components = null;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberVerificationEditor));
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        cboOperator = new System.Windows.Forms.ComboBox();
        lblValue2 = new System.Windows.Forms.Label();
        nudValue1 = new System.Windows.Forms.NumericUpDown();
        nudValue2 = new System.Windows.Forms.NumericUpDown();
        lblFilterDescription = new System.Windows.Forms.Label();
        tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)nudValue1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudValue2).BeginInit();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(cboOperator, 1, 0);
        tableLayoutPanel1.Controls.Add(lblValue2, 3, 0);
        tableLayoutPanel1.Controls.Add(nudValue1, 2, 0);
        tableLayoutPanel1.Controls.Add(nudValue2, 4, 0);
        tableLayoutPanel1.Controls.Add(lblFilterDescription, 0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // cboOperator
        // 
        resources.ApplyResources(cboOperator, "cboOperator");
        cboOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cboOperator.FormattingEnabled = true;
        cboOperator.Name = "cboOperator";
        // 
        // lblValue2
        // 
        resources.ApplyResources(lblValue2, "lblValue2");
        lblValue2.Name = "lblValue2";
        // 
        // nudValue1
        // 
        resources.ApplyResources(nudValue1, "nudValue1");
        nudValue1.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
        nudValue1.Name = "nudValue1";
        nudValue1.ValueChanged += nudValue1_ValueChanged;
        // 
        // nudValue2
        // 
        resources.ApplyResources(nudValue2, "nudValue2");
        nudValue2.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
        nudValue2.Name = "nudValue2";
        nudValue2.ValueChanged += nudValue2_ValueChanged;
        // 
        // lblFilterDescription
        // 
        resources.ApplyResources(lblFilterDescription, "lblFilterDescription");
        lblFilterDescription.Name = "lblFilterDescription";
        // 
        // NumberVerificationEditor
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(tableLayoutPanel1);
        DoubleBuffered = true;
        Name = "NumberVerificationEditor";
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)nudValue1).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudValue2).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.ComboBox cboOperator;
    private System.Windows.Forms.Label lblValue2;
    private System.Windows.Forms.NumericUpDown nudValue1;
    private System.Windows.Forms.NumericUpDown nudValue2;
    private System.Windows.Forms.Label lblFilterDescription;
}
