sealed partial class UC_SendEmail
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PlaceholderMenuHelper fixedEmailMenu;
        private PlaceholderMenuHelper placeholderMenu;
        private PlaceholderMenuHelper bccMenu;
        private PlaceholderMenuHelper ccMenu;
        private PlaceholderMenuHelper csvPlaceholderMenu;

        private System.Windows.Forms.OpenFileDialog openFileDialogCSV;

        private PDFShared.Classes._Data.Data data = new PDFShared.Classes._Data.Data();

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_SendEmail));
            this.openFileDialogCSV = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.labelPreview = new System.Windows.Forms.Label();
            this.labelPreviewTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanelPlaceholder = new System.Windows.Forms.TableLayoutPanel();
            this.linkLabelPlaceholderInsert = new System.Windows.Forms.LinkLabel();
            this.labelPlaceholder = new System.Windows.Forms.Label();
            this.textBoxPlaceholder = new System.Windows.Forms.TextBox();
            this.comboBoxRecipientType = new System.Windows.Forms.ComboBox();
            this.labelRecipientType = new System.Windows.Forms.Label();
            this.tableLayoutPanelFixed = new System.Windows.Forms.TableLayoutPanel();
            this.linkLabelFixedInsert = new System.Windows.Forms.LinkLabel();
            this.textBoxFixedEmailAddress = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelFixedHeader = new System.Windows.Forms.TableLayoutPanel();
            this.labelFixedHint = new System.Windows.Forms.Label();
            this.labelFixed = new System.Windows.Forms.Label();
            this.tableLayoutPanelCSV = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelCSVFile = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxCSVFilePath = new System.Windows.Forms.TextBox();
            this.buttonBrowseCSV = new System.Windows.Forms.Button();
            this.labelCSVFile = new System.Windows.Forms.Label();
            this.tableLayoutPanelCSVSettings = new System.Windows.Forms.TableLayoutPanel();
            this.labelCSVPlaceholder = new System.Windows.Forms.Label();
            this.linkLabelCSVPlaceholderInsert = new System.Windows.Forms.LinkLabel();
            this.textBoxCSVPlaceholder = new System.Windows.Forms.TextBox();
            this.labelCSVDelimiter = new System.Windows.Forms.Label();
            this.textBoxCSVDelimiter = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelCSVIndexes = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelCSVIndexEmail = new System.Windows.Forms.TableLayoutPanel();
            this.numericUpDownCSVIndexEmailAddress = new System.Windows.Forms.NumericUpDown();
            this.labelCSVIndexEmailAddressValue = new System.Windows.Forms.Label();
            this.labelCSVIndexPlaceholder = new System.Windows.Forms.Label();
            this.labelCSVIndexEmailAddress = new System.Windows.Forms.Label();
            this.tableLayoutPanelCSVIndexPlaceholder = new System.Windows.Forms.TableLayoutPanel();
            this.numericUpDownCSVIndexPlaceholder = new System.Windows.Forms.NumericUpDown();
            this.labelCSVIndexPlaceholderValue = new System.Windows.Forms.Label();
            this.tableLayoutPanelCopies = new System.Windows.Forms.TableLayoutPanel();
            this.linkLabelCCInsert = new System.Windows.Forms.LinkLabel();
            this.labelCC = new System.Windows.Forms.Label();
            this.textBoxBCC = new System.Windows.Forms.TextBox();
            this.textBoxCC = new System.Windows.Forms.TextBox();
            this.labelBCC = new System.Windows.Forms.Label();
            this.linkLabelBCCInsert = new System.Windows.Forms.LinkLabel();
            this.contextMenuStripPlaceholders = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripCSVPlaceholders = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripFixed = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelPlaceholder.SuspendLayout();
            this.tableLayoutPanelFixed.SuspendLayout();
            this.tableLayoutPanelFixedHeader.SuspendLayout();
            this.tableLayoutPanelCSV.SuspendLayout();
            this.tableLayoutPanelCSVFile.SuspendLayout();
            this.tableLayoutPanelCSVSettings.SuspendLayout();
            this.tableLayoutPanelCSVIndexes.SuspendLayout();
            this.tableLayoutPanelCSVIndexEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCSVIndexEmailAddress)).BeginInit();
            this.tableLayoutPanelCSVIndexPlaceholder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCSVIndexPlaceholder)).BeginInit();
            this.tableLayoutPanelCopies.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialogCSV
            // 
            resources.ApplyResources(this.openFileDialogCSV, ResourceStrings2.Lookup(-734811235));
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(this.tableLayoutPanelMain, ResourceStrings2.Lookup(-734791197));
            this.tableLayoutPanelMain.Controls.Add(this.labelPreview, 0, 7);
            this.tableLayoutPanelMain.Controls.Add(this.labelPreviewTitle, 0, 6);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPlaceholder, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.comboBoxRecipientType, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.labelRecipientType, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFixed, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelCSV, 0, 4);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelCopies, 0, 5);
            this.tableLayoutPanelMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanelMain.Name = ResourceStrings2.Lookup(-734791197);
            // 
            // labelPreview
            // 
            resources.ApplyResources(this.labelPreview, ResourceStrings2.Lookup(-734811224));
            this.labelPreview.ForeColor = System.Drawing.Color.DimGray;
            this.labelPreview.Name = ResourceStrings2.Lookup(-734811224);
            // 
            // labelPreviewTitle
            // 
            resources.ApplyResources(this.labelPreviewTitle, ResourceStrings2.Lookup(-734811205));
            this.labelPreviewTitle.Name = ResourceStrings2.Lookup(-734811205);
            // 
            // tableLayoutPanelPlaceholder
            // 
            resources.ApplyResources(this.tableLayoutPanelPlaceholder, ResourceStrings2.Lookup(-734811319));
            this.tableLayoutPanelPlaceholder.Controls.Add(this.linkLabelPlaceholderInsert, 1, 0);
            this.tableLayoutPanelPlaceholder.Controls.Add(this.labelPlaceholder, 0, 0);
            this.tableLayoutPanelPlaceholder.Controls.Add(this.textBoxPlaceholder, 0, 1);
            this.tableLayoutPanelPlaceholder.Name = ResourceStrings2.Lookup(-734811319);
            // 
            // linkLabelPlaceholderInsert
            // 
            resources.ApplyResources(this.linkLabelPlaceholderInsert, ResourceStrings2.Lookup(-734811289));
            this.linkLabelPlaceholderInsert.Name = ResourceStrings2.Lookup(-734811289);
            this.linkLabelPlaceholderInsert.TabStop = true;
            this.linkLabelPlaceholderInsert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPlaceholderInsert_LinkClicked);
            this.linkLabelPlaceholderInsert.MouseUp += new System.Windows.Forms.MouseEventHandler(this.linkLabelPlaceholderInsert_MouseUp);
            // 
            // labelPlaceholder
            // 
            resources.ApplyResources(this.labelPlaceholder, ResourceStrings2.Lookup(-734791388));
            this.labelPlaceholder.Name = ResourceStrings2.Lookup(-734791388);
            // 
            // textBoxPlaceholder
            // 
            resources.ApplyResources(this.textBoxPlaceholder, ResourceStrings2.Lookup(-734811391));
            this.tableLayoutPanelPlaceholder.SetColumnSpan(this.textBoxPlaceholder, 2);
            this.textBoxPlaceholder.Name = ResourceStrings2.Lookup(-734811391);
            this.textBoxPlaceholder.TextChanged += new System.EventHandler(this.textBoxPlaceholder_TextChanged);
            // 
            // comboBoxRecipientType
            // 
            resources.ApplyResources(this.comboBoxRecipientType, ResourceStrings2.Lookup(-734811363));
            this.comboBoxRecipientType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRecipientType.FormattingEnabled = true;
            this.comboBoxRecipientType.Name = ResourceStrings2.Lookup(-734811363);
            this.comboBoxRecipientType.SelectedIndexChanged += new System.EventHandler(this.comboBoxRecipientType_SelectedIndexChanged);
            // 
            // labelRecipientType
            // 
            resources.ApplyResources(this.labelRecipientType, ResourceStrings2.Lookup(-734811350));
            this.labelRecipientType.Name = ResourceStrings2.Lookup(-734811350);
            // 
            // tableLayoutPanelFixed
            // 
            resources.ApplyResources(this.tableLayoutPanelFixed, ResourceStrings2.Lookup(-734811336));
            this.tableLayoutPanelFixed.Controls.Add(this.linkLabelFixedInsert, 1, 0);
            this.tableLayoutPanelFixed.Controls.Add(this.textBoxFixedEmailAddress, 0, 1);
            this.tableLayoutPanelFixed.Controls.Add(this.tableLayoutPanelFixedHeader, 0, 0);
            this.tableLayoutPanelFixed.Name = ResourceStrings2.Lookup(-734811336);
            // 
            // linkLabelFixedInsert
            // 
            resources.ApplyResources(this.linkLabelFixedInsert, ResourceStrings2.Lookup(-734812984));
            this.linkLabelFixedInsert.Name = ResourceStrings2.Lookup(-734812984);
            this.linkLabelFixedInsert.TabStop = true;
            this.linkLabelFixedInsert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFixedInsert_LinkClicked);
            this.linkLabelFixedInsert.MouseUp += new System.Windows.Forms.MouseEventHandler(this.linkLabelFixedInsert_MouseUp);
            // 
            // textBoxFixedEmailAddress
            // 
            resources.ApplyResources(this.textBoxFixedEmailAddress, ResourceStrings2.Lookup(-734812943));
            this.tableLayoutPanelFixed.SetColumnSpan(this.textBoxFixedEmailAddress, 2);
            this.textBoxFixedEmailAddress.Name = ResourceStrings2.Lookup(-734812943);
            this.textBoxFixedEmailAddress.TextChanged += new System.EventHandler(this.textBoxFixedEmailAddress_TextChanged);
            // 
            // tableLayoutPanelFixedHeader
            // 
            resources.ApplyResources(this.tableLayoutPanelFixedHeader, ResourceStrings2.Lookup(-734808555));
            this.tableLayoutPanelFixedHeader.Controls.Add(this.labelFixedHint, 0, 0);
            this.tableLayoutPanelFixedHeader.Controls.Add(this.labelFixed, 0, 0);
            this.tableLayoutPanelFixedHeader.Name = ResourceStrings2.Lookup(-734808555);
            // 
            // labelFixedHint
            // 
            resources.ApplyResources(this.labelFixedHint, ResourceStrings2.Lookup(-734807792));
            this.labelFixedHint.ForeColor = System.Drawing.Color.Gray;
            this.labelFixedHint.Name = ResourceStrings2.Lookup(-734807792);
            // 
            // labelFixed
            // 
            resources.ApplyResources(this.labelFixed, ResourceStrings2.Lookup(-734791424));
            this.labelFixed.Name = ResourceStrings2.Lookup(-734791424);
            // 
            // tableLayoutPanelCSV
            // 
            resources.ApplyResources(this.tableLayoutPanelCSV, ResourceStrings2.Lookup(-734813055));
            this.tableLayoutPanelCSV.Controls.Add(this.tableLayoutPanelCSVFile, 0, 1);
            this.tableLayoutPanelCSV.Controls.Add(this.labelCSVFile, 0, 0);
            this.tableLayoutPanelCSV.Controls.Add(this.tableLayoutPanelCSVSettings, 0, 2);
            this.tableLayoutPanelCSV.Controls.Add(this.tableLayoutPanelCSVIndexes, 0, 4);
            this.tableLayoutPanelCSV.Name = ResourceStrings2.Lookup(-734813055);
            // 
            // tableLayoutPanelCSVFile
            // 
            resources.ApplyResources(this.tableLayoutPanelCSVFile, ResourceStrings2.Lookup(-734805977));
            this.tableLayoutPanelCSVFile.Controls.Add(this.textBoxCSVFilePath, 0, 0);
            this.tableLayoutPanelCSVFile.Controls.Add(this.buttonBrowseCSV, 1, 0);
            this.tableLayoutPanelCSVFile.Name = ResourceStrings2.Lookup(-734805977);
            // 
            // textBoxCSVFilePath
            // 
            resources.ApplyResources(this.textBoxCSVFilePath, ResourceStrings2.Lookup(-734813033));
            this.textBoxCSVFilePath.Name = ResourceStrings2.Lookup(-734813033);
            this.textBoxCSVFilePath.TextChanged += new System.EventHandler(this.textBoxCSVFilePath_TextChanged);
            // 
            // buttonBrowseCSV
            // 
            resources.ApplyResources(this.buttonBrowseCSV, ResourceStrings2.Lookup(-734813017));
            this.buttonBrowseCSV.Name = ResourceStrings2.Lookup(-734813017);
            this.buttonBrowseCSV.UseVisualStyleBackColor = true;
            this.buttonBrowseCSV.Click += new System.EventHandler(this.buttonBrowseCSV_Click);
            // 
            // labelCSVFile
            // 
            resources.ApplyResources(this.labelCSVFile, ResourceStrings2.Lookup(-734791299));
            this.labelCSVFile.Name = ResourceStrings2.Lookup(-734791299);
            // 
            // tableLayoutPanelCSVSettings
            // 
            resources.ApplyResources(this.tableLayoutPanelCSVSettings, ResourceStrings2.Lookup(-734812996));
            this.tableLayoutPanelCSVSettings.Controls.Add(this.labelCSVPlaceholder, 1, 0);
            this.tableLayoutPanelCSVSettings.Controls.Add(this.linkLabelCSVPlaceholderInsert, 2, 0);
            this.tableLayoutPanelCSVSettings.Controls.Add(this.textBoxCSVPlaceholder, 1, 1);
            this.tableLayoutPanelCSVSettings.Controls.Add(this.labelCSVDelimiter, 0, 0);
            this.tableLayoutPanelCSVSettings.Controls.Add(this.textBoxCSVDelimiter, 0, 1);
            this.tableLayoutPanelCSVSettings.Name = ResourceStrings2.Lookup(-734812996);
            // 
            // labelCSVPlaceholder
            // 
            resources.ApplyResources(this.labelCSVPlaceholder, ResourceStrings2.Lookup(-734790903));
            this.labelCSVPlaceholder.Name = ResourceStrings2.Lookup(-734790903);
            // 
            // linkLabelCSVPlaceholderInsert
            // 
            resources.ApplyResources(this.linkLabelCSVPlaceholderInsert, ResourceStrings2.Lookup(-734813104));
            this.linkLabelCSVPlaceholderInsert.Name = ResourceStrings2.Lookup(-734813104);
            this.linkLabelCSVPlaceholderInsert.TabStop = true;
            this.linkLabelCSVPlaceholderInsert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCSVPlaceholderInsert_LinkClicked);
            this.linkLabelCSVPlaceholderInsert.MouseUp += new System.Windows.Forms.MouseEventHandler(this.linkLabelCSVPlaceholderInsert_MouseUp);
            // 
            // textBoxCSVPlaceholder
            // 
            resources.ApplyResources(this.textBoxCSVPlaceholder, ResourceStrings2.Lookup(-734813077));
            this.tableLayoutPanelCSVSettings.SetColumnSpan(this.textBoxCSVPlaceholder, 2);
            this.textBoxCSVPlaceholder.Name = ResourceStrings2.Lookup(-734813077);
            this.textBoxCSVPlaceholder.TextChanged += new System.EventHandler(this.textBoxCSVPlaceholder_TextChanged);
            // 
            // labelCSVDelimiter
            // 
            resources.ApplyResources(this.labelCSVDelimiter, ResourceStrings2.Lookup(-734808837));
            this.labelCSVDelimiter.Name = ResourceStrings2.Lookup(-734808837);
            // 
            // textBoxCSVDelimiter
            // 
            resources.ApplyResources(this.textBoxCSVDelimiter, ResourceStrings2.Lookup(-734813184));
            this.textBoxCSVDelimiter.Name = ResourceStrings2.Lookup(-734813184);
            this.textBoxCSVDelimiter.TextChanged += new System.EventHandler(this.textBoxCSVDelimiter_TextChanged);
            // 
            // tableLayoutPanelCSVIndexes
            // 
            resources.ApplyResources(this.tableLayoutPanelCSVIndexes, ResourceStrings2.Lookup(-734813153));
            this.tableLayoutPanelCSVIndexes.Controls.Add(this.tableLayoutPanelCSVIndexEmail, 2, 1);
            this.tableLayoutPanelCSVIndexes.Controls.Add(this.labelCSVIndexPlaceholder, 0, 0);
            this.tableLayoutPanelCSVIndexes.Controls.Add(this.labelCSVIndexEmailAddress, 2, 0);
            this.tableLayoutPanelCSVIndexes.Controls.Add(this.tableLayoutPanelCSVIndexPlaceholder, 0, 1);
            this.tableLayoutPanelCSVIndexes.Name = ResourceStrings2.Lookup(-734813153);
            // 
            // tableLayoutPanelCSVIndexEmail
            // 
            resources.ApplyResources(this.tableLayoutPanelCSVIndexEmail, ResourceStrings2.Lookup(-734813129));
            this.tableLayoutPanelCSVIndexEmail.Controls.Add(this.numericUpDownCSVIndexEmailAddress, 0, 0);
            this.tableLayoutPanelCSVIndexEmail.Controls.Add(this.labelCSVIndexEmailAddressValue, 1, 0);
            this.tableLayoutPanelCSVIndexEmail.Name = ResourceStrings2.Lookup(-734813129);
            // 
            // numericUpDownCSVIndexEmailAddress
            // 
            resources.ApplyResources(this.numericUpDownCSVIndexEmailAddress, ResourceStrings2.Lookup(-734812721));
            this.numericUpDownCSVIndexEmailAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCSVIndexEmailAddress.Name = ResourceStrings2.Lookup(-734812721);
            this.numericUpDownCSVIndexEmailAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCSVIndexEmailAddress.ValueChanged += new System.EventHandler(this.numericUpDownCSVIndexEmailAddress_ValueChanged);
            // 
            // labelCSVIndexEmailAddressValue
            // 
            resources.ApplyResources(this.labelCSVIndexEmailAddressValue, ResourceStrings2.Lookup(-734812703));
            this.labelCSVIndexEmailAddressValue.ForeColor = System.Drawing.Color.DimGray;
            this.labelCSVIndexEmailAddressValue.Name = ResourceStrings2.Lookup(-734812703);
            // 
            // labelCSVIndexPlaceholder
            // 
            resources.ApplyResources(this.labelCSVIndexPlaceholder, ResourceStrings2.Lookup(-734791335));
            this.labelCSVIndexPlaceholder.Name = ResourceStrings2.Lookup(-734791335);
            // 
            // labelCSVIndexEmailAddress
            // 
            resources.ApplyResources(this.labelCSVIndexEmailAddress, ResourceStrings2.Lookup(-734792517));
            this.labelCSVIndexEmailAddress.Name = ResourceStrings2.Lookup(-734792517);
            // 
            // tableLayoutPanelCSVIndexPlaceholder
            // 
            resources.ApplyResources(this.tableLayoutPanelCSVIndexPlaceholder, ResourceStrings2.Lookup(-734791046));
            this.tableLayoutPanelCSVIndexPlaceholder.Controls.Add(this.numericUpDownCSVIndexPlaceholder, 0, 0);
            this.tableLayoutPanelCSVIndexPlaceholder.Controls.Add(this.labelCSVIndexPlaceholderValue, 1, 0);
            this.tableLayoutPanelCSVIndexPlaceholder.Name = ResourceStrings2.Lookup(-734791046);
            // 
            // numericUpDownCSVIndexPlaceholder
            // 
            resources.ApplyResources(this.numericUpDownCSVIndexPlaceholder, ResourceStrings2.Lookup(-734812678));
            this.numericUpDownCSVIndexPlaceholder.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCSVIndexPlaceholder.Name = ResourceStrings2.Lookup(-734812678);
            this.numericUpDownCSVIndexPlaceholder.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCSVIndexPlaceholder.ValueChanged += new System.EventHandler(this.numericUpDownCSVIndexPlaceholder_ValueChanged);
            // 
            // labelCSVIndexPlaceholderValue
            // 
            resources.ApplyResources(this.labelCSVIndexPlaceholderValue, ResourceStrings2.Lookup(-734812771));
            this.labelCSVIndexPlaceholderValue.ForeColor = System.Drawing.Color.DimGray;
            this.labelCSVIndexPlaceholderValue.Name = ResourceStrings2.Lookup(-734812771);
            // 
            // tableLayoutPanelCopies
            // 
            resources.ApplyResources(this.tableLayoutPanelCopies, ResourceStrings2.Lookup(-734812745));
            this.tableLayoutPanelCopies.Controls.Add(this.linkLabelCCInsert, 1, 0);
            this.tableLayoutPanelCopies.Controls.Add(this.labelCC, 0, 0);
            this.tableLayoutPanelCopies.Controls.Add(this.textBoxBCC, 0, 3);
            this.tableLayoutPanelCopies.Controls.Add(this.textBoxCC, 0, 1);
            this.tableLayoutPanelCopies.Controls.Add(this.labelBCC, 0, 2);
            this.tableLayoutPanelCopies.Controls.Add(this.linkLabelBCCInsert, 1, 2);
            this.tableLayoutPanelCopies.Name = ResourceStrings2.Lookup(-734812745);
            // 
            // linkLabelCCInsert
            // 
            resources.ApplyResources(this.linkLabelCCInsert, ResourceStrings2.Lookup(-734812857));
            this.linkLabelCCInsert.Name = ResourceStrings2.Lookup(-734812857);
            this.linkLabelCCInsert.TabStop = true;
            this.linkLabelCCInsert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCCInsert_LinkClicked);
            this.linkLabelCCInsert.MouseUp += new System.Windows.Forms.MouseEventHandler(this.linkLabelCCInsert_MouseUp);
            // 
            // labelCC
            // 
            resources.ApplyResources(this.labelCC, ResourceStrings2.Lookup(-734812833));
            this.labelCC.Name = ResourceStrings2.Lookup(-734812833);
            // 
            // textBoxBCC
            // 
            resources.ApplyResources(this.textBoxBCC, ResourceStrings2.Lookup(-734812819));
            this.tableLayoutPanelCopies.SetColumnSpan(this.textBoxBCC, 2);
            this.textBoxBCC.Name = ResourceStrings2.Lookup(-734812819);
            this.textBoxBCC.TextChanged += new System.EventHandler(this.textBoxBCC_TextChanged);
            // 
            // textBoxCC
            // 
            resources.ApplyResources(this.textBoxCC, ResourceStrings2.Lookup(-734812815));
            this.tableLayoutPanelCopies.SetColumnSpan(this.textBoxCC, 2);
            this.textBoxCC.Name = ResourceStrings2.Lookup(-734812815);
            this.textBoxCC.TextChanged += new System.EventHandler(this.textBoxCC_TextChanged);
            // 
            // labelBCC
            // 
            resources.ApplyResources(this.labelBCC, ResourceStrings2.Lookup(-734805180));
            this.labelBCC.Name = ResourceStrings2.Lookup(-734805180);
            // 
            // linkLabelBCCInsert
            // 
            resources.ApplyResources(this.linkLabelBCCInsert, ResourceStrings2.Lookup(-734812806));
            this.linkLabelBCCInsert.Name = ResourceStrings2.Lookup(-734812806);
            this.linkLabelBCCInsert.TabStop = true;
            this.linkLabelBCCInsert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBCCInsert_LinkClicked);
            this.linkLabelBCCInsert.MouseUp += new System.Windows.Forms.MouseEventHandler(this.linkLabelBCCInsert_MouseUp);
            // 
            // contextMenuStripPlaceholders
            // 
            resources.ApplyResources(this.contextMenuStripPlaceholders, ResourceStrings2.Lookup(-734812899));
            this.contextMenuStripPlaceholders.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.contextMenuStripPlaceholders.Name = ResourceStrings2.Lookup(-734810350);
            this.contextMenuStripPlaceholders.Tag = ResourceStrings2.Lookup(-734810336);
            // 
            // contextMenuStripCSVPlaceholders
            // 
            resources.ApplyResources(this.contextMenuStripCSVPlaceholders, ResourceStrings2.Lookup(-734812888));
            this.contextMenuStripCSVPlaceholders.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.contextMenuStripCSVPlaceholders.Name = ResourceStrings2.Lookup(-734810350);
            this.contextMenuStripCSVPlaceholders.Tag = ResourceStrings2.Lookup(-734810336);
            // 
            // contextMenuStripFixed
            // 
            resources.ApplyResources(this.contextMenuStripFixed, ResourceStrings2.Lookup(-734812480));
            this.contextMenuStripFixed.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.contextMenuStripFixed.Name = ResourceStrings2.Lookup(-734810350);
            this.contextMenuStripFixed.Tag = string.Empty;
            // 
            // UC_SendEmail
            // 
            resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = ResourceStrings2.Lookup(-734812456);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tableLayoutPanelPlaceholder.ResumeLayout(false);
            this.tableLayoutPanelPlaceholder.PerformLayout();
            this.tableLayoutPanelFixed.ResumeLayout(false);
            this.tableLayoutPanelFixed.PerformLayout();
            this.tableLayoutPanelFixedHeader.ResumeLayout(false);
            this.tableLayoutPanelFixedHeader.PerformLayout();
            this.tableLayoutPanelCSV.ResumeLayout(false);
            this.tableLayoutPanelCSV.PerformLayout();
            this.tableLayoutPanelCSVFile.ResumeLayout(false);
            this.tableLayoutPanelCSVFile.PerformLayout();
            this.tableLayoutPanelCSVSettings.ResumeLayout(false);
            this.tableLayoutPanelCSVSettings.PerformLayout();
            this.tableLayoutPanelCSVIndexes.ResumeLayout(false);
            this.tableLayoutPanelCSVIndexes.PerformLayout();
            this.tableLayoutPanelCSVIndexEmail.ResumeLayout(false);
            this.tableLayoutPanelCSVIndexEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCSVIndexEmailAddress)).EndInit();
            this.tableLayoutPanelCSVIndexPlaceholder.ResumeLayout(false);
            this.tableLayoutPanelCSVIndexPlaceholder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCSVIndexPlaceholder)).EndInit();
            this.tableLayoutPanelCopies.ResumeLayout(false);
            this.tableLayoutPanelCopies.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPlaceholder;
        private System.Windows.Forms.Label labelPlaceholder;
        private System.Windows.Forms.TextBox textBoxPlaceholder;
        private System.Windows.Forms.ComboBox comboBoxRecipientType;
        private System.Windows.Forms.Label labelRecipientType;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFixed;
        private System.Windows.Forms.TextBox textBoxFixedEmailAddress;
        private System.Windows.Forms.LinkLabel linkLabelPlaceholderInsert;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCSV;
        private System.Windows.Forms.Label labelCSVFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCSVFile;
        private System.Windows.Forms.TextBox textBoxCSVFilePath;
        private System.Windows.Forms.Button buttonBrowseCSV;
        private System.Windows.Forms.LinkLabel linkLabelCSVPlaceholderInsert;
        private System.Windows.Forms.Label labelCSVPlaceholder;
        private System.Windows.Forms.TextBox textBoxCSVPlaceholder;
        private System.Windows.Forms.TextBox textBoxBCC;
        private System.Windows.Forms.Label labelBCC;
        private System.Windows.Forms.Label labelCSVDelimiter;
        private System.Windows.Forms.TextBox textBoxCSVDelimiter;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPlaceholders;
        private System.Windows.Forms.Label labelPreview;
        private System.Windows.Forms.Label labelPreviewTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFixedHeader;
        private System.Windows.Forms.Label labelFixed;
        private System.Windows.Forms.Label labelFixedHint;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCSVSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCSVIndexes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCSVIndexEmail;
        private System.Windows.Forms.NumericUpDown numericUpDownCSVIndexEmailAddress;
        private System.Windows.Forms.Label labelCSVIndexEmailAddressValue;
        private System.Windows.Forms.Label labelCSVIndexPlaceholder;
        private System.Windows.Forms.Label labelCSVIndexEmailAddress;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCSVIndexPlaceholder;
        private System.Windows.Forms.NumericUpDown numericUpDownCSVIndexPlaceholder;
        private System.Windows.Forms.Label labelCSVIndexPlaceholderValue;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCSVPlaceholders;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCopies;
        private System.Windows.Forms.LinkLabel linkLabelCCInsert;
        private System.Windows.Forms.Label labelCC;
        private System.Windows.Forms.TextBox textBoxCC;
        private System.Windows.Forms.LinkLabel linkLabelBCCInsert;
        private System.Windows.Forms.LinkLabel linkLabelFixedInsert;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFixed;
    }
