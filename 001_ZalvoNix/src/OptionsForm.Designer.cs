using System.Drawing;
using System.Windows.Forms;

partial class OptionsForm
{
    private System.ComponentModel.IContainer components = null;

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
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
        _panelOptions = new OptionsHostPanel();
        _panelDivider = new Panel();
        _imgHeader = new PictureBox();
        _tableLayoutPages = new TableLayoutPanel();
        _listView = new ListView();
        _columnPage = new ColumnHeader();
        _lblPages = new Label();
        _menuItemFirst = new ToolStripMenuItem();
        _menuItemSecond = new ToolStripMenuItem();
        _groupBoxOptions = new GroupBox();
        _tableLayoutContent = new TableLayoutPanel();
        _tableLayoutMain = new TableLayoutPanel();
        _flowButtons = new FlowLayoutPanel();
        _btnApply = new Button();
        _btnCancel = new Button();
        _btnOK = new Button();
        Label2 = new Label();
        _contextMenu = new ContextMenuStrip(components);
        ((System.ComponentModel.ISupportInitialize)_imgHeader).BeginInit();
        _tableLayoutPages.SuspendLayout();
        _groupBoxOptions.SuspendLayout();
        _tableLayoutContent.SuspendLayout();
        _tableLayoutMain.SuspendLayout();
        _flowButtons.SuspendLayout();
        _contextMenu.SuspendLayout();
        SuspendLayout();
        // 
        // _panelOptions
        // 
        resources.ApplyResources(_panelOptions, "_panelOptions");
        _panelOptions.Name = "_panelOptions";
        // 
        // _panelDivider
        // 
        resources.ApplyResources(_panelDivider, "_panelDivider");
        _panelDivider.BackColor = Color.FromArgb(234, 234, 234);
        _panelDivider.Name = "_panelDivider";
        // 
        // _imgHeader
        // 
        resources.ApplyResources(_imgHeader, "_imgHeader");
        _imgHeader.Name = "_imgHeader";
        _imgHeader.TabStop = false;
        // 
        // _tableLayoutPages
        // 
        _tableLayoutPages.BackColor = SystemColors.Window;
        resources.ApplyResources(_tableLayoutPages, "_tableLayoutPages");
        _tableLayoutPages.Controls.Add(_listView, 0, 1);
        _tableLayoutPages.Controls.Add(_lblPages, 0, 0);
        _tableLayoutPages.Name = "_tableLayoutPages";
        // 
        // _listView
        // 
        _listView.BorderStyle = BorderStyle.None;
        _listView.Columns.AddRange(new ColumnHeader[] { _columnPage });
        resources.ApplyResources(_listView, "_listView");
        _listView.FullRowSelect = true;
        _listView.HeaderStyle = ColumnHeaderStyle.None;
        _listView.HideSelection = false;
        _listView.MultiSelect = false;
        _listView.Name = "_listView";
        _listView.Scrollable = false;
        _listView.UseCompatibleStateImageBehavior = false;
        _listView.View = View.Details;
        _listView.SelectedIndexChanged += new System.EventHandler(_listView_SelectedIndexChanged);
        // 
        // _columnPage
        // 
        resources.ApplyResources(_columnPage, "_columnPage");
        // 
        // _lblPages
        // 
        _lblPages.BackColor = Color.FromArgb(240, 240, 240);
        resources.ApplyResources(_lblPages, "_lblPages");
        _lblPages.ForeColor = Color.DimGray;
        _lblPages.Name = "_lblPages";
        // 
        // _menuItemFirst
        // 
        _menuItemFirst.Name = "_menuItemFirst";
        resources.ApplyResources(_menuItemFirst, "_menuItemFirst");
        // 
        // _menuItemSecond
        // 
        _menuItemSecond.Name = "_menuItemSecond";
        resources.ApplyResources(_menuItemSecond, "_menuItemSecond");
        // 
        // _groupBoxOptions
        // 
        _groupBoxOptions.BackColor = SystemColors.Window;
        _tableLayoutMain.SetColumnSpan(_groupBoxOptions, 2);
        _groupBoxOptions.Controls.Add(_tableLayoutContent);
        resources.ApplyResources(_groupBoxOptions, "_groupBoxOptions");
        _groupBoxOptions.Name = "_groupBoxOptions";
        _groupBoxOptions.TabStop = false;
        // 
        // _tableLayoutContent
        // 
        resources.ApplyResources(_tableLayoutContent, "_tableLayoutContent");
        _tableLayoutContent.Controls.Add(_tableLayoutPages, 0, 0);
        _tableLayoutContent.Controls.Add(_panelOptions, 2, 0);
        _tableLayoutContent.Controls.Add(_panelDivider, 1, 0);
        _tableLayoutContent.Name = "_tableLayoutContent";
        // 
        // _tableLayoutMain
        // 
        resources.ApplyResources(_tableLayoutMain, "_tableLayoutMain");
        _tableLayoutMain.BackColor = SystemColors.Window;
        _tableLayoutMain.Controls.Add(_imgHeader, 0, 0);
        _tableLayoutMain.Controls.Add(_flowButtons, 2, 2);
        _tableLayoutMain.Controls.Add(_groupBoxOptions, 0, 1);
        _tableLayoutMain.Controls.Add(Label2, 1, 0);
        _tableLayoutMain.Name = "_tableLayoutMain";
        // 
        // _flowButtons
        // 
        resources.ApplyResources(_flowButtons, "_flowButtons");
        _flowButtons.BackColor = SystemColors.Window;
        _flowButtons.Controls.Add(_btnApply);
        _flowButtons.Controls.Add(_btnCancel);
        _flowButtons.Controls.Add(_btnOK);
        _flowButtons.Name = "_flowButtons";
        // 
        // _btnApply
        // 
        resources.ApplyResources(_btnApply, "_btnApply");
        _btnApply.Name = "_btnApply";
        _btnApply.UseVisualStyleBackColor = true;
        _btnApply.Click += new System.EventHandler(_btnApply_Click);
        // 
        // _btnCancel
        // 
        resources.ApplyResources(_btnCancel, "_btnCancel");
        _btnCancel.Name = "_btnCancel";
        _btnCancel.UseVisualStyleBackColor = true;
        _btnCancel.Click += new System.EventHandler(_btnCancel_Click);
        // 
        // _btnOK
        // 
        resources.ApplyResources(_btnOK, "_btnOK");
        _btnOK.Name = "_btnOK";
        _btnOK.UseVisualStyleBackColor = true;
        _btnOK.Click += new System.EventHandler(_btnOK_Click);
        // 
        // Label2
        // 
        resources.ApplyResources(Label2, "Label2");
        Label2.Name = "Label2";
        // 
        // _contextMenu
        // 
        _contextMenu.ImageScalingSize = new Size(18, 18);
        _contextMenu.Items.AddRange(new ToolStripItem[] { _menuItemSecond, _menuItemFirst });
        _contextMenu.Name = "_contextMenu";
        resources.ApplyResources(_contextMenu, "_contextMenu");
        // 
        // OptionsForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(_tableLayoutMain);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "OptionsForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        Load += new System.EventHandler(OptionsForm_Load);
        Shown += new System.EventHandler(OptionsForm_Shown);
        ((System.ComponentModel.ISupportInitialize)_imgHeader).EndInit();
        _tableLayoutPages.ResumeLayout(false);
        _groupBoxOptions.ResumeLayout(false);
        _tableLayoutContent.ResumeLayout(false);
        _tableLayoutMain.ResumeLayout(false);
        _tableLayoutMain.PerformLayout();
        _flowButtons.ResumeLayout(false);
        _contextMenu.ResumeLayout(false);
        ResumeLayout(false);
    }

    private OptionsHostPanel _panelOptions;
    private Panel _panelDivider;
    private PictureBox _imgHeader;
    private TableLayoutPanel _tableLayoutPages;
    private ListView _listView;
    private ColumnHeader _columnPage;
    private Label _lblPages;
    private ToolStripMenuItem _menuItemFirst;
    private ToolStripMenuItem _menuItemSecond;
    private GroupBox _groupBoxOptions;
    private TableLayoutPanel _tableLayoutMain;
    private FlowLayoutPanel _flowButtons;
    private Button _btnApply;
    private Button _btnCancel;
    private Button _btnOK;
    private Label Label2;
    private ContextMenuStrip _contextMenu;
    private TableLayoutPanel _tableLayoutContent;
}
