using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#pragma warning disable CS1591
partial class FilterResultsView {
	private global::System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.TableLayoutPanel resultsTable;

	private System.Windows.Forms.Label fileHeaderLabel;

	private System.Windows.Forms.Label resultHeaderLabel;

	private ActionToolStrip actionToolStrip;

	private System.Windows.Forms.ToolStripButton openButton;

	private System.Windows.Forms.ToolStripPanel toolStripPanel1;

	private System.Windows.Forms.ToolStripPanel toolStripPanel2;

	private System.Windows.Forms.ToolStripPanel toolStripPanel3;

	private System.Windows.Forms.ToolStripPanel toolStripPanel4;

	private System.Windows.Forms.ToolStripContentPanel contentPanel;

	private System.ComponentModel.BackgroundWorker filterWorker;

	private System.Windows.Forms.ToolStripProgressBar progressBar;

	public FilterResultsView() {
		this.InitializeComponent();
	}

	private void FilterResultsView_Load(object sender, EventArgs e) {
		int scrollBarHeight = System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
		this.resultsTable.Padding = new System.Windows.Forms.Padding(0, 0, 0, scrollBarHeight);
	}

	public void TestFilter(PDFShared.Classes._Data.Data data, PDFShared.Classes.Filter filter, PDFShared.Classes.Profile profile) {
		this.ClearRows();
		this.resultsTable.SuspendLayout();
		this.progressBar.Visible = true;
		this.filterWorker.RunWorkerAsync((data, filter, profile));
		this.openButton.Enabled = data.ExampleFiles.Any();
	}

	private void FilterWorker_DoWork(object sender, DoWorkEventArgs e) {
		(PDFShared.Classes._Data.Data, PDFShared.Classes.Filter, PDFShared.Classes.Profile) arguments = ((PDFShared.Classes._Data.Data, PDFShared.Classes.Filter, PDFShared.Classes.Profile))
		e.Argument;
		var filterResults = PDFShared.Classes.FilterResultProvider.GetFilterResults(arguments.Item1.ExampleFiles,
		    arguments.Item3, arguments.Item2);
		e.Result = filterResults;
	}

