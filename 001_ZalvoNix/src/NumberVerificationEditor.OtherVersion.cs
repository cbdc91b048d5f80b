/*
 * Edits a numeric comparison filter made of an operator chosen from a drop-down and up to two
 * whole-number bounds. The Verification setter fills the controls and loads the operator list on
 * first use; the getter builds a new value from the controls. Every control change goes through
 * NotifyValueChanged, which calls the single ValueChanged delegate only outside the setter, so
 * values loaded by code are not reported.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PDFShared.Classes._Data;
using System.Linq;

public sealed partial class NumberVerificationEditor : UserControl
{
    private EventHandler valueChangedHandler;

    /// <summary>
    /// Starts true so nothing is reported before the first Verification assignment, including the
    /// SelectedIndexChanged raised when the operator list is first bound.
    /// </summary>
    private bool isUpdating = true;

    public NumberVerificationEditor()
    {
        InitializeComponent();

        // Marking wheel input handled stops scrolling over the closed drop-down from changing the
        // operator.
        cboOperator.MouseWheel += (_, e) => ((HandledMouseEventArgs)e).Handled = true;

        cboOperator.SelectedIndexChanged += (sender, e) => UpdateControls(sender, e);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public NumberVerification Verification
    {
        get
        {
            // Before the first assignment the list is unbound, so a default verification is
            // returned instead of reading the controls.
            if (cboOperator.DataSource == null)
            {
                return new NumberVerification();
            }

            return new NumberVerification
            {
                Operator = cboOperator.SelectedValue is NumberVerification.ComparisonOperators selectedOperator ? selectedOperator : default(NumberVerification.ComparisonOperators),
                Value1 = (int)nudValue1.Value,
                Value2 = (int)nudValue2.Value
            };
        }
        set
        {
            isUpdating = true;

            // Load the operators into the combo box on first use
            if (cboOperator.DataSource == null)
            {
                LoadOperators();
            }

            cboOperator.SelectedValue = value.Operator;
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its Minimum to
            // Maximum range, here the default 0 up to the designer's 1,000,000.
            nudValue1.Value = value.Value1;
            nudValue2.Value = value.Value2;

            // Update control visability
            UpdateControls();

            isUpdating = false;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public EventHandler ValueChanged
    {
        get { return valueChangedHandler; }
        set { valueChangedHandler = value; }
    }

    public string GetFilterDescription()
    {
        return lblFilterDescription.Text;
    }

    [Localizable(true)]
    public string FilterDescription
    {
        set { lblFilterDescription.Text = value; }
    }

    private void LoadOperators()
    {
        // Binding looks these names up on each list item, so they must match the item type's
        // property names.
        cboOperator.DisplayMember = "Name";
        cboOperator.ValueMember = "Value";

        // Load all operators from the enumeration into the combo box
        cboOperator.DataSource = Enum.GetValues(typeof(NumberVerification.ComparisonOperators))
            .Cast<NumberVerification.ComparisonOperators>()
            .Select(comparisonOperator => new IdLabelPair<NumberVerification.ComparisonOperators, string>(comparisonOperator, NumberVerification.GetOperatorName(comparisonOperator)))
            .ToList();
    }

    private void UpdateControls()
    {
        // IsBetween shows both boxes and the label between them, IsAny hides all three, and any
        // other operator shows only the first box.
        nudValue1.Visible = (NumberVerification.ComparisonOperators)cboOperator.SelectedValue != NumberVerification.ComparisonOperators.IsAny;

        nudValue2.Visible = lblValue2.Visible = (NumberVerification.ComparisonOperators)cboOperator.SelectedValue == NumberVerification.ComparisonOperators.IsBetween;
    }

    private void UpdateControls(object sender, EventArgs e)
    {
        UpdateControls();
        NotifyValueChanged();
    }

    private void nudValue1_ValueChanged(object sender, EventArgs e)
    {
        NotifyValueChanged();
    }

    private void nudValue2_ValueChanged(object sender, EventArgs e)
    {
        NotifyValueChanged();
    }

    private void NotifyValueChanged()
    {
        if (!isUpdating)
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
