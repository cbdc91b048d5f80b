#pragma warning disable format
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

partial class FilterEditorControl {
    public FilterEditorControl(int ruleId, string title, PDFShared.Classes._Data.DataType.Types dataType) {
        this.ruleId = ruleId;
        this.title = title;
        this.dataType = dataType;
        InitializeComponent();
    }
    public int GetRuleId() { return ruleId; }
    public string GetTitle() { return title; }
    private bool IsTextFilter() { return dataType != PDFShared.Classes._Data.DataType.Types.Date && dataType != PDFShared.Classes._Data.DataType.Types.Number; }
    private void InitializeComponent() {
        SuspendLayout();
        DoubleBuffered = true;
        BackColor = System.Drawing.SystemColors.Window;
        AutoSize = true;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Padding = new System.Windows.Forms.Padding(0, 0, 0, DpiScaling.LogicalToDeviceUnits(this, 10));
        groupBox = new System.Windows.Forms.GroupBox { Text = GetTitle(), Dock = System.Windows.Forms.DockStyle.Top, AutoSize = true, AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink, Padding = new System.Windows.Forms.Padding(DpiScaling.LogicalToDeviceUnits(this, 8), DpiScaling.LogicalToDeviceUnits(this, 4), DpiScaling.LogicalToDeviceUnits(this, 8), DpiScaling.LogicalToDeviceUnits(this, 8)), Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) };
        Controls.Add(groupBox);
        layoutPanel = new System.Windows.Forms.TableLayoutPanel { Dock = System.Windows.Forms.DockStyle.Top, AutoSize = true, AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink, ColumnCount = 1, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Regular) };
        layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        groupBox.Controls.Add(layoutPanel);
        stateComboBox = new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Width = DpiScaling.LogicalToDeviceUnits(this, 250), Anchor = System.Windows.Forms.AnchorStyles.Left, Margin = new System.Windows.Forms.Padding(DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 6), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 4)) };
        stateComboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
        stateComboBox.Items.AddRange(Enum.GetValues(typeof(PDFShared.Classes.ExtractionResultFilterItem.ExtractionStates)).Cast<PDFShared.Classes.ExtractionResultFilterItem.ExtractionStates>().Select(state => (object)(PDFShared.SharedGlobalStrings.Extrahierung + ": " + PDFShared.Classes.ExtractionResultFilterItem.GetExtractionStateName(state))).ToArray());
        stateComboBox.SelectedIndex = 0;
        stateComboBox.SelectedIndexChanged += StateComboBox_SelectedIndexChanged;
        layoutPanel.Controls.Add(stateComboBox, 0, 0);
        if (IsTextFilter()) {
            containsControl = CreateValueControl(PDFShared.SharedGlobalStrings.Enthält);
            doesNotContainControl = CreateValueControl(PDFShared.SharedGlobalStrings.EnthältNicht);
            layoutPanel.Controls.Add(containsControl, 0, 1);
            layoutPanel.Controls.Add(doesNotContainControl, 0, 2);
        } else if (dataType == PDFShared.Classes._Data.DataType.Types.Date) {
            dateOperatorComboBox = CreateOperatorComboBox(Enum.GetValues(typeof(PDFShared.Classes.DateFilter.ComparisonOperators)).Cast<PDFShared.Classes.DateFilter.ComparisonOperators>().Select(op => PDFShared.SharedGlobalStrings.Wert + ": " + PDFShared.Classes.DateFilter.GetOperatorName(op)));
            dateFromPicker = new System.Windows.Forms.DateTimePicker { Format = System.Windows.Forms.DateTimePickerFormat.Short, Width = DpiScaling.LogicalToDeviceUnits(this, 116), Value = new DateTime(DateTime.Today.Year, 1, 1) };
            dateAndLabel = CreateAndLabel();
            dateToPicker = new System.Windows.Forms.DateTimePicker { Format = System.Windows.Forms.DateTimePickerFormat.Short, Width = DpiScaling.LogicalToDeviceUnits(this, 116), Value = new DateTime(DateTime.Today.Year, 12, 31) };
            periodValueUpDown = new System.Windows.Forms.NumericUpDown { Width = DpiScaling.LogicalToDeviceUnits(this, 70), Minimum = 1, Maximum = 9999, Value = 1 };
            periodComboBox = new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Width = DpiScaling.LogicalToDeviceUnits(this, 116) };
            periodComboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
            periodComboBox.Items.AddRange(Enum.GetValues(typeof(PDFShared.Classes.DateFilter.Periods)).Cast<PDFShared.Classes.DateFilter.Periods>().Select(period => (object)PDFShared.Classes.DateFilter.GetPeriodName(period)).ToArray());
            periodComboBox.SelectedIndex = GetEnumIndex(PDFShared.Classes.DateFilter.Periods.Unbegrenzt);
            layoutPanel.Controls.Add(CreateRow(dateOperatorComboBox, dateFromPicker, dateAndLabel, dateToPicker, periodValueUpDown, periodComboBox), 0, 1);
            dateOperatorComboBox.SelectedIndexChanged += DateOperatorComboBox_SelectedIndexChanged;
            UpdateDateControls();
        } else {
            numberOperatorComboBox = CreateOperatorComboBox(Enum.GetValues(typeof(PDFShared.Classes.NumberFilter.ComparisonOperators)).Cast<PDFShared.Classes.NumberFilter.ComparisonOperators>().Select(op => PDFShared.SharedGlobalStrings.Wert + ": " + PDFShared.Classes.NumberFilter.GetOperatorName(op)));
            numberValue1UpDown = CreateNumberUpDown();
            numberAndLabel = CreateAndLabel();
            numberValue2UpDown = CreateNumberUpDown();
            numberValue2UpDown.Value = 2;
            layoutPanel.Controls.Add(CreateRow(numberOperatorComboBox, numberValue1UpDown, numberAndLabel, numberValue2UpDown), 0, 1);
            numberOperatorComboBox.SelectedIndexChanged += NumberOperatorComboBox_SelectedIndexChanged;
            UpdateNumberControls();
        }
        ResumeLayout(false);
    }
    private FilterValueControl CreateValueControl(string description) => new FilterValueControl { FilterDescription = description.ToLower() + PDFShared.Global.Abfragen.FilterDescriptionSuffix, Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right, Margin = new System.Windows.Forms.Padding(0, DpiScaling.LogicalToDeviceUnits(this, 3), 0, 0) };
    private System.Windows.Forms.FlowLayoutPanel CreateRow(params System.Windows.Forms.Control[] controls) {
        System.Windows.Forms.FlowLayoutPanel panel = new System.Windows.Forms.FlowLayoutPanel();
        panel.AutoSize = true;
        panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        panel.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
        panel.WrapContents = false;
        panel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        panel.Margin = new System.Windows.Forms.Padding(0, DpiScaling.LogicalToDeviceUnits(this, 3), 0, 0);
        panel.Controls.AddRange(controls);
        if (controls.Length > 0)
            controls[0].Margin = new System.Windows.Forms.Padding(DpiScaling.LogicalToDeviceUnits(this, 3), controls[0].Margin.Top, controls[0].Margin.Right, controls[0].Margin.Bottom);
        return panel;
    }
    private System.Windows.Forms.Label CreateAndLabel() => new System.Windows.Forms.Label { Text = PDFShared.SharedGlobalStrings.und, AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left, Margin = new System.Windows.Forms.Padding(DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 6), DpiScaling.LogicalToDeviceUnits(this, 3), 0) };
    private System.Windows.Forms.ComboBox CreateOperatorComboBox(IEnumerable<string> items) {
        System.Windows.Forms.ComboBox comboBox = new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Width = DpiScaling.LogicalToDeviceUnits(this, 250) };
        comboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
        comboBox.Items.AddRange(items.Cast<object>().ToArray());
        comboBox.SelectedIndex = 0;
        return comboBox;
    }
    private System.Windows.Forms.NumericUpDown CreateNumberUpDown() => new System.Windows.Forms.NumericUpDown { Width = DpiScaling.LogicalToDeviceUnits(this, 116), Minimum = int.MinValue, Maximum = int.MaxValue, Value = 0 };
    private static T GetEnumValue<T>(int index) where T : struct, Enum {
        T[] values = (T[])Enum.GetValues(typeof(T));
        return index >= 0 && index < values.Length ? values[index] : default;
    }
    private static int GetEnumIndex<T>(T value) where T : struct, Enum => Array.IndexOf((T[])Enum.GetValues(typeof(T)), value);
    private void UpdateDateControls() {
        PDFShared.Classes.DateFilter.ComparisonOperators selectedOperator = GetEnumValue<PDFShared.Classes.DateFilter.ComparisonOperators>(dateOperatorComboBox.SelectedIndex);
        dateAndLabel.Visible = dateToPicker.Visible = dateFromPicker.Visible = selectedOperator == PDFShared.Classes.DateFilter.ComparisonOperators.Between;
        periodValueUpDown.Visible = periodComboBox.Visible = selectedOperator == PDFShared.Classes.DateFilter.ComparisonOperators.OlderThan || selectedOperator == PDFShared.Classes.DateFilter.ComparisonOperators.NewerThan;
    }
    private void UpdateNumberControls() {
        PDFShared.Classes.NumberFilter.ComparisonOperators selectedOperator = GetEnumValue<PDFShared.Classes.NumberFilter.ComparisonOperators>(numberOperatorComboBox.SelectedIndex);
        numberValue1UpDown.Visible = selectedOperator != PDFShared.Classes.NumberFilter.ComparisonOperators.None;
        numberAndLabel.Visible = numberValue2UpDown.Visible = selectedOperator == PDFShared.Classes.NumberFilter.ComparisonOperators.Between;
    }
    private void UpdateEnabledState() {
        bool enabled = GetSelectedState() != PDFShared.Classes.ExtractionResultFilterItem.ExtractionStates.Any;
        foreach (System.Windows.Forms.Control control in layoutPanel.Controls)
            if (control != stateComboBox)
                control.Enabled = enabled;
    }
    private PDFShared.Classes.ExtractionResultFilterItem.ExtractionStates GetSelectedState() => GetEnumValue<PDFShared.Classes.ExtractionResultFilterItem.ExtractionStates>(stateComboBox.SelectedIndex);
    public PDFShared.Classes.ExtractionResultFilterItem BuildFilterItem() {
        PDFShared.Classes.ExtractionResultFilterItem item = new PDFShared.Classes.ExtractionResultFilterItem { RuleId = GetRuleId(), RequiredState = GetSelectedState() };
        if (item.RequiredState == PDFShared.Classes.ExtractionResultFilterItem.ExtractionStates.Any)
            return item;
        if (IsTextFilter()) {
            item.ValueC = containsControl.Template;
            item.ValueDNC = doesNotContainControl.Template;
        } else if (dataType == PDFShared.Classes._Data.DataType.Types.Date)
            item.DateFilter = new PDFShared.Classes.DateFilter { Operator = GetEnumValue<PDFShared.Classes.DateFilter.ComparisonOperators>(dateOperatorComboBox.SelectedIndex), DateFrom = dateFromPicker.Value.Date, DateTo = dateToPicker.Value.Date, Period = GetEnumValue<PDFShared.Classes.DateFilter.Periods>(periodComboBox.SelectedIndex), Value = (int)periodValueUpDown.Value };
        else
            item.NumberFilter = new PDFShared.Classes.NumberFilter { Operator = GetEnumValue<PDFShared.Classes.NumberFilter.ComparisonOperators>(numberOperatorComboBox.SelectedIndex), Value1 = (int)numberValue1UpDown.Value, Value2 = (int)numberValue2UpDown.Value };
        return item;
    }
    public void LoadFilterItem(PDFShared.Classes.ExtractionResultFilterItem item) {
        if (item == null)
            return;
        stateComboBox.SelectedIndex = GetEnumIndex(item.RequiredState);
        if (IsTextFilter()) {
            containsControl.Template = item.ValueC;
            doesNotContainControl.Template = item.ValueDNC;
        } else if (dataType == PDFShared.Classes._Data.DataType.Types.Date) {
            dateOperatorComboBox.SelectedIndex = GetEnumIndex(item.DateFilter.Operator);
            if (item.DateFilter.DateFrom >= dateFromPicker.MinDate && item.DateFilter.DateFrom <= dateFromPicker.MaxDate)
                dateFromPicker.Value = item.DateFilter.DateFrom;
            if (item.DateFilter.DateTo >= dateToPicker.MinDate && item.DateFilter.DateTo <= dateToPicker.MaxDate)
                dateToPicker.Value = item.DateFilter.DateTo;
            periodComboBox.SelectedIndex = GetEnumIndex(item.DateFilter.Period);
            periodValueUpDown.Value = Math.Max(periodValueUpDown.Minimum, Math.Min(periodValueUpDown.Maximum, item.DateFilter.Value));
            UpdateDateControls();
        } else {
            numberOperatorComboBox.SelectedIndex = GetEnumIndex(item.NumberFilter.Operator);
            numberValue1UpDown.Value = item.NumberFilter.Value1;
            numberValue2UpDown.Value = item.NumberFilter.Value2;
            UpdateNumberControls();
        }
        UpdateEnabledState();
    }
    public bool ValidatePlaceholders(bool allowFieldPlaceholders) {
        if (!IsTextFilter())
            return true;
        if (!PDFShared.Classes.Filter.GetContainsValidPlaceHolders(containsControl.Template, allowFieldPlaceholders) || !PDFShared.Classes.Filter.GetContainsValidPlaceHolders(doesNotContainControl.Template, allowFieldPlaceholders)) {
            System.Windows.Forms.MessageBox.Show(PDFShared.Abfragen.Rückgabe.FehlerVorgangNichtDurchführbar1 + GetTitle() + PDFShared.Abfragen.Rückgabe.FehlerVorgangNichtDurchführbar2 + Environment.NewLine + Environment.NewLine + LocalizedStrings.GetOKButtonNameForInvalidPlaceholders(), PDFShared.Abfragen.Rückgabe.FehlerNichtDurchführbarTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            return false;
        }
        return true;
    }
    private void StateComboBox_SelectedIndexChanged(object sender, EventArgs e) {
        UpdateEnabledState();
    }
    private void DateOperatorComboBox_SelectedIndexChanged(object sender, EventArgs e) {
        UpdateDateControls();
    }
    private void NumberOperatorComboBox_SelectedIndexChanged(object sender, EventArgs e) {
        UpdateNumberControls();
    }
}
