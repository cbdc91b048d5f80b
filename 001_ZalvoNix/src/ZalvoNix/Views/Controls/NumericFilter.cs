/*
 * A WinForms control for editing a NumberFilter, which is a comparison operator from a drop-down
 * plus one or two integer values. SetNumberFilter fills the operator list on first use, loads the
 * filter and shows only the value boxes that operator needs. GetNumberFilter reads the controls
 * back. Changing the operator reruns the visibility update.
 */
#nullable disable

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

namespace ZalvoNix.Views.Controls;

public sealed partial class NumericFilter : UserControl
{
    public NumericFilter()
    {
        InitializeComponent();
        // Marks wheel events as handled so that scrolling over the drop-down does not change the
        // operator.
        cb_Operator.MouseWheel += delegate(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        };
    }

    public NumberFilter GetNumberFilter()
    {
        // Only InitializeOperators sets DataSource, so null means SetNumberFilter never ran and
        // SelectedValue holds no operator.
        if (cb_Operator.DataSource != null)
        {
            // The decimal box values are truncated to int, and the designer caps both at 10000.
            return new NumberFilter
            {
                Operator = (NumberFilter.ComparisonOperators)cb_Operator.SelectedValue,
                Value1 = (int)nud_Value1.Value,
                Value2 = (int)nud_Value2.Value
            };
        }
        return new NumberFilter();
    }

    public void SetNumberFilter(NumberFilter filter)
    {
        if (cb_Operator.DataSource == null)
        {
            InitializeOperators();
        }
        cb_Operator.SelectedValue = filter.Operator;
        nud_Value1.Value = filter.Value1;
        nud_Value2.Value = filter.Value2;
        UpdateValueVisibility();
    }

    public string GetModifiedHeaderName()
    {
        return groupBox1.Text;
    }

    [Localizable(isLocalizable: true)]
    public string FilterDescription
    {
        set
        {
            groupBox1.Text = value;
        }
    }

    private void InitializeOperators()
    {
        cb_Operator.DisplayMember = "Text";
        cb_Operator.ValueMember = "Value";
        cb_Operator.DataSource = (from comparisonOperator in Enum.GetValues(typeof(NumberFilter.ComparisonOperators)).Cast<NumberFilter.ComparisonOperators>()
                                  select new DisplayItem<NumberFilter.ComparisonOperators, string>(comparisonOperator, NumberFilter.GetOperatorName(comparisonOperator))).ToList();
    }

    private void UpdateValueVisibility()
    {
        // The first box is hidden only for None, while the second box and the separator label show
        // only for Between.
        nud_Value1.Visible = (NumberFilter.ComparisonOperators)cb_Operator.SelectedValue != NumberFilter.ComparisonOperators.None;
        lbl_AndSeparator.Visible = (nud_Value2.Visible = (NumberFilter.ComparisonOperators)cb_Operator.SelectedValue == NumberFilter.ComparisonOperators.Between);
    }

    private void Operator_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateValueVisibility();
    }
}
