using System.Windows.Forms;

public sealed partial class InsertBarcodeControl
{
	
	//Das Formular überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
	[System.Diagnostics.DebuggerNonUserCode()]
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	//Wird vom Windows Form-Designer benötigt.
    private System.ComponentModel.IContainer components;

	
	//HINWEIS: Das folgende Verfahren ist für den Windows Form-Designer erforderlich.
	//Das Bearbeiten ist mit dem Windows Form-Designer möglich.  
	//Das Bearbeiten mit dem Code-Editor ist nicht möglich.
	[System.Diagnostics.DebuggerStepThrough()]
	private void InitializeComponent()
	{
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertBarcodeControl));
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.FeatureFlags = new TaskTypePicker();
        this.groupBoxBarcode = new System.Windows.Forms.GroupBox();
        this.tableLayoutBarcode = new System.Windows.Forms.TableLayoutPanel();
        this.labelBarcodeFormat = new System.Windows.Forms.Label();
        this.comboBoxBarcodeFormat = new System.Windows.Forms.ComboBox();
        this.linkLabelVariables = new System.Windows.Forms.LinkLabel();
        this.labelContent = new System.Windows.Forms.Label();
        this.textBoxContent = new System.Windows.Forms.TextBox();
        this.labelPosition = new System.Windows.Forms.Label();
        this.comboBoxPosition = new System.Windows.Forms.ComboBox();
        this.labelCustomPosition = new System.Windows.Forms.Label();
        this.flowLayoutCustomPosition = new System.Windows.Forms.FlowLayoutPanel();
        this.labelCustomX = new System.Windows.Forms.Label();
        this.numericCustomX = new System.Windows.Forms.NumericUpDown();
        this.labelCustomY = new System.Windows.Forms.Label();
        this.numericCustomY = new System.Windows.Forms.NumericUpDown();
        this.previewButton = new System.Windows.Forms.Button();
        this.groupBoxSize = new System.Windows.Forms.GroupBox();
        this.tableLayoutSize = new System.Windows.Forms.TableLayoutPanel();
        this.labelWidth = new System.Windows.Forms.Label();
        this.numericWidth = new System.Windows.Forms.NumericUpDown();
        this.labelWidthUnit = new System.Windows.Forms.Label();
        this.labelHeight = new System.Windows.Forms.Label();
        this.numericHeight = new System.Windows.Forms.NumericUpDown();
        this.labelHeightUnit = new System.Windows.Forms.Label();
        this.labelMargin = new System.Windows.Forms.Label();
        this.numericMargin = new System.Windows.Forms.NumericUpDown();
        this.labelMarginUnit = new System.Windows.Forms.Label();
        this.groupBoxLabel = new System.Windows.Forms.GroupBox();
        this.tableLayoutLabel = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxShowLabel = new System.Windows.Forms.CheckBox();
        this.labelLabelText = new System.Windows.Forms.Label();
        this.textBoxLabelText = new System.Windows.Forms.TextBox();
        this.labelLabelTextHint = new System.Windows.Forms.Label();
        this.labelLabelPosition = new System.Windows.Forms.Label();
        this.comboBoxLabelPosition = new System.Windows.Forms.ComboBox();
        this.labelFontSize = new System.Windows.Forms.Label();
        this.numericFontSize = new System.Windows.Forms.NumericUpDown();
        this.labelFontSizeUnit = new System.Windows.Forms.Label();
        this.labelSpacing = new System.Windows.Forms.Label();
        this.numericSpacing = new System.Windows.Forms.NumericUpDown();
        this.labelSpacingUnit = new System.Windows.Forms.Label();
        this.groupBoxPageSelector = new System.Windows.Forms.GroupBox();
        this.tableLayoutPageSelector = new System.Windows.Forms.TableLayoutPanel();
        this.labelSelectionType = new System.Windows.Forms.Label();
        this.comboBoxSelectionType = new System.Windows.Forms.ComboBox();
        this.labelPageRange = new System.Windows.Forms.Label();
        this.textBoxPageRange = new System.Windows.Forms.TextBox();
        this.labelPageRangeHint = new System.Windows.Forms.Label();
        this.searchTextBox = new SearchTextBox();
        this.storageSettingsControl = new SubSelectorStorageControl();
        this.dateSettingsControl = new DateExtractionControl();
        this.executionSettingsControl = new ExecutionSettingsControl();
        this.contextMenuVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.mainLayout.SuspendLayout();
        this.groupBoxBarcode.SuspendLayout();
        this.tableLayoutBarcode.SuspendLayout();
        this.flowLayoutCustomPosition.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize) (this.numericCustomX)).BeginInit();
        ((System.ComponentModel.ISupportInitialize) (this.numericCustomY)).BeginInit();
        this.groupBoxSize.SuspendLayout();
        this.tableLayoutSize.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize) (this.numericWidth)).BeginInit();
        ((System.ComponentModel.ISupportInitialize) (this.numericHeight)).BeginInit();
        ((System.ComponentModel.ISupportInitialize) (this.numericMargin)).BeginInit();
        this.groupBoxLabel.SuspendLayout();
        this.tableLayoutLabel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize) (this.numericFontSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize) (this.numericSpacing)).BeginInit();
        this.groupBoxPageSelector.SuspendLayout();
        this.tableLayoutPageSelector.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, Translator.Get(25356024));
        this.mainLayout.Controls.Add(this.FeatureFlags, 0, 0);
        this.mainLayout.Controls.Add(this.groupBoxBarcode, 0, 1);
        this.mainLayout.Controls.Add(this.groupBoxSize, 0, 2);
        this.mainLayout.Controls.Add(this.groupBoxLabel, 0, 3);
        this.mainLayout.Controls.Add(this.groupBoxPageSelector, 0, 4);
        this.mainLayout.Controls.Add(this.storageSettingsControl, 0, 5);
        this.mainLayout.Controls.Add(this.dateSettingsControl, 0, 6);
        this.mainLayout.Controls.Add(this.executionSettingsControl, 0, 7);
        this.mainLayout.Name = Translator.Get(25356024);
        // 
        // FeatureFlags
        // 
        resources.ApplyResources(this.FeatureFlags, Translator.Get(25427278));
        this.FeatureFlags.BackColor = System.Drawing.SystemColors.Window;
        this.FeatureFlags.Name = Translator.Get(25427278);
        this.FeatureFlags.SetChangedHandler(null);
        this.FeatureFlags.SetTaskType(PDFShared.Classes.TaskSettings.Types.None);
        // 
        // groupBoxBarcode
        // 
        resources.ApplyResources(this.groupBoxBarcode, Translator.Get(25423485));
        this.groupBoxBarcode.Controls.Add(this.tableLayoutBarcode);
        this.groupBoxBarcode.ForeColor = System.Drawing.Color.Gray;
        this.groupBoxBarcode.Name = Translator.Get(25423485);
        this.groupBoxBarcode.TabStop = false;
        // 
        // tableLayoutBarcode
        // 
        resources.ApplyResources(this.tableLayoutBarcode, Translator.Get(25423461));
        this.tableLayoutBarcode.Controls.Add(this.labelBarcodeFormat, 0, 0);
        this.tableLayoutBarcode.Controls.Add(this.comboBoxBarcodeFormat, 1, 0);
        this.tableLayoutBarcode.Controls.Add(this.linkLabelVariables, 1, 1);
        this.tableLayoutBarcode.Controls.Add(this.labelContent, 0, 2);
        this.tableLayoutBarcode.Controls.Add(this.textBoxContent, 1, 2);
        this.tableLayoutBarcode.Controls.Add(this.labelPosition, 0, 3);
        this.tableLayoutBarcode.Controls.Add(this.comboBoxPosition, 1, 3);
        this.tableLayoutBarcode.Controls.Add(this.labelCustomPosition, 0, 4);
        this.tableLayoutBarcode.Controls.Add(this.flowLayoutCustomPosition, 1, 4);
        this.tableLayoutBarcode.Controls.Add(this.previewButton, 2, 0);
        this.tableLayoutBarcode.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutBarcode.Name = Translator.Get(25423461);
        // 
        // labelBarcodeFormat
        // 
        resources.ApplyResources(this.labelBarcodeFormat, Translator.Get(25403478));
        this.labelBarcodeFormat.Name = Translator.Get(25403478);
        // 
        // comboBoxBarcodeFormat
        // 
        this.comboBoxBarcodeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxBarcodeFormat.FormattingEnabled = true;
        resources.ApplyResources(this.comboBoxBarcodeFormat, Translator.Get(25423435));
        this.comboBoxBarcodeFormat.Name = Translator.Get(25423435);
        this.comboBoxBarcodeFormat.SelectedIndexChanged += new System.EventHandler(this.Settings_CheckedChanged);
        // 
        // linkLabelVariables
        // 
        resources.ApplyResources(this.linkLabelVariables, Translator.Get(25423797));
        this.linkLabelVariables.Name = Translator.Get(25423797);
        this.linkLabelVariables.TabStop = true;
        this.linkLabelVariables.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelVariables_LinkClicked);
        // 
        // labelContent
        // 
        resources.ApplyResources(this.labelContent, Translator.Get(25423768));
        this.labelContent.Name = Translator.Get(25423768);
        // 
        // textBoxContent
        // 
        resources.ApplyResources(this.textBoxContent, Translator.Get(25423751));
        this.textBoxContent.Name = Translator.Get(25423751);
        // 
        // labelPosition
        // 
        resources.ApplyResources(this.labelPosition, Translator.Get(25423862));
        this.labelPosition.Name = Translator.Get(25423862);
        // 
        // comboBoxPosition
        // 
        this.comboBoxPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxPosition.FormattingEnabled = true;
        resources.ApplyResources(this.comboBoxPosition, Translator.Get(25423844));
        this.comboBoxPosition.Name = Translator.Get(25423844);
        this.comboBoxPosition.SelectedIndexChanged += new System.EventHandler(this.Settings_CheckedChanged);
        // 
        // labelCustomPosition
        // 
        resources.ApplyResources(this.labelCustomPosition, Translator.Get(25427787));
        this.labelCustomPosition.Name = Translator.Get(25427787);
        // 
        // flowLayoutCustomPosition
        // 
        resources.ApplyResources(this.flowLayoutCustomPosition, Translator.Get(25424051));
        this.tableLayoutBarcode.SetColumnSpan(this.flowLayoutCustomPosition, 2);
        this.flowLayoutCustomPosition.Controls.Add(this.labelCustomX);
        this.flowLayoutCustomPosition.Controls.Add(this.numericCustomX);
        this.flowLayoutCustomPosition.Controls.Add(this.labelCustomY);
        this.flowLayoutCustomPosition.Controls.Add(this.numericCustomY);
        this.flowLayoutCustomPosition.Name = Translator.Get(25424051);
        // 
        // labelCustomX
        // 
        resources.ApplyResources(this.labelCustomX, Translator.Get(25424027));
        this.labelCustomX.Name = Translator.Get(25424027);
        // 
        // numericCustomX
        // 
        this.numericCustomX.DecimalPlaces = 1;
        resources.ApplyResources(this.numericCustomX, Translator.Get(25424010));
        this.numericCustomX.Name = Translator.Get(25424010);
        this.numericCustomX.Value = new decimal(new int[] {50, 0, 0, 0});
        // 
        // labelCustomY
        // 
        resources.ApplyResources(this.labelCustomY, Translator.Get(25424121));
        this.labelCustomY.Name = Translator.Get(25424121);
        // 
        // numericCustomY
        // 
        this.numericCustomY.DecimalPlaces = 1;
        resources.ApplyResources(this.numericCustomY, Translator.Get(25424104));
        this.numericCustomY.Name = Translator.Get(25424104);
        this.numericCustomY.Value = new decimal(new int[] {50, 0, 0, 0});
        // 
        // previewButton
        // 
        resources.ApplyResources(this.previewButton, Translator.Get(25427506));
        this.previewButton.Name = Translator.Get(25427506);
        this.tableLayoutBarcode.SetRowSpan(this.previewButton, 3);
        this.previewButton.UseVisualStyleBackColor = true;
        this.previewButton.Click += new System.EventHandler(this.btTest_Click);
        // 
        // groupBoxSize
        // 
        resources.ApplyResources(this.groupBoxSize, Translator.Get(25423827));
        this.groupBoxSize.Controls.Add(this.tableLayoutSize);
        this.groupBoxSize.ForeColor = System.Drawing.Color.Gray;
        this.groupBoxSize.Name = Translator.Get(25423827);
        this.groupBoxSize.TabStop = false;
        // 
        // tableLayoutSize
        // 
        resources.ApplyResources(this.tableLayoutSize, Translator.Get(25423814));
        this.tableLayoutSize.Controls.Add(this.labelWidth, 0, 0);
        this.tableLayoutSize.Controls.Add(this.numericWidth, 1, 0);
        this.tableLayoutSize.Controls.Add(this.labelWidthUnit, 2, 0);
        this.tableLayoutSize.Controls.Add(this.labelHeight, 0, 1);
        this.tableLayoutSize.Controls.Add(this.numericHeight, 1, 1);
        this.tableLayoutSize.Controls.Add(this.labelHeightUnit, 2, 1);
        this.tableLayoutSize.Controls.Add(this.labelMargin, 3, 0);
        this.tableLayoutSize.Controls.Add(this.numericMargin, 4, 0);
        this.tableLayoutSize.Controls.Add(this.labelMarginUnit, 5, 0);
        this.tableLayoutSize.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutSize.Name = Translator.Get(25423814);
        // 
        // labelWidth
        // 
        resources.ApplyResources(this.labelWidth, Translator.Get(25423671));
        this.labelWidth.Name = Translator.Get(25423671);
        // 
        // numericWidth
        // 
        resources.ApplyResources(this.numericWidth, Translator.Get(25423656));
        this.numericWidth.Maximum = new decimal(new int[] {1000, 0, 0, 0});
        this.numericWidth.Minimum = new decimal(new int[] {20, 0, 0, 0});
        this.numericWidth.Name = Translator.Get(25423656);
        this.numericWidth.Value = new decimal(new int[] {100, 0, 0, 0});
        // 
        // labelWidthUnit
        // 
        resources.ApplyResources(this.labelWidthUnit, Translator.Get(25423641));
        this.labelWidthUnit.Name = Translator.Get(25423641);
        // 
        // labelHeight
        // 
        resources.ApplyResources(this.labelHeight, Translator.Get(25423622));
        this.labelHeight.Name = Translator.Get(25423622);
        // 
        // numericHeight
        // 
        resources.ApplyResources(this.numericHeight, Translator.Get(25423734));
        this.numericHeight.Maximum = new decimal(new int[] {500, 0, 0, 0});
        this.numericHeight.Minimum = new decimal(new int[] {20, 0, 0, 0});
        this.numericHeight.Name = Translator.Get(25423734);
        this.numericHeight.Value = new decimal(new int[] {50, 0, 0, 0});
        // 
        // labelHeightUnit
        // 
        resources.ApplyResources(this.labelHeightUnit, Translator.Get(25423718));
        this.labelHeightUnit.Name = Translator.Get(25423718);
        // 
        // labelMargin
        // 
        resources.ApplyResources(this.labelMargin, Translator.Get(25423698));
        this.labelMargin.Name = Translator.Get(25423698);
        // 
        // numericMargin
        // 
        resources.ApplyResources(this.numericMargin, Translator.Get(25423682));
        this.numericMargin.Maximum = new decimal(new int[] {200, 0, 0, 0});
        this.numericMargin.Name = Translator.Get(25423682);
        this.numericMargin.Value = new decimal(new int[] {20, 0, 0, 0});
        // 
        // labelMarginUnit
        // 
        resources.ApplyResources(this.labelMarginUnit, Translator.Get(25419954));
        this.labelMarginUnit.Name = Translator.Get(25419954);
        // 
        // groupBoxLabel
        // 
        resources.ApplyResources(this.groupBoxLabel, Translator.Get(25419934));
        this.groupBoxLabel.Controls.Add(this.tableLayoutLabel);
        this.groupBoxLabel.ForeColor = System.Drawing.Color.Gray;
        this.groupBoxLabel.Name = Translator.Get(25419934);
        this.groupBoxLabel.TabStop = false;
        // 
        // tableLayoutLabel
        // 
        resources.ApplyResources(this.tableLayoutLabel, Translator.Get(25419920));
        this.tableLayoutLabel.Controls.Add(this.checkBoxShowLabel, 0, 0);
        this.tableLayoutLabel.Controls.Add(this.labelLabelText, 0, 1);
        this.tableLayoutLabel.Controls.Add(this.textBoxLabelText, 1, 1);
        this.tableLayoutLabel.Controls.Add(this.labelLabelTextHint, 2, 1);
        this.tableLayoutLabel.Controls.Add(this.labelLabelPosition, 0, 2);
        this.tableLayoutLabel.Controls.Add(this.comboBoxLabelPosition, 1, 2);
        this.tableLayoutLabel.Controls.Add(this.labelFontSize, 0, 3);
        this.tableLayoutLabel.Controls.Add(this.numericFontSize, 1, 3);
        this.tableLayoutLabel.Controls.Add(this.labelFontSizeUnit, 2, 3);
        this.tableLayoutLabel.Controls.Add(this.labelSpacing, 0, 4);
        this.tableLayoutLabel.Controls.Add(this.numericSpacing, 1, 4);
        this.tableLayoutLabel.Controls.Add(this.labelSpacingUnit, 2, 4);
        this.tableLayoutLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutLabel.Name = Translator.Get(25419920);
        // 
        // checkBoxShowLabel
        // 
        resources.ApplyResources(this.checkBoxShowLabel, Translator.Get(25419904));
        this.tableLayoutLabel.SetColumnSpan(this.checkBoxShowLabel, 3);
        this.checkBoxShowLabel.Name = Translator.Get(25419904);
        this.checkBoxShowLabel.CheckedChanged += new System.EventHandler(this.Settings_CheckedChanged);
        // 
        // labelLabelText
        // 
        resources.ApplyResources(this.labelLabelText, Translator.Get(25420013));
        this.labelLabelText.Name = Translator.Get(25420013);
        // 
        // textBoxLabelText
        // 
        resources.ApplyResources(this.textBoxLabelText, Translator.Get(25419994));
        this.textBoxLabelText.Name = Translator.Get(25419994);
        // 
        // labelLabelTextHint
        // 
        resources.ApplyResources(this.labelLabelTextHint, Translator.Get(25419975));
        this.labelLabelTextHint.ForeColor = System.Drawing.Color.Gray;
        this.labelLabelTextHint.Name = Translator.Get(25419975);
        // 
        // labelLabelPosition
        // 
        resources.ApplyResources(this.labelLabelPosition, Translator.Get(25419824));
        this.labelLabelPosition.Name = Translator.Get(25419824);
        // 
        // comboBoxLabelPosition
        // 
        this.comboBoxLabelPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxLabelPosition.FormattingEnabled = true;
        resources.ApplyResources(this.comboBoxLabelPosition, Translator.Get(25419801));
        this.comboBoxLabelPosition.Name = Translator.Get(25419801);
        // 
        // labelFontSize
        // 
        resources.ApplyResources(this.labelFontSize, Translator.Get(25419779));
        this.labelFontSize.Name = Translator.Get(25419779);
        // 
        // numericFontSize
        // 
        resources.ApplyResources(this.numericFontSize, Translator.Get(25419884));
        this.numericFontSize.DecimalPlaces = 1;
        this.numericFontSize.Maximum = new decimal(new int[] {72, 0, 0, 0});
        this.numericFontSize.Minimum = new decimal(new int[] {4, 0, 0, 0});
        this.numericFontSize.Name = Translator.Get(25419884);
        this.numericFontSize.Value = new decimal(new int[] {8, 0, 0, 0});
        // 
        // labelFontSizeUnit
        // 
        resources.ApplyResources(this.labelFontSizeUnit, Translator.Get(25419861));
        this.labelFontSizeUnit.Name = Translator.Get(25419861);
        // 
        // labelSpacing
        // 
        resources.ApplyResources(this.labelSpacing, Translator.Get(25420218));
        this.labelSpacing.Name = Translator.Get(25420218);
        // 
        // numericSpacing
        // 
        resources.ApplyResources(this.numericSpacing, Translator.Get(25420196));
        this.numericSpacing.Maximum = new decimal(new int[] {50, 0, 0, 0});
        this.numericSpacing.Name = Translator.Get(25420196);
        this.numericSpacing.Value = new decimal(new int[] {4, 0, 0, 0});
        // 
        // labelSpacingUnit
        // 
        resources.ApplyResources(this.labelSpacingUnit, Translator.Get(25420174));
        this.labelSpacingUnit.Name = Translator.Get(25420174);
        // 
        // groupBoxPageSelector
        // 
        resources.ApplyResources(this.groupBoxPageSelector, Translator.Get(25427489));
        this.groupBoxPageSelector.Controls.Add(this.tableLayoutPageSelector);
        this.groupBoxPageSelector.ForeColor = System.Drawing.Color.Gray;
        this.groupBoxPageSelector.Name = Translator.Get(25427489);
        this.groupBoxPageSelector.TabStop = false;
        // 
        // tableLayoutPageSelector
        // 
        resources.ApplyResources(this.tableLayoutPageSelector, Translator.Get(25427467));
        this.tableLayoutPageSelector.Controls.Add(this.labelSelectionType, 0, 0);
        this.tableLayoutPageSelector.Controls.Add(this.comboBoxSelectionType, 1, 0);
        this.tableLayoutPageSelector.Controls.Add(this.labelPageRange, 0, 1);
        this.tableLayoutPageSelector.Controls.Add(this.textBoxPageRange, 1, 1);
        this.tableLayoutPageSelector.Controls.Add(this.labelPageRangeHint, 2, 1);
        this.tableLayoutPageSelector.Controls.Add(this.searchTextBox, 0, 2);
        this.tableLayoutPageSelector.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutPageSelector.Name = Translator.Get(25427467);
        // 
        // labelSelectionType
        // 
        resources.ApplyResources(this.labelSelectionType, Translator.Get(25427571));
        this.labelSelectionType.Name = Translator.Get(25427571);
        // 
        // comboBoxSelectionType
        // 
        this.comboBoxSelectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxSelectionType.FormattingEnabled = true;
        resources.ApplyResources(this.comboBoxSelectionType, Translator.Get(25427548));
        this.comboBoxSelectionType.Name = Translator.Get(25427548);
        this.comboBoxSelectionType.SelectedIndexChanged += new System.EventHandler(this.Settings_CheckedChanged);
        // 
        // labelPageRange
        // 
        resources.ApplyResources(this.labelPageRange, Translator.Get(25427526));
        this.labelPageRange.Name = Translator.Get(25427526);
        // 
        // textBoxPageRange
        // 
        resources.ApplyResources(this.textBoxPageRange, Translator.Get(25427891));
        this.textBoxPageRange.Name = Translator.Get(25427891);
        // 
        // labelPageRangeHint
        // 
        this.labelPageRangeHint.ForeColor = System.Drawing.Color.Gray;
        resources.ApplyResources(this.labelPageRangeHint, Translator.Get(25427872));
        this.labelPageRangeHint.Name = Translator.Get(25427872);
        // 
        // searchTextBox
        //
        this.tableLayoutPageSelector.SetColumnSpan(this.searchTextBox, 3);
        resources.ApplyResources(this.searchTextBox, Translator.Get(25427849));
        this.searchTextBox.Name = Translator.Get(25427849);
        // 
        // storageSettingsControl
        // 
        resources.ApplyResources(this.storageSettingsControl, Translator.Get(25424882));
        this.storageSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.storageSettingsControl.Name = Translator.Get(25424882);
        this.storageSettingsControl.SetTaskType(PDFShared.Classes.TaskSettings.Types.None);
        // 
        // dateSettingsControl
        // 
        resources.ApplyResources(this.dateSettingsControl, Translator.Get(25424860));
        this.dateSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.dateSettingsControl.Name = Translator.Get(25424860);
        this.dateSettingsControl.SetTaskType(PDFShared.Classes.TaskSettings.Types.None);
        // 
        // executionSettingsControl
        // 
        resources.ApplyResources(this.executionSettingsControl, Translator.Get(25424847));
        this.executionSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.executionSettingsControl.Name = Translator.Get(25424847);
        this.executionSettingsControl.SetTaskType(PDFShared.Classes.TaskSettings.Types.None);
        // 
        // contextMenuVariables
        // 
        this.contextMenuVariables.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.contextMenuVariables.Name = Translator.Get(25420276);
        resources.ApplyResources(this.contextMenuVariables, Translator.Get(25420276));
        // 
        // InsertBarcodeControl
        // 
        resources.ApplyResources(this, Translator.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.DoubleBuffered = true;
        this.Name = Translator.Get(25420247);
        this.Load += new System.EventHandler(this.InsertBarcodeControl_Load);
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.groupBoxBarcode.ResumeLayout(false);
        this.groupBoxBarcode.PerformLayout();
        this.tableLayoutBarcode.ResumeLayout(false);
        this.tableLayoutBarcode.PerformLayout();
        this.flowLayoutCustomPosition.ResumeLayout(false);
        this.flowLayoutCustomPosition.PerformLayout();
        ((System.ComponentModel.ISupportInitialize) (this.numericCustomX)).EndInit();
        ((System.ComponentModel.ISupportInitialize) (this.numericCustomY)).EndInit();
        this.groupBoxSize.ResumeLayout(false);
        this.groupBoxSize.PerformLayout();
        this.tableLayoutSize.ResumeLayout(false);
        this.tableLayoutSize.PerformLayout();
        ((System.ComponentModel.ISupportInitialize) (this.numericWidth)).EndInit();
        ((System.ComponentModel.ISupportInitialize) (this.numericHeight)).EndInit();
        ((System.ComponentModel.ISupportInitialize) (this.numericMargin)).EndInit();
        this.groupBoxLabel.ResumeLayout(false);
        this.groupBoxLabel.PerformLayout();
        this.tableLayoutLabel.ResumeLayout(false);
        this.tableLayoutLabel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize) (this.numericFontSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize) (this.numericSpacing)).EndInit();
        this.groupBoxPageSelector.ResumeLayout(false);
        this.groupBoxPageSelector.PerformLayout();
        this.tableLayoutPageSelector.ResumeLayout(false);
        this.tableLayoutPageSelector.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
	}
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private TaskTypePicker FeatureFlags;
    private System.Windows.Forms.GroupBox groupBoxBarcode;
    private System.Windows.Forms.TableLayoutPanel tableLayoutBarcode;
    private System.Windows.Forms.Label labelBarcodeFormat;
    private System.Windows.Forms.ComboBox comboBoxBarcodeFormat;
    private System.Windows.Forms.Label labelContent;
    private System.Windows.Forms.LinkLabel linkLabelVariables;
    private System.Windows.Forms.ContextMenuStrip contextMenuVariables;
    private System.Windows.Forms.TextBox textBoxContent;
    private System.Windows.Forms.Label labelPosition;
    private System.Windows.Forms.ComboBox comboBoxPosition;
    private System.Windows.Forms.Label labelCustomPosition;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutCustomPosition;
    private System.Windows.Forms.Label labelCustomX;
    private System.Windows.Forms.NumericUpDown numericCustomX;
    private System.Windows.Forms.Label labelCustomY;
    private System.Windows.Forms.NumericUpDown numericCustomY;
    private System.Windows.Forms.GroupBox groupBoxSize;
    private System.Windows.Forms.TableLayoutPanel tableLayoutSize;
    private System.Windows.Forms.Label labelWidth;
    private System.Windows.Forms.NumericUpDown numericWidth;
    private System.Windows.Forms.Label labelWidthUnit;
    private System.Windows.Forms.Label labelHeight;
    private System.Windows.Forms.NumericUpDown numericHeight;
    private System.Windows.Forms.Label labelHeightUnit;
    private System.Windows.Forms.Label labelMargin;
    private System.Windows.Forms.NumericUpDown numericMargin;
    private System.Windows.Forms.Label labelMarginUnit;
    private System.Windows.Forms.GroupBox groupBoxPageSelector;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPageSelector;
    private System.Windows.Forms.Label labelSelectionType;
    private System.Windows.Forms.ComboBox comboBoxSelectionType;
    private System.Windows.Forms.Label labelPageRange;
    private System.Windows.Forms.TextBox textBoxPageRange;
    private System.Windows.Forms.Label labelPageRangeHint;
    private SearchTextBox searchTextBox;
    private System.Windows.Forms.GroupBox groupBoxLabel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutLabel;
    private System.Windows.Forms.CheckBox checkBoxShowLabel;
    private System.Windows.Forms.Label labelLabelText;
    private System.Windows.Forms.TextBox textBoxLabelText;
    private System.Windows.Forms.Label labelLabelTextHint;
    private System.Windows.Forms.Label labelLabelPosition;
    private System.Windows.Forms.ComboBox comboBoxLabelPosition;
    private System.Windows.Forms.Label labelFontSize;
    private System.Windows.Forms.NumericUpDown numericFontSize;
    private System.Windows.Forms.Label labelFontSizeUnit;
    private System.Windows.Forms.Label labelSpacing;
    private System.Windows.Forms.NumericUpDown numericSpacing;
    private System.Windows.Forms.Label labelSpacingUnit;
    private SubSelectorStorageControl storageSettingsControl;
    private DateExtractionControl dateSettingsControl;
    private ExecutionSettingsControl executionSettingsControl;
    private System.Windows.Forms.Button previewButton;
}
