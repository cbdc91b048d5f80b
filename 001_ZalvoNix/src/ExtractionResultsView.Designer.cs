using System.ComponentModel;
using System.Windows.Forms;
using PDFShared.Classes._Data;

partial class ExtractionResultsView : System.Windows.Forms.UserControl {

    private Data data = new Data();
    /// <summary>
    /// This stays -1 until ShowFile succeeds; GetCurrentFilePath treats -1 as no file.
    /// </summary>
    private int currentFileIndex = -1;
    /// <summary>
    /// The view starts in changes mode, matching the initial button image set from the changes
    /// bitmap.
    /// </summary>
    private bool showChanges = true;
    private TableLayoutPanel layoutPanelData;
    private Label lblValue;
    private Label lblWriteData;
    private Label lblSource;
    private Label lblComment;
    private Label lblRuleName;
    private ActionToolStrip toolStrip;
    private ToolStripButton tsbGridRequestRefresh;
    private ToolStripLabel lblDataLocation;
    private ToolStripButton tsbGetFirstFile;
    private ToolStripDropDownButton tsbSwitchToFile;
    private ToolStripButton tsbGetLastFile;
    private ToolStripButton tspOpenDocument;
    private Label lblMessage;
    private ToolStripSplitButton tsbGridShowChangesOrAll;
    private ToolStripMenuItem tsmiShowChanges;
    private ToolStripMenuItem tsmiShowAllExtractions;
    private ToolStripPanel topToolStripPanel;
    private ToolStripPanel bottomToolStripPanel;
    private ToolStripPanel leftToolStripPanel;
    private ToolStripPanel rightToolStripPanel;
    private ToolStripContentPanel toolStripContentPanel;

