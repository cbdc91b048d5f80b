using System;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        splitContainer = new System.Windows.Forms.SplitContainer();
        mainPanel = new System.Windows.Forms.Panel();
        toolbarPanel = new System.Windows.Forms.Panel();
        profileListView = new System.Windows.Forms.ListView();
        dateColumn = new System.Windows.Forms.ColumnHeader();
        nameColumn = new System.Windows.Forms.ColumnHeader();
        typeColumn = new System.Windows.Forms.ColumnHeader();
        sizeColumn = new System.Windows.Forms.ColumnHeader();
        lastUsedColumn = new System.Windows.Forms.ColumnHeader();
        statusColumn = new System.Windows.Forms.ColumnHeader();
        pathColumn = new System.Windows.Forms.ColumnHeader();
        listContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
        contextOpenItem = new System.Windows.Forms.ToolStripMenuItem();
        contextClearHighlightsItem = new System.Windows.Forms.ToolStripMenuItem();
        contextDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
        toolSeparatorEnd = new System.Windows.Forms.ToolStripSeparator();
        moveUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolImages = new System.Windows.Forms.ImageList(components);
        bottomPanel = new System.Windows.Forms.Panel();
        matchFilter = new ActionToolStrip();
        addButton = new System.Windows.Forms.ToolStripButton();
        editButton = new System.Windows.Forms.ToolStripButton();
        sortSplitButton = new System.Windows.Forms.ToolStripSplitButton();
        duplicateSelectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        duplicateOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        exportButton = new System.Windows.Forms.ToolStripButton();
        deleteButton = new System.Windows.Forms.ToolStripButton();
        duplicateButton = new System.Windows.Forms.ToolStripButton();
        openButton = new System.Windows.Forms.ToolStripButton();
        toolSeparatorExtra = new System.Windows.Forms.ToolStripSeparator();
        helpDropDown = new System.Windows.Forms.ToolStripDropDownButton();
        manageAllFoldersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolSeparatorSort = new System.Windows.Forms.ToolStripSeparator();
        searchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        menuSeparatorRecent = new System.Windows.Forms.ToolStripSeparator();
        enableAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        disableAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        backupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        menuSeparatorEnd = new System.Windows.Forms.ToolStripSeparator();
        newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        sendFeedbackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        moveDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        panelFilter = new BooleanSetting();
        searchFilter = new BooleanSetting();
        searchTextBox = new System.Windows.Forms.ToolStripTextBox();
        searchLabel = new System.Windows.Forms.ToolStripLabel();
        profileAreaPanel = new ProfileAreaControl();
        sidePanel = new System.Windows.Forms.Panel();
        duplicateFilter = new ActionToolStrip();
        moveUpButton = new System.Windows.Forms.ToolStripButton();
        toolSeparatorSearch = new System.Windows.Forms.ToolStripSeparator();
        moveDownButton = new System.Windows.Forms.ToolStripButton();
        toolSeparatorFilter = new System.Windows.Forms.ToolStripSeparator();
        searchButton = new System.Windows.Forms.ToolStripButton();
        filterButton = new System.Windows.Forms.ToolStripButton();
        menuSeparatorSearch = new System.Windows.Forms.ToolStripSeparator();
        refreshButton = new System.Windows.Forms.ToolStripButton();
        listImages = new System.Windows.Forms.ImageList(components);
        statusBar = new System.Windows.Forms.StatusStrip();
        profileCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
        usageLabel = new System.Windows.Forms.ToolStripStatusLabel();
        versionLabel = new System.Windows.Forms.ToolStripStatusLabel();
        licenseLabel = new System.Windows.Forms.ToolStripStatusLabel();
        openDialog = new System.Windows.Forms.OpenFileDialog();
        backupSaveDialog = new System.Windows.Forms.SaveFileDialog();
        refreshTimer = new System.Windows.Forms.Timer(components);
        trayIcon = new System.Windows.Forms.NotifyIcon(components);
        trayMenu = new System.Windows.Forms.ContextMenuStrip(components);
        trayShowItem = new System.Windows.Forms.ToolStripMenuItem();
        trayExitItem = new System.Windows.Forms.ToolStripMenuItem();
        autoSaveTimer = new System.Windows.Forms.Timer(components);
        duplicateOptions = new ActionToolStrip();
        profileMenuButton = new System.Windows.Forms.ToolStripDropDownButton();
        openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        sortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolSeparatorMiddle = new System.Windows.Forms.ToolStripSeparator();
        languageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        clearErrorLogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolSeparatorBottom = new System.Windows.Forms.ToolStripSeparator();
        viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        sortByDateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolSeparatorSearchEnd = new System.Windows.Forms.ToolStripSeparator();
        sortBySizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolSeparatorLast = new System.Windows.Forms.ToolStripSeparator();
        sortByNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolSeparatorTop = new System.Windows.Forms.ToolStripSeparator();
        helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        helpLinkButton = new System.Windows.Forms.ToolStripButton();
        activateButton = new System.Windows.Forms.ToolStripButton();
        websiteButton = new System.Windows.Forms.ToolStripButton();
        ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        mainPanel.SuspendLayout();
        toolbarPanel.SuspendLayout();
        listContextMenu.SuspendLayout();
        bottomPanel.SuspendLayout();
        matchFilter.SuspendLayout();
        sidePanel.SuspendLayout();
        duplicateFilter.SuspendLayout();
        statusBar.SuspendLayout();
        trayMenu.SuspendLayout();
        duplicateOptions.SuspendLayout();
        SuspendLayout();
        //
        // splitContainer
        //
        resources.ApplyResources(splitContainer, ResourceStrings2.Lookup(-734835194));
        splitContainer.Name = ResourceStrings2.Lookup(-734835194);
        //
        // splitContainer.Panel1
        //
        resources.ApplyResources(splitContainer.Panel1, ResourceStrings2.Lookup(-734835172));
        splitContainer.Panel1.Controls.Add(mainPanel);
        //
        // splitContainer.Panel2
        //
        resources.ApplyResources(splitContainer.Panel2, ResourceStrings2.Lookup(-734835149));
        splitContainer.Panel2.Controls.Add(profileAreaPanel);
        splitContainer.Panel2.Controls.Add(sidePanel);
        splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(MainSplitterMoved);
        //
        // mainPanel
        //
        resources.ApplyResources(mainPanel, ResourceStrings2.Lookup(-734834730));
        mainPanel.Controls.Add(toolbarPanel);
        mainPanel.Controls.Add(bottomPanel);
        mainPanel.Name = ResourceStrings2.Lookup(-734834730);
        //
        // toolbarPanel
        //
        resources.ApplyResources(toolbarPanel, ResourceStrings2.Lookup(-734834720));
        toolbarPanel.BackColor = System.Drawing.SystemColors.Window;
        toolbarPanel.Controls.Add(profileListView);
        toolbarPanel.Name = ResourceStrings2.Lookup(-734834720);
        //
        // profileListView
        //
        resources.ApplyResources(profileListView, ResourceStrings2.Lookup(-734834703));
        profileListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        profileListView.CheckBoxes = true;
        profileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { dateColumn, nameColumn, typeColumn, sizeColumn, lastUsedColumn, statusColumn, pathColumn });
        profileListView.ContextMenuStrip = listContextMenu;
        profileListView.FullRowSelect = true;
        profileListView.HideSelection = false;
        profileListView.Name = ResourceStrings2.Lookup(-734834703);
        profileListView.ShowItemToolTips = true;
        profileListView.SmallImageList = toolImages;
        profileListView.TileSize = new System.Drawing.Size(300, 50);
        profileListView.UseCompatibleStateImageBehavior = false;
        profileListView.View = System.Windows.Forms.View.Details;
        profileListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(OnColumnClick);
        profileListView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(ProfileListColumnWidthChanged);
        profileListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(ProfileListItemCheck);
        profileListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(ProfileListItemChecked);
        profileListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(ProfileListSelectionChanged);
        profileListView.SelectedIndexChanged += new System.EventHandler(OnProfilesChanged);
        profileListView.KeyDown += new System.Windows.Forms.KeyEventHandler(ProfileListKeyDown);
        profileListView.KeyUp += new System.Windows.Forms.KeyEventHandler(ProfileListKeyUp);
        profileListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(ProfileListMouseClick);
        profileListView.MouseDown += new System.Windows.Forms.MouseEventHandler(ProfileListMouseDown);
        profileListView.MouseUp += new System.Windows.Forms.MouseEventHandler(ProfileListMouseUp);
        //
        // dateColumn
        //
        resources.ApplyResources(dateColumn, ResourceStrings2.Lookup(-734834816));
        //
        // nameColumn
        //
        resources.ApplyResources(nameColumn, ResourceStrings2.Lookup(-734791290));
        //
        // typeColumn
        //
        resources.ApplyResources(typeColumn, ResourceStrings2.Lookup(-734834788));
        //
        // sizeColumn
        //
        resources.ApplyResources(sizeColumn, ResourceStrings2.Lookup(-734834776));
        //
        // lastUsedColumn
        //
        resources.ApplyResources(lastUsedColumn, ResourceStrings2.Lookup(-734834873));
        //
        // statusColumn
        //
        resources.ApplyResources(statusColumn, ResourceStrings2.Lookup(-734792227));
        //
        // pathColumn
        //
        resources.ApplyResources(pathColumn, ResourceStrings2.Lookup(-734834861));
        //
        // listContextMenu
        //
        resources.ApplyResources(listContextMenu, ResourceStrings2.Lookup(-734834833));
        listContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
        listContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { contextOpenItem, contextClearHighlightsItem, contextDeleteItem, toolSeparatorEnd, moveUpMenuItem });
        listContextMenu.Name = ResourceStrings2.Lookup(-734834822);
        //
        // contextOpenItem
        //
        resources.ApplyResources(contextOpenItem, ResourceStrings2.Lookup(-734834926));
        contextOpenItem.Name = ResourceStrings2.Lookup(-734834926);
        contextOpenItem.Click += new System.EventHandler(OnMarkAllItemsClick);
        //
        // contextClearHighlightsItem
        //
        resources.ApplyResources(contextClearHighlightsItem, ResourceStrings2.Lookup(-734834900));
        contextClearHighlightsItem.Name = ResourceStrings2.Lookup(-734834900);
        contextClearHighlightsItem.Click += new System.EventHandler(OnClearItemHighlightsClick);
        //
        // contextDeleteItem
        //
        resources.ApplyResources(contextDeleteItem, ResourceStrings2.Lookup(-734834887));
        contextDeleteItem.Name = ResourceStrings2.Lookup(-734834887);
        contextDeleteItem.Click += new System.EventHandler(OnUnmarkAllItemsClick);
        //
        // toolSeparatorEnd
        //
        resources.ApplyResources(toolSeparatorEnd, ResourceStrings2.Lookup(-734836527));
        toolSeparatorEnd.Name = ResourceStrings2.Lookup(-734836527);
        //
        // moveUpMenuItem
        //
        resources.ApplyResources(moveUpMenuItem, ResourceStrings2.Lookup(-734836504));
        moveUpMenuItem.Name = ResourceStrings2.Lookup(-734836504);
        moveUpMenuItem.Click += new System.EventHandler(OnProcessCurrentClick);
        //
        // toolImages
        //
        toolImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(ResourceStrings2.Lookup(-734831177));
        toolImages.TransparentColor = System.Drawing.Color.Transparent;
        toolImages.Images.SetKeyName(0, ResourceStrings2.Lookup(-734831287));
        toolImages.Images.SetKeyName(1, ResourceStrings2.Lookup(-734831268));
        toolImages.Images.SetKeyName(2, ResourceStrings2.Lookup(-734831248));
        toolImages.Images.SetKeyName(3, ResourceStrings2.Lookup(-734831358));
        toolImages.Images.SetKeyName(4, ResourceStrings2.Lookup(-734831332));
        toolImages.Images.SetKeyName(5, ResourceStrings2.Lookup(-734831314));
        //
        // bottomPanel
        //
        resources.ApplyResources(bottomPanel, ResourceStrings2.Lookup(-734790781));
        bottomPanel.BackColor = System.Drawing.SystemColors.ControlLight;
        bottomPanel.Controls.Add(matchFilter);
        bottomPanel.Name = ResourceStrings2.Lookup(-734790781);
        //
        // matchFilter
        //
        resources.ApplyResources(matchFilter, ResourceStrings2.Lookup(-734836602));
        matchFilter.BackColor = System.Drawing.SystemColors.ControlLight;
        matchFilter.SetClickThrough(true);
        matchFilter.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        matchFilter.ImageScalingSize = new System.Drawing.Size(32, 32);
        matchFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { addButton, editButton, sortSplitButton, exportButton, deleteButton, duplicateButton, openButton, toolSeparatorExtra, helpDropDown, panelFilter, searchFilter, searchTextBox, searchLabel });
        matchFilter.Name = ResourceStrings2.Lookup(-734836602);
        //
        // addButton
        //
        resources.ApplyResources(addButton, ResourceStrings2.Lookup(-734832900));
        addButton.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        addButton.Name = ResourceStrings2.Lookup(-734832900);
        addButton.Click += new System.EventHandler(OnAddClick);
        //
        // editButton
        //
        resources.ApplyResources(editButton, ResourceStrings2.Lookup(-734812287));
        editButton.Name = ResourceStrings2.Lookup(-734812287);
        editButton.Click += new System.EventHandler(OnEditClick);
        //
        // sortSplitButton
        //
        resources.ApplyResources(sortSplitButton, ResourceStrings2.Lookup(-734836578));
        sortSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { duplicateSelectMenuItem, duplicateOpenMenuItem });
        sortSplitButton.Image = ImageResources.GetBitmap26();
        sortSplitButton.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
        sortSplitButton.Name = ResourceStrings2.Lookup(-734836578);
        sortSplitButton.ButtonClick += new System.EventHandler(OnDuplicateClick);
        //
        // duplicateSelectMenuItem
        //
        resources.ApplyResources(duplicateSelectMenuItem, ResourceStrings2.Lookup(-734836566));
        duplicateSelectMenuItem.Checked = true;
        duplicateSelectMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
        duplicateSelectMenuItem.Name = ResourceStrings2.Lookup(-734836566);
        duplicateSelectMenuItem.Click += new System.EventHandler(OnSelectDuplicatedToggled);
        //
        // duplicateOpenMenuItem
        //
        resources.ApplyResources(duplicateOpenMenuItem, ResourceStrings2.Lookup(-734836651));
        duplicateOpenMenuItem.Checked = true;
        duplicateOpenMenuItem.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        duplicateOpenMenuItem.Name = ResourceStrings2.Lookup(-734836651);
        duplicateOpenMenuItem.Click += new System.EventHandler(OnOpenDuplicatedToggled);
        //
        // exportButton
        //
        resources.ApplyResources(exportButton, ResourceStrings2.Lookup(-734836630));
        exportButton.Image = ImageResources.GetBitmap14();
        exportButton.Name = ResourceStrings2.Lookup(-734836630);
        exportButton.Click += new System.EventHandler(EnableSelectedProfiles);
        //
        // deleteButton
        //
        resources.ApplyResources(deleteButton, ResourceStrings2.Lookup(-734836732));
        deleteButton.Image = ImageResources.GetBitmap38();
        deleteButton.Name = ResourceStrings2.Lookup(-734836732);
        deleteButton.Click += new System.EventHandler(OnManageSelectedFoldersClick);
        //
        // duplicateButton
        //
        resources.ApplyResources(duplicateButton, ResourceStrings2.Lookup(-734836713));
        duplicateButton.Image = ImageResources.GetBitmap15();
        duplicateButton.Name = ResourceStrings2.Lookup(-734836713);
        duplicateButton.Click += new System.EventHandler(DisableSelectedProfiles);
        //
        // openButton
        //
        resources.ApplyResources(openButton, ResourceStrings2.Lookup(-734836701));
        openButton.Name = ResourceStrings2.Lookup(-734836701);
        openButton.Click += new System.EventHandler(OnDeleteClick);
        //
        // toolSeparatorExtra
        //
        resources.ApplyResources(toolSeparatorExtra, ResourceStrings2.Lookup(-734790941));
        toolSeparatorExtra.Name = ResourceStrings2.Lookup(-734790941);
        //
        // helpDropDown
        //
        resources.ApplyResources(helpDropDown, ResourceStrings2.Lookup(-734836685));
        helpDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { manageAllFoldersMenuItem, toolSeparatorSort, searchMenuItem, menuSeparatorRecent, enableAllMenuItem, disableAllMenuItem, backupMenuItem, menuSeparatorEnd, newMenuItem, sendFeedbackMenuItem });
        helpDropDown.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
        helpDropDown.Name = ResourceStrings2.Lookup(-734836685);
        //
        // manageAllFoldersMenuItem
        //
        resources.ApplyResources(manageAllFoldersMenuItem, ResourceStrings2.Lookup(-734836275));
        manageAllFoldersMenuItem.Name = ResourceStrings2.Lookup(-734836275);
        manageAllFoldersMenuItem.Click += new System.EventHandler(OnManageAllFoldersClick);
        //
        // toolSeparatorSort
        //
        resources.ApplyResources(toolSeparatorSort, ResourceStrings2.Lookup(-734836250));
        toolSeparatorSort.Name = ResourceStrings2.Lookup(-734836250);
        //
        // searchMenuItem
        //
        resources.ApplyResources(searchMenuItem, ResourceStrings2.Lookup(-734836232));
        searchMenuItem.Name = ResourceStrings2.Lookup(-734836232);
        searchMenuItem.Click += new System.EventHandler(OnMarkAllItemsClick);
        //
        // menuSeparatorRecent
        //
        resources.ApplyResources(menuSeparatorRecent, ResourceStrings2.Lookup(-734812151));
        menuSeparatorRecent.Name = ResourceStrings2.Lookup(-734812151);
        //
        // enableAllMenuItem
        //
        resources.ApplyResources(enableAllMenuItem, ResourceStrings2.Lookup(-734836334));
        enableAllMenuItem.Name = ResourceStrings2.Lookup(-734836334);
        enableAllMenuItem.Click += new System.EventHandler(EnableAllProfiles);
        //
        // disableAllMenuItem
        //
        resources.ApplyResources(disableAllMenuItem, ResourceStrings2.Lookup(-734836298));
        disableAllMenuItem.Name = ResourceStrings2.Lookup(-734836298);
        disableAllMenuItem.Click += new System.EventHandler(DisableAllProfiles);
        //
        // backupMenuItem
        //
        resources.ApplyResources(backupMenuItem, ResourceStrings2.Lookup(-734836396));
        backupMenuItem.Name = ResourceStrings2.Lookup(-734836396);
        backupMenuItem.Click += new System.EventHandler(DeleteAllProfiles);
        //
        // menuSeparatorEnd
        //
        resources.ApplyResources(menuSeparatorEnd, ResourceStrings2.Lookup(-734836370));
        menuSeparatorEnd.Name = ResourceStrings2.Lookup(-734836370);
        //
        // newMenuItem
        //
        resources.ApplyResources(newMenuItem, ResourceStrings2.Lookup(-734836479));
        newMenuItem.Name = ResourceStrings2.Lookup(-734836479);
        newMenuItem.Click += new System.EventHandler(OnImportProfilesClick);
        //
        // sendFeedbackMenuItem
        //
        resources.ApplyResources(sendFeedbackMenuItem, ResourceStrings2.Lookup(-734836450));
        sendFeedbackMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { selectAllMenuItem, moveDownMenuItem, copyMenuItem });
        sendFeedbackMenuItem.Name = ResourceStrings2.Lookup(-734836450);
        //
        // selectAllMenuItem
        //
        resources.ApplyResources(selectAllMenuItem, ResourceStrings2.Lookup(-734836032));
        selectAllMenuItem.Name = ResourceStrings2.Lookup(-734836032);
        selectAllMenuItem.Click += new System.EventHandler(OnProcessAllClick);
        //
        // moveDownMenuItem
        //
        resources.ApplyResources(moveDownMenuItem, ResourceStrings2.Lookup(-734836006));
        moveDownMenuItem.Name = ResourceStrings2.Lookup(-734836006);
        moveDownMenuItem.Click += new System.EventHandler(OnExportFilteredClick);
        //
        // copyMenuItem
        //
        resources.ApplyResources(copyMenuItem, ResourceStrings2.Lookup(-734835975));
        copyMenuItem.Name = ResourceStrings2.Lookup(-734835975);
        copyMenuItem.Click += new System.EventHandler(OnProcessSelectedClick);
        //
        // panelFilter
        //
        resources.ApplyResources(panelFilter, ResourceStrings2.Lookup(-734836066));
        panelFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        panelFilter.SetChecked(false);
        panelFilter.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        panelFilter.Name = ResourceStrings2.Lookup(-734836066);
        panelFilter.AddCheckedChanged(new System.EventHandler(OnSplitterRefresh));
        //
        // searchFilter
        //
        resources.ApplyResources(searchFilter, ResourceStrings2.Lookup(-734836041));
        searchFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        searchFilter.SetChecked(false);
        searchFilter.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        searchFilter.Name = ResourceStrings2.Lookup(-734836041);
        searchFilter.AddCheckedChanged(new System.EventHandler(OnLayoutRefresh));
        //
        // searchTextBox
        //
        resources.ApplyResources(searchTextBox, ResourceStrings2.Lookup(-734829285));
        searchTextBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        searchTextBox.Name = ResourceStrings2.Lookup(-734829285);
        searchTextBox.TextChanged += new System.EventHandler(OnPanelRefresh);
        //
        // searchLabel
        //
        resources.ApplyResources(searchLabel, ResourceStrings2.Lookup(-734791366));
        searchLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        searchLabel.ForeColor = System.Drawing.Color.DimGray;
        searchLabel.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
        searchLabel.Name = ResourceStrings2.Lookup(-734791366);
        //
        // profileAreaPanel
        //
        resources.ApplyResources(profileAreaPanel, ResourceStrings2.Lookup(-734836146));
        profileAreaPanel.Name = ResourceStrings2.Lookup(-734836146);
        //
        // sidePanel
        //
        resources.ApplyResources(sidePanel, ResourceStrings2.Lookup(-734836142));
        sidePanel.BackColor = System.Drawing.SystemColors.ControlLight;
        sidePanel.Controls.Add(duplicateFilter);
        sidePanel.Name = ResourceStrings2.Lookup(-734836142);
        //
        // duplicateFilter
        //
        resources.ApplyResources(duplicateFilter, ResourceStrings2.Lookup(-734836127));
        duplicateFilter.BackColor = System.Drawing.SystemColors.ControlLight;
        duplicateFilter.SetClickThrough(true);
        duplicateFilter.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        duplicateFilter.ImageScalingSize = new System.Drawing.Size(32, 32);
        duplicateFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { moveUpButton, toolSeparatorSearch, moveDownButton, toolSeparatorFilter, searchButton, filterButton, menuSeparatorSearch, refreshButton });
        duplicateFilter.Name = ResourceStrings2.Lookup(-734836127);
        //
        // moveUpButton
        //
        resources.ApplyResources(moveUpButton, ResourceStrings2.Lookup(-734836110));
        moveUpButton.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
        moveUpButton.Name = ResourceStrings2.Lookup(-734836110);
        moveUpButton.Click += new System.EventHandler(OnAboutClick);
        //
        // toolSeparatorSearch
        //
        resources.ApplyResources(toolSeparatorSearch, ResourceStrings2.Lookup(-734836209));
        toolSeparatorSearch.Margin = new System.Windows.Forms.Padding(3, 0, 7, 0);
        toolSeparatorSearch.Name = ResourceStrings2.Lookup(-734836209);
        //
        // moveDownButton
        //
        resources.ApplyResources(moveDownButton, ResourceStrings2.Lookup(-734836191));
        moveDownButton.Image = ImageResources.GetBitmap63();
        moveDownButton.Name = ResourceStrings2.Lookup(-734836191);
        moveDownButton.Click += new System.EventHandler(OnOptionsClick);
        //
        // toolSeparatorFilter
        //
        resources.ApplyResources(toolSeparatorFilter, ResourceStrings2.Lookup(-734836161));
        toolSeparatorFilter.Margin = new System.Windows.Forms.Padding(3, 0, 7, 0);
        toolSeparatorFilter.Name = ResourceStrings2.Lookup(-734836161);
        //
        // searchButton
        //
        resources.ApplyResources(searchButton, ResourceStrings2.Lookup(-734835759));
        searchButton.Image = ImageResources.GetBitmap43();
        searchButton.Name = ResourceStrings2.Lookup(-734835759);
        searchButton.Click += new System.EventHandler(OnPauseClick);
        //
        // filterButton
        //
        resources.ApplyResources(filterButton, ResourceStrings2.Lookup(-734835741));
        filterButton.Image = ImageResources.GetBitmap44();
        filterButton.Name = ResourceStrings2.Lookup(-734835741);
        filterButton.Click += new System.EventHandler(OnResumeClick);
        //
        // menuSeparatorSearch
        //
        resources.ApplyResources(menuSeparatorSearch, ResourceStrings2.Lookup(-734835713));
        menuSeparatorSearch.Margin = new System.Windows.Forms.Padding(3, 0, 7, 0);
        menuSeparatorSearch.Name = ResourceStrings2.Lookup(-734835713);
        //
        // refreshButton
        //
        resources.ApplyResources(refreshButton, ResourceStrings2.Lookup(-734835823));
        refreshButton.Image = ImageResources.GetBitmap47();
        refreshButton.Name = ResourceStrings2.Lookup(-734835823);
        refreshButton.Click += new System.EventHandler(ToggleProfileSection);
        //
        // listImages
        //
        listImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(ResourceStrings2.Lookup(-734835792));
        listImages.TransparentColor = System.Drawing.Color.Transparent;
        listImages.Images.SetKeyName(0, ResourceStrings2.Lookup(-734835882));
        listImages.Images.SetKeyName(1, ResourceStrings2.Lookup(-734835871));
        //
        // statusBar
        //
        resources.ApplyResources(statusBar, ResourceStrings2.Lookup(-734835841));
        statusBar.ImageScalingSize = new System.Drawing.Size(32, 32);
        statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { profileCountLabel, usageLabel, versionLabel, licenseLabel });
        statusBar.Name = ResourceStrings2.Lookup(-734835841);
        //
        // profileCountLabel
        //
        resources.ApplyResources(profileCountLabel, ResourceStrings2.Lookup(-734835960));
        profileCountLabel.ForeColor = System.Drawing.Color.DimGray;
        profileCountLabel.Name = ResourceStrings2.Lookup(-734835960);
        profileCountLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        //
        // usageLabel
        //
        resources.ApplyResources(usageLabel, ResourceStrings2.Lookup(-734835936));
        usageLabel.ForeColor = System.Drawing.Color.DimGray;
        usageLabel.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
        usageLabel.Name = ResourceStrings2.Lookup(-734835936);
        usageLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        //
        // versionLabel
        //
        resources.ApplyResources(versionLabel, ResourceStrings2.Lookup(-734835906));
        versionLabel.ForeColor = System.Drawing.Color.DimGray;
        versionLabel.Image = ImageResources.GetBitmap34();
        versionLabel.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
        versionLabel.Name = ResourceStrings2.Lookup(-734835906);
        versionLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        //
        // licenseLabel
        //
        resources.ApplyResources(licenseLabel, ResourceStrings2.Lookup(-734837545));
        licenseLabel.ForeColor = System.Drawing.Color.DimGray;
        licenseLabel.Image = ImageResources.GetBitmap33();
        licenseLabel.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
        licenseLabel.Name = ResourceStrings2.Lookup(-734837545);
        licenseLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        //
        // openDialog
        //
        openDialog.DefaultExt = ResourceStrings2.Lookup(-734822054);
        resources.ApplyResources(openDialog, ResourceStrings2.Lookup(-734822036));
        //
        // backupSaveDialog
        //
        backupSaveDialog.DefaultExt = ResourceStrings2.Lookup(-734822054);
        resources.ApplyResources(backupSaveDialog, ResourceStrings2.Lookup(-734806051));
        //
        // refreshTimer
        //
        refreshTimer.Enabled = true;
        refreshTimer.Tick += new System.EventHandler(UpdateStatusText);
        //
        // trayIcon
        //
        resources.ApplyResources(trayIcon, ResourceStrings2.Lookup(-734837533));
        trayIcon.ContextMenuStrip = trayMenu;
        trayIcon.DoubleClick += new System.EventHandler(TrayRestoreClick);
        //
        // trayMenu
        //
        resources.ApplyResources(trayMenu, ResourceStrings2.Lookup(-734837507));
        trayMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
        trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { trayShowItem, trayExitItem });
        trayMenu.Name = ResourceStrings2.Lookup(-734837507);
        //
        // trayShowItem
        //
        resources.ApplyResources(trayShowItem, ResourceStrings2.Lookup(-734837619));
        trayShowItem.Name = ResourceStrings2.Lookup(-734837619);
        trayShowItem.Click += new System.EventHandler(TrayIconDoubleClick);
        //
        // trayExitItem
        //
        resources.ApplyResources(trayExitItem, ResourceStrings2.Lookup(-734837603));
        trayExitItem.Name = ResourceStrings2.Lookup(-734837603);
        trayExitItem.Click += new System.EventHandler(TrayExitClick);
        //
        // autoSaveTimer
        //
        autoSaveTimer.Interval = 300000;
        autoSaveTimer.Tick += new System.EventHandler(OnCentralProfileFileChanged);
        //
        // duplicateOptions
        //
        resources.ApplyResources(duplicateOptions, ResourceStrings2.Lookup(-734837591));
        duplicateOptions.BackColor = System.Drawing.SystemColors.ControlLightLight;
        duplicateOptions.SetClickThrough(true);
        duplicateOptions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        duplicateOptions.ImageScalingSize = new System.Drawing.Size(32, 32);
        duplicateOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { profileMenuButton, helpLinkButton, activateButton, websiteButton });
        duplicateOptions.Name = ResourceStrings2.Lookup(-734837591);
        duplicateOptions.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        //
        // profileMenuButton
        //
        resources.ApplyResources(profileMenuButton, ResourceStrings2.Lookup(-734837691));
        profileMenuButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { openMenuItem, editMenuItem, sortMenuItem, exitMenuItem, toolSeparatorMiddle, languageMenuItem, toolSeparatorTop, helpMenuItem });
        profileMenuButton.Image = ImageResources.GetBitmap45();
        profileMenuButton.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        profileMenuButton.Name = ResourceStrings2.Lookup(-734837691);
        //
        // openMenuItem
        //
        resources.ApplyResources(openMenuItem, ResourceStrings2.Lookup(-734837685));
        openMenuItem.Name = ResourceStrings2.Lookup(-734837685);
        openMenuItem.Click += new System.EventHandler(OpenOptionsDialog);
        //
        // editMenuItem
        //
        resources.ApplyResources(editMenuItem, ResourceStrings2.Lookup(-734837669));
        editMenuItem.Name = ResourceStrings2.Lookup(-734837669);
        editMenuItem.Click += new System.EventHandler(ShowProfileManagerDialog);
        //
        // sortMenuItem
        //
        resources.ApplyResources(sortMenuItem, ResourceStrings2.Lookup(-734837654));
        sortMenuItem.Name = ResourceStrings2.Lookup(-734837654);
        sortMenuItem.Click += new System.EventHandler(OpenManualLink);
        //
        // exitMenuItem
        //
        resources.ApplyResources(exitMenuItem, ResourceStrings2.Lookup(-734837639));
        exitMenuItem.Name = ResourceStrings2.Lookup(-734837639);
        exitMenuItem.Click += new System.EventHandler(ShowAboutDialog);
        //
        // toolSeparatorMiddle
        //
        resources.ApplyResources(toolSeparatorMiddle, ResourceStrings2.Lookup(-734828646));
        toolSeparatorMiddle.Name = ResourceStrings2.Lookup(-734828646);
        //
        // languageMenuItem
        //
        resources.ApplyResources(languageMenuItem, ResourceStrings2.Lookup(-734837745));
        languageMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolsMenuItem, clearErrorLogMenuItem, toolSeparatorBottom, viewMenuItem, sortByDateMenuItem, optionsMenuItem, toolSeparatorSearchEnd, sortBySizeMenuItem, toolSeparatorLast, sortByNameMenuItem });
        languageMenuItem.Name = ResourceStrings2.Lookup(-734837745);
        //
        // toolsMenuItem
        //
        resources.ApplyResources(toolsMenuItem, ResourceStrings2.Lookup(-734837731));
        toolsMenuItem.Name = ResourceStrings2.Lookup(-734837731);
        toolsMenuItem.Click += new System.EventHandler(SaveErrorReport);
        //
        // clearErrorLogMenuItem
        //
        resources.ApplyResources(clearErrorLogMenuItem, ResourceStrings2.Lookup(-734837705));
        clearErrorLogMenuItem.Name = ResourceStrings2.Lookup(-734837705);
        clearErrorLogMenuItem.Click += new System.EventHandler(ClearErrorLog);
        //
        // toolSeparatorBottom
        //
        resources.ApplyResources(toolSeparatorBottom, ResourceStrings2.Lookup(-734837300));
        toolSeparatorBottom.Name = ResourceStrings2.Lookup(-734837300);
        //
        // viewMenuItem
        //
        resources.ApplyResources(viewMenuItem, ResourceStrings2.Lookup(-734837273));
        viewMenuItem.Name = ResourceStrings2.Lookup(-734837273);
        viewMenuItem.Click += new System.EventHandler(RestoreProfilesClick);
        //
        // sortByDateMenuItem
        //
        resources.ApplyResources(sortByDateMenuItem, ResourceStrings2.Lookup(-734837372));
        sortByDateMenuItem.Name = ResourceStrings2.Lookup(-734837372);
        sortByDateMenuItem.Click += new System.EventHandler(BackupProfilesClick);
        //
        // optionsMenuItem
        //
        resources.ApplyResources(optionsMenuItem, ResourceStrings2.Lookup(-734837331));
        optionsMenuItem.Name = ResourceStrings2.Lookup(-734837331);
        optionsMenuItem.Click += new System.EventHandler(OnRestoreBackupClick);
        //
        // toolSeparatorSearchEnd
        //
        resources.ApplyResources(toolSeparatorSearchEnd, ResourceStrings2.Lookup(-734837427));
        toolSeparatorSearchEnd.Name = ResourceStrings2.Lookup(-734837427);
        //
        // sortBySizeMenuItem
        //
        resources.ApplyResources(sortBySizeMenuItem, ResourceStrings2.Lookup(-734837404));
        sortBySizeMenuItem.Name = ResourceStrings2.Lookup(-734837404);
        sortBySizeMenuItem.Click += new System.EventHandler(OpenDataFolder);
        //
        // toolSeparatorLast
        //
        resources.ApplyResources(toolSeparatorLast, ResourceStrings2.Lookup(-734837503));
        toolSeparatorLast.Name = ResourceStrings2.Lookup(-734837503);
        //
        // sortByNameMenuItem
        //
        resources.ApplyResources(sortByNameMenuItem, ResourceStrings2.Lookup(-734837477));
        sortByNameMenuItem.Name = ResourceStrings2.Lookup(-734837477);
        sortByNameMenuItem.Click += new System.EventHandler(OnValidateProfilesClick);
        //
        // toolSeparatorTop
        //
        resources.ApplyResources(toolSeparatorTop, ResourceStrings2.Lookup(-734828726));
        toolSeparatorTop.Name = ResourceStrings2.Lookup(-734828726);
        //
        // helpMenuItem
        //
        resources.ApplyResources(helpMenuItem, ResourceStrings2.Lookup(-734837450));
        helpMenuItem.Name = ResourceStrings2.Lookup(-734837450);
        helpMenuItem.Click += new System.EventHandler(ExitMenuClick);
        //
        // helpLinkButton
        //
        resources.ApplyResources(helpLinkButton, ResourceStrings2.Lookup(-734837051));
        helpLinkButton.Image = ImageResources.GetBitmap51();
        helpLinkButton.Name = ResourceStrings2.Lookup(-734837051);
        helpLinkButton.Click += new System.EventHandler(OnOpenHelpLinkClick);
        //
        // activateButton
        //
        resources.ApplyResources(activateButton, ResourceStrings2.Lookup(-734837034));
        activateButton.Name = ResourceStrings2.Lookup(-734837034);
        activateButton.Click += new System.EventHandler(OpenHomepageLink);
        //
        // websiteButton
        //
        resources.ApplyResources(websiteButton, ResourceStrings2.Lookup(-734837017));
        websiteButton.Image = ImageResources.GetBitmap49();
        websiteButton.Name = ResourceStrings2.Lookup(-734837017);
        websiteButton.Click += new System.EventHandler(OpenWebsiteLink);
        //
        // MainForm
        //
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(splitContainer);
        Controls.Add(statusBar);
        Controls.Add(duplicateOptions);
        DoubleBuffered = true;
        KeyPreview = true;
        Name = ResourceStrings2.Lookup(-734837001);
        FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainFormClosing);
        Load += new System.EventHandler(OnFormLoad);
        Shown += new System.EventHandler(MainForm_FormClosing);
        KeyUp += new System.Windows.Forms.KeyEventHandler(MainFormKeyDown);
        Resize += new System.EventHandler(MainFormResize);
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        mainPanel.ResumeLayout(false);
        toolbarPanel.ResumeLayout(false);
        listContextMenu.ResumeLayout(false);
        bottomPanel.ResumeLayout(false);
        bottomPanel.PerformLayout();
        matchFilter.ResumeLayout(false);
        matchFilter.PerformLayout();
        sidePanel.ResumeLayout(false);
        sidePanel.PerformLayout();
        duplicateFilter.ResumeLayout(false);
        duplicateFilter.PerformLayout();
        statusBar.ResumeLayout(false);
        statusBar.PerformLayout();
        trayMenu.ResumeLayout(false);
        duplicateOptions.ResumeLayout(false);
        duplicateOptions.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
}
