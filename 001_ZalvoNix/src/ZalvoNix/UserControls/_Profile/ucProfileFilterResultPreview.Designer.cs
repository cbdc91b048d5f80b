namespace ZalvoNix.UserControls._Profile
{
  partial class ucProfileFilterResultPreview
  {
    private System.Windows.Forms.Label _selectedLabel;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code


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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileFilterResultPreview));
      this.tpnlFilterResults = new System.Windows.Forms.TableLayoutPanel();
      this.lblResult = new System.Windows.Forms.Label();
      this.lblName = new System.Windows.Forms.Label();
      this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
      this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
      this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
      this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
      this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
      this.bgWorker = new System.ComponentModel.BackgroundWorker();
      this.tbOverlapInfo = new System.Windows.Forms.TextBox();
      this.tpnlOverlaps = new System.Windows.Forms.TableLayoutPanel();
      this.label1 = new System.Windows.Forms.Label();
      this.toolStrip1 = new ToolStripEx();
      this.btnOpenFile = new System.Windows.Forms.ToolStripButton();
      this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
      this.tpnlFilterResults.SuspendLayout();
      this.tpnlOverlaps.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tpnlFilterResults
      // 
      resources.ApplyResources(this.tpnlFilterResults, "tpnlFilterResults");
      this.tpnlFilterResults.Controls.Add(this.lblResult, 1, 1);
      this.tpnlFilterResults.Controls.Add(this.lblName, 0, 1);
      this.tpnlFilterResults.Name = "tpnlFilterResults";
      // 
      // lblResult
      // 
      this.lblResult.BackColor = System.Drawing.Color.Gainsboro;
      resources.ApplyResources(this.lblResult, "lblResult");
      this.lblResult.Name = "lblResult";
      // 
      // lblName
      // 
      this.lblName.BackColor = System.Drawing.Color.Gainsboro;
      resources.ApplyResources(this.lblName, "lblName");
      this.lblName.Name = "lblName";
      // 
      // BottomToolStripPanel
      // 
      resources.ApplyResources(this.BottomToolStripPanel, "BottomToolStripPanel");
      this.BottomToolStripPanel.Name = "BottomToolStripPanel";
      this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      // 
      // TopToolStripPanel
      // 
      resources.ApplyResources(this.TopToolStripPanel, "TopToolStripPanel");
      this.TopToolStripPanel.Name = "TopToolStripPanel";
      this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      // 
      // RightToolStripPanel
      // 
      resources.ApplyResources(this.RightToolStripPanel, "RightToolStripPanel");
      this.RightToolStripPanel.Name = "RightToolStripPanel";
      this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      // 
      // LeftToolStripPanel
      // 
      resources.ApplyResources(this.LeftToolStripPanel, "LeftToolStripPanel");
      this.LeftToolStripPanel.Name = "LeftToolStripPanel";
      this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      // 
      // ContentPanel
      // 
      resources.ApplyResources(this.ContentPanel, "ContentPanel");
      // 
      // bgWorker
      // 
      this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
      this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
      // 
      // tbOverlapInfo
      // 
      resources.ApplyResources(this.tbOverlapInfo, "tbOverlapInfo");
      this.tbOverlapInfo.Name = "tbOverlapInfo";
      // 
      // tpnlOverlaps
      // 
      resources.ApplyResources(this.tpnlOverlaps, "tpnlOverlaps");
      this.tpnlOverlaps.Controls.Add(this.tbOverlapInfo, 0, 1);
      this.tpnlOverlaps.Controls.Add(this.label1, 0, 0);
      this.tpnlOverlaps.Name = "tpnlOverlaps";
      // 
      // label1
      // 
      this.label1.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // toolStrip1
      // 
      this.toolStrip1.SetClickThrough(true);
      this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpenFile,
            this.progressBar});
      this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
      resources.ApplyResources(this.toolStrip1, "toolStrip1");
      this.toolStrip1.Name = "toolStrip1";
      // 
      // btnOpenFile
      // 
      this.btnOpenFile.Image = global::ZalvoNix.Properties.Resources.document_text;
      resources.ApplyResources(this.btnOpenFile, "btnOpenFile");
      this.btnOpenFile.Name = "btnOpenFile";
      this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
      // 
      // progressBar
      // 
      this.progressBar.Name = "progressBar";
      resources.ApplyResources(this.progressBar, "progressBar");
      this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      // 
      // ucProfileFilterResultPreview
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.tpnlOverlaps);
      this.Controls.Add(this.tpnlFilterResults);
      this.Controls.Add(this.toolStrip1);
      this.DoubleBuffered = true;
      this.Name = "ucProfileFilterResultPreview";
      this.Load += new System.EventHandler(this.ucRuleOverview_Load);
      this.tpnlFilterResults.ResumeLayout(false);
      this.tpnlFilterResults.PerformLayout();
      this.tpnlOverlaps.ResumeLayout(false);
      this.tpnlOverlaps.PerformLayout();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tpnlFilterResults;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.Label lblResult;
    private ToolStripEx toolStrip1;
    private System.Windows.Forms.ToolStripButton btnOpenFile;
    private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
    private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
    private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
    private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
    private System.Windows.Forms.ToolStripContentPanel ContentPanel;
    private System.ComponentModel.BackgroundWorker bgWorker;
    private System.Windows.Forms.ToolStripProgressBar progressBar;
    private System.Windows.Forms.TextBox tbOverlapInfo;
    private System.Windows.Forms.TableLayoutPanel tpnlOverlaps;
    private System.Windows.Forms.Label label1;
  }
}
