/*
 * Lets the user keep an ordered list of example file paths in a Profile and shows, per file,
 * whether it exists and what OCR scale and quality OcrRecommendationHelper suggests for it.
 * ApplyProfile must run before the add, remove and refresh handlers, because they dereference the
 * stored profile. Those handlers edit profile.ExampleFiles and rebuild the ListView from it, while
 * edit and reorder change the ListView and write its order back through ResetProfile. Status
 * columns are filled on a background task and applied on the UI thread, at handle creation, after
 * each rebuild or edit, and on a 10-second timer.
 */
using System.Globalization;

using PDFShared.Classes;
using ZalvoNix.Interfaces;

public partial class DetermineValuesByExampleControl : UserControl, IProfileProcessor
{
    /// <summary>
    /// Set by ApplyProfile and edited in place by the add and remove handlers, so the caller's
    /// Profile object sees changes right away.
    /// </summary>
    Profile? profile;

    readonly System.Windows.Forms.Timer timerRefreshFilenames;

    public DetermineValuesByExampleControl()
    {
        InitializeComponent();

        // Selection-dependent buttons start disabled; ListViewExampleFilesSelectedIndexChanged
        // enables them once rows are selected.
        editExampleFileSettingsToolStripButton.Enabled = removeFromExampleFileListToolStripButton.Enabled = moveUpToolStripButton.Enabled = moveDownToolStripButton.Enabled = false;

        // 10000 ms gives the 10-second refresh cycle; the timer is started only once a window
        // handle exists and is stopped when the handle is destroyed.
        timerRefreshFilenames = new System.Windows.Forms.Timer
        {
            Interval = 10000,
        };
        timerRefreshFilenames.Tick += TimerRefreshFilenames_Tick;
        HandleCreated += DetermineValuesByExampleControl_HandleCreated;
        HandleDestroyed += DetermineValuesByExampleControl_HandleDestroyed;
        Disposed += DetermineValuesByExampleControl_Disposed;
    }

    /// <summary>
    /// Overwrites the given profile's file list with the Tag paths of the visible rows, in row
    /// order. Blank entries hidden by RefreshListViewExampleFiles are not rows, so they are dropped
    /// from the profile here.
    /// </summary>
    public void ResetProfile(Profile profile)
    {
        profile.ExampleFiles.Clear();
        for (int i = 0; i < listViewExampleFiles.Items.Count; i++)
        {
            var lvi = listViewExampleFiles.Items[i];
            profile.ExampleFiles.Add((string)lvi.Tag!);
        }
    }

    public void ApplyProfile(Profile profile)
    {
        this.profile = profile;
        RefreshListViewExampleFiles();
    }

