partial class FileFilterPanel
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


    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileFilterPanel));
        PDFShared.Classes.DateFilter dateFilter3 = new PDFShared.Classes.DateFilter();
        PDFShared.Classes.DateFilter dateFilter4 = new PDFShared.Classes.DateFilter();
        PDFShared.Classes.FileSizeFilter fileSizeFilter1 = new PDFShared.Classes.FileSizeFilter();
        PDFShared.Classes.FileSizeValue fileSizeValue1 = new PDFShared.Classes.FileSizeValue();
        PDFShared.Classes.FileSizeValue fileSizeValue2 = new PDFShared.Classes.FileSizeValue();
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.chkSpaces = new System.Windows.Forms.CheckBox();
        this.ucFileDateModifiedFilter = new DateFilterPanel();
        this.ucFileDateCreatedFilter = new DateFilterPanel();
        this.ucFileSizeFilter = new FileSizeFilterControl();
        this.ucFileFolderPathFilter = new ContainsFilterEditor();
        this.ucFileNameFilter = new FilterPairControl();
        this.mainLayout.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, "tableLayoutPanel1");
        this.mainLayout.Controls.Add(this.chkSpaces, 0, 5);
        this.mainLayout.Controls.Add(this.ucFileDateModifiedFilter, 0, 4);
        this.mainLayout.Controls.Add(this.ucFileDateCreatedFilter, 0, 3);
        this.mainLayout.Controls.Add(this.ucFileSizeFilter, 0, 2);
        this.mainLayout.Controls.Add(this.ucFileFolderPathFilter, 0, 1);
        this.mainLayout.Controls.Add(this.ucFileNameFilter, 0, 0);
        this.mainLayout.Name = "tableLayoutPanel1";
        // 
        // chkSpaces
        // 
        resources.ApplyResources(this.chkSpaces, "chkSpaces");
        this.chkSpaces.Name = "chkSpaces";
        this.chkSpaces.UseVisualStyleBackColor = true;
        // 
        // ucFileDateModifiedFilter
        // 
        resources.ApplyResources(this.ucFileDateModifiedFilter, "ucFileDateModifiedFilter");
        dateFilter3.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
        dateFilter3.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
        dateFilter3.Operator = PDFShared.Classes.DateFilter.ComparisonOperators.None;
        dateFilter3.Period = PDFShared.Classes.DateFilter.Periods.Days;
        dateFilter3.Value = 1;
        this.ucFileDateModifiedFilter.ApplyFilter(dateFilter3);
        this.ucFileDateModifiedFilter.Name = "ucFileDateModifiedFilter";
        // 
        // ucFileDateCreatedFilter
        // 
        resources.ApplyResources(this.ucFileDateCreatedFilter, "ucFileDateCreatedFilter");
        dateFilter4.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
        dateFilter4.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
        dateFilter4.Operator = PDFShared.Classes.DateFilter.ComparisonOperators.None;
        dateFilter4.Period = PDFShared.Classes.DateFilter.Periods.Days;
        dateFilter4.Value = 1;
        this.ucFileDateCreatedFilter.ApplyFilter(dateFilter4);
        this.ucFileDateCreatedFilter.Name = "ucFileDateCreatedFilter";
        // 
        // ucFileSizeFilter
        // 
        resources.ApplyResources(this.ucFileSizeFilter, "ucFileSizeFilter");
        fileSizeFilter1.Operator = PDFShared.Classes.FileSizeFilter.ComparisonOperators.None;
        fileSizeValue1.Unit = PDFShared.Classes.FileSizeValue.Units.B;
        fileSizeValue1.Value = 0;
        fileSizeFilter1.Value1 = fileSizeValue1;
        fileSizeValue2.Unit = PDFShared.Classes.FileSizeValue.Units.B;
        fileSizeValue2.Value = 0;
        fileSizeFilter1.Value2 = fileSizeValue2;
        this.ucFileSizeFilter.SetFilter(fileSizeFilter1);
        this.ucFileSizeFilter.Name = "ucFileSizeFilter";
        // 
        // ucFileFolderPathFilter
        // 
        resources.ApplyResources(this.ucFileFolderPathFilter, "ucFileFolderPathFilter");
        this.ucFileFolderPathFilter.PrimaryFilter = "";
        this.ucFileFolderPathFilter.SecondaryFilter = "";
        this.ucFileFolderPathFilter.Name = "ucFileFolderPathFilter";
        this.ucFileFolderPathFilter.FilterChanged = null;
        // 
        // ucFileNameFilter
        // 
        resources.ApplyResources(this.ucFileNameFilter, "ucFileNameFilter");
        this.ucFileNameFilter.PrimaryFilter = "";
        this.ucFileNameFilter.SecondaryFilter = "";
        this.ucFileNameFilter.Name = "ucFileNameFilter";
        this.ucFileNameFilter.FilterChanged = null;
        // 
        // FileFilterPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.DoubleBuffered = true;
        this.Name = "PDFFilterControl";
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.CheckBox chkSpaces;
    private DateFilterPanel ucFileDateModifiedFilter;
    private DateFilterPanel ucFileDateCreatedFilter;
    private FileSizeFilterControl ucFileSizeFilter;
    private ContainsFilterEditor ucFileFolderPathFilter;
    private FilterPairControl ucFileNameFilter;
}
