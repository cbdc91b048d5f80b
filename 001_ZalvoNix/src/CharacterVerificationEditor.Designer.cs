partial class CharacterVerificationEditor
{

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
        PDFShared.Classes._Data.DataIndex dataIndex1 = new PDFShared.Classes._Data.DataIndex();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.cmbOperator = new System.Windows.Forms.ComboBox();
        this.txtText = new System.Windows.Forms.TextBox();
        this.cmbCharClass = new System.Windows.Forms.ComboBox();
        this.cludeIndex = new DataIndexEditor2();
        this.btnDeleteCharVer = new System.Windows.Forms.Button();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        this.tableLayoutPanel1.AutoSize = true;
        this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanel1.ColumnCount = 5;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.Controls.Add(this.cmbOperator, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.txtText, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.cmbCharClass, 3, 0);
        this.tableLayoutPanel1.Controls.Add(this.cludeIndex, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.btnDeleteCharVer, 4, 0);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 1;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.Size = new System.Drawing.Size(1028, 84);
        this.tableLayoutPanel1.TabIndex = 0;
        this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbOperator.FormattingEnabled = true;
        this.cmbOperator.Location = new System.Drawing.Point(432, 3);
        this.cmbOperator.Name = "cmbOperator";
        this.cmbOperator.Size = new System.Drawing.Size(253, 40);
        this.cmbOperator.TabIndex = 0;
        this.cmbOperator.SelectedIndexChanged += new System.EventHandler(this.cmbOperator_SelectedIndexChanged);
        this.txtText.Location = new System.Drawing.Point(691, 3);
        this.txtText.Name = "txtText";
        this.txtText.Size = new System.Drawing.Size(150, 39);
        this.txtText.TabIndex = 1;
        this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
        this.cmbCharClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbCharClass.FormattingEnabled = true;
        this.cmbCharClass.Location = new System.Drawing.Point(847, 3);
        this.cmbCharClass.Name = "cmbCharClass";
        this.cmbCharClass.Size = new System.Drawing.Size(150, 40);
        this.cmbCharClass.TabIndex = 2;
        this.cmbCharClass.SelectedIndexChanged += new System.EventHandler(this.cmbCharClass_SelectedIndexChanged);
        this.cludeIndex.AutoSize = true;
        this.cludeIndex.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.cludeIndex.BackColor = System.Drawing.SystemColors.Window;
        this.cludeIndex.Font = new System.Drawing.Font("Segoe UI", 9F);
        dataIndex1.Number = 1;
        dataIndex1.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        dataIndex1.UseOccurrence = true;
        this.cludeIndex.SetDataIndex(dataIndex1);
        this.cludeIndex.SetDisplayText("");
        this.cludeIndex.Location = new System.Drawing.Point(0, 0);
        this.cludeIndex.Margin = new System.Windows.Forms.Padding(0);
        this.cludeIndex.Name = "cludeIndex";
        this.cludeIndex.SetDataChangedHandler(null);
        this.cludeIndex.Size = new System.Drawing.Size(429, 84);
        this.cludeIndex.TabIndex = 3;
        this.btnDeleteCharVer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.btnDeleteCharVer.Image = (System.Drawing.Image)ImageResources.GetBitmap21();
        this.btnDeleteCharVer.Location = new System.Drawing.Point(1003, 3);
        this.btnDeleteCharVer.Name = "btnDeleteCharVer";
        this.btnDeleteCharVer.Size = new System.Drawing.Size(22, 22);
        this.btnDeleteCharVer.TabIndex = 4;
        this.btnDeleteCharVer.Text = "   ";
        this.btnDeleteCharVer.UseVisualStyleBackColor = true;
        this.btnDeleteCharVer.Click += new System.EventHandler(this.btnDeleteCharVer_Click);
        this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 32F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel1);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Name = "CharacterVerificationEditor";
        this.Size = new System.Drawing.Size(1028, 84);
        this.Load += new System.EventHandler(this.CharacterVerification_Load);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.ComboBox cmbOperator;
    private System.Windows.Forms.TextBox txtText;
    private System.Windows.Forms.ComboBox cmbCharClass;
    private DataIndexEditor2 cludeIndex;
    private System.Windows.Forms.Button btnDeleteCharVer;
}
