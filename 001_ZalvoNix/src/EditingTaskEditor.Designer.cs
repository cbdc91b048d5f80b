using System;
using System.ComponentModel;
using System.Windows.Forms;

partial class EditingTaskEditor
{
  #region Windows Form Designer generated code

  /// <summary>
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    ComponentResourceManager resources       = new ComponentResourceManager(typeof(EditingTaskEditor));
    this.mainLayout            = new TableLayoutPanel();
    this.buttonsLayout            = new TableLayoutPanel();
    this.addButton                   = new Button();
    this.editButton            = new Button();
    this.removeButton            = new Button();
    this.separatorPanel            = new Panel();
    this.middleLayout            = new TableLayoutPanel();
    this.controlsLayout      = new TableLayoutPanel();
    this.descriptionLabel            = new Label();
    this.text1Layout      = new TableLayoutPanel();
    this.occurrence1Editor            = new DataIndexEditor2();
    this.caseSensitiveCheckBox            = new CheckBox();
    this.text1TextBox            = new TextBox();
    this.occurrenceFromEditor            = new DataIndexEditor();
    this.rangeLayout      = new TableLayoutPanel();
    this.rangeToEditor            = new DataIndexEditor2();
    this.rangeFromEditor            = new DataIndexEditor2();
    this.excelFileLayout            = new TableLayoutPanel();
    this.excelFileTextBox            = new TextBox();
    this.openExcelFileButton            = new Button();
    this.selectExcelFileButton            = new Button();
    this.excelFileLabelsPanel      = new FlowLayoutPanel();
    this.excelFileLabel                   = new Label();
    this.excelFileInfoLabel                   = new Label();
    this.excelOptionsLayout      = new TableLayoutPanel();
    this.excelCaseSensitiveCheckBox = new CheckBox();
    this.wholeWordCheckBox      = new CheckBox();
    this.regexCheckBox            = new CheckBox();
    this.primaryComboBox            = new ComboBox();
    this.secondaryLayout            = new TableLayoutPanel();
    this.secondaryComboBox            = new ComboBox();
    this.text2TextBox            = new TextBox();
    this.occurrence2Editor            = new DataIndexEditor2();
    this.numberUpDown            = new NumericUpDown();
    this.leftBorderPanel                   = new Panel();
    this.openFileDialog            = new OpenFileDialog();
    this.mainLayout.SuspendLayout();
    this.buttonsLayout.SuspendLayout();
    this.middleLayout.SuspendLayout();
    this.controlsLayout.SuspendLayout();
    this.text1Layout.SuspendLayout();
    this.rangeLayout.SuspendLayout();
    this.excelFileLayout.SuspendLayout();
    this.excelFileLabelsPanel.SuspendLayout();
    this.excelOptionsLayout.SuspendLayout();
    this.secondaryLayout.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.numberUpDown)).BeginInit();
    this.SuspendLayout();
    // 
    // mainLayout
    // 
    resources.ApplyResources(this.mainLayout, StringTable.Get(25356024));
    this.mainLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
    this.mainLayout.Controls.Add(this.buttonsLayout, 1, 0);
    this.mainLayout.Controls.Add(this.middleLayout, 0, 0);
    this.mainLayout.Controls.Add(this.secondaryLayout, 0, 1);
    this.mainLayout.Name = StringTable.Get(25356024);
    // 
    // buttonsLayout
    // 
    resources.ApplyResources(this.buttonsLayout, StringTable.Get(25356197));
    this.buttonsLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
    this.buttonsLayout.Controls.Add(this.addButton, 3, 1);
    this.buttonsLayout.Controls.Add(this.editButton, 1, 1);
    this.buttonsLayout.Controls.Add(this.removeButton, 2, 1);
    this.buttonsLayout.Controls.Add(this.separatorPanel, 0, 0);
    this.buttonsLayout.Name = StringTable.Get(25356197);
    this.mainLayout.SetRowSpan(this.buttonsLayout, 2);
    // 
    // addButton
    // 
    resources.ApplyResources(this.addButton, StringTable.Get(25403661));
    this.addButton.Image = ImageResources.GetBitmap25397369();
    this.addButton.Name = StringTable.Get(25403661);
    this.addButton.UseVisualStyleBackColor = true;
    this.addButton.Click += new EventHandler(this.AddButton_Click);
    // 
    // editButton
    // 
    resources.ApplyResources(this.editButton, StringTable.Get(25416563));
    this.editButton.Image = ImageResources.GetBitmap25401107();
    this.editButton.Name = StringTable.Get(25416563);
    this.editButton.UseVisualStyleBackColor = true;
    this.editButton.Click += new EventHandler(this.EditButton_Click);
    // 
    // removeButton
    // 
    resources.ApplyResources(this.removeButton, StringTable.Get(25416547));
    this.removeButton.Image = ImageResources.GetBitmap25401287();
    this.removeButton.Name = StringTable.Get(25416547);
    this.removeButton.UseVisualStyleBackColor = true;
    this.removeButton.Click += new EventHandler(this.RemoveButton_Click);
    // 
    // separatorPanel
    // 
    resources.ApplyResources(this.separatorPanel, StringTable.Get(25171111));
    this.separatorPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
    this.separatorPanel.Name = StringTable.Get(25171111);
    this.buttonsLayout.SetRowSpan(this.separatorPanel, 3);
    // 
    // middleLayout
    // 
    resources.ApplyResources(this.middleLayout, StringTable.Get(25171092));
    this.middleLayout.Controls.Add(this.controlsLayout, 1, 0);
    this.middleLayout.Controls.Add(this.primaryComboBox, 0, 0);
    this.middleLayout.Name = StringTable.Get(25171092);
    // 
    // controlsLayout
    // 
    resources.ApplyResources(this.controlsLayout, StringTable.Get(25171074));
    this.controlsLayout.Controls.Add(this.descriptionLabel, 0, 0);
    this.controlsLayout.Controls.Add(this.text1Layout, 0, 1);
    this.controlsLayout.Controls.Add(this.rangeLayout, 0, 2);
    this.controlsLayout.Controls.Add(this.excelFileLayout, 0, 3);
    this.controlsLayout.Name = StringTable.Get(25171074);
    // 
    // descriptionLabel
    // 
    resources.ApplyResources(this.descriptionLabel, StringTable.Get(25171176));
    this.descriptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
    this.descriptionLabel.Name = StringTable.Get(25171176);
    // 
    // text1Layout
    // 
    resources.ApplyResources(this.text1Layout, StringTable.Get(25171158));
    this.text1Layout.Controls.Add(this.occurrence1Editor, 2, 0);
    this.text1Layout.Controls.Add(this.caseSensitiveCheckBox, 1, 0);
    this.text1Layout.Controls.Add(this.text1TextBox, 0, 0);
    this.text1Layout.Controls.Add(this.occurrenceFromEditor, 3, 0);
    this.text1Layout.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
    this.text1Layout.Name = StringTable.Get(25171158);
    // 
    // occurrence1Editor
    // 
    resources.ApplyResources(this.occurrence1Editor, StringTable.Get(25170994));
    this.occurrence1Editor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
    this.occurrence1Editor.SetText(StringTable.Get(25170447));
    this.occurrence1Editor.Name = StringTable.Get(25170994);
    // 
    // caseSensitiveCheckBox
    // 
    resources.ApplyResources(this.caseSensitiveCheckBox, StringTable.Get(25170654));
    this.caseSensitiveCheckBox.Image = ImageResources.GetCaseSensitiveBitmap();
    this.caseSensitiveCheckBox.Name = StringTable.Get(25170654);
    this.caseSensitiveCheckBox.UseVisualStyleBackColor = true;
    this.caseSensitiveCheckBox.CheckedChanged += new EventHandler(this.CaseSensitiveCheckBox_CheckedChanged);
    // 
    // text1TextBox
    // 
    this.text1TextBox.AcceptsTab = true;
    resources.ApplyResources(this.text1TextBox, StringTable.Get(25170974));
    this.text1TextBox.AllowDrop = true;
    this.text1TextBox.Name = StringTable.Get(25170974);
    this.text1TextBox.TextChanged += new EventHandler(this.Text1TextBox_TextChanged);
    // 
    // occurrenceFromEditor
    // 
    resources.ApplyResources(this.occurrenceFromEditor, StringTable.Get(25170956));
    this.occurrenceFromEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
    this.occurrenceFromEditor.Name = StringTable.Get(25170956);
    // 
    // rangeLayout
    // 
    resources.ApplyResources(this.rangeLayout, StringTable.Get(25171056));
    this.rangeLayout.Controls.Add(this.rangeToEditor, 1, 0);
    this.rangeLayout.Controls.Add(this.rangeFromEditor, 0, 0);
    this.rangeLayout.Name = StringTable.Get(25171056);
    // 
    // rangeToEditor
    // 
    resources.ApplyResources(this.rangeToEditor, StringTable.Get(25171032));
    this.rangeToEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
    this.rangeToEditor.SetText(StringTable.Get(25170447));
    this.rangeToEditor.Name = StringTable.Get(25171032);
    // 
    // rangeFromEditor
    // 
    resources.ApplyResources(this.rangeFromEditor, StringTable.Get(25171011));
    this.rangeFromEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
    this.rangeFromEditor.SetText(StringTable.Get(25170447));
    this.rangeFromEditor.Name = StringTable.Get(25171011);
    // 
    // excelFileLayout
    // 
    resources.ApplyResources(this.excelFileLayout, StringTable.Get(25171372));
    this.excelFileLayout.Controls.Add(this.excelFileTextBox, 0, 1);
    this.excelFileLayout.Controls.Add(this.openExcelFileButton, 2, 1);
    this.excelFileLayout.Controls.Add(this.selectExcelFileButton, 1, 1);
    this.excelFileLayout.Controls.Add(this.excelFileLabelsPanel, 0, 0);
    this.excelFileLayout.Controls.Add(this.excelOptionsLayout, 0, 2);
    this.excelFileLayout.Name = StringTable.Get(25171372);
    // 
    // excelFileTextBox
    // 
    resources.ApplyResources(this.excelFileTextBox, StringTable.Get(25171352));
    this.excelFileTextBox.Name = StringTable.Get(25171352);
    this.excelFileTextBox.TextChanged += new EventHandler(this.ExcelFileTextBox_TextChanged);
    // 
    // openExcelFileButton
    // 
    resources.ApplyResources(this.openExcelFileButton, StringTable.Get(25171334));
    this.openExcelFileButton.Name = StringTable.Get(25171334);
    this.openExcelFileButton.UseVisualStyleBackColor = true;
    this.openExcelFileButton.Click += new EventHandler(this.OpenExcelFileButton_Click);
    // 
    // selectExcelFileButton
    // 
    resources.ApplyResources(this.selectExcelFileButton, StringTable.Get(25171439));
    this.selectExcelFileButton.Name = StringTable.Get(25171439);
    this.selectExcelFileButton.UseVisualStyleBackColor = true;
    this.selectExcelFileButton.Click += new EventHandler(this.SelectExcelFileButton_Click);
    // 
    // excelFileLabelsPanel
    // 
    resources.ApplyResources(this.excelFileLabelsPanel, StringTable.Get(25171414));
    this.excelFileLabelsPanel.Controls.Add(this.excelFileLabel);
    this.excelFileLabelsPanel.Controls.Add(this.excelFileInfoLabel);
    this.excelFileLabelsPanel.Name = StringTable.Get(25171414);
    // 
    // excelFileLabel
    // 
    resources.ApplyResources(this.excelFileLabel, StringTable.Get(25356138));
    this.excelFileLabel.Name = StringTable.Get(25356138);
    // 
    // excelFileInfoLabel
    // 
    resources.ApplyResources(this.excelFileInfoLabel, StringTable.Get(25356110));
    this.excelFileInfoLabel.ForeColor = System.Drawing.Color.DimGray;
    this.excelFileInfoLabel.Name = StringTable.Get(25356110);
    // 
    // excelOptionsLayout
    // 
    resources.ApplyResources(this.excelOptionsLayout, StringTable.Get(25171255));
    this.excelOptionsLayout.Controls.Add(this.excelCaseSensitiveCheckBox, 0, 0);
    this.excelOptionsLayout.Controls.Add(this.wholeWordCheckBox, 1, 0);
    this.excelOptionsLayout.Controls.Add(this.regexCheckBox, 0, 1);
    this.excelOptionsLayout.Name = StringTable.Get(25171255);
    // 
    // excelCaseSensitiveCheckBox
    // 
    resources.ApplyResources(this.excelCaseSensitiveCheckBox, StringTable.Get(25171232));
    this.excelCaseSensitiveCheckBox.Name = StringTable.Get(25171232);
    this.excelCaseSensitiveCheckBox.UseVisualStyleBackColor = true;
    this.excelCaseSensitiveCheckBox.CheckedChanged += new EventHandler(this.ExcelCaseSensitiveCheckBox_CheckedChanged);
    // 
    // wholeWordCheckBox
    // 
    resources.ApplyResources(this.wholeWordCheckBox, StringTable.Get(25171206));
    this.wholeWordCheckBox.Name = StringTable.Get(25171206);
    this.wholeWordCheckBox.UseVisualStyleBackColor = true;
    this.wholeWordCheckBox.CheckedChanged += new EventHandler(this.WholeWordCheckBox_CheckedChanged);
    // 
    // regexCheckBox
    // 
    resources.ApplyResources(this.regexCheckBox, StringTable.Get(25171310));
    this.regexCheckBox.Name = StringTable.Get(25171310);
    this.regexCheckBox.UseVisualStyleBackColor = true;
    this.regexCheckBox.CheckedChanged += new EventHandler(this.RegexCheckBox_CheckedChanged);
    // 
    // primaryComboBox
    // 
    resources.ApplyResources(this.primaryComboBox, StringTable.Get(25171290));
    this.primaryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    this.primaryComboBox.DropDownWidth = 400;
    this.primaryComboBox.FormattingEnabled = true;
    this.primaryComboBox.Name = StringTable.Get(25171290);
    this.primaryComboBox.SelectedIndexChanged += new EventHandler(this.PrimaryComboBox_SelectedIndexChanged);
    // 
    // secondaryLayout
    // 
    resources.ApplyResources(this.secondaryLayout, StringTable.Get(25171269));
    this.secondaryLayout.Controls.Add(this.secondaryComboBox, 0, 0);
    this.secondaryLayout.Controls.Add(this.text2TextBox, 1, 0);
    this.secondaryLayout.Controls.Add(this.occurrence2Editor, 2, 0);
    this.secondaryLayout.Controls.Add(this.numberUpDown, 3, 0);
    this.secondaryLayout.Name = StringTable.Get(25171269);
    // 
    // secondaryComboBox
    // 
    resources.ApplyResources(this.secondaryComboBox, StringTable.Get(25171633));
    this.secondaryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    this.secondaryComboBox.FormattingEnabled = true;
    this.secondaryComboBox.Name = StringTable.Get(25171633);
    this.secondaryComboBox.SelectedIndexChanged += new EventHandler(this.SecondaryComboBox_SelectedIndexChanged);
    // 
    // text2TextBox
    // 
    this.text2TextBox.AcceptsTab = true;
    resources.ApplyResources(this.text2TextBox, StringTable.Get(25171610));
    this.text2TextBox.AllowDrop = true;
    this.text2TextBox.Name = StringTable.Get(25171610);
    this.text2TextBox.TextChanged += new EventHandler(this.Text2TextBox_TextChanged);
    // 
    // occurrence2Editor
    // 
    resources.ApplyResources(this.occurrence2Editor, StringTable.Get(25171591));
    this.occurrence2Editor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
    this.occurrence2Editor.SetText(StringTable.Get(25170447));
    this.occurrence2Editor.Name = StringTable.Get(25171591);
    // 
    // numberUpDown
    // 
    resources.ApplyResources(this.numberUpDown, StringTable.Get(25171699));
    this.numberUpDown.Name = StringTable.Get(25171699);
    this.numberUpDown.ValueChanged += new EventHandler(this.NumberUpDown_ValueChanged);
    // 
    // leftBorderPanel
    // 
    resources.ApplyResources(this.leftBorderPanel, StringTable.Get(25368975));
    this.leftBorderPanel.BackColor = System.Drawing.SystemColors.Window;
    this.leftBorderPanel.Name = StringTable.Get(25368975);
    // 
    // openFileDialog
    // 
    resources.ApplyResources(this.openFileDialog, StringTable.Get(25171685));
    // 
    // EditingTaskEditor
    // 
    resources.ApplyResources(this, StringTable.Get(25354493));
    this.AutoScaleMode = AutoScaleMode.Font;
    this.BackColor     = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
    this.Controls.Add(this.leftBorderPanel);
    this.Controls.Add(this.mainLayout);
    this.DoubleBuffered = true;
    this.Name           = StringTable.Get(25171665);
    this.Load += new EventHandler(this.EditingTaskEditor_Load);
    this.mainLayout.ResumeLayout(false);
    this.mainLayout.PerformLayout();
    this.buttonsLayout.ResumeLayout(false);
    this.buttonsLayout.PerformLayout();
    this.middleLayout.ResumeLayout(false);
    this.middleLayout.PerformLayout();
    this.controlsLayout.ResumeLayout(false);
    this.controlsLayout.PerformLayout();
    this.text1Layout.ResumeLayout(false);
    this.text1Layout.PerformLayout();
    this.rangeLayout.ResumeLayout(false);
    this.rangeLayout.PerformLayout();
    this.excelFileLayout.ResumeLayout(false);
    this.excelFileLayout.PerformLayout();
    this.excelFileLabelsPanel.ResumeLayout(false);
    this.excelFileLabelsPanel.PerformLayout();
    this.excelOptionsLayout.ResumeLayout(false);
    this.excelOptionsLayout.PerformLayout();
    this.secondaryLayout.ResumeLayout(false);
    this.secondaryLayout.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.numberUpDown)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();

  }

  #endregion

  private TableLayoutPanel mainLayout;
  private TableLayoutPanel buttonsLayout;
  private Button addButton;
  private Button editButton;
  private Button removeButton;
  private ComboBox primaryComboBox;
  private Panel separatorPanel;
  private Label descriptionLabel;
  private TextBox text1TextBox;
  private DataIndexEditor2 occurrence1Editor;
  private TableLayoutPanel middleLayout;
  private TableLayoutPanel controlsLayout;
  private TableLayoutPanel text1Layout;
  private TableLayoutPanel rangeLayout;
  private DataIndexEditor2 rangeToEditor;
  private DataIndexEditor occurrenceFromEditor;
  private TableLayoutPanel secondaryLayout;
  private ComboBox secondaryComboBox;
  private TextBox text2TextBox;
  private DataIndexEditor2 rangeFromEditor;
  private TableLayoutPanel excelFileLayout;
  private Label excelFileLabel;
  private TextBox excelFileTextBox;
  private Button openExcelFileButton;
  private CheckBox excelCaseSensitiveCheckBox;
  private Button selectExcelFileButton;
  private FlowLayoutPanel excelFileLabelsPanel;
  private Label excelFileInfoLabel;
  private OpenFileDialog openFileDialog;
  private TableLayoutPanel excelOptionsLayout;
  private CheckBox regexCheckBox;
  private CheckBox wholeWordCheckBox;
  private DataIndexEditor2 occurrence2Editor;
  private NumericUpDown numberUpDown;
  private CheckBox caseSensitiveCheckBox;
  private Panel leftBorderPanel;
}