    /// <summary>
    /// Ignores its argument and judges only the rows shown: zero rows fails and shows an
    /// information box.
    /// </summary>
    public bool IsProfileValid(Profile profile)
    {
        var valid = listViewExampleFiles.Items.Count > 0;
        if (!valid)
        {
            _ = MessageBox.Show(LocalizedStrings.ThereAreNoCurrentlyNoExampleFilesSelectedForThisTechniqueText(),
                                LocalizedStrings.LocalizedText67(),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
        }
        return valid;
    }

    public string FormatLabel(string tabTitleFormat)
    {
        // The row count fills placeholder {0}; for example "Examples ({0})" with three rows gives
        // "Examples (3)".
        return string.Format(tabTitleFormat, listViewExampleFiles.Items.Count);
    }

    void AddFileToolStripButtonClick(object? sender, EventArgs e)
    {
        Cursor.Current = Cursors.WaitCursor;

        try
        {
            StatusReporter.SetStatus(string.Empty);
            openFileDialog.Filter = LocalizedStrings.GetAcceptFilesDialogFilter();
            // Pre-filling the last chosen file makes the dialog open in that file's folder.
            openFileDialog.FileName = ProfileStore.Instance.GetSettings().LastExampleFile;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Save last example file so the next time the example file dialog is showing, we will
                // show it in the directory where the user selected the example files last time
                ProfileStore.Instance.GetSettings().LastExampleFile = openFileDialog.FileName;

                // Support for single file as well as multiple files
                profile!.ExampleFiles.AddRange(openFileDialog.FileNames.Where(s => !profile.ExampleFiles.Contains(s)));

                RefreshListViewExampleFiles();
            }
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    void RemoveFilesClick(object? sender, EventArgs e)
    {
        RemoveSelectedFiles();
    }

    void RemoveSelectedFiles()
    {
        // Walks the selection backwards so each removal leaves the lower indexes, which are still
        // to be visited, unchanged. The path is taken from the row's Tag, so blank entries hidden
        // from the list do not shift which file is removed from the profile.
        for (int i = listViewExampleFiles.SelectedItems.Count - 1; i >= 0; i--)
        {
            profile!.ExampleFiles.Remove((string)listViewExampleFiles.SelectedItems[i].Tag!);
            listViewExampleFiles.Items.Remove(listViewExampleFiles.SelectedItems[i]);
        }
    }

    /// <summary>
    /// Rebuilds every row from the profile, skipping null or whitespace paths. Each row has four
    /// cells: the item text plus three subitems, so indexes 0 to 3 line up with the four columns;
    /// only the path cell is filled here, the status cells start empty.
    /// </summary>
    void RefreshListViewExampleFiles()
    {
        listViewExampleFiles.Items.Clear();

        foreach (var filePath in profile!.ExampleFiles.Where(x => !string.IsNullOrWhiteSpace(x)))
        {
            var listViewItem = new System.Windows.Forms.ListViewItem(string.Empty)
            {
                Tag = filePath,
            };
            _ = listViewItem.SubItems.Add(string.Empty);
            _ = listViewItem.SubItems.Add(string.Empty);
            _ = listViewItem.SubItems.Add(filePath);
            _ = listViewExampleFiles.Items.Add(listViewItem);
        }
        RefreshListViewExampleFilesOcrNeeded();
    }

    void RefreshListViewExampleFilesOcrNeeded()
    {
        // BeginInvoke later needs a live handle, so without one there is nothing to marshal back
        // to and the scan is skipped.
        if (listViewExampleFiles.Items.Count == 0 || !IsHandleCreated || IsDisposed)
        {
            return;
        }

        // Move the expensive OCR recommendation scan away from the UI/message
        // thread. Only the final ListView item updates are marshalled back to
        // the UI thread.
        var items = listViewExampleFiles.Items.Cast<ListViewItem>()
            .Select(lvi => (ListViewItem: lvi, FileName: lvi.Tag as string))
            .ToList();

        // The task works only on the snapshot of rows and paths taken above, never on the
        // ListView, and its result is discarded rather than awaited.
        _ = Task.Run(() =>
        {
            var updates = items.Select(item =>
            {
                var fileExists = !string.IsNullOrWhiteSpace(item.FileName) && File.Exists(item.FileName);
                int recommendedScale = 0;
                bool highQuality = false;
                // Scale and quality stay 0 and false unless the file exists and a recommendation
                // is found; otherwise both cells show the dash placeholder.
                var recommended = fileExists
                    && OcrRecommendationHelper.TryGetOcrRecommendation(item.FileName!, out recommendedScale, out highQuality);

                return (
                    item.ListViewItem,
                    FileExists: fileExists,
                    OcrResults: recommended ? recommendedScale.ToString(CultureInfo.CurrentUICulture) : Constants.DashSpace,
                    HighQuality: recommended ? (highQuality ? LocalizedStrings.GetResourceString25372887() : LocalizedStrings.NoText()) : Constants.DashSpace);
            }).ToList();

            try
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(new Action(() => ApplyListViewExampleFilesOcrNeededUpdates(updates)));
                }
            }
            catch (ObjectDisposedException)
            {
                // The user switched profiles or closed the dialog while this
                // background scan was running.
            }
            catch (InvalidOperationException)
            {
                // The control handle is gone; discard the stale async update.
            }
        });
    }