    private void InitializeComponent() {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractionResultsView));
        this.layoutPanelData = new TableLayoutPanel();
        this.lblMessage = new Label();
        this.lblRuleName = new Label();
        this.lblWriteData = new Label();
        this.lblSource = new Label();
        this.lblComment = new Label();
        this.lblValue = new Label();
        this.toolStrip = new ActionToolStrip();
        this.tsbGridRequestRefresh = new ToolStripButton();
        this.tsbGridShowChangesOrAll = new ToolStripSplitButton();
        this.tsmiShowChanges = new ToolStripMenuItem();
        this.tsmiShowAllExtractions = new ToolStripMenuItem();
        this.lblDataLocation = new ToolStripLabel();
        this.tsbGetFirstFile = new ToolStripButton();
        this.tsbSwitchToFile = new ToolStripDropDownButton();
        this.tsbGetLastFile = new ToolStripButton();
        this.tspOpenDocument = new ToolStripButton();
        this.topToolStripPanel = new ToolStripPanel();
        this.bottomToolStripPanel = new ToolStripPanel();
        this.leftToolStripPanel = new ToolStripPanel();
        this.rightToolStripPanel = new ToolStripPanel();
        this.toolStripContentPanel = new ToolStripContentPanel();
        this.layoutPanelData.SuspendLayout();
        this.toolStrip.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.layoutPanelData, "_layoutPanelData");
        this.layoutPanelData.Controls.Add(this.lblMessage, 3, 1);
        this.layoutPanelData.Controls.Add(this.lblRuleName, 1, 1);
        this.layoutPanelData.Controls.Add(this.lblWriteData, 4, 1);
        this.layoutPanelData.Controls.Add(this.lblSource, 2, 1);
        this.layoutPanelData.Controls.Add(this.lblComment, 0, 1);
        this.layoutPanelData.Controls.Add(this.lblValue, 5, 1);
        this.layoutPanelData.Name = "_layoutPanelData";
        resources.ApplyResources(this.lblMessage, "_lblMessage");
        this.lblMessage.BackColor = System.Drawing.Color.Gainsboro;
        this.lblMessage.Name = "_lblMessage";
        resources.ApplyResources(this.lblRuleName, "_lblRuleName");
        this.lblRuleName.BackColor = System.Drawing.Color.Gainsboro;
        this.lblRuleName.Name = "_lblRuleName";
        resources.ApplyResources(this.lblWriteData, "_lblWriteData");
        this.lblWriteData.BackColor = System.Drawing.Color.Gainsboro;
        this.lblWriteData.Name = "_lblWriteData";
        resources.ApplyResources(this.lblSource, "label1");
        this.lblSource.BackColor = System.Drawing.Color.Gainsboro;
        this.lblSource.Name = "label1";
        resources.ApplyResources(this.lblComment, "_lblComment");
        this.lblComment.BackColor = System.Drawing.Color.Gainsboro;
        this.lblComment.Name = "_lblComment";
        resources.ApplyResources(this.lblValue, "lblValue");
        this.lblValue.BackColor = System.Drawing.Color.Gainsboro;
        this.lblValue.Name = "lblValue";
        resources.ApplyResources(this.toolStrip, "_toolStrip");
        this.toolStrip.SetClickActivation(true);
        this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.toolStrip.Items.AddRange(new ToolStripItem[] {
        this.tsbGridRequestRefresh,
        this.tsbGridShowChangesOrAll,
        this.lblDataLocation,
        this.tsbGetFirstFile,
        this.tsbSwitchToFile,
        this.tsbGetLastFile,
        this.tspOpenDocument});
        this.toolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
        this.toolStrip.Name = "_toolStrip";
        this.toolStrip.Resize += new System.EventHandler(this.ToolStrip_Resize);
        resources.ApplyResources(this.tsbGridRequestRefresh, "_tsbGridRequestRefresh");
        this.tsbGridRequestRefresh.Image = ImageResources.GetBitmap23();
        this.tsbGridRequestRefresh.Name = "_tsbGridRequestRefresh";
        this.tsbGridRequestRefresh.Click += new System.EventHandler(this.TsbGridRequestRefresh_Click);
        resources.ApplyResources(this.tsbGridShowChangesOrAll, "_tsbGridShowChangesOrAll");
        this.tsbGridShowChangesOrAll.DropDownItems.AddRange(new ToolStripItem[] {
        this.tsmiShowChanges,
        this.tsmiShowAllExtractions});
        this.tsbGridShowChangesOrAll.Image = ImageResources.GetBitmap62();
        this.tsbGridShowChangesOrAll.Name = "_tsbGridShowChangesOrAll";
        this.tsbGridShowChangesOrAll.ButtonClick += new System.EventHandler(this.TsbGridShowChangesOrAll_ButtonClick);
        resources.ApplyResources(this.tsmiShowChanges, "_tsmiShowChanges");
        this.tsmiShowChanges.Name = "_tsmiShowChanges";
        this.tsmiShowChanges.Click += new System.EventHandler(this.TsmiShowChanges_Click);
        resources.ApplyResources(this.tsmiShowAllExtractions, "_tsmiShowAllExtractions");
        this.tsmiShowAllExtractions.Name = "_tsmiShowAllExtractions";
        this.tsmiShowAllExtractions.Click += new System.EventHandler(this.TsmiShowAllExtractions_Click);
        resources.ApplyResources(this.lblDataLocation, "lblDataLocation");
        this.lblDataLocation.ForeColor = System.Drawing.Color.Gray;
        this.lblDataLocation.Name = "lblDataLocation";
        this.lblDataLocation.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
        resources.ApplyResources(this.tsbGetFirstFile, "_tsbGetFirstFile");
        this.tsbGetFirstFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsbGetFirstFile.Image = ImageResources.GetFirstFileBitmap();
        this.tsbGetFirstFile.Name = "_tsbGetFirstFile";
        this.tsbGetFirstFile.Click += new System.EventHandler(this.TsbGetFirstFile_Click);
        resources.ApplyResources(this.tsbSwitchToFile, "tsbSwitchToFile");
        this.tsbSwitchToFile.DisplayStyle = ToolStripItemDisplayStyle.Text;
        this.tsbSwitchToFile.Name = "tsbSwitchToFile";
        resources.ApplyResources(this.tsbGetLastFile, "_tsbGetLastFile");
        this.tsbGetLastFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsbGetLastFile.Image = ImageResources.GetBitmap10();
        this.tsbGetLastFile.Name = "_tsbGetLastFile";
        this.tsbGetLastFile.Click += new System.EventHandler(this.TsbGetLastFile_Click);
        resources.ApplyResources(this.tspOpenDocument, "_tspOpenDocument");
        this.tspOpenDocument.Image = ImageResources.GetBitmap25();
        this.tspOpenDocument.Name = "_tspOpenDocument";
        this.tspOpenDocument.Click += new System.EventHandler(this.TspOpenDocument_Click);
        resources.ApplyResources(this.topToolStripPanel, "_toolStripContainer.TopToolStripPanel");
        this.topToolStripPanel.Name = "_toolStripContainer.TopToolStripPanel";
        this.topToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.topToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        resources.ApplyResources(this.bottomToolStripPanel, "_toolStripContainer.BottomToolStripPanel");
        this.bottomToolStripPanel.Name = "_toolStripContainer.BottomToolStripPanel";
        this.bottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.bottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        resources.ApplyResources(this.leftToolStripPanel, "_toolStripContainer.LeftToolStripPanel");
        this.leftToolStripPanel.Name = "_toolStripContainer.LeftToolStripPanel";
        this.leftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.leftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        resources.ApplyResources(this.rightToolStripPanel, "_toolStripContainer.RightToolStripPanel");
        this.rightToolStripPanel.Name = "_toolStripContainer.RightToolStripPanel";
        this.rightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.rightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        resources.ApplyResources(this.toolStripContentPanel, "_toolStripContainer.ContentPanel");
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.layoutPanelData);
        this.Controls.Add(this.toolStrip);
        this.DoubleBuffered = true;
        this.Name = "DataTab";
        this.Load += new System.EventHandler(this.ExtractionResultsView_Load);
        this.layoutPanelData.ResumeLayout(false);
        this.layoutPanelData.PerformLayout();
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// The same label is returned so its colour can be set inline within a Controls.Add call.
    /// </summary>
    internal static Label WithForeColor(Label label, System.Drawing.Color color) {
        label.ForeColor = color;
        return label;
    }
}
