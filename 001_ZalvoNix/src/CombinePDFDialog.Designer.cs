using System.Windows.Forms;

public sealed partial class CombinePDFDialog
{
    private System.ComponentModel.IContainer components = null;
    private TableLayoutPanel _tableLayoutPanel;
    private Panel _upperSeparatorPanel;
    private Label _titleLabel;
    private ProgressBar _progressBar;
    private FlowLayoutPanel _filenameFlowLayoutPanel;
    private Label _filenameCaptionLabel;
    private Label _filenameLabel;
    private System.ComponentModel.BackgroundWorker _backgroundWorker;
    private FlowLayoutPanel _typeOfScanFlowLayoutPanel;
    private Label _typeOfScanCaptionLabel;
    private Label _typeOfScanLabel;
    private Panel _lowerSeparatorPanel;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CombinePDFDialog));
        this._tableLayoutPanel = new TableLayoutPanel();
        this._lowerSeparatorPanel = new Panel();
        this._upperSeparatorPanel = new Panel();
        this._typeOfScanFlowLayoutPanel = new FlowLayoutPanel();
        this._typeOfScanCaptionLabel = new Label();
        this._typeOfScanLabel = new Label();
        this._titleLabel = new Label();
        this._progressBar = new ProgressBar();
        this._filenameFlowLayoutPanel = new FlowLayoutPanel();
        this._filenameCaptionLabel = new Label();
        this._filenameLabel = new Label();
        this._backgroundWorker = new System.ComponentModel.BackgroundWorker();
        this._tableLayoutPanel.SuspendLayout();
        this._typeOfScanFlowLayoutPanel.SuspendLayout();
        this._filenameFlowLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // _tableLayoutPanel
        // 
        resources.ApplyResources(this._tableLayoutPanel, StringTable.Get(25368598));
        this._tableLayoutPanel.Controls.Add(this._lowerSeparatorPanel, 0, 4);
        this._tableLayoutPanel.Controls.Add(this._upperSeparatorPanel, 0, 2);
        this._tableLayoutPanel.Controls.Add(this._typeOfScanFlowLayoutPanel, 0, 5);
        this._tableLayoutPanel.Controls.Add(this._titleLabel, 0, 0);
        this._tableLayoutPanel.Controls.Add(this._progressBar, 0, 1);
        this._tableLayoutPanel.Controls.Add(this._filenameFlowLayoutPanel, 0, 3);
        this._tableLayoutPanel.Name = StringTable.Get(25368598);
        // 
        // _lowerSeparatorPanel
        // 
        resources.ApplyResources(this._lowerSeparatorPanel, StringTable.Get(25174336));
        this._lowerSeparatorPanel.BackColor = System.Drawing.Color.LightGray;
        this._lowerSeparatorPanel.Name = StringTable.Get(25174336);
        // 
        // _upperSeparatorPanel
        // 
        resources.ApplyResources(this._upperSeparatorPanel, StringTable.Get(25174700));
        this._upperSeparatorPanel.BackColor = System.Drawing.Color.LightGray;
        this._upperSeparatorPanel.Name = StringTable.Get(25174700);
        // 
        // _typeOfScanFlowLayoutPanel
        // 
        resources.ApplyResources(this._typeOfScanFlowLayoutPanel, StringTable.Get(25174681));
        this._typeOfScanFlowLayoutPanel.Controls.Add(this._typeOfScanCaptionLabel);
        this._typeOfScanFlowLayoutPanel.Controls.Add(this._typeOfScanLabel);
        this._typeOfScanFlowLayoutPanel.Name = StringTable.Get(25174681);
        // 
        // _typeOfScanCaptionLabel
        // 
        resources.ApplyResources(this._typeOfScanCaptionLabel, StringTable.Get(25366677));
        this._typeOfScanCaptionLabel.Name = StringTable.Get(25366677);
        // 
        // _typeOfScanLabel
        // 
        resources.ApplyResources(this._typeOfScanLabel, StringTable.Get(25174665));
        this._typeOfScanLabel.Name = StringTable.Get(25174665);
        // 
        // _titleLabel
        // 
        resources.ApplyResources(this._titleLabel, StringTable.Get(25355965));
        this._titleLabel.Name = StringTable.Get(25355965);
        // 
        // _progressBar
        // 
        resources.ApplyResources(this._progressBar, StringTable.Get(25174770));
        this._progressBar.Name = StringTable.Get(25174770);
        this._progressBar.Style = ProgressBarStyle.Marquee;
        // 
        // _filenameFlowLayoutPanel
        // 
        resources.ApplyResources(this._filenameFlowLayoutPanel, StringTable.Get(25174753));
        this._filenameFlowLayoutPanel.Controls.Add(this._filenameCaptionLabel);
        this._filenameFlowLayoutPanel.Controls.Add(this._filenameLabel);
        this._filenameFlowLayoutPanel.Name = StringTable.Get(25174753);
        // 
        // _filenameCaptionLabel
        // 
        resources.ApplyResources(this._filenameCaptionLabel, StringTable.Get(25356138));
        this._filenameCaptionLabel.Name = StringTable.Get(25356138);
        // 
        // _filenameLabel
        // 
        resources.ApplyResources(this._filenameLabel, StringTable.Get(25406297));
        this._filenameLabel.Name = StringTable.Get(25406297);
        // 
        // _backgroundWorker
        // 
        this._backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._backgroundWorker_DoWork);
        this._backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._backgroundWorker_RunWorkerCompleted);
        // 
        // CombinePDFDialog
        // 
        resources.ApplyResources(this, StringTable.Get(25354493));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ControlBox = false;
        this.Controls.Add(this._tableLayoutPanel);
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.Name = StringTable.Get(25174734);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Load += new System.EventHandler(this.CombinePDFDialog_Load);
        this.Shown += new System.EventHandler(this.CombinePDFDialog_Shown);
        this._tableLayoutPanel.ResumeLayout(false);
        this._tableLayoutPanel.PerformLayout();
        this._typeOfScanFlowLayoutPanel.ResumeLayout(false);
        this._typeOfScanFlowLayoutPanel.PerformLayout();
        this._filenameFlowLayoutPanel.ResumeLayout(false);
        this._filenameFlowLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
