using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class PageNumberOddEvenFilterControl : UserControl {
	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.GroupBox ctlFilterDescription;
	private System.Windows.Forms.Panel pnlFilterControlContainer;
	private System.Windows.Forms.TableLayoutPanel tlpFilterControlContainer;
	private System.Windows.Forms.ComboBox cbOperator;

	public PageNumberOddEvenFilterControl() {
		InitializeComponent();
		cbOperator.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
	}

	public PDFShared.Classes._Filter.PageNumberOddEvenFilter GetPageNumberOddEvenFilter() {
		if (cbOperator.DataSource == null)
			return new PDFShared.Classes._Filter.PageNumberOddEvenFilter();
		return new PDFShared.Classes._Filter.PageNumberOddEvenFilter() {
			Operator = (PDFShared.Classes._Filter.PageNumberOddEvenFilter.ComparisonOperators)cbOperator.SelectedValue
		};
	}

	public void SetPageNumberOddEvenFilter(PDFShared.Classes._Filter.PageNumberOddEvenFilter pageNumberOddEvenFilter) {
		if (cbOperator.DataSource == null)
			InitializeOperatorComboBox();
		cbOperator.SelectedValue = pageNumberOddEvenFilter.Operator;
	}

	public string GetFilterDescription() {
		return ctlFilterDescription.Text;
	}

	[Localizable(true)]
	public string FilterDescription {
		set { ctlFilterDescription.Text = value; }
	}

	void InitializeOperatorComboBox() {
		cbOperator.DisplayMember = "Name";
		cbOperator.ValueMember = "Operator";
		cbOperator.DataSource = Enum.GetValues(typeof(PDFShared.Classes._Filter.PageNumberOddEvenFilter.ComparisonOperators))
			.Cast<PDFShared.Classes._Filter.PageNumberOddEvenFilter.ComparisonOperators>()
			.Select(Operator => new {
				Operator,
				Name = PDFShared.Classes._Filter.PageNumberOddEvenFilter.GetOperatorName(Operator)
			}).ToList();
	}

	protected override void Dispose(bool disposing) {
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	void InitializeComponent() {
		ComponentResourceManager resources = new ComponentResourceManager(typeof(PageNumberOddEvenFilterControl));
		ctlFilterDescription = new GroupBox();
		pnlFilterControlContainer = new Panel();
		tlpFilterControlContainer = new TableLayoutPanel();
		cbOperator = new ComboBox();
		ctlFilterDescription.SuspendLayout();
		pnlFilterControlContainer.SuspendLayout();
		tlpFilterControlContainer.SuspendLayout();
		SuspendLayout();

		// ctlFilterDescription
		ctlFilterDescription.Controls.Add(pnlFilterControlContainer);
		ctlFilterDescription.Dock = DockStyle.Top;
		ctlFilterDescription.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
		ctlFilterDescription.Location = new Point(0, 0);
		ctlFilterDescription.Margin = new Padding(6);
		ctlFilterDescription.Name = "ctlFilterDescription";
		ctlFilterDescription.Padding = new Padding(6);
		ctlFilterDescription.Size = new Size(1027, 132);
		ctlFilterDescription.TabIndex = 26;
		ctlFilterDescription.TabStop = false;
		resources.ApplyResources(ctlFilterDescription, "ctlFilterDescription");

		// pnlFilterControlContainer
		pnlFilterControlContainer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		pnlFilterControlContainer.Controls.Add(tlpFilterControlContainer);
		pnlFilterControlContainer.Dock = DockStyle.Fill;
		pnlFilterControlContainer.Font = new Font("Segoe UI", 9F);
		pnlFilterControlContainer.Location = new Point(6, 38);
		pnlFilterControlContainer.Margin = new Padding(6);
		pnlFilterControlContainer.Name = "pnlFilterControlContainer";
		pnlFilterControlContainer.Size = new Size(1015, 88);
		pnlFilterControlContainer.TabIndex = 25;

		// tlpFilterControlContainer
		tlpFilterControlContainer.ColumnCount = 1;
		tlpFilterControlContainer.ColumnStyles.Add(new ColumnStyle());
		tlpFilterControlContainer.Controls.Add(cbOperator, 0, 0);
		tlpFilterControlContainer.Dock = DockStyle.Fill;
		tlpFilterControlContainer.Location = new Point(0, 0);
		tlpFilterControlContainer.Margin = new Padding(6);
		tlpFilterControlContainer.Name = "tlpFilterControlContainer";
		tlpFilterControlContainer.RowCount = 1;
		tlpFilterControlContainer.RowStyles.Add(new RowStyle());
		tlpFilterControlContainer.RowStyles.Add(new RowStyle(SizeType.Absolute, 88F));
		tlpFilterControlContainer.Size = new Size(1015, 88);
		tlpFilterControlContainer.TabIndex = 1;

		// cbOperator
		cbOperator.DropDownStyle = ComboBoxStyle.DropDownList;
		cbOperator.FormattingEnabled = true;
		cbOperator.Location = new Point(6, 6);
		cbOperator.Margin = new Padding(6);
		cbOperator.Name = "cbOperator";
		cbOperator.Size = new Size(294, 40);
		cbOperator.TabIndex = 0;

		// PageNumberOddEvenFilterControl
		AutoScaleDimensions = new SizeF(13F, 32F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(ctlFilterDescription);
		Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		Margin = new Padding(6);
		Name = "PageNumberOddEvenFilterControl";
		Size = new Size(1027, 147);

		ctlFilterDescription.ResumeLayout(false);
		pnlFilterControlContainer.ResumeLayout(false);
		tlpFilterControlContainer.ResumeLayout(false);
		ResumeLayout(false);
	}
}