	private void FilterWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
		if (e.Error == null) ((List<PDFShared.Classes.FilterResult>) e.Result).ForEach(filterResult => {
			this.AddRow(filterResult);
		});
		this.progressBar.Visible = false;
		this.resultsTable.ResumeLayout();
		this.resultsTable.Invalidate();
	}

	private void AddRow(PDFShared.Classes.FilterResult result) {
		Label fileLabel = new Label() {
			Height = this.fileHeaderLabel.Height,
			Margin = new Padding(3, 0, 3, 0),
			Text = result.GetFileName(),
			Dock = DockStyle.None,
			AutoSize = true
		};
		fileLabel.Tag = result;
		fileLabel.Click += (sender, e) => {
			this.ClearSelection();
			this.selectedLabel = fileLabel;
			this.selectedLabel.ForeColor = SystemColors.HighlightText;
			this.selectedLabel.BackColor = SystemColors.Highlight;
		};
		fileLabel.DoubleClick += (sender, e) => {
			this.ClearSelection();
			this.selectedLabel = fileLabel;
			this.selectedLabel.ForeColor = SystemColors.HighlightText;
			this.selectedLabel.BackColor = SystemColors.Highlight;
			this.OpenSelectedFile();
		};
		Label resultLabel = new Label() {
			Height = this.fileHeaderLabel.Height,
			Margin = new Padding(3, 0, 3, 0),
			Text = result.Result,
			Dock = DockStyle.None,
			ForeColor = result.GetIsValid() ? Color.Green : Color.DarkRed,
			AutoSize = true
		};
		int row = this.resultsTable.RowCount++;
		int column = 0;
		this.resultsTable.Controls.Add(fileLabel, column++, row);
		this.resultsTable.Controls.Add(resultLabel, column++, row);
		this.resultsTable.RowStyles.Add(new RowStyle() {
			SizeType = SizeType.AutoSize
		});
		row = this.resultsTable.RowCount++;
		var separator = new Panel() {
			Height = 1,
			BackColor = Color.Gainsboro,
			Dock = DockStyle.Top
		};
		this.resultsTable.Controls.Add(separator, 0, row);
		this.resultsTable.SetColumnSpan(separator, 2);
		this.resultsTable.RowStyles.Add(new RowStyle() {
			SizeType = SizeType.AutoSize
		});
	}

	private void ClearRows() {
		this.resultsTable.SuspendLayout();
		for (int row = this.resultsTable.RowCount; row >= 2; row--)
			for (int column = 1; column >= 0; column--) {
				var control = this.resultsTable.GetControlFromPosition(column, row);
				if (control != null) this.resultsTable.Controls.Remove(control);
			}
		while (this.resultsTable.RowStyles.Count > 2) this.resultsTable.RowStyles.RemoveAt(this.resultsTable.RowStyles.Count - 1);
		this.resultsTable.RowCount = 2;
		this.resultsTable.ResumeLayout();
	}

	private void OpenButton_Click(object sender, EventArgs e) {
		this.OpenSelectedFile();
	}

	private void OpenSelectedFile() {
		if (this.selectedLabel == null) { return; }
		try {
			System.Diagnostics.Process.Start(((PDFShared.Classes.FilterResult) this.selectedLabel.Tag).FilePath);
		} catch {
			System.Windows.Forms.MessageBox.Show(ResourceStrings.OpenFileErrorMessage(), ResourceStrings.ErrorCaption(), System.Windows.Forms.MessageBoxButtons.OK);
		}
	}

	protected override void Dispose(bool disposing) {
		if (disposing && (this.components != null)) {
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterResultsView));
		this.resultsTable = new System.Windows.Forms.TableLayoutPanel();
		this.resultHeaderLabel = new System.Windows.Forms.Label();
		this.fileHeaderLabel = new System.Windows.Forms.Label();
		this.toolStripPanel1 = new System.Windows.Forms.ToolStripPanel();
		this.toolStripPanel2 = new System.Windows.Forms.ToolStripPanel();
		this.toolStripPanel3 = new System.Windows.Forms.ToolStripPanel();
		this.toolStripPanel4 = new System.Windows.Forms.ToolStripPanel();
		this.contentPanel = new System.Windows.Forms.ToolStripContentPanel();
		this.filterWorker = new System.ComponentModel.BackgroundWorker();
		this.actionToolStrip = new ActionToolStrip();
		this.openButton = new System.Windows.Forms.ToolStripButton();
		this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
		this.resultsTable.SuspendLayout();
		this.actionToolStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// resultsTable
		// 
		resources.ApplyResources(this.resultsTable, "dje_zSC4EPG6CRSBY33XD6J8VZ_ejd");
		this.resultsTable.Controls.Add(this.resultHeaderLabel, 1, 1);
		this.resultsTable.Controls.Add(this.fileHeaderLabel, 0, 1);
		this.resultsTable.Name = "dje_zSC4EPG6CRSBY33XD6J8VZ_ejd";
		// 
		// resultHeaderLabel
		// 
		resources.ApplyResources(this.resultHeaderLabel, "dje_zD6NR47S2_ejd");
		this.resultHeaderLabel.BackColor = System.Drawing.Color.Gainsboro;
		this.resultHeaderLabel.Name = "dje_zD6NR47S2_ejd";
		// 
		// fileHeaderLabel
		// 
		resources.ApplyResources(this.fileHeaderLabel, "dje_z4ZVDMMHG_ejd");
		this.fileHeaderLabel.BackColor = System.Drawing.Color.Gainsboro;
		this.fileHeaderLabel.Name = "dje_z4ZVDMMHG_ejd";
		// 
		// toolStripPanel1
		// 
		resources.ApplyResources(this.toolStripPanel1, "dje_z5XNMKA93KXC3Y6HSEJLZ5_ejd");
		this.toolStripPanel1.Name = "dje_z5XNMKA93KXC3Y6HSEJLZ5_ejd";
		this.toolStripPanel1.Orientation = System.Windows.Forms.Orientation.Horizontal;
		this.toolStripPanel1.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
		// 
		// toolStripPanel2
		// 
		resources.ApplyResources(this.toolStripPanel2, "dje_z3756N5EH2F4Z94DTFA56F_ejd");
		this.toolStripPanel2.Name = "dje_z3756N5EH2F4Z94DTFA56F_ejd";
		this.toolStripPanel2.Orientation = System.Windows.Forms.Orientation.Horizontal;
		this.toolStripPanel2.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
		// 
		// toolStripPanel3
		// 
		resources.ApplyResources(this.toolStripPanel3, "dje_z35KF7WD7QNAMXQXDUM99S_ejd");
		this.toolStripPanel3.Name = "dje_z35KF7WD7QNAMXQXDUM99S_ejd";
		this.toolStripPanel3.Orientation = System.Windows.Forms.Orientation.Horizontal;
		this.toolStripPanel3.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
		// 
		// toolStripPanel4
		// 
		resources.ApplyResources(this.toolStripPanel4, "dje_zYMJ9MRA7D862B3ZA3T8KS_ejd");
		this.toolStripPanel4.Name = "dje_zYMJ9MRA7D862B3ZA3T8KS_ejd";
		this.toolStripPanel4.Orientation = System.Windows.Forms.Orientation.Horizontal;
		this.toolStripPanel4.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
		// 
		// contentPanel
		// 
		resources.ApplyResources(this.contentPanel, "dje_zX4PCAH7JCV6L4MA_ejd");
		// 
		// filterWorker
		// 
		this.filterWorker.DoWork += this.FilterWorker_DoWork;
		this.filterWorker.RunWorkerCompleted += this.FilterWorker_RunWorkerCompleted;
		// 
		// actionToolStrip
		// 
		this.actionToolStrip.AutoSize = true;
		this.actionToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.actionToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
		this.actionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openButton,
            this.progressBar});
		this.actionToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
		resources.ApplyResources(this.actionToolStrip, "dje_zDRXEAT2EHUNC9ZQ_ejd");
		this.actionToolStrip.Name = "dje_zDRXEAT2EHUNC9ZQ_ejd";
		// 
		// openButton
		// 
		this.openButton.Image = ImageResources.GetBitmap25();
		resources.ApplyResources(this.openButton, "dje_zMVHB5XNE92VT7ZQ_ejd");
		this.openButton.Name = "dje_zMVHB5XNE92VT7ZQ_ejd";
		this.openButton.Click += this.OpenButton_Click;
		// 
		// progressBar
		// 
		this.progressBar.Name = "dje_zF77NQ4ZJAY9LH5A_ejd";
		resources.ApplyResources(this.progressBar, "dje_zF77NQ4ZJAY9LH5A_ejd");
		this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
		// 
		// FilterResultsView
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.SystemColors.Window;
		this.Controls.Add(this.resultsTable);
		this.Controls.Add(this.actionToolStrip);
		this.DoubleBuffered = true;
		this.Name = "Simple_Filter_Test_Form";
		this.Load += this.FilterResultsView_Load;
		this.resultsTable.ResumeLayout(false);
		this.resultsTable.PerformLayout();
		this.actionToolStrip.ResumeLayout(false);
		this.actionToolStrip.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
#pragma warning restore CS1591
