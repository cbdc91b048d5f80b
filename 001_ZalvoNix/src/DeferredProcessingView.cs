/*
 * A WinForms control that lists deferred-processing entries in a virtual-mode grid, with one row
 * for each pair of entry and profile. LoadSummary fills the shared rows list, sorted by each
 * pair's earliest time, and sets the grid's row count. The grid then asks Grid_CellValueNeeded for
 * each cell's text, which it reads from rows by row index. Columns come in caption/value pairs:
 * even indexes hold captions and odd indexes hold values. Because the grid draws no cell borders,
 * the paint handlers draw a profile colour strip and the separator lines themselves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

public sealed class DeferredProcessingView : System.Windows.Forms.UserControl
{
    public DeferredProcessingView()
    {
        InitializeComponent();

        var col = profileNameColumn;
        var col1 = detectedDateColumn;
        var col2 = fileLabelColumn;
        var col3 = fileNameColumn;
        var col4 = folderLabelColumn;

        // The chain copies the empty header text leftwards from col4 to col. Only
        // profileLabelColumn, detectedLabelColumn and earliestLabelColumn keep the captions that
        // ApplyResources gave them in InitializeComponent.
        col4.HeaderText = folderColumn.HeaderText = earliestDateColumn.HeaderText = string.Empty;
        col3.HeaderText = col4.HeaderText;
        col2.HeaderText = col3.HeaderText;
        col1.HeaderText = col2.HeaderText;
        col.HeaderText = col1.HeaderText;
    }

    /// <summary>
    /// Each key in an entry's EarliestUtcByProfileId becomes its own row, so an entry with times
    /// for two profiles shows twice. Exceptions are logged, not rethrown.
    /// </summary>
    public void LoadSummary()
    {
        // Nothing is loaded while the control is hosted in the designer.
        if (DesignMode)
            return;

        try
        {
            // Uses the ProfileStore list when its instance and list exist, and otherwise loads
            // profiles with Profiles.Load(). FindProfile uses the same fallback.
            PDFShared.Classes._Service.DeferredProcessingManager dm = new PDFShared.Classes._Service.DeferredProcessingManager(ProfileStore.Instance?.UserProfiles?.List ?? PDFShared.Classes.Profiles.Load().List);
            List<(PDFShared.Classes._Service.DeferredProcessingInfo Info, int ProfileId)> list = new List<(PDFShared.Classes._Service.DeferredProcessingInfo Info, int ProfileId)>();
            foreach (PDFShared.Classes._Service.DeferredProcessingInfo info in dm.GetAll())
            {
                foreach (KeyValuePair<int, DateTime> kvp in info.EarliestUtcByProfileId.OrderBy((KeyValuePair<int, DateTime> x) => x.Value))
                {
                    list.Add((info, kvp.Key));
                }
            }
            // Orders all pairs by their own profile's time. For example, A{1:10:00, 2:08:00} and
            // B{1:09:00} give (A,2), (B,1), (A,1). OrderBy is stable, so equal times keep
            // insertion order.
            rows = list.OrderBy(a => a.Info.EarliestUtcByProfileId[a.ProfileId]).ToList();
            // When the list shrinks, RowCount drops to 0 first, so every row is recreated from the
            // new count instead of only the tail being trimmed.
            if (grid.RowCount > rows.Count)
            {
                grid.RowCount = 0;
            }
            grid.RowCount = rows.Count;
            // Rows that are kept may now map to different pairs, so the grid must request their
            // cell values again.
            grid.Invalidate();
            // Widths follow the values now on screen. Grid_Scroll repeats this when other rows
            // scroll into view.
            grid.AutoResizeColumns(System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Returns null when no profile has the id. It runs for every painted cell in column 0 and
    /// every value in column 1, and it calls Profiles.Load() each time the store has no list.
    /// </summary>
    PDFShared.Classes.Profile? FindProfile(int profileId)
    {
        return (ProfileStore.Instance?.UserProfiles?.List ?? PDFShared.Classes.Profiles.Load().List).FirstOrDefault((PDFShared.Classes.Profile p) => p.General.Id == profileId);
    }

    void Grid_CellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
    {
        // Ignores requests outside rows, such as a request arriving while RowCount and rows
        // disagree.
        if (e.RowIndex < 0 || e.RowIndex >= rows.Count)
            return;
        var (info, profileId) = rows[e.RowIndex];

        // Even columns get a caption joined to a suffix from StringTable.Get(25302264). Odd
        // columns get the pair's values.
        switch (e.ColumnIndex)
        {
            default:
                return;
            case 0:
                e.Value = LocalizedStrings.ProfileLabel() + StringTable.Get(25302264);
                return;
            case 1:
                // Falls back to the numeric id, for example "17", when no profile matches.
                e.Value = FindProfile(profileId)?.General.Name ?? profileId.ToString();
                return;
            case 2:
                e.Value = PDFShared.SharedGlobalStrings.Erkannt + StringTable.Get(25302264);
                return;
            case 3:
                // DetectedDate is formatted as stored, while column 9 first converts its UTC value
                // with ToLocalTime.
                e.Value = info.DetectedDate.ToString(StringTable.Get(25299338), PDFShared.Classes.AppData.OriginalCulture);
                return;
            case 4:
                e.Value = LocalizedStrings.FileLabel() + StringTable.Get(25302264);
                return;
            case 5:
                e.Value = System.IO.Path.GetFileName(info.OriginalPath);
                return;
            case 6:
                e.Value = PDFShared.SharedGlobalStrings.Ordner + StringTable.Get(25302264);
                return;
            case 7:
                e.Value = GetDirectory(info.CurrentPath);
                return;
            case 8:
                e.Value = PDFShared.SharedGlobalStrings.FruehesteVerarbeitung + StringTable.Get(25302264);
                return;
            case 9:
                // Rows are built from this dictionary's keys, so the empty fallback covers only a
                // key that is no longer present.
                e.Value = (info.EarliestUtcByProfileId.TryGetValue(profileId, out var dt)) ? dt.ToLocalTime().ToString(StringTable.Get(25299338), PDFShared.Classes.AppData.OriginalCulture) : string.Empty;
                return;
        }
    }

    /// <summary>
    /// Returns empty for a root path, where GetDirectoryName gives null, and for any exception the
    /// path raises.
    /// </summary>
    static string GetDirectory(string path)
    {
        try
        {
            return System.IO.Path.GetDirectoryName(path) ?? string.Empty;
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Paints each cell without its border, then draws the lines that stand in for borders.
    /// </summary>
    void Grid_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
    {
        // Wraps the event args so DrawLine can draw on their Graphics and set Handled.
        CellPaintContext context;
        context.PaintArgs = e;
        if (DesignMode)
            return;

        try
        {
            var dgv = (System.Windows.Forms.DataGridView)sender;
            // All ^ Border is every paint part except the border.
            e.Paint(e.CellBounds, System.Windows.Forms.DataGridViewPaintParts.All ^
                System.Windows.Forms.DataGridViewPaintParts.Border);

            // On data rows, column 0 gets a 5-pixel strip in the profile's colour. The grey 225 is
            // used when the profile is missing or ShowColor is off. The header cell gets a 1-pixel
            // line instead.
            if (e.ColumnIndex == 0)
            {
                Color color = Color.FromArgb(225, 225, 225);
                if (e.RowIndex >= 0 && e.RowIndex < rows.Count)
                {
                    var (_, profileId) = rows[e.RowIndex];
                    var profile = FindProfile(profileId);
                    if (profile?.General.ShowColor == true)
                    {
                        color = profile.General.Color;
                    }
                }
                if (e.RowIndex >= 0)
                {
                    DrawLine(
                        color: color,
                        width: 5,
                        p1: new Point(e.CellBounds.Left + 1, e.CellBounds.Top),
                        p2: new Point(e.CellBounds.Left + 1, e.CellBounds.Bottom),
                        stopInBorder: true,
                        context: ref context);
                }
                else
                {
                    DrawLine(
                        color: Color.LightGray,
                        width: 1,
                        p1: new Point(e.CellBounds.Left + 1, e.CellBounds.Top),
                        p2: new Point(e.CellBounds.Left + 1, e.CellBounds.Bottom),
                        stopInBorder: true,
                        context: ref context);
                }
            }

            // Draws a right separator after the row header and after odd columns other than the
            // last. With ten columns that is after 1, 3, 5 and 7 but not 9, which closes each
            // caption/value pair.
            if (e.ColumnIndex < 0 ||
                (e.ColumnIndex < dgv.ColumnCount - 1 &&
                e.ColumnIndex > 0 && e.ColumnIndex % 2 != 0))
            {
                DrawLine(
                    color: Color.LightGray,
                    width: 1,
                    p1: new Point(e.CellBounds.Right - 1, e.CellBounds.Top),
                    p2: new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom),
                    stopInBorder: true,
                    context: ref context);
            }

            // Header cells get a silver bottom line and a white right edge, except after columns 1
            // and 7.
            if (e.RowIndex < 0)
            {
                DrawLine(
                    color: Color.Silver,
                    width: 1,
                    p1: new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1),
                    p2: new Point(e.CellBounds.Right, e.CellBounds.Bottom - 1),
                    stopInBorder: false,
                    context: ref context);

                if (!new[] { 1, 7 }.Contains(e.ColumnIndex))
                {
                    DrawLine(
                        color: Color.White,
                        width: 1,
                        p1: new Point(e.CellBounds.Right - 1, e.CellBounds.Top),
                        p2: new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 2),
                        stopInBorder: false,
                        context: ref context);
                }
                // Marks header cells handled even when no earlier DrawLine did, so the grid does
                // not paint over them.
                e.Handled = true;
            }
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Passed to DrawLine so one helper can both draw and mark the cell handled.
    /// </summary>
    private struct CellPaintContext
    {
        public System.Windows.Forms.DataGridViewCellPaintingEventArgs PaintArgs;
    }

    /// <summary>
    /// Creates and disposes a pen on every call. When stopInBorder is true, the cell is marked
    /// handled so the grid skips its own painting of it.
    /// </summary>
    static void DrawLine(Color color, float width, Point p1, Point p2, bool stopInBorder, ref CellPaintContext context)
    {
        using (Pen p = new Pen(color, width))
            context.PaintArgs.Graphics.DrawLine(p, p1, p2);
        if (stopInBorder)
        {
            context.PaintArgs.Handled = true;
        }
    }

    /// <summary>
    /// Draws a light grey line along the bottom of each row as the row separator, since
    /// CellBorderStyle is None.
    /// </summary>
    void Grid_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
    {
        using (Pen p = new Pen(Color.LightGray, 1))
        {
            e.Graphics.DrawLine(p,
                new Point(e.RowBounds.Left, e.RowBounds.Bottom - 1),
                new Point(e.RowBounds.Right, e.RowBounds.Bottom - 1));
        }
    }

    /// <summary>
    /// Recomputes widths for the cells that have come into view. Errors are logged.
    /// </summary>
    void Grid_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
    {
        try
        {
            ((System.Windows.Forms.DataGridView)sender).AutoResizeColumns(System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Disposes components only on explicit disposal, then lets the base control release the grid.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a read-only, non-sortable grid in virtual mode with ten columns. Caption columns use
    /// the grey, right-aligned style and value columns the black, left-aligned style. The four
    /// handlers are wired here. The order in AddRange fixes the column indexes that the handlers
    /// switch on.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeferredProcessingView));
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
        grid = new System.Windows.Forms.DataGridView();
        profileLabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        profileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        detectedLabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        detectedDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        fileLabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        fileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        folderLabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        folderColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        earliestLabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        earliestDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
        SuspendLayout();
        // 
        // grid
        // 
        grid.AllowUserToAddRows = false;
        grid.AllowUserToDeleteRows = false;
        grid.AllowUserToResizeColumns = false;
        grid.AllowUserToResizeRows = false;
        dataGridViewCellStyle9.BackColor = Color.FromArgb(230, 230, 230);
        dataGridViewCellStyle9.SelectionBackColor = Color.FromArgb(230, 230, 230);
        grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
        grid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
        grid.BackgroundColor = Color.FromArgb(243, 244, 245);
        grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
        grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
        dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle10.BackColor = Color.White;
        dataGridViewCellStyle10.Font = new Font(StringTable.Get(25301167), 9F);
        dataGridViewCellStyle10.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle10.Padding = new System.Windows.Forms.Padding(0, 1, 0, 2);
        dataGridViewCellStyle10.SelectionBackColor = Color.White;
        dataGridViewCellStyle10.SelectionForeColor = SystemColors.WindowText;
        dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
        grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { profileLabelColumn, profileNameColumn, detectedLabelColumn, detectedDateColumn, fileLabelColumn, fileNameColumn, folderLabelColumn, folderColumn, earliestLabelColumn, earliestDateColumn });
        dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle11.BackColor = SystemColors.Window;
        dataGridViewCellStyle11.Font = new Font(StringTable.Get(25301167), 9F);
        dataGridViewCellStyle11.ForeColor = SystemColors.ControlText;
        dataGridViewCellStyle11.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle11.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        grid.DefaultCellStyle = dataGridViewCellStyle11;
        grid.Dock = System.Windows.Forms.DockStyle.Fill;
        grid.EnableHeadersVisualStyles = false;
        grid.Location = new Point(0, 0);
        grid.MultiSelect = false;
        grid.Name = StringTable.Get(25178341);
        grid.ReadOnly = true;
        grid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
        grid.RowHeadersWidth = 22;
        dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle12.BackColor = Color.White;
        dataGridViewCellStyle12.Font = new Font(StringTable.Get(25301167), 9F);
        dataGridViewCellStyle12.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle12.SelectionBackColor = Color.FromArgb(188, 220, 244);
        dataGridViewCellStyle12.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
        grid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        dataGridViewCellStyle13.BackColor = Color.FromArgb(240, 240, 240);
        dataGridViewCellStyle13.SelectionBackColor = Color.FromArgb(240, 240, 240);
        grid.RowsDefaultCellStyle = dataGridViewCellStyle13;
        grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        grid.Size = new Size(700, 400);
        grid.TabIndex = 0;
        grid.VirtualMode = true;
        grid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(Grid_CellPainting);
        grid.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(Grid_CellValueNeeded);
        grid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(Grid_RowPostPaint);
        grid.Scroll += new System.Windows.Forms.ScrollEventHandler(Grid_Scroll);
        // 
        // profileLabelColumn
        // 
        profileLabelColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
        dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
        dataGridViewCellStyle14.ForeColor = Color.Gray;
        dataGridViewCellStyle14.Padding = new System.Windows.Forms.Padding(7, 4, 0, 4);
        dataGridViewCellStyle14.SelectionForeColor = Color.Gray;
        dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        profileLabelColumn.DefaultCellStyle = dataGridViewCellStyle14;
        resources.ApplyResources(profileLabelColumn, StringTable.Get(25178323));
        profileLabelColumn.Name = StringTable.Get(25178323);
        profileLabelColumn.ReadOnly = true;
        profileLabelColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        profileLabelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // profileNameColumn
        // 
        profileNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
        dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
        dataGridViewCellStyle15.ForeColor = Color.Black;
        dataGridViewCellStyle15.Padding = new System.Windows.Forms.Padding(0, 4, 2, 4);
        dataGridViewCellStyle15.SelectionForeColor = Color.Black;
        dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        profileNameColumn.DefaultCellStyle = dataGridViewCellStyle15;
        profileNameColumn.Name = StringTable.Get(25178171);
        profileNameColumn.ReadOnly = true;
        profileNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        profileNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // detectedLabelColumn
        // 
        detectedLabelColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
        detectedLabelColumn.DefaultCellStyle = dataGridViewCellStyle14;
        resources.ApplyResources(detectedLabelColumn, StringTable.Get(25178149));
        detectedLabelColumn.Name = StringTable.Get(25178149);
        detectedLabelColumn.ReadOnly = true;
        detectedLabelColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        detectedLabelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // detectedDateColumn
        // 
        detectedDateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
        detectedDateColumn.DefaultCellStyle = dataGridViewCellStyle15;
        detectedDateColumn.Name = StringTable.Get(25178128);
        detectedDateColumn.ReadOnly = true;
        detectedDateColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        detectedDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // fileLabelColumn
        // 
        fileLabelColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
        fileLabelColumn.DefaultCellStyle = dataGridViewCellStyle14;
        fileLabelColumn.Name = StringTable.Get(25178237);
        fileLabelColumn.ReadOnly = true;
        fileLabelColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        fileLabelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // fileNameColumn
        // 
        fileNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
        fileNameColumn.DefaultCellStyle = dataGridViewCellStyle15;
        fileNameColumn.Name = StringTable.Get(25178215);
        fileNameColumn.ReadOnly = true;
        fileNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        fileNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // folderLabelColumn
        // 
        folderLabelColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
        folderLabelColumn.DefaultCellStyle = dataGridViewCellStyle14;
        folderLabelColumn.Name = StringTable.Get(25178195);
        folderLabelColumn.ReadOnly = true;
        folderLabelColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        folderLabelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // folderColumn
        // 
        folderColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
        folderColumn.DefaultCellStyle = dataGridViewCellStyle15;
        folderColumn.Name = StringTable.Get(25178557);
        folderColumn.ReadOnly = true;
        folderColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        folderColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // earliestLabelColumn
        // 
        earliestLabelColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
        earliestLabelColumn.DefaultCellStyle = dataGridViewCellStyle14;
        resources.ApplyResources(earliestLabelColumn, StringTable.Get(25178537));
        earliestLabelColumn.Name = StringTable.Get(25178537);
        earliestLabelColumn.ReadOnly = true;
        earliestLabelColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        earliestLabelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // earliestDateColumn
        // 
        earliestDateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        earliestDateColumn.DefaultCellStyle = dataGridViewCellStyle15;
        earliestDateColumn.Name = StringTable.Get(25178514);
        earliestDateColumn.ReadOnly = true;
        earliestDateColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        earliestDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // DeferredProcessingView
        // 
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        Controls.Add(grid);
        Name = StringTable.Get(25345694);
        Size = new Size(700, 400);
        ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
        ResumeLayout(false);
    }

    System.ComponentModel.IContainer components;
    System.Windows.Forms.DataGridView grid;
    System.Windows.Forms.DataGridViewTextBoxColumn profileLabelColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn profileNameColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn detectedLabelColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn detectedDateColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn fileLabelColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn fileNameColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn folderLabelColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn folderColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn earliestLabelColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn earliestDateColumn;

    /// <summary>
    /// LoadSummary replaces this list, and the handlers read it by row index. After LoadSummary,
    /// its count matches grid.RowCount.
    /// </summary>
    List<(PDFShared.Classes._Service.DeferredProcessingInfo Info, int ProfileId)> rows = new List<(PDFShared.Classes._Service.DeferredProcessingInfo Info, int ProfileId)>();
}
