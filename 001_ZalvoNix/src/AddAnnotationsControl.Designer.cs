using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

partial class AddAnnotationsControl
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

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddAnnotationsControl));
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.taskTypePicker = new TaskTypePicker();
        this.annotationGroupBox = new System.Windows.Forms.GroupBox();
        this.annotationLayout = new System.Windows.Forms.TableLayoutPanel();
        this.annotationTypeLabel = new System.Windows.Forms.Label();
        this.annotationTypeComboBox = new System.Windows.Forms.ComboBox();
        this.embeddingModeLabel = new System.Windows.Forms.Label();
        this.embeddingModeComboBox = new System.Windows.Forms.ComboBox();
        this.previewButton = new System.Windows.Forms.Button();
        this.pageSelectorGroupBox = new System.Windows.Forms.GroupBox();
        this.pageSelectorLayout = new System.Windows.Forms.TableLayoutPanel();
        this.selectionTypeLabel = new System.Windows.Forms.Label();
        this.selectionTypeComboBox = new System.Windows.Forms.ComboBox();
        this.pageRangeLabel = new System.Windows.Forms.Label();
        this.pageRangeTextBox = new System.Windows.Forms.TextBox();
        this.pageRangeHintLabel = new System.Windows.Forms.Label();
        this.searchTextBox = new TemplateTextBox();
        this.stampGroupBox = new System.Windows.Forms.GroupBox();
        this.stampLayout = new System.Windows.Forms.TableLayoutPanel();
        this.standardIconRadioButton = new System.Windows.Forms.RadioButton();
        this.standardIconComboBox = new System.Windows.Forms.ComboBox();
        this.customTextRadioButton = new System.Windows.Forms.RadioButton();
        this.stampTextBox = new System.Windows.Forms.TextBox();
        this.stampPositionLabel = new System.Windows.Forms.Label();
        this.stampPositionComboBox = new System.Windows.Forms.ComboBox();
        this.customPositionLabel = new System.Windows.Forms.Label();
        this.customPositionPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.customXLabel = new System.Windows.Forms.Label();
        this.customXUpDown = new System.Windows.Forms.NumericUpDown();
        this.customYLabel = new System.Windows.Forms.Label();
        this.customYUpDown = new System.Windows.Forms.NumericUpDown();
        this.stampSizeLabel = new System.Windows.Forms.Label();
        this.stampSizePanel = new System.Windows.Forms.FlowLayoutPanel();
        this.stampWidthLabel = new System.Windows.Forms.Label();
        this.stampWidthUpDown = new System.Windows.Forms.NumericUpDown();
        this.stampHeightLabel = new System.Windows.Forms.Label();
        this.stampHeightUpDown = new System.Windows.Forms.NumericUpDown();
        this.stampMarginLabel = new System.Windows.Forms.Label();
        this.stampMarginUpDown = new System.Windows.Forms.NumericUpDown();
        this.stampColorLabel = new System.Windows.Forms.Label();
        this.stampColorPanel = new System.Windows.Forms.Panel();
        this.placeholdersLinkLabel = new System.Windows.Forms.LinkLabel();
        this.watermarkGroupBox = new System.Windows.Forms.GroupBox();
        this.watermarkLayout = new System.Windows.Forms.TableLayoutPanel();
        this.watermarkTextLabel = new System.Windows.Forms.Label();
        this.watermarkTextBox = new System.Windows.Forms.TextBox();
        this.watermarkFontLabel = new System.Windows.Forms.Label();
        this.watermarkFontTextBox = new System.Windows.Forms.TextBox();
        this.watermarkFontSizeLabel = new System.Windows.Forms.Label();
        this.watermarkFontSizeComboBox = new System.Windows.Forms.ComboBox();
        this.watermarkBoldCheckBox = new System.Windows.Forms.CheckBox();
        this.watermarkColorLabel = new System.Windows.Forms.Label();
        this.watermarkColorPanel = new System.Windows.Forms.Panel();
        this.opacityLabel = new System.Windows.Forms.Label();
        this.opacityTrackBar = new System.Windows.Forms.TrackBar();
        this.opacityValueLabel = new System.Windows.Forms.Label();
        this.rotationLabel = new System.Windows.Forms.Label();
        this.rotationComboBox = new System.Windows.Forms.ComboBox();
        this.watermarkPositionLabel = new System.Windows.Forms.Label();
        this.watermarkPositionComboBox = new System.Windows.Forms.ComboBox();
        this.tileSpacingLabel = new System.Windows.Forms.Label();
        this.tileSpacingPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.tileSpacingXLabel = new System.Windows.Forms.Label();
        this.tileSpacingXUpDown = new System.Windows.Forms.NumericUpDown();
        this.tileSpacingYLabel = new System.Windows.Forms.Label();
        this.tileSpacingYUpDown = new System.Windows.Forms.NumericUpDown();
        this.storageSettings = new StorageSettingsControl();
        this.dateExtraction = new DateExtractionControl();
        this.executionSettings = new ExecutionSettingsControl();
        this.placeholdersMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.mainLayout.SuspendLayout();
        this.annotationGroupBox.SuspendLayout();
        this.annotationLayout.SuspendLayout();
        this.pageSelectorGroupBox.SuspendLayout();
        this.pageSelectorLayout.SuspendLayout();
        this.stampGroupBox.SuspendLayout();
        this.stampLayout.SuspendLayout();
        this.customPositionPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(customXUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(customYUpDown)).BeginInit();
        this.stampSizePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(stampWidthUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(stampHeightUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(stampMarginUpDown)).BeginInit();
        this.watermarkGroupBox.SuspendLayout();
        this.watermarkLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(opacityTrackBar)).BeginInit();
        this.tileSpacingPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(tileSpacingXUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(tileSpacingYUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, ((string)(StringTable.Get(25356024))));
        this.mainLayout.Controls.Add(this.taskTypePicker, 0, 0);
        this.mainLayout.Controls.Add(this.annotationGroupBox, 0, 1);
        this.mainLayout.Controls.Add(this.pageSelectorGroupBox, 0, 2);
        this.mainLayout.Controls.Add(this.stampGroupBox, 0, 3);
        this.mainLayout.Controls.Add(this.watermarkGroupBox, 0, 4);
        this.mainLayout.Controls.Add(this.storageSettings, 0, 5);
        this.mainLayout.Controls.Add(this.dateExtraction, 0, 6);
        this.mainLayout.Controls.Add(this.executionSettings, 0, 7);
        this.mainLayout.Name = ((string)(StringTable.Get(25356024)));
        // 
        // taskTypePicker
        // 
        resources.ApplyResources(this.taskTypePicker, ((string)(StringTable.Get(25427278))));
        this.taskTypePicker.BackColor = System.Drawing.SystemColors.Window;
        this.taskTypePicker.Name = ((string)(StringTable.Get(25427278))); this.taskTypePicker.SetChangedHandler(null);
        this.taskTypePicker.SetTaskType(default(TaskSettings.Types));
        // 
        // annotationGroupBox
        // 
        resources.ApplyResources(this.annotationGroupBox, ((string)(StringTable.Get(25427646))));
        this.annotationGroupBox.Controls.Add(this.annotationLayout);
        this.annotationGroupBox.ForeColor = System.Drawing.Color.Gray;
        this.annotationGroupBox.Name = ((string)(StringTable.Get(25427646)));
        this.annotationGroupBox.TabStop = false;
        // 
        // annotationLayout
        // 
        resources.ApplyResources(this.annotationLayout, ((string)(StringTable.Get(25427623))));
        this.annotationLayout.Controls.Add(this.annotationTypeLabel, 0, 0);
        this.annotationLayout.Controls.Add(this.annotationTypeComboBox, 1, 0);
        this.annotationLayout.Controls.Add(this.embeddingModeLabel, 0, 1);
        this.annotationLayout.Controls.Add(this.embeddingModeComboBox, 1, 1);
        this.annotationLayout.Controls.Add(this.previewButton, 2, 0);
        this.annotationLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        this.annotationLayout.Name = ((string)(StringTable.Get(25427623)));
        // 
        // annotationTypeLabel
        // 
        resources.ApplyResources(this.annotationTypeLabel, ((string)(StringTable.Get(25427598))));
        this.annotationTypeLabel.Name = ((string)(StringTable.Get(25427598)));
        // 
        // annotationTypeComboBox
        // 
        this.annotationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.annotationTypeComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.annotationTypeComboBox, ((string)(StringTable.Get(25427702))));
        this.annotationTypeComboBox.Name = ((string)(StringTable.Get(25427702)));
        this.annotationTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.annotationTypeComboBox_SelectedIndexChanged);
        // 
        // embeddingModeLabel
        // 
        resources.ApplyResources(this.embeddingModeLabel, ((string)(StringTable.Get(25427679))));
        this.embeddingModeLabel.Name = ((string)(StringTable.Get(25427679)));
        // 
        // embeddingModeComboBox
        // 
        this.embeddingModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.embeddingModeComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.embeddingModeComboBox, ((string)(StringTable.Get(25427656))));
        this.embeddingModeComboBox.Name = ((string)(StringTable.Get(25427656)));
        // 
        // previewButton
        // 
        resources.ApplyResources(this.previewButton, ((string)(StringTable.Get(25427506))));
        this.previewButton.Name = ((string)(StringTable.Get(25427506)));
        this.annotationLayout.SetRowSpan(this.previewButton, 2);
        this.previewButton.UseVisualStyleBackColor = true;
        this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
        // 
        // pageSelectorGroupBox
        // 
        resources.ApplyResources(this.pageSelectorGroupBox, ((string)(StringTable.Get(25427489))));
        this.pageSelectorGroupBox.Controls.Add(this.pageSelectorLayout);
        this.pageSelectorGroupBox.ForeColor = System.Drawing.Color.Gray;
        this.pageSelectorGroupBox.Name = ((string)(StringTable.Get(25427489)));
        this.pageSelectorGroupBox.TabStop = false;
        // 
        // pageSelectorLayout
        // 
        resources.ApplyResources(this.pageSelectorLayout, ((string)(StringTable.Get(25427467))));
        this.pageSelectorLayout.Controls.Add(this.selectionTypeLabel, 0, 0);
        this.pageSelectorLayout.Controls.Add(this.selectionTypeComboBox, 1, 0);
        this.pageSelectorLayout.Controls.Add(this.pageRangeLabel, 0, 1);
        this.pageSelectorLayout.Controls.Add(this.pageRangeTextBox, 1, 1);
        this.pageSelectorLayout.Controls.Add(this.pageRangeHintLabel, 2, 1);
        this.pageSelectorLayout.Controls.Add(this.searchTextBox, 0, 2);
        this.pageSelectorLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        this.pageSelectorLayout.Name = ((string)(StringTable.Get(25427467)));
        // 
        // selectionTypeLabel
        // 
        resources.ApplyResources(this.selectionTypeLabel, ((string)(StringTable.Get(25427571))));
        this.selectionTypeLabel.Name = ((string)(StringTable.Get(25427571)));
        // 
        // selectionTypeComboBox
        // 
        this.selectionTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.selectionTypeComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.selectionTypeComboBox, ((string)(StringTable.Get(25427548))));
        this.selectionTypeComboBox.Name = ((string)(StringTable.Get(25427548)));
        this.selectionTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.selectionTypeComboBox_SelectedIndexChanged);
        // 
        // pageRangeLabel
        // 
        resources.ApplyResources(this.pageRangeLabel, ((string)(StringTable.Get(25427526))));
        this.pageRangeLabel.Name = ((string)(StringTable.Get(25427526)));
        // 
        // pageRangeTextBox
        // 
        resources.ApplyResources(this.pageRangeTextBox, ((string)(StringTable.Get(25427891))));
        this.pageRangeTextBox.Name = ((string)(StringTable.Get(25427891)));
        // 
        // pageRangeHintLabel
        // 
        resources.ApplyResources(this.pageRangeHintLabel, ((string)(StringTable.Get(25427872))));
        this.pageRangeHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.pageRangeHintLabel.Name = ((string)(StringTable.Get(25427872)));
        // 
        // searchTextBox
        // 
        this.pageSelectorLayout.SetColumnSpan(this.searchTextBox, 3);
        resources.ApplyResources(this.searchTextBox, ((string)(StringTable.Get(25427849))));
        this.searchTextBox.Name = ((string)(StringTable.Get(25427849)));
        // 
        // stampGroupBox
        // 
        resources.ApplyResources(this.stampGroupBox, ((string)(StringTable.Get(25427958))));
        this.stampGroupBox.Controls.Add(this.stampLayout);
        this.stampGroupBox.ForeColor = System.Drawing.Color.Gray;
        this.stampGroupBox.Name = ((string)(StringTable.Get(25427958)));
        this.stampGroupBox.TabStop = false;
        // 
        // stampLayout
        // 
        resources.ApplyResources(this.stampLayout, ((string)(StringTable.Get(25427936))));
        this.stampLayout.Controls.Add(this.standardIconRadioButton, 0, 0);
        this.stampLayout.Controls.Add(this.standardIconComboBox, 1, 0);
        this.stampLayout.Controls.Add(this.customTextRadioButton, 0, 2);
        this.stampLayout.Controls.Add(this.stampTextBox, 1, 2);
        this.stampLayout.Controls.Add(this.stampPositionLabel, 0, 3);
        this.stampLayout.Controls.Add(this.stampPositionComboBox, 1, 3);
        this.stampLayout.Controls.Add(this.customPositionLabel, 0, 4);
        this.stampLayout.Controls.Add(this.customPositionPanel, 1, 4);
        this.stampLayout.Controls.Add(this.stampSizeLabel, 0, 5);
        this.stampLayout.Controls.Add(this.stampSizePanel, 1, 5);
        this.stampLayout.Controls.Add(this.stampColorLabel, 0, 6);
        this.stampLayout.Controls.Add(this.stampColorPanel, 1, 6);
        this.stampLayout.Controls.Add(this.placeholdersLinkLabel, 1, 1);
        this.stampLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        this.stampLayout.Name = ((string)(StringTable.Get(25427936)));
        // 
        // standardIconRadioButton
        // 
        resources.ApplyResources(this.standardIconRadioButton, ((string)(StringTable.Get(25427912))));
        this.standardIconRadioButton.Name = ((string)(StringTable.Get(25427912)));
        this.standardIconRadioButton.UseVisualStyleBackColor = true;
        this.standardIconRadioButton.CheckedChanged += new System.EventHandler(this.standardIconRadioButton_CheckedChanged);
        // 
        // standardIconComboBox
        // 
        this.standardIconComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.standardIconComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.standardIconComboBox, ((string)(StringTable.Get(25427763))));
        this.standardIconComboBox.Name = ((string)(StringTable.Get(25427763)));
        // 
        // customTextRadioButton
        // 
        resources.ApplyResources(this.customTextRadioButton, ((string)(StringTable.Get(25427742))));
        this.customTextRadioButton.Checked = true;
        this.customTextRadioButton.Name = ((string)(StringTable.Get(25427742)));
        this.customTextRadioButton.TabStop = true;
        this.customTextRadioButton.UseVisualStyleBackColor = true;
        this.customTextRadioButton.CheckedChanged += new System.EventHandler(this.customTextRadioButton_CheckedChanged);
        // 
        // stampTextBox
        // 
        resources.ApplyResources(this.stampTextBox, ((string)(StringTable.Get(25427723))));
        this.stampTextBox.Name = ((string)(StringTable.Get(25427723)));
        // 
        // stampPositionLabel
        // 
        resources.ApplyResources(this.stampPositionLabel, ((string)(StringTable.Get(25427832))));
        this.stampPositionLabel.Name = ((string)(StringTable.Get(25427832)));
        // 
        // stampPositionComboBox
        // 
        this.stampPositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.stampPositionComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.stampPositionComboBox, ((string)(StringTable.Get(25427809))));
        this.stampPositionComboBox.Name = ((string)(StringTable.Get(25427809)));
        this.stampPositionComboBox.SelectedIndexChanged += new System.EventHandler(this.stampPositionComboBox_SelectedIndexChanged);
        // 
        // customPositionLabel
        // 
        resources.ApplyResources(this.customPositionLabel, ((string)(StringTable.Get(25427787))));
        this.customPositionLabel.Name = ((string)(StringTable.Get(25427787)));
        // 
        // customPositionPanel
        // 
        resources.ApplyResources(this.customPositionPanel, ((string)(StringTable.Get(25424051))));
        this.customPositionPanel.Controls.Add(this.customXLabel);
        this.customPositionPanel.Controls.Add(this.customXUpDown);
        this.customPositionPanel.Controls.Add(this.customYLabel);
        this.customPositionPanel.Controls.Add(this.customYUpDown);
        this.customPositionPanel.Name = ((string)(StringTable.Get(25424051)));
        // 
        // customXLabel
        // 
        resources.ApplyResources(this.customXLabel, ((string)(StringTable.Get(25424027))));
        this.customXLabel.Name = ((string)(StringTable.Get(25424027)));
        // 
        // customXUpDown
        // 
        this.customXUpDown.DecimalPlaces = 1;
        resources.ApplyResources(this.customXUpDown, ((string)(StringTable.Get(25424010))));
        this.customXUpDown.Name = ((string)(StringTable.Get(25424010)));
        this.customXUpDown.Value = new decimal(new int[] {
        50,
        0,
        0,
        0});
        // 
        // customYLabel
        // 
        resources.ApplyResources(this.customYLabel, ((string)(StringTable.Get(25424121))));
        this.customYLabel.Name = ((string)(StringTable.Get(25424121)));
        // 
        // customYUpDown
        // 
        this.customYUpDown.DecimalPlaces = 1;
        resources.ApplyResources(this.customYUpDown, ((string)(StringTable.Get(25424104))));
        this.customYUpDown.Name = ((string)(StringTable.Get(25424104)));
        this.customYUpDown.Value = new decimal(new int[] {
        50,
        0,
        0,
        0});
        // 
        // stampSizeLabel
        // 
        resources.ApplyResources(this.stampSizeLabel, ((string)(StringTable.Get(25424087))));
        this.stampSizeLabel.Name = ((string)(StringTable.Get(25424087)));
        // 
        // stampSizePanel
        // 
        resources.ApplyResources(this.stampSizePanel, ((string)(StringTable.Get(25424068))));
        this.stampSizePanel.Controls.Add(this.stampWidthLabel);
        this.stampSizePanel.Controls.Add(this.stampWidthUpDown);
        this.stampSizePanel.Controls.Add(this.stampHeightLabel);
        this.stampSizePanel.Controls.Add(this.stampHeightUpDown);
        this.stampSizePanel.Controls.Add(this.stampMarginLabel);
        this.stampSizePanel.Controls.Add(this.stampMarginUpDown);
        this.stampSizePanel.Name = ((string)(StringTable.Get(25424068)));
        // 
        // stampWidthLabel
        // 
        resources.ApplyResources(this.stampWidthLabel, ((string)(StringTable.Get(25423921))));
        this.stampWidthLabel.Name = ((string)(StringTable.Get(25423921)));
        // 
        // stampWidthUpDown
        // 
        resources.ApplyResources(this.stampWidthUpDown, ((string)(StringTable.Get(25423901))));
        this.stampWidthUpDown.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.stampWidthUpDown.Minimum = new decimal(new int[] {
        10,
        0,
        0,
        0});
        this.stampWidthUpDown.Name = ((string)(StringTable.Get(25423901)));
        this.stampWidthUpDown.Value = new decimal(new int[] {
        150,
        0,
        0,
        0});
        // 
        // stampHeightLabel
        // 
        resources.ApplyResources(this.stampHeightLabel, ((string)(StringTable.Get(25423881))));
        this.stampHeightLabel.Name = ((string)(StringTable.Get(25423881)));
        // 
        // stampHeightUpDown
        // 
        resources.ApplyResources(this.stampHeightUpDown, ((string)(StringTable.Get(25423988))));
        this.stampHeightUpDown.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.stampHeightUpDown.Minimum = new decimal(new int[] {
        10,
        0,
        0,
        0});
        this.stampHeightUpDown.Name = ((string)(StringTable.Get(25423988)));
        this.stampHeightUpDown.Value = new decimal(new int[] {
        50,
        0,
        0,
        0});
        // 
        // stampMarginLabel
        // 
        resources.ApplyResources(this.stampMarginLabel, ((string)(StringTable.Get(25423967))));
        this.stampMarginLabel.Name = ((string)(StringTable.Get(25423967)));
        // 
        // stampMarginUpDown
        // 
        resources.ApplyResources(this.stampMarginUpDown, ((string)(StringTable.Get(25423946))));
        this.stampMarginUpDown.Maximum = new decimal(new int[] {
        500,
        0,
        0,
        0});
        this.stampMarginUpDown.Name = ((string)(StringTable.Get(25423946)));
        this.stampMarginUpDown.Value = new decimal(new int[] {
        50,
        0,
        0,
        0});
        // 
        // stampColorLabel
        // 
        resources.ApplyResources(this.stampColorLabel, ((string)(StringTable.Get(25424309))));
        this.stampColorLabel.Name = ((string)(StringTable.Get(25424309)));
        // 
        // stampColorPanel
        // 
        this.stampColorPanel.BackColor = System.Drawing.Color.DarkRed;
        this.stampColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.stampColorPanel.Cursor = System.Windows.Forms.Cursors.Hand;
        resources.ApplyResources(this.stampColorPanel, ((string)(StringTable.Get(25424289))));
        this.stampColorPanel.Name = ((string)(StringTable.Get(25424289)));
        this.stampColorPanel.Click += new System.EventHandler(this.stampColorPanel_Click);
        // 
        // placeholdersLinkLabel
        // 
        resources.ApplyResources(this.placeholdersLinkLabel, ((string)(StringTable.Get(25424269))));
        this.placeholdersLinkLabel.Name = ((string)(StringTable.Get(25424269)));
        this.placeholdersLinkLabel.TabStop = true;
        this.placeholdersLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.placeholdersLinkLabel_LinkClicked);
        this.placeholdersLinkLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.placeholdersLinkLabel_MouseUp);
        // 
        // watermarkGroupBox
        // 
        resources.ApplyResources(this.watermarkGroupBox, ((string)(StringTable.Get(25424371))));
        this.watermarkGroupBox.Controls.Add(this.watermarkLayout);
        this.watermarkGroupBox.ForeColor = System.Drawing.Color.Gray;
        this.watermarkGroupBox.Name = ((string)(StringTable.Get(25424371)));
        this.watermarkGroupBox.TabStop = false;
        // 
        // watermarkLayout
        // 
        resources.ApplyResources(this.watermarkLayout, ((string)(StringTable.Get(25424345))));
        this.watermarkLayout.Controls.Add(this.watermarkTextLabel, 0, 0);
        this.watermarkLayout.Controls.Add(this.watermarkTextBox, 1, 0);
        this.watermarkLayout.Controls.Add(this.watermarkFontLabel, 0, 1);
        this.watermarkLayout.Controls.Add(this.watermarkFontTextBox, 1, 1);
        this.watermarkLayout.Controls.Add(this.watermarkFontSizeLabel, 0, 2);
        this.watermarkLayout.Controls.Add(this.watermarkFontSizeComboBox, 1, 2);
        this.watermarkLayout.Controls.Add(this.watermarkBoldCheckBox, 2, 2);
        this.watermarkLayout.Controls.Add(this.watermarkColorLabel, 0, 3);
        this.watermarkLayout.Controls.Add(this.watermarkColorPanel, 1, 3);
        this.watermarkLayout.Controls.Add(this.opacityLabel, 0, 4);
        this.watermarkLayout.Controls.Add(this.opacityTrackBar, 1, 4);
        this.watermarkLayout.Controls.Add(this.opacityValueLabel, 2, 4);
        this.watermarkLayout.Controls.Add(this.rotationLabel, 0, 5);
        this.watermarkLayout.Controls.Add(this.rotationComboBox, 1, 5);
        this.watermarkLayout.Controls.Add(this.watermarkPositionLabel, 0, 6);
        this.watermarkLayout.Controls.Add(this.watermarkPositionComboBox, 1, 6);
        this.watermarkLayout.Controls.Add(this.tileSpacingLabel, 0, 7);
        this.watermarkLayout.Controls.Add(this.tileSpacingPanel, 1, 7);
        this.watermarkLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        this.watermarkLayout.Name = ((string)(StringTable.Get(25424345)));
        // 
        // watermarkTextLabel
        // 
        resources.ApplyResources(this.watermarkTextLabel, ((string)(StringTable.Get(25424189))));
        this.watermarkTextLabel.Name = ((string)(StringTable.Get(25424189)));
        // 
        // watermarkTextBox
        // 
        resources.ApplyResources(this.watermarkTextBox, ((string)(StringTable.Get(25424166))));
        this.watermarkTextBox.Name = ((string)(StringTable.Get(25424166)));
        // 
        // watermarkFontLabel
        // 
        resources.ApplyResources(this.watermarkFontLabel, ((string)(StringTable.Get(25424143))));
        this.watermarkFontLabel.Name = ((string)(StringTable.Get(25424143)));
        // 
        // watermarkFontTextBox
        // 
        resources.ApplyResources(this.watermarkFontTextBox, ((string)(StringTable.Get(25424251))));
        this.watermarkFontTextBox.Name = ((string)(StringTable.Get(25424251)));
        // 
        // watermarkFontSizeLabel
        // 
        resources.ApplyResources(this.watermarkFontSizeLabel, ((string)(StringTable.Get(25424231))));
        this.watermarkFontSizeLabel.Name = ((string)(StringTable.Get(25424231)));
        // 
        // watermarkFontSizeComboBox
        // 
        this.watermarkFontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.watermarkFontSizeComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.watermarkFontSizeComboBox, ((string)(StringTable.Get(25424213))));
        this.watermarkFontSizeComboBox.Name = ((string)(StringTable.Get(25424213)));
        // 
        // watermarkBoldCheckBox
        // 
        resources.ApplyResources(this.watermarkBoldCheckBox, ((string)(StringTable.Get(25424196))));
        this.watermarkBoldCheckBox.Checked = true;
        this.watermarkBoldCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.watermarkBoldCheckBox.Name = ((string)(StringTable.Get(25424196)));
        this.watermarkBoldCheckBox.UseVisualStyleBackColor = true;
        // 
        // watermarkColorLabel
        // 
        resources.ApplyResources(this.watermarkColorLabel, ((string)(StringTable.Get(25424566))));
        this.watermarkColorLabel.Name = ((string)(StringTable.Get(25424566)));
        // 
        // watermarkColorPanel
        // 
        this.watermarkColorPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
        this.watermarkColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.watermarkColorPanel.Cursor = System.Windows.Forms.Cursors.Hand;
        resources.ApplyResources(this.watermarkColorPanel, ((string)(StringTable.Get(25424542))));
        this.watermarkColorPanel.Name = ((string)(StringTable.Get(25424542)));
        this.watermarkColorPanel.Click += new System.EventHandler(this.watermarkColorPanel_Click);
        // 
        // opacityLabel
        // 
        resources.ApplyResources(this.opacityLabel, ((string)(StringTable.Get(25424518))));
        this.opacityLabel.Name = ((string)(StringTable.Get(25424518)));
        // 
        // opacityTrackBar
        // 
        this.opacityTrackBar.LargeChange = 10;
        resources.ApplyResources(this.opacityTrackBar, ((string)(StringTable.Get(25424629))));
        this.opacityTrackBar.Maximum = 100;
        this.opacityTrackBar.Name = ((string)(StringTable.Get(25424629)));
        this.opacityTrackBar.SmallChange = 5;
        this.opacityTrackBar.TickFrequency = 10;
        this.opacityTrackBar.Value = 30;
        this.opacityTrackBar.ValueChanged += new System.EventHandler(this.opacityTrackBar_ValueChanged);
        // 
        // opacityValueLabel
        // 
        resources.ApplyResources(this.opacityValueLabel, ((string)(StringTable.Get(25424610))));
        this.opacityValueLabel.Name = ((string)(StringTable.Get(25424610)));
        // 
        // rotationLabel
        // 
        resources.ApplyResources(this.rotationLabel, ((string)(StringTable.Get(25424588))));
        this.rotationLabel.Name = ((string)(StringTable.Get(25424588)));
        // 
        // rotationComboBox
        // 
        this.rotationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.rotationComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.rotationComboBox, ((string)(StringTable.Get(25424442))));
        this.rotationComboBox.Name = ((string)(StringTable.Get(25424442)));
        // 
        // watermarkPositionLabel
        // 
        resources.ApplyResources(this.watermarkPositionLabel, ((string)(StringTable.Get(25424425))));
        this.watermarkPositionLabel.Name = ((string)(StringTable.Get(25424425)));
        // 
        // watermarkPositionComboBox
        // 
        this.watermarkPositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.watermarkPositionComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.watermarkPositionComboBox, ((string)(StringTable.Get(25424398))));
        this.watermarkPositionComboBox.Name = ((string)(StringTable.Get(25424398)));
        this.watermarkPositionComboBox.SelectedIndexChanged += new System.EventHandler(this.watermarkPositionComboBox_SelectedIndexChanged);
        // 
        // tileSpacingLabel
        // 
        resources.ApplyResources(this.tileSpacingLabel, ((string)(StringTable.Get(25424500))));
        this.tileSpacingLabel.Name = ((string)(StringTable.Get(25424500)));
        // 
        // tileSpacingPanel
        // 
        resources.ApplyResources(this.tileSpacingPanel, ((string)(StringTable.Get(25424479))));
        this.watermarkLayout.SetColumnSpan(this.tileSpacingPanel, 3);
        this.tileSpacingPanel.Controls.Add(this.tileSpacingXLabel);
        this.tileSpacingPanel.Controls.Add(this.tileSpacingXUpDown);
        this.tileSpacingPanel.Controls.Add(this.tileSpacingYLabel);
        this.tileSpacingPanel.Controls.Add(this.tileSpacingYUpDown);
        this.tileSpacingPanel.Name = ((string)(StringTable.Get(25424479)));
        // 
        // tileSpacingXLabel
        // 
        resources.ApplyResources(this.tileSpacingXLabel, ((string)(StringTable.Get(25424458))));
        this.tileSpacingXLabel.Name = ((string)(StringTable.Get(25424458)));
        // 
        // tileSpacingXUpDown
        // 
        resources.ApplyResources(this.tileSpacingXUpDown, ((string)(StringTable.Get(25424820))));
        this.tileSpacingXUpDown.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.tileSpacingXUpDown.Minimum = new decimal(new int[] {
        50,
        0,
        0,
        0});
        this.tileSpacingXUpDown.Name = ((string)(StringTable.Get(25424820)));
        this.tileSpacingXUpDown.Value = new decimal(new int[] {
        200,
        0,
        0,
        0});
        // 
        // tileSpacingYLabel
        // 
        resources.ApplyResources(this.tileSpacingYLabel, ((string)(StringTable.Get(25424798))));
        this.tileSpacingYLabel.Name = ((string)(StringTable.Get(25424798)));
        // 
        // tileSpacingYUpDown
        // 
        resources.ApplyResources(this.tileSpacingYUpDown, ((string)(StringTable.Get(25424776))));
        this.tileSpacingYUpDown.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.tileSpacingYUpDown.Minimum = new decimal(new int[] {
        50,
        0,
        0,
        0});
        this.tileSpacingYUpDown.Name = ((string)(StringTable.Get(25424776)));
        this.tileSpacingYUpDown.Value = new decimal(new int[] {
        200,
        0,
        0,
        0});
        // 
        // storageSettings
        // 
        resources.ApplyResources(this.storageSettings, ((string)(StringTable.Get(25424882))));
        this.storageSettings.BackColor = System.Drawing.SystemColors.Window;
        this.storageSettings.Name = ((string)(StringTable.Get(25424882)));
        this.storageSettings.SetTaskType(default(TaskSettings.Types));
        // 
        // dateExtraction
        // 
        resources.ApplyResources(this.dateExtraction, ((string)(StringTable.Get(25424860))));
        this.dateExtraction.BackColor = System.Drawing.SystemColors.Window;
        this.dateExtraction.Name = ((string)(StringTable.Get(25424860)));
        this.dateExtraction.SetTaskType(default(TaskSettings.Types));
        // 
        // executionSettings
        // 
        resources.ApplyResources(this.executionSettings, ((string)(StringTable.Get(25424847))));
        this.executionSettings.BackColor = System.Drawing.SystemColors.Window;
        this.executionSettings.Name = ((string)(StringTable.Get(25424847)));
        this.executionSettings.SetTaskType(default(TaskSettings.Types));
        // 
        // placeholdersMenu
        // 
        this.placeholdersMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.placeholdersMenu.Name = ((string)(StringTable.Get(25424700)));
        resources.ApplyResources(this.placeholdersMenu, ((string)(StringTable.Get(25424700))));
        // 
        // AddAnnotationsControl
        // 
        resources.ApplyResources(this, ((string)(StringTable.Get(25354493))));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.DoubleBuffered = true;
        this.Name = ((string)(StringTable.Get(25424673)));
        this.Load += new System.EventHandler(this.AddAnnotationsControl_Load);
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.annotationGroupBox.ResumeLayout(false);
        this.annotationGroupBox.PerformLayout();
        this.annotationLayout.ResumeLayout(false);
        this.annotationLayout.PerformLayout();
        this.pageSelectorGroupBox.ResumeLayout(false);
        this.pageSelectorGroupBox.PerformLayout();
        this.pageSelectorLayout.ResumeLayout(false);
        this.pageSelectorLayout.PerformLayout();
        this.stampGroupBox.ResumeLayout(false);
        this.stampGroupBox.PerformLayout();
        this.stampLayout.ResumeLayout(false);
        this.stampLayout.PerformLayout();
        this.customPositionPanel.ResumeLayout(false);
        this.customPositionPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(customXUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(customYUpDown)).EndInit();
        this.stampSizePanel.ResumeLayout(false);
        this.stampSizePanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(stampWidthUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(stampHeightUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(stampMarginUpDown)).EndInit();
        this.watermarkGroupBox.ResumeLayout(false);
        this.watermarkGroupBox.PerformLayout();
        this.watermarkLayout.ResumeLayout(false);
        this.watermarkLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(opacityTrackBar)).EndInit();
        this.tileSpacingPanel.ResumeLayout(false);
        this.tileSpacingPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(tileSpacingXUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(tileSpacingYUpDown)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private TableLayoutPanel mainLayout;
    private TaskTypePicker taskTypePicker;
    private GroupBox annotationGroupBox;
    private TableLayoutPanel annotationLayout;
    private Label annotationTypeLabel;
    private ComboBox annotationTypeComboBox;
    private Label embeddingModeLabel;
    private ComboBox embeddingModeComboBox;
    private Button previewButton;
    private GroupBox pageSelectorGroupBox;
    private TableLayoutPanel pageSelectorLayout;
    private Label selectionTypeLabel;
    private ComboBox selectionTypeComboBox;
    private Label pageRangeLabel;
    private TextBox pageRangeTextBox;
    private Label pageRangeHintLabel;
    private TemplateTextBox searchTextBox;
    private GroupBox stampGroupBox;
    private TableLayoutPanel stampLayout;
    private RadioButton standardIconRadioButton;
    private ComboBox standardIconComboBox;
    private RadioButton customTextRadioButton;
    private TextBox stampTextBox;
    private Label stampPositionLabel;
    private ComboBox stampPositionComboBox;
    private Label customPositionLabel;
    private FlowLayoutPanel customPositionPanel;
    private Label customXLabel;
    private NumericUpDown customXUpDown;
    private Label customYLabel;
    private NumericUpDown customYUpDown;
    private LinkLabel placeholdersLinkLabel;
    private System.Windows.Forms.ContextMenuStrip placeholdersMenu;
    private Label stampSizeLabel;
    private FlowLayoutPanel stampSizePanel;
    private Label stampWidthLabel;
    private NumericUpDown stampWidthUpDown;
    private Label stampHeightLabel;
    private NumericUpDown stampHeightUpDown;
    private Label stampMarginLabel;
    private NumericUpDown stampMarginUpDown;
    private Label stampColorLabel;
    private Panel stampColorPanel;
    private GroupBox watermarkGroupBox;
    private TableLayoutPanel watermarkLayout;
    private Label watermarkTextLabel;
    private TextBox watermarkTextBox;
    private Label watermarkFontLabel;
    private TextBox watermarkFontTextBox;
    private Label watermarkFontSizeLabel;
    private ComboBox watermarkFontSizeComboBox;
    private CheckBox watermarkBoldCheckBox;
    private Label watermarkColorLabel;
    private Panel watermarkColorPanel;
    private Label opacityLabel;
    private TrackBar opacityTrackBar;
    private Label opacityValueLabel;
    private Label rotationLabel;
    private ComboBox rotationComboBox;
    private Label watermarkPositionLabel;
    private ComboBox watermarkPositionComboBox;
    private FlowLayoutPanel tileSpacingPanel;
    private Label tileSpacingLabel;
    private Label tileSpacingXLabel;
    private NumericUpDown tileSpacingXUpDown;
    private Label tileSpacingYLabel;
    private NumericUpDown tileSpacingYUpDown;
    private StorageSettingsControl storageSettings;
    private DateExtractionControl dateExtraction;
    private ExecutionSettingsControl executionSettings;
}
