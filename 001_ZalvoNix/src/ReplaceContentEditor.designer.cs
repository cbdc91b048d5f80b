using ZalvoNix.Helpers;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._TaskSettings;
using PDFShared.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static ZalvoNix.Helpers.Zentelix;
using static PDFShared.Classes.TaskSettings;

partial class ReplaceContentEditor
{
    private System.ComponentModel.IContainer components = null;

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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ReplaceContentEditor));
        this.mainLayoutPanel = new TableLayoutPanel();
        this.taskTypePicker = new TaskTypePicker();
        this.replacementsGroupBox = new GroupBox();
        this.replacementsLayoutPanel = new TableLayoutPanel();
        this.replacementsListView = new ListView();
        this.ruleColumnHeader = new ColumnHeader();
        this.sourceColumnHeader = new ColumnHeader();
        this.detailsColumnHeader = new ColumnHeader();
        this.scopeColumnHeader = new ColumnHeader();
        this.buttonsFlowPanel = new FlowLayoutPanel();
        this.addButton = new Button();
        this.editButton = new Button();
        this.removeButton = new Button();
        this.moveUpButton = new Button();
        this.moveDownButton = new Button();
        this.previewButton = new Button();
        this.imagesGroupBox = new GroupBox();
        this.imagesLayoutPanel = new TableLayoutPanel();
        this.replaceImagesCheckBox = new CheckBox();
        this.sizeLabel = new Label();
        this.minWidthLabel = new Label();
        this.minWidthNumeric = new NumericUpDown();
        this.maxWidthLabel = new Label();
        this.maxWidthNumeric = new NumericUpDown();
        this.colorFlowPanel = new FlowLayoutPanel();
        this.colorLabel = new Label();
        this.colorPanel = new Panel();
        this.chooseColorButton = new Button();
        this.minHeightLabel = new Label();
        this.minHeightNumeric = new NumericUpDown();
        this.maxHeightLabel = new Label();
        this.maxHeightNumeric = new NumericUpDown();
        this.storageSettings = new StorageSettingsControl();
        this.dateExtraction = new DateExtractionControl();
        this.executionSettings = new ExecutionSettingsControl();
        this.mainLayoutPanel.SuspendLayout();
        this.replacementsGroupBox.SuspendLayout();
        this.replacementsLayoutPanel.SuspendLayout();
        this.buttonsFlowPanel.SuspendLayout();
        this.imagesGroupBox.SuspendLayout();
        this.imagesLayoutPanel.SuspendLayout();
        ((ISupportInitialize)this.minWidthNumeric).BeginInit();
        ((ISupportInitialize)this.maxWidthNumeric).BeginInit();
        this.colorFlowPanel.SuspendLayout();
        ((ISupportInitialize)this.minHeightNumeric).BeginInit();
        ((ISupportInitialize)this.maxHeightNumeric).BeginInit();
        this.SuspendLayout();
        //
        // mainLayoutPanel
        //
        resources.ApplyResources(this.mainLayoutPanel, "dje_z5YLGRZ5SJYQPH9J7ZW7MF_ejd");
        this.mainLayoutPanel.Controls.Add(this.taskTypePicker, 0, 0);
        this.mainLayoutPanel.Controls.Add(this.replacementsGroupBox, 0, 1);
        this.mainLayoutPanel.Controls.Add(this.imagesGroupBox, 0, 2);
        this.mainLayoutPanel.Controls.Add(this.storageSettings, 0, 3);
        this.mainLayoutPanel.Controls.Add(this.dateExtraction, 0, 4);
        this.mainLayoutPanel.Controls.Add(this.executionSettings, 0, 5);
        this.mainLayoutPanel.Name = "dje_z5YLGRZ5SJYQPH9J7ZW7MF_ejd";
        //
        // taskTypePicker
        //
        resources.ApplyResources(this.taskTypePicker, "dje_zZSWQE2KBBHZ4JC2_ejd");
        this.taskTypePicker.BackColor = System.Drawing.SystemColors.Window;
        this.taskTypePicker.Name = "dje_zZSWQE2KBBHZ4JC2_ejd";
        this.taskTypePicker.SetChangedHandler(null);
        this.taskTypePicker.SetTaskType(default(TaskSettings.Types));
        //
        // replacementsGroupBox
        //
        resources.ApplyResources(this.replacementsGroupBox, "dje_zYGJYP4J4P4B3ACZ_ejd");
        this.replacementsGroupBox.Controls.Add(this.replacementsLayoutPanel);
        this.replacementsGroupBox.ForeColor = System.Drawing.Color.Gray;
        this.replacementsGroupBox.Name = "dje_zYGJYP4J4P4B3ACZ_ejd";
        this.replacementsGroupBox.TabStop = false;
        //
        // replacementsLayoutPanel
        //
        resources.ApplyResources(this.replacementsLayoutPanel, "dje_zYR57U3ZMLM8HFFDD32GEQ_ejd");
        this.replacementsLayoutPanel.Controls.Add(this.replacementsListView, 0, 0);
        this.replacementsLayoutPanel.Controls.Add(this.buttonsFlowPanel, 1, 0);
        this.replacementsLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.replacementsLayoutPanel.Name = "dje_zYR57U3ZMLM8HFFDD32GEQ_ejd";
        //
        // replacementsListView
        //
        this.replacementsListView.Columns.AddRange(new ColumnHeader[] {
            this.ruleColumnHeader,
            this.sourceColumnHeader,
            this.detailsColumnHeader,
            this.scopeColumnHeader});
        resources.ApplyResources(this.replacementsListView, "dje_zZSN39ZX5NK77G9A_ejd");
        this.replacementsListView.FullRowSelect = true;
        this.replacementsListView.GridLines = true;
        this.replacementsListView.Name = "dje_zZSN39ZX5NK77G9A_ejd";
        this.replacementsListView.UseCompatibleStateImageBehavior = false;
        this.replacementsListView.View = View.Details;
        this.replacementsListView.SelectedIndexChanged += new EventHandler(this.ReplacementsListView_SelectedIndexChanged);
        this.replacementsListView.DoubleClick += new EventHandler(this.ReplacementsListView_DoubleClick);
        this.replacementsListView.Resize += new EventHandler(this.ReplacementsListView_Resize);
        //
        // ruleColumnHeader
        //
        resources.ApplyResources(this.ruleColumnHeader, "dje_zNV36ELW4ERDNW9A_ejd");
        //
        // sourceColumnHeader
        //
        resources.ApplyResources(this.sourceColumnHeader, "dje_zJMEZSZGFRUQLP9A_ejd");
        //
        // detailsColumnHeader
        //
        resources.ApplyResources(this.detailsColumnHeader, "dje_zHP4JB4F2HF7YMJQ_ejd");
        //
        // scopeColumnHeader
        //
        resources.ApplyResources(this.scopeColumnHeader, "dje_zKWBMMBFY2P8BAL2_ejd");
        //
        // buttonsFlowPanel
        //
        resources.ApplyResources(this.buttonsFlowPanel, "dje_zUY86UDKK4WQ7X2NLJ3R6E_ejd");
        this.buttonsFlowPanel.Controls.Add(this.addButton);
        this.buttonsFlowPanel.Controls.Add(this.editButton);
        this.buttonsFlowPanel.Controls.Add(this.removeButton);
        this.buttonsFlowPanel.Controls.Add(this.moveUpButton);
        this.buttonsFlowPanel.Controls.Add(this.moveDownButton);
        this.buttonsFlowPanel.Controls.Add(this.previewButton);
        this.buttonsFlowPanel.Name = "dje_zUY86UDKK4WQ7X2NLJ3R6E_ejd";
        //
        // addButton
        //
        resources.ApplyResources(this.addButton, "dje_zMWH359PH_ejd");
        this.addButton.Name = "dje_zMWH359PH_ejd";
        this.addButton.UseVisualStyleBackColor = true;
        this.addButton.Click += new EventHandler(this.AddButton_Click);
        //
        // editButton
        //
        resources.ApplyResources(this.editButton, "dje_zCYNMZMJWLWLWNW2_ejd");
        this.editButton.Name = "dje_zCYNMZMJWLWLWNW2_ejd";
        this.editButton.UseVisualStyleBackColor = true;
        this.editButton.Click += new EventHandler(this.EditButton_Click);
        //
        // removeButton
        //
        resources.ApplyResources(this.removeButton, "dje_z7FGQSKJ2_ejd");
        this.removeButton.Name = "dje_z7FGQSKJ2_ejd";
        this.removeButton.UseVisualStyleBackColor = true;
        this.removeButton.Click += new EventHandler(this.RemoveButton_Click);
        //
        // moveUpButton
        //
        resources.ApplyResources(this.moveUpButton, "dje_z5XJG2VXB5Z3RTU2_ejd");
        this.moveUpButton.Name = "dje_z5XJG2VXB5Z3RTU2_ejd";
        this.moveUpButton.UseVisualStyleBackColor = true;
        this.moveUpButton.Click += new EventHandler(this.MoveUpButton_Click);
        //
        // moveDownButton
        //
        resources.ApplyResources(this.moveDownButton, "dje_zZ73A2L2AWK2U7KZ_ejd");
        this.moveDownButton.Name = "dje_zZ73A2L2AWK2U7KZ_ejd";
        this.moveDownButton.UseVisualStyleBackColor = true;
        this.moveDownButton.Click += new EventHandler(this.MoveDownButton_Click);
        //
        // previewButton
        //
        resources.ApplyResources(this.previewButton, "dje_zT3VX3E2KRK3M8VQ_ejd");
        this.previewButton.Name = "dje_zT3VX3E2KRK3M8VQ_ejd";
        this.previewButton.UseVisualStyleBackColor = true;
        this.previewButton.Click += new EventHandler(this.PreviewButton_Click);
        //
        // imagesGroupBox
        //
        resources.ApplyResources(this.imagesGroupBox, "dje_zFQ9ZJSZHM7DDA9A_ejd");
        this.imagesGroupBox.Controls.Add(this.imagesLayoutPanel);
        this.imagesGroupBox.ForeColor = System.Drawing.Color.Gray;
        this.imagesGroupBox.Name = "dje_zFQ9ZJSZHM7DDA9A_ejd";
        this.imagesGroupBox.TabStop = false;
        //
        // imagesLayoutPanel
        //
        resources.ApplyResources(this.imagesLayoutPanel, "dje_zGU3Q4DL3EVL8FVJZWRJSF_ejd");
        this.imagesLayoutPanel.Controls.Add(this.replaceImagesCheckBox, 0, 0);
        this.imagesLayoutPanel.Controls.Add(this.sizeLabel, 0, 3);
        this.imagesLayoutPanel.Controls.Add(this.minWidthLabel, 1, 3);
        this.imagesLayoutPanel.Controls.Add(this.minWidthNumeric, 2, 3);
        this.imagesLayoutPanel.Controls.Add(this.maxWidthLabel, 3, 3);
        this.imagesLayoutPanel.Controls.Add(this.maxWidthNumeric, 4, 3);
        this.imagesLayoutPanel.Controls.Add(this.colorFlowPanel, 0, 1);
        this.imagesLayoutPanel.Controls.Add(this.minHeightLabel, 1, 4);
        this.imagesLayoutPanel.Controls.Add(this.minHeightNumeric, 2, 4);
        this.imagesLayoutPanel.Controls.Add(this.maxHeightLabel, 3, 4);
        this.imagesLayoutPanel.Controls.Add(this.maxHeightNumeric, 4, 4);
        this.imagesLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.imagesLayoutPanel.Name = "dje_zGU3Q4DL3EVL8FVJZWRJSF_ejd";
        //
        // replaceImagesCheckBox
        //
        resources.ApplyResources(this.replaceImagesCheckBox, "dje_zP4GHKHBLHKU8QX2_ejd");
        this.imagesLayoutPanel.SetColumnSpan(this.replaceImagesCheckBox, 4);
        this.replaceImagesCheckBox.Name = "dje_zP4GHKHBLHKU8QX2_ejd";
        this.replaceImagesCheckBox.UseVisualStyleBackColor = true;
        this.replaceImagesCheckBox.CheckedChanged += new EventHandler(this.ReplaceImagesCheckBox_CheckedChanged);
        //
        // sizeLabel
        //
        resources.ApplyResources(this.sizeLabel, "dje_zDB9D45GE8NUFTFA_ejd");
        this.sizeLabel.Name = "dje_zDB9D45GE8NUFTFA_ejd";
        //
        // minWidthLabel
        //
        resources.ApplyResources(this.minWidthLabel, "dje_zKAV869ZQFJJ5THZ_ejd");
        this.minWidthLabel.Name = "dje_zKAV869ZQFJJ5THZ_ejd";
        //
        // minWidthNumeric
        //
        resources.ApplyResources(this.minWidthNumeric, "dje_zKYQB4TNFK4X8FC2_ejd");
        this.minWidthNumeric.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        this.minWidthNumeric.Name = "dje_zKYQB4TNFK4X8FC2_ejd";
        //
        // maxWidthLabel
        //
        resources.ApplyResources(this.maxWidthLabel, "dje_zQSAYW4ZL3S73CHZ_ejd");
        this.maxWidthLabel.Name = "dje_zQSAYW4ZL3S73CHZ_ejd";
        //
        // maxWidthNumeric
        //
        resources.ApplyResources(this.maxWidthNumeric, "dje_zNHEDEHWD2PENPWQ_ejd");
        this.maxWidthNumeric.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        this.maxWidthNumeric.Name = "dje_zNHEDEHWD2PENPWQ_ejd";
        this.maxWidthNumeric.Value = new decimal(new int[] { 10000, 0, 0, 0 });
        //
        // colorFlowPanel
        //
        resources.ApplyResources(this.colorFlowPanel, "dje_zU4JWW2LZ824BXFA_ejd");
        this.colorFlowPanel.Controls.Add(this.colorLabel);
        this.colorFlowPanel.Controls.Add(this.colorPanel);
        this.colorFlowPanel.Controls.Add(this.chooseColorButton);
        this.colorFlowPanel.Name = "dje_zU4JWW2LZ824BXFA_ejd";
        //
        // colorLabel
        //
        resources.ApplyResources(this.colorLabel, "dje_zCRKXRLZZJ857HEQ_ejd");
        this.colorLabel.Name = "dje_zCRKXRLZZJ857HEQ_ejd";
        //
        // colorPanel
        //
        resources.ApplyResources(this.colorPanel, "dje_zVUMYDGR5UFBB7TQ_ejd");
        this.colorPanel.BackColor = Color.FromArgb(242, 242, 242);
        this.colorPanel.BorderStyle = BorderStyle.FixedSingle;
        this.colorPanel.Name = "dje_zVUMYDGR5UFBB7TQ_ejd";
        //
        // chooseColorButton
        //
        resources.ApplyResources(this.chooseColorButton, "dje_zCXGBDNFPZMQ67WZ_ejd");
        this.chooseColorButton.Name = "dje_zCXGBDNFPZMQ67WZ_ejd";
        this.chooseColorButton.UseVisualStyleBackColor = true;
        this.chooseColorButton.Click += new EventHandler(this.ChooseColorButton_Click);
        //
        // minHeightLabel
        //
        resources.ApplyResources(this.minHeightLabel, "dje_zLZGLC3LQ9ZPTKZ2_ejd");
        this.minHeightLabel.Name = "dje_zLZGLC3LQ9ZPTKZ2_ejd";
        //
        // minHeightNumeric
        //
        resources.ApplyResources(this.minHeightNumeric, "dje_zQAL3GAJR5TPA28A_ejd");
        this.minHeightNumeric.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        this.minHeightNumeric.Name = "dje_zQAL3GAJR5TPA28A_ejd";
        //
        // maxHeightLabel
        //
        resources.ApplyResources(this.maxHeightLabel, "dje_z6MAKF72P33V9KYA_ejd");
        this.maxHeightLabel.Name = "dje_z6MAKF72P33V9KYA_ejd";
        //
        // maxHeightNumeric
        //
        resources.ApplyResources(this.maxHeightNumeric, "dje_zGASU3DFNJZENVH2_ejd");
        this.maxHeightNumeric.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        this.maxHeightNumeric.Name = "dje_zGASU3DFNJZENVH2_ejd";
        this.maxHeightNumeric.Value = new decimal(new int[] { 10000, 0, 0, 0 });
        //
        // storageSettings
        //
        resources.ApplyResources(this.storageSettings, "dje_zS488Z77US7XEZMA_ejd");
        this.storageSettings.BackColor = System.Drawing.SystemColors.Window;
        this.storageSettings.Name = "dje_zS488Z77US7XEZMA_ejd";
        this.storageSettings.SetTaskType(default(TaskSettings.Types));
        //
        // dateExtraction
        //
        resources.ApplyResources(this.dateExtraction, "dje_zJCFJVB9KS5DL67Z_ejd");
        this.dateExtraction.BackColor = System.Drawing.SystemColors.Window;
        this.dateExtraction.Name = "dje_zJCFJVB9KS5DL67Z_ejd";
        this.dateExtraction.SetTaskType(default(TaskSettings.Types));
        //
        // executionSettings
        //
        resources.ApplyResources(this.executionSettings, "dje_zB9M3DYSV9JKLPSN9DFPWW2RS3P4A_ejd");
        this.executionSettings.BackColor = System.Drawing.SystemColors.Window;
        this.executionSettings.Name = "dje_zB9M3DYSV9JKLPSN9DFPWW2RS3P4A_ejd";
        this.executionSettings.SetTaskType(default(TaskSettings.Types));
        //
        // ReplaceContentEditor
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayoutPanel);
        this.DoubleBuffered = true;
        this.Name = "Edit_TaskTypes_ReplaceContent_ejd";
        this.Load += new EventHandler(this.ReplaceContentEditor_Load);
        this.mainLayoutPanel.ResumeLayout(false);
        this.mainLayoutPanel.PerformLayout();
        this.replacementsGroupBox.ResumeLayout(false);
        this.replacementsGroupBox.PerformLayout();
        this.replacementsLayoutPanel.ResumeLayout(false);
        this.replacementsLayoutPanel.PerformLayout();
        this.buttonsFlowPanel.ResumeLayout(false);
        this.imagesGroupBox.ResumeLayout(false);
        this.imagesGroupBox.PerformLayout();
        this.imagesLayoutPanel.ResumeLayout(false);
        this.imagesLayoutPanel.PerformLayout();
        ((ISupportInitialize)this.minWidthNumeric).EndInit();
        ((ISupportInitialize)this.maxWidthNumeric).EndInit();
        this.colorFlowPanel.ResumeLayout(false);
        this.colorFlowPanel.PerformLayout();
        ((ISupportInitialize)this.minHeightNumeric).EndInit();
        ((ISupportInitialize)this.maxHeightNumeric).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private TableLayoutPanel mainLayoutPanel;
    private TaskTypePicker taskTypePicker;
    private GroupBox replacementsGroupBox;
    private TableLayoutPanel replacementsLayoutPanel;
    private ListView replacementsListView;
    private ColumnHeader ruleColumnHeader;
    private ColumnHeader sourceColumnHeader;
    private ColumnHeader detailsColumnHeader;
    private ColumnHeader scopeColumnHeader;
    private FlowLayoutPanel buttonsFlowPanel;
    private Button addButton;
    private Button editButton;
    private Button removeButton;
    private Button moveUpButton;
    private Button moveDownButton;
    private Button previewButton;
    private GroupBox imagesGroupBox;
    private TableLayoutPanel imagesLayoutPanel;
    private CheckBox replaceImagesCheckBox;
    private Label colorLabel;
    private Panel colorPanel;
    private Button chooseColorButton;
    private Label sizeLabel;
    private Label minWidthLabel;
    private NumericUpDown minWidthNumeric;
    private Label maxWidthLabel;
    private NumericUpDown maxWidthNumeric;
    private Label minHeightLabel;
    private NumericUpDown minHeightNumeric;
    private Label maxHeightLabel;
    private NumericUpDown maxHeightNumeric;
    private FlowLayoutPanel colorFlowPanel;
    private StorageSettingsControl storageSettings;
    private DateExtractionControl dateExtraction;
    private ExecutionSettingsControl executionSettings;
}
