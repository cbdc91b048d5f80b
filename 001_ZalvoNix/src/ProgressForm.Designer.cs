using System.ComponentModel;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

partial class ProgressForm
{
    private IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressForm));

        pbTotal = new ProgressBar();
        btnCancel = new Button();
        timer = new Timer(components);
        lblPDFsFound = new Label();
        tableLayoutPanel = new TableLayoutPanel();
        panelCancel = new Panel();
        panelTitle = new Panel();
        flowLayoutPanelNotOverwritten = new FlowLayoutPanel();
        lblWarning = new Label();
        lblNotOverwritten = new Label();
        flowLayoutPanelErrors = new FlowLayoutPanel();
        lblFatal = new Label();
        lblErrors = new Label();
        flowLayoutPanelNoMatch = new FlowLayoutPanel();
        lblNoMatch = new Label();
        lblNotMatching = new Label();
        flowLayoutPanelSuccess = new FlowLayoutPanel();
        lblSuccessCaption = new Label();
        lblSuccess = new Label();
        panelCustomOutput = new Panel();
        tableLayoutPanel.SuspendLayout();
        flowLayoutPanelNotOverwritten.SuspendLayout();
        flowLayoutPanelErrors.SuspendLayout();
        flowLayoutPanelNoMatch.SuspendLayout();
        flowLayoutPanelSuccess.SuspendLayout();
        SuspendLayout();
        // 
        // pbTotal
        // 
        resources.ApplyResources(pbTotal, nameof(pbTotal));
        tableLayoutPanel.SetColumnSpan(pbTotal, 2);
        pbTotal.Name = "pbTotal";
        pbTotal.Style = ProgressBarStyle.Marquee;
        // 
        // btnCancel
        // 
        resources.ApplyResources(btnCancel, nameof(btnCancel));
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Name = "btnCancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += btnCancel_Click;
        // 
        // timer
        // 
        timer.Tick += timer_Tick;
        // 
        // lblPDFsFound
        // 
        resources.ApplyResources(lblPDFsFound, nameof(lblPDFsFound));
        tableLayoutPanel.SetColumnSpan(lblPDFsFound, 2);
        lblPDFsFound.Name = "lblPDFsFound";
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(tableLayoutPanel, nameof(tableLayoutPanel));
        tableLayoutPanel.Controls.Add(panelCancel, 0, 6);
        tableLayoutPanel.Controls.Add(panelTitle, 0, 2);
        tableLayoutPanel.Controls.Add(flowLayoutPanelNotOverwritten, 0, 5);
        tableLayoutPanel.Controls.Add(btnCancel, 1, 8);
        tableLayoutPanel.Controls.Add(flowLayoutPanelErrors, 0, 5);
        tableLayoutPanel.Controls.Add(flowLayoutPanelNoMatch, 1, 3);
        tableLayoutPanel.Controls.Add(lblPDFsFound, 0, 0);
        tableLayoutPanel.Controls.Add(pbTotal, 0, 1);
        tableLayoutPanel.Controls.Add(flowLayoutPanelSuccess, 0, 3);
        tableLayoutPanel.Controls.Add(panelCustomOutput, 0, 4);
        tableLayoutPanel.Name = "tableLayoutPanel";
        // 
        // panelCancel
        // 
        resources.ApplyResources(panelCancel, nameof(panelCancel));
        panelCancel.BackColor = System.Drawing.Color.LightGray;
        tableLayoutPanel.SetColumnSpan(panelCancel, 2);
        panelCancel.Name = "panelCancel";
        // 
        // panelTitle
        // 
        resources.ApplyResources(panelTitle, nameof(panelTitle));
        panelTitle.BackColor = System.Drawing.Color.LightGray;
        tableLayoutPanel.SetColumnSpan(panelTitle, 2);
        panelTitle.Name = "panelTitle";
        // 
        // flowLayoutPanelNotOverwritten
        // 
        resources.ApplyResources(flowLayoutPanelNotOverwritten, nameof(flowLayoutPanelNotOverwritten));
        flowLayoutPanelNotOverwritten.Controls.Add(lblWarning);
        flowLayoutPanelNotOverwritten.Controls.Add(lblNotOverwritten);
        flowLayoutPanelNotOverwritten.Name = "flowLayoutPanelNotOverwritten";
        // 
        // lblWarning
        // 
        resources.ApplyResources(lblWarning, nameof(lblWarning));
        lblWarning.Name = "lblWarning";
        // 
        // lblNotOverwritten
        // 
        resources.ApplyResources(lblNotOverwritten, nameof(lblNotOverwritten));
        lblNotOverwritten.Name = "lblNotOverwritten";
        // 
        // flowLayoutPanelErrors
        // 
        resources.ApplyResources(flowLayoutPanelErrors, nameof(flowLayoutPanelErrors));
        flowLayoutPanelErrors.Controls.Add(lblFatal);
        flowLayoutPanelErrors.Controls.Add(lblErrors);
        flowLayoutPanelErrors.Name = "flowLayoutPanelErrors";
        // 
        // lblFatal
        // 
        resources.ApplyResources(lblFatal, nameof(lblFatal));
        lblFatal.Name = "lblFatal";
        // 
        // lblErrors
        // 
        resources.ApplyResources(lblErrors, nameof(lblErrors));
        lblErrors.Name = "lblErrors";
        // 
        // flowLayoutPanelNoMatch
        // 
        resources.ApplyResources(flowLayoutPanelNoMatch, nameof(flowLayoutPanelNoMatch));
        flowLayoutPanelNoMatch.Controls.Add(lblNoMatch);
        flowLayoutPanelNoMatch.Controls.Add(lblNotMatching);
        flowLayoutPanelNoMatch.Name = "flowLayoutPanelNoMatch";
        // 
        // lblNoMatch
        // 
        resources.ApplyResources(lblNoMatch, nameof(lblNoMatch));
        lblNoMatch.Name = "lblNoMatch";
        // 
        // lblNotMatching
        // 
        resources.ApplyResources(lblNotMatching, nameof(lblNotMatching));
        lblNotMatching.Name = "lblNotMatching";
        // 
        // flowLayoutPanelSuccess
        // 
        resources.ApplyResources(flowLayoutPanelSuccess, nameof(flowLayoutPanelSuccess));
        flowLayoutPanelSuccess.Controls.Add(lblSuccessCaption);
        flowLayoutPanelSuccess.Controls.Add(lblSuccess);
        flowLayoutPanelSuccess.Name = "flowLayoutPanelSuccess";
        // 
        // lblSuccessCaption
        // 
        resources.ApplyResources(lblSuccessCaption, nameof(lblSuccessCaption));
        lblSuccessCaption.Name = "lblSuccessCaption";
        // 
        // lblSuccess
        // 
        resources.ApplyResources(lblSuccess, nameof(lblSuccess));
        lblSuccess.Name = "lblSuccess";
        // 
        // panelCustomOutput
        // 
        resources.ApplyResources(panelCustomOutput, nameof(panelCustomOutput));
        panelCustomOutput.BackColor = System.Drawing.Color.LightGray;
        tableLayoutPanel.SetColumnSpan(panelCustomOutput, 2);
        panelCustomOutput.Name = "panelCustomOutput";
        // 
        // ProgressForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        Controls.Add(tableLayoutPanel);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        Name = "ProgressForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        Load += ProgressForm_Load;
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        flowLayoutPanelNotOverwritten.ResumeLayout(false);
        flowLayoutPanelNotOverwritten.PerformLayout();
        flowLayoutPanelErrors.ResumeLayout(false);
        flowLayoutPanelErrors.PerformLayout();
        flowLayoutPanelNoMatch.ResumeLayout(false);
        flowLayoutPanelNoMatch.PerformLayout();
        flowLayoutPanelSuccess.ResumeLayout(false);
        flowLayoutPanelSuccess.PerformLayout();
        ResumeLayout(false);
    }

    private ProgressBar pbTotal;
    private Button btnCancel;
    private Timer timer;
    private Label lblPDFsFound;
    private TableLayoutPanel tableLayoutPanel;
    private FlowLayoutPanel flowLayoutPanelNotOverwritten;
    private Label lblWarning;
    private Label lblErrors;
    private Label lblSuccess;
    private Label lblSuccessCaption;
    private Label lblNoMatch;
    private Label lblNotMatching;
    private Label lblFatal;
    private FlowLayoutPanel flowLayoutPanelSuccess;
    private Label lblNotOverwritten;
    private FlowLayoutPanel flowLayoutPanelErrors;
    private FlowLayoutPanel flowLayoutPanelNoMatch;
    private Panel panelCancel;
    private Panel panelTitle;
    private Panel panelCustomOutput;
}
