using System.ComponentModel;

partial class SplittingSettingsControl
{
    private IContainer components = null;

    private System.Windows.Forms.GroupBox groupBoxSplittingSource;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.Label lblSplittingType;
    private System.Windows.Forms.ComboBox cmboSplittingTypes;
    private System.Windows.Forms.TableLayoutPanel panelPerXPages;
    private System.Windows.Forms.NumericUpDown NumPages;
    private System.Windows.Forms.Label lblPagesUnit;
    private System.Windows.Forms.TableLayoutPanel panelByFilesize;
    private System.Windows.Forms.NumericUpDown NumFileSize;
    private System.Windows.Forms.Label lblFilesizeUnit;
    private System.Windows.Forms.TableLayoutPanel panelByText;
    private System.Windows.Forms.TableLayoutPanel panelImageDetection;
    private System.Windows.Forms.Label lblNumPages;
    private System.Windows.Forms.Label lblFilesize;
    private System.Windows.Forms.GroupBox groupBoxExclusions;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.NumericUpDown NumMinCharacters;
    private System.Windows.Forms.Label lblMinCharacters;
    private System.Windows.Forms.CheckBox chkExcludePagesWithLessThanXCharacters;
    private ContainsFilterEditor expFromPagesContaining;
    private ContainsFilterEditor expToPagesContaining;
    private ContainsFilterEditor expExcludedPages;
    private System.Windows.Forms.TableLayoutPanel panelBarcodeOptions;
    private System.Windows.Forms.Label lblFormat;
    private System.Windows.Forms.ComboBox cmboTrigger;
    private System.Windows.Forms.ComboBox cmboFormats;
    private System.Windows.Forms.CheckBox chkExcludeSeparationPages;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1AuswahlOptions;
    private System.Windows.Forms.Label lblPreprocessing;
    private System.Windows.Forms.ComboBox cmboPreprocessing;
    private System.Windows.Forms.CheckBox chkSkipPagesUntilFirstValidBarcode;
    private ContainsFilterEditor expTriggerText;
    private System.Windows.Forms.TableLayoutPanel panelPlaceholderOptions;
    private System.Windows.Forms.ComboBox cmboRules;
    private System.Windows.Forms.Label lblPlaceholder;
    private System.Windows.Forms.CheckBox chkSkipPlaceholderPagesUntilFirstValidData;
    private System.Windows.Forms.TableLayoutPanel panelSeparatorSettings;
    private ContainsFilterEditor expSeparationsPages;
    private System.Windows.Forms.CheckBox chkSkipPagesAfterLastValidBarcode;
    private System.Windows.Forms.LinkLabel chkBeforeAfterConversion;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripConditions;
    private System.Windows.Forms.ToolStripMenuItem excludeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem excludeAndProtectToolStripMenuItem;
    private System.Windows.Forms.ComboBox cmboBarcodeDocumentCreation;
    private System.Windows.Forms.Label lblBarcodeDocumentCreation;
    private System.Windows.Forms.Label lblTrigger;
    private System.Windows.Forms.LinkLabel cmboSelectSource;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripsSource;
    private System.Windows.Forms.ToolStripMenuItem newFilesToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem placeholderAndTextToolStripMenuItem;
    private System.Windows.Forms.Label lblGeneral;
    private System.Windows.Forms.CheckBox chkTextFromDocumentDoesNotContainKeywords;
    private System.Windows.Forms.CheckBox chkPageCountUnchangedKeyWord;
    private System.Windows.Forms.CheckBox chkThrowExceptionPlaceholderPageCounts;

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
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplittingSettingsControl));
        groupBoxSplittingSource = new System.Windows.Forms.GroupBox();
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        cmboSelectSource = new System.Windows.Forms.LinkLabel();
        groupBoxExclusions = new System.Windows.Forms.GroupBox();
        chkBeforeAfterConversion = new System.Windows.Forms.LinkLabel();
        expExcludedPages = new ContainsFilterEditor();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        NumMinCharacters = new System.Windows.Forms.NumericUpDown();
        lblMinCharacters = new System.Windows.Forms.Label();
        chkExcludePagesWithLessThanXCharacters = new System.Windows.Forms.CheckBox();
        panelByText = new System.Windows.Forms.TableLayoutPanel();
        expToPagesContaining = new ContainsFilterEditor();
        expFromPagesContaining = new ContainsFilterEditor();
        chkTextFromDocumentDoesNotContainKeywords = new System.Windows.Forms.CheckBox();
        chkPageCountUnchangedKeyWord = new System.Windows.Forms.CheckBox();
        panelImageDetection = new System.Windows.Forms.TableLayoutPanel();
        lblSplittingType = new System.Windows.Forms.Label();
        cmboSplittingTypes = new System.Windows.Forms.ComboBox();
        panelPerXPages = new System.Windows.Forms.TableLayoutPanel();
        lblNumPages = new System.Windows.Forms.Label();
        NumPages = new System.Windows.Forms.NumericUpDown();
        lblPagesUnit = new System.Windows.Forms.Label();
        panelByFilesize = new System.Windows.Forms.TableLayoutPanel();
        lblFilesize = new System.Windows.Forms.Label();
        NumFileSize = new System.Windows.Forms.NumericUpDown();
        lblFilesizeUnit = new System.Windows.Forms.Label();
        panelBarcodeOptions = new System.Windows.Forms.TableLayoutPanel();
        expTriggerText = new ContainsFilterEditor();
        chkSkipPagesUntilFirstValidBarcode = new System.Windows.Forms.CheckBox();
        chkExcludeSeparationPages = new System.Windows.Forms.CheckBox();
        tableLayoutPanel1AuswahlOptions = new System.Windows.Forms.TableLayoutPanel();
        cmboPreprocessing = new System.Windows.Forms.ComboBox();
        lblPreprocessing = new System.Windows.Forms.Label();
        cmboTrigger = new System.Windows.Forms.ComboBox();
        lblFormat = new System.Windows.Forms.Label();
        cmboFormats = new System.Windows.Forms.ComboBox();
        cmboBarcodeDocumentCreation = new System.Windows.Forms.ComboBox();
        lblBarcodeDocumentCreation = new System.Windows.Forms.Label();
        lblTrigger = new System.Windows.Forms.Label();
        chkSkipPagesAfterLastValidBarcode = new System.Windows.Forms.CheckBox();
        panelPlaceholderOptions = new System.Windows.Forms.TableLayoutPanel();
        chkSkipPlaceholderPagesUntilFirstValidData = new System.Windows.Forms.CheckBox();
        cmboRules = new System.Windows.Forms.ComboBox();
        lblPlaceholder = new System.Windows.Forms.Label();
        chkThrowExceptionPlaceholderPageCounts = new System.Windows.Forms.CheckBox();
        panelSeparatorSettings = new System.Windows.Forms.TableLayoutPanel();
        expSeparationsPages = new ContainsFilterEditor();
        lblGeneral = new System.Windows.Forms.Label();
        contextMenuStripConditions = new System.Windows.Forms.ContextMenuStrip(components);
        excludeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        excludeAndProtectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        contextMenuStripsSource = new System.Windows.Forms.ContextMenuStrip(components);
        newFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        placeholderAndTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

        groupBoxSplittingSource.SuspendLayout();
        mainLayout.SuspendLayout();
        groupBoxExclusions.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(NumMinCharacters)).BeginInit();
        panelByText.SuspendLayout();
        panelPerXPages.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(NumPages)).BeginInit();
        panelByFilesize.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(NumFileSize)).BeginInit();
        panelBarcodeOptions.SuspendLayout();
        tableLayoutPanel1AuswahlOptions.SuspendLayout();
        panelPlaceholderOptions.SuspendLayout();
        panelSeparatorSettings.SuspendLayout();
        contextMenuStripConditions.SuspendLayout();
        contextMenuStripsSource.SuspendLayout();
        SuspendLayout();

        // 
        // groupBoxSplittingSource
        // 
        resources.ApplyResources(groupBoxSplittingSource, "groupBoxSplittingSource");
        groupBoxSplittingSource.Controls.Add(mainLayout);
        groupBoxSplittingSource.ForeColor = System.Drawing.Color.Gray;
        groupBoxSplittingSource.Name = "groupBoxSplittingSource";
        groupBoxSplittingSource.TabStop = false;
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "tableLayoutPanelSplit");
        mainLayout.Controls.Add(cmboSelectSource, 0, 10);
        mainLayout.Controls.Add(groupBoxExclusions, 0, 9);
        mainLayout.Controls.Add(panelByText, 0, 7);
        mainLayout.Controls.Add(panelImageDetection, 0, 5);
        mainLayout.Controls.Add(lblSplittingType, 0, 0);
        mainLayout.Controls.Add(cmboSplittingTypes, 0, 1);
        mainLayout.Controls.Add(panelPerXPages, 0, 3);
        mainLayout.Controls.Add(panelByFilesize, 0, 4);
        mainLayout.Controls.Add(panelBarcodeOptions, 0, 8);
        mainLayout.Controls.Add(panelPlaceholderOptions, 0, 2);
        mainLayout.Controls.Add(panelSeparatorSettings, 0, 6);
        mainLayout.Controls.Add(lblGeneral, 0, 11);
        mainLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        mainLayout.Name = "tableLayoutPanelSplit";
        // 
        // cmboSelectSource
        // 
        resources.ApplyResources(cmboSelectSource, "cmboSelectSource");
        cmboSelectSource.LinkColor = System.Drawing.SystemColors.ControlText;
        cmboSelectSource.Name = "cmboSelectSource";
        cmboSelectSource.TabStop = true;
        cmboSelectSource.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
        cmboSelectSource.LinkClicked += CmboSelectSource_LinkClicked;
        // 
        // groupBoxExclusions
        // 
        resources.ApplyResources(groupBoxExclusions, "groupBoxExclusions");
        groupBoxExclusions.Controls.Add(chkBeforeAfterConversion);
        groupBoxExclusions.Controls.Add(expExcludedPages);
        groupBoxExclusions.Controls.Add(tableLayoutPanel1);
        groupBoxExclusions.Name = "groupBoxExclusions";
        groupBoxExclusions.TabStop = false;
        // 
        // chkBeforeAfterConversion
        // 
        resources.ApplyResources(chkBeforeAfterConversion, "chkBeforeAfterConversion");
        chkBeforeAfterConversion.LinkColor = System.Drawing.SystemColors.ControlText;
        chkBeforeAfterConversion.Name = "chkBeforeAfterConversion";
        chkBeforeAfterConversion.TabStop = true;
        chkBeforeAfterConversion.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
        chkBeforeAfterConversion.LinkClicked += chkBeforeAfterConversion_LinkClicked;
        // 
        // expExcludedPages
        // 
        resources.ApplyResources(expExcludedPages, "expExcludedPages");
        expExcludedPages.ContainsTemplate = "";
        expExcludedPages.DoesNotContainTemplate = "";
        expExcludedPages.Name = "expExcludedPages";
        expExcludedPages.Tag = null;
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(NumMinCharacters, 1, 0);
        tableLayoutPanel1.Controls.Add(lblMinCharacters, 2, 0);
        tableLayoutPanel1.Controls.Add(chkExcludePagesWithLessThanXCharacters, 0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // NumMinCharacters
        // 
        resources.ApplyResources(NumMinCharacters, "NumMinCharacters");
        NumMinCharacters.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        NumMinCharacters.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        NumMinCharacters.Name = "NumMinCharacters";
        NumMinCharacters.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // lblMinCharacters
        // 
        resources.ApplyResources(lblMinCharacters, "lblMinCharacters");
        lblMinCharacters.Name = "lblMinCharacters";
        // 
        // chkExcludePagesWithLessThanXCharacters
        // 
        resources.ApplyResources(chkExcludePagesWithLessThanXCharacters, "chkExcludePagesWithLessThanXCharacters");
        chkExcludePagesWithLessThanXCharacters.Name = "chkExcludePagesWithLessThanXCharacters";
        chkExcludePagesWithLessThanXCharacters.UseVisualStyleBackColor = true;
        chkExcludePagesWithLessThanXCharacters.CheckedChanged += chkExcludePagesWithLessThanXCharacters_CheckedChanged;
        // 
        // panelByText
        // 
        resources.ApplyResources(panelByText, "panelByText");
        panelByText.Controls.Add(expToPagesContaining, 0, 1);
        panelByText.Controls.Add(expFromPagesContaining, 0, 0);
        panelByText.Controls.Add(chkTextFromDocumentDoesNotContainKeywords, 0, 2);
        panelByText.Controls.Add(chkPageCountUnchangedKeyWord, 0, 3);
        panelByText.Name = "panelByText";
        // 
        // expToPagesContaining
        // 
        resources.ApplyResources(expToPagesContaining, "expToPagesContaining");
        expToPagesContaining.ContainsTemplate = "";
        expToPagesContaining.DoesNotContainTemplate = "";
        expToPagesContaining.Name = "expToPagesContaining";
        expToPagesContaining.Tag = null;
        // 
        // expFromPagesContaining
        // 
        resources.ApplyResources(expFromPagesContaining, "expFromPagesContaining");
        expFromPagesContaining.ContainsTemplate = "";
        expFromPagesContaining.DoesNotContainTemplate = "";
        expFromPagesContaining.Name = "expFromPagesContaining";
        expFromPagesContaining.Tag = null;
        // 
        // chkTextFromDocumentDoesNotContainKeywords
        // 
        resources.ApplyResources(chkTextFromDocumentDoesNotContainKeywords, "chkTextFromDocumentDoesNotContainKeywords");
        chkTextFromDocumentDoesNotContainKeywords.Name = "chkTextFromDocumentDoesNotContainKeywords";
        chkTextFromDocumentDoesNotContainKeywords.UseVisualStyleBackColor = true;
        // 
        // chkPageCountUnchangedKeyWord
        // 
        resources.ApplyResources(chkPageCountUnchangedKeyWord, "chkPageCountUnchangedKeyWord");
        chkPageCountUnchangedKeyWord.Name = "chkPageCountUnchangedKeyWord";
        chkPageCountUnchangedKeyWord.UseVisualStyleBackColor = true;
        // 
        // panelImageDetection
        // 
        resources.ApplyResources(panelImageDetection, "panelImageDetection");
        panelImageDetection.Name = "panelImageDetection";
        // 
        // lblSplittingType
        // 
        resources.ApplyResources(lblSplittingType, "lblSplittingType");
        lblSplittingType.Name = "lblSplittingType";
        // 
        // cmboSplittingTypes
        // 
        cmboSplittingTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmboSplittingTypes.FormattingEnabled = true;
        resources.ApplyResources(cmboSplittingTypes, "cmboSplittingTypes");
        cmboSplittingTypes.Name = "cmboSplittingTypes";
        cmboSplittingTypes.SelectedIndexChanged += cmboSplittingTypes_SelectedIndexChanged;
        // 
        // panelPerXPages
        // 
        resources.ApplyResources(panelPerXPages, "panelPerXPages");
        panelPerXPages.Controls.Add(lblNumPages, 0, 0);
        panelPerXPages.Controls.Add(NumPages, 1, 0);
        panelPerXPages.Controls.Add(lblPagesUnit, 2, 0);
        panelPerXPages.Name = "panelPerXPages";
        // 
        // lblNumPages
        // 
        resources.ApplyResources(lblNumPages, "lblNumPages");
        lblNumPages.Name = "lblNumPages";
        // 
        // NumPages
        // 
        resources.ApplyResources(NumPages, "NumPages");
        NumPages.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        NumPages.Name = "NumPages";
        // 
        // lblPagesUnit
        // 
        resources.ApplyResources(lblPagesUnit, "lblPagesUnit");
        lblPagesUnit.Name = "lblPagesUnit";
        // 
        // panelByFilesize
        // 
        resources.ApplyResources(panelByFilesize, "panelByFilesize");
        panelByFilesize.Controls.Add(lblFilesize, 0, 0);
        panelByFilesize.Controls.Add(NumFileSize, 1, 0);
        panelByFilesize.Controls.Add(lblFilesizeUnit, 2, 0);
        panelByFilesize.Name = "panelByFilesize";
        // 
        // lblFilesize
        // 
        resources.ApplyResources(lblFilesize, "lblFilesize");
        lblFilesize.Name = "lblFilesize";
        // 
        // NumFileSize
        // 
        NumFileSize.DecimalPlaces = 2;
        resources.ApplyResources(NumFileSize, "NumFileSize");
        NumFileSize.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
        NumFileSize.Name = "NumFileSize";
        // 
        // lblFilesizeUnit
        // 
        resources.ApplyResources(lblFilesizeUnit, "lblFilesizeUnit");
        lblFilesizeUnit.Name = "lblFilesizeUnit";
        // 
        // panelBarcodeOptions
        // 
        resources.ApplyResources(panelBarcodeOptions, "panelBarcodeOptions");
        panelBarcodeOptions.Controls.Add(expTriggerText, 0, 1);
        panelBarcodeOptions.Controls.Add(chkSkipPagesUntilFirstValidBarcode, 0, 2);
        panelBarcodeOptions.Controls.Add(chkExcludeSeparationPages, 0, 4);
        panelBarcodeOptions.Controls.Add(tableLayoutPanel1AuswahlOptions, 0, 0);
        panelBarcodeOptions.Controls.Add(chkSkipPagesAfterLastValidBarcode, 0, 3);
        panelBarcodeOptions.Name = "panelBarcodeOptions";
        // 
        // expTriggerText
        // 
        resources.ApplyResources(expTriggerText, "expTriggerText");
        expTriggerText.ContainsTemplate = "";
        expTriggerText.DoesNotContainTemplate = "";
        expTriggerText.Name = "expTriggerText";
        expTriggerText.Tag = null;
        // 
        // chkSkipPagesUntilFirstValidBarcode
        // 
        resources.ApplyResources(chkSkipPagesUntilFirstValidBarcode, "chkSkipPagesUntilFirstValidBarcode");
        chkSkipPagesUntilFirstValidBarcode.Name = "chkSkipPagesUntilFirstValidBarcode";
        chkSkipPagesUntilFirstValidBarcode.UseVisualStyleBackColor = true;
        // 
        // chkExcludeSeparationPages
        // 
        resources.ApplyResources(chkExcludeSeparationPages, "chkExcludeSeparationPages");
        chkExcludeSeparationPages.Name = "chkExcludeSeparationPages";
        chkExcludeSeparationPages.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel1AuswahlOptions
        // 
        resources.ApplyResources(tableLayoutPanel1AuswahlOptions, "tableLayoutPanel1AuswahlOptions");
        tableLayoutPanel1AuswahlOptions.Controls.Add(cmboPreprocessing, 2, 1);
        tableLayoutPanel1AuswahlOptions.Controls.Add(lblPreprocessing, 2, 0);
        tableLayoutPanel1AuswahlOptions.Controls.Add(cmboTrigger, 2, 4);
        tableLayoutPanel1AuswahlOptions.Controls.Add(lblFormat, 0, 0);
        tableLayoutPanel1AuswahlOptions.Controls.Add(cmboFormats, 0, 1);
        tableLayoutPanel1AuswahlOptions.Controls.Add(cmboBarcodeDocumentCreation, 0, 4);
        tableLayoutPanel1AuswahlOptions.Controls.Add(lblBarcodeDocumentCreation, 0, 3);
        tableLayoutPanel1AuswahlOptions.Controls.Add(lblTrigger, 2, 3);
        tableLayoutPanel1AuswahlOptions.Name = "tableLayoutPanel1AuswahlOptions";
        // 
        // cmboPreprocessing
        // 
        cmboPreprocessing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmboPreprocessing.FormattingEnabled = true;
        resources.ApplyResources(cmboPreprocessing, "cmboPreprocessing");
        cmboPreprocessing.Name = "cmboPreprocessing";
        // 
        // lblPreprocessing
        // 
        resources.ApplyResources(lblPreprocessing, "lblPreprocessing");
        lblPreprocessing.Name = "lblPreprocessing";
        // 
        // cmboTrigger
        // 
        cmboTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmboTrigger.FormattingEnabled = true;
        resources.ApplyResources(cmboTrigger, "cmboTrigger");
        cmboTrigger.Name = "cmboTrigger";
        cmboTrigger.SelectedIndexChanged += cmboTrigger_SelectedIndexChanged;
        // 
        // lblFormat
        // 
        resources.ApplyResources(lblFormat, "lblFormat");
        lblFormat.Name = "lblFormat";
        // 
        // cmboFormats
        // 
        cmboFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmboFormats.FormattingEnabled = true;
        resources.ApplyResources(cmboFormats, "cmboFormats");
        cmboFormats.Name = "cmboFormats";
        // 
        // cmboBarcodeDocumentCreation
        // 
        cmboBarcodeDocumentCreation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmboBarcodeDocumentCreation.FormattingEnabled = true;
        resources.ApplyResources(cmboBarcodeDocumentCreation, "cmboBarcodeDocumentCreation");
        cmboBarcodeDocumentCreation.Name = "cmboBarcodeDocumentCreation";
        cmboBarcodeDocumentCreation.SelectedIndexChanged += cmboBarcodeDocumentCreation_SelectedIndexChanged;
        // 
        // lblBarcodeDocumentCreation
        // 
        resources.ApplyResources(lblBarcodeDocumentCreation, "lblBarcodeDocumentCreation");
        lblBarcodeDocumentCreation.Name = "lblBarcodeDocumentCreation";
        // 
        // lblTrigger
        // 
        resources.ApplyResources(lblTrigger, "lblTrigger");
        lblTrigger.Name = "lblTrigger";
        // 
        // chkSkipPagesAfterLastValidBarcode
        // 
        resources.ApplyResources(chkSkipPagesAfterLastValidBarcode, "chkSkipPagesAfterLastValidBarcode");
        chkSkipPagesAfterLastValidBarcode.Name = "chkSkipPagesAfterLastValidBarcode";
        chkSkipPagesAfterLastValidBarcode.UseVisualStyleBackColor = true;
        // 
        // panelPlaceholderOptions
        // 
        resources.ApplyResources(panelPlaceholderOptions, "panelPlaceholderOptions");
        panelPlaceholderOptions.Controls.Add(chkSkipPlaceholderPagesUntilFirstValidData, 0, 2);
        panelPlaceholderOptions.Controls.Add(cmboRules, 0, 1);
        panelPlaceholderOptions.Controls.Add(lblPlaceholder, 0, 0);
        panelPlaceholderOptions.Controls.Add(chkThrowExceptionPlaceholderPageCounts, 0, 3);
        panelPlaceholderOptions.Name = "panelPlaceholderOptions";
        // 
        // chkSkipPlaceholderPagesUntilFirstValidData
        // 
        resources.ApplyResources(chkSkipPlaceholderPagesUntilFirstValidData, "chkSkipPlaceholderPagesUntilFirstValidData");
        chkSkipPlaceholderPagesUntilFirstValidData.Name = "chkSkipPlaceholderPagesUntilFirstValidData";
        chkSkipPlaceholderPagesUntilFirstValidData.UseVisualStyleBackColor = true;
        // 
        // cmboRules
        // 
        cmboRules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmboRules.FormattingEnabled = true;
        resources.ApplyResources(cmboRules, "cmboRules");
        cmboRules.Name = "cmboRules";
        // 
        // lblPlaceholder
        // 
        resources.ApplyResources(lblPlaceholder, "lblPlaceholder");
        lblPlaceholder.Name = "lblPlaceholder";
        // 
        // chkThrowExceptionPlaceholderPageCounts
        // 
        resources.ApplyResources(chkThrowExceptionPlaceholderPageCounts, "chkThrowExceptionPlaceholderPageCounts");
        chkThrowExceptionPlaceholderPageCounts.Name = "chkThrowExceptionPlaceholderPageCounts";
        chkThrowExceptionPlaceholderPageCounts.UseVisualStyleBackColor = true;
        // 
        // panelSeparatorSettings
        // 
        resources.ApplyResources(panelSeparatorSettings, "panelSeparatorSettings");
        panelSeparatorSettings.Controls.Add(expSeparationsPages, 0, 0);
        panelSeparatorSettings.Name = "panelSeparatorSettings";
        // 
        // expSeparationsPages
        // 
        resources.ApplyResources(expSeparationsPages, "expSeparationsPages");
        expSeparationsPages.ContainsTemplate = "";
        expSeparationsPages.DoesNotContainTemplate = "";
        expSeparationsPages.Name = "expSeparationsPages";
        expSeparationsPages.Tag = null;
        // 
        // lblGeneral
        // 
        resources.ApplyResources(lblGeneral, "lblGeneral");
        lblGeneral.ForeColor = System.Drawing.Color.CadetBlue;
        lblGeneral.Name = "lblGeneral";
        // 
        // contextMenuStripConditions
        // 
        contextMenuStripConditions.ImageScalingSize = new System.Drawing.Size(32, 32);
        contextMenuStripConditions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { excludeToolStripMenuItem, excludeAndProtectToolStripMenuItem });
        contextMenuStripConditions.Name = "contextMenuStripConditions";
        resources.ApplyResources(contextMenuStripConditions, "contextMenuStripConditions");
        // 
        // excludeToolStripMenuItem
        // 
        excludeToolStripMenuItem.Name = "excludeToolStripMenuItem";
        resources.ApplyResources(excludeToolStripMenuItem, "excludeToolStripMenuItem");
        excludeToolStripMenuItem.Click += ExcludeToolStripMenuItem_Click;
        // 
        // excludeAndProtectToolStripMenuItem
        // 
        excludeAndProtectToolStripMenuItem.Name = "excludeAndProtectToolStripMenuItem";
        resources.ApplyResources(excludeAndProtectToolStripMenuItem, "excludeAndProtectToolStripMenuItem");
        excludeAndProtectToolStripMenuItem.Click += ExcludeAndProtectToolStripMenuItem_Click;
        // 
        // contextMenuStripsSource
        // 
        contextMenuStripsSource.ImageScalingSize = new System.Drawing.Size(32, 32);
        contextMenuStripsSource.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { newFilesToolStripMenuItem, placeholderAndTextToolStripMenuItem });
        contextMenuStripsSource.Name = "contextMenuStripsSource";
        resources.ApplyResources(contextMenuStripsSource, "contextMenuStripsSource");
        // 
        // newFilesToolStripMenuItem
        // 
        newFilesToolStripMenuItem.Name = "newFilesToolStripMenuItem";
        resources.ApplyResources(newFilesToolStripMenuItem, "newFilesToolStripMenuItem");
        newFilesToolStripMenuItem.Click += NewFilesToolStripMenuItem_Click;
        // 
        // placeholderAndTextToolStripMenuItem
        // 
        placeholderAndTextToolStripMenuItem.Name = "placeholderAndTextToolStripMenuItem";
        resources.ApplyResources(placeholderAndTextToolStripMenuItem, "placeholderAndTextToolStripMenuItem");
        placeholderAndTextToolStripMenuItem.Click += PlaceholderAndTextToolStripMenuItem_Click;
        // 
        // SplittingSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(groupBoxSplittingSource);
        Name = "SplitSettingsControl";
        Load += SplitSettingsControl_Load;

        groupBoxSplittingSource.ResumeLayout(false);
        groupBoxSplittingSource.PerformLayout();
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        groupBoxExclusions.ResumeLayout(false);
        groupBoxExclusions.PerformLayout();
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(NumMinCharacters)).EndInit();
        panelByText.ResumeLayout(false);
        panelPerXPages.ResumeLayout(false);
        panelPerXPages.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(NumPages)).EndInit();
        panelByFilesize.ResumeLayout(false);
        panelByFilesize.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(NumFileSize)).EndInit();
        panelBarcodeOptions.ResumeLayout(false);
        panelBarcodeOptions.PerformLayout();
        tableLayoutPanel1AuswahlOptions.ResumeLayout(false);
        tableLayoutPanel1AuswahlOptions.PerformLayout();
        panelPlaceholderOptions.ResumeLayout(false);
        panelPlaceholderOptions.PerformLayout();
        panelSeparatorSettings.ResumeLayout(false);
        contextMenuStripConditions.ResumeLayout(false);
        contextMenuStripsSource.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
