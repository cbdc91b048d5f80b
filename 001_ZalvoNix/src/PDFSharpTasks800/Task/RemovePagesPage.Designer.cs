namespace PDFSharpTasks800.Task
{
    partial class RemovePagesPage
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemovePagesPage));
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.FeatureFlags = new TaskTypePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label_RemovalCriterion = new System.Windows.Forms.Label();
            this.comboBox_RemovalCriterion = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanelBarcodeSettings = new System.Windows.Forms.TableLayoutPanel();
            this.labelBarcodeFormat = new System.Windows.Forms.Label();
            this.comboBox_BarcodeFormat = new System.Windows.Forms.ComboBox();
            this.labelBarcodePreprocessing = new System.Windows.Forms.Label();
            this.comboBox_BarcodePreprocessing = new System.Windows.Forms.ComboBox();
            this.TextValueMultiple_RemovePagesContaining = new ContainsFilterEditor();
            this.checkBoxRemovePagesWithoutBarcode = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanelMinCharacters = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxRemovePagesWithoutXCharacters = new System.Windows.Forms.CheckBox();
            this.numericUpDownMinCharacters = new System.Windows.Forms.NumericUpDown();
            this.labelMinimumNumberOfCharacters = new System.Windows.Forms.Label();
            this.panelPageContents = new System.Windows.Forms.Panel();
            this.label_PagesToRemove = new System.Windows.Forms.Label();
            this.comboBox_PageNumberOption = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelPageRanges = new System.Windows.Forms.Label();
            this.textBoxPageRanges = new System.Windows.Forms.TextBox();
            this.labelPageRangesHint = new System.Windows.Forms.Label();
            this.textPageProcessingSettings = new TextPageProcessingSettings();
            this.textValueCollectionPageProcessingSettings = new DateExtractionControl();
            this.pageProcessingSettings = new ExecutionSettingsControl();
            this.mainLayout.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanelBarcodeSettings.SuspendLayout();
            this.flowLayoutPanelMinCharacters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinCharacters)).BeginInit();
            this.panelPageContents.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            resources.ApplyResources(this.mainLayout, "layoutRoot");
            this.mainLayout.Controls.Add(this.FeatureFlags, 0, 0);
            this.mainLayout.Controls.Add(this.groupBox2, 0, 1);
            this.mainLayout.Controls.Add(this.textPageProcessingSettings, 0, 2);
            this.mainLayout.Controls.Add(this.textValueCollectionPageProcessingSettings, 0, 3);
            this.mainLayout.Controls.Add(this.pageProcessingSettings, 0, 4);
            this.mainLayout.Name = "layoutRoot";
            // 
            // FeatureFlags
            // 
            resources.ApplyResources(this.FeatureFlags, "header1");
            this.FeatureFlags.BackColor = System.Drawing.SystemColors.Window;
            this.FeatureFlags.Name = "header1";
            this.FeatureFlags.SetChangedHandler(null);
            this.FeatureFlags.SetSettingsType(PDFShared.Classes.TaskSettings.Types.None);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.ForeColor = System.Drawing.Color.Gray;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanelBarcodeSettings, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.TextValueMultiple_RemovePagesContaining, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxRemovePagesWithoutBarcode, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanelMinCharacters, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.panelPageContents, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 6);
            this.tableLayoutPanel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.label_RemovalCriterion);
            this.flowLayoutPanel2.Controls.Add(this.comboBox_RemovalCriterion);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // label_RemovalCriterion
            // 
            resources.ApplyResources(this.label_RemovalCriterion, "label_RemovalCriterion");
            this.label_RemovalCriterion.Name = "label_RemovalCriterion";
            // 
            // comboBox_RemovalCriterion
            // 
            this.comboBox_RemovalCriterion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RemovalCriterion.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_RemovalCriterion, "comboBox_RemovalCriterion");
            this.comboBox_RemovalCriterion.Name = "comboBox_RemovalCriterion";
            this.comboBox_RemovalCriterion.SelectedIndexChanged += new System.EventHandler(this.ComboBox_RemovalCriterion_SelectedIndexChanged);
            // 
            // tableLayoutPanelBarcodeSettings
            // 
            resources.ApplyResources(this.tableLayoutPanelBarcodeSettings, "tableLayoutPanelBarcodeSettings");
            this.tableLayoutPanelBarcodeSettings.Controls.Add(this.labelBarcodeFormat, 0, 0);
            this.tableLayoutPanelBarcodeSettings.Controls.Add(this.comboBox_BarcodeFormat, 0, 1);
            this.tableLayoutPanelBarcodeSettings.Controls.Add(this.labelBarcodePreprocessing, 1, 0);
            this.tableLayoutPanelBarcodeSettings.Controls.Add(this.comboBox_BarcodePreprocessing, 1, 1);
            this.tableLayoutPanelBarcodeSettings.Name = "tableLayoutPanelBarcodeSettings";
            // 
            // labelBarcodeFormat
            // 
            resources.ApplyResources(this.labelBarcodeFormat, "labelBarcodeFormat");
            this.labelBarcodeFormat.Name = "labelBarcodeFormat";
            // 
            // comboBox_BarcodeFormat
            // 
            this.comboBox_BarcodeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BarcodeFormat.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_BarcodeFormat, "comboBox_BarcodeFormat");
            this.comboBox_BarcodeFormat.Name = "comboBox_BarcodeFormat";
            // 
            // labelBarcodePreprocessing
            // 
            resources.ApplyResources(this.labelBarcodePreprocessing, "labelBarcodePreprocessing");
            this.labelBarcodePreprocessing.Name = "labelBarcodePreprocessing";
            // 
            // comboBox_BarcodePreprocessing
            // 
            this.comboBox_BarcodePreprocessing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BarcodePreprocessing.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_BarcodePreprocessing, "comboBox_BarcodePreprocessing");
            this.comboBox_BarcodePreprocessing.Name = "comboBox_BarcodePreprocessing";
            // 
            // TextValueMultiple_RemovePagesContaining
            // 
            resources.ApplyResources(this.TextValueMultiple_RemovePagesContaining, "TextValueMultiple_RemovePagesContaining");
            this.TextValueMultiple_RemovePagesContaining.Name = "TextValueMultiple_RemovePagesContaining";
            // 
            // checkBoxRemovePagesWithoutBarcode
            // 
            resources.ApplyResources(this.checkBoxRemovePagesWithoutBarcode, "checkBoxRemovePagesWithoutBarcode");
            this.checkBoxRemovePagesWithoutBarcode.Name = "checkBoxRemovePagesWithoutBarcode";
            this.checkBoxRemovePagesWithoutBarcode.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanelMinCharacters
            // 
            resources.ApplyResources(this.flowLayoutPanelMinCharacters, "flowLayoutPanelMinCharacters");
            this.flowLayoutPanelMinCharacters.Controls.Add(this.checkBoxRemovePagesWithoutXCharacters);
            this.flowLayoutPanelMinCharacters.Controls.Add(this.numericUpDownMinCharacters);
            this.flowLayoutPanelMinCharacters.Controls.Add(this.labelMinimumNumberOfCharacters);
            this.flowLayoutPanelMinCharacters.Name = "flowLayoutPanelMinCharacters";
            // 
            // checkBoxRemovePagesWithoutXCharacters
            // 
            resources.ApplyResources(this.checkBoxRemovePagesWithoutXCharacters, "checkBoxRemovePagesWithoutXCharacters");
            this.checkBoxRemovePagesWithoutXCharacters.Name = "checkBoxRemovePagesWithoutXCharacters";
            this.checkBoxRemovePagesWithoutXCharacters.UseVisualStyleBackColor = true;
            this.checkBoxRemovePagesWithoutXCharacters.CheckedChanged += new System.EventHandler(this.CheckBox_RemovePagesWithoutXCharacters_CheckedChanged);
            // 
            // numericUpDownMinCharacters
            // 
            resources.ApplyResources(this.numericUpDownMinCharacters, "numericUpDownMinCharacters");
            this.numericUpDownMinCharacters.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownMinCharacters.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMinCharacters.Name = "numericUpDownMinCharacters";
            this.numericUpDownMinCharacters.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // labelMinimumNumberOfCharacters
            // 
            resources.ApplyResources(this.labelMinimumNumberOfCharacters, "labelMinimumNumberOfCharacters");
            this.labelMinimumNumberOfCharacters.Name = "labelMinimumNumberOfCharacters";
            // 
            // panelPageContents
            // 
            resources.ApplyResources(this.panelPageContents, "panelPageContents");
            this.panelPageContents.Controls.Add(this.label_PagesToRemove);
            this.panelPageContents.Controls.Add(this.comboBox_PageNumberOption);
            this.panelPageContents.Name = "panelPageContents";
            // 
            // label_PagesToRemove
            // 
            resources.ApplyResources(this.label_PagesToRemove, "label_PagesToRemove");
            this.label_PagesToRemove.Name = "label_PagesToRemove";
            // 
            // comboBox_PageNumberOption
            // 
            this.comboBox_PageNumberOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PageNumberOption.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_PageNumberOption, "comboBox_PageNumberOption");
            this.comboBox_PageNumberOption.Name = "comboBox_PageNumberOption";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.labelPageRanges);
            this.panel1.Controls.Add(this.textBoxPageRanges);
            this.panel1.Controls.Add(this.labelPageRangesHint);
            this.panel1.Name = "panel1";
            // 
            // labelPageRanges
            // 
            resources.ApplyResources(this.labelPageRanges, "labelPageRanges");
            this.labelPageRanges.Name = "labelPageRanges";
            // 
            // textBoxPageRanges
            // 
            resources.ApplyResources(this.textBoxPageRanges, "textBoxPageRanges");
            this.textBoxPageRanges.Name = "textBoxPageRanges";
            // 
            // labelPageRangesHint
            // 
            resources.ApplyResources(this.labelPageRangesHint, "labelPageRangesHint");
            this.labelPageRangesHint.ForeColor = System.Drawing.Color.Gray;
            this.labelPageRangesHint.Name = "labelPageRangesHint";
            // 
            // textPageProcessingSettings
            // 
            resources.ApplyResources(this.textPageProcessingSettings, "textPageProcessingSettings");
            this.textPageProcessingSettings.BackColor = System.Drawing.SystemColors.Window;
            this.textPageProcessingSettings.Name = "textPageProcessingSettings";
            this.textPageProcessingSettings.SetSettingsType(PDFShared.Classes.TaskSettings.Types.None);
            // 
            // textValueCollectionPageProcessingSettings
            // 
            resources.ApplyResources(this.textValueCollectionPageProcessingSettings, "textValueCollectionPageProcessingSettings");
            this.textValueCollectionPageProcessingSettings.BackColor = System.Drawing.SystemColors.Window;
            this.textValueCollectionPageProcessingSettings.Name = "textValueCollectionPageProcessingSettings";
            this.textValueCollectionPageProcessingSettings.SetSettingsType(PDFShared.Classes.TaskSettings.Types.None);
            // 
            // pageProcessingSettings
            // 
            resources.ApplyResources(this.pageProcessingSettings, "pageProcessingSettings");
            this.pageProcessingSettings.BackColor = System.Drawing.SystemColors.Window;
            this.pageProcessingSettings.Name = "pageProcessingSettings";
            this.pageProcessingSettings.SetSettingsType(PDFShared.Classes.TaskSettings.Types.None);
            // 
            // RemovePagesPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mainLayout);
            this.DoubleBuffered = true;
            this.Name = "RemovePagesPage";
            this.Load += new System.EventHandler(this.RemovePagesPage_Load);
            this.mainLayout.ResumeLayout(false);
            this.mainLayout.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tableLayoutPanelBarcodeSettings.ResumeLayout(false);
            this.tableLayoutPanelBarcodeSettings.PerformLayout();
            this.flowLayoutPanelMinCharacters.ResumeLayout(false);
            this.flowLayoutPanelMinCharacters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinCharacters)).EndInit();
            this.panelPageContents.ResumeLayout(false);
            this.panelPageContents.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mainLayout;
        private TaskTypePicker FeatureFlags;
        private TextPageProcessingSettings textPageProcessingSettings;
        private System.Windows.Forms.GroupBox groupBox2;
        private DateExtractionControl textValueCollectionPageProcessingSettings;
        private ExecutionSettingsControl pageProcessingSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label_RemovalCriterion;
        private System.Windows.Forms.ComboBox comboBox_RemovalCriterion;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBarcodeSettings;
        private System.Windows.Forms.Label labelBarcodeFormat;
        private System.Windows.Forms.ComboBox comboBox_BarcodeFormat;
        private System.Windows.Forms.Label labelBarcodePreprocessing;
        private System.Windows.Forms.ComboBox comboBox_BarcodePreprocessing;
        private ContainsFilterEditor TextValueMultiple_RemovePagesContaining;
        private System.Windows.Forms.CheckBox checkBoxRemovePagesWithoutBarcode;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMinCharacters;
        private System.Windows.Forms.CheckBox checkBoxRemovePagesWithoutXCharacters;
        private System.Windows.Forms.NumericUpDown numericUpDownMinCharacters;
        private System.Windows.Forms.Label labelMinimumNumberOfCharacters;
        private System.Windows.Forms.Panel panelPageContents;
        private System.Windows.Forms.Label label_PagesToRemove;
        private System.Windows.Forms.ComboBox comboBox_PageNumberOption;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelPageRanges;
        private System.Windows.Forms.TextBox textBoxPageRanges;
        private System.Windows.Forms.Label labelPageRangesHint;
    }
}
