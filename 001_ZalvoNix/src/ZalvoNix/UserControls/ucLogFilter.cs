/*
 * Shows the saved log filter as a top-down list of LogFilterRow controls and keeps that list in
 * step with the settings' LogFilter by position: a row's index in pnlRows is the index of its item
 * in the filter. Rows call back through IRowManager to add, update or remove entries. Fill and
 * RemoveRow keep at least one row visible by adding a blank row, which is also appended to the
 * filter.
 */
using System;
using System.Windows.Forms;
using ZalvoNix.Classes;
using ZalvoNix.UserControls.LogFilter;
using PDFShared;

namespace ZalvoNix.UserControls
{
    public partial class ucLogFilter : UserControlTemplate, IRowManager
    {
        private ZalvoNix.Classes.LogFilter _logFilter;

        public ucLogFilter() => InitializeComponent();

        private void ucLogFilter_Load(object sender, EventArgs e)
        {
            if (IsDesignerHosted)
                return;

            // The rows are built from the settings object itself after its duplicates are removed,
            // so edits go straight into the settings.
            _logFilter = App.Instance.Settings.LogFilter;
            _logFilter.RemoveDuplicates();
            Fill();
        }

        private void Fill()
        {
            pnlRows.Controls.Clear();

            foreach (LogFilterItem item in _logFilter.List)
            {
                pnlRows.Controls.Add(new LogFilterRow(item, this));
            }

            if (pnlRows.Controls.Count == 0)
                AddRow();
        }

        #region IRowManager Member

        public void AddRow()
        {
            // The blank row is placed in the panel first. Its values are then read into a new item
            // that is appended, so the item's list index matches the row's panel index when both
            // had the same length.
            LogFilterRow row = new LogFilterRow(new LogFilterItem(), this);   //Empty Row
            AddRow(row);

            LogFilterItem logFilterItem = new LogFilterItem();
            row.Get(logFilterItem);
            _logFilter.Add(logFilterItem);
        }

        public void AddRow(LogFilterRow row)
        {
            pnlRows.Controls.Add(row);
            // Rows are 25 pixels narrower than the client area, the same width pnlRows_Resize
            // applies.
            row.Width = this.ClientSize.Width - 25;
        }

        public void UpdateRow(LogFilterRow row)
        {
            LogFilterItem logFilterItem = new LogFilterItem();
            row.Get(logFilterItem);

            // The row's panel position selects which filter item is replaced.
            _logFilter.Update(pnlRows.Controls.IndexOf(row), logFilterItem);
        }

        public void RemoveRow(LogFilterRow row)
        {
            try
            {
                // The index is taken before removal, because IndexOf returns -1 once the row has
                // left the panel.
                int index = pnlRows.Controls.IndexOf(row);
                pnlRows.Controls.Remove(row);

                _logFilter.Remove(index);

                if (pnlRows.Controls.Count == 0)
                    AddRow();
            }
            catch (Exception ex)
            {
                // Any failure while removing is logged, not passed back to the row.
                ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, ""));
            }
        }

        #endregion

        private void pnlRows_Resize(object sender, EventArgs e)
        {
            // Every row is resized to the new client width minus 25, matching AddRow.
            for (int i = 0; i < pnlRows.Controls.Count; i++)
            {
                pnlRows.Controls[i].Width = this.ClientSize.Width - 25;
            }
        }
    }
}
