/*
 * Holds the extra attachment file paths for a send-email task. LoadAttachments fills the list view
 * from the settings, the toolbar buttons add picked files and remove selected ones, and
 * SaveAttachments writes the list back to the settings. Each list item keeps its full path in Tag,
 * which GetAttachmentPaths reads, so every place that adds an item must set Tag.
 * ValidateAttachments checks that same list against the file system.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class AttachmentListControl : UserControl
{
    public AttachmentListControl()
    {
        InitializeComponent();
        // Nothing is selected at start, and the SelectedIndexChanged handler enables the button
        // later.
        removeAttachmentButton.Enabled = false;
    }

    public void SaveAttachments(TaskSettingsSendEmail settings)
    {
        settings.AdditionalAttachmentFilePaths = GetAttachmentPaths();
    }

    public void LoadAttachments(TaskSettingsSendEmail settings)
    {
        SetAttachmentPaths(settings.AdditionalAttachmentFilePaths);
    }

    public bool ValidateAttachments()
    {
        bool isValid = true;
        // All missing files go into one message box and make the method return false; an empty
        // list passes.
        List<string> missingFiles = GetAttachmentPaths().FindAll(path => !File.Exists(path));
        if (missingFiles.Any())
        {
            string fileList = Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, missingFiles);
            MessageBox.Show(LocalizedStrings.GetMissingAttachmentsText() + fileList, LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            isValid = false;
        }
        return isValid;
    }

    private List<string> GetAttachmentPaths()
    {
        return mAttachmentsListView.Items.Cast<ListViewItem>().Select(item => (string)item.Tag).ToList();
    }

    private void addAttachmentButton_Click(object sender, EventArgs e)
    {
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            // The dialog opens at the last file chosen, and the first file picked now is stored
            // for next time.
            openFileDialog.FileName = SettingsManager.Instance.GetSettings().LastEmailAddition;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                SettingsManager.Instance.GetSettings().LastEmailAddition = openFileDialog.FileName;
                List<string> existingPaths = GetAttachmentPaths();
                // A path already in the list is skipped, compared as an exact case-sensitive
                // string.
                foreach (string path in openFileDialog.FileNames.Where(path => !existingPaths.Contains(path)))
                {
                    mAttachmentsListView.Items.Add(new ListViewItem(path) { Tag = path });
                }
            }
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    private void removeAttachmentButton_Click(object sender, EventArgs e)
    {
        // The loop runs backward because each removal shrinks SelectedItems; with three selected,
        // indexes 2, 1 and 0 stay valid.
        for (int i = mAttachmentsListView.SelectedItems.Count - 1; i >= 0; i--)
        {
            mAttachmentsListView.Items.Remove(mAttachmentsListView.SelectedItems[i]);
        }
    }

    private void SetAttachmentPaths(List<string> paths)
    {
        mAttachmentsListView.Items.Clear();
        // Blank or whitespace-only paths from the settings are left out.
        foreach (string path in paths.Where(path => !string.IsNullOrWhiteSpace(path)))
        {
            mAttachmentsListView.Items.Add(new ListViewItem(path) { Tag = path });
        }
    }

    private void mAttachmentsListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        removeAttachmentButton.Enabled = mAttachmentsListView.SelectedItems.Count > 0;
    }
}
