using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

partial class ExtractOptionsControl
{
    private IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ExtractOptionsControl));
        this.groupBox = new GroupBox();
        this.mainLayout = new TableLayoutPanel();
        this.fileFormatComboBox = new ComboBox();
        this.fileFormatLabel = new Label();
        this.codepageComboBox = new ComboBox();
        this.rulesLabel = new Label();
        this.csvPanel = new TableLayoutPanel();
        this.csvCollectiveFileCheckBox = new CheckBox();
        this.delimiterLabel = new Label();
        this.delimiterTextBox = new TextBox();
        this.columnHeaderCheckBox = new CheckBox();
        this.multiLineRuleLabel = new Label();
        this.multiLineRuleComboBox = new ComboBox();
        this.xmlPanel = new TableLayoutPanel();
        this.xmlRuleNameModeLabel = new Label();
        this.xmlRuleNameModeComboBox = new ComboBox();
        this.listOutputPanel = new TableLayoutPanel();
        this.listOutputLabel = new Label();
        this.listOutputRulesListBox = new CheckedListBox();
        this.listElementNameLabel = new Label();
        this.listElementNameTextBox = new TextBox();
        this.encodingLabel = new Label();
        this.encodingComboBox = new ComboBox();
        this.codepageLabel = new Label();
        this.checkedRulesHintLabel = new Label();
        this.ruleSelector = new RuleSelectorControl();
        this.groupBox.SuspendLayout();
        this.mainLayout.SuspendLayout();
        this.csvPanel.SuspendLayout();
        this.xmlPanel.SuspendLayout();
        this.listOutputPanel.SuspendLayout();
        this.SuspendLayout();

        resources.ApplyResources(this.groupBox, StringDecoder.Get(25368988));
        this.groupBox.Controls.Add(this.mainLayout);
        this.groupBox.ForeColor = System.Drawing.Color.Gray;
        this.groupBox.Name = StringDecoder.Get(25368988);
        this.groupBox.TabStop = false;

        resources.ApplyResources(this.mainLayout, StringDecoder.Get(25356024));
        this.mainLayout.RowCount = 12;
        this.mainLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.mainLayout.Controls.Add(this.fileFormatComboBox, 0, 1);
        this.mainLayout.Controls.Add(this.fileFormatLabel, 0, 0);
        this.mainLayout.Controls.Add(this.codepageComboBox, 0, 11);
        this.mainLayout.Controls.Add(this.rulesLabel, 0, 2);
        this.mainLayout.Controls.Add(this.checkedRulesHintLabel, 0, 4);
        this.mainLayout.Controls.Add(this.csvPanel, 0, 5);
        this.mainLayout.Controls.Add(this.xmlPanel, 0, 6);
        this.mainLayout.Controls.Add(this.listOutputPanel, 0, 7);
        this.mainLayout.Controls.Add(this.encodingLabel, 0, 8);
        this.mainLayout.Controls.Add(this.encodingComboBox, 0, 9);
        this.mainLayout.Controls.Add(this.codepageLabel, 0, 10);
        this.mainLayout.Controls.Add(this.ruleSelector, 0, 3);
        this.mainLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        this.mainLayout.Name = StringDecoder.Get(25356024);
        
        // 
        // checkedRulesHintLabel
        // 
        this.checkedRulesHintLabel.AutoSize = true;
        this.checkedRulesHintLabel.ForeColor = System.Drawing.SystemColors.GrayText;
        this.checkedRulesHintLabel.Margin = new Padding(3, 3, 3, 8);
        this.checkedRulesHintLabel.Name = StringDecoder.Get(25416851);

        // 
        // fileFormatComboBox
        // 
        this.fileFormatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.fileFormatComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.fileFormatComboBox, StringDecoder.Get(25416949));
        this.fileFormatComboBox.Name = StringDecoder.Get(25416949);
        this.fileFormatComboBox.SelectedIndexChanged += new EventHandler(this.FileFormatComboBox_SelectedIndexChanged);

        // 
        // fileFormatLabel
        // 
        resources.ApplyResources(this.fileFormatLabel, StringDecoder.Get(25419610));
        this.fileFormatLabel.Name = StringDecoder.Get(25419610);

        // 
        // codepageComboBox
        // 
        this.codepageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.codepageComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.codepageComboBox, StringDecoder.Get(25407253));
        this.codepageComboBox.Name = StringDecoder.Get(25407253);

        // 
        // rulesLabel
        // 
        resources.ApplyResources(this.rulesLabel, StringDecoder.Get(25366677));
        this.rulesLabel.Name = StringDecoder.Get(25366677);

        // 
        // csvPanel
        // 
        resources.ApplyResources(this.csvPanel, StringDecoder.Get(25415813));
        this.csvPanel.Controls.Add(this.csvCollectiveFileCheckBox, 0, 3);
        this.csvPanel.Controls.Add(this.delimiterLabel, 0, 0);
        this.csvPanel.Controls.Add(this.delimiterTextBox, 0, 1);
        this.csvPanel.Controls.Add(this.columnHeaderCheckBox, 0, 2);
        this.csvPanel.Controls.Add(this.multiLineRuleLabel, 0, 4);
        this.csvPanel.Controls.Add(this.multiLineRuleComboBox, 0, 5);
        this.csvPanel.Name = StringDecoder.Get(25415813);

        // 
        // csvCollectiveFileCheckBox
        // 
        resources.ApplyResources(this.csvCollectiveFileCheckBox, StringDecoder.Get(25416929));
        this.csvCollectiveFileCheckBox.Name = StringDecoder.Get(25416929);
        this.csvCollectiveFileCheckBox.UseVisualStyleBackColor = true;
        this.csvCollectiveFileCheckBox.CheckedChanged += new EventHandler(this.CsvCollectiveFileCheckBox_CheckedChanged);

        // 
        // delimiterLabel
        // 
        resources.ApplyResources(this.delimiterLabel, StringDecoder.Get(25356138));
        this.delimiterLabel.Name = StringDecoder.Get(25356138);

        // 
        // delimiterTextBox
        // 
        resources.ApplyResources(this.delimiterTextBox, StringDecoder.Get(25415684));
        this.delimiterTextBox.Name = StringDecoder.Get(25415684);

        // 
        // columnHeaderCheckBox
        // 
        resources.ApplyResources(this.columnHeaderCheckBox, StringDecoder.Get(25416902));
        this.columnHeaderCheckBox.Name = StringDecoder.Get(25416902);
        this.columnHeaderCheckBox.UseVisualStyleBackColor = true;


        resources.ApplyResources(this.multiLineRuleLabel, StringDecoder.Get(25416749));
        this.multiLineRuleLabel.Name = StringDecoder.Get(25416749);

        // 
        // multiLineRuleComboBox
        // 
        this.multiLineRuleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.multiLineRuleComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.multiLineRuleComboBox, StringDecoder.Get(25416721));
        this.multiLineRuleComboBox.Name = StringDecoder.Get(25416721);

        // 
        // xmlPanel
        // 
        this.xmlPanel.AutoSize = true;
        this.xmlPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.xmlPanel.ColumnCount = 1;
        this.xmlPanel.ColumnStyles.Add(new ColumnStyle());
        this.xmlPanel.Dock = DockStyle.Top;
        this.xmlPanel.Margin = new Padding(0);
        this.xmlPanel.RowCount = 2;
        this.xmlPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.xmlPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.xmlPanel.Controls.Add(this.xmlRuleNameModeLabel, 0, 0);
        this.xmlPanel.Controls.Add(this.xmlRuleNameModeComboBox, 0, 1);
        this.xmlPanel.Name = StringDecoder.Get(25416822);

        // 
        // xmlRuleNameModeLabel
        // 
        this.xmlRuleNameModeLabel.AutoSize = true;
        resources.ApplyResources(this.xmlRuleNameModeLabel, StringDecoder.Get(25416808));
        this.xmlRuleNameModeLabel.Name = StringDecoder.Get(25416808);
        // 
        // xmlRuleNameModeComboBox
        // 
        this.xmlRuleNameModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.xmlRuleNameModeComboBox.FormattingEnabled = true;
        this.xmlRuleNameModeComboBox.Margin = new Padding(3, 3, 3, 10);
        this.xmlRuleNameModeComboBox.Size = new System.Drawing.Size(190, 23);
        this.xmlRuleNameModeComboBox.MinimumSize = new System.Drawing.Size(190, 0);
        this.xmlRuleNameModeComboBox.Name = StringDecoder.Get(25416783);

        // 
        // listOutputPanel
        // 
        this.listOutputPanel.AutoSize = true;
        this.listOutputPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.listOutputPanel.ColumnCount = 1;
        this.listOutputPanel.ColumnStyles.Add(new ColumnStyle());
        this.listOutputPanel.Dock = DockStyle.Top;
        this.listOutputPanel.Margin = new Padding(0);
        this.listOutputPanel.RowCount = 4;
        this.listOutputPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.listOutputPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.listOutputPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.listOutputPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.listOutputPanel.Controls.Add(this.listOutputLabel, 0, 0);
        this.listOutputPanel.Controls.Add(this.listOutputRulesListBox, 0, 1);
        this.listOutputPanel.Controls.Add(this.listElementNameLabel, 0, 2);
        this.listOutputPanel.Controls.Add(this.listElementNameTextBox, 0, 3);
        this.listOutputPanel.Name = StringDecoder.Get(25417143);

        // 
        // listOutputLabel
        // 
        this.listOutputLabel.AutoSize = true;
        resources.ApplyResources(this.listOutputLabel, StringDecoder.Get(25417122));
        this.listOutputLabel.Name = StringDecoder.Get(25417122);
        // 
        // listOutputRulesListBox
        // 
        this.listOutputRulesListBox.CheckOnClick = true;
        this.listOutputRulesListBox.FormattingEnabled = true;
        this.listOutputRulesListBox.IntegralHeight = false;
        this.listOutputRulesListBox.Margin = new Padding(3, 3, 3, 10);
        this.listOutputRulesListBox.Size = new System.Drawing.Size(250, 70);
        this.listOutputRulesListBox.MinimumSize = new System.Drawing.Size(250, 70);
        this.listOutputRulesListBox.Name = StringDecoder.Get(25417102);
        // 
        // listElementNameLabel
        // 
        this.listElementNameLabel.AutoSize = true;
        resources.ApplyResources(this.listElementNameLabel, StringDecoder.Get(25417210));
        this.listElementNameLabel.Name = StringDecoder.Get(25417210);
        // 
        // listElementNameTextBox
        // 
        this.listElementNameTextBox.Margin = new Padding(3, 3, 3, 10);
        this.listElementNameTextBox.Size = new System.Drawing.Size(190, 23);
        this.listElementNameTextBox.MinimumSize = new System.Drawing.Size(190, 0);
        this.listElementNameTextBox.Name = StringDecoder.Get(25417185);

        // 
        // encodingLabel
        // 
        resources.ApplyResources(this.encodingLabel, StringDecoder.Get(25356110));
        this.encodingLabel.Name = StringDecoder.Get(25356110);

        // 
        // encodingComboBox
        // 
        this.encodingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.encodingComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.encodingComboBox, StringDecoder.Get(25407325));
        this.encodingComboBox.Name = StringDecoder.Get(25407325);
        this.encodingComboBox.SelectedIndexChanged += new EventHandler(this.EncodingComboBox_SelectedIndexChanged);

        // 
        // codepageLabel
        // 
        resources.ApplyResources(this.codepageLabel, StringDecoder.Get(25407343));
        this.codepageLabel.Name = StringDecoder.Get(25407343);

        resources.ApplyResources(this.ruleSelector, StringDecoder.Get(25417161));
        this.ruleSelector.BackColor = SystemColors.Window;
        this.ruleSelector.Name = StringDecoder.Get(25417161);

        // 
        // ExtractOptionsControl
        // 
        resources.ApplyResources(this, StringDecoder.Get(25354493));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.Controls.Add(this.groupBox);
        this.DoubleBuffered = true;
        this.Name = StringDecoder.Get(25417007);
        this.groupBox.ResumeLayout(false);
        this.groupBox.PerformLayout();
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.csvPanel.ResumeLayout(false);
        this.csvPanel.PerformLayout();
        this.xmlPanel.ResumeLayout(false);
        this.xmlPanel.PerformLayout();
        this.listOutputPanel.ResumeLayout(false);
        this.listOutputPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private GroupBox groupBox;
    private TableLayoutPanel mainLayout;
    private TableLayoutPanel csvPanel;
    private Label delimiterLabel;
    private TextBox delimiterTextBox;
    private CheckBox columnHeaderCheckBox;
    private Label encodingLabel;
    private ComboBox encodingComboBox;
    private Label codepageLabel;
    private Label rulesLabel;
    private ComboBox codepageComboBox;
    private ComboBox fileFormatComboBox;
    private Label fileFormatLabel;
    private CheckBox csvCollectiveFileCheckBox;
    private RuleSelectorControl ruleSelector;
    private Label multiLineRuleLabel;
    private ComboBox multiLineRuleComboBox;
    private Label checkedRulesHintLabel;
    private TableLayoutPanel xmlPanel;
    private Label xmlRuleNameModeLabel;
    private ComboBox xmlRuleNameModeComboBox;
    private TableLayoutPanel listOutputPanel;
    private Label listOutputLabel;
    private CheckedListBox listOutputRulesListBox;
    private Label listElementNameLabel;
    private TextBox listElementNameTextBox;
}
