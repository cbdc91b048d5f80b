/*
 * Lets the user keep a profile's list of example file paths in a list view. Add binds a profile
 * and fills the view from its ExampleFiles, and the add, edit and remove actions then change that
 * bound list and the view together. Add must run before any toolbar, key or double-click action,
 * because those handlers use the bound profile. Save writes the view's item Tags back into a given
 * profile, Contains reports whether any file is listed, and Translate puts the file count into a
 * format string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class ExampleFilesPanel : UserControl, IProfileEditor
{
    /// <summary>
    /// Set by Add. The handlers read and change its ExampleFiles in place.
    /// </summary>
    private Profile profile;

    public ExampleFilesPanel()
    {
        InitializeComponent();
        // Edit and Remove stay off until the selection handler enables them.
        tlbEdit.Enabled = tlbRemove.Enabled = false;
    }

    public void Save(Profile targetProfile)
    {
        // The target is rebuilt from the view's Tags in display order. Blank entries that
        // RefreshList hides are not carried over, so a profile holding "a", " ", "b" saves as "a",
        // "b".
        targetProfile.ExampleFiles.Clear();

        for (int i = 0; i < lstExampleFiles.Items.Count; i++)
        {
            targetProfile.ExampleFiles.Add((string)lstExampleFiles.Items[i].Tag);
        }
    }

    public void Add(Profile targetProfile)
    {
        profile = targetProfile;
        RefreshList();
    }

    public bool Contains(Profile targetProfile)
    {
        // An empty list returns false after an information box is shown.
        var hasFiles = lstExampleFiles.Items.Count > 0;

        if (!hasFiles)
        {
            MessageBox.Show(ResourceStrings.NoExampleFilesMessage(), ResourceStrings.ExampleFilesCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        
        return hasFiles;
    }

    public string Translate(string format)
    {
        // The count fills the {0} placeholder, so "{0} files" with three items gives "3 files".
        return string.Format(format, lstExampleFiles.Items.Count);
    }

    private void tlbAddFiles_Click(object sender, EventArgs e)
    {
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            openFileDialog.Filter = ResourceStrings.PdfFilesFilter();
            // The dialog opens at the last chosen file kept in shared settings, and after OK the
            // first chosen name is stored back there.
            openFileDialog.FileName = AppSettingsHost.ProfileStore.GetSettings().LastExampleFile;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                AppSettingsHost.ProfileStore.GetSettings().LastExampleFile = openFileDialog.FileName;
                profile.ExampleFiles.AddRange(openFileDialog.FileNames.Where(fileName => !profile.ExampleFiles.Contains(fileName)));
                RefreshList();
            }
        }
        finally
        {
            // The finally block restores the cursor even if the dialog or settings access throws.
            Cursor.Current = Cursors.Default;
        }
    }

    private void tlbRemove_Click(object sender, EventArgs e)
    {
        RemoveSelected();
    }

    /// <summary>
    /// Walks the selection from the last item down, so removing an item never shifts the index of a
    /// selected item still to be handled. The path is taken from the item's Tag, so blank entries
    /// skipped by RefreshList do not shift which file is removed from the profile.
    /// </summary>
    private void RemoveSelected()
    {
        for (var i = lstExampleFiles.SelectedItems.Count - 1; i >= 0; i--)
        {
            profile.ExampleFiles.Remove((string)lstExampleFiles.SelectedItems[i].Tag);
            lstExampleFiles.Items.Remove(lstExampleFiles.SelectedItems[i]);
        }
    }

    private void RefreshList()
    {
        // The view is rebuilt from the profile each time. Null or whitespace entries stay in the
        // profile but get no item.
        lstExampleFiles.Items.Clear();

        foreach (string file in
            profile.ExampleFiles.Where(entry => !string.IsNullOrWhiteSpace(entry)))
        {
            lstExampleFiles.Items.Add(new ListViewItem(file) { Tag = file });
        }
    }

    private void lstExampleFiles_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Edit needs exactly one selected item, because EditSelected acts only on the first
        // selected item.
        tlbEdit.Enabled = lstExampleFiles.SelectedItems.Count == 1;
        tlbRemove.Enabled = lstExampleFiles.SelectedItems.Count > 0;
    }

    private void lstExampleFiles_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            RemoveSelected();
        }

        if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
        {
            // Ctrl+A selects every item.
            lstExampleFiles.Items.Cast<ListViewItem>().ToList().ForEach(item => item.Selected = true);
        }
    }

    private void tlbAddNew_Click(object sender, EventArgs e)
    {
        using (var dialog = new PathInputDialog()
        {
        })
        {
            dialog.ConfigurePrompt(PathInputDialog.PromptKind.Add, PickerKind.File);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Surrounding spaces and quotes are removed, so "C:\a.pdf" in quotes becomes
                // C:\a.pdf. The path is added only if the profile does not already hold it.
                var newPath = dialog.GetPath().Trim(new[] { ' ', '"', '\'' });
                if (newPath != null && !profile.ExampleFiles.Contains(newPath))
                {
                    profile.ExampleFiles.Add(newPath);
                    RefreshList();
                }
            }
        }
    }

    private void tlbEdit_Click(object sender, EventArgs e)
    {
        EditSelected();
    }

    private void EditSelected()
    {
        if (lstExampleFiles.SelectedItems.Count == 0)
        {
            return;
        }

        // The Tag holds the old path, which is used to find the matching profile entry.
        var selectedPath = lstExampleFiles.SelectedItems[0].Tag as string;
        using (var dialog = new PathInputDialog())
        {
            dialog.SetPath(selectedPath);
            dialog.ConfigurePrompt(PathInputDialog.PromptKind.Edit, PickerKind.File);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var editedPath = dialog.GetPath();
                if (editedPath != null)
                {
                    // The profile entry is replaced only if the old path is found, but the list
                    // item is updated in both cases.
                    var index = profile.ExampleFiles.IndexOf(selectedPath);
                    if (index >= 0)
                    {
                        profile.ExampleFiles[index] = editedPath;
                    }
                    lstExampleFiles.SelectedItems[0].Tag = editedPath;
                    lstExampleFiles.SelectedItems[0].Text = editedPath;
                }
            }
        }
    }

    private void lstExampleFiles_SizeChanged(object sender, EventArgs e)
    {
        //auto-resize the column width
        if (lstExampleFiles.Columns[0].Width < lstExampleFiles.ClientSize.Width - SystemInformation.VerticalScrollBarWidth)
        {
            lstExampleFiles.Columns[0].Width = lstExampleFiles.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
        }
    }

    private void lstExampleFiles_DoubleClick(object sender, EventArgs e)
    {
        if (lstExampleFiles.SelectedItems.Count > 0)
        {
            EditSelected();
        }
    }
}
