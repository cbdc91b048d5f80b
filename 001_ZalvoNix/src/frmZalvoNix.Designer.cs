using System;
using System.Windows.Forms;

public sealed partial class frmZalvoNix : System.Windows.Forms.Form
{
    /// <summary>
    /// Designer layout; resource keys come from StringTable, so control names must match the
    /// resources.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZalvoNix));
        this.mainSplitter = new System.Windows.Forms.SplitContainer();
        this.toolbarPanel = new System.Windows.Forms.Panel();
        this.headerPanel = new System.Windows.Forms.Panel();
        this.profileList = new DoubleBufferedListView();
        this.sizeColumn = new System.Windows.Forms.ColumnHeader();
        this.nameColumn = new System.Windows.Forms.ColumnHeader();
        this.sortColumnCriterion2 = new System.Windows.Forms.ColumnHeader();
        this.dateColumn = new System.Windows.Forms.ColumnHeader();
        this.sortColumnCriterion3 = new System.Windows.Forms.ColumnHeader();
        this.modifiedColumn = new System.Windows.Forms.ColumnHeader();
        this.secondColumn = new System.Windows.Forms.ColumnHeader();
        this.ageColumn = new System.Windows.Forms.ColumnHeader();
        this.pathColumn = new System.Windows.Forms.ColumnHeader();
        this.listContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.openFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.thirdActionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.contextMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.helpItem = new System.Windows.Forms.ToolStripMenuItem();
        this.profileImageList = new System.Windows.Forms.ImageList(this.components);
        this.toolPanel = new System.Windows.Forms.Panel();
        this.licenseBannerPanel = new System.Windows.Forms.Panel();
        this.inactiveProfilesPanel = new System.Windows.Forms.Panel();
        this.inactiveProfilesLabel = new System.Windows.Forms.Label();
        this.countLabel = new System.Windows.Forms.Label();
        this.filterPanel = new System.Windows.Forms.Panel();
        this.filterLabel = new System.Windows.Forms.Label();
        this.foldersPanel = new System.Windows.Forms.Panel();
        this.foldersLabel = new System.Windows.Forms.Label();
        this.centralFilePanel = new System.Windows.Forms.Panel();
        this.centralFileLabel = new System.Windows.Forms.Label();
        this.detailPanel = new System.Windows.Forms.Panel();
        this.detailLabel = new System.Windows.Forms.Label();
        this.toolHelper = new ScalableToolStrip();
        this.copyButton = new System.Windows.Forms.ToolStripButton();
        this.prevButton = new System.Windows.Forms.ToolStripButton();
        this.saveSplitButton = new System.Windows.Forms.ToolStripSplitButton();
        this.selectDuplicatedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.openDuplicatedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.findNextButton = new System.Windows.Forms.ToolStripButton();
        this.nextButton = new System.Windows.Forms.ToolStripButton();
        this.findSplitButton = new System.Windows.Forms.ToolStripSplitButton();
        this.findMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.findNextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.findButton = new System.Windows.Forms.ToolStripButton();
        this.findPrevButton = new System.Windows.Forms.ToolStripButton();
        this.clearSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.logDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
        this.logFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolbarSeparatorC = new System.Windows.Forms.ToolStripSeparator();
        this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.logMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.showAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showMatchesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.clearLogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.helpSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.checkUpdateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.websiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.supportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.licenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.donateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.selectMatchesOption = new BooleanSetting();
        this.showMatchesOnlyOption = new BooleanSetting();
        this.searchTextBox = new System.Windows.Forms.ToolStripTextBox();
        this.searchTextLabel = new System.Windows.Forms.ToolStripLabel();
        this.logViewer = new LogViewerControl();
        this.rootPanel = new System.Windows.Forms.Panel();
        this.bottomPanel = new ScalableToolStrip();
        this.exportButton = new System.Windows.Forms.ToolStripButton();
        this.toolbarSeparatorA = new System.Windows.Forms.ToolStripSeparator();
        this.clearButton = new System.Windows.Forms.ToolStripButton();
        this.toolbarSeparatorB = new System.Windows.Forms.ToolStripSeparator();
        this.runButton = new System.Windows.Forms.ToolStripButton();
        this.refreshButton = new System.Windows.Forms.ToolStripButton();
        this.manageDelayedButton = new System.Windows.Forms.ToolStripButton();
        this.exitSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.printButton = new System.Windows.Forms.ToolStripButton();
        this.stateImageList = new System.Windows.Forms.ImageList(this.components);
        this.statusStrip = new System.Windows.Forms.StatusStrip();
        this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.progressLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.mainStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.linkLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.autoRefreshTimer = new System.Windows.Forms.Timer(this.components);
        this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
        this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.trayShowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.trayExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.refreshTimer = new System.Windows.Forms.Timer(this.components);
        this.profileHelper = new ScalableToolStrip();
        this.optionsDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
        this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.advancedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolsSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.recentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.sortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.secondActionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.searchSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.themeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.themeSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.pendingChangesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.catchUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.densitySeparator = new System.Windows.Forms.ToolStripSeparator();
        this.zoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.helpMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.draftsButton = new System.Windows.Forms.ToolStripButton();
        this.saveButton = new System.Windows.Forms.ToolStripButton();
        this.buyButton = new System.Windows.Forms.ToolStripButton();
        this.backupButton = new System.Windows.Forms.ToolStripButton();
        ((System.ComponentModel.ISupportInitialize)(this.mainSplitter)).BeginInit();
        this.mainSplitter.Panel1.SuspendLayout();
        this.mainSplitter.Panel2.SuspendLayout();
        this.mainSplitter.SuspendLayout();
        this.toolbarPanel.SuspendLayout();
        this.headerPanel.SuspendLayout();
        this.listContextMenu.SuspendLayout();
        this.toolPanel.SuspendLayout();
        this.toolHelper.SuspendLayout();
        this.rootPanel.SuspendLayout();
        this.bottomPanel.SuspendLayout();
        this.statusStrip.SuspendLayout();
        this.trayMenu.SuspendLayout();
        this.profileHelper.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainSplitter
        // 
        resources.ApplyResources(this.mainSplitter, StringTable.Get(25190376));
        this.mainSplitter.Name = StringTable.Get(25190376);
        // 
        // mainSplitter.Panel1
        // 
        this.mainSplitter.Panel1.Controls.Add(this.toolbarPanel);
        // 
        // mainSplitter.Panel2
        // 
        this.mainSplitter.Panel2.Controls.Add(this.logViewer);
        this.mainSplitter.Panel2.Controls.Add(this.rootPanel);
        this.mainSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.OnSplitterMoved);
        // 
        // toolbarPanel
        // 
        this.toolbarPanel.Controls.Add(this.headerPanel);
        this.toolbarPanel.Controls.Add(this.centralFilePanel);
        this.toolbarPanel.Controls.Add(this.inactiveProfilesPanel);
        this.toolbarPanel.Controls.Add(this.licenseBannerPanel);
        this.toolbarPanel.Controls.Add(this.filterPanel);
        this.toolbarPanel.Controls.Add(this.detailPanel);
        this.toolbarPanel.Controls.Add(this.foldersPanel);
        this.toolbarPanel.Controls.Add(this.toolPanel);
        resources.ApplyResources(this.toolbarPanel, StringTable.Get(25190354));
        this.toolbarPanel.Name = StringTable.Get(25190354);
        // 
        // headerPanel
        // 
        this.headerPanel.BackColor = System.Drawing.SystemColors.Window;
        this.headerPanel.Controls.Add(this.profileList);
        resources.ApplyResources(this.headerPanel, StringTable.Get(25190336));
        this.headerPanel.Name = StringTable.Get(25190336);
        // 
        // profileList
        // 
        this.profileList.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.profileList.CheckBoxes = true;
        this.profileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sizeColumn,
            this.nameColumn,
            this.sortColumnCriterion2,
            this.dateColumn,
            this.sortColumnCriterion3,
            this.modifiedColumn,
            this.secondColumn,
            this.ageColumn,
            this.pathColumn});
        this.profileList.ContextMenuStrip = this.listContextMenu;
        resources.ApplyResources(this.profileList, StringTable.Get(25368894));
        this.profileList.FullRowSelect = true;
        this.profileList.Name = StringTable.Get(25368894);
        this.profileList.ShowItemToolTips = true;
        this.profileList.SmallImageList = this.profileImageList;
        this.profileList.TileSize = new System.Drawing.Size(300, 50);
        this.profileList.UseCompatibleStateImageBehavior = false;
        this.profileList.View = System.Windows.Forms.View.Details;
        this.profileList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.HandleColumnClick);
        this.profileList.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.OnProfileListColumnWidthChanged);
        this.profileList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnProfileListItemCheck);
        this.profileList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnProfileListItemChecked);
        this.profileList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.OnProfileListItemSelectionChanged);
        this.profileList.SelectedIndexChanged += new System.EventHandler(this.OnProfileSelectedIndexChanged);
        this.profileList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnProfileListKeyDown);
        this.profileList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnOpenSettingsKeyDown);
        this.profileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnProfileListMouseDoubleClick);
        this.profileList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnProfileListMouseDown);
        this.profileList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnProfileListMouseUp);
        // 
        // sizeColumn
        // 
        resources.ApplyResources(this.sizeColumn, StringTable.Get(25190193));
        // 
        // nameColumn
        // 
        resources.ApplyResources(this.nameColumn, StringTable.Get(25356234));
        // 
        // sortColumnCriterion2
        // 
        resources.ApplyResources(this.sortColumnCriterion2, StringTable.Get(25190173));
        // 
        // dateColumn
        // 
        resources.ApplyResources(this.dateColumn, StringTable.Get(25190153));
        // 
        // sortColumnCriterion3
        // 
        resources.ApplyResources(this.sortColumnCriterion3, StringTable.Get(25190254));
        // 
        // modifiedColumn
        // 
        resources.ApplyResources(this.modifiedColumn, StringTable.Get(25190233));
        // 
        // secondColumn
        // 
        resources.ApplyResources(this.secondColumn, StringTable.Get(25190213));
        // 
        // ageColumn
        // 
        resources.ApplyResources(this.ageColumn, StringTable.Get(25366911));
        // 
        // pathColumn
        // 
        resources.ApplyResources(this.pathColumn, StringTable.Get(25186474));
        // 
        // listContextMenu
        // 
        this.listContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.listContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyMenuItem,
            this.openFolderMenuItem,
            this.thirdActionMenuItem,
            this.contextMenuSeparator,
            this.helpItem});
        this.listContextMenu.Name = StringTable.Get(25186454);
        resources.ApplyResources(this.listContextMenu, StringTable.Get(25186558));
        // 
        // copyMenuItem
        // 
        this.copyMenuItem.Name = StringTable.Get(25186537);
        resources.ApplyResources(this.copyMenuItem, StringTable.Get(25186537));
        this.copyMenuItem.Click += new System.EventHandler(this.ApplyActionToAllItems);
        // 
        // openFolderMenuItem
        // 
        this.openFolderMenuItem.Name = StringTable.Get(25186519);
        resources.ApplyResources(this.openFolderMenuItem, StringTable.Get(25186519));
        this.openFolderMenuItem.Click += new System.EventHandler(this.ApplyAltActionToAllItems);
        // 
        // thirdActionMenuItem
        // 
        this.thirdActionMenuItem.Name = StringTable.Get(25186500);
        resources.ApplyResources(this.thirdActionMenuItem, StringTable.Get(25186500));
        this.thirdActionMenuItem.Click += new System.EventHandler(this.ApplyThirdActionToAllItems);
        // 
        // contextMenuSeparator
        // 
        this.contextMenuSeparator.Name = StringTable.Get(25186348);
        resources.ApplyResources(this.contextMenuSeparator, StringTable.Get(25186348));
        // 
        // helpItem
        // 
        this.helpItem.Name = StringTable.Get(25186323);
        resources.ApplyResources(this.helpItem, StringTable.Get(25186323));
        this.helpItem.Click += new System.EventHandler(this.OnHelpItemClick);
        // 
        // profileImageList
        // 
        this.profileImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        this.profileImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.Get(25177398))));
        this.profileImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.profileImageList.Images.SetKeyName(0, StringTable.Get(25177372));
        this.profileImageList.Images.SetKeyName(1, StringTable.Get(25177359));
        this.profileImageList.Images.SetKeyName(2, StringTable.Get(25177459));
        this.profileImageList.Images.SetKeyName(3, StringTable.Get(25177441));
        this.profileImageList.Images.SetKeyName(4, StringTable.Get(25177423));
        this.profileImageList.Images.SetKeyName(5, StringTable.Get(25177789));
        // 
        // inactiveProfilesPanel
        // 
        this.inactiveProfilesPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
        this.inactiveProfilesPanel.Controls.Add(this.inactiveProfilesLabel);
        this.inactiveProfilesPanel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.inactiveProfilesPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.inactiveProfilesPanel.Name = StringTable.Get(25186429);
        this.inactiveProfilesPanel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.inactiveProfilesPanel.Size = new System.Drawing.Size(600, 60);
        this.inactiveProfilesPanel.Visible = false;
        this.inactiveProfilesPanel.Click += new System.EventHandler(this.POverdueWarning_Click);
        // 
        // inactiveProfilesLabel
        // 
        this.inactiveProfilesLabel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.inactiveProfilesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.inactiveProfilesLabel.ForeColor = System.Drawing.Color.White;
        this.inactiveProfilesLabel.Name = StringTable.Get(25186405);
        this.inactiveProfilesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.inactiveProfilesLabel.Click += new System.EventHandler(this.POverdueWarning_Click);
        // 
        // licenseBannerPanel
        // 
        this.licenseBannerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(126)))), ((int)(((byte)(34)))));
        this.licenseBannerPanel.Controls.Add(this.countLabel);
        this.licenseBannerPanel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.licenseBannerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.licenseBannerPanel.Name = StringTable.Get(25186381);
        this.licenseBannerPanel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.licenseBannerPanel.Size = new System.Drawing.Size(600, 60);
        this.licenseBannerPanel.Visible = false;
        this.licenseBannerPanel.Click += new System.EventHandler(this.OpenHelp);
        // 
        // countLabel
        // 
        this.countLabel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.countLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.countLabel.ForeColor = System.Drawing.Color.White;
        this.countLabel.Name = StringTable.Get(25186744);
        this.countLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.countLabel.Click += new System.EventHandler(this.OpenHelp);
        // 
        // filterPanel
        // 
        this.filterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(96)))), ((int)(((byte)(112)))));
        this.filterPanel.Controls.Add(this.filterLabel);
        this.filterPanel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.filterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.filterPanel.Name = StringTable.Get(25186723);
        this.filterPanel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.filterPanel.Size = new System.Drawing.Size(600, 60);
        this.filterPanel.Visible = false;
        this.filterPanel.Click += new System.EventHandler(this.ShowWindowsVersion);
        // 
        // filterLabel
        // 
        this.filterLabel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.filterLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.filterLabel.ForeColor = System.Drawing.Color.White;
        this.filterLabel.Name = StringTable.Get(25186707);
        this.filterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.filterLabel.Click += new System.EventHandler(this.ShowWindowsVersion);
        // 
        // foldersPanel
        // 
        this.foldersPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(96)))), ((int)(((byte)(112)))));
        this.foldersPanel.Controls.Add(this.foldersLabel);
        this.foldersPanel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.foldersPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.foldersPanel.Name = StringTable.Get(25186691);
        this.foldersPanel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.foldersPanel.Size = new System.Drawing.Size(600, 60);
        this.foldersPanel.Visible = false;
        this.foldersPanel.Click += new System.EventHandler(this.OnFoldersBannerClicked);
        // 
        // foldersLabel
        // 
        this.foldersLabel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.foldersLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.foldersLabel.ForeColor = System.Drawing.Color.White;
        this.foldersLabel.Name = StringTable.Get(25186789);
        this.foldersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.foldersLabel.Click += new System.EventHandler(this.OnFoldersBannerClicked);
        // 
        // centralFilePanel
        // 
        this.centralFilePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(126)))), ((int)(((byte)(34)))));
        this.centralFilePanel.Controls.Add(this.centralFileLabel);
        this.centralFilePanel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.centralFilePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.centralFilePanel.Name = StringTable.Get(25186759);
        this.centralFilePanel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.centralFilePanel.Size = new System.Drawing.Size(600, 60);
        this.centralFilePanel.Visible = false;
        this.centralFilePanel.Click += new System.EventHandler(this.OnCentralFileCheck);
        // 
        // centralFileLabel
        // 
        this.centralFileLabel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.centralFileLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.centralFileLabel.ForeColor = System.Drawing.Color.White;
        this.centralFileLabel.Name = StringTable.Get(25186606);
        this.centralFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.centralFileLabel.Click += new System.EventHandler(this.OnCentralFileCheck);
        // 
        // detailPanel
        // 
        this.detailPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(96)))), ((int)(((byte)(112)))));
        this.detailPanel.Controls.Add(this.detailLabel);
        this.detailPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.detailPanel.Name = StringTable.Get(25186581);
        this.detailPanel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
        this.detailPanel.Size = new System.Drawing.Size(600, 60);
        this.detailPanel.Visible = false;
        this.detailPanel.Click += new System.EventHandler(this.OnElsewhereStatusConfirmed);
        // 
        // detailLabel
        // 
        this.detailLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.detailLabel.ForeColor = System.Drawing.Color.White;
        this.detailLabel.Name = StringTable.Get(25186684);
        this.detailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.detailLabel.Click += new System.EventHandler(this.OnElsewhereStatusConfirmed);
        // 
        // toolPanel
        // 
        this.toolPanel.BackColor = System.Drawing.SystemColors.ControlLight;
        this.toolPanel.Controls.Add(this.toolHelper);
        resources.ApplyResources(this.toolPanel, StringTable.Get(25368975));
        this.toolPanel.Name = StringTable.Get(25368975);
        // 
        // toolHelper
        // 
        this.toolHelper.BackColor = System.Drawing.SystemColors.ControlLight;
        this.toolHelper.SetClickActivation(true);
        resources.ApplyResources(this.toolHelper, StringTable.Get(25186659));
        this.toolHelper.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolHelper.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.toolHelper.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyButton,
            this.prevButton,
            this.saveSplitButton,
            this.findNextButton,
            this.nextButton,
            this.findSplitButton,
            this.findButton,
            this.findPrevButton,
            this.clearSeparator,
            this.logDropDownButton,
            this.selectMatchesOption,
            this.showMatchesOnlyOption,
            this.searchTextBox,
            this.searchTextLabel});
        this.toolHelper.Name = StringTable.Get(25186659);
        // 
        // copyButton
        // 
        resources.ApplyResources(this.copyButton, StringTable.Get(25175541));
        this.copyButton.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        this.copyButton.Name = StringTable.Get(25175541);
        this.copyButton.Click += new System.EventHandler(this.ButtonNew_Click);
        // 
        // prevButton
        // 
        resources.ApplyResources(this.prevButton, StringTable.Get(25416463));
        this.prevButton.Name = StringTable.Get(25416463);
        this.prevButton.Click += new System.EventHandler(this.ButtonEdit_Click);
        // 
        // saveSplitButton
        // 
        this.saveSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectDuplicatedMenuItem,
            this.openDuplicatedMenuItem});
        resources.ApplyResources(this.saveSplitButton, StringTable.Get(25186635));
        this.saveSplitButton.Image = ImageResources.GetSaveSplitBitmap();
        this.saveSplitButton.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
        this.saveSplitButton.Name = StringTable.Get(25186635);
        this.saveSplitButton.ButtonClick += new System.EventHandler(this.ButtonCopy_Click);
        // 
        // selectDuplicatedMenuItem
        // 
        this.selectDuplicatedMenuItem.Checked = true;
        this.selectDuplicatedMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
        this.selectDuplicatedMenuItem.Name = StringTable.Get(25186999);
        resources.ApplyResources(this.selectDuplicatedMenuItem, StringTable.Get(25186999));
        this.selectDuplicatedMenuItem.Click += new System.EventHandler(this.SelectDuplicatedProfile_Click);
        // 
        // openDuplicatedMenuItem
        // 
        this.openDuplicatedMenuItem.Checked = true;
        this.openDuplicatedMenuItem.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        this.openDuplicatedMenuItem.Name = StringTable.Get(25186966);
        resources.ApplyResources(this.openDuplicatedMenuItem, StringTable.Get(25186966));
        this.openDuplicatedMenuItem.Click += new System.EventHandler(this.OpenDuplicatedProfile_Click);
        // 
        // findNextButton
        // 
        resources.ApplyResources(this.findNextButton, StringTable.Get(25187063));
        this.findNextButton.Image = ImageResources.GetBitmap25397401();
        this.findNextButton.Name = StringTable.Get(25187063);
        this.findNextButton.Click += new System.EventHandler(this.OnActivateClick);
        // 
        // nextButton
        // 
        resources.ApplyResources(this.nextButton, StringTable.Get(25187045));
        this.nextButton.Image = ImageResources.GetBitmap25397580();
        this.nextButton.Name = StringTable.Get(25187045);
        this.nextButton.Click += new System.EventHandler(this.OnProcessPendingClick);
        // 
        // findSplitButton
        // 
        this.findSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findMenuItem,
            this.findNextMenuItem});
        resources.ApplyResources(this.findSplitButton, StringTable.Get(25187045));
        this.findSplitButton.Image = ImageResources.GetBitmap25397580();
        this.findSplitButton.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
        this.findSplitButton.Name = StringTable.Get(25187028);
        this.findSplitButton.Visible = false;
        this.findSplitButton.ButtonClick += new System.EventHandler(this.OnProcessPendingClick);
        // 
        // findMenuItem
        // 
        this.findMenuItem.Name = StringTable.Get(25187010);
        resources.ApplyResources(this.findMenuItem, StringTable.Get(25187010));
        this.findMenuItem.Click += new System.EventHandler(this.OnProcessPendingClick);
        // 
        // findNextMenuItem
        // 
        this.findNextMenuItem.Name = StringTable.Get(25186857);
        resources.ApplyResources(this.findNextMenuItem, StringTable.Get(25186857));
        this.findNextMenuItem.Click += new System.EventHandler(this.OnClearQueueClick);
        // 
        // findButton
        // 
        resources.ApplyResources(this.findButton, StringTable.Get(25186831));
        this.findButton.Image = ImageResources.GetBitmap25397376();
        this.findButton.Name = StringTable.Get(25186831);
        this.findButton.Click += new System.EventHandler(this.OnDeactivateClick);
        // 
        // findPrevButton
        // 
        resources.ApplyResources(this.findPrevButton, StringTable.Get(25186939));
        this.findPrevButton.Name = StringTable.Get(25186939);
        this.findPrevButton.Click += new System.EventHandler(this.OnFindPrevClick);
        // 
        // clearSeparator
        // 
        this.clearSeparator.Name = StringTable.Get(25354762);
        resources.ApplyResources(this.clearSeparator, StringTable.Get(25354762));
        // 
        // logDropDownButton
        // 
        this.logDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logFilterMenuItem,
            this.toolbarSeparatorC,
            this.exitMenuItem,
            this.logMenuSeparator,
            this.showAllMenuItem,
            this.showMatchesMenuItem,
            this.clearLogMenuItem,
            this.helpSeparator,
            this.checkUpdateMenuItem,
            this.websiteMenuItem});
        resources.ApplyResources(this.logDropDownButton, StringTable.Get(25186923));
        this.logDropDownButton.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
        this.logDropDownButton.Name = StringTable.Get(25186923);
        // 
        // logFilterMenuItem
        // 
        this.logFilterMenuItem.Name = StringTable.Get(25186905);
        resources.ApplyResources(this.logFilterMenuItem, StringTable.Get(25186905));
        this.logFilterMenuItem.Click += new System.EventHandler(this.OnLogFilterClick);
        // 
        // toolbarSeparatorC
        // 
        this.toolbarSeparatorC.Name = StringTable.Get(25187262);
        resources.ApplyResources(this.toolbarSeparatorC, StringTable.Get(25187262));
        // 
        // exitMenuItem
        // 
        this.exitMenuItem.Name = StringTable.Get(25187236);
        resources.ApplyResources(this.exitMenuItem, StringTable.Get(25187236));
        this.exitMenuItem.Click += new System.EventHandler(this.ApplyActionToAllItems);
        // 
        // logMenuSeparator
        // 
        this.logMenuSeparator.Name = StringTable.Get(25418816);
        resources.ApplyResources(this.logMenuSeparator, StringTable.Get(25418816));
        // 
        // showAllMenuItem
        // 
        this.showAllMenuItem.Name = StringTable.Get(25187210);
        resources.ApplyResources(this.showAllMenuItem, StringTable.Get(25187210));
        this.showAllMenuItem.Click += new System.EventHandler(this.OnSelectAllClicked);
        // 
        // showMatchesMenuItem
        // 
        this.showMatchesMenuItem.Name = StringTable.Get(25187310);
        resources.ApplyResources(this.showMatchesMenuItem, StringTable.Get(25187310));
        this.showMatchesMenuItem.Click += new System.EventHandler(this.OnDeselectAllClicked);
        // 
        // clearLogMenuItem
        // 
        this.clearLogMenuItem.Name = StringTable.Get(25187280);
        resources.ApplyResources(this.clearLogMenuItem, StringTable.Get(25187280));
        this.clearLogMenuItem.Click += new System.EventHandler(this.OnDeleteClicked);
        // 
        // helpSeparator
        // 
        this.helpSeparator.Name = StringTable.Get(25187126);
        resources.ApplyResources(this.helpSeparator, StringTable.Get(25187126));
        // 
        // checkUpdateMenuItem
        // 
        this.checkUpdateMenuItem.Name = StringTable.Get(25187101);
        resources.ApplyResources(this.checkUpdateMenuItem, StringTable.Get(25187101));
        this.checkUpdateMenuItem.Click += new System.EventHandler(this.OnCheckUpdateClick);
        // 
        // websiteMenuItem
        // 
        this.websiteMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.supportMenuItem,
            this.licenseMenuItem,
            this.donateMenuItem});
        this.websiteMenuItem.Name = StringTable.Get(25187078);
        resources.ApplyResources(this.websiteMenuItem, StringTable.Get(25187078));
        // 
        // supportMenuItem
        // 
        this.supportMenuItem.Name = StringTable.Get(25187164);
        resources.ApplyResources(this.supportMenuItem, StringTable.Get(25187164));
        this.supportMenuItem.Click += new System.EventHandler(this.OnSupportClick);
        // 
        // licenseMenuItem
        // 
        this.licenseMenuItem.Name = StringTable.Get(25187138);
        resources.ApplyResources(this.licenseMenuItem, StringTable.Get(25187138));
        this.licenseMenuItem.Click += new System.EventHandler(this.ExportAllProfiles_Click);
        // 
        // donateMenuItem
        // 
        this.donateMenuItem.Name = StringTable.Get(25187493);
        resources.ApplyResources(this.donateMenuItem, StringTable.Get(25187493));
        this.donateMenuItem.Click += new System.EventHandler(this.OnDonateClick);
        // 
        // selectMatchesOption
        // 
        this.selectMatchesOption.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.selectMatchesOption.SetChecked(false);
        this.selectMatchesOption.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        this.selectMatchesOption.Name = StringTable.Get(25187462);
        resources.ApplyResources(this.selectMatchesOption, StringTable.Get(25187462));
        this.selectMatchesOption.AddCheckedChanged(new System.EventHandler(this.FilterChanged));
        // 
        // showMatchesOnlyOption
        // 
        this.showMatchesOnlyOption.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.showMatchesOnlyOption.SetChecked(false);
        this.showMatchesOnlyOption.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        this.showMatchesOnlyOption.Name = StringTable.Get(25187567);
        resources.ApplyResources(this.showMatchesOnlyOption, StringTable.Get(25187567));
        this.showMatchesOnlyOption.AddCheckedChanged(new System.EventHandler(this.FilterChanged));
        // 
        // searchTextBox
        // 
        this.searchTextBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.searchTextBox.Name = StringTable.Get(25179119);
        resources.ApplyResources(this.searchTextBox, StringTable.Get(25179119));
        this.searchTextBox.TextChanged += new System.EventHandler(this.FilterChanged);
        // 
        // searchTextLabel
        // 
        this.searchTextLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        resources.ApplyResources(this.searchTextLabel, StringTable.Get(25368752));
        this.searchTextLabel.ForeColor = System.Drawing.Color.DimGray;
        this.searchTextLabel.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
        this.searchTextLabel.Name = StringTable.Get(25368752);
        // 
        // logViewer
        // 
        resources.ApplyResources(this.logViewer, StringTable.Get(25187542));
        this.logViewer.Name = StringTable.Get(25187542);
        // 
        // rootPanel
        // 
        this.rootPanel.BackColor = System.Drawing.SystemColors.ControlLight;
        this.rootPanel.Controls.Add(this.bottomPanel);
        resources.ApplyResources(this.rootPanel, StringTable.Get(25187530));
        this.rootPanel.Name = StringTable.Get(25187530);
        // 
        // bottomPanel
        // 
        this.bottomPanel.BackColor = System.Drawing.SystemColors.ControlLight;
        this.bottomPanel.SetClickActivation(true);
        resources.ApplyResources(this.bottomPanel, StringTable.Get(25187389));
        this.bottomPanel.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.bottomPanel.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.bottomPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportButton,
            this.toolbarSeparatorA,
            this.clearButton,
            this.toolbarSeparatorB,
            this.runButton,
            this.refreshButton,
            this.printButton,
            this.exitSeparator,
            this.manageDelayedButton});
        this.bottomPanel.Name = StringTable.Get(25187389);
        // 
        // exportButton
        // 
        resources.ApplyResources(this.exportButton, StringTable.Get(25187370));
        this.exportButton.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
        this.exportButton.Name = StringTable.Get(25187370);
        this.exportButton.Click += new System.EventHandler(this.ShowInfoDialog);
        // 
        // toolbarSeparatorA
        // 
        this.toolbarSeparatorA.Margin = new System.Windows.Forms.Padding(3, 0, 7, 0);
        this.toolbarSeparatorA.Name = StringTable.Get(25187351);
        resources.ApplyResources(this.toolbarSeparatorA, StringTable.Get(25187351));
        // 
        // clearButton
        // 
        this.clearButton.Image = ImageResources.GetBitmap25398054();
        resources.ApplyResources(this.clearButton, StringTable.Get(25187453));
        this.clearButton.Name = StringTable.Get(25187453);
        this.clearButton.Click += new System.EventHandler(this.ShowOptionsDialog);
        // 
        // toolbarSeparatorB
        // 
        this.toolbarSeparatorB.Margin = new System.Windows.Forms.Padding(3, 0, 7, 0);
        this.toolbarSeparatorB.Name = StringTable.Get(25187431);
        resources.ApplyResources(this.toolbarSeparatorB, StringTable.Get(25187431));
        // 
        // runButton
        // 
        this.runButton.Image = ImageResources.GetBitmap25398009();
        resources.ApplyResources(this.runButton, StringTable.Get(25187405));
        this.runButton.Name = StringTable.Get(25187405);
        this.runButton.Click += new System.EventHandler(this.OnActionButtonClick);
        // 
        // refreshButton
        // 
        this.refreshButton.Image = ImageResources.GetBitmap25397991();
        resources.ApplyResources(this.refreshButton, StringTable.Get(25187771));
        this.refreshButton.Name = StringTable.Get(25187771);
        this.refreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
        // 
        // manageDelayedButton
        // 
        this.manageDelayedButton.Image = ImageResources.GetBitmap25397258();
        resources.ApplyResources(this.manageDelayedButton, StringTable.Get(25187751));
        this.manageDelayedButton.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        this.manageDelayedButton.Name = StringTable.Get(25187751);
        this.manageDelayedButton.Visible = false;
        this.manageDelayedButton.Click += new System.EventHandler(this.DeferredProcessing_Click);
        // 
        // exitSeparator
        // 
        this.exitSeparator.Margin = new System.Windows.Forms.Padding(3, 0, 7, 0);
        this.exitSeparator.Name = StringTable.Get(25187727);
        resources.ApplyResources(this.exitSeparator, StringTable.Get(25187727));
        // 
        // printButton
        // 
        this.printButton.Image = ImageResources.GetBitmap25397815();
        resources.ApplyResources(this.printButton, StringTable.Get(25187829));
        this.printButton.Name = StringTable.Get(25187829);
        this.printButton.Click += new System.EventHandler(this.ToggleLogViewer_Click);
        // 
        // stateImageList
        // 
        this.stateImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        this.stateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.Get(25187796))));
        this.stateImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.stateImageList.Images.SetKeyName(0, StringTable.Get(25187638));
        this.stateImageList.Images.SetKeyName(1, StringTable.Get(25187621));
        // 
        // statusStrip
        // 
        this.statusStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressLabel,
            this.mainStatusLabel,
            this.linkLabel});
        resources.ApplyResources(this.statusStrip, StringTable.Get(25187599));
        this.statusStrip.Name = StringTable.Get(25187599);
        // 
        // statusLabel
        // 
        this.statusLabel.ForeColor = System.Drawing.Color.DimGray;
        resources.ApplyResources(this.statusLabel, StringTable.Get(25187708));
        this.statusLabel.Name = StringTable.Get(25187708);
        this.statusLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        // 
        // progressLabel
        // 
        this.progressLabel.ForeColor = System.Drawing.Color.DimGray;
        resources.ApplyResources(this.progressLabel, StringTable.Get(25187684));
        this.progressLabel.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
        this.progressLabel.Name = StringTable.Get(25187684);
        this.progressLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        // 
        // mainStatusLabel
        // 
        this.mainStatusLabel.ForeColor = System.Drawing.Color.DimGray;
        this.mainStatusLabel.Image = ImageResources.GetStatusBitmap();
        resources.ApplyResources(this.mainStatusLabel, StringTable.Get(25187662));
        this.mainStatusLabel.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
        this.mainStatusLabel.Name = StringTable.Get(25187662);
        this.mainStatusLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        // 
        // linkLabel
        // 
        this.linkLabel.ForeColor = System.Drawing.Color.DimGray;
        this.linkLabel.Image = ImageResources.GetBitmap25397545();
        resources.ApplyResources(this.linkLabel, StringTable.Get(25188023));
        this.linkLabel.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
        this.linkLabel.Name = StringTable.Get(25188023);
        this.linkLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        // 
        // openFileDialog
        // 
        this.openFileDialog.DefaultExt = StringTable.Get(25169970);
        resources.ApplyResources(this.openFileDialog, StringTable.Get(25169960));
        // 
        // saveFileDialog
        // 
        this.saveFileDialog.DefaultExt = StringTable.Get(25169970);
        resources.ApplyResources(this.saveFileDialog, StringTable.Get(25411272));
        // 
        // autoRefreshTimer
        // 
        this.autoRefreshTimer.Enabled = true;
        this.autoRefreshTimer.Tick += new System.EventHandler(this.MainWindow_Timer_Tick);
        // 
        // trayIcon
        // 
        this.trayIcon.ContextMenuStrip = this.trayMenu;
        resources.ApplyResources(this.trayIcon, StringTable.Get(25188003));
        this.trayIcon.DoubleClick += new System.EventHandler(this.OnShowWindowClick);
        // 
        // trayMenu
        // 
        this.trayMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trayShowMenuItem,
            this.trayExitMenuItem});
        this.trayMenu.Name = StringTable.Get(25187985);
        resources.ApplyResources(this.trayMenu, StringTable.Get(25187985));
        // 
        // trayShowMenuItem
        // 
        this.trayShowMenuItem.Name = StringTable.Get(25187969);
        resources.ApplyResources(this.trayShowMenuItem, StringTable.Get(25187969));
        this.trayShowMenuItem.Click += new System.EventHandler(this.OnShowMenuItemClick);
        // 
        // trayExitMenuItem
        // 
        this.trayExitMenuItem.Name = StringTable.Get(25188081);
        resources.ApplyResources(this.trayExitMenuItem, StringTable.Get(25188081));
        this.trayExitMenuItem.Click += new System.EventHandler(this.ExitApplication);
        // 
        // refreshTimer
        // 
        this.refreshTimer.Interval = 300000;
        this.refreshTimer.Tick += new System.EventHandler(this.StartBackgroundUpdateAsync);
        // 
        // profileHelper
        // 
        resources.ApplyResources(this.profileHelper, StringTable.Get(25188061));
        this.profileHelper.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.profileHelper.SetClickActivation(true);
        this.profileHelper.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.profileHelper.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.profileHelper.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsDropDownButton,
            this.draftsButton,
            this.saveButton,
            this.buyButton,
            this.backupButton});
        this.profileHelper.Name = StringTable.Get(25188061);
        this.profileHelper.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        // 
        // optionsDropDownButton
        // 
        this.optionsDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.exportMenuItem,
            this.editMenuItem,
            this.viewMenuItem,
            this.menuSeparator,
            this.advancedMenuItem,
            this.helpMenuSeparator,
            this.helpMenuItem});
        this.optionsDropDownButton.Image = ImageResources.GetToolsBitmap();
        resources.ApplyResources(this.optionsDropDownButton, StringTable.Get(25188041));
        this.optionsDropDownButton.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        this.optionsDropDownButton.Name = StringTable.Get(25188041);
        // 
        // fileMenuItem
        // 
        this.fileMenuItem.Name = StringTable.Get(25187899);
        resources.ApplyResources(this.fileMenuItem, StringTable.Get(25187899));
        this.fileMenuItem.Click += new System.EventHandler(this.OnFileMenuClick);
        // 
        // exportMenuItem
        // 
        this.exportMenuItem.Name = StringTable.Get(25187883);
        resources.ApplyResources(this.exportMenuItem, StringTable.Get(25187883));
        this.exportMenuItem.Click += new System.EventHandler(this.ShowOptionsDialog2);
        // 
        // editMenuItem
        // 
        this.editMenuItem.Name = StringTable.Get(25187866);
        resources.ApplyResources(this.editMenuItem, StringTable.Get(25187866));
        this.editMenuItem.Click += new System.EventHandler(this.OnHelpClicked);
        // 
        // viewMenuItem
        // 
        this.viewMenuItem.Name = StringTable.Get(25187853);
        resources.ApplyResources(this.viewMenuItem, StringTable.Get(25187853));
        this.viewMenuItem.Click += new System.EventHandler(this.OnViewMenuClick);
        // 
        // menuSeparator
        // 
        this.menuSeparator.Name = StringTable.Get(25187967);
        resources.ApplyResources(this.menuSeparator, StringTable.Get(25187967));
        // 
        // advancedMenuItem
        // 
        this.advancedMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMenuItem,
            this.toolsMenuItem,
            this.toolsSeparator,
            this.recentMenuItem,
            this.sortMenuItem,
            this.secondActionMenuItem,
            this.searchSeparator,
            this.themeMenuItem,
            this.catchUpMenuItem,
            this.themeSeparator,
            this.pendingChangesMenuItem,
            this.densitySeparator,
            this.zoomMenuItem});
        this.advancedMenuItem.Name = StringTable.Get(25187942);
        resources.ApplyResources(this.advancedMenuItem, StringTable.Get(25187942));
        // 
        // aboutMenuItem
        // 
        this.aboutMenuItem.Name = StringTable.Get(25187928);
        resources.ApplyResources(this.aboutMenuItem, StringTable.Get(25187928));
        this.aboutMenuItem.Click += new System.EventHandler(this.OnWriteErrorReportClicked);
        // 
        // toolsMenuItem
        // 
        this.toolsMenuItem.Name = StringTable.Get(25188286);
        resources.ApplyResources(this.toolsMenuItem, StringTable.Get(25188286));
        this.toolsMenuItem.Click += new System.EventHandler(this.OnClearErrorLogClicked);
        // 
        // toolsSeparator
        // 
        this.toolsSeparator.Name = StringTable.Get(25188263);
        resources.ApplyResources(this.toolsSeparator, StringTable.Get(25188263));
        // 
        // recentMenuItem
        // 
        this.recentMenuItem.Name = StringTable.Get(25188238);
        resources.ApplyResources(this.recentMenuItem, StringTable.Get(25188238));
        this.recentMenuItem.Click += new System.EventHandler(this.OnFirstActionAsync);
        // 
        // sortMenuItem
        // 
        this.sortMenuItem.Name = StringTable.Get(25188335);
        resources.ApplyResources(this.sortMenuItem, StringTable.Get(25188335));
        this.sortMenuItem.Click += new System.EventHandler(this.OnForcedBackupClick);
        // 
        // secondActionMenuItem
        // 
        this.secondActionMenuItem.Name = StringTable.Get(25188303);
        resources.ApplyResources(this.secondActionMenuItem, StringTable.Get(25188303));
        this.secondActionMenuItem.Click += new System.EventHandler(this.OnSecondActionAsync);
        // 
        // searchSeparator
        // 
        this.searchSeparator.Name = StringTable.Get(25188146);
        resources.ApplyResources(this.searchSeparator, StringTable.Get(25188146));
        // 
        // themeMenuItem
        // 
        this.themeMenuItem.Name = StringTable.Get(25188121);
        resources.ApplyResources(this.themeMenuItem, StringTable.Get(25188121));
        this.themeMenuItem.Click += new System.EventHandler(this.OpenAppDataFolder_Click);
        // 
        // catchUpMenuItem
        // 
        this.catchUpMenuItem.Name = StringTable.Get(25188214);
        this.catchUpMenuItem.Click += new System.EventHandler(this.RepairOcrData);
        // 
        // themeSeparator
        // 
        this.themeSeparator.Name = StringTable.Get(25188192);
        resources.ApplyResources(this.themeSeparator, StringTable.Get(25188192));
        // 
        // pendingChangesMenuItem
        // 
        this.pendingChangesMenuItem.Name = StringTable.Get(25188166);
        resources.ApplyResources(this.pendingChangesMenuItem, StringTable.Get(25188166));
        this.pendingChangesMenuItem.Click += new System.EventHandler(this.WarnIfPendingChanges);
        // 
        // densitySeparator
        // 
        this.densitySeparator.Name = StringTable.Get(25184433);
        resources.ApplyResources(this.densitySeparator, StringTable.Get(25184433));
        // 
        // zoomMenuItem
        // 
        this.zoomMenuItem.Name = StringTable.Get(25184407);
        resources.ApplyResources(this.zoomMenuItem, StringTable.Get(25184407));
        this.zoomMenuItem.Click += new System.EventHandler(this.OnShowDialogClicked);
        // 
        // helpMenuSeparator
        // 
        this.helpMenuSeparator.Name = StringTable.Get(25179597);
        resources.ApplyResources(this.helpMenuSeparator, StringTable.Get(25179597));
        // 
        // helpMenuItem
        // 
        this.helpMenuItem.Name = StringTable.Get(25184501);
        resources.ApplyResources(this.helpMenuItem, StringTable.Get(25184501));
        this.helpMenuItem.Click += new System.EventHandler(this.OnExitClicked);
        // 
        // draftsButton
        // 
        this.draftsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.draftsButton.Name = StringTable.Get(25184488);
        resources.ApplyResources(this.draftsButton, StringTable.Get(25184488));
        this.draftsButton.Click += new System.EventHandler(this.OnDraftsClick);
        // 
        // saveButton
        // 
        this.saveButton.Image = ImageResources.GetSaveBitmap();
        resources.ApplyResources(this.saveButton, StringTable.Get(25184472));
        this.saveButton.Name = StringTable.Get(25184472);
        this.saveButton.Click += new System.EventHandler(this.OpenWebTarget_Click);
        // 
        // buyButton
        // 
        resources.ApplyResources(this.buyButton, StringTable.Get(25184453));
        this.buyButton.Name = StringTable.Get(25184453);
        this.buyButton.Click += new System.EventHandler(this.OpenHelpTopic);
        // 
        // backupButton
        // 
        this.backupButton.Image = ImageResources.GetBitmap25397780();
        resources.ApplyResources(this.backupButton, StringTable.Get(25184310));
        this.backupButton.Name = StringTable.Get(25184310);
        this.backupButton.Click += new System.EventHandler(this.OnContentsClicked);
        // 
        // MainForm
        // 
        resources.ApplyResources(this, StringTable.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.mainSplitter);
        this.Controls.Add(this.statusStrip);
        this.Controls.Add(this.profileHelper);
        this.DoubleBuffered = true;
        this.KeyPreview = true;
        this.Name = StringTable.Get(25345425);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
        this.Load += new System.EventHandler(this.OnFormLoad);
        this.Shown += new System.EventHandler(this.OnFormShown);
        this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnHelpKeyDown);
        this.Resize += new System.EventHandler(this.OnFormResize);
        this.mainSplitter.Panel1.ResumeLayout(false);
        this.mainSplitter.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.mainSplitter)).EndInit();
        this.mainSplitter.ResumeLayout(false);
        this.toolbarPanel.ResumeLayout(false);
        this.headerPanel.ResumeLayout(false);
        this.listContextMenu.ResumeLayout(false);
        this.toolPanel.ResumeLayout(false);
        this.toolPanel.PerformLayout();
        this.toolHelper.ResumeLayout(false);
        this.toolHelper.PerformLayout();
        this.rootPanel.ResumeLayout(false);
        this.rootPanel.PerformLayout();
        this.bottomPanel.ResumeLayout(false);
        this.bottomPanel.PerformLayout();
        this.statusStrip.ResumeLayout(false);
        this.statusStrip.PerformLayout();
        this.trayMenu.ResumeLayout(false);
        this.profileHelper.ResumeLayout(false);
        this.profileHelper.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
