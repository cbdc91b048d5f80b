using System;
using System.Linq;
using System.Windows.Forms;

using PDFShared.Classes._Filter;

public sealed class PageNumberOddEvenFilterEditor : UserControl
{
    #region Components

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.GroupBox gbxFilter;

    private System.Windows.Forms.Panel pnlFilterBody;

    private System.Windows.Forms.TableLayoutPanel tblFilterBody;

    private System.Windows.Forms.ComboBox cboForm;

    #endregion

    #region Constructors and Destructors

    public PageNumberOddEvenFilterEditor()
    {
        this.InitializeComponent();
        this.cboForm.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
    }

    #endregion

    #region Public Methods and Operators

    public PageNumberOddEvenFilter GetFilter()
    {
        if (this.cboForm.DataSource == null)
        {
            return new PageNumberOddEvenFilter();
        }

        var filter = new PageNumberOddEvenFilter
                     {
                         Operator = (PageNumberOddEvenFilter.ComparisonOperators)this.cboForm.SelectedValue
                     };

        return filter;
    }

    public void SetFilter(PageNumberOddEvenFilter value)
    {
        if (this.cboForm.DataSource == null)
        {
            this.PopulateDropdownOptions();
        }

        this.cboForm.SelectedValue = value.Operator;
    }

    public string GetFilterDescription()
    {
        return this.gbxFilter.Text;
    }

    [System.ComponentModel.Localizable(true)]
    public string FilterDescription
    {
        set
        {
            this.gbxFilter.Text = value;
        }
    }

    #endregion

    #region Methods

    private void PopulateDropdownOptions()
    {
        this.cboForm.DisplayMember = "Key";
        this.cboForm.ValueMember = "Value";
        this.cboForm.DataSource =
            Enum.GetValues(typeof(PageNumberOddEvenFilter.ComparisonOperators)).Cast<PageNumberOddEvenFilter.ComparisonOperators>()
                .Select(x => new DisplayItem<PageNumberOddEvenFilter.ComparisonOperators, string>(x, PageNumberOddEvenFilter.GetOperatorName(x)))
                .ToList();
    }

    protected override void Dispose(bool Dispose2)
    {
        if (Dispose2 && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(Dispose2);
    }

    private void InitializeComponent()
    {
        this.gbxFilter = new System.Windows.Forms.GroupBox();
        this.pnlFilterBody = new System.Windows.Forms.Panel();
        this.tblFilterBody = new System.Windows.Forms.TableLayoutPanel();
        this.cboForm = new System.Windows.Forms.ComboBox();
        this.gbxFilter.SuspendLayout();
        this.pnlFilterBody.SuspendLayout();
        this.tblFilterBody.SuspendLayout();
        this.SuspendLayout();

        // 
        // gbxFilter
        // 
        this.gbxFilter.Controls.Add(this.pnlFilterBody);
        this.gbxFilter.Dock = System.Windows.Forms.DockStyle.Top;
        this.gbxFilter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
        this.gbxFilter.Location = new System.Drawing.Point(0, 0);
        this.gbxFilter.Margin = new System.Windows.Forms.Padding(6);
        this.gbxFilter.Name = "gbxFilter";
        this.gbxFilter.Padding = new System.Windows.Forms.Padding(6);
        this.gbxFilter.Size = new System.Drawing.Size(1027, 132);
        this.gbxFilter.TabIndex = 26;
        this.gbxFilter.TabStop = false;
        this.gbxFilter.Text = @"Odd/Even";
        
        // 
        // pnlFilterBody
        // 
        this.pnlFilterBody.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.pnlFilterBody.Controls.Add(this.tblFilterBody);
        this.pnlFilterBody.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlFilterBody.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.pnlFilterBody.Location = new System.Drawing.Point(6, 38);
        this.pnlFilterBody.Margin = new System.Windows.Forms.Padding(6);
        this.pnlFilterBody.Name = "pnlFilterBody";
        this.pnlFilterBody.Size = new System.Drawing.Size(1015, 88);
        this.pnlFilterBody.TabIndex = 25;
        
        // 
        // tblFilterBody
        // 
        this.tblFilterBody.ColumnCount = 1;
        this.tblFilterBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tblFilterBody.Controls.Add(this.cboForm, 0, 0);
        this.tblFilterBody.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tblFilterBody.Location = new System.Drawing.Point(0, 0);
        this.tblFilterBody.Margin = new System.Windows.Forms.Padding(6);
        this.tblFilterBody.Name = "tblFilterBody";
        this.tblFilterBody.RowCount = 1;
        this.tblFilterBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tblFilterBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 88F));
        this.tblFilterBody.Size = new System.Drawing.Size(1015, 88);
        this.tblFilterBody.TabIndex = 1;
        
        // 
        // cboForm
        // 
        this.cboForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboForm.FormattingEnabled = true;
        this.cboForm.Location = new System.Drawing.Point(6, 6);
        this.cboForm.Margin = new System.Windows.Forms.Padding(6);
        this.cboForm.Name = "cboForm";
        this.cboForm.Size = new System.Drawing.Size(294, 40);
        this.cboForm.TabIndex = 0;
        
        // 
        // PageNumberOddEvenFilterEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 32F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.gbxFilter);
        this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Margin = new System.Windows.Forms.Padding(6);
        this.Name = "PageNumberOddEvenCtl";
        this.Size = new System.Drawing.Size(1027, 147);
        this.gbxFilter.ResumeLayout(false);
        this.pnlFilterBody.ResumeLayout(false);
        this.tblFilterBody.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
