/*
 * Edits a numeric comparison filter through an operator drop-down and two whole-number boxes,
 * using get/set method pairs. SetNumberVerification binds the operator list on its first call,
 * copies the values in and sets which boxes are visible; GetNumberVerification reads the controls
 * back into a new value. Every control change goes through RaiseValueChanged, which stays silent
 * while suppressValueChanged is set.
 */
using PDFShared.Classes._Data;
using System;
using System.Linq;
using System.Windows.Forms;

public sealed partial class NumberVerificationEditor : UserControl
{
    #region PRIVATE DATA MEMBERS

    private EventHandler valueChangedHandler;
    /// <summary>
    /// Stays true until the first SetNumberVerification completes, and is set again during each
    /// later call, so only user edits reach the handler.
    /// </summary>
    private bool suppressValueChanged = true;

    #endregion

    #region CTOR

    public NumberVerificationEditor()
    {
        InitializeComponent();

        // Swallowing wheel input keeps the operator from changing when the user scrolls over the
        // closed list.
        comboBoxOperators.MouseWheel +=
        (sender, e) => ((System.Windows.Forms.HandledMouseEventArgs)e).Handled = true;

        comboBoxOperators.SelectedIndexChanged += comboBoxOperators_SelectedIndexChanged;
    }

    #endregion

    #region PUBLIC METHODS

    public NumberVerification GetNumberVerification()
    {
        if (comboBoxOperators.DataSource == null)
        {
            return new NumberVerification();
        }

        // The cast truncates the decimal value, but the designer leaves DecimalPlaces at its
        // default of 0, so the boxes already hold whole numbers.
        return new NumberVerification()
        {
            Operator = (NumberVerification.ComparisonOperators)comboBoxOperators.SelectedValue,
            Value1 = (int)numericUpDownValue1.Value,
            Value2 = (int)numericUpDownValue2.Value,
        };
    }

    public void SetNumberVerification(NumberVerification value)
    {
        suppressValueChanged = true;

        if (comboBoxOperators.DataSource == null)
        {
            LoadOperators();
        }

        // Each assignment below can raise a change event; the flag set above mutes all of them.
        comboBoxOperators.SelectedValue = value.Operator;
        numericUpDownValue1.Value = value.Value1;
        numericUpDownValue2.Value = value.Value2;

        // Called directly because SelectedIndexChanged does not fire when the operator is
        // unchanged, and the box visibility would then be left as it was.
        UpdateValueVisibility();

        suppressValueChanged = false;
    }

    public EventHandler GetValueChangedHandler()
    {
        return valueChangedHandler;
    }

    public void SetValueChangedHandler(EventHandler value)
    {
        valueChangedHandler = value;
    }

    public string GetFilterDescription()
    {
        return labelFilterName.Text;
    }

    #endregion

    #region OTHER PROPERTIES

    [System.ComponentModel.Localizable(true)]
    public string FilterDescription
    {
        set { labelFilterName.Text = value; }
    }

    #endregion

    #region PRIVATE METHODS

    private void LoadOperators()
    {
        // These names must match property names on the list items, because binding resolves them
        // by name.
        comboBoxOperators.DisplayMember = "Text";
        comboBoxOperators.ValueMember = "Value";
        comboBoxOperators.DataSource =
            Enum.GetValues(typeof(NumberVerification.ComparisonOperators))
                .Cast<NumberVerification.ComparisonOperators>()
                .Select(op => new DisplayItem<NumberVerification.ComparisonOperators, string>(op, NumberVerification.GetOperatorName(op)))
                .ToList();
    }

    private void UpdateValueVisibility()
    {
        numericUpDownValue1.Visible = (NumberVerification.ComparisonOperators)comboBoxOperators.SelectedValue != NumberVerification.ComparisonOperators.None;

        // For example, Between shows both boxes and label1, None hides all three, and any other
        // operator shows only the first box.
        numericUpDownValue2.Visible =
        label1.Visible =
            (NumberVerification.ComparisonOperators)comboBoxOperators.SelectedValue == NumberVerification.ComparisonOperators.Between;
    }

    #endregion

    #region EVENT HANDLERS

    private void comboBoxOperators_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateValueVisibility();
        RaiseValueChanged();
    }

    private void numericUpDownValue1_ValueChanged(object sender, EventArgs e)
    {
        RaiseValueChanged();
    }

    private void numericUpDownValue2_ValueChanged(object sender, EventArgs e)
    {
        RaiseValueChanged();
    }

    private void RaiseValueChanged()
    {
        if (!suppressValueChanged)
        {
            // The handler is read once, so the null check and the call use the same delegate.
            var handler = GetValueChangedHandler();
            handler?.Invoke(this, EventArgs.Empty);
        }
    }

    #endregion
}
