/*
 * Builds a two-column table pairing each example file with its filter result, working the results
 * out on a BackgroundWorker. LoadResults clears the old rows, shows a marquee bar and passes data,
 * filter, profile and the host form's temporary OCR provider to the worker. The completion handler
 * adds the rows. Status events from the static OCR provider are posted to the UI thread into a
 * tool strip label. Clicking a file name selects it, and a double-click or the start button opens
 * that file.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using ZalvoNix.Settings.Forms.Profiles;

public sealed partial class FilterResultsPreviewControl : UserControl
{
    /// <summary>
    /// The highlighted file-name label, shared by both click handlers and OpenSelectedFile; it is
    /// null until a label is clicked.
    /// </summary>
    private Label? _selectedLabel;
    public FilterResultsPreviewControl()
    {
        InitializeComponent();
        // Created in code and appended after the start button and progress bar, so it sits last on
        // the tool strip.
        _ocrStatusLabel = new ToolStripLabel
        {
            Visible = false,
            ForeColor = SystemColors.GrayText
        };
        _toolStrip.Items.Add(_ocrStatusLabel);

        // Kept in a local so the same delegate can be removed on Disposed; the event is static and
        // would otherwise keep this control referenced and called.
        EventHandler<PDFShared.Classes.TempOCRProvider.RecognitionStatusEventArgs> statusHandler = OnRecognitionStatusChanged;
        PDFShared.Classes.TempOCRProvider.OnRecognitionStatusChanged += statusHandler;
        this.Disposed += delegate
        {
            PDFShared.Classes.TempOCRProvider.OnRecognitionStatusChanged -= statusHandler;
        };
    }
    /// <summary>
    /// Recognition status may be raised on a worker thread; posts UI updates to the UI thread.
    /// </summary>
    private void OnRecognitionStatusChanged(object? sender, PDFShared.Classes.TempOCRProvider.RecognitionStatusEventArgs statusArgs)
    {
        // BeginInvoke needs a window handle, so events arriving before the handle exists or after
        // disposal are dropped.
        if (!IsHandleCreated || IsDisposed)
        {
            return;
        }

        // The handle can still go away between the check and BeginInvoke; those two exceptions are
        // swallowed so a late event does nothing.
        try
        {
            BeginInvoke(new Action(delegate
            {
                if (!statusArgs.IsRunning)
                {
                    _ocrStatusLabel.Visible = false;
                    return;
                }

                string fileName = System.IO.Path.GetFileName(statusArgs.FilePath ?? string.Empty);
                // Page counts appear only when TotalPages > 0, e.g. 3 of 10 pages formats
                // fileName, 3 and 10; otherwise only the file name is used.
                _ocrStatusLabel.Text = statusArgs.TotalPages > 0
                    ? string.Format(PDFShared.SharedGlobalStrings.OcrVorschauStatusMitSeiten, fileName, statusArgs.PagesComplete, statusArgs.TotalPages)
                    : string.Format(PDFShared.SharedGlobalStrings.OcrVorschauStatus, fileName);
                _ocrStatusLabel.Visible = true;
            }));
        }
        catch (ObjectDisposedException)
        {
        }
        catch (InvalidOperationException)
        {
        }
    }

    private void FilterResultsPreviewControl_Load(object sender, EventArgs e)
    {
        // Reserves bottom space the height of a horizontal scroll bar below the table.
        int scrollBarHeight = SystemInformation.HorizontalScrollBarHeight;
        _filterResultsContainer.Padding = new Padding(0, 0, 0, scrollBarHeight);
    }

    public void LoadResults(Data data, Filter filter, Profile profile)
    {
        ClearResults();
        // ClearResults balances its own suspend; this one stays open until RunWorkerCompleted
        // resumes it, so all result rows lay out once.
        _filterResultsContainer.SuspendLayout();
        _ocrProgressBar.Visible = true;
        // Null is passed when the host form is not a ProfileSettingsForm.
        var tempOcrProvider = (this.FindForm() as ProfileSettingsForm)?.GetTempOcrProvider();
        // The tuple is boxed into e.Argument, and DoWork must cast to the same element types in
        // the same order; calling this while the worker is still busy makes RunWorkerAsync throw.
        _backgroundWorker1.RunWorkerAsync((data, filter, profile, tempOcrProvider));
        _startToolStripButton.Enabled = data.ExampleFiles.Any();
    }

    private void _backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
    {
        // Runs off the UI thread, so no control is touched here.
        var arguments = ((Data LoadedData, Filter Filter, Profile Profile, PDFShared.Classes.TempOCRProvider? TempOCR))(e.Argument!);
        var filterResults = PDFShared.Classes.FilterResultProvider.GetFilterResults(arguments.LoadedData.ExampleFiles, arguments.Profile, arguments.Filter, arguments.TempOCR);
        e.Result = filterResults;
    }

    private void _backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // On error or cancel no rows are added, but the bar is still hidden and the layout
        // resumed, keeping the suspend from LoadResults balanced.
        if (e.Error == null && !e.Cancelled)
        {
            ((List<FilterResult>)e.Result!).ForEach(AddFilterResultRow);
        }
        _ocrProgressBar.Visible = false;
        _ocrStatusLabel.Visible = false;

        _filterResultsContainer.ResumeLayout();
        _filterResultsContainer.Invalidate();
    }

    private void AddFilterResultRow(FilterResult filterResult)
    {
        // RowCount++ yields the old count as the new index: after ClearResults it is 2, so a
        // result goes in row 2, its separator in row 3, the next result in row 4.
        int row = _filterResultsContainer.RowCount++;
        int column = 0;
        _filterResultsContainer.Controls.Add(CreateClickableLabel(new Label
        {
            Height = _scannedFilterHintLabel.Height,
            Margin = new Padding(3, 0, 3, 0),
            Text = filterResult.GetFileName(),
            Dock = DockStyle.None,
            AutoSize = true
        }, filterResult), column++, row);
        _filterResultsContainer.Controls.Add(SetForeColor(new Label
        {
            Height = _scannedFilterHintLabel.Height,
            Margin = new Padding(3, 0, 3, 0),
            Text = filterResult.Result,
            Dock = DockStyle.None,
            AutoSize = true
        }, GetResultColor(filterResult)), column++, row);
        // One RowStyle per added row keeps RowStyles in step with RowCount, which ClearResults
        // trims back to 2.
        _filterResultsContainer.RowStyles.Add(new RowStyle());

        row = _filterResultsContainer.RowCount++;
        Panel separator = new Panel
        {
            Height = 1,
            BackColor = Color.Gainsboro,
            Dock = DockStyle.Top
        };
        _filterResultsContainer.Controls.Add(separator, 0, row);
        _filterResultsContainer.SetColumnSpan(separator, 2);
        _filterResultsContainer.RowStyles.Add(new RowStyle());
    }

    private Label CreateClickableLabel(Label resultLabel, FilterResult filterResult)
    {
        // The Tag carries the result so OpenSelectedFile can read its FilePath.
        resultLabel.Tag = filterResult;
        resultLabel.Click += (sender, e) =>
        {
            // The previous selection returns to default colours before the clicked label is
            // highlighted; the double-click below does the same and then opens the file.
            if (_selectedLabel != null)
            {
                _selectedLabel.ForeColor = SystemColors.ControlText;
                _selectedLabel.BackColor = SystemColors.Window;
            }

            _selectedLabel = resultLabel;
            _selectedLabel.ForeColor = SystemColors.HighlightText;
            _selectedLabel.BackColor = SystemColors.Highlight;
        };
        resultLabel.DoubleClick += (sender, e) =>
        {
            if (_selectedLabel != null)
            {
                _selectedLabel.ForeColor = SystemColors.ControlText;
                _selectedLabel.BackColor = SystemColors.Window;
            }
            _selectedLabel = resultLabel;
            _selectedLabel.ForeColor = SystemColors.HighlightText;
            _selectedLabel.BackColor = SystemColors.Highlight;
            OpenSelectedFile();
        };

        return resultLabel;
    }

    internal static Label SetForeColor(Label label, Color color)
    {
        label.ForeColor = color;
        return label;
    }

    private Color GetResultColor(FilterResult filterResult)
    {
        // Valid results show green, all others dark red.
        return filterResult.GetIsValid() ? Color.Green : Color.DarkRed;
    }

    private void ClearResults()
    {
        _filterResultsContainer.SuspendLayout();

        // Remove all Controls from the FilterResultTableLayoutPanel (Except the Headers).
        for (int row = _filterResultsContainer.RowCount; row >= 2; row--)
        {
            // Rows 0 and 1 hold the headers; the row loop starts at RowCount, one past the last
            // index, where no control is found, and walks down to row 2.
            for (int column = _filterResultsContainer.ColumnCount - 1; column >= 0; column--)
            {
                Control? control = _filterResultsContainer.GetControlFromPosition(column, row);
                if (control != null)
                {
                    _filterResultsContainer.Controls.Remove(control);
                }
            }
        }

        // Remove all additional RowStyles (Except the Header)
        while (_filterResultsContainer.RowStyles.Count > 2)
        {
            _filterResultsContainer.RowStyles.RemoveAt(_filterResultsContainer.RowStyles.Count - 1);
        }

        _filterResultsContainer.RowCount = 2;

        _filterResultsContainer.ResumeLayout();
    }

    private void _startToolStripButton_Click(object sender, EventArgs e)
    {
        OpenSelectedFile();
    }

    private void OpenSelectedFile()
    {
        if (_selectedLabel == null)
        {
            return;
        }

        try
        {
            // Any exception while opening the file shows a localized message box instead of
            // propagating.
            FileHelper.OpenFile(((FilterResult)_selectedLabel.Tag).FilePath);
        }
        catch
        {
            MessageBox.Show(LocalizedStrings.LocalizedText16(), LocalizedStrings.LocalizedCaption(), MessageBoxButtons.OK);
        }
    }
}
