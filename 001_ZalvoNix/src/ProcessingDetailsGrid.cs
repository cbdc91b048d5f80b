/*
 * A WinForms user control that shows live processing progress in a two-column, virtual-mode
 * DataGridView. On application idle ticks, throttled to one refresh per 100 ms, it reloads
 * ProcessingMonitor.Instance and copies the thread and row counts into fields. It then reports
 * thread-count changes through a stored handler and resizes and recolors the rows. The grid stores
 * no data of its own: cell values, tooltips and custom painting all look up their row by index
 * through ProcessingMonitor.Instance.TryGetRow. The isReloading flag is set around the reload, and
 * the value and paint handlers return early while it is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._ProcessingDetails;

public sealed class ProcessingDetailsGrid : System.Windows.Forms.UserControl
{
    /// <summary>
    /// UTC time of the last reload. Once processing has stopped, it is compared with
    /// IPCData.LastProcessingDetails plus five seconds to decide whether reloading should stop.
    /// </summary>
    private DateTime lastRefresh = DateTime.MinValue;

    /// <summary>
    /// Published counts, set from the loaded counts in UpdateThreadCounts and read back through the
    /// getters.
    /// </summary>
    private int currentThreadCount;
    private int currentMaxThreadCount;
    private EventHandler threadCountChangedHandler;
    private EventHandler executionErrorHandler;

    /// <summary>
    /// UTC time of the last completed idle refresh, used for the 100 ms throttle.
    /// </summary>
    private DateTime lastIdleUpdate = DateTime.MinValue;

    /// <summary>
    /// Stays false until the first report, so the first UpdateThreadCounts call always invokes the
    /// changed handler.
    /// </summary>
    private bool countsReported;
    private bool isReloading;

    /// <summary>
    /// Filled by ProcessingMonitor.GetCounts; loadedRowCount becomes the grid's RowCount in
    /// UpdateRows.
    /// </summary>
    private int loadedThreadCount;
    private int loadedMaxThreadCount;
    private int loadedRowCount;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.DataGridView dataGridView;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnStatus;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnProduct;
    

    /// <summary>
    /// Last value returned by ProcessingMonitor.ReadSavedState. A different value forces a row
    /// rebuild even when nothing is processing.
    /// </summary>
    private string lastSavedState = string.Empty;

    #region Constructor

    public ProcessingDetailsGrid()
    {
        InitializeComponent();

        // Application.Idle is a static event, so the control stays referenced until Dispose
        // unsubscribes.
        if (DesignMode) return;

        System.Windows.Forms.Application.Idle += Application_Idle;
    }

    #endregion

    #region Properties

    public int GetThreadCount()
    {
        return currentThreadCount;
    }

    public void SetThreadCount(int value)
    {
        currentThreadCount = value;
    }

    public int GetMaxThreadCount()
    {
        return currentMaxThreadCount;
    }

    public void SetMaxThreadCount(int value)
    {
        currentMaxThreadCount = value;
    }

    public EventHandler GetThreadCountChangedHandler()
    {
        return threadCountChangedHandler;
    }

    public void SetThreadCountChangedHandler(EventHandler value)
    {
        threadCountChangedHandler = value;
    }

    public EventHandler GetExecutionErrorHandler()
    {
        return executionErrorHandler;
    }

    public void SetExecutionErrorHandler(EventHandler value)
    {
        executionErrorHandler = value;
    }

    #endregion

    #region Events

    /// <summary>
    /// Runs the throttle, error and staleness checks, then reload, count update and row update, in
    /// that order. The counts must be loaded before UpdateThreadCounts and UpdateRows read them.
    /// </summary>
    private void Application_Idle(object sender, EventArgs e)
    {
        // Example: if the last completed refresh was 40 ms ago, this tick does nothing.
        if ((DateTime.UtcNow - this.lastIdleUpdate).TotalMilliseconds < 100) return;

        // This check runs before the staleness check, so the error handler fires on every
        // unthrottled tick while the error status persists.
        if (IPCData.ExecutionStatus == IPCData.ExecutionStates.ExecutionError) 
        {
            this.GetExecutionErrorHandler()?.Invoke(sender, EventArgs.Empty);
        }

        // Example: if the last details arrived at 10:00:00 and the last refresh was at 10:00:06
        // with processing stopped, nothing reloads. lastIdleUpdate then stays old, so this check
        // repeats on every idle event.
        if (IPCData.IsProcessing == false && this.lastRefresh > IPCData.LastProcessingDetails.AddSeconds(5)) return;

        this.lastRefresh = DateTime.UtcNow;
           
        // While this is true, CellValueNeeded and CellPainting return immediately instead of
        // reading the monitor mid-reload.
        this.isReloading = true;
        ProcessingMonitor.Instance.Reload();
        ProcessingMonitor.Instance.GetCounts(out this.loadedThreadCount,
                                             out this.loadedMaxThreadCount,
                                             out this.loadedRowCount);
        this.isReloading = false;

        this.UpdateThreadCounts();            
                
        this.UpdateRows();

        this.lastIdleUpdate = DateTime.UtcNow;
    }

    private void ProcessingDetailsGrid_Load(object sender, EventArgs e)
    {

    }


    #endregion

    #region Methods

    /// <summary>
    /// Snapshots the old counts, stores the loaded ones, then compares. Example: old 2 of 4 and
    /// loaded 3 of 4 invokes the handler; an unchanged 3 of 4 does not.
    /// </summary>
    private void UpdateThreadCounts()
    {
        try
        {
            int threadCount = GetThreadCount();
            int maxThreadCount = GetMaxThreadCount();

            this.SetThreadCount(loadedThreadCount);
            this.SetMaxThreadCount(loadedMaxThreadCount);

            if (this.countsReported == false ||
                GetMaxThreadCount() != maxThreadCount ||
                GetThreadCount() != threadCount)
            {
                this.countsReported = true;
                this.GetThreadCountChangedHandler()?.Invoke(this, EventArgs.Empty);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Resizes the virtual grid to loadedRowCount, recolors every cell, and repaints either a
    /// single row or the whole grid.
    /// </summary>
    private void UpdateRows()
    {
        try
        {
            string fileName = ProcessingMonitor.ReadSavedState();
            bool stateChanged = fileName != lastSavedState;

            // While idle, a rebuild happens only when the saved state changes.
            if (IPCData.IsProcessing == false && stateChanged == false) return;

            lastSavedState = fileName;

            // When the new count is smaller, the grid is emptied first, so every row is recreated
            // rather than trimmed from the end.
            if (dataGridView.RowCount > loadedRowCount)
            {
                dataGridView.RowCount = 0;
            }

            dataGridView.RowCount = loadedRowCount;

            for (int i = 0; i < dataGridView.RowCount; i++)
            {
                for (int j = 0; j < dataGridView.ColumnCount; j++)
                {                
                    // Both variables point to the same cell style object, so SelectionBackColor
                    // always equals BackColor and selected rows look unselected.
                    var style = dataGridView.Rows[i].Cells[j].Style;
                    var selectedStyle = dataGridView.Rows[i].Cells[j].Style;

                    Color bgColor = Color.FromArgb(240, 240, 240);

                    // Rows with ProfileId -1 are file rows and get 230 gray; all other rows and
                    // missing rows get 240.
                    if (ProcessingMonitor.Instance.TryGetRow(i, out ProcessingTaskInfo taskInfo, out ProcessingFileInfo fileInfo) == true && taskInfo.ProfileId == -1)
                    {
                        bgColor = Color.FromArgb(230, 230, 230);
                    }

                    selectedStyle.SelectionBackColor = bgColor;
                    style.BackColor = bgColor;
                }
            }

            // With an unchanged state and at least two rows, only row index 1 is repainted,
            // widened by one pixel on each side. Otherwise the whole grid is repainted and the
            // columns are resized.
            if (stateChanged == false && dataGridView.RowCount > 1)
            {
                var rowRect = dataGridView.GetRowDisplayRectangle(1, true);
                rowRect.Inflate(1, 1);
                dataGridView.Invalidate(rowRect);
            }
            else
            {
                dataGridView.Invalidate();
                dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            }               
    
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Redraws the whole data grid view.
    /// </summary>
    public void RedrawAll()
    {
        try
        {
            // Resetting RowCount to zero and back discards the virtual rows, so every cell value
            // is requested again.
            int rowCount = dataGridView.RowCount;
            dataGridView.RowCount = 0;
            dataGridView.RowCount = rowCount;

            dataGridView.Invalidate();
            dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    #endregion

    #region EventHandler

    /// <summary>
    /// Columns size to the displayed cells, so scrolling new rows into view requires a resize.
    /// </summary>
    private void dataGridView_Scroll(object sender, ScrollEventArgs e)
    {
        try
        {
            ((System.Windows.Forms.DataGridView)sender).AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Draws the default cell without borders, then adds a colored stripe in column 0, separator
    /// lines, custom text in column 1 and a header underline.
    /// </summary>
    private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        if (DesignMode || isReloading) return;

        try
        {
            DataGridView view = (DataGridView)sender;

            // Paint the default first
            e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.Border);

            if (e.ColumnIndex == 0)
            {
                ProcessingTaskInfo taskInfo;
                ProcessingFileInfo fileInfo;

                // Default stripe color, used when no profile with ShowColor matches.
                Color letterColor = Color.FromArgb(225, 225, 225);

                // The profile must match the Id and also have ShowColor set. Otherwise the light
                // default stays.
                if (ProcessingMonitor.Instance.TryGetRow(e.RowIndex, out taskInfo, out fileInfo) == true && taskInfo.ProfileId != -1)
                {
                    Profile profile = Management.Instance.UserProfiles.List.FirstOrDefault(p => p.General.Id == taskInfo.ProfileId && p.General.ShowColor);

                    if (profile != null)
                    {
                        letterColor = profile.General.Color;
                    }
                }
                else if (ProcessingMonitor.Instance.TryGetRow(e.RowIndex, out taskInfo, out fileInfo) == true && taskInfo.ProfileId == -1)
                {
                    letterColor = Color.Silver;
                }

                // A negative RowIndex is the column header, which gets a thin gray line instead of
                // the 5 px stripe.
                if (e.RowIndex >= 0)
                {
                    DrawLine(letterColor, 5, new Point(e.CellBounds.Left + 1, e.CellBounds.Top),
                                             new Point(e.CellBounds.Left + 1, e.CellBounds.Bottom), true, ref e);
                }
                else
                {
                    DrawLine(Color.LightGray, 1, new Point(e.CellBounds.Left + 1, e.CellBounds.Top),
                                                 new Point(e.CellBounds.Left + 1, e.CellBounds.Bottom), true, ref e);
                }
            }

            // A right-edge separator is drawn for both columns.
            if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
            {
                DrawLine(Color.LightGray, 1, new Point(e.CellBounds.Right - 1, e.CellBounds.Top),
                                             new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom), true, ref e);
            }

            // Paint the text
            if (e.ColumnIndex == 1)
            {
                // A status of None draws in black; any other status uses
                // ProcessedItemActions.GetStatusColor. The text starts at the cell's left edge,
                // ignoring left padding, and one pixel below the top padding.
                if (ProcessingMonitor.Instance.TryGetRow(e.RowIndex, out ProcessingTaskInfo taskInfo, out ProcessingFileInfo fileInfo))
                {
                    // Foreground
                    System.Drawing.Color foreColor = (taskInfo.ProcessStatus == TaskData.TaskProcessStatus.None) ? Color.Black : ProcessedItemActions.GetStatusColor(taskInfo.ProcessStatus);

                    // Background
                    using (var backgroundBrush = new SolidBrush(e.CellStyle.BackColor))
                    using (var foregroundBrush = new SolidBrush(foreColor))
                    {
                        e.Graphics.FillRectangle(backgroundBrush, e.CellBounds);

                        TextRenderer.DrawText(e.Graphics,
                                                e.Value.ToString(),
                                                e.CellStyle.Font,
                                                new Point(e.CellBounds.X, e.CellBounds.Y + e.CellStyle.Padding.Top + 1),
                                                foreColor,  TextFormatFlags.NoPrefix);
                    }
                }

                // Marked handled even when TryGetRow fails, so the grid does not paint its own
                // text over the custom drawing.
                e.Handled = true;
            }


            // Paint the grid lines on top
            if (e.RowIndex < 0)
            {
                // Header cells get a silver bottom line and skip default painting.
                DrawLine(Color.Silver, 1, new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1),
                                          new Point(e.CellBounds.Right, e.CellBounds.Bottom - 1), false, ref e);

                e.Handled = true;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Draws one line with a temporary pen. When markHandled is set, it also stops the grid's
    /// default painting for this cell.
    /// </summary>
    private static void DrawLine(Color color, float width, Point start, Point end, bool markHandled, ref DataGridViewCellPaintingEventArgs args)
    {
        using (var linePen = new Pen(color, width))
        {
            args.Graphics.DrawLine(linePen, start, end);
        }

        if(markHandled == true)
        {
            args.Handled = true;
        }
    }

    /// <summary>
    /// Draws a light gray bottom line across the full width of every row after the row paints.
    /// </summary>
    private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {
        using (Pen linePen = new Pen(Color.LightGray, 1))
        {
            e.Graphics.DrawLine(linePen, new Point(e.RowBounds.Left, e.RowBounds.Bottom - 1),
                                         new Point(e.RowBounds.Right, e.RowBounds.Bottom - 1));
        }
    }

    /// <summary>
    /// Supplies values on demand in virtual mode, for rows the monitor can resolve.
    /// </summary>
    private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
        if (isReloading == true || ProcessingMonitor.Instance.TryGetRow(e.RowIndex, out ProcessingTaskInfo taskInfo, out ProcessingFileInfo fileInfo) == false) return;

        try
        {
            // ProfileId -1 marks a file row, as in the painting and coloring code.
            bool isFileRow = taskInfo.ProfileId == -1;

            switch (e.ColumnIndex)
            {
                case 0:
                    // File rows show file details. Task rows show the localized profile label
                    // followed by a pooled string.
                    e.Value = (isFileRow) ? ProcessingMonitor.BuildFileDetails(fileInfo) :
                                            LocalizedStrings.GetProfileTaskLabel() + StringPool.Get(25302264);

                    break;

                case 1:
                    e.Value = (isFileRow) ? ProcessingMonitor.Instance.DescribeFile(fileInfo) :
                                            ProcessingMonitor.Instance.BuildTaskSummary(taskInfo, fileInfo);

                    break;

                default:
                    e.Value = string.Empty;
                    break;
            }

            // Both columns wrap, and non-breaking spaces keep each value from breaking at spaces.
            e.Value = e.Value.ToString().Replace(' ', '\u00A0');

        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    private void dataGridView_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
    {
        
    }

    /// <summary>
    /// Shows the final file name as a tooltip on column 1 of file rows. This happens only when the
    /// ShowCurrentFileName option is off and ProcessingMonitor.HasFinalFile is true.
    /// </summary>
    private void dataGridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
    {
        try
        {
            if (e.RowIndex < 0 || e.ColumnIndex != 1 || PDFShared.Classes._Options.Options.Instance.Log.ShowCurrentFileName == true) return;

            if (ProcessingMonitor.Instance.TryGetRow(e.RowIndex, out ProcessingTaskInfo taskInfo, out ProcessingFileInfo fileInfo) == true && taskInfo.ProfileId == -1 && ProcessingMonitor.HasFinalFile(fileInfo))
            {
                e.ToolTipText = SharedGlobalStrings.AktuellerName + StringPool.Get(25305035) + System.IO.Path.GetFileName(fileInfo.FinalFilePath);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    #endregion

    #region Designer

    /// <summary>
    /// Unsubscribes from Application.Idle before disposing components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            System.Windows.Forms.Application.Idle -= Application_Idle;
        }
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a read-only, full-row-select, virtual-mode grid with a status column sized to its
    /// cells and a filling product column, and wires the grid event handlers. UpdateRows later
    /// overrides the per-row background colors set here.
    /// </summary>
    private void InitializeComponent()
    {
        System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle productColumnStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessingDetailsGrid));
        System.Windows.Forms.DataGridViewCellStyle statusColumnStyle = new System.Windows.Forms.DataGridViewCellStyle();

        this.dataGridView = new System.Windows.Forms.DataGridView();
        this.columnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.columnProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();

        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
        this.SuspendLayout();
        // 
        // dataGridView
        // 
        this.dataGridView.AllowUserToAddRows = false;
        this.dataGridView.AllowUserToDeleteRows = false;
        this.dataGridView.AllowUserToResizeColumns = false;
        this.dataGridView.AllowUserToResizeRows = false;
        alternatingRowStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        alternatingRowStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.dataGridView.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
        this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
        this.dataGridView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(245)))));
        this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        this.dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
        columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        columnHeaderStyle.BackColor = System.Drawing.Color.White;
        columnHeaderStyle.Font = new System.Drawing.Font(StringPool.Get(25301167), 9F);
        columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        columnHeaderStyle.Padding = new System.Windows.Forms.Padding(0, 1, 0, 2);
        columnHeaderStyle.SelectionBackColor = System.Drawing.Color.White;
        columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
        columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridView.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
        this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.columnStatus,
        this.columnProduct});
        resources.ApplyResources(this.dataGridView, StringPool.Get(25177634));
        this.dataGridView.EnableHeadersVisualStyles = false;
        this.dataGridView.MultiSelect = false;
        this.dataGridView.Name = StringPool.Get(25177634);
        this.dataGridView.ReadOnly = true;
        this.dataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
        rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        rowHeaderStyle.BackColor = System.Drawing.Color.White;
        rowHeaderStyle.Font = new System.Drawing.Font(StringPool.Get(25301167), 9F);
        rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        rowHeaderStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(220)))), ((int)(((byte)(244)))));
        rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridView.RowHeadersDefaultCellStyle = rowHeaderStyle;
        this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        rowsStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
        rowsStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
        this.dataGridView.RowsDefaultCellStyle = rowsStyle;
        this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridView.VirtualMode = true;

        this.dataGridView.CellContextMenuStripNeeded += this.dataGridView_CellContextMenuStripNeeded;
        this.dataGridView.CellPainting        += this.dataGridView_CellPainting;
        this.dataGridView.CellToolTipTextNeeded += this.dataGridView_CellToolTipTextNeeded;
        this.dataGridView.CellValueNeeded     += this.dataGridView_CellValueNeeded;
        this.dataGridView.RowPostPaint          += this.dataGridView_RowPostPaint;
        this.dataGridView.Scroll                += this.dataGridView_Scroll;
        // 
        // columnStatus
        // 
        this.columnStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
        statusColumnStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
        statusColumnStyle.ForeColor = System.Drawing.Color.Gray;
        statusColumnStyle.Padding = new System.Windows.Forms.Padding(7, 4, 0, 4);
        statusColumnStyle.SelectionForeColor = System.Drawing.Color.Gray;
        statusColumnStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.columnStatus.DefaultCellStyle = statusColumnStyle;
        resources.ApplyResources(this.columnStatus, StringPool.Get(25176862));
        this.columnStatus.Name = StringPool.Get(25176862);
        this.columnStatus.ReadOnly = true;
        this.columnStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.columnStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // columnProduct
        // 
        this.columnProduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        productColumnStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
        productColumnStyle.ForeColor = System.Drawing.Color.Black;
        productColumnStyle.Padding = new System.Windows.Forms.Padding(0, 4, 2, 4);
        productColumnStyle.SelectionForeColor = System.Drawing.Color.Black;
        productColumnStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.columnProduct.DefaultCellStyle = productColumnStyle;
        resources.ApplyResources(this.columnProduct, StringPool.Get(25176956));
        this.columnProduct.Name = StringPool.Get(25176956);
        this.columnProduct.ReadOnly = true;
        this.columnProduct.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.columnProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // ProcessingDetailsGrid
        // 
        resources.ApplyResources(this, StringPool.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.dataGridView);
        this.Name = StringPool.Get(25177607);
        this.Load += new System.EventHandler(this.ProcessingDetailsGrid_Load);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
