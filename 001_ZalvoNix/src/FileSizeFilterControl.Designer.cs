partial class FileSizeFilterControl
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSizeFilterControl));
        PDFShared.Classes.FileSizeValue value1Default = new PDFShared.Classes.FileSizeValue();
        PDFShared.Classes.FileSizeValue value2Default = new PDFShared.Classes.FileSizeValue();
        descriptionGroupBox = new System.Windows.Forms.GroupBox();
        panel = new System.Windows.Forms.Panel();
        tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        operatorComboBox = new System.Windows.Forms.ComboBox();
        andLabel = new System.Windows.Forms.Label();
        value1Input = new FileSizeInput();
        value2Input = new FileSizeInput();
        descriptionGroupBox.SuspendLayout();
        panel.SuspendLayout();
        tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();

        // descriptionGroupBox
        descriptionGroupBox.Controls.Add(panel);
        resources.ApplyResources(descriptionGroupBox, StringTable.Get(25368988));
        descriptionGroupBox.Name = StringTable.Get(25368988);
        descriptionGroupBox.TabStop = false;

        // panel
        resources.ApplyResources(panel, StringTable.Get(25368975));
        panel.Controls.Add(tableLayoutPanel);
        panel.Name = StringTable.Get(25368975);

        // tableLayoutPanel
        resources.ApplyResources(tableLayoutPanel, StringTable.Get(25368598));
        tableLayoutPanel.Controls.Add(operatorComboBox, 0, 0);
        tableLayoutPanel.Controls.Add(andLabel, 2, 0);
        tableLayoutPanel.Controls.Add(value1Input, 1, 0);
        tableLayoutPanel.Controls.Add(value2Input, 3, 0);
        tableLayoutPanel.Name = StringTable.Get(25368598);

        // operatorComboBox
        operatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        operatorComboBox.FormattingEnabled = true;
        resources.ApplyResources(operatorComboBox, StringTable.Get(25403598));
        operatorComboBox.Name = StringTable.Get(25403598);
        operatorComboBox.SelectedIndexChanged += new System.EventHandler(OperatorComboBox_SelectedIndexChanged);

        // andLabel
        resources.ApplyResources(andLabel, StringTable.Get(25169886));
        andLabel.Name = StringTable.Get(25169886);

        // value1Input
        value1Default.Unit = PDFShared.Classes.FileSizeValue.Units.KB;
        value1Default.Value = 0;
        value1Input.SetSizeValue(value1Default);
        resources.ApplyResources(value1Input, StringTable.Get(25178756));
        value1Input.Name = StringTable.Get(25178756);

        // value2Input
        value2Default.Unit = PDFShared.Classes.FileSizeValue.Units.KB;
        value2Default.Value = 0;
        value2Input.SetSizeValue(value2Default);
        resources.ApplyResources(value2Input, StringTable.Get(25178860));
        value2Input.Name = StringTable.Get(25178860);

        // FileSizeFilterControl
        resources.ApplyResources(this, StringTable.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.descriptionGroupBox);
        this.DoubleBuffered = true;
        this.Name = StringTable.Get(25178836);
        descriptionGroupBox.ResumeLayout(false);
        panel.ResumeLayout(false);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.GroupBox descriptionGroupBox;
    private System.Windows.Forms.ComboBox operatorComboBox;
    private FileSizeInput value1Input;
    private FileSizeInput value2Input;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.Panel panel;
    private System.Windows.Forms.Label andLabel;
}