    /// <summary>
    /// Runs on the UI thread. A row removed or rebuilt since the snapshot has no ListView any more
    /// and is skipped, so stale results never reach it. A missing file gets the "no" text and red
    /// row text.
    /// </summary>
    void ApplyListViewExampleFilesOcrNeededUpdates(List<(ListViewItem ListViewItem, bool FileExists, string OcrResults, string HighQuality)> updates)
    {
        if (IsDisposed)
        {
            return;
        }

        listViewExampleFiles.BeginUpdate();
        try
        {
            foreach (var (ListViewItem, FileExists, OcrResults, HighQuality) in updates)
            {
                if (ListViewItem.ListView == null)
                {
                    continue;
                }

                ListViewItem.SubItems[0].Text = FileExists ? LocalizedStrings.GetResourceString25372887() : LocalizedStrings.NoText();
                ListViewItem.SubItems[1].Text = OcrResults;
                ListViewItem.SubItems[2].Text = HighQuality;
                ListViewItem.ForeColor = FileExists ? SystemColors.WindowText : Color.Firebrick;
            }
        }
        finally
        {
            listViewExampleFiles.EndUpdate();
        }
    }

    void ListViewExampleFilesSelectedIndexChanged(object? sender, EventArgs e)
    {
        // Edit and move need exactly one selected row, remove any number; move up is off for the
        // first row and move down for the last.
        editExampleFileSettingsToolStripButton.Enabled = listViewExampleFiles.SelectedItems.Count == 1;
        removeFromExampleFileListToolStripButton.Enabled = listViewExampleFiles.SelectedItems.Count > 0;
        moveUpToolStripButton.Enabled = listViewExampleFiles.SelectedItems.Count == 1 && listViewExampleFiles.SelectedItems[0].Index > 0;
        moveDownToolStripButton.Enabled = listViewExampleFiles.SelectedItems.Count == 1 && listViewExampleFiles.SelectedItems[0].Index < listViewExampleFiles.Items.Count - 1;
    }

    void ListViewExampleFilesKeyUp(object? sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            RemoveSelectedFiles();
        }

