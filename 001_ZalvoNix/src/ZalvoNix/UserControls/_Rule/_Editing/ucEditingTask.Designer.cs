namespace ZalvoNix.UserControls._Rule._Editing
{
  partial class ucEditingTask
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
      PDFShared.Classes._Data.DataIndex dataIndex1 = new PDFShared.Classes._Data.DataIndex();
      PDFShared.Classes._Data.DataIndex dataIndex2 = new PDFShared.Classes._Data.DataIndex();
      PDFShared.Classes._Data.DataIndex dataIndex3 = new PDFShared.Classes._Data.DataIndex();
      PDFShared.Classes._Data.DataIndex dataIndex4 = new PDFShared.Classes._Data.DataIndex();
      this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
      this.tpnlRemove = new System.Windows.Forms.TableLayoutPanel();
      this.btnRemove = new System.Windows.Forms.Button();
      this.btnMoveUp = new System.Windows.Forms.Button();
      this.btnMoveDown = new System.Windows.Forms.Button();
      this.pnlDelimiter = new System.Windows.Forms.Panel();
      this.tpnlPrimary = new System.Windows.Forms.TableLayoutPanel();
      this.chkCaseSensitive = new System.Windows.Forms.CheckBox();
      this.tbTaskValue = new System.Windows.Forms.TextBox();
      this.lblTaskInfo = new System.Windows.Forms.Label();
      this.cbPrimaryTasks = new System.Windows.Forms.ComboBox();
      this.tpnlSecondary = new System.Windows.Forms.TableLayoutPanel();
      this.cbSecondaryTasks = new System.Windows.Forms.ComboBox();
      this.tbTaskValue2 = new System.Windows.Forms.TextBox();
      this.udTask2 = new System.Windows.Forms.NumericUpDown();
      this.panel1 = new System.Windows.Forms.Panel();
      this.vwOccurrenceTo = new ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex();
      this.vwOccurrence1 = new ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex();
      this.vwOptionalOccurrence1 = new ZalvoNix.UserControls._Rule.PartialUserControls.ucOptionalDataIndex();
      this.vwOccurrence2 = new ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex();
      this.tpnlMain.SuspendLayout();
      this.tpnlRemove.SuspendLayout();
      this.tpnlPrimary.SuspendLayout();
      this.tpnlSecondary.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udTask2)).BeginInit();
      this.SuspendLayout();
      // 
      // tpnlMain
      // 
      this.tpnlMain.AutoSize = true;
      this.tpnlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tpnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.tpnlMain.ColumnCount = 2;
      this.tpnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlMain.Controls.Add(this.tpnlRemove, 1, 0);
      this.tpnlMain.Controls.Add(this.tpnlPrimary, 0, 0);
      this.tpnlMain.Controls.Add(this.tpnlSecondary, 0, 1);
      this.tpnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tpnlMain.Location = new System.Drawing.Point(0, 0);
      this.tpnlMain.Margin = new System.Windows.Forms.Padding(0);
      this.tpnlMain.Name = "tpnlMain";
      this.tpnlMain.RowCount = 2;
      this.tpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tpnlMain.Size = new System.Drawing.Size(1432, 97);
      this.tpnlMain.TabIndex = 0;
      // 
      // tpnlRemove
      // 
      this.tpnlRemove.AutoSize = true;
      this.tpnlRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tpnlRemove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
      this.tpnlRemove.ColumnCount = 4;
      this.tpnlRemove.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlRemove.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlRemove.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlRemove.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tpnlRemove.Controls.Add(this.btnRemove, 3, 1);
      this.tpnlRemove.Controls.Add(this.btnMoveUp, 1, 1);
      this.tpnlRemove.Controls.Add(this.btnMoveDown, 2, 1);
      this.tpnlRemove.Controls.Add(this.pnlDelimiter, 0, 0);
      this.tpnlRemove.Dock = System.Windows.Forms.DockStyle.Right;
      this.tpnlRemove.Location = new System.Drawing.Point(1353, 4);
      this.tpnlRemove.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
      this.tpnlRemove.Name = "tpnlRemove";
      this.tpnlRemove.RowCount = 3;
      this.tpnlMain.SetRowSpan(this.tpnlRemove, 2);
      this.tpnlRemove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tpnlRemove.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tpnlRemove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tpnlRemove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tpnlRemove.Size = new System.Drawing.Size(79, 93);
      this.tpnlRemove.TabIndex = 10;
      // 
      // btnRemove
      // 
      this.btnRemove.AutoSize = true;
      this.btnRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.btnRemove.Image = global::ZalvoNix.Properties.Resources.delete;
      this.btnRemove.Location = new System.Drawing.Point(54, 35);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(22, 22);
      this.btnRemove.TabIndex = 9;
      this.btnRemove.UseVisualStyleBackColor = true;
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // btnMoveUp
      // 
      this.btnMoveUp.AutoSize = true;
      this.btnMoveUp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.btnMoveUp.Image = global::ZalvoNix.Properties.Resources.arrow_up;
      this.btnMoveUp.Location = new System.Drawing.Point(4, 35);
      this.btnMoveUp.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.btnMoveUp.Name = "btnMoveUp";
      this.btnMoveUp.Size = new System.Drawing.Size(22, 22);
      this.btnMoveUp.TabIndex = 10;
      this.btnMoveUp.UseVisualStyleBackColor = true;
      this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
      // 
      // btnMoveDown
      // 
      this.btnMoveDown.AutoSize = true;
      this.btnMoveDown.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.btnMoveDown.Image = global::ZalvoNix.Properties.Resources.arrow_down;
      this.btnMoveDown.Location = new System.Drawing.Point(29, 35);
      this.btnMoveDown.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.btnMoveDown.Name = "btnMoveDown";
      this.btnMoveDown.Size = new System.Drawing.Size(22, 22);
      this.btnMoveDown.TabIndex = 11;
      this.btnMoveDown.UseVisualStyleBackColor = true;
      this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
      // 
      // pnlDelimiter
      // 
      this.pnlDelimiter.AutoSize = true;
      this.pnlDelimiter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.pnlDelimiter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.pnlDelimiter.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlDelimiter.Location = new System.Drawing.Point(0, 0);
      this.pnlDelimiter.Margin = new System.Windows.Forms.Padding(0);
      this.pnlDelimiter.MaximumSize = new System.Drawing.Size(1, 0);
      this.pnlDelimiter.MinimumSize = new System.Drawing.Size(1, 0);
      this.pnlDelimiter.Name = "pnlDelimiter";
      this.tpnlRemove.SetRowSpan(this.pnlDelimiter, 3);
      this.pnlDelimiter.Size = new System.Drawing.Size(1, 93);
      this.pnlDelimiter.TabIndex = 12;
      // 
      // tpnlPrimary
      // 
      this.tpnlPrimary.AutoSize = true;
      this.tpnlPrimary.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tpnlPrimary.ColumnCount = 8;
      this.tpnlPrimary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlPrimary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlPrimary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlPrimary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlPrimary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlPrimary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlPrimary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlPrimary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlPrimary.Controls.Add(this.vwOccurrenceTo, 5, 0);
      this.tpnlPrimary.Controls.Add(this.vwOccurrence1, 4, 0);
      this.tpnlPrimary.Controls.Add(this.chkCaseSensitive, 3, 0);
      this.tpnlPrimary.Controls.Add(this.tbTaskValue, 2, 0);
      this.tpnlPrimary.Controls.Add(this.lblTaskInfo, 1, 0);
      this.tpnlPrimary.Controls.Add(this.cbPrimaryTasks, 0, 0);
      this.tpnlPrimary.Controls.Add(this.vwOptionalOccurrence1, 6, 0);
      this.tpnlPrimary.Dock = System.Windows.Forms.DockStyle.Top;
      this.tpnlPrimary.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
      this.tpnlPrimary.Location = new System.Drawing.Point(0, 3);
      this.tpnlPrimary.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
      this.tpnlPrimary.Name = "tpnlPrimary";
      this.tpnlPrimary.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
      this.tpnlPrimary.RowCount = 1;
      this.tpnlPrimary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tpnlPrimary.Size = new System.Drawing.Size(1350, 47);
      this.tpnlPrimary.TabIndex = 11;
      // 
      // chkCaseSensitive
      // 
      this.chkCaseSensitive.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkCaseSensitive.AutoSize = true;
      this.chkCaseSensitive.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkCaseSensitive.Image = global::ZalvoNix.Properties.Resources.case_sensitive;
      this.chkCaseSensitive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.chkCaseSensitive.Location = new System.Drawing.Point(568, 5);
      this.chkCaseSensitive.Margin = new System.Windows.Forms.Padding(2, 2, 6, 2);
      this.chkCaseSensitive.Name = "chkCaseSensitive";
      this.chkCaseSensitive.Size = new System.Drawing.Size(26, 25);
      this.chkCaseSensitive.TabIndex = 50;
      this.chkCaseSensitive.Text = "   ";
      this.chkCaseSensitive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkCaseSensitive.UseVisualStyleBackColor = true;
      this.chkCaseSensitive.CheckedChanged += new System.EventHandler(this.chkCaseSensitive_CheckedChanged);
      // 
      // tbTaskValue
      // 
      this.tbTaskValue.Location = new System.Drawing.Point(353, 6);
      this.tbTaskValue.Name = "tbTaskValue";
      this.tbTaskValue.Size = new System.Drawing.Size(210, 23);
      this.tbTaskValue.TabIndex = 3;
      this.tbTaskValue.TextChanged += new System.EventHandler(this.tbTaskValue_TextChanged);
      // 
      // lblTaskInfo
      // 
      this.lblTaskInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.lblTaskInfo.AutoSize = true;
      this.lblTaskInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.lblTaskInfo.Location = new System.Drawing.Point(309, 3);
      this.lblTaskInfo.Name = "lblTaskInfo";
      this.lblTaskInfo.Size = new System.Drawing.Size(38, 44);
      this.lblTaskInfo.TabIndex = 2;
      this.lblTaskInfo.Text = "label1";
      this.lblTaskInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cbPrimaryTasks
      // 
      this.cbPrimaryTasks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbPrimaryTasks.FormattingEnabled = true;
      this.cbPrimaryTasks.Location = new System.Drawing.Point(3, 6);
      this.cbPrimaryTasks.Name = "cbPrimaryTasks";
      this.cbPrimaryTasks.Size = new System.Drawing.Size(300, 23);
      this.cbPrimaryTasks.TabIndex = 1;
      this.cbPrimaryTasks.SelectedIndexChanged += new System.EventHandler(this.cbPrimaryTasks_SelectedIndexChanged);
      // 
      // tpnlSecondary
      // 
      this.tpnlSecondary.AutoSize = true;
      this.tpnlSecondary.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tpnlSecondary.ColumnCount = 4;
      this.tpnlSecondary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlSecondary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlSecondary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlSecondary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tpnlSecondary.Controls.Add(this.cbSecondaryTasks, 0, 0);
      this.tpnlSecondary.Controls.Add(this.tbTaskValue2, 1, 0);
      this.tpnlSecondary.Controls.Add(this.vwOccurrence2, 2, 0);
      this.tpnlSecondary.Controls.Add(this.udTask2, 3, 0);
      this.tpnlSecondary.Dock = System.Windows.Forms.DockStyle.Top;
      this.tpnlSecondary.Location = new System.Drawing.Point(0, 50);
      this.tpnlSecondary.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
      this.tpnlSecondary.Name = "tpnlSecondary";
      this.tpnlSecondary.RowCount = 1;
      this.tpnlSecondary.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tpnlSecondary.Size = new System.Drawing.Size(1350, 44);
      this.tpnlSecondary.TabIndex = 12;
      // 
      // cbSecondaryTasks
      // 
      this.cbSecondaryTasks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbSecondaryTasks.FormattingEnabled = true;
      this.cbSecondaryTasks.Location = new System.Drawing.Point(3, 3);
      this.cbSecondaryTasks.Name = "cbSecondaryTasks";
      this.cbSecondaryTasks.Size = new System.Drawing.Size(300, 23);
      this.cbSecondaryTasks.TabIndex = 5;
      this.cbSecondaryTasks.SelectedIndexChanged += new System.EventHandler(this.cbSecondaryTasks_SelectedIndexChanged);
      // 
      // tbTaskValue2
      // 
      this.tbTaskValue2.Location = new System.Drawing.Point(309, 3);
      this.tbTaskValue2.Name = "tbTaskValue2";
      this.tbTaskValue2.Size = new System.Drawing.Size(210, 23);
      this.tbTaskValue2.TabIndex = 6;
      this.tbTaskValue2.TextChanged += new System.EventHandler(this.tbTaskValue2_TextChanged);
      // 
      // udTask2
      // 
      this.udTask2.Location = new System.Drawing.Point(729, 3);
      this.udTask2.Name = "udTask2";
      this.udTask2.Size = new System.Drawing.Size(64, 23);
      this.udTask2.TabIndex = 8;
      this.udTask2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.udTask2.ValueChanged += new System.EventHandler(this.udTask2_ValueChanged);
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.SystemColors.Window;
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(1432, 5);
      this.panel1.TabIndex = 1;
      // 
      // vwOccurrenceTo
      // 
      this.vwOccurrenceTo.AutoSize = true;
      this.vwOccurrenceTo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.vwOccurrenceTo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.vwOccurrenceTo.Font = new System.Drawing.Font("Segoe UI", 9F);
      dataIndex1.Number = 1;
      dataIndex1.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
      dataIndex1.UseOccurrence = true;
      this.vwOccurrenceTo.Index = dataIndex1;
      this.vwOccurrenceTo.LabelText = "Vorkommen Nr.:";
      this.vwOccurrenceTo.Location = new System.Drawing.Point(804, 3);
      this.vwOccurrenceTo.Margin = new System.Windows.Forms.Padding(0);
      this.vwOccurrenceTo.Name = "vwOccurrenceTo";
      this.vwOccurrenceTo.OnChange = null;
      this.vwOccurrenceTo.Size = new System.Drawing.Size(204, 44);
      this.vwOccurrenceTo.TabIndex = 51;
      // 
      // vwOccurrence1
      // 
      this.vwOccurrence1.AutoSize = true;
      this.vwOccurrence1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.vwOccurrence1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.vwOccurrence1.Font = new System.Drawing.Font("Segoe UI", 9F);
      dataIndex2.Number = 1;
      dataIndex2.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
      dataIndex2.UseOccurrence = true;
      this.vwOccurrence1.Index = dataIndex2;
      this.vwOccurrence1.LabelText = "Vorkommen Nr.:";
      this.vwOccurrence1.Location = new System.Drawing.Point(600, 3);
      this.vwOccurrence1.Margin = new System.Windows.Forms.Padding(0);
      this.vwOccurrence1.Name = "vwOccurrence1";
      this.vwOccurrence1.OnChange = null;
      this.vwOccurrence1.Size = new System.Drawing.Size(204, 44);
      this.vwOccurrence1.TabIndex = 4;
      // 
      // vwOptionalOccurrence1
      // 
      this.vwOptionalOccurrence1.AutoSize = true;
      this.vwOptionalOccurrence1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.vwOptionalOccurrence1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.vwOptionalOccurrence1.Font = new System.Drawing.Font("Segoe UI", 9F);
      dataIndex3.Number = 1;
      dataIndex3.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
      dataIndex3.UseOccurrence = true;
      this.vwOptionalOccurrence1.Index = dataIndex3;
      this.vwOptionalOccurrence1.Location = new System.Drawing.Point(1008, 3);
      this.vwOptionalOccurrence1.Margin = new System.Windows.Forms.Padding(0);
      this.vwOptionalOccurrence1.Name = "vwOptionalOccurrence1";
      this.vwOptionalOccurrence1.OnChange = null;
      this.vwOptionalOccurrence1.Size = new System.Drawing.Size(342, 30);
      this.vwOptionalOccurrence1.TabIndex = 52;
      // 
      // vwOccurrence2
      // 
      this.vwOccurrence2.AutoSize = true;
      this.vwOccurrence2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.vwOccurrence2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.vwOccurrence2.Font = new System.Drawing.Font("Segoe UI", 9F);
      dataIndex4.Number = 1;
      dataIndex4.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
      dataIndex4.UseOccurrence = true;
      this.vwOccurrence2.Index = dataIndex4;
      this.vwOccurrence2.LabelText = "Vorkommen Nr.:";
      this.vwOccurrence2.Location = new System.Drawing.Point(522, 0);
      this.vwOccurrence2.Margin = new System.Windows.Forms.Padding(0);
      this.vwOccurrence2.Name = "vwOccurrence2";
      this.vwOccurrence2.OnChange = null;
      this.vwOccurrence2.Size = new System.Drawing.Size(204, 44);
      this.vwOccurrence2.TabIndex = 7;
      // 
      // ucEditingTask
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.tpnlMain);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucEditingTask";
      this.Size = new System.Drawing.Size(1432, 97);
      this.Load += new System.EventHandler(this.ucEditingTask_Load);
      this.tpnlMain.ResumeLayout(false);
      this.tpnlMain.PerformLayout();
      this.tpnlRemove.ResumeLayout(false);
      this.tpnlRemove.PerformLayout();
      this.tpnlPrimary.ResumeLayout(false);
      this.tpnlPrimary.PerformLayout();
      this.tpnlSecondary.ResumeLayout(false);
      this.tpnlSecondary.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udTask2)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tpnlMain;
    private System.Windows.Forms.ComboBox cbPrimaryTasks;
    private System.Windows.Forms.Label lblTaskInfo;
    private System.Windows.Forms.TextBox tbTaskValue;
    private ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex vwOccurrence1;
    private System.Windows.Forms.ComboBox cbSecondaryTasks;
    private System.Windows.Forms.TextBox tbTaskValue2;
    private ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex vwOccurrence2;
    private System.Windows.Forms.NumericUpDown udTask2;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.TableLayoutPanel tpnlRemove;
    private System.Windows.Forms.TableLayoutPanel tpnlPrimary;
    private System.Windows.Forms.TableLayoutPanel tpnlSecondary;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.CheckBox chkCaseSensitive;
    private System.Windows.Forms.Button btnMoveUp;
    private System.Windows.Forms.Button btnMoveDown;
    private System.Windows.Forms.Panel pnlDelimiter;
    private ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex vwOccurrenceTo;
    private ZalvoNix.UserControls._Rule.PartialUserControls.ucOptionalDataIndex vwOptionalOccurrence1;
  }
}
