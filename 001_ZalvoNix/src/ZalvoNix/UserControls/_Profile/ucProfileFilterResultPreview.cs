/*
 * Previews how a profile's filter handles each example file and reports whether the profile's
 * criteria overlap. UpdateOverview clears the old rows and hands data, filter and profile to a
 * BackgroundWorker. DoWork computes the filter results and the uniqueness message off the UI
 * thread. RunWorkerCompleted then builds the rows and fills the overlap text on the UI thread.
 * Each result adds a file-name label and a coloured result label. Clicking a label selects it, and
 * the open button or a double-click starts the file stored in the selected label's Tag.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Profile
{
  public partial class ucProfileFilterResultPreview : UserControl
  {
    public ucProfileFilterResultPreview()
    {
      InitializeComponent();
    }

    private void ucRuleOverview_Load(object sender, EventArgs e)
    {
      // Reserves bottom padding equal to the horizontal scroll bar height so a scroll bar does not
      // cover the last row.
      int hScroll = SystemInformation.HorizontalScrollBarHeight;
      tpnlFilterResults.Padding = new Padding(0, 0, 0, hScroll);
    }

    #region Methoden

    public void UpdateOverview(Data data, Filter filter, Profile profile)
    {
      // Old rows are removed before the worker starts, so the completion handler adds to an empty
      // grid.
      ClearRows();
      tbOverlapInfo.Clear();
      StartProcessing(data, filter, profile);
      // The open button is enabled only when there is at least one example file.
      btnOpenFile.Enabled = data.ExampleFiles.Any();
    }

    /// <summary>
    /// If this is called again while the worker is still busy, RunWorkerAsync throws an
    /// InvalidOperationException.
    /// </summary>
    private void StartProcessing(Data data, Filter filter, Profile profile)
    {
      // Deaktivieren, damit sekundäre Threads nicht auf diese Daten zugreifen können
      tpnlFilterResults.SuspendLayout();
      progressBar.Visible = true;

      // The three values travel as one tuple because RunWorkerAsync accepts a single argument;
      // DoWork unpacks them in the same order.
      var args = (data, filter, profile);

      // https://docs.microsoft.com/en-us/dotnet/api/system.componentmodel.backgroundworker?view=net-6.0
      bgWorker.RunWorkerAsync(args);

      // Deaktivieren aufheben
      tpnlFilterResults.ResumeLayout();
    }

    private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      // Code läuft in einem anderen Thread
      // Wird deshalb über Invoke in den UI-Thread geschleust

      (Data data, Filter filter, Profile profile) = ((Data, Filter, Profile))e.Argument;
      var results = FilterResultProvider.GetFilterResults(
          data.ExampleFiles,
          profile,
          filter
        );

      // The boolean result is ignored; only the message matters, and an empty message means no
      // overlaps.
      FilterUniquenessVerifier.GetHasUniqueCriteria(profile, out string errorMessage);

      e.Result = (results, errorMessage);
    }

    private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // On an exception or cancellation only the progress bar is hidden, and the grid stays empty
      // after ClearRows.
      if (e.Error != null || e.Cancelled)
      {
        progressBar.Visible = false;
        return;
      }
      (List<FilterResult> results, string errorMessage) = ((List<FilterResult>, string))e.Result;

      // Auf Grid anwenden
      results.ForEach(f => AddRow(f));

      // Eindeutigkeit

      if (string.IsNullOrEmpty(errorMessage))
      {
        tpnlOverlaps.Visible = false;
        tbOverlapInfo.Text = GlobalStrings.KeineÜberschneidungenFestgestellt;
      }
      else
      {
        // Each sentence goes on its own paragraph. For example, "A overlaps B. C overlaps D."
        // becomes "A overlaps B.", a blank line, then "C overlaps D.".
        tpnlOverlaps.Visible = true;
        tbOverlapInfo.Text = string.Join(Environment.NewLine + Environment.NewLine,
          errorMessage.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries)
          .Select(s => s.Trim() + "."));
      }

      progressBar.Visible = false;
    }

    /// <summary>
    /// Each result takes two grid rows: a data row with file name and result, then a one-pixel
    /// Gainsboro separator that spans both columns.
    /// </summary>
    private void AddRow(FilterResult filterResult)
    {
      Label Get(string text, DockStyle dockStyle)
      {
        return new Label
        {
          Height = lblName.Height,
          Margin = new Padding(3, 0, 3, 0),
          Text = text,
          Dock = dockStyle,
          AutoSize = true
        };
      }
      Label GetColorized(Label lbl, Color foreColor)
      {
        lbl.ForeColor = foreColor;
        return lbl;
      }

      Label GetExampleFile(Label lbl)
      {
        // Only one label is highlighted at a time: the previous selection goes back to the normal
        // window colours before the new one is marked.
        void SetSelected()
        {
          // Andere Markierung aufheben
          if (_selectedLabel != null)
          {
            _selectedLabel.ForeColor = SystemColors.ControlText;
            _selectedLabel.BackColor = SystemColors.Window;
          }

          _selectedLabel = lbl;
          _selectedLabel.ForeColor = SystemColors.HighlightText;
          _selectedLabel.BackColor = SystemColors.Highlight;
        }

        // OpenFile reads the FilterResult back from this Tag to find the file path.
        lbl.Tag = filterResult;
        lbl.Click += (se, ea) => SetSelected();
        lbl.DoubleClick += (se, ea) =>
        {
          SetSelected();
          OpenFile();
        };

        return lbl;
      }

      // The post-increment returns the old count, which is the index of the newly added row.
      int row = tpnlFilterResults.RowCount++;
      int col = 0;
      tpnlFilterResults.Controls.Add(GetExampleFile(Get(filterResult.GetFileName(), DockStyle.None)), col++, row);
      // Valid results are shown in green and invalid ones in dark red.
      Color cFore = filterResult.GetIsValid() ? Color.Green : Color.DarkRed;
      tpnlFilterResults.Controls.Add(GetColorized(Get(filterResult.Result, DockStyle.None), cFore), col++, row);
      tpnlFilterResults.RowStyles.Add(new RowStyle { SizeType = SizeType.AutoSize });

      // Separater
      row = tpnlFilterResults.RowCount++;
      var pnl = new Panel { Height = 1, BackColor = Color.Gainsboro, Dock = DockStyle.Top };
      tpnlFilterResults.Controls.Add(pnl, 0, row);
      tpnlFilterResults.SetColumnSpan(pnl, 2);
      tpnlFilterResults.RowStyles.Add(new RowStyle { SizeType = SizeType.AutoSize });
    }

    private void ClearRows()
    {
      tpnlFilterResults.SuspendLayout();
      // Rows 0 and 1 hold the fixed labels and are kept. Columns are checked from right to left,
      // and any empty cell is skipped.
      for (int r = tpnlFilterResults.RowCount; r >= 2; r--)
      {
        for (int c = 1; c >= 0; c--)
        {
          var control = tpnlFilterResults.GetControlFromPosition(c, r);
          if (control != null)
            tpnlFilterResults.Controls.Remove(control);
        }
      }
      // The first two row styles belong to the kept rows; every style that AddRow added is
      // dropped.
      while (tpnlFilterResults.RowStyles.Count > 2)
        tpnlFilterResults.RowStyles.RemoveAt(tpnlFilterResults.RowStyles.Count - 1);

      tpnlFilterResults.RowCount = 2;
      tpnlFilterResults.ResumeLayout();
    }

    #endregion Methoden

    private void btnOpenFile_Click(object sender, EventArgs e)
    {
      OpenFile();
    }

    private void OpenFile()
    {
      // Nothing happens until a file-name label has been clicked.
      if (_selectedLabel == null) return;

      try
      {
        // Any failure to start the file, such as a missing file, shows an error box instead of
        // raising an exception.
        Process.Start(
          ((FilterResult)_selectedLabel.Tag).FilePath);
      }
      catch
      {
        MessageBox.Show(GlobalStrings.FehlerBeimÖffnenDerAusgewähltenDatei, GlobalStrings.Fehler, MessageBoxButtons.OK);
      }
    }
  }
}