        // Modifiers must equal Control exactly, so Ctrl+Shift+A does not select all.
        if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
        {
            listViewExampleFiles.Items.Cast<System.Windows.Forms.ListViewItem>().ToList().ForEach(s => s.Selected = true);
        }
    }

    /// <summary>
    /// Surrounding quotes and spaces are trimmed from the typed path, and a path already in the
    /// profile is not added again.
    /// </summary>
    void AddManuallyToolStripButtonClick(object? sender, EventArgs e)
    {
        using PathPickerForm form = new();
        form.ConfigureMode(PathPickerForm.PathKind.Input, PathPickerForm.BrowseKind.File);
        if (form.ShowDialog() == DialogResult.OK)
        {
            var filePath = form.GetPath().Trim('\'', '"', ' ');
            if (filePath != null)
            {
                if (!profile!.ExampleFiles.Contains(filePath))
                {
                    profile.ExampleFiles.Add(filePath);
                    RefreshListViewExampleFiles();
                }
            }
        }
    }

    void EditExampleFileSettingsToolStripButtonClick(object? sender, EventArgs e)
    {
        EditCurrentSelectedExampleItemFilepath();
    }

    /// <summary>
    /// Only the first selected row is edited even when several are selected. The row's Tag and path
    /// cell are changed first, then ResetProfile copies the whole list back into the profile, and
    /// the status cells are rescanned for the new path.
    /// </summary>
    void EditCurrentSelectedExampleItemFilepath()
    {
        if (listViewExampleFiles.SelectedItems.Count == 0)
        {
            return;
        }

        var filePath = listViewExampleFiles.SelectedItems[0].Tag as string;
        using var form = new PathPickerForm();
        form.SetPath(filePath);
        form.ConfigureMode(PathPickerForm.PathKind.Input, PathPickerForm.BrowseKind.File);
        if (form.ShowDialog() == DialogResult.OK)
        {
            var newFilePath = form.GetPath();
            if (newFilePath != null)
            {
                listViewExampleFiles.SelectedItems[0].Tag = newFilePath;
                listViewExampleFiles.SelectedItems[0].SubItems[3].Text = newFilePath;

                if (profile != null)
                {
                    ResetProfile(profile);
                }

                RefreshListViewExampleFilesOcrNeeded();
            }
        }
    }

    void DetermineValuesByExampleControl_Resize(object? sender, EventArgs e)
    {
        // Columns are indexed 0 to 3 below, so the method waits until all four exist.
        if (listViewExampleFiles.Columns.Count < 4)
        {
            return;
        }

        // ListView column widths and dialog paddings are Windows Forms logical
        // pixels/DIPs. Scale the fixed columns through LogicalToDeviceUnits so
        // the narrow status columns remain readable at 125%/150% DPI. The
        // ListView ClientSize is already in the current device scale, so keep
        // it in pixels.
        var checkboxInListViewExampleFilesWidth = DpiScaling.LogicalToDeviceUnits(this, 75);
        // At 100% scaling these widths stay 75, 100 and 105 device pixels.
        var indicatedExampleFileWithLowOcrResultWidth = DpiScaling.LogicalToDeviceUnits(this, 100);
        var indicatedExampleFileShouldUseHighQualityOcrWidth = DpiScaling.LogicalToDeviceUnits(this, 105);
        listViewExampleFiles.Columns[0].Width = checkboxInListViewExampleFilesWidth;
        listViewExampleFiles.Columns[1].Width = indicatedExampleFileWithLowOcrResultWidth;
        listViewExampleFiles.Columns[2].Width = indicatedExampleFileShouldUseHighQualityOcrWidth;

        // Give all remaining width to the example-file path column, but keep a
        // safe minimum while the dialog is still being laid out.
        var exampleFileColumnWidth = listViewExampleFiles.ClientSize.Width
            - checkboxInListViewExampleFilesWidth
            - indicatedExampleFileWithLowOcrResultWidth
            - indicatedExampleFileShouldUseHighQualityOcrWidth
            - SystemInformation.VerticalScrollBarWidth;
        // Worked example at 100%: a client width of 800 with a 17-pixel scroll bar gives 800 - 75
        // - 100 - 105 - 17 = 503 for the path column. A result of 50 or less leaves that column's
        // width unchanged.
        if (exampleFileColumnWidth > 50)
        {
            listViewExampleFiles.Columns[3].Width = exampleFileColumnWidth;
        }
    }

    void ListViewExampleFiles_DoubleClick(object? sender, EventArgs e)
    {
        if (listViewExampleFiles.SelectedItems.Count > 0)
        {
            EditCurrentSelectedExampleItemFilepath();
        }
    }

    void MoveUpToolStripButtonClick(object? sender, EventArgs e)
    {
        MoveSelectedExampleFile(-1);
    }

    void MoveDownToolStripButtonClick(object? sender, EventArgs e)
    {
        MoveSelectedExampleFile(1);
    }

    /// <summary>
    /// Moves the single selected row by offset, -1 for up and +1 for down, ignoring moves past
    /// either end.
    /// </summary>
    void MoveSelectedExampleFile(int offset)
    {
        if (listViewExampleFiles.SelectedItems.Count != 1)
        {
            return;
        }

        var selectedItem = listViewExampleFiles.SelectedItems[0];
        var newIndex = selectedItem.Index + offset;
        if (newIndex < 0 || newIndex >= listViewExampleFiles.Items.Count)
        {
            return;
        }

        listViewExampleFiles.BeginUpdate();
        try
        {
            // Removing before inserting keeps newIndex valid: moving index 1 down gives newIndex
            // 2, and after removal the row goes in after the old index-2 row.
            listViewExampleFiles.Items.RemoveAt(selectedItem.Index);
            listViewExampleFiles.Items.Insert(newIndex, selectedItem);
            selectedItem.Selected = true;
            selectedItem.EnsureVisible();
        }
        finally
        {
            listViewExampleFiles.EndUpdate();
        }

        if (profile != null)
        {
            // Stores the new row order in the profile's file list.
            ResetProfile(profile);
        }

        // Called directly so the move buttons reflect the row's new position, such as disabling
        // move up once it reaches the top.
        ListViewExampleFilesSelectedIndexChanged(listViewExampleFiles, EventArgs.Empty);
    }
}
