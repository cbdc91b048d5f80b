using System.Linq;

partial class PagePrintSettingsDialogControl
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private System.Windows.Forms.Button button_PageRangeAll;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label_Line1;
    private System.Windows.Forms.Label label161;
    private System.Windows.Forms.Label label_PrinterName;
    private System.Windows.Forms.Button button_PageRange;
    private System.Windows.Forms.PrintDialog printDialog;
    private System.Windows.Forms.Label label_Line2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.NumericUpDown numericUpDown_ScalingInPercent;
    private System.Windows.Forms.Label label162;
    private System.Windows.Forms.CheckBox checkBox_AutoCenter;
    private System.Windows.Forms.CheckBox checkBox_AutoRotate;
    private System.Windows.Forms.ComboBox comboBox_SizeMode;
    private System.Windows.Forms.CheckBox checkBox_UsePrintersDefaultPrintSettings;

    public PagePrintSettingsDialogControl()
    {
        this.InitializeComponents();
    }

    private void button_PrintSettings_Click(object sender, System.EventArgs e)
    {
        this.printDialog.ShowDialog();
        this.AssignValuesToControls();
    }

    private void button_PageRange_Click(object sender, System.EventArgs e)
    {
    using (PageRangeDialog dialog = new PageRangeDialog())
    {
        dialog.SetPageRange(this.currentPageRange);
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            this.currentPageRange = dialog.GetPageRange();
            this.AssignValuesToControls();
        }
    }
    }

    public void WritePageSettingsToControl(PDFShared.Classes.PagePrintSettings printSettings)
    {
        this.printDialog.PrinterSettings.PrintFileName = ResourceStrings2.Lookup(-734815554);
        printSettings.AssignFromPageSettings(this.printDialog.PrinterSettings);
        printSettings.PageRange.Range = this.currentPageRange.Range;
        printSettings.PageRange.FromPage = this.currentPageRange.FromPage;
        printSettings.PageRange.FromPageRelation = this.currentPageRange.FromPageRelation;
        printSettings.PageRange.ToPage = this.currentPageRange.ToPage;
        printSettings.PageRange.ToPageRelation = this.currentPageRange.ToPageRelation;
        printSettings.AutoRotateOption = (this.checkBox_AutoRotate.Checked) ? PDFShared.Classes.PagePrintSettings.AutoRotateOptions.DoAutoRotate : PDFShared.Classes.PagePrintSettings.AutoRotateOptions.DoNotAutoRotate;
        printSettings.AutoCenterOption = (this.checkBox_AutoCenter.Checked) ? PDFShared.Classes.PagePrintSettings.AutoCenterOptions.DoAutoCenter : PDFShared.Classes.PagePrintSettings.AutoCenterOptions.DoNotAutoCenter;
        printSettings.PrintSizeModeOption = this.comboBox_SizeMode.SelectedValue as PDFShared.Classes.PagePrintSettings.PrintSizeModeOptions? ?? printSettings.PrintSizeModeOption;
        printSettings.ScalingInPercent = (int)this.numericUpDown_ScalingInPercent.Value;
        printSettings.UsePrintersDefaultPrintSettings = this.checkBox_UsePrintersDefaultPrintSettings.Checked;
    }

    public void LoadSettings(PDFShared.Classes.PagePrintSettings printSettings)
    {
        if (this.comboBox_SizeMode.DataSource == null)
        {
            this.AssignComboBox();
        }
        printSettings.AssignToPrinterSettings(this.printDialog.PrinterSettings);
        printSettings.AssignToPageSettings(this.printDialog.PrinterSettings.DefaultPageSettings);
        this.printDialog.PrinterSettings.PrintFileName = ResourceStrings2.Lookup(-734815554);

        this.currentPageRange = printSettings.PageRange;
        this.checkBox_AutoRotate.Checked = (printSettings.AutoRotateOption == PDFShared.Classes.PagePrintSettings.AutoRotateOptions.DoAutoRotate);
        this.checkBox_AutoCenter.Checked = (printSettings.AutoCenterOption == PDFShared.Classes.PagePrintSettings.AutoCenterOptions.DoAutoCenter);
        this.comboBox_SizeMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_SizeMode_SelectedIndexChanged);
        this.comboBox_SizeMode.SelectedValue = printSettings.PrintSizeModeOption;
        this.numericUpDown_ScalingInPercent.Value = (decimal)printSettings.ScalingInPercent;
        this.checkBox_UsePrintersDefaultPrintSettings.Checked = printSettings.UsePrintersDefaultPrintSettings;

        this.AssignValuesToControls();
        this.TogglePrintScalingControls();
    }

    private void TogglePrintScalingControls()
    {
        this.tableLayoutPanel2.Visible = (this.comboBox_SizeMode.SelectedValue as PDFShared.Classes.PagePrintSettings.PrintSizeModeOptions? == PDFShared.Classes.PagePrintSettings.PrintSizeModeOptions.CustomScale);
    }

    private void AssignValuesToControls()
    {
        this.label_PrinterName.Text = this.printDialog.PrinterSettings.PrinterName;
        this.label_Line1.Text = this.currentPageRange.GetLine1();
        this.label_Line2.Text = this.currentPageRange.GetLine2();
    }

    private void AssignComboBox()
    {
        this.comboBox_SizeMode.DisplayMember = "Value";
        this.comboBox_SizeMode.ValueMember = "Key";
        this.comboBox_SizeMode.DataSource = (
                                            from PDFShared.Classes.PagePrintSettings.PrintSizeModeOptions printSizeModeOption in (
                                                                                                                                   from PDFShared.Classes.PagePrintSettings.PrintSizeModeOptions enumItem in System.Enum.GetValues((typeof(PDFShared.Classes.PagePrintSettings.PrintSizeModeOptions))).Cast<PDFShared.Classes.PagePrintSettings.PrintSizeModeOptions>()
                                                                                                                                   where enumItem != PDFShared.Classes.PagePrintSettings.PrintSizeModeOptions.FitPDFToPrinterMargins
                                                                                                                                   select enumItem
                                                                                                                                 )
                                            select new { Key = printSizeModeOption, Value = PDFShared.Classes.PagePrintSettings.GetPrintSizeModeOptionsDescription(printSizeModeOption) }
                                            ).ToList();
    }

    private void comboBox_SizeMode_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        this.TogglePrintScalingControls();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponents()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PagePrintSettingsDialogControl));
        this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
        this.checkBox_UsePrintersDefaultPrintSettings = new System.Windows.Forms.CheckBox();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.numericUpDown_ScalingInPercent = new System.Windows.Forms.NumericUpDown();
        this.label162 = new System.Windows.Forms.Label();
        this.checkBox_AutoCenter = new System.Windows.Forms.CheckBox();
        this.checkBox_AutoRotate = new System.Windows.Forms.CheckBox();
        this.comboBox_SizeMode = new System.Windows.Forms.ComboBox();
        this.label_Line1 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.button_PageRangeAll = new System.Windows.Forms.Button();
        this.label161 = new System.Windows.Forms.Label();
        this.label_PrinterName = new System.Windows.Forms.Label();
        this.button_PageRange = new System.Windows.Forms.Button();
        this.label_Line2 = new System.Windows.Forms.Label();
        this.printDialog = new System.Windows.Forms.PrintDialog();
        this.tableLayoutPanel4.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ScalingInPercent)).BeginInit();
        this.SuspendLayout();
        resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
        this.tableLayoutPanel4.Controls.Add(this.checkBox_UsePrintersDefaultPrintSettings, 0, 6);
        this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel2, 1, 5);
        this.tableLayoutPanel4.Controls.Add(this.checkBox_AutoCenter, 0, 4);
        this.tableLayoutPanel4.Controls.Add(this.checkBox_AutoRotate, 0, 3);
        this.tableLayoutPanel4.Controls.Add(this.comboBox_SizeMode, 0, 5);
        this.tableLayoutPanel4.Controls.Add(this.label_Line1, 2, 1);
        this.tableLayoutPanel4.Controls.Add(this.label4, 1, 1);
        this.tableLayoutPanel4.Controls.Add(this.button_PageRangeAll, 0, 0);
        this.tableLayoutPanel4.Controls.Add(this.label161, 1, 0);
        this.tableLayoutPanel4.Controls.Add(this.label_PrinterName, 2, 0);
        this.tableLayoutPanel4.Controls.Add(this.button_PageRange, 0, 1);
        this.tableLayoutPanel4.Controls.Add(this.label_Line2, 2, 2);
        this.tableLayoutPanel4.Name = "tableLayoutPanel4";
        // 
        // checkBox_UsePrintersDefaultPrintSettings
        // 
        resources.ApplyResources(this.checkBox_UsePrintersDefaultPrintSettings, "checkBox_UsePrintersDefaultPrintSettings");
        this.tableLayoutPanel4.SetColumnSpan(this.checkBox_UsePrintersDefaultPrintSettings, 3);
        this.checkBox_UsePrintersDefaultPrintSettings.Name = "checkBox_UsePrintersDefaultPrintSettings";
        this.checkBox_UsePrintersDefaultPrintSettings.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
        this.tableLayoutPanel2.Controls.Add(this.numericUpDown_ScalingInPercent, 0, 0);
        this.tableLayoutPanel2.Controls.Add(this.label162, 1, 0);
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        // 
        // numericUpDown_ScalingInPercent
        // 
        resources.ApplyResources(this.numericUpDown_ScalingInPercent, "numericUpDown_ScalingInPercent");
        this.numericUpDown_ScalingInPercent.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
        this.numericUpDown_ScalingInPercent.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.numericUpDown_ScalingInPercent.Name = "numericUpDown_ScalingInPercent";
        this.numericUpDown_ScalingInPercent.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
        // 
        // label162
        // 
        resources.ApplyResources(this.label162, "label162");
        this.label162.Name = "label162";
        // 
        // checkBox_AutoCenter
        // 
        resources.ApplyResources(this.checkBox_AutoCenter, "checkBox_AutoCenter");
        this.tableLayoutPanel4.SetColumnSpan(this.checkBox_AutoCenter, 2);
        this.checkBox_AutoCenter.Name = "checkBox_AutoCenter";
        this.checkBox_AutoCenter.UseVisualStyleBackColor = true;
        // 
        // checkBox_AutoRotate
        // 
        resources.ApplyResources(this.checkBox_AutoRotate, "checkBox_AutoRotate");
        this.tableLayoutPanel4.SetColumnSpan(this.checkBox_AutoRotate, 2);
        this.checkBox_AutoRotate.Name = "checkBox_AutoRotate";
        this.checkBox_AutoRotate.UseVisualStyleBackColor = true;
        // 
        // comboBox_SizeMode
        // 
        resources.ApplyResources(this.comboBox_SizeMode, "comboBox_SizeMode");
        this.tableLayoutPanel4.SetColumnSpan(this.comboBox_SizeMode, 2);
        this.comboBox_SizeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox_SizeMode.DropDownWidth = 241;
        this.comboBox_SizeMode.FormattingEnabled = true;
        this.comboBox_SizeMode.Items.AddRange(new object[] { resources.GetString("comboBox_SizeMode.Items") });
        this.comboBox_SizeMode.Name = "comboBox_SizeMode";
        // 
        // label_Line1
        // 
        resources.ApplyResources(this.label_Line1, "label_Line1");
        this.label_Line1.Name = "label_Line1";
        // 
        // label4
        // 
        resources.ApplyResources(this.label4, "label4");
        this.label4.Name = "label4";
        // 
        // button_PageRangeAll
        // 
        resources.ApplyResources(this.button_PageRangeAll, "button_PageRangeAll");
        this.button_PageRangeAll.Name = "button_PageRangeAll";
        this.button_PageRangeAll.UseVisualStyleBackColor = true;
        this.button_PageRangeAll.Click += new System.EventHandler(this.button_PrintSettings_Click);
        // 
        // label161
        // 
        resources.ApplyResources(this.label161, "label161");
        this.label161.Name = "label161";
        // 
        // label_PrinterName
        // 
        resources.ApplyResources(this.label_PrinterName, "label_PrinterName");
        this.label_PrinterName.Name = "label_PrinterName";
        // 
        // button_PageRange
        // 
        resources.ApplyResources(this.button_PageRange, "button_PageRange");
        this.button_PageRange.Name = "button_PageRange";
        this.button_PageRange.UseVisualStyleBackColor = true;
        this.button_PageRange.Click += new System.EventHandler(this.button_PageRange_Click);
        // 
        // label_Line2
        // 
        resources.ApplyResources(this.label_Line2, "label_Line2");
        this.label_Line2.Name = "label_Line2";
        // 
        // printDialog
        // 
        this.printDialog.AllowSomePages = true;
        this.printDialog.UseEXDialog = true;
        // 
        // PagePrintSettingsDialogControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel4);
        this.DoubleBuffered = true;
        this.Name = "PagePrintSettingsDialogControl";
        this.tableLayoutPanel4.ResumeLayout(false);
        this.tableLayoutPanel4.PerformLayout();
        this.tableLayoutPanel2.ResumeLayout(false);
        this.tableLayoutPanel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ScalingInPercent)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
