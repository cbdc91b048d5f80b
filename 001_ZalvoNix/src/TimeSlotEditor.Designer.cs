using System.Windows.Forms;

partial class TimeSlotEditor
{
    private System.ComponentModel.IContainer components = null;
    private TableLayoutPanel layoutRoot = null!;
    private ComboBox repeatCombo = null!;
    private ComboBox weekdayCombo = null!;
    private ComboBox periodCombo = null!;
    private ComboBox timeCombo = null!;
    private Button clearButton = null!;
    private FlowLayoutPanel nthPanel = null!;
    private CheckBox catchUpCheckBox = null!;
    private CheckBox monCheck = null!;
    private CheckBox tueCheck = null!;
    private CheckBox wedCheck = null!;
    private CheckBox thuCheck = null!;
    private CheckBox friCheck = null!;
    private CheckBox satCheck = null!;
    private CheckBox sunCheck = null!;
    private FlowLayoutPanel weekdayPanel = null!;
    private DateTimePicker timeFromPicker = null!;
    private Label timeToLabel = null!;
    private DateTimePicker timeToPicker = null!;
    private FlowLayoutPanel anyTimePanel = null!;
    private NumericUpDown catchUpValue = null!;
    private ComboBox catchUpUnit = null!;
    private FlowLayoutPanel daysPanel = null!;
    private Label weekdayLabel = null!;
    private FlowLayoutPanel specificWeekdaysPanel = null!;
    private NumericUpDown dayOfMonth = null!;
    private Label dayOfMonthLabel = null!;
    private NumericUpDown repeatNth = null!;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeSlotEditor));
        this.layoutRoot = new TableLayoutPanel();
        this.repeatCombo = new ComboBox();
        this.weekdayCombo = new ComboBox();
        this.periodCombo = new ComboBox();
        this.timeCombo = new ComboBox();
        this.clearButton = new Button();
        this.nthPanel = new FlowLayoutPanel();
        this.repeatNth = new NumericUpDown();
        this.dayOfMonthLabel = new Label();
        this.weekdayPanel = new FlowLayoutPanel();
        this.dayOfMonth = new NumericUpDown();
        this.weekdayLabel = new Label();
        this.specificWeekdaysPanel = new FlowLayoutPanel();
        this.monCheck = new CheckBox();
        this.tueCheck = new CheckBox();
        this.wedCheck = new CheckBox();
        this.thuCheck = new CheckBox();
        this.friCheck = new CheckBox();
        this.satCheck = new CheckBox();
        this.sunCheck = new CheckBox();
        this.daysPanel = new FlowLayoutPanel();
        this.timeFromPicker = new DateTimePicker();
        this.timeToLabel = new Label();
        this.timeToPicker = new DateTimePicker();
        this.anyTimePanel = new FlowLayoutPanel();
        this.catchUpCheckBox = new CheckBox();
        this.catchUpValue = new NumericUpDown();
        this.catchUpUnit = new ComboBox();
        this.layoutRoot.SuspendLayout();
        this.nthPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize) (this.repeatNth)).BeginInit();
        this.weekdayPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize) (this.dayOfMonth)).BeginInit();
        this.specificWeekdaysPanel.SuspendLayout();
        this.daysPanel.SuspendLayout();
        this.anyTimePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize) (this.catchUpValue)).BeginInit();
        this.SuspendLayout();
        
        // TableLayoutPanel
        this.layoutRoot.ColumnCount = 5;
        this.layoutRoot.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
        this.layoutRoot.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 417F));
        this.layoutRoot.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
        this.layoutRoot.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
        this.layoutRoot.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 7F));
        this.layoutRoot.Controls.Add(this.repeatCombo, 0, 0);
        this.layoutRoot.Controls.Add(this.weekdayCombo, 1, 0);
        this.layoutRoot.Controls.Add(this.periodCombo, 2, 0);
        this.layoutRoot.Controls.Add(this.timeCombo, 3, 0);
        this.layoutRoot.Controls.Add(this.clearButton, 4, 0);
        this.layoutRoot.Controls.Add(this.nthPanel, 0, 1);
        this.layoutRoot.Controls.Add(this.weekdayPanel, 1, 1);
        this.layoutRoot.Controls.Add(this.specificWeekdaysPanel, 1, 1);
        this.layoutRoot.Controls.Add(this.daysPanel, 3, 1);
        this.layoutRoot.Controls.Add(this.anyTimePanel, 0, 2);
        this.layoutRoot.Dock = DockStyle.Fill;
        this.layoutRoot.Location = new System.Drawing.Point(0, 0);
        this.layoutRoot.Margin = new Padding(6);
        this.layoutRoot.Name = "layoutRoot";
        this.layoutRoot.RowCount = 3;
        this.layoutRoot.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
        this.layoutRoot.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.layoutRoot.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.layoutRoot.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.layoutRoot.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.layoutRoot.Size = new System.Drawing.Size(1393, 216);
        this.layoutRoot.TabIndex = 0;
        
        // repeatCombo
        this.repeatCombo.Dock = DockStyle.Fill;
        this.repeatCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        this.repeatCombo.FormattingEnabled = true;
        this.repeatCombo.Location = new System.Drawing.Point(6, 6);
        this.repeatCombo.Margin = new Padding(6);
        this.repeatCombo.Name = "repeatCombo";
        this.repeatCombo.Size = new System.Drawing.Size(238, 40);
        this.repeatCombo.TabIndex = 0;
        
        // weekdayCombo
        this.weekdayCombo.Dock = DockStyle.Fill;
        this.weekdayCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        this.weekdayCombo.FormattingEnabled = true;
        this.weekdayCombo.Location = new System.Drawing.Point(256, 6);
        this.weekdayCombo.Margin = new Padding(6);
        this.weekdayCombo.Name = "weekdayCombo";
        this.weekdayCombo.Size = new System.Drawing.Size(405, 40);
        this.weekdayCombo.TabIndex = 1;
        
        // periodCombo
        this.periodCombo.Dock = DockStyle.Fill;
        this.periodCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        this.periodCombo.FormattingEnabled = true;
        this.periodCombo.Location = new System.Drawing.Point(673, 6);
        this.periodCombo.Margin = new Padding(6);
        this.periodCombo.Name = "periodCombo";
        this.periodCombo.Size = new System.Drawing.Size(197, 40);
        this.periodCombo.TabIndex = 2;
        
        // timeCombo
        this.timeCombo.Dock = DockStyle.Fill;
        this.timeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        this.timeCombo.FormattingEnabled = true;
        this.timeCombo.Location = new System.Drawing.Point(882, 6);
        this.timeCombo.Margin = new Padding(6);
        this.timeCombo.Name = "timeCombo";
        this.timeCombo.Size = new System.Drawing.Size(406, 40);
        this.timeCombo.TabIndex = 3;
        
        // clearButton
        this.clearButton.Location = new System.Drawing.Point(1300, 6);
        this.clearButton.Margin = new Padding(6);
        this.clearButton.Name = "clearButton";
        this.clearButton.Size = new System.Drawing.Size(87, 40);
        this.clearButton.TabIndex = 4;
        this.clearButton.Text = "Clear";
        this.clearButton.UseVisualStyleBackColor = true;
        this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
        
        // nthPanel
        this.nthPanel.AutoSize = true;
        this.nthPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.nthPanel.Controls.Add(this.repeatNth);
        this.nthPanel.Controls.Add(this.dayOfMonthLabel);
        this.nthPanel.Location = new System.Drawing.Point(3, 67);
        this.nthPanel.Name = "nthPanel";
        this.nthPanel.Size = new System.Drawing.Size(110, 45);
        this.nthPanel.TabIndex = 11;
        
        // repeatNth
        this.repeatNth.Location = new System.Drawing.Point(3, 3);
        this.repeatNth.Maximum = new decimal(new int[] {5, 0, 0, 0});
        this.repeatNth.Minimum = new decimal(new int[] {1, 0, 0, 0});
        this.repeatNth.Name = "repeatNth";
        this.repeatNth.Size = new System.Drawing.Size(82, 39);
        this.repeatNth.TabIndex = 0;
        this.repeatNth.Value = new decimal(new int[] {1, 0, 0, 0});
        
        // dayOfMonthLabel
        this.dayOfMonthLabel.Anchor = AnchorStyles.Left;
        this.dayOfMonthLabel.AutoSize = true;
        this.dayOfMonthLabel.Location = new System.Drawing.Point(88, 6);
        this.dayOfMonthLabel.Margin = new Padding(0, 0, 3, 0);
        this.dayOfMonthLabel.Name = "dayOfMonthLabel";
        this.dayOfMonthLabel.Size = new System.Drawing.Size(19, 32);
        this.dayOfMonthLabel.TabIndex = 1;
        this.dayOfMonthLabel.Text = "A";
        
        // weekdayPanel
        this.weekdayPanel.AutoSize = true;
        this.weekdayPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.weekdayPanel.Controls.Add(this.dayOfMonth);
        this.weekdayPanel.Controls.Add(this.weekdayLabel);
        this.weekdayPanel.Location = new System.Drawing.Point(879, 67);
        this.weekdayPanel.Name = "weekdayPanel";
        this.weekdayPanel.Size = new System.Drawing.Size(110, 45);
        this.weekdayPanel.TabIndex = 12;
        
        // dayOfMonth
        this.dayOfMonth.Location = new System.Drawing.Point(3, 3);
        this.dayOfMonth.Maximum = new decimal(new int[] {31, 0, 0, 0});
        this.dayOfMonth.Minimum = new decimal(new int[] {1, 0, 0, 0});
        this.dayOfMonth.Name = "dayOfMonth";
        this.dayOfMonth.Size = new System.Drawing.Size(82, 39);
        this.dayOfMonth.TabIndex = 0;
        this.dayOfMonth.Value = new decimal(new int[] {1, 0, 0, 0});
        
        // weekdayLabel
        this.weekdayLabel.Anchor = AnchorStyles.Left;
        this.weekdayLabel.AutoSize = true;
        this.weekdayLabel.Location = new System.Drawing.Point(88, 6);
        this.weekdayLabel.Margin = new Padding(0, 0, 3, 0);
        this.weekdayLabel.Name = "weekdayLabel";
        this.weekdayLabel.Size = new System.Drawing.Size(19, 32);
        this.weekdayLabel.TabIndex = 1;
        this.weekdayLabel.Text = "A";
        
        // specificWeekdaysPanel
        this.specificWeekdaysPanel.AutoSize = true;
        this.specificWeekdaysPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.layoutRoot.SetColumnSpan(this.specificWeekdaysPanel, 2);
        this.specificWeekdaysPanel.Controls.Add(this.monCheck);
        this.specificWeekdaysPanel.Controls.Add(this.tueCheck);
        this.specificWeekdaysPanel.Controls.Add(this.wedCheck);
        this.specificWeekdaysPanel.Controls.Add(this.thuCheck);
        this.specificWeekdaysPanel.Controls.Add(this.friCheck);
        this.specificWeekdaysPanel.Controls.Add(this.satCheck);
        this.specificWeekdaysPanel.Controls.Add(this.sunCheck);
        this.specificWeekdaysPanel.Dock = DockStyle.Fill;
        this.specificWeekdaysPanel.Location = new System.Drawing.Point(256, 70);
        this.specificWeekdaysPanel.Margin = new Padding(6);
        this.specificWeekdaysPanel.Name = "specificWeekdaysPanel";
        this.specificWeekdaysPanel.Size = new System.Drawing.Size(614, 75);
        this.specificWeekdaysPanel.TabIndex = 6;
        
        // monCheck
        this.monCheck.AutoSize = true;
        this.monCheck.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        this.monCheck.Location = new System.Drawing.Point(6, 6);
        this.monCheck.Margin = new Padding(6);
        this.monCheck.Name = "monCheck";
        this.monCheck.Size = new System.Drawing.Size(54, 63);
        this.monCheck.TabIndex = 0;
        resources.ApplyResources(this.monCheck, "monCheck");
        this.monCheck.UseVisualStyleBackColor = true;
        
        // tueCheck
        this.tueCheck.AutoSize = true;
        this.tueCheck.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        this.tueCheck.Location = new System.Drawing.Point(72, 6);
        this.tueCheck.Margin = new Padding(6);
        this.tueCheck.Name = "tueCheck";
        this.tueCheck.Size = new System.Drawing.Size(41, 63);
        this.tueCheck.TabIndex = 1;
        resources.ApplyResources(this.tueCheck, "tueCheck");
        this.tueCheck.UseVisualStyleBackColor = true;
        
        // wedCheck
        this.wedCheck.AutoSize = true;
        this.wedCheck.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        this.wedCheck.Location = new System.Drawing.Point(125, 6);
        this.wedCheck.Margin = new Padding(6);
        this.wedCheck.Name = "wedCheck";
        this.wedCheck.Size = new System.Drawing.Size(46, 63);
        this.wedCheck.TabIndex = 2;
        resources.ApplyResources(this.wedCheck, "wedCheck");
        this.wedCheck.UseVisualStyleBackColor = true;
        
        // thuCheck
        this.thuCheck.AutoSize = true;
        this.thuCheck.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        this.thuCheck.Location = new System.Drawing.Point(183, 6);
        this.thuCheck.Margin = new Padding(6);
        this.thuCheck.Name = "thuCheck";
        this.thuCheck.Size = new System.Drawing.Size(49, 63);
        this.thuCheck.TabIndex = 3;
        resources.ApplyResources(this.thuCheck, "thuCheck");
        this.thuCheck.UseVisualStyleBackColor = true;
        
        // friCheck
        this.friCheck.AutoSize = true;
        this.friCheck.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        this.friCheck.Location = new System.Drawing.Point(244, 6);
        this.friCheck.Margin = new Padding(6);
        this.friCheck.Name = "friCheck";
        this.friCheck.Size = new System.Drawing.Size(38, 63);
        this.friCheck.TabIndex = 4;
        resources.ApplyResources(this.friCheck, "friCheck");
        this.friCheck.UseVisualStyleBackColor = true;
        
        // satCheck
        this.satCheck.AutoSize = true;
        this.satCheck.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        this.satCheck.Location = new System.Drawing.Point(294, 6);
        this.satCheck.Margin = new Padding(6);
        this.satCheck.Name = "satCheck";
        this.satCheck.Size = new System.Drawing.Size(43, 63);
        this.satCheck.TabIndex = 5;
        resources.ApplyResources(this.satCheck, "satCheck");
        this.satCheck.UseVisualStyleBackColor = true;
        
        // sunCheck
        this.sunCheck.AutoSize = true;
        this.sunCheck.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        this.sunCheck.Location = new System.Drawing.Point(349, 6);
        this.sunCheck.Margin = new Padding(6);
        this.sunCheck.Name = "sunCheck";
        this.sunCheck.Size = new System.Drawing.Size(45, 63);
        this.sunCheck.TabIndex = 6;
        resources.ApplyResources(this.sunCheck, "sunCheck");
        this.sunCheck.UseVisualStyleBackColor = true;
        // daysPanel
        this.layoutRoot.SetColumnSpan(this.daysPanel, 2);
        this.daysPanel.Controls.Add(this.timeFromPicker);
        this.daysPanel.Controls.Add(this.timeToLabel);
        this.daysPanel.Controls.Add(this.timeToPicker);
        this.daysPanel.Dock = DockStyle.Fill;
        this.daysPanel.Location = new System.Drawing.Point(6, 157);
        this.daysPanel.Margin = new Padding(6);
        this.daysPanel.Name = "daysPanel";
        this.daysPanel.Size = new System.Drawing.Size(655, 52);
        this.daysPanel.TabIndex = 8;
        
        // timeFromPicker
        this.timeFromPicker.Format = DateTimePickerFormat.Time;
        this.timeFromPicker.Location = new System.Drawing.Point(6, 6);
        this.timeFromPicker.Margin = new Padding(6);
        this.timeFromPicker.Name = "timeFromPicker";
        this.timeFromPicker.ShowUpDown = true;
        this.timeFromPicker.Size = new System.Drawing.Size(145, 39);
        this.timeFromPicker.TabIndex = 0;
        
        // timeToLabel
        this.timeToLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        this.timeToLabel.AutoSize = true;
        this.timeToLabel.Location = new System.Drawing.Point(157, 0);
        this.timeToLabel.Margin = new Padding(0);
        this.timeToLabel.Name = "timeToLabel";
        this.timeToLabel.Size = new System.Drawing.Size(24, 51);
        this.timeToLabel.TabIndex = 1;
        this.timeToLabel.Text = "-";
        this.timeToLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        
        // timeToPicker
        this.timeToPicker.Format = DateTimePickerFormat.Time;
        this.timeToPicker.Location = new System.Drawing.Point(187, 6);
        this.timeToPicker.Margin = new Padding(6);
        this.timeToPicker.Name = "timeToPicker";
        this.timeToPicker.ShowUpDown = true;
        this.timeToPicker.Size = new System.Drawing.Size(145, 39);
        this.timeToPicker.TabIndex = 2;
        
        // anyTimePanel
        this.layoutRoot.SetColumnSpan(this.anyTimePanel, 5);
        this.anyTimePanel.Controls.Add(this.catchUpCheckBox);
        this.anyTimePanel.Controls.Add(this.catchUpValue);
        this.anyTimePanel.Controls.Add(this.catchUpUnit);
        this.anyTimePanel.Dock = DockStyle.Fill;
        this.anyTimePanel.Location = new System.Drawing.Point(6, 221);
        this.anyTimePanel.Margin = new Padding(6);
        this.anyTimePanel.Name = "anyTimePanel";
        this.anyTimePanel.Size = new System.Drawing.Size(1381, 8);
        this.anyTimePanel.TabIndex = 9;
        
        // catchUpCheckBox
        this.catchUpCheckBox.AutoSize = true;
        this.catchUpCheckBox.Location = new System.Drawing.Point(6, 6);
        this.catchUpCheckBox.Margin = new Padding(6);
        this.catchUpCheckBox.Name = "catchUpCheckBox";
        this.catchUpCheckBox.Size = new System.Drawing.Size(270, 36);
        this.catchUpCheckBox.TabIndex = 0;
        resources.ApplyResources(this.catchUpCheckBox, "catchUpCheckBox");
        this.catchUpCheckBox.UseVisualStyleBackColor = true;
        
        // catchUpValue
        this.catchUpValue.Location = new System.Drawing.Point(288, 6);
        this.catchUpValue.Margin = new Padding(6);
        this.catchUpValue.Maximum = new decimal(new int[] {999, 0, 0, 0});
        this.catchUpValue.Minimum = new decimal(new int[] {1, 0, 0, 0});
        this.catchUpValue.Name = "catchUpValue";
        this.catchUpValue.Size = new System.Drawing.Size(111, 39);
        this.catchUpValue.TabIndex = 1;
        this.catchUpValue.Value = new decimal(new int[] {30, 0, 0, 0});
        
        // catchUpUnit
        this.catchUpUnit.DropDownStyle = ComboBoxStyle.DropDownList;
        this.catchUpUnit.FormattingEnabled = true;
        this.catchUpUnit.Location = new System.Drawing.Point(411, 6);
        this.catchUpUnit.Margin = new Padding(6);
        this.catchUpUnit.Name = "catchUpUnit";
        this.catchUpUnit.Size = new System.Drawing.Size(182, 40);
        this.catchUpUnit.TabIndex = 2;
        
        // TimeSlotEditor
        this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 32F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Controls.Add(this.layoutRoot);
        this.Margin = new Padding(6);
        this.Name = "TimeSlotEditor";
        this.Size = new System.Drawing.Size(1393, 216);
        this.layoutRoot.ResumeLayout(false);
        this.layoutRoot.PerformLayout();
        this.nthPanel.ResumeLayout(false);
        this.nthPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize) (this.repeatNth)).EndInit();
        this.weekdayPanel.ResumeLayout(false);
        this.weekdayPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize) (this.dayOfMonth)).EndInit();
        this.specificWeekdaysPanel.ResumeLayout(false);
        this.specificWeekdaysPanel.PerformLayout();
        this.daysPanel.ResumeLayout(false);
        this.daysPanel.PerformLayout();
        this.anyTimePanel.ResumeLayout(false);
        this.anyTimePanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize) (this.catchUpValue)).EndInit();
        this.ResumeLayout(false);
    }
}
