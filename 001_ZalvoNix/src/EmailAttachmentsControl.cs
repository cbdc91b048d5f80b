/*
 * Lets the user keep a list of extra attachment file paths for an email-sending task, where each
 * list item's Tag holds its path. LoadSettings fills the list from the settings and Save writes
 * the current list back, so edits reach the settings only when Save is called. Validate reports
 * listed files that don't exist. The add button appends files picked in a multi-select dialog, and
 * the remove button is enabled only while items are selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using PDFShared.Controls;
using PDFShared.Classes;

public sealed partial class EmailAttachmentsControl : UserControl
{
    #region Constructor

    public EmailAttachmentsControl()
    {
        InitializeComponent();

        // Nothing is selected at start, so removal stays off until the selection-change handler
        // turns it on.
        removeButton.Enabled = false;
    }

    #endregion

    #region Methods

    public void Save(TaskSettingsSendEmail settings)
    {
        settings.AdditionalAttachmentFilePaths = GetAttachmentPaths();
    }

    public void LoadSettings(TaskSettingsSendEmail settings)
    {
        FillList(settings.AdditionalAttachmentFilePaths);
    }
 
    public bool Validate()
    {
        bool isValid = true;
        // File.Exists also returns false for paths it cannot check, so those are reported as
        // missing too.
        var missingPaths = GetAttachmentPaths().FindAll(path => !File.Exists(path)).ToList();
        if (missingPaths.Any())
        {
            // Two leading newlines leave a blank line between the message and the paths, which are
            // listed one per line.
            string pathList = Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, missingPaths);

            MessageBox.Show(ResourceStrings.AttachmentFilesNotFound() + pathList, ResourceStrings.Information(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            isValid = false;
        }
        return isValid;
    }

    #endregion

    #region Private methods

    private List<string> GetAttachmentPaths()
    {
        return attachmentsListView.Items.Cast<ListViewItem>().Select(item => (string)item.Tag).ToList();
    }

    private void AddButton_Click(object sender, System.EventArgs e)
    {
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            // The dialog opens on the file last chosen in the current profile.
            openFileDialog.FileName = AppSettingsHost.ProfileStore.GetCurrent().LastEmailAddition;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                AppSettingsHost.ProfileStore.GetCurrent().LastEmailAddition = openFileDialog.FileName;
                
                var existingPaths = GetAttachmentPaths();
                // Skips paths already listed, using exact, case-sensitive string comparison.
                foreach (var path in openFileDialog.FileNames.Where(p => !existingPaths.Contains(p)))
                    attachmentsListView.Items.Add(new ListViewItem(path) { Tag = path });
            }
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    private void RemoveButton_Click(object sender, System.EventArgs e)
    {
        // Walks the selection backwards because each removal shrinks SelectedItems.
        for (int index = attachmentsListView.SelectedItems.Count - 1; index >= 0; index--)
            attachmentsListView.Items.Remove(attachmentsListView.SelectedItems[index]);
    }

    private void FillList(List<string> paths)
    {           
        attachmentsListView.Items.Clear();
        // Blank or whitespace-only entries from the settings are dropped, but duplicates are kept.
        foreach (string path in paths.Where(p => !string.IsNullOrWhiteSpace(p)))
            attachmentsListView.Items.Add(new ListViewItem(path) { Tag = path });
    }

    private void AttachmentsListView_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        removeButton.Enabled = attachmentsListView.SelectedItems.Count > 0;
    }     

    #endregion
}
