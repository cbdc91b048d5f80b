using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class DateFilterPanel : UserControl
{
	private IContainer components;

	private GroupBox groupBox;

	private TableLayoutPanel tableLayoutPanel;

	private ComboBox operatorComboBox;

	private Label andLabel;

	private DateTimePicker dateToPicker;

	private DateTimePicker dateFromPicker;

	private NumericUpDown valueNumericUpDown;

	private ComboBox periodComboBox;

	[Localizable(true)]
	public string FilterDescription
	{
		set
		{
			groupBox.Text = value;
		}
	}

	public DateFilterPanel()
	{
		InitializeComponent();
		operatorComboBox.MouseWheel += delegate(object sender, MouseEventArgs e)
		{
			((HandledMouseEventArgs)e).Handled = true;
		};
		periodComboBox.MouseWheel += delegate(object sender, MouseEventArgs e)
		{
			((HandledMouseEventArgs)e).Handled = true;
		};
	}

	public DateFilter GetFilter()
	{
		return operatorComboBox.DataSource == null ? new DateFilter() : new DateFilter
		{
			Operator = (DateFilter.ComparisonOperators)operatorComboBox.SelectedValue,
			DateFrom = dateFromPicker.Value,
			DateTo = dateToPicker.Value,
			Period = (DateFilter.Periods)periodComboBox.SelectedValue,
			Value = (int)valueNumericUpDown.Value
		};
	}

	public void ApplyFilter(DateFilter filter)
	{
		if (operatorComboBox.DataSource == null)
		{
			InitializeDataSources();
		}
		operatorComboBox.SelectedValue = filter.Operator;
		dateFromPicker.Value = (filter.DateFrom < dateFromPicker.MinDate || filter.DateFrom > dateFromPicker.MaxDate) ? new DateTime(DateTime.Today.Year, 1, 1) : filter.DateFrom;
		dateToPicker.Value = (filter.DateTo < dateToPicker.MinDate || filter.DateTo > dateToPicker.MaxDate) ? new DateTime(DateTime.Today.Year, 12, 31) : filter.DateTo;
		periodComboBox.SelectedValue = filter.Period;
		valueNumericUpDown.Value = filter.Value;
		UpdateVisibility();
	}

	public string GetFilterDescription()
	{
		return groupBox.Text;
	}

	private void InitializeDataSources()
	{
		operatorComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
		operatorComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
		operatorComboBox.DataSource = Enum.GetValues(typeof(DateFilter.ComparisonOperators)).Cast<DateFilter.ComparisonOperators>().Select(op => new IdLabelPair<DateFilter.ComparisonOperators, string>(op, DateFilter.GetOperatorName(op)))
			.ToList();
		periodComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
		periodComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
		periodComboBox.DataSource = Enum.GetValues(typeof(DateFilter.Periods)).Cast<DateFilter.Periods>().Select(period => new IdLabelPair<DateFilter.Periods, string>(period, DateFilter.GetPeriodName(period)))
			.ToList();
	}

	private void UpdateVisibility()
	{
		DateFilter.ComparisonOperators comparisonOperator = (DateFilter.ComparisonOperators)operatorComboBox.SelectedValue;
		bool isRange = comparisonOperator == DateFilter.ComparisonOperators.Between;
		dateFromPicker.Visible = andLabel.Visible = dateToPicker.Visible = isRange;
		bool isRelative = comparisonOperator == DateFilter.ComparisonOperators.NewerThan || comparisonOperator == DateFilter.ComparisonOperators.OlderThan;
		valueNumericUpDown.Visible = periodComboBox.Visible = isRelative;
	}

	private void OperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		UpdateVisibility();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(DateFilterPanel));
		groupBox = new GroupBox();
		tableLayoutPanel = new TableLayoutPanel();
		dateToPicker = new DateTimePicker();
		operatorComboBox = new ComboBox();
		andLabel = new Label();
		valueNumericUpDown = new NumericUpDown();
		periodComboBox = new ComboBox();
		dateFromPicker = new DateTimePicker();
		groupBox.SuspendLayout();
		tableLayoutPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)valueNumericUpDown).BeginInit();
		SuspendLayout();
		groupBox.Controls.Add(tableLayoutPanel);
		resources.ApplyResources(groupBox, StringTable.Get(25368988));
		groupBox.Name = StringTable.Get(25368988);
		groupBox.TabStop = false;
		resources.ApplyResources(tableLayoutPanel, StringTable.Get(25368598));
		tableLayoutPanel.Controls.Add(dateToPicker, 3, 0);
		tableLayoutPanel.Controls.Add(operatorComboBox, 0, 0);
		tableLayoutPanel.Controls.Add(andLabel, 2, 0);
		tableLayoutPanel.Controls.Add(valueNumericUpDown, 4, 0);
		tableLayoutPanel.Controls.Add(periodComboBox, 5, 0);
		tableLayoutPanel.Controls.Add(dateFromPicker, 1, 0);
		tableLayoutPanel.Name = StringTable.Get(25368598);
		dateToPicker.Format = DateTimePickerFormat.Short;
		resources.ApplyResources(dateToPicker, StringTable.Get(25178453));
		dateToPicker.Name = StringTable.Get(25178453);
		operatorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		operatorComboBox.FormattingEnabled = true;
		resources.ApplyResources(operatorComboBox, StringTable.Get(25403598));
		operatorComboBox.Name = StringTable.Get(25403598);
		operatorComboBox.SelectedIndexChanged += OperatorComboBox_SelectedIndexChanged;
		resources.ApplyResources(andLabel, StringTable.Get(25169886));
		andLabel.Name = StringTable.Get(25169886);
		resources.ApplyResources(valueNumericUpDown, StringTable.Get(25178442));
		valueNumericUpDown.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
		valueNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
		valueNumericUpDown.Name = StringTable.Get(25178442);
		valueNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
		periodComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		periodComboBox.FormattingEnabled = true;
		resources.ApplyResources(periodComboBox, StringTable.Get(25405890));
		periodComboBox.Name = StringTable.Get(25405890);
		dateFromPicker.Format = DateTimePickerFormat.Short;
		resources.ApplyResources(dateFromPicker, StringTable.Get(25178812));
		dateFromPicker.Name = StringTable.Get(25178812);
		resources.ApplyResources(this, StringTable.Get(25354493));
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(groupBox);
		DoubleBuffered = true;
		Name = StringTable.Get(25178799);
		groupBox.ResumeLayout(false);
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)valueNumericUpDown).EndInit();
		ResumeLayout(false);
	}
}
