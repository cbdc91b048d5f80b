/*
 * Keeps the list of extra attachment file paths for an email task setting. SetControlValues loads
 * the paths into the list view, the add and remove buttons edit the list, and GetControlValues
 * writes it back to the settings object. Each list item carries its full path in Tag, which
 * GetFileList reads, so every item has to be created with Tag set. IsValid checks that each listed
 * file still exists on disk and names any missing ones in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileEmailAdditionalStaticFiles : UserControl
    {
        public ucProfileEmailAdditionalStaticFiles()
        {
            InitializeComponent();

            // Nothing is selected right after construction, so the remove button starts disabled;
            // lvFiles_SelectedIndexChanged toggles it from then on.
            btnRemove.Enabled = false;
        }

        public void GetControlValues(PDFShared.Classes.TaskSettingsSendEmail taskSettings)
        {
            taskSettings.AdditionalAttachmentFilePaths = GetFileList();
        }

        public void SetControlValues(PDFShared.Classes.TaskSettingsSendEmail taskSettings)
        {
            FillFileList(taskSettings.AdditionalAttachmentFilePaths);
        }

        public bool IsValid()
        {
            bool rc = true;

            // Existence is checked at validation time, so a file deleted after it was added fails
            // here; an empty list has no missing files and passes.
            List<string> missingFiles = GetFileList().FindAll(f => !System.IO.File.Exists(f));
            if (missingFiles.Any())
            {
                var missingFilesText = Environment.NewLine + Environment.NewLine + String.Join(Environment.NewLine, missingFiles);
                MessageBox.Show(global::ZalvoNix.GlobalStrings.FolgendeAlsAnhangVorgeseheneDateien + missingFilesText, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                rc = false;
            }

            return rc;
        }

        private List<string> GetFileList()
        {
            // Reads each item's Tag rather than its text; an item added without a Tag would give
            // null here.
            return lvFiles.Items.Cast<ListViewItem>().Select(i => (string)i.Tag).ToList();
        }

        private void btnSelectFiles_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Preloads the dialog with the file name remembered in app settings, and the next
                // line stores the new choice for the next time the dialog opens.
                dlgSelectFiles.FileName = App.Instance.Settings.LastEmailAddition;
                if (dlgSelectFiles.ShowDialog() == DialogResult.OK)
                {
                    App.Instance.Settings.LastEmailAddition = dlgSelectFiles.FileName;

                    var prevFiles = GetFileList();
                    // prevFiles is taken before the loop, and paths already listed are skipped by
                    // exact string comparison, so picking the same file twice adds it once.
                    foreach (string fileName in dlgSelectFiles.FileNames.Where(f => !prevFiles.Contains(f)))
                    {
                        lvFiles.Items.Add(new ListViewItem(fileName) { Tag = fileName });
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnRemoveFiles_Click(object sender, EventArgs e)
        {
            // Walks SelectedItems from the end because each removal shrinks that collection; a
            // forward index would skip every other selected item.
            for (int i = lvFiles.SelectedItems.Count - 1; i >= 0; i--)
            {
                lvFiles.Items.Remove(lvFiles.SelectedItems[i]);
            }
        }

        private void FillFileList(List<string> fileList)
        {
            lvFiles.Items.Clear();

            // Blank or whitespace-only entries are dropped; a null fileList makes Where throw.
            foreach (string filepath in fileList.Where(s => !String.IsNullOrWhiteSpace(s)))
            {
                var item = new ListViewItem(filepath);
                item.Tag = filepath;
                lvFiles.Items.Add(item);
            }
        }

        private void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRemove.Enabled = (lvFiles.SelectedItems.Count > 0);
        }
    }
}
