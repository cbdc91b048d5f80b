/*
 * Runs a uniqueness check on a background worker and shows its report in a WinForms control.
 * BeginCheck clears the result box and starts the worker with the data, filter and profile packed
 * as a tuple. DoWork passes only the profile to FilterUniquenessVerifier.GetHasUniqueCriteria and
 * returns the report string. The completed handler then runs on the UI thread and shows an error,
 * a no-conflicts text or the formatted report, and it hides the marquee bar on every path.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

public sealed class UniqueCriteriaCheckControl : UserControl {
    private IContainer components;
    private ToolStripPanel toolStripPanel1;
    private ToolStripPanel toolStripPanel2;
    private ToolStripPanel toolStripPanel3;
    private ToolStripPanel toolStripPanel4;
    private ToolStripContentPanel toolStripContentPanel;
    private BackgroundWorker checkWorker;
    private TextBox resultTextBox;
    private TableLayoutPanel tableLayoutPanel;
    private Label headerLabel;
    private Label hintLabel;

    private ActionToolStrip actionToolStrip;
    private ToolStripProgressBar progressBar;

    public UniqueCriteriaCheckControl() {
        InitializeComponent();
    }

    private void UniqueCriteriaCheckControl_Load(object sender, EventArgs e) {

    }

    public void BeginCheck(Data data, Filter filter, Profile profile) {
        resultTextBox.Clear();
        RunCheck(data, filter, profile);
    }

    private void RunCheck(PDFShared.Classes._Data.Data data, Filter filter, Profile profile) {
        progressBar.Visible = true;
        // BackgroundWorker throws InvalidOperationException if a previous check is still running,
        // so calls must not overlap.
        checkWorker.RunWorkerAsync((data, filter, profile));
    }

    private void CheckWorker_DoWork(object sender, DoWorkEventArgs e) {
        FilterUniquenessVerifier.GetHasUniqueCriteria((((Data, Filter, Profile)) (dynamic) e.Argument).Item3, out string report);

        e.Result = report;
    }

    private void CheckWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
        // The early return skips the final line, so the progress bar is hidden here as well.
        if (e.Error != null) {
            resultTextBox.Text = e.Error.Message;
            progressBar.Visible = false;
            return;
        }

        string report = (dynamic) e.Result;

        // A null or empty report counts as no conflicts.
        if (string.IsNullOrEmpty(report)) {
            resultTextBox.Text = ResourceStrings.NoConflictsFound();
        } else {
            string cim = System.Environment.NewLine + System.Environment.NewLine;

            // Splitting on separator S drops empty pieces, so "a S b S" becomes "aS", a blank
            // line, then "bS".
            resultTextBox.Text = string.Join(cim, report.Split(new[] { ResourceStrings2.Lookup(-734813211) }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Trim() + ResourceStrings2.Lookup(-734813211)));
        }

        progressBar.Visible = false;
    }

    protected override void Dispose(bool Dispose2) {
        // Container components are released only when disposing managed resources.
        if (Dispose2 && components != null) {
            components.Dispose();
        }

        base.Dispose(Dispose2);
    }

    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UniqueCriteriaCheckControl));
        this.toolStripPanel1 = new System.Windows.Forms.ToolStripPanel();
        this.toolStripPanel2 = new System.Windows.Forms.ToolStripPanel();
        this.toolStripPanel3 = new System.Windows.Forms.ToolStripPanel();
        this.toolStripPanel4 = new System.Windows.Forms.ToolStripPanel();
        this.toolStripContentPanel = new System.Windows.Forms.ToolStripContentPanel();
        this.checkWorker = new System.ComponentModel.BackgroundWorker();
        this.resultTextBox = new System.Windows.Forms.TextBox();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.hintLabel = new System.Windows.Forms.Label();
        this.headerLabel = new System.Windows.Forms.Label();
        this.actionToolStrip = new ActionToolStrip();
        this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
        this.tableLayoutPanel.SuspendLayout();
        this.actionToolStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // toolStripPanel1
        // 
        resources.ApplyResources(this.toolStripPanel1, ResourceStrings2.Lookup(-734813203));
        this.toolStripPanel1.Name = ResourceStrings2.Lookup(-734813203);
        this.toolStripPanel1.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.toolStripPanel1.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        // 
        // toolStripPanel2
        // 
        resources.ApplyResources(this.toolStripPanel2, ResourceStrings2.Lookup(-734813306));
        this.toolStripPanel2.Name = ResourceStrings2.Lookup(-734813306);
        this.toolStripPanel2.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.toolStripPanel2.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        // 
        // toolStripPanel3
        // 
        resources.ApplyResources(this.toolStripPanel3, ResourceStrings2.Lookup(-734813282));
        this.toolStripPanel3.Name = ResourceStrings2.Lookup(-734813282);
        this.toolStripPanel3.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.toolStripPanel3.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        // 
        // toolStripPanel4
        // 
        resources.ApplyResources(this.toolStripPanel4, ResourceStrings2.Lookup(-734813264));
        this.toolStripPanel4.Name = ResourceStrings2.Lookup(-734813264);
        this.toolStripPanel4.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.toolStripPanel4.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        // 
        // toolStripContentPanel
        // 
        resources.ApplyResources(this.toolStripContentPanel, ResourceStrings2.Lookup(-734813365));
        // 
        // checkWorker
        // 
        this.checkWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CheckWorker_DoWork);
        this.checkWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.CheckWorker_RunWorkerCompleted);
        // 
        // resultTextBox
        // 
        resources.ApplyResources(this.resultTextBox, ResourceStrings2.Lookup(-734813340));
        this.resultTextBox.Name = ResourceStrings2.Lookup(-734813340);
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(this.tableLayoutPanel, ResourceStrings2.Lookup(-734791197));
        this.tableLayoutPanel.Controls.Add(this.hintLabel, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.resultTextBox, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.headerLabel, 0, 0);
        this.tableLayoutPanel.Name = ResourceStrings2.Lookup(-734791197);
        // 
        // hintLabel
        // 
        resources.ApplyResources(this.hintLabel, ResourceStrings2.Lookup(-734791388));
        this.hintLabel.BackColor = System.Drawing.SystemColors.Window;
        this.hintLabel.ForeColor = System.Drawing.Color.Gray;
        this.hintLabel.Name = ResourceStrings2.Lookup(-734791388);
        // 
        // headerLabel
        // 
        resources.ApplyResources(this.headerLabel, ResourceStrings2.Lookup(-734791424));
        this.headerLabel.BackColor = System.Drawing.SystemColors.Window;
        this.headerLabel.Name = ResourceStrings2.Lookup(-734791424);
        // 
        // actionToolStrip
        // 
        this.actionToolStrip.ApplyStyle(true);
        this.actionToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.actionToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.actionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar});
        this.actionToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
        resources.ApplyResources(this.actionToolStrip, ResourceStrings2.Lookup(-734791381));
        this.actionToolStrip.Name = ResourceStrings2.Lookup(-734791381);
        // 
        // progressBar
        // 
        this.progressBar.Name = ResourceStrings2.Lookup(-734810938);
        resources.ApplyResources(this.progressBar, ResourceStrings2.Lookup(-734810938));
        this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        // 
        // UniqueCriteriaCheckControl
        // 
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel);
        this.Controls.Add(this.actionToolStrip);
        this.DoubleBuffered = true;
        this.Name = ResourceStrings2.Lookup(-734813328);
        this.Load += new System.EventHandler(this.UniqueCriteriaCheckControl_Load);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.actionToolStrip.ResumeLayout(false);
        this.actionToolStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
