/*
 * Shows processing outcomes as a set of tabs, each holding a DataGridView, whose titles and row
 * counts follow the totals from the ProcessingMonitor singleton. InitializeBindings has to run
 * first: it tags each tab with its outcome value, registers UpdateTabs as the monitor's change
 * handler and attaches summary and tab handlers to resultSource. After that, each change notice
 * makes UpdateTabs retitle the success, error, no-match, no-text and retry tabs and resize their
 * grids. Exceptions in the refresh paths are written to ErrorLog and swallowed, not rethrown to
 * the caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;

/// <summary>
/// Report Viewer statistics tab
/// </summary>
public sealed partial class ReportViewer : UserControl
{
    /// <summary>
    /// Set to successGrid when the bindings are set up; no other assignment to it appears here.
    /// </summary>
    private DataGridView activeGrid;
    private IContainer components;
    private DataGridView successGrid;
    private ContextMenuStrip gridContextMenu;
    private ToolStripMenuItem copyMenuItem;
    private ToolStripMenuItem exportMenuItem;
    private ImageList statusImages;
    private TabControl resultTabs;
    private TabPage successTab;
    private TabPage errorTab;
    private TabPage noMatchTab;
    private DataGridView errorGrid;
    private DataGridView noMatchGrid;
    private ImageList iconImages;
    private Panel headerPanel;
    private Panel bodyPanel;
    private Panel footerPanel;
    private ToolStripSeparator menuSeparator;
    private ToolStripMenuItem clearMenuItem;
    private TabPage noTextTab;
    private Panel noTextPanel;
    private DataGridView noTextGrid;
    private TabPage noneTab;
    private Panel nonePanel;
    /// <summary>
    /// A ProfileStatistics owned by this control and created with it; InitializeBindings adds
    /// UpdateSummaryText and ShowSummaryTab to its handlers.
    /// </summary>
    private ProfileStatistics resultSource = new ProfileStatistics();
    private DataGridViewTextBoxColumn summaryColumn1;
    private DataGridViewTextBoxColumn summaryColumn2;
    private DataGridViewTextBoxColumn summaryColumn3;
    private DataGridViewTextBoxColumn summaryColumn4;
    private DataGridViewTextBoxColumn summaryColumn5;
    private DataGridViewTextBoxColumn summaryColumn6;
    private DataGridViewTextBoxColumn summaryColumn7;
    private DataGridViewTextBoxColumn summaryColumn8;
    private DataGridViewTextBoxColumn summaryColumn9;
    private DataGridViewTextBoxColumn summaryColumn10;
    private TabPage retryTab;
    private Panel retryPanel;
    private DataGridView retryGrid;
    private ToolStripSeparator retryMenuSeparator;
    private ToolStripMenuItem retryMenuItem;
    private DataGridViewTextBoxColumn detailColumn1;
    private DataGridViewTextBoxColumn detailColumn2;
    private DataGridViewTextBoxColumn detailColumn3;
    private DataGridViewTextBoxColumn detailColumn4;
    private DataGridViewTextBoxColumn detailColumn5;
    private DataGridViewTextBoxColumn detailColumn6;
    private DataGridViewTextBoxColumn detailColumn7;
    private DataGridViewTextBoxColumn detailColumn8;
    private DataGridViewTextBoxColumn detailColumn9;
    private DataGridViewTextBoxColumn detailColumn10;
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
    /// <summary>
    /// Starts as Success, the same outcome tagged on the first tab; only this initializer assigns
    /// it here.
    /// </summary>
    private ProcessingResults.ItemOutcome currentKind = ProcessingResults.ItemOutcome.Success;

    /// <summary>
    /// Constructor
    /// </summary>
    public ReportViewer()
    {
        // Builds the designer controls; every control field above stays null until this returns,
        // so nothing may touch them earlier.
        InitializeComponent();
    }

    /// <summary>
    /// Refresh controls to invalidate redrawing issues
    /// </summary>
    public void RefreshResults()
    {
        try
        {
            // Only marks the success grid for repaint; the other grids are not invalidated here.
            successGrid.Invalidate();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// User Control Load.
    /// Adds callbacks for events.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void InitializeBindings(object sender, EventArgs e)
    {
        // In the designer, skipping the rest keeps the tabs untagged and the control from
        // registering with the runtime singletons.
        if (this.DesignMode == true)
        {
            return;
        }

        // The success grid is the starting active grid.
        activeGrid = successGrid;

        // Each tab's Tag carries its outcome, so code holding only a TabPage can tell which
        // outcome it lists; all six tabs get one, including noneTab, though UpdateTabs never
        // retitles noneTab.
        successTab.Tag = ProcessingResults.ItemOutcome.Success;
        errorTab.Tag = ProcessingResults.ItemOutcome.Error;
        noMatchTab.Tag = ProcessingResults.ItemOutcome.NoMatch;
        noTextTab.Tag = ProcessingResults.ItemOutcome.NoText;
        retryTab.Tag = ProcessingResults.ItemOutcome.Retry;
        noneTab.Tag = ProcessingResults.ItemOutcome.None;

        // The handler is added before RequestUpdate and CheckForUpdates, so any change those calls
        // raise reaches UpdateTabs.
        ProcessingMonitor.Instance.AddChangedHandler(new EventHandler(UpdateTabs));
        ProcessingMonitor.Instance.RequestUpdate();
        ProcessingMonitor.Instance.CheckForUpdates();

        // set new handlers
        ProfileStatistics summaryStatistics = resultSource;
        // Delegate.Combine appends to whatever handler is already set instead of replacing it; if
        // none is set, the result is the new handler alone.
        summaryStatistics.SetSummaryChangedHandler((EventHandler)Delegate.Combine(summaryStatistics.GetSummaryChangedHandler(), new EventHandler(UpdateSummaryText)));
        ProfileStatistics tabStatistics = resultSource;
        // Same append pattern for tab requests, so earlier subscribers to resultSource still fire.
        tabStatistics.SetTabRequestedHandler((EventHandler)Delegate.Combine(tabStatistics.GetTabRequestedHandler(), new EventHandler(ShowSummaryTab)));
    }

    /// <summary>
    /// Results list changed event handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void UpdateTabs(object sender, EventArgs e)
    {
        try
        {
            // Fetched once for the titles and counts below, while each shrink check calls
            // GetSource again.
            var cases = ProcessingMonitor.Instance.GetSource();

            // When the count has dropped, every row is cleared before the new count is applied.
            // Example: 12 rows and a count of 8 give RowCount 0 and then 8; 5 rows and a count of
            // 8 go straight to 8.
            if (successGrid.RowCount > ProcessingMonitor.Instance.GetSource().GetSuccessCount())
            {
                successGrid.RowCount = 0;
            }

            // The looked-up format receives four arguments: the success header, the total count,
            // the value from GetSuccessTodayCount and the items label.
            successTab.Text = string.Format(ResourceStrings2.Lookup(-734828886), ResourceStrings.GetSuccessHeader(), cases.GetSuccessCount(), cases.GetSuccessTodayCount(), ResourceStrings.GetItemsLabel());
            // The row count tracks the total; Invalidate then forces a repaint, and DisplayedCells
            // sizes columns to the visible rows only, not to every row.
            successGrid.RowCount = cases.GetSuccessCount();
            successGrid.Invalidate();
            successGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

            // Same shrink-then-set pattern as the success grid, using the error count.
            if (errorGrid.RowCount > ProcessingMonitor.Instance.GetSource().GetErrorCount())
            {
                errorGrid.RowCount = 0;
            }

            // Same four-argument title as the success tab, built from the error header and the
            // error counts.
            errorTab.Text = string.Format(ResourceStrings2.Lookup(-734828886), ResourceStrings.GetErrorHeader(), cases.GetErrorCount(), cases.GetErrorTodayCount(), ResourceStrings.GetItemsLabel());
            errorGrid.RowCount = cases.GetErrorCount();
            errorGrid.Invalidate();
            errorGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

            // Same pattern for the no-match grid.
            if (noMatchGrid.RowCount > ProcessingMonitor.Instance.GetSource().GetNoMatchCount())
            {
                noMatchGrid.RowCount = 0;
            }

            noMatchTab.Text = string.Format(ResourceStrings2.Lookup(-734828886), ResourceStrings.GetNoMatchHeader(), cases.GetNoMatchCount(), cases.GetNoMatchTodayCount(), ResourceStrings.GetItemsLabel());
            noMatchGrid.RowCount = cases.GetNoMatchCount();
            noMatchGrid.Invalidate();
            noMatchGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

            // Same pattern for the no-text grid.
            if (noTextGrid.RowCount > ProcessingMonitor.Instance.GetSource().GetNoTextCount())
            {
                noTextGrid.RowCount = 0;
            }

            noTextTab.Text = string.Format(ResourceStrings2.Lookup(-734828886), ResourceStrings.GetNoTextHeader(), cases.GetNoTextCount(), cases.GetNoTextTodayCount(), ResourceStrings.GetItemsLabel());
            noTextGrid.RowCount = cases.GetNoTextCount();
            noTextGrid.Invalidate();
            noTextGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

            // The retry grid uses GetRetryItemCount both here and for its title and row count.
            if (retryGrid.RowCount > ProcessingMonitor.Instance.GetSource().GetRetryItemCount())
            {
                retryGrid.RowCount = 0;
            }

            retryTab.Text = string.Format(ResourceStrings2.Lookup(-734828886), ResourceStrings.GetRetryHeader(), cases.GetRetryItemCount(), cases.GetRetryTodayCount(), ResourceStrings.GetItemsLabel());
            retryGrid.RowCount = cases.GetRetryItemCount();
            retryGrid.Invalidate();
            retryGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
        catch (Exception ex)
        {
            // A single try wraps all five tabs, so an exception on one tab leaves the tabs after
            // it unchanged until the next change notice.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
}
