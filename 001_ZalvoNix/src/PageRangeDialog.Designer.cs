public sealed class PageRangeDialog : System.Windows.Forms.Form
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.GroupBox _groupBox;
	private System.Windows.Forms.TableLayoutPanel _tlpMain;
	private System.Windows.Forms.TableLayoutPanel _tlpRanges;
	private System.Windows.Forms.ComboBox _cbToPage;
	private System.Windows.Forms.NumericUpDown _nudToPage;
	private System.Windows.Forms.Label _lblToPage;
	private System.Windows.Forms.NumericUpDown _nudFromPage;
	private System.Windows.Forms.Label _lblFromPage;
	private System.Windows.Forms.ComboBox _cbFromPage;
	private System.Windows.Forms.RadioButton _rbAllPages;
	private System.Windows.Forms.RadioButton _rbCustomRange;
	private System.Windows.Forms.NumericUpDown _nudMinNumberOfPages;
	private System.Windows.Forms.Label _lblMinNumberOfPages;
	private System.Windows.Forms.Button _btnCancel;
	private System.Windows.Forms.Button _btnOK;

	public PageRangeDialog()
	{
		InitializeComponent();
		FillRelations(_cbFromPage);
		FillRelations(_cbToPage);
	}

	public PDFShared.Classes.PageRange GetPageRange()
	{
		PDFShared.Classes.PageRange result = new PDFShared.Classes.PageRange();
		if (_rbCustomRange.Checked)
		{
			result.Range = PDFShared.Classes.PageRange.Ranges.SomePages;
			result.FromPage = (int)_nudFromPage.Value;
			result.ToPage = (int)_nudToPage.Value;
			result.FromPageRelation = (PDFShared.Classes.PageRange.Relations)_cbFromPage.SelectedValue;
			result.ToPageRelation = (PDFShared.Classes.PageRange.Relations)_cbToPage.SelectedValue;
			result.MinNumberOfPages = (int)_nudMinNumberOfPages.Value;
		}
		else
			result.Range = PDFShared.Classes.PageRange.Ranges.AllPages;
		return result;
	}

	public void SetPageRange(PDFShared.Classes.PageRange pageRange)
	{
		_rbAllPages.Checked = (pageRange.Range == PDFShared.Classes.PageRange.Ranges.AllPages);
		_rbCustomRange.Checked = (pageRange.Range == PDFShared.Classes.PageRange.Ranges.SomePages);
		if (_rbCustomRange.Checked)
		{
			_nudFromPage.Value = pageRange.FromPage;
			_nudToPage.Value = pageRange.ToPage;
			_cbFromPage.SelectedValue = pageRange.FromPageRelation;
			_cbToPage.SelectedValue = pageRange.ToPageRelation;
			_nudMinNumberOfPages.Value = pageRange.MinNumberOfPages;
		}
	}

	private void FillRelations(System.Windows.Forms.ComboBox comboBox)
	{
		comboBox.Items.Add(new System.Collections.Generic.KeyValuePair<string, PDFShared.Classes.PageRange.Relations>(ResourceStrings.IsLessThanOrEqualTo(), PDFShared.Classes.PageRange.Relations.LessThanOrEqualTo));
		comboBox.Items.Add(new System.Collections.Generic.KeyValuePair<string, PDFShared.Classes.PageRange.Relations>(ResourceStrings.IsLessThan(), PDFShared.Classes.PageRange.Relations.LessThan));
		comboBox.DisplayMember = "Key";
		comboBox.ValueMember = "Value";
		comboBox.DataSource = comboBox.Items.Cast<object>().ToList();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageRangeDialog));
		this._groupBox = new System.Windows.Forms.GroupBox();
		this._tlpMain = new System.Windows.Forms.TableLayoutPanel();
		this._nudMinNumberOfPages = new System.Windows.Forms.NumericUpDown();
		this._lblMinNumberOfPages = new System.Windows.Forms.Label();
		this._tlpRanges = new System.Windows.Forms.TableLayoutPanel();
		this._cbToPage = new System.Windows.Forms.ComboBox();
		this._nudToPage = new System.Windows.Forms.NumericUpDown();
		this._lblToPage = new System.Windows.Forms.Label();
		this._nudFromPage = new System.Windows.Forms.NumericUpDown();
		this._lblFromPage = new System.Windows.Forms.Label();
		this._cbFromPage = new System.Windows.Forms.ComboBox();
		this._rbAllPages = new System.Windows.Forms.RadioButton();
		this._rbCustomRange = new System.Windows.Forms.RadioButton();
		this._btnCancel = new System.Windows.Forms.Button();
		this._btnOK = new System.Windows.Forms.Button();
		this._groupBox.SuspendLayout();
		this._tlpMain.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this._nudMinNumberOfPages)).BeginInit();
		this._tlpRanges.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this._nudToPage)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this._nudFromPage)).BeginInit();
		this.SuspendLayout();
		// 
		// groupBox1
		// 
		resources.ApplyResources(this._groupBox, "groupBox1");
		this._groupBox.Controls.Add(this._tlpMain);
		this._groupBox.Name = "groupBox1";
		this._groupBox.TabStop = false;
		// 
		// tableLayoutPanel1
		// 
		resources.ApplyResources(this._tlpMain, "tableLayoutPanel1");
		this._tlpMain.Controls.Add(this._nudMinNumberOfPages, 0, 4);
		this._tlpMain.Controls.Add(this._lblMinNumberOfPages, 0, 3);
		this._tlpMain.Controls.Add(this._tlpRanges, 0, 2);
		this._tlpMain.Controls.Add(this._rbAllPages, 0, 0);
		this._tlpMain.Controls.Add(this._rbCustomRange, 0, 1);
		this._tlpMain.Name = "tableLayoutPanel1";
		// 
		// _nudMinNumberOfPages
		// 
		resources.ApplyResources(this._nudMinNumberOfPages, "_nudMinNumberOfPages");
		this._nudMinNumberOfPages.Maximum = new decimal(new int[] {
        10000,
        0,
        0,
        0});
		this._nudMinNumberOfPages.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
		this._nudMinNumberOfPages.Name = "_nudMinNumberOfPages";
		this._nudMinNumberOfPages.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
		// 
		// label1
		// 
		resources.ApplyResources(this._lblMinNumberOfPages, "label1");
		this._lblMinNumberOfPages.Name = "label1";
		// 
		// _tlpRanges
		// 
		resources.ApplyResources(this._tlpRanges, "_tlpRanges");
		this._tlpRanges.Controls.Add(this._cbToPage, 2, 2);
		this._tlpRanges.Controls.Add(this._nudToPage, 1, 2);
		this._tlpRanges.Controls.Add(this._lblToPage, 0, 2);
		this._tlpRanges.Controls.Add(this._nudFromPage, 1, 0);
		this._tlpRanges.Controls.Add(this._lblFromPage, 0, 0);
		this._tlpRanges.Controls.Add(this._cbFromPage, 2, 0);
		this._tlpRanges.Name = "_tlpRanges";
		// 
		// _cbToPage
		// 
		this._cbToPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this._cbToPage.FormattingEnabled = true;
		resources.ApplyResources(this._cbToPage, "_cbToPage");
		this._cbToPage.Name = "_cbToPage";
		// 
		// _nudToPage
		// 
		resources.ApplyResources(this._nudToPage, "_nudToPage");
		this._nudToPage.Maximum = new decimal(new int[] {
        10000,
        0,
        0,
        0});
		this._nudToPage.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
		this._nudToPage.Name = "_nudToPage";
		this._nudToPage.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
		// 
		// label10
		// 
		resources.ApplyResources(this._lblToPage, "label10");
		this._lblToPage.Name = "label10";
		// 
		// numericUpDown1
		// 
		resources.ApplyResources(this._nudFromPage, "numericUpDown1");
		this._nudFromPage.Maximum = new decimal(new int[] {
        10000,
        0,
        0,
        0});
		this._nudFromPage.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
		this._nudFromPage.Name = "numericUpDown1";
		this._nudFromPage.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
		// 
		// label2
		// 
		resources.ApplyResources(this._lblFromPage, "label2");
		this._lblFromPage.Name = "label2";
		// 
		// _cbFromPage
		// 
		this._cbFromPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this._cbFromPage.FormattingEnabled = true;
		resources.ApplyResources(this._cbFromPage, "_cbFromPage");
		this._cbFromPage.Name = "_cbFromPage";
		// 
		// _rbRange
		// 
		resources.ApplyResources(this._rbAllPages, "_rbRange");
		this._rbAllPages.Name = "_rbRange";
		this._rbAllPages.TabStop = true;
		this._rbAllPages.UseVisualStyleBackColor = true;
		// 
		// _rbCustomRange
		// 
		resources.ApplyResources(this._rbCustomRange, "_rbCustomRange");
		this._rbCustomRange.Name = "_rbCustomRange";
		this._rbCustomRange.TabStop = true;
		this._rbCustomRange.UseVisualStyleBackColor = true;
		// 
		// _btnCancel
		// 
		resources.ApplyResources(this._btnCancel, "_btnCancel");
		this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this._btnCancel.Name = "_btnCancel";
		this._btnCancel.UseVisualStyleBackColor = true;
		// 
		// _btnOK
		// 
		resources.ApplyResources(this._btnOK, "_btnOK");
		this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this._btnOK.Name = "_btnOK";
		this._btnOK.UseVisualStyleBackColor = true;
		// 
		// PageRangeForm
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this._groupBox);
		this.Controls.Add(this._btnOK);
		this.Controls.Add(this._btnCancel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "PageRangeForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this._groupBox.ResumeLayout(false);
		this._tlpMain.ResumeLayout(false);
		this._tlpMain.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this._nudMinNumberOfPages)).EndInit();
		this._tlpRanges.ResumeLayout(false);
		this._tlpRanges.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this._nudToPage)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this._nudFromPage)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
}
