/*
 * Edits the saved log filter as a vertical stack of row editors, one per filter item, kept in the
 * same order as the filter list. On load it takes the filter from the profile settings, removes
 * duplicates and builds the rows. Rows call back through Process, Apply and Reset to add, update
 * or delete items by their position in the panel. The panel always keeps at least one row, adding
 * a blank one when it would be empty.
 */
using ZalvoNix.Classes;
using PDFShared;
using PDFShared.Classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.CustomControls;

public sealed class LogFilterPanel : DesignSafeUserControl, IItemProcessor
{
    private LogFilter LogFilter;
    private IContainer components;
    private FlowLayoutPanel fpMain;

    #region --[ Constructors ] ---------------------------------------------------------------

    public LogFilterPanel()
    {
        InitializeComponent();
    }

    #endregion

    #region --[ Events ] ---------------------------------------------------------------------

    private void UCLogFilter_Load(object sender, EventArgs e)
    {
        // Do not remove - Enables support for running in the Visual Studio Designer
        if (IsInDesignMode()) return;

        //-----------------------------------------
        // Ensure current is normalized
        //-----------------------------------------
        LogFilter = ProfileStore.Instance.GetSettings().LogFilter;
        LogFilter.RemoveDuplicates();

        //-----------------------------------------
        // Update grid with current values
        //-----------------------------------------
        PopulatePanel();
    }

    private void PopulatePanel()
    {
        fpMain.Controls.Clear();

        foreach (LogFilterItem item in LogFilter.List)
        {
            fpMain.Controls.Add(new LogFilterItemEditor(item, this));
        }

        if (fpMain.Controls.Count == 0)
        {
            Process();
        }
    }

    public void Process()
    {
        // The row is shown first, then its current values are copied into a fresh item that is
        // appended, so the new row's panel index matches the item's list index.
        LogFilterItemEditor row = new LogFilterItemEditor(new LogFilterItem(), this);
        Process(row);
        LogFilterItem newItem = new LogFilterItem();
        row.AddFilterItem(newItem);
        LogFilter.Add(newItem);
    }

    public void Process(LogFilterItemEditor newRow)
    {
        fpMain.Controls.Add(newRow);
        // Leaves room for the vertical scroll bar: a client width of 940 with a 17-pixel bar gives
        // rows 922 wide.
        newRow.Width = ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 1;
    }

    public void Apply(LogFilterItemEditor updatedRow)
    {
        LogFilterItem updatedItem = new LogFilterItem();
        updatedRow.AddFilterItem(updatedItem);

        // Relies on panel order matching list order, so the row's position is the index of the
        // item it replaces.
        LogFilter.Update(fpMain.Controls.IndexOf(updatedRow), updatedItem);
    }

    public void Reset(LogFilterItemEditor oldRow)
    {
        try
        {
            // The index is read before removal, since afterwards the row is no longer in the
            // collection.
            int oldItemIndex = fpMain.Controls.IndexOf(oldRow);
            fpMain.Controls.Remove(oldRow);

            LogFilter.Remove(oldItemIndex);

            if (fpMain.Controls.Count == 0)
            {
                Process();
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    private void UCLogFilter_Resize(object sender, EventArgs e)
    {
        for (int i = 0; i < fpMain.Controls.Count; i++)
        {
            fpMain.Controls[i].Width = ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 1;
        }
    }

    #endregion

    #region --[ Designer ] -------------------------------------------------------------------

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
        fpMain = new FlowLayoutPanel();
        SuspendLayout();
        // 
        // fpMain
        // 
        fpMain.AutoSize = true;
        fpMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        fpMain.BackColor = SystemColors.Control;
        fpMain.Dock = DockStyle.Top;
        fpMain.FlowDirection = FlowDirection.TopDown;
        fpMain.Location = new Point(0, 0);
        fpMain.Name = nameof(fpMain);
        fpMain.Size = new Size(940, 0);
        fpMain.TabIndex = 0;
        fpMain.WrapContents = false;
        fpMain.Resize += UCLogFilter_Resize;
        // 
        // LogFilterPanel
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoScroll = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        BackColor = SystemColors.Control;
        Controls.Add(fpMain);
        Name = nameof(LogFilterPanel);
        Size = new Size(940, 62);
        Load += UCLogFilter_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
