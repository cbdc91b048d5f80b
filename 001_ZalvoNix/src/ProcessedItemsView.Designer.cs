using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

public sealed partial class ProcessedItemsView : UserControl
{
    private DataGridViewTextBoxColumn detailColumn01;
    private DataGridViewTextBoxColumn detailColumn02;
    private DataGridViewTextBoxColumn detailColumn03;
    private DataGridViewTextBoxColumn detailColumn04;
    private DataGridViewTextBoxColumn detailColumn05;
    private DataGridViewTextBoxColumn detailColumn06;
    private DataGridViewTextBoxColumn detailColumn07;
    private DataGridViewTextBoxColumn detailColumn08;
    private DataGridViewTextBoxColumn detailColumn09;
    private DataGridViewTextBoxColumn detailColumn10;
    private ToolStripMenuItem openFileMenuItem;
    private ToolStripMenuItem ShowInFolderMenuItem;
    private ToolStripMenuItem removeItem;
    private ToolStripMenuItem ignoreItem;
    private ToolStripMenuItem ReprocessMenuItem;
    private TabControl resultsTabControl;
    private DataGridViewTextBoxColumn successColumn01;
    private DataGridViewTextBoxColumn successColumn02;
    private DataGridViewTextBoxColumn successColumn03;
    private DataGridViewTextBoxColumn successColumn04;
    private DataGridViewTextBoxColumn successColumn05;
    private DataGridViewTextBoxColumn successColumn06;
    private DataGridViewTextBoxColumn successColumn07;
    private DataGridViewTextBoxColumn successColumn08;
    private DataGridViewTextBoxColumn successColumn09;
    private DataGridViewTextBoxColumn successColumn10;
    private TabPage matchedTab;
    private DataGridViewTextBoxColumn detailColumn21;
    private DataGridViewTextBoxColumn detailColumn22;
    private DataGridViewTextBoxColumn detailColumn23;
    private DataGridViewTextBoxColumn detailColumn24;
    private DataGridViewTextBoxColumn detailColumn25;
    private DataGridViewTextBoxColumn detailColumn26;
    private DataGridViewTextBoxColumn detailColumn27;
    private DataGridViewTextBoxColumn detailColumn28;
    private DataGridViewTextBoxColumn detailColumn29;
    private DataGridViewTextBoxColumn detailColumn30;
    private TabPage failedTab;
    private DataGridViewTextBoxColumn detailColumn31;
    private DataGridViewTextBoxColumn detailColumn32;
    private DataGridViewTextBoxColumn detailColumn33;
    private DataGridViewTextBoxColumn detailColumn34;
    private DataGridViewTextBoxColumn detailColumn35;
    private DataGridViewTextBoxColumn detailColumn36;
    private DataGridViewTextBoxColumn detailColumn37;
    private DataGridViewTextBoxColumn detailColumn38;
    private DataGridViewTextBoxColumn detailColumn39;
    private DataGridViewTextBoxColumn detailColumn40;
    private DataGridViewTextBoxColumn lockedFilesColumn01;
    private DataGridViewTextBoxColumn lockedFilesColumn02;
    private DataGridViewTextBoxColumn lockedFilesColumn03;
    private DataGridViewTextBoxColumn detailColumn11;
    private DataGridViewTextBoxColumn detailColumn12;
    private DataGridViewTextBoxColumn detailColumn13;
    private DataGridViewTextBoxColumn detailColumn14;
    private DataGridViewTextBoxColumn detailColumn15;
    private DataGridViewTextBoxColumn detailColumn16;
    private DataGridViewTextBoxColumn detailColumn17;
    private DataGridViewTextBoxColumn detailColumn18;
    private DataGridViewTextBoxColumn detailColumn19;
    private DataGridViewTextBoxColumn detailColumn20;
    private DeferredProcessingView gridRefresher;
    private TabPage noneTab;
    private Panel nonePanel;
    private ProcessingDetailsGrid processingDetailsGrid;
    /// <summary>
    /// Grids run in virtual mode, so cell values come from CellValueNeeded handlers.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        DataGridViewCellStyle style89 = new DataGridViewCellStyle();
        DataGridViewCellStyle style90 = new DataGridViewCellStyle();
        DataGridViewCellStyle style91 = new DataGridViewCellStyle();
        DataGridViewCellStyle style92 = new DataGridViewCellStyle();
        DataGridViewCellStyle style93 = new DataGridViewCellStyle();
        DataGridViewCellStyle style94 = new DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessedItemsView));
        DataGridViewCellStyle style95 = new DataGridViewCellStyle();
        DataGridViewCellStyle style96 = new DataGridViewCellStyle();
        DataGridViewCellStyle style97 = new DataGridViewCellStyle();
        DataGridViewCellStyle style98 = new DataGridViewCellStyle();
        DataGridViewCellStyle style99 = new DataGridViewCellStyle();
        DataGridViewCellStyle style100 = new DataGridViewCellStyle();
        DataGridViewCellStyle style101 = new DataGridViewCellStyle();
        DataGridViewCellStyle style102 = new DataGridViewCellStyle();
        DataGridViewCellStyle style103 = new DataGridViewCellStyle();
        DataGridViewCellStyle style104 = new DataGridViewCellStyle();
        DataGridViewCellStyle style105 = new DataGridViewCellStyle();
        DataGridViewCellStyle style106 = new DataGridViewCellStyle();
        DataGridViewCellStyle style107 = new DataGridViewCellStyle();
        DataGridViewCellStyle style108 = new DataGridViewCellStyle();
        DataGridViewCellStyle style109 = new DataGridViewCellStyle();
        DataGridViewCellStyle style110 = new DataGridViewCellStyle();
        DataGridViewCellStyle style111 = new DataGridViewCellStyle();
        DataGridViewCellStyle style112 = new DataGridViewCellStyle();
        DataGridViewCellStyle style113 = new DataGridViewCellStyle();
        DataGridViewCellStyle style114 = new DataGridViewCellStyle();
        DataGridViewCellStyle style115 = new DataGridViewCellStyle();
        DataGridViewCellStyle style116 = new DataGridViewCellStyle();
        DataGridViewCellStyle style117 = new DataGridViewCellStyle();
        DataGridViewCellStyle style118 = new DataGridViewCellStyle();
        DataGridViewCellStyle style119 = new DataGridViewCellStyle();
        DataGridViewCellStyle style120 = new DataGridViewCellStyle();
        DataGridViewCellStyle style121 = new DataGridViewCellStyle();
        DataGridViewCellStyle style122 = new DataGridViewCellStyle();
        DataGridViewCellStyle style123 = new DataGridViewCellStyle();
        DataGridViewCellStyle style124 = new DataGridViewCellStyle();
        DataGridViewCellStyle style125 = new DataGridViewCellStyle();
        DataGridViewCellStyle style126 = new DataGridViewCellStyle();
        DataGridViewCellStyle style127 = new DataGridViewCellStyle();
        DataGridViewCellStyle style128 = new DataGridViewCellStyle();
        DataGridViewCellStyle style129 = new DataGridViewCellStyle();
        DataGridViewCellStyle style130 = new DataGridViewCellStyle();
        DataGridViewCellStyle style131 = new DataGridViewCellStyle();
        DataGridViewCellStyle style132 = new DataGridViewCellStyle();
        DataGridViewCellStyle style133 = new DataGridViewCellStyle();
        DataGridViewCellStyle style134 = new DataGridViewCellStyle();
        DataGridViewCellStyle style135 = new DataGridViewCellStyle();
        DataGridViewCellStyle style136 = new DataGridViewCellStyle();
        DataGridViewCellStyle style137 = new DataGridViewCellStyle();
        DataGridViewCellStyle style138 = new DataGridViewCellStyle();
        DataGridViewCellStyle style139 = new DataGridViewCellStyle();
        DataGridViewCellStyle style140 = new DataGridViewCellStyle();
        DataGridViewCellStyle style141 = new DataGridViewCellStyle();
        DataGridViewCellStyle style142 = new DataGridViewCellStyle();
        DataGridViewCellStyle style143 = new DataGridViewCellStyle();
        DataGridViewCellStyle style144 = new DataGridViewCellStyle();
        DataGridViewCellStyle style145 = new DataGridViewCellStyle();
        DataGridViewCellStyle style146 = new DataGridViewCellStyle();
        DataGridViewCellStyle style147 = new DataGridViewCellStyle();
        DataGridViewCellStyle style148 = new DataGridViewCellStyle();
        DataGridViewCellStyle style149 = new DataGridViewCellStyle();
        DataGridViewCellStyle style150 = new DataGridViewCellStyle();
        DataGridViewCellStyle style151 = new DataGridViewCellStyle();
        DataGridViewCellStyle style152 = new DataGridViewCellStyle();
        DataGridViewCellStyle style153 = new DataGridViewCellStyle();
        DataGridViewCellStyle style154 = new DataGridViewCellStyle();
        DataGridViewCellStyle style155 = new DataGridViewCellStyle();
        DataGridViewCellStyle style156 = new DataGridViewCellStyle();
        DataGridViewCellStyle style157 = new DataGridViewCellStyle();
        DataGridViewCellStyle style158 = new DataGridViewCellStyle();
        DataGridViewCellStyle style159 = new DataGridViewCellStyle();
        DataGridViewCellStyle style161 = new DataGridViewCellStyle();
        DataGridViewCellStyle style162 = new DataGridViewCellStyle();
        DataGridViewCellStyle style163 = new DataGridViewCellStyle();
        DataGridViewCellStyle style164 = new DataGridViewCellStyle();
        DataGridViewCellStyle style165 = new DataGridViewCellStyle();
        DataGridViewCellStyle style166 = new DataGridViewCellStyle();
        DataGridViewCellStyle style167 = new DataGridViewCellStyle();
        DataGridViewCellStyle style168 = new DataGridViewCellStyle();
        DataGridViewCellStyle style169 = new DataGridViewCellStyle();
        DataGridViewCellStyle style170 = new DataGridViewCellStyle();
        successGrid = new DataGridView();
        detailColumn01 = new DataGridViewTextBoxColumn();
        detailColumn02 = new DataGridViewTextBoxColumn();
        detailColumn03 = new DataGridViewTextBoxColumn();
        detailColumn04 = new DataGridViewTextBoxColumn();
        detailColumn05 = new DataGridViewTextBoxColumn();
        detailColumn06 = new DataGridViewTextBoxColumn();
        detailColumn07 = new DataGridViewTextBoxColumn();
        detailColumn08 = new DataGridViewTextBoxColumn();
        detailColumn09 = new DataGridViewTextBoxColumn();
        detailColumn10 = new DataGridViewTextBoxColumn();
        gridContextMenu = new ContextMenuStrip(components);
        openFileMenuItem = new ToolStripMenuItem();
        ShowInFolderMenuItem = new ToolStripMenuItem();
        menuSeparator1 = new ToolStripSeparator();
        removeItem = new ToolStripMenuItem();
        retryMenuItem = new ToolStripMenuItem();
        ignoreItem = new ToolStripMenuItem();
        menuSeparator2 = new ToolStripSeparator();
        ReprocessMenuItem = new ToolStripMenuItem();
        statusImageList = new ImageList(components);
        resultsTabControl = new TabControl();
        successTab = new TabPage();
        successPanel = new Panel();
        errorTab = new TabPage();
        errorPanel = new Panel();
        errorGrid = new DataGridView();
        successColumn01 = new DataGridViewTextBoxColumn();
        successColumn02 = new DataGridViewTextBoxColumn();
        successColumn03 = new DataGridViewTextBoxColumn();
        successColumn04 = new DataGridViewTextBoxColumn();
        successColumn05 = new DataGridViewTextBoxColumn();
        successColumn06 = new DataGridViewTextBoxColumn();
        successColumn07 = new DataGridViewTextBoxColumn();
        successColumn08 = new DataGridViewTextBoxColumn();
        successColumn09 = new DataGridViewTextBoxColumn();
        successColumn10 = new DataGridViewTextBoxColumn();
        matchedTab = new TabPage();
        noMatchPanel = new Panel();
        noMatchGrid = new DataGridView();
        detailColumn21 = new DataGridViewTextBoxColumn();
        detailColumn22 = new DataGridViewTextBoxColumn();
        detailColumn23 = new DataGridViewTextBoxColumn();
        detailColumn24 = new DataGridViewTextBoxColumn();
        detailColumn25 = new DataGridViewTextBoxColumn();
        detailColumn26 = new DataGridViewTextBoxColumn();
        detailColumn27 = new DataGridViewTextBoxColumn();
        detailColumn28 = new DataGridViewTextBoxColumn();
        detailColumn29 = new DataGridViewTextBoxColumn();
        detailColumn30 = new DataGridViewTextBoxColumn();
        failedTab = new TabPage();
        noTextPanel = new Panel();
        noTextGrid = new DataGridView();
        detailColumn31 = new DataGridViewTextBoxColumn();
        detailColumn32 = new DataGridViewTextBoxColumn();
        detailColumn33 = new DataGridViewTextBoxColumn();
        detailColumn34 = new DataGridViewTextBoxColumn();
        detailColumn35 = new DataGridViewTextBoxColumn();
        detailColumn36 = new DataGridViewTextBoxColumn();
        detailColumn37 = new DataGridViewTextBoxColumn();
        detailColumn38 = new DataGridViewTextBoxColumn();
        detailColumn39 = new DataGridViewTextBoxColumn();
        detailColumn40 = new DataGridViewTextBoxColumn();
        lockedFilesTab = new TabPage();
        lockedFilesPanel = new Panel();
        lockedFilesGrid = new DataGridView();
        lockedFilesColumn01 = new DataGridViewTextBoxColumn();
        lockedFilesColumn02 = new DataGridViewTextBoxColumn();
        lockedFilesColumn03 = new DataGridViewTextBoxColumn();
        retryTab = new TabPage();
        retryPanel = new Panel();
        retryGrid = new DataGridView();
        detailColumn11 = new DataGridViewTextBoxColumn();
        detailColumn12 = new DataGridViewTextBoxColumn();
        detailColumn13 = new DataGridViewTextBoxColumn();
        detailColumn14 = new DataGridViewTextBoxColumn();
        detailColumn15 = new DataGridViewTextBoxColumn();
        detailColumn16 = new DataGridViewTextBoxColumn();
        detailColumn17 = new DataGridViewTextBoxColumn();
        detailColumn18 = new DataGridViewTextBoxColumn();
        detailColumn19 = new DataGridViewTextBoxColumn();
        detailColumn20 = new DataGridViewTextBoxColumn();
        deferredTab = new TabPage();
        deferredPanel = new Panel();
        gridRefresher = new DeferredProcessingView();
        noneTab = new TabPage();
        nonePanel = new Panel();
        processingDetailsGrid = new ProcessingDetailsGrid();
        tabImageList = new ImageList(components);
        ((System.ComponentModel.ISupportInitialize)successGrid).BeginInit();
        gridContextMenu.SuspendLayout();
        resultsTabControl.SuspendLayout();
        successTab.SuspendLayout();
        successPanel.SuspendLayout();
        errorTab.SuspendLayout();
        errorPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)errorGrid).BeginInit();
        matchedTab.SuspendLayout();
        noMatchPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)noMatchGrid).BeginInit();
        failedTab.SuspendLayout();
        noTextPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)noTextGrid).BeginInit();
        lockedFilesTab.SuspendLayout();
        lockedFilesPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)lockedFilesGrid).BeginInit();
        retryTab.SuspendLayout();
        retryPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)retryGrid).BeginInit();
        deferredTab.SuspendLayout();
        deferredPanel.SuspendLayout();
        noneTab.SuspendLayout();
        nonePanel.SuspendLayout();
        SuspendLayout();
        // successGrid
        successGrid.AllowUserToAddRows = false;
        successGrid.AllowUserToDeleteRows = false;
        successGrid.AllowUserToResizeColumns = false;
        successGrid.AllowUserToResizeRows = false;
        style89.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        style89.SelectionBackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        successGrid.AlternatingRowsDefaultCellStyle = style89;
        successGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
        successGrid.BackgroundColor = System.Drawing.Color.FromArgb(243, 244, 245);
        successGrid.BorderStyle = BorderStyle.None;
        successGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
        successGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style90.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style90.BackColor = System.Drawing.Color.White;
        style90.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style90.ForeColor = System.Drawing.SystemColors.WindowText;
        style90.Padding = new Padding(0, 1, 0, 2);
        style90.SelectionBackColor = System.Drawing.Color.White;
        style90.SelectionForeColor = System.Drawing.SystemColors.WindowText;
        style90.WrapMode = DataGridViewTriState.True;
        successGrid.ColumnHeadersDefaultCellStyle = style90;
        successGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        successGrid.Columns.AddRange(new DataGridViewColumn[] {
        detailColumn01,
        detailColumn02,
        detailColumn03,
        detailColumn04,
        detailColumn05,
        detailColumn06,
        detailColumn07,
        detailColumn08,
        detailColumn09,
        detailColumn10});
        successGrid.ContextMenuStrip = gridContextMenu;
        style91.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style91.BackColor = System.Drawing.SystemColors.Window;
        style91.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style91.ForeColor = System.Drawing.SystemColors.ControlText;
        style91.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        style91.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style91.WrapMode = DataGridViewTriState.False;
        successGrid.DefaultCellStyle = style91;
        resources.ApplyResources(successGrid, "dataGridView1");
        successGrid.EnableHeadersVisualStyles = false;
        successGrid.MultiSelect = false;
        successGrid.Name = "dataGridView1";
        successGrid.ReadOnly = true;
        successGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style92.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style92.BackColor = System.Drawing.Color.White;
        style92.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style92.ForeColor = System.Drawing.SystemColors.WindowText;
        style92.SelectionBackColor = System.Drawing.Color.FromArgb(188, 220, 244);
        style92.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style92.WrapMode = DataGridViewTriState.True;
        successGrid.RowHeadersDefaultCellStyle = style92;
        successGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        style93.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        style93.SelectionBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        successGrid.RowsDefaultCellStyle = style93;
        successGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        successGrid.VirtualMode = true;
        successGrid.CellContextMenuStripNeeded += OnGridCellContextMenuNeeded;
        successGrid.CellPainting += OnGridCellPainting;
        successGrid.CellToolTipTextNeeded += OnCellToolTipTextNeeded;
        successGrid.CellValueNeeded += OnProcessedCellValueNeeded;
        successGrid.RowPostPaint += OnRowPostPaint;
        successGrid.Scroll += OnGridScrollAutoResize;
        // detailColumn01
        detailColumn01.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style94.Alignment = DataGridViewContentAlignment.TopRight;
        style94.ForeColor = System.Drawing.Color.Gray;
        style94.Padding = new Padding(7, 4, 0, 4);
        style94.SelectionForeColor = System.Drawing.Color.Gray;
        style94.WrapMode = DataGridViewTriState.True;
        detailColumn01.DefaultCellStyle = style94;
        resources.ApplyResources(detailColumn01, "MessageSequence");
        detailColumn01.Name = "MessageSequence";
        detailColumn01.ReadOnly = true;
        detailColumn01.Resizable = DataGridViewTriState.False;
        detailColumn01.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn02
        detailColumn02.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style95.Alignment = DataGridViewContentAlignment.TopLeft;
        style95.ForeColor = System.Drawing.Color.Black;
        style95.Padding = new Padding(0, 4, 2, 4);
        style95.SelectionForeColor = System.Drawing.Color.Black;
        style95.WrapMode = DataGridViewTriState.True;
        detailColumn02.DefaultCellStyle = style95;
        resources.ApplyResources(detailColumn02, "FileName");
        detailColumn02.Name = "FileName";
        detailColumn02.ReadOnly = true;
        detailColumn02.Resizable = DataGridViewTriState.False;
        detailColumn02.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn03
        detailColumn03.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style96.Alignment = DataGridViewContentAlignment.TopRight;
        style96.ForeColor = System.Drawing.Color.Gray;
        style96.Padding = new Padding(2, 4, 0, 4);
        style96.SelectionForeColor = System.Drawing.Color.Gray;
        style96.WrapMode = DataGridViewTriState.True;
        detailColumn03.DefaultCellStyle = style96;
        resources.ApplyResources(detailColumn03, "Num");
        detailColumn03.Name = "Num";
        detailColumn03.ReadOnly = true;
        detailColumn03.Resizable = DataGridViewTriState.False;
        detailColumn03.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn04
        detailColumn04.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style97.Alignment = DataGridViewContentAlignment.TopLeft;
        style97.ForeColor = System.Drawing.Color.Black;
        style97.Padding = new Padding(0, 4, 2, 4);
        style97.SelectionForeColor = System.Drawing.Color.Black;
        style97.WrapMode = DataGridViewTriState.True;
        detailColumn04.DefaultCellStyle = style97;
        resources.ApplyResources(detailColumn04, "Date");
        detailColumn04.Name = "Date";
        detailColumn04.ReadOnly = true;
        detailColumn04.Resizable = DataGridViewTriState.False;
        detailColumn04.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn05
        detailColumn05.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style98.Alignment = DataGridViewContentAlignment.TopRight;
        style98.ForeColor = System.Drawing.Color.Gray;
        style98.Padding = new Padding(2, 4, 0, 4);
        style98.SelectionForeColor = System.Drawing.Color.Gray;
        style98.WrapMode = DataGridViewTriState.True;
        detailColumn05.DefaultCellStyle = style98;
        resources.ApplyResources(detailColumn05, "Age");
        detailColumn05.Name = "Age";
        detailColumn05.ReadOnly = true;
        detailColumn05.Resizable = DataGridViewTriState.False;
        detailColumn05.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn06
        detailColumn06.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style99.Alignment = DataGridViewContentAlignment.TopLeft;
        style99.ForeColor = System.Drawing.Color.Black;
        style99.Padding = new Padding(0, 4, 2, 4);
        style99.SelectionForeColor = System.Drawing.Color.Black;
        style99.WrapMode = DataGridViewTriState.True;
        detailColumn06.DefaultCellStyle = style99;
        resources.ApplyResources(detailColumn06, "From");
        detailColumn06.Name = "From";
        detailColumn06.ReadOnly = true;
        detailColumn06.Resizable = DataGridViewTriState.False;
        detailColumn06.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn07
        detailColumn07.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style100.Alignment = DataGridViewContentAlignment.TopRight;
        style100.ForeColor = System.Drawing.Color.Gray;
        style100.Padding = new Padding(2, 4, 0, 4);
        style100.SelectionForeColor = System.Drawing.Color.Gray;
        style100.WrapMode = DataGridViewTriState.True;
        detailColumn07.DefaultCellStyle = style100;
        resources.ApplyResources(detailColumn07, "Size");
        detailColumn07.Name = "Size";
        detailColumn07.ReadOnly = true;
        detailColumn07.Resizable = DataGridViewTriState.False;
        detailColumn07.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn08
        detailColumn08.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style101.Alignment = DataGridViewContentAlignment.TopLeft;
        style101.ForeColor = System.Drawing.Color.Black;
        style101.Padding = new Padding(0, 4, 2, 4);
        style101.SelectionForeColor = System.Drawing.Color.Black;
        style101.WrapMode = DataGridViewTriState.True;
        detailColumn08.DefaultCellStyle = style101;
        resources.ApplyResources(detailColumn08, "Extracted");
        detailColumn08.Name = "Extracted";
        detailColumn08.ReadOnly = true;
        detailColumn08.Resizable = DataGridViewTriState.False;
        detailColumn08.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn09
        detailColumn09.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style102.Alignment = DataGridViewContentAlignment.TopRight;
        style102.ForeColor = System.Drawing.Color.Gray;
        style102.Padding = new Padding(2, 4, 0, 4);
        style102.SelectionForeColor = System.Drawing.Color.Gray;
        style102.WrapMode = DataGridViewTriState.True;
        detailColumn09.DefaultCellStyle = style102;
        resources.ApplyResources(detailColumn09, "Last Movement");
        detailColumn09.Name = "Last Movement";
        detailColumn09.ReadOnly = true;
        detailColumn09.Resizable = DataGridViewTriState.False;
        detailColumn09.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn10
        detailColumn10.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style103.Alignment = DataGridViewContentAlignment.TopLeft;
        style103.Padding = new Padding(0, 4, 2, 4);
        style103.WrapMode = DataGridViewTriState.True;
        detailColumn10.DefaultCellStyle = style103;
        resources.ApplyResources(detailColumn10, "Email Subject");
        detailColumn10.Name = "Email Subject";
        detailColumn10.ReadOnly = true;
        detailColumn10.Resizable = DataGridViewTriState.False;
        detailColumn10.SortMode = DataGridViewColumnSortMode.NotSortable;
        // gridContextMenu
        gridContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
        gridContextMenu.Items.AddRange(new ToolStripItem[] {
        openFileMenuItem,
        ShowInFolderMenuItem,
        menuSeparator1,
        removeItem,
        retryMenuItem,
        ignoreItem,
        menuSeparator2,
        ReprocessMenuItem});
        gridContextMenu.Name = "contextMenuStrip1";
        resources.ApplyResources(gridContextMenu, "dataGridViewContext");
        // openFileMenuItem
        openFileMenuItem.Name = "writeMessageFieldValuesToSpreadsheetToolStripMenuItem";
        resources.ApplyResources(openFileMenuItem, "writeMessageFieldValuesToSpreadsheetToolStripMenuItem");
        openFileMenuItem.Click += OnOpenFileClick;
        // ShowInFolderMenuItem
        ShowInFolderMenuItem.Name = "copyFieldValueToClipboardToolStripMenuItem";
        resources.ApplyResources(ShowInFolderMenuItem, "copyFieldValueToClipboardToolStripMenuItem");
        ShowInFolderMenuItem.Click += OnShowInFolderClick;
        // menuSeparator1
        menuSeparator1.Name = "toolStripMenuItem1";
        resources.ApplyResources(menuSeparator1, "toolStripMenuItem1");
        // removeItem
        removeItem.Name = "changeSelectTheseColumnsOnTheAccountReconciliationTabToolStripMenuItem";
        resources.ApplyResources(removeItem, "changeSelectTheseColumnsOnTheAccountReconciliationTabToolStripMenuItem");
        removeItem.Click += OnReprocessClick;
        // retryMenuItem
        retryMenuItem.Name = "changeSelectTheseColumnsOnTheMessagesTabToolStripMenuItem";
        resources.ApplyResources(retryMenuItem, "changeSelectTheseColumnsOnTheMessagesTabToolStripMenuItem");
        retryMenuItem.Click += OnRetryClick;
        // ignoreItem
        ignoreItem.Name = "changeSelectTheseColumnsOnTheOtherMessagesTabToolStripMenuItem";
        resources.ApplyResources(ignoreItem, "changeSelectTheseColumnsOnTheOtherMessagesTabToolStripMenuItem");
        ignoreItem.Click += OnAddExampleClick;
        // menuSeparator2
        menuSeparator2.Name = "toolStripMenuItem2";
        resources.ApplyResources(menuSeparator2, "toolStripMenuItem2");
        // ReprocessMenuItem
        ReprocessMenuItem.Name = "changeSelectTheseColumnsOnTheDownloadTabToolStripMenuItem";
        resources.ApplyResources(ReprocessMenuItem, "changeSelectTheseColumnsOnTheDownloadTabToolStripMenuItem");
        ReprocessMenuItem.Click += OnCopySummaryClick;
        // statusImageList
        statusImageList.ColorDepth = ColorDepth.Depth24Bit;
        statusImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("statusImageList.ImageStream")));
        statusImageList.TransparentColor = System.Drawing.Color.Transparent;
        statusImageList.Images.SetKeyName(0, "Start.png");
        statusImageList.Images.SetKeyName(1, "Smiley-01.png");
        statusImageList.Images.SetKeyName(2, "Star-01.png");
        statusImageList.Images.SetKeyName(3, "fortune-telling_24.png");
        statusImageList.Images.SetKeyName(4, "Calculator 16x16.png");
        // resultsTabControl
        resultsTabControl.Controls.Add(successTab);
        resultsTabControl.Controls.Add(errorTab);
        resultsTabControl.Controls.Add(matchedTab);
        resultsTabControl.Controls.Add(failedTab);
        resultsTabControl.Controls.Add(lockedFilesTab);
        resultsTabControl.Controls.Add(retryTab);
        resultsTabControl.Controls.Add(deferredTab);
        resultsTabControl.Controls.Add(noneTab);
        resources.ApplyResources(resultsTabControl, "tabMain");
        resultsTabControl.ImageList = tabImageList;
        resultsTabControl.Name = "tabMain";
        resultsTabControl.SelectedIndex = 0;
        resultsTabControl.SelectedIndexChanged += OnTabSelectedIndexChanged;
        // successTab
        successTab.Controls.Add(successPanel);
        resources.ApplyResources(successTab, "tabPageDownload");
        successTab.Name = "tabPageDownload";
        successTab.UseVisualStyleBackColor = true;
        // successPanel
        successPanel.BackColor = System.Drawing.Color.Silver;
        successPanel.Controls.Add(successGrid);
        resources.ApplyResources(successPanel, "panel1");
        successPanel.Name = "panel1";
        // errorTab
        errorTab.Controls.Add(errorPanel);
        resources.ApplyResources(errorTab, "tabPageMail");
        errorTab.Name = "tabPageMail";
        errorTab.UseVisualStyleBackColor = true;
        // errorPanel
        errorPanel.BackColor = System.Drawing.Color.Silver;
        errorPanel.Controls.Add(errorGrid);
        resources.ApplyResources(errorPanel, "panel2");
        errorPanel.Name = "panel2";
        // errorGrid
        errorGrid.AllowUserToAddRows = false;
        errorGrid.AllowUserToDeleteRows = false;
        errorGrid.AllowUserToResizeColumns = false;
        errorGrid.AllowUserToResizeRows = false;
        style104.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        style104.SelectionBackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        errorGrid.AlternatingRowsDefaultCellStyle = style104;
        errorGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
        errorGrid.BackgroundColor = System.Drawing.Color.FromArgb(243, 244, 245);
        errorGrid.BorderStyle = BorderStyle.None;
        errorGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
        errorGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style105.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style105.BackColor = System.Drawing.Color.White;
        style105.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style105.ForeColor = System.Drawing.SystemColors.WindowText;
        style105.Padding = new Padding(0, 1, 0, 2);
        style105.SelectionBackColor = System.Drawing.Color.White;
        style105.SelectionForeColor = System.Drawing.SystemColors.WindowText;
        style105.WrapMode = DataGridViewTriState.True;
        errorGrid.ColumnHeadersDefaultCellStyle = style105;
        errorGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        errorGrid.Columns.AddRange(new DataGridViewColumn[] {
        successColumn01,
        successColumn02,
        successColumn03,
        successColumn04,
        successColumn05,
        successColumn06,
        successColumn07,
        successColumn08,
        successColumn09,
        successColumn10});
        errorGrid.ContextMenuStrip = gridContextMenu;
        style106.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style106.BackColor = System.Drawing.SystemColors.Window;
        style106.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style106.ForeColor = System.Drawing.SystemColors.ControlText;
        style106.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        style106.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style106.WrapMode = DataGridViewTriState.False;
        errorGrid.DefaultCellStyle = style106;
        resources.ApplyResources(errorGrid, "FetchedMessages");
        errorGrid.EnableHeadersVisualStyles = false;
        errorGrid.MultiSelect = false;
        errorGrid.Name = "FetchedMessages";
        errorGrid.ReadOnly = true;
        errorGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style107.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style107.BackColor = System.Drawing.Color.White;
        style107.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style107.ForeColor = System.Drawing.SystemColors.WindowText;
        style107.SelectionBackColor = System.Drawing.Color.FromArgb(188, 220, 244);
        style107.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style107.WrapMode = DataGridViewTriState.True;
        errorGrid.RowHeadersDefaultCellStyle = style107;
        errorGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        style108.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        style108.SelectionBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        errorGrid.RowsDefaultCellStyle = style108;
        errorGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        errorGrid.VirtualMode = true;
        errorGrid.CellContextMenuStripNeeded += OnGridCellContextMenuNeeded;
        errorGrid.CellPainting += OnGridCellPainting;
        errorGrid.CellToolTipTextNeeded += OnCellToolTipTextNeeded;
        errorGrid.CellValueNeeded += OnProcessedCellValueNeeded;
        errorGrid.RowPostPaint += OnRowPostPaint;
        errorGrid.Scroll += OnGridScrollAutoResize;
        // successColumn01
        successColumn01.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style109.Alignment = DataGridViewContentAlignment.TopRight;
        style109.ForeColor = System.Drawing.Color.Gray;
        style109.Padding = new Padding(7, 4, 0, 4);
        style109.SelectionForeColor = System.Drawing.Color.Gray;
        style109.WrapMode = DataGridViewTriState.True;
        successColumn01.DefaultCellStyle = style109;
        resources.ApplyResources(successColumn01, "MessageNum");
        successColumn01.Name = "MessageNum";
        successColumn01.ReadOnly = true;
        successColumn01.Resizable = DataGridViewTriState.False;
        successColumn01.SortMode = DataGridViewColumnSortMode.NotSortable;
        // successColumn02
        successColumn02.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style110.Alignment = DataGridViewContentAlignment.TopLeft;
        style110.ForeColor = System.Drawing.Color.Black;
        style110.Padding = new Padding(0, 4, 2, 4);
        style110.SelectionForeColor = System.Drawing.Color.Black;
        style110.WrapMode = DataGridViewTriState.True;
        successColumn02.DefaultCellStyle = style110;
        resources.ApplyResources(successColumn02, "MessageFileName");
        successColumn02.Name = "MessageFileName";
        successColumn02.ReadOnly = true;
        successColumn02.Resizable = DataGridViewTriState.False;
        successColumn02.SortMode = DataGridViewColumnSortMode.NotSortable;
        // successColumn03
        successColumn03.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style111.Alignment = DataGridViewContentAlignment.TopRight;
        style111.ForeColor = System.Drawing.Color.Gray;
        style111.Padding = new Padding(2, 4, 0, 4);
        style111.SelectionForeColor = System.Drawing.Color.Gray;
        style111.WrapMode = DataGridViewTriState.True;
        successColumn03.DefaultCellStyle = style111;
        resources.ApplyResources(successColumn03, "MailCheckerNum");
        successColumn03.Name = "MailCheckerNum";
        successColumn03.ReadOnly = true;
        successColumn03.Resizable = DataGridViewTriState.False;
        successColumn03.SortMode = DataGridViewColumnSortMode.NotSortable;
        // successColumn04
        successColumn04.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style112.Alignment = DataGridViewContentAlignment.TopLeft;
        style112.ForeColor = System.Drawing.Color.Black;
        style112.Padding = new Padding(0, 4, 2, 4);
        style112.SelectionForeColor = System.Drawing.Color.Black;
        style112.WrapMode = DataGridViewTriState.True;
        successColumn04.DefaultCellStyle = style112;
        resources.ApplyResources(successColumn04, "MailCheckerFileName");
        successColumn04.Name = "MailCheckerFileName";
        successColumn04.ReadOnly = true;
        successColumn04.Resizable = DataGridViewTriState.False;
        successColumn04.SortMode = DataGridViewColumnSortMode.NotSortable;
        // successColumn05
        successColumn05.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style113.Alignment = DataGridViewContentAlignment.TopRight;
        style113.ForeColor = System.Drawing.Color.Gray;
        style113.Padding = new Padding(2, 4, 0, 4);
        style113.SelectionForeColor = System.Drawing.Color.Gray;
        style113.WrapMode = DataGridViewTriState.True;
        successColumn05.DefaultCellStyle = style113;
        resources.ApplyResources(successColumn05, "MailCheckerDate");
        successColumn05.Name = "MailCheckerDate";
        successColumn05.ReadOnly = true;
        successColumn05.Resizable = DataGridViewTriState.False;
        successColumn05.SortMode = DataGridViewColumnSortMode.NotSortable;
        // successColumn06
        successColumn06.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style114.Alignment = DataGridViewContentAlignment.TopLeft;
        style114.ForeColor = System.Drawing.Color.Black;
        style114.Padding = new Padding(0, 4, 2, 4);
        style114.SelectionForeColor = System.Drawing.Color.Black;
        style114.WrapMode = DataGridViewTriState.True;
        successColumn06.DefaultCellStyle = style114;
        resources.ApplyResources(successColumn06, "MessageFrom");
        successColumn06.Name = "MessageFrom";
        successColumn06.ReadOnly = true;
        successColumn06.Resizable = DataGridViewTriState.False;
        successColumn06.SortMode = DataGridViewColumnSortMode.NotSortable;
        // successColumn07
        successColumn07.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style115.Alignment = DataGridViewContentAlignment.TopRight;
        style115.ForeColor = System.Drawing.Color.Gray;
        style115.Padding = new Padding(2, 4, 0, 4);
        style115.SelectionForeColor = System.Drawing.Color.Gray;
        style115.WrapMode = DataGridViewTriState.True;
        successColumn07.DefaultCellStyle = style115;
        resources.ApplyResources(successColumn07, "MessageAge");
        successColumn07.Name = "MessageAge";
        successColumn07.ReadOnly = true;
        successColumn07.Resizable = DataGridViewTriState.False;
        successColumn07.SortMode = DataGridViewColumnSortMode.NotSortable;
        // successColumn08
        successColumn08.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style116.Alignment = DataGridViewContentAlignment.TopLeft;
        style116.ForeColor = System.Drawing.Color.Black;
        style116.Padding = new Padding(0, 4, 2, 4);
        style116.SelectionForeColor = System.Drawing.Color.Black;
        style116.WrapMode = DataGridViewTriState.True;
        successColumn08.DefaultCellStyle = style116;
        resources.ApplyResources(successColumn08, "MessageSubject");
        successColumn08.Name = "MessageSubject";
        successColumn08.ReadOnly = true;
        successColumn08.Resizable = DataGridViewTriState.False;
        successColumn08.SortMode = DataGridViewColumnSortMode.NotSortable;
        // successColumn09
        successColumn09.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style117.Alignment = DataGridViewContentAlignment.TopRight;
        style117.ForeColor = System.Drawing.Color.Gray;
        style117.Padding = new Padding(2, 4, 0, 4);
        style117.SelectionForeColor = System.Drawing.Color.Gray;
        style117.WrapMode = DataGridViewTriState.True;
        successColumn09.DefaultCellStyle = style117;
        resources.ApplyResources(successColumn09, "MessageSize");
        successColumn09.Name = "MessageSize";
        successColumn09.ReadOnly = true;
        successColumn09.Resizable = DataGridViewTriState.False;
        successColumn09.SortMode = DataGridViewColumnSortMode.NotSortable;
        // successColumn10
        successColumn10.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style118.Alignment = DataGridViewContentAlignment.TopLeft;
        style118.Padding = new Padding(0, 4, 2, 4);
        style118.WrapMode = DataGridViewTriState.True;
        successColumn10.DefaultCellStyle = style118;
        resources.ApplyResources(successColumn10, "MessageHasAttachments");
        successColumn10.Name = "MessageHasAttachments";
        successColumn10.ReadOnly = true;
        successColumn10.Resizable = DataGridViewTriState.False;
        successColumn10.SortMode = DataGridViewColumnSortMode.NotSortable;
        // matchedTab
        matchedTab.Controls.Add(noMatchPanel);
        resources.ApplyResources(matchedTab, "tabPageAccountReconciliation");
        matchedTab.Name = "tabPageAccountReconciliation";
        matchedTab.UseVisualStyleBackColor = true;
        // noMatchPanel
        noMatchPanel.BackColor = System.Drawing.Color.Silver;
        noMatchPanel.Controls.Add(noMatchGrid);
        resources.ApplyResources(noMatchPanel, "panel3");
        noMatchPanel.Name = "panel3";
        // noMatchGrid
        noMatchGrid.AllowUserToAddRows = false;
        noMatchGrid.AllowUserToDeleteRows = false;
        noMatchGrid.AllowUserToResizeColumns = false;
        noMatchGrid.AllowUserToResizeRows = false;
        style119.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        style119.SelectionBackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        noMatchGrid.AlternatingRowsDefaultCellStyle = style119;
        noMatchGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
        noMatchGrid.BackgroundColor = System.Drawing.Color.FromArgb(243, 244, 245);
        noMatchGrid.BorderStyle = BorderStyle.None;
        noMatchGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
        noMatchGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style120.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style120.BackColor = System.Drawing.Color.White;
        style120.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style120.ForeColor = System.Drawing.SystemColors.WindowText;
        style120.Padding = new Padding(0, 1, 0, 2);
        style120.SelectionBackColor = System.Drawing.Color.White;
        style120.SelectionForeColor = System.Drawing.SystemColors.WindowText;
        style120.WrapMode = DataGridViewTriState.True;
        noMatchGrid.ColumnHeadersDefaultCellStyle = style120;
        noMatchGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        noMatchGrid.Columns.AddRange(new DataGridViewColumn[] {
        detailColumn21,
        detailColumn22,
        detailColumn23,
        detailColumn24,
        detailColumn25,
        detailColumn26,
        detailColumn27,
        detailColumn28,
        detailColumn29,
        detailColumn30});
        noMatchGrid.ContextMenuStrip = gridContextMenu;
        style121.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style121.BackColor = System.Drawing.SystemColors.Window;
        style121.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style121.ForeColor = System.Drawing.SystemColors.ControlText;
        style121.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        style121.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style121.WrapMode = DataGridViewTriState.False;
        noMatchGrid.DefaultCellStyle = style121;
        resources.ApplyResources(noMatchGrid, "AccountReconciliation");
        noMatchGrid.EnableHeadersVisualStyles = false;
        noMatchGrid.MultiSelect = false;
        noMatchGrid.Name = "AccountReconciliation";
        noMatchGrid.ReadOnly = true;
        noMatchGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style122.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style122.BackColor = System.Drawing.Color.White;
        style122.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style122.ForeColor = System.Drawing.SystemColors.WindowText;
        style122.SelectionBackColor = System.Drawing.Color.FromArgb(188, 220, 244);
        style122.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style122.WrapMode = DataGridViewTriState.True;
        noMatchGrid.RowHeadersDefaultCellStyle = style122;
        noMatchGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        style123.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        style123.SelectionBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        noMatchGrid.RowsDefaultCellStyle = style123;
        noMatchGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        noMatchGrid.VirtualMode = true;
        noMatchGrid.CellContextMenuStripNeeded += OnGridCellContextMenuNeeded;
        noMatchGrid.CellPainting += OnGridCellPainting;
        noMatchGrid.CellToolTipTextNeeded += OnCellToolTipTextNeeded;
        noMatchGrid.CellValueNeeded += OnProcessedCellValueNeeded;
        noMatchGrid.RowPostPaint += OnRowPostPaint;
        noMatchGrid.Scroll += OnGridScrollAutoResize;
        // detailColumn21
        detailColumn21.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style124.Alignment = DataGridViewContentAlignment.TopRight;
        style124.ForeColor = System.Drawing.Color.Gray;
        style124.Padding = new Padding(7, 4, 0, 4);
        style124.SelectionForeColor = System.Drawing.Color.Gray;
        style124.WrapMode = DataGridViewTriState.True;
        detailColumn21.DefaultCellStyle = style124;
        resources.ApplyResources(detailColumn21, "Num");
        detailColumn21.Name = "Num";
        detailColumn21.ReadOnly = true;
        detailColumn21.Resizable = DataGridViewTriState.False;
        detailColumn21.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn22
        detailColumn22.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style125.Alignment = DataGridViewContentAlignment.TopLeft;
        style125.ForeColor = System.Drawing.Color.Black;
        style125.Padding = new Padding(0, 4, 2, 4);
        style125.SelectionForeColor = System.Drawing.Color.Black;
        style125.WrapMode = DataGridViewTriState.True;
        detailColumn22.DefaultCellStyle = style125;
        resources.ApplyResources(detailColumn22, "Group");
        detailColumn22.Name = "Group";
        detailColumn22.ReadOnly = true;
        detailColumn22.Resizable = DataGridViewTriState.False;
        detailColumn22.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn23
        detailColumn23.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style126.Alignment = DataGridViewContentAlignment.TopRight;
        style126.ForeColor = System.Drawing.Color.Gray;
        style126.Padding = new Padding(2, 4, 0, 4);
        style126.SelectionForeColor = System.Drawing.Color.Gray;
        style126.WrapMode = DataGridViewTriState.True;
        detailColumn23.DefaultCellStyle = style126;
        resources.ApplyResources(detailColumn23, "GroupLocated");
        detailColumn23.Name = "GroupLocated";
        detailColumn23.ReadOnly = true;
        detailColumn23.Resizable = DataGridViewTriState.False;
        detailColumn23.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn24
        detailColumn24.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style127.Alignment = DataGridViewContentAlignment.TopLeft;
        style127.ForeColor = System.Drawing.Color.Black;
        style127.Padding = new Padding(0, 4, 2, 4);
        style127.SelectionForeColor = System.Drawing.Color.Black;
        style127.WrapMode = DataGridViewTriState.True;
        detailColumn24.DefaultCellStyle = style127;
        resources.ApplyResources(detailColumn24, "Extracted");
        detailColumn24.Name = "Extracted";
        detailColumn24.ReadOnly = true;
        detailColumn24.Resizable = DataGridViewTriState.False;
        detailColumn24.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn25
        detailColumn25.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style128.Alignment = DataGridViewContentAlignment.TopRight;
        style128.ForeColor = System.Drawing.Color.Gray;
        style128.Padding = new Padding(2, 4, 0, 4);
        style128.SelectionForeColor = System.Drawing.Color.Gray;
        style128.WrapMode = DataGridViewTriState.True;
        detailColumn25.DefaultCellStyle = style128;
        resources.ApplyResources(detailColumn25, "Last Movement");
        detailColumn25.Name = "Last Movement";
        detailColumn25.ReadOnly = true;
        detailColumn25.Resizable = DataGridViewTriState.False;
        detailColumn25.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn26
        detailColumn26.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style129.Alignment = DataGridViewContentAlignment.TopLeft;
        style129.ForeColor = System.Drawing.Color.Black;
        style129.Padding = new Padding(0, 4, 2, 4);
        style129.SelectionForeColor = System.Drawing.Color.Black;
        style129.WrapMode = DataGridViewTriState.True;
        detailColumn26.DefaultCellStyle = style129;
        resources.ApplyResources(detailColumn26, "Subject");
        detailColumn26.Name = "Subject";
        detailColumn26.ReadOnly = true;
        detailColumn26.Resizable = DataGridViewTriState.False;
        detailColumn26.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn27
        detailColumn27.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style130.Alignment = DataGridViewContentAlignment.TopRight;
        style130.ForeColor = System.Drawing.Color.Gray;
        style130.Padding = new Padding(2, 4, 0, 4);
        style130.SelectionForeColor = System.Drawing.Color.Gray;
        style130.WrapMode = DataGridViewTriState.True;
        detailColumn27.DefaultCellStyle = style130;
        resources.ApplyResources(detailColumn27, "Size");
        detailColumn27.Name = "Size";
        detailColumn27.ReadOnly = true;
        detailColumn27.Resizable = DataGridViewTriState.False;
        detailColumn27.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn28
        detailColumn28.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style131.Alignment = DataGridViewContentAlignment.TopLeft;
        style131.ForeColor = System.Drawing.Color.Black;
        style131.Padding = new Padding(0, 4, 2, 4);
        style131.SelectionForeColor = System.Drawing.Color.Black;
        style131.WrapMode = DataGridViewTriState.True;
        detailColumn28.DefaultCellStyle = style131;
        resources.ApplyResources(detailColumn28, "Company");
        detailColumn28.Name = "Company";
        detailColumn28.ReadOnly = true;
        detailColumn28.Resizable = DataGridViewTriState.False;
        detailColumn28.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn29
        detailColumn29.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style132.Alignment = DataGridViewContentAlignment.TopRight;
        style132.ForeColor = System.Drawing.Color.Gray;
        style132.Padding = new Padding(2, 4, 0, 4);
        style132.SelectionForeColor = System.Drawing.Color.Gray;
        style132.WrapMode = DataGridViewTriState.True;
        detailColumn29.DefaultCellStyle = style132;
        resources.ApplyResources(detailColumn29, "Date");
        detailColumn29.Name = "Date";
        detailColumn29.ReadOnly = true;
        detailColumn29.Resizable = DataGridViewTriState.False;
        detailColumn29.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn30
        detailColumn30.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style133.Alignment = DataGridViewContentAlignment.TopLeft;
        style133.Padding = new Padding(0, 4, 2, 4);
        style133.WrapMode = DataGridViewTriState.True;
        detailColumn30.DefaultCellStyle = style133;
        resources.ApplyResources(detailColumn30, "Has Attachments");
        detailColumn30.Name = "Has Attachments";
        detailColumn30.ReadOnly = true;
        detailColumn30.Resizable = DataGridViewTriState.False;
        detailColumn30.SortMode = DataGridViewColumnSortMode.NotSortable;
        // failedTab
        failedTab.Controls.Add(noTextPanel);
        resources.ApplyResources(failedTab, "tabPageOtherMessages");
        failedTab.Name = "tabPageOtherMessages";
        failedTab.UseVisualStyleBackColor = true;
        // noTextPanel
        noTextPanel.BackColor = System.Drawing.Color.Silver;
        noTextPanel.Controls.Add(noTextGrid);
        resources.ApplyResources(noTextPanel, "panel6");
        noTextPanel.Name = "panel6";
        // noTextGrid
        noTextGrid.AllowUserToAddRows = false;
        noTextGrid.AllowUserToDeleteRows = false;
        noTextGrid.AllowUserToResizeColumns = false;
        noTextGrid.AllowUserToResizeRows = false;
        style134.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        style134.SelectionBackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        noTextGrid.AlternatingRowsDefaultCellStyle = style134;
        noTextGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
        noTextGrid.BackgroundColor = System.Drawing.Color.FromArgb(243, 244, 245);
        noTextGrid.BorderStyle = BorderStyle.None;
        noTextGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
        noTextGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style135.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style135.BackColor = System.Drawing.Color.White;
        style135.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style135.ForeColor = System.Drawing.SystemColors.WindowText;
        style135.Padding = new Padding(0, 1, 0, 2);
        style135.SelectionBackColor = System.Drawing.Color.White;
        style135.SelectionForeColor = System.Drawing.SystemColors.WindowText;
        style135.WrapMode = DataGridViewTriState.True;
        noTextGrid.ColumnHeadersDefaultCellStyle = style135;
        noTextGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        noTextGrid.Columns.AddRange(new DataGridViewColumn[] {
        detailColumn31,
        detailColumn32,
        detailColumn33,
        detailColumn34,
        detailColumn35,
        detailColumn36,
        detailColumn37,
        detailColumn38,
        detailColumn39,
        detailColumn40});
        noTextGrid.ContextMenuStrip = gridContextMenu;
        style136.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style136.BackColor = System.Drawing.SystemColors.Window;
        style136.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style136.ForeColor = System.Drawing.SystemColors.ControlText;
        style136.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        style136.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style136.WrapMode = DataGridViewTriState.False;
        noTextGrid.DefaultCellStyle = style136;
        resources.ApplyResources(noTextGrid, "OtherMessages");
        noTextGrid.EnableHeadersVisualStyles = false;
        noTextGrid.MultiSelect = false;
        noTextGrid.Name = "OtherMessages";
        noTextGrid.ReadOnly = true;
        noTextGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style137.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style137.BackColor = System.Drawing.Color.White;
        style137.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style137.ForeColor = System.Drawing.SystemColors.WindowText;
        style137.SelectionBackColor = System.Drawing.Color.FromArgb(188, 220, 244);
        style137.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style137.WrapMode = DataGridViewTriState.True;
        noTextGrid.RowHeadersDefaultCellStyle = style137;
        noTextGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        style138.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        style138.SelectionBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        noTextGrid.RowsDefaultCellStyle = style138;
        noTextGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        noTextGrid.VirtualMode = true;
        noTextGrid.CellContextMenuStripNeeded += OnGridCellContextMenuNeeded;
        noTextGrid.CellPainting += OnGridCellPainting;
        noTextGrid.CellToolTipTextNeeded += OnCellToolTipTextNeeded;
        noTextGrid.CellValueNeeded += OnProcessedCellValueNeeded;
        noTextGrid.RowPostPaint += OnRowPostPaint;
        noTextGrid.Scroll += OnGridScrollAutoResize;
        // detailColumn31
        detailColumn31.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style139.Alignment = DataGridViewContentAlignment.TopRight;
        style139.ForeColor = System.Drawing.Color.Gray;
        style139.Padding = new Padding(7, 4, 0, 4);
        style139.SelectionForeColor = System.Drawing.Color.Gray;
        style139.WrapMode = DataGridViewTriState.True;
        detailColumn31.DefaultCellStyle = style139;
        resources.ApplyResources(detailColumn31, "OtherMessagesNum");
        detailColumn31.Name = "OtherMessagesNum";
        detailColumn31.ReadOnly = true;
        detailColumn31.Resizable = DataGridViewTriState.False;
        detailColumn31.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn32
        detailColumn32.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style140.Alignment = DataGridViewContentAlignment.TopLeft;
        style140.ForeColor = System.Drawing.Color.Black;
        style140.Padding = new Padding(0, 4, 2, 4);
        style140.SelectionForeColor = System.Drawing.Color.Black;
        style140.WrapMode = DataGridViewTriState.True;
        detailColumn32.DefaultCellStyle = style140;
        resources.ApplyResources(detailColumn32, "OtherMessagesFileName");
        detailColumn32.Name = "OtherMessagesFileName";
        detailColumn32.ReadOnly = true;
        detailColumn32.Resizable = DataGridViewTriState.False;
        detailColumn32.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn33
        detailColumn33.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style141.Alignment = DataGridViewContentAlignment.TopRight;
        style141.ForeColor = System.Drawing.Color.Gray;
        style141.Padding = new Padding(2, 4, 0, 4);
        style141.SelectionForeColor = System.Drawing.Color.Gray;
        style141.WrapMode = DataGridViewTriState.True;
        detailColumn33.DefaultCellStyle = style141;
        resources.ApplyResources(detailColumn33, "OtherMessagesAge");
        detailColumn33.Name = "OtherMessagesAge";
        detailColumn33.ReadOnly = true;
        detailColumn33.Resizable = DataGridViewTriState.False;
        detailColumn33.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn34
        detailColumn34.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style142.Alignment = DataGridViewContentAlignment.TopLeft;
        style142.ForeColor = System.Drawing.Color.Black;
        style142.Padding = new Padding(0, 4, 2, 4);
        style142.SelectionForeColor = System.Drawing.Color.Black;
        style142.WrapMode = DataGridViewTriState.True;
        detailColumn34.DefaultCellStyle = style142;
        resources.ApplyResources(detailColumn34, "OtherMessagesFrom");
        detailColumn34.Name = "OtherMessagesFrom";
        detailColumn34.ReadOnly = true;
        detailColumn34.Resizable = DataGridViewTriState.False;
        detailColumn34.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn35
        detailColumn35.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style143.Alignment = DataGridViewContentAlignment.TopRight;
        style143.ForeColor = System.Drawing.Color.Gray;
        style143.Padding = new Padding(2, 4, 0, 4);
        style143.SelectionForeColor = System.Drawing.Color.Gray;
        style143.WrapMode = DataGridViewTriState.True;
        detailColumn35.DefaultCellStyle = style143;
        resources.ApplyResources(detailColumn35, "OtherMessagesDate");
        detailColumn35.Name = "OtherMessagesDate";
        detailColumn35.ReadOnly = true;
        detailColumn35.Resizable = DataGridViewTriState.False;
        detailColumn35.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn36
        detailColumn36.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style144.Alignment = DataGridViewContentAlignment.TopLeft;
        style144.ForeColor = System.Drawing.Color.Black;
        style144.Padding = new Padding(0, 4, 2, 4);
        style144.SelectionForeColor = System.Drawing.Color.Black;
        style144.WrapMode = DataGridViewTriState.True;
        detailColumn36.DefaultCellStyle = style144;
        resources.ApplyResources(detailColumn36, "OtherMessagesSubject");
        detailColumn36.Name = "OtherMessagesSubject";
        detailColumn36.ReadOnly = true;
        detailColumn36.Resizable = DataGridViewTriState.False;
        detailColumn36.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn37
        detailColumn37.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style145.Alignment = DataGridViewContentAlignment.TopRight;
        style145.ForeColor = System.Drawing.Color.Gray;
        style145.Padding = new Padding(2, 4, 0, 4);
        style145.SelectionForeColor = System.Drawing.Color.Gray;
        style145.WrapMode = DataGridViewTriState.True;
        detailColumn37.DefaultCellStyle = style145;
        resources.ApplyResources(detailColumn37, "OtherMessagesSize");
        detailColumn37.Name = "OtherMessagesSize";
        detailColumn37.ReadOnly = true;
        detailColumn37.Resizable = DataGridViewTriState.False;
        detailColumn37.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn38
        detailColumn38.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style146.Alignment = DataGridViewContentAlignment.TopLeft;
        style146.ForeColor = System.Drawing.Color.Black;
        style146.Padding = new Padding(0, 4, 2, 4);
        style146.SelectionForeColor = System.Drawing.Color.Black;
        style146.WrapMode = DataGridViewTriState.True;
        detailColumn38.DefaultCellStyle = style146;
        resources.ApplyResources(detailColumn38, "OtherMessagesMailbox");
        detailColumn38.Name = "OtherMessagesMailbox";
        detailColumn38.ReadOnly = true;
        detailColumn38.Resizable = DataGridViewTriState.False;
        detailColumn38.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn39
        detailColumn39.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style147.Alignment = DataGridViewContentAlignment.TopRight;
        style147.ForeColor = System.Drawing.Color.Gray;
        style147.Padding = new Padding(2, 4, 0, 4);
        style147.SelectionForeColor = System.Drawing.Color.Gray;
        style147.WrapMode = DataGridViewTriState.True;
        detailColumn39.DefaultCellStyle = style147;
        resources.ApplyResources(detailColumn39, "OtherMessagesMessageType");
        detailColumn39.Name = "OtherMessagesMessageType";
        detailColumn39.ReadOnly = true;
        detailColumn39.Resizable = DataGridViewTriState.False;
        detailColumn39.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn40
        detailColumn40.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style148.Alignment = DataGridViewContentAlignment.TopLeft;
        style148.Padding = new Padding(0, 4, 2, 4);
        style148.WrapMode = DataGridViewTriState.True;
        detailColumn40.DefaultCellStyle = style148;
        resources.ApplyResources(detailColumn40, "OtherMessagesHasAttachments");
        detailColumn40.Name = "OtherMessagesHasAttachments";
        detailColumn40.ReadOnly = true;
        detailColumn40.Resizable = DataGridViewTriState.False;
        detailColumn40.SortMode = DataGridViewColumnSortMode.NotSortable;
        // lockedFilesTab
        lockedFilesTab.Controls.Add(lockedFilesPanel);
        resources.ApplyResources(lockedFilesTab, "tabPageDeleted");
        lockedFilesTab.Name = "tabPageDeleted";
        lockedFilesTab.UseVisualStyleBackColor = true;
        // lockedFilesPanel
        lockedFilesPanel.BackColor = System.Drawing.Color.Silver;
        lockedFilesPanel.Controls.Add(lockedFilesGrid);
        resources.ApplyResources(lockedFilesPanel, "panel4");
        lockedFilesPanel.Name = "panel4";
        // lockedFilesGrid
        lockedFilesGrid.AllowUserToAddRows = false;
        lockedFilesGrid.AllowUserToDeleteRows = false;
        lockedFilesGrid.AllowUserToResizeColumns = false;
        lockedFilesGrid.AllowUserToResizeRows = false;
        style149.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        style149.SelectionBackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        lockedFilesGrid.AlternatingRowsDefaultCellStyle = style149;
        lockedFilesGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
        lockedFilesGrid.BackgroundColor = System.Drawing.Color.FromArgb(243, 244, 245);
        lockedFilesGrid.BorderStyle = BorderStyle.None;
        lockedFilesGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
        lockedFilesGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style150.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style150.BackColor = System.Drawing.Color.White;
        style150.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style150.ForeColor = System.Drawing.SystemColors.WindowText;
        style150.SelectionBackColor = System.Drawing.Color.White;
        style150.SelectionForeColor = System.Drawing.SystemColors.WindowText;
        style150.WrapMode = DataGridViewTriState.True;
        lockedFilesGrid.ColumnHeadersDefaultCellStyle = style150;
        lockedFilesGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        lockedFilesGrid.Columns.AddRange(new DataGridViewColumn[] {
        lockedFilesColumn01,
        lockedFilesColumn02,
        lockedFilesColumn03});
        lockedFilesGrid.ContextMenuStrip = gridContextMenu;
        style151.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style151.BackColor = System.Drawing.SystemColors.Window;
        style151.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style151.ForeColor = System.Drawing.SystemColors.ControlText;
        style151.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        style151.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style151.WrapMode = DataGridViewTriState.False;
        lockedFilesGrid.DefaultCellStyle = style151;
        resources.ApplyResources(lockedFilesGrid, "DeletedMessages");
        lockedFilesGrid.EnableHeadersVisualStyles = false;
        lockedFilesGrid.MultiSelect = false;
        lockedFilesGrid.Name = "DeletedMessages";
        lockedFilesGrid.ReadOnly = true;
        lockedFilesGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style152.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style152.BackColor = System.Drawing.Color.White;
        style152.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style152.ForeColor = System.Drawing.SystemColors.WindowText;
        style152.SelectionBackColor = System.Drawing.Color.FromArgb(188, 220, 244);
        style152.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style152.WrapMode = DataGridViewTriState.True;
        lockedFilesGrid.RowHeadersDefaultCellStyle = style152;
        lockedFilesGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        style153.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        style153.SelectionBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        lockedFilesGrid.RowsDefaultCellStyle = style153;
        lockedFilesGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        lockedFilesGrid.VirtualMode = true;
        lockedFilesGrid.CellContextMenuStripNeeded += OnCellContextMenuNeeded;
        lockedFilesGrid.CellPainting += OnCellPainting;
        lockedFilesGrid.CellValueNeeded += OnCellValueNeeded;
        lockedFilesGrid.RowPostPaint += OnRowPostPaint;
        // lockedFilesColumn01
        style154.ForeColor = System.Drawing.Color.Black;
        style154.Padding = new Padding(2, 4, 0, 4);
        style154.SelectionForeColor = System.Drawing.Color.Black;
        lockedFilesColumn01.DefaultCellStyle = style154;
        lockedFilesColumn01.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        resources.ApplyResources(lockedFilesColumn01, "DeletedMessages");
        lockedFilesColumn01.Name = "DeletedMessages";
        lockedFilesColumn01.ReadOnly = true;
        lockedFilesColumn01.SortMode = DataGridViewColumnSortMode.NotSortable;
        // lockedFilesColumn02
        lockedFilesColumn02.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style155.ForeColor = System.Drawing.Color.Black;
        style155.Padding = new Padding(2, 4, 0, 4);
        style155.SelectionForeColor = System.Drawing.Color.Black;
        lockedFilesColumn02.DefaultCellStyle = style155;
        resources.ApplyResources(lockedFilesColumn02, "DeletedTo");
        lockedFilesColumn02.Name = "DeletedTo";
        lockedFilesColumn02.ReadOnly = true;
        lockedFilesColumn02.SortMode = DataGridViewColumnSortMode.NotSortable;
        // lockedFilesColumn03
        lockedFilesColumn03.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        lockedFilesColumn03.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
        lockedFilesColumn03.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
        lockedFilesColumn03.DefaultCellStyle.Padding = new Padding(2, 4, 0, 4);
        resources.ApplyResources(lockedFilesColumn03, "DeletedBy");
        lockedFilesColumn03.Name = "DeletedBy";
        lockedFilesColumn03.ReadOnly = true;
        lockedFilesColumn03.SortMode = DataGridViewColumnSortMode.NotSortable;
        // retryTab
        retryTab.Controls.Add(retryPanel);
        resources.ApplyResources(retryTab, "tabPageInbox");
        retryTab.Name = "tabPageInbox";
        retryTab.UseVisualStyleBackColor = true;
        // retryPanel
        retryPanel.BackColor = System.Drawing.Color.Silver;
        retryPanel.Controls.Add(retryGrid);
        resources.ApplyResources(retryPanel, "panel5");
        retryPanel.Name = "panel5";
        // retryGrid
        retryGrid.AllowUserToAddRows = false;
        retryGrid.AllowUserToDeleteRows = false;
        retryGrid.AllowUserToResizeColumns = false;
        retryGrid.AllowUserToResizeRows = false;
        style156.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        style156.SelectionBackColor = System.Drawing.Color.FromArgb(230, 230, 230);
        retryGrid.AlternatingRowsDefaultCellStyle = style156;
        retryGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
        retryGrid.BackgroundColor = System.Drawing.Color.FromArgb(243, 244, 245);
        retryGrid.BorderStyle = BorderStyle.None;
        retryGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
        retryGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style157.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style157.BackColor = System.Drawing.Color.White;
        style157.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style157.ForeColor = System.Drawing.SystemColors.WindowText;
        style157.Padding = new Padding(0, 1, 0, 2);
        style157.SelectionBackColor = System.Drawing.Color.White;
        style157.SelectionForeColor = System.Drawing.SystemColors.WindowText;
        style157.WrapMode = DataGridViewTriState.True;
        retryGrid.ColumnHeadersDefaultCellStyle = style157;
        retryGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        retryGrid.Columns.AddRange(new DataGridViewColumn[] {
        detailColumn11,
        detailColumn12,
        detailColumn13,
        detailColumn14,
        detailColumn15,
        detailColumn16,
        detailColumn17,
        detailColumn18,
        detailColumn19,
        detailColumn20});
        retryGrid.ContextMenuStrip = gridContextMenu;
        style158.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style158.BackColor = System.Drawing.SystemColors.Window;
        style158.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style158.ForeColor = System.Drawing.SystemColors.ControlText;
        style158.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        style158.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style158.WrapMode = DataGridViewTriState.False;
        retryGrid.DefaultCellStyle = style158;
        resources.ApplyResources(retryGrid, "InboxEmails");
        retryGrid.EnableHeadersVisualStyles = false;
        retryGrid.MultiSelect = false;
        retryGrid.Name = "InboxEmails";
        retryGrid.ReadOnly = true;
        retryGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        style159.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style159.BackColor = System.Drawing.Color.White;
        style159.Font = new System.Drawing.Font(StringTable.Get(25301167), 9f);
        style159.ForeColor = System.Drawing.SystemColors.WindowText;
        style159.SelectionBackColor = System.Drawing.Color.FromArgb(188, 220, 244);
        style159.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        style159.WrapMode = DataGridViewTriState.True;
        retryGrid.RowHeadersDefaultCellStyle = style159;
        retryGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        retryGrid.RowsDefaultCellStyle = style153;
        retryGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        retryGrid.VirtualMode = true;
        retryGrid.CellPainting += OnGridCellPainting;
        retryGrid.CellValueNeeded += OnRetryCellValueNeeded;
        retryGrid.RowPostPaint += OnRowPostPaint;
        retryGrid.Scroll += OnGridScrollAutoResize;
        // detailColumn11
        detailColumn11.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style161.Alignment = DataGridViewContentAlignment.TopRight;
        style161.ForeColor = System.Drawing.Color.Gray;
        style161.Padding = new Padding(7, 4, 0, 4);
        style161.SelectionForeColor = System.Drawing.Color.Gray;
        style161.WrapMode = DataGridViewTriState.True;
        detailColumn11.DefaultCellStyle = style161;
        resources.ApplyResources(detailColumn11, "InboxNum");
        detailColumn11.Name = "InboxNum";
        detailColumn11.ReadOnly = true;
        detailColumn11.Resizable = DataGridViewTriState.False;
        detailColumn11.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn12
        detailColumn12.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style162.Alignment = DataGridViewContentAlignment.TopLeft;
        style162.ForeColor = System.Drawing.Color.Black;
        style162.Padding = new Padding(0, 4, 2, 4);
        style162.SelectionForeColor = System.Drawing.Color.Black;
        style162.WrapMode = DataGridViewTriState.True;
        detailColumn12.DefaultCellStyle = style162;
        resources.ApplyResources(detailColumn12, "InboxFileName");
        detailColumn12.Name = "InboxFileName";
        detailColumn12.ReadOnly = true;
        detailColumn12.Resizable = DataGridViewTriState.False;
        detailColumn12.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn13
        detailColumn13.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style163.Alignment = DataGridViewContentAlignment.TopRight;
        style163.ForeColor = System.Drawing.Color.Gray;
        style163.Padding = new Padding(2, 4, 0, 4);
        style163.SelectionForeColor = System.Drawing.Color.Gray;
        style163.WrapMode = DataGridViewTriState.True;
        detailColumn13.DefaultCellStyle = style163;
        resources.ApplyResources(detailColumn13, "InboxAge");
        detailColumn13.Name = "InboxAge";
        detailColumn13.ReadOnly = true;
        detailColumn13.Resizable = DataGridViewTriState.False;
        detailColumn13.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn14
        detailColumn14.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style164.Alignment = DataGridViewContentAlignment.TopLeft;
        style164.ForeColor = System.Drawing.Color.Black;
        style164.Padding = new Padding(0, 4, 2, 4);
        style164.SelectionForeColor = System.Drawing.Color.Black;
        style164.WrapMode = DataGridViewTriState.True;
        detailColumn14.DefaultCellStyle = style164;
        resources.ApplyResources(detailColumn14, "InboxFrom");
        detailColumn14.Name = "InboxFrom";
        detailColumn14.ReadOnly = true;
        detailColumn14.Resizable = DataGridViewTriState.False;
        detailColumn14.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn15
        detailColumn15.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style165.Alignment = DataGridViewContentAlignment.TopRight;
        style165.ForeColor = System.Drawing.Color.Gray;
        style165.Padding = new Padding(2, 4, 0, 4);
        style165.SelectionForeColor = System.Drawing.Color.Gray;
        style165.WrapMode = DataGridViewTriState.True;
        detailColumn15.DefaultCellStyle = style165;
        resources.ApplyResources(detailColumn15, "InboxDate");
        detailColumn15.Name = "InboxDate";
        detailColumn15.ReadOnly = true;
        detailColumn15.Resizable = DataGridViewTriState.False;
        detailColumn15.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn16
        detailColumn16.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style166.Alignment = DataGridViewContentAlignment.TopLeft;
        style166.ForeColor = System.Drawing.Color.Black;
        style166.Padding = new Padding(0, 4, 2, 4);
        style166.SelectionForeColor = System.Drawing.Color.Black;
        style166.WrapMode = DataGridViewTriState.True;
        detailColumn16.DefaultCellStyle = style166;
        resources.ApplyResources(detailColumn16, "InboxSubject");
        detailColumn16.Name = "InboxSubject";
        detailColumn16.ReadOnly = true;
        detailColumn16.Resizable = DataGridViewTriState.False;
        detailColumn16.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn17
        detailColumn17.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style167.Alignment = DataGridViewContentAlignment.TopRight;
        style167.ForeColor = System.Drawing.Color.Gray;
        style167.Padding = new Padding(2, 4, 0, 4);
        style167.SelectionForeColor = System.Drawing.Color.Gray;
        style167.WrapMode = DataGridViewTriState.True;
        detailColumn17.DefaultCellStyle = style167;
        resources.ApplyResources(detailColumn17, "InboxSize");
        detailColumn17.Name = "InboxSize";
        detailColumn17.ReadOnly = true;
        detailColumn17.Resizable = DataGridViewTriState.False;
        detailColumn17.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn18
        detailColumn18.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style168.Alignment = DataGridViewContentAlignment.TopLeft;
        style168.ForeColor = System.Drawing.Color.Black;
        style168.Padding = new Padding(0, 4, 2, 4);
        style168.SelectionForeColor = System.Drawing.Color.Black;
        style168.WrapMode = DataGridViewTriState.True;
        detailColumn18.DefaultCellStyle = style168;
        resources.ApplyResources(detailColumn18, "InboxMailbox");
        detailColumn18.Name = "InboxMailbox";
        detailColumn18.ReadOnly = true;
        detailColumn18.Resizable = DataGridViewTriState.False;
        detailColumn18.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn19
        detailColumn19.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style169.Alignment = DataGridViewContentAlignment.TopRight;
        style169.ForeColor = System.Drawing.Color.Gray;
        style169.Padding = new Padding(2, 4, 0, 4);
        style169.SelectionForeColor = System.Drawing.Color.Gray;
        style169.WrapMode = DataGridViewTriState.True;
        detailColumn19.DefaultCellStyle = style169;
        resources.ApplyResources(detailColumn19, "InboxMessageType");
        detailColumn19.Name = "InboxMessageType";
        detailColumn19.ReadOnly = true;
        detailColumn19.Resizable = DataGridViewTriState.False;
        detailColumn19.SortMode = DataGridViewColumnSortMode.NotSortable;
        // detailColumn20
        detailColumn20.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        style170.Alignment = DataGridViewContentAlignment.TopLeft;
        style170.Padding = new Padding(0, 4, 2, 4);
        style170.WrapMode = DataGridViewTriState.True;
        detailColumn20.DefaultCellStyle = style170;
        resources.ApplyResources(detailColumn20, "InboxHasAttachments");
        detailColumn20.Name = "InboxHasAttachments";
        detailColumn20.ReadOnly = true;
        detailColumn20.Resizable = DataGridViewTriState.False;
        detailColumn20.SortMode = DataGridViewColumnSortMode.NotSortable;
        // deferredTab
        deferredTab.Controls.Add(deferredPanel);
        resources.ApplyResources(deferredTab, "tabPageSpecialMessages");
        deferredTab.Name = "tabPageSpecialMessages";
        deferredTab.UseVisualStyleBackColor = true;
        // deferredPanel
        deferredPanel.BackColor = System.Drawing.Color.Silver;
        deferredPanel.Controls.Add(gridRefresher);
        resources.ApplyResources(deferredPanel, "panel8");
        deferredPanel.Name = "panel8";
        // gridRefresher
        gridRefresher.Dock = DockStyle.Fill;
        gridRefresher.Name = "specialMessages1";
        // noneTab
        noneTab.Controls.Add(nonePanel);
        resources.ApplyResources(noneTab, "tabPageLog");
        noneTab.Name = "tabPageLog";
        noneTab.UseVisualStyleBackColor = true;
        // nonePanel
        nonePanel.BackColor = System.Drawing.Color.Silver;
        nonePanel.Controls.Add(processingDetailsGrid);
        resources.ApplyResources(nonePanel, "panel7");
        nonePanel.Name = "panel7";
        // processingDetailsGrid
        resources.ApplyResources(processingDetailsGrid, "messageLogControl");
        processingDetailsGrid.Name = "messageLogControl";
        // tabImageList
        tabImageList.ColorDepth = ColorDepth.Depth32Bit;
        tabImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("tabImageList.ImageStream")));
        tabImageList.TransparentColor = System.Drawing.Color.Transparent;
        tabImageList.Images.SetKeyName(0, "Email.ico");
        tabImageList.Images.SetKeyName(1, "Download.ico");
        tabImageList.Images.SetKeyName(2, "ReconciliationAccess.bmp");
        tabImageList.Images.SetKeyName(3, "inbox.png");
        tabImageList.Images.SetKeyName(4, "trash.png");
        tabImageList.Images.SetKeyName(5, "List.ico");
        tabImageList.Images.SetKeyName(6, "book.png");
        tabImageList.Images.SetKeyName(7, "Tab Icon 16x16.png");
        tabImageList.Images.SetKeyName(8, "StopWatch.bmp");
        tabImageList.Images.SetKeyName(9, "Tab Icon 16x16 - Copy.png");
        tabImageList.Images.SetKeyName(10, "Priority.bmp");
        // MainForm
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(resultsTabControl);
        Name = "MainForm";
        Load += OnViewLoad;
        ((System.ComponentModel.ISupportInitialize)successGrid).EndInit();
        gridContextMenu.ResumeLayout(false);
        resultsTabControl.ResumeLayout(false);
        successTab.ResumeLayout(false);
        successPanel.ResumeLayout(false);
        errorTab.ResumeLayout(false);
        errorPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)errorGrid).EndInit();
        matchedTab.ResumeLayout(false);
        noMatchPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)noMatchGrid).EndInit();
        failedTab.ResumeLayout(false);
        noTextPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)noTextGrid).EndInit();
        lockedFilesTab.ResumeLayout(false);
        lockedFilesPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)lockedFilesGrid).EndInit();
        retryTab.ResumeLayout(false);
        retryPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)retryGrid).EndInit();
        deferredTab.ResumeLayout(false);
        deferredPanel.ResumeLayout(false);
        noneTab.ResumeLayout(false);
        nonePanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
