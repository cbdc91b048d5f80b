using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class FileSizeFilterEditor : UserControl
{
    private System.ComponentModel.IContainer components = null;

    public FileSizeFilterEditor()
    {
        InitializeComponent();
        cbxOperator.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
    }

    public FileSizeFilter GetFilter()
    {
        if (cbxOperator.DataSource == null)
        {
            return new FileSizeFilter();
        }
        return new FileSizeFilter
        {
            Operator = (FileSizeFilter.ComparisonOperators)cbxOperator.SelectedValue,
            Value1 = numValue.GetSizeValue(),
            Value2 = numValueRangeEnd.GetSizeValue()
        };
    }

    public void SetFilter(FileSizeFilter filter)
    {
        if (cbxOperator.DataSource == null)
        {
            PopulateOperators();
        }
        cbxOperator.SelectedValue = filter.Operator;
        numValue.SetSizeValue(filter.Value1);
        numValueRangeEnd.SetSizeValue(filter.Value2);
        UpdateValueVisibility();
    }

    public string GetFilterDescription()
    {
        return grpFilterType.Text;
    }

    [Localizable(true)]
    public string FilterDescription
    {
        set
        {
            grpFilterType.Text = value;
        }
    }

    private void PopulateOperators()
    {
        cbxOperator.DisplayMember = "Text";
        cbxOperator.ValueMember = "Value";
        cbxOperator.DataSource = Enum.GetValues(typeof(FileSizeFilter.ComparisonOperators))
            .Cast<FileSizeFilter.ComparisonOperators>()
            .Select(op => new DisplayItem<FileSizeFilter.ComparisonOperators, string>(op, FileSizeFilter.GetOperatorName(op)))
            .ToList();
    }

    private void UpdateValueVisibility()
    {
        numValue.Visible = (FileSizeFilter.ComparisonOperators)cbxOperator.SelectedValue != FileSizeFilter.ComparisonOperators.None;
        numValueRangeEnd.Visible = lblAnd.Visible = (FileSizeFilter.ComparisonOperators)cbxOperator.SelectedValue == FileSizeFilter.ComparisonOperators.Between;
    }

    private void cbxOperator_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateValueVisibility();
    }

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
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSizeFilterEditor));
        FileSizeValue size = new FileSizeValue();
        FileSizeValue size2 = new FileSizeValue();
        grpFilterType = new System.Windows.Forms.GroupBox();
        pnlControls = new System.Windows.Forms.Panel();
        layFileSize = new System.Windows.Forms.TableLayoutPanel();
        cbxOperator = new System.Windows.Forms.ComboBox();
        lblAnd = new System.Windows.Forms.Label();
        numValue = new FileSizeInput();
        numValueRangeEnd = new FileSizeInput();
        grpFilterType.SuspendLayout();
        pnlControls.SuspendLayout();
        layFileSize.SuspendLayout();
        SuspendLayout();
        // 
        // grpFilterType
        // 
        grpFilterType.Controls.Add(pnlControls);
        resources.ApplyResources(grpFilterType, "grpFilterType");
        grpFilterType.Name = "grpFilterType";
        grpFilterType.TabStop = false;
        // 
        // pnlControls
        // 
        resources.ApplyResources(pnlControls, "pnlControls");
        pnlControls.Controls.Add(layFileSize);
        pnlControls.Name = "pnlControls";
        // 
        // layFileSize
        // 
        resources.ApplyResources(layFileSize, "layFileSize");
        layFileSize.Controls.Add(cbxOperator, 0, 0);
        layFileSize.Controls.Add(lblAnd, 2, 0);
        layFileSize.Controls.Add(numValue, 1, 0);
        layFileSize.Controls.Add(numValueRangeEnd, 3, 0);
        layFileSize.Name = "layFileSize";
        // 
        // cbxOperator
        // 
        cbxOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbxOperator.FormattingEnabled = true;
        resources.ApplyResources(cbxOperator, "cbxOperator");
        cbxOperator.Name = "cbxOperator";
        cbxOperator.SelectedIndexChanged += cbxOperator_SelectedIndexChanged;
        // 
        // lblAnd
        // 
        resources.ApplyResources(lblAnd, "lblAnd");
        lblAnd.Name = "lblAnd";
        // 
        // numValue
        // 
        size.Unit = FileSizeValue.Units.B;
        size.Value = 0;
        numValue.SetSizeValue(size);
        resources.ApplyResources(numValue, "numValue");
        numValue.Name = "numValue";
        // 
        // numValueRangeEnd
        // 
        size2.Unit = FileSizeValue.Units.B;
        size2.Value = 0;
        numValueRangeEnd.SetSizeValue(size2);
        resources.ApplyResources(numValueRangeEnd, "numValueRangeEnd");
        numValueRangeEnd.Name = "numValueRangeEnd";
        // 
        // FileSizeFilter
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(grpFilterType);
        DoubleBuffered = true;
        Name = "FileSizeFilter";
        grpFilterType.ResumeLayout(false);
        pnlControls.ResumeLayout(false);
        layFileSize.ResumeLayout(false);
        layFileSize.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox grpFilterType;
    private System.Windows.Forms.Panel pnlControls;
    private System.Windows.Forms.TableLayoutPanel layFileSize;
    private System.Windows.Forms.ComboBox cbxOperator;
    private System.Windows.Forms.Label lblAnd;
    private FileSizeInput numValue;
    private FileSizeInput numValueRangeEnd;
}
