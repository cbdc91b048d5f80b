/*
 * Edits the list of example file paths of a profile through a list view whose items keep each path
 * in their Tag. SetControlValues stores the profile and builds the list from its ExampleFiles.
 * Adding and removing then change both the profile's list and the view, and GetControlValues
 * rewrites ExampleFiles from the view's items. SetControlValues must run before any add or remove,
 * because both use the stored profile.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Classes;
using PDFShared.Classes;
using ZalvoNix.Interfaces;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileExampleFiles : UserControl, IProfileSettingsView
    {
        private Profile _profile;

        public ucProfileExampleFiles()
        {
            InitializeComponent();
            // Nothing is selected at start, so removal begins disabled until the selection handler
            // turns it on.
            btnRemove.Enabled = false;
        }

        public void GetControlValues(Profile profile)
        {
            // Rebuilt from the item Tags, so the profile's order follows the list, and blank paths
            // that FillFileList skipped do not come back.
            profile.ExampleFiles.Clear();
            for (int i = 0; i < lvFiles.Items.Count; i++)
            {
                profile.ExampleFiles.Add((string)lvFiles.Items[i].Tag);
            }
        }

        public void SetControlValues(Profile profile)
        {
            _profile = profile;

            FillFileList();
        }

        public bool IsValid(Profile profile)
        {
            // An empty list is invalid; with zero items the user sees a notice and false is
            // returned.
            var result = lvFiles.Items.Count > 0;

            if (!result)
            {
                MessageBox.Show(GlobalStrings.DieListeDerBeispieldateien, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return result;
        }

        public string GetFormattedCaption(string caption)
        {
            // The caption is a format string whose {0} receives the file count, e.g. "Files ({0})"
            // with 3 items gives "Files (3)".
            return string.Format(caption, lvFiles.Items.Count);
        }

        private void btnSelectFiles_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                dlgSelectFiles.Filter = GlobalStrings.PDFDateien;
                // Preselects the last chosen file from the settings so the dialog opens there.
                dlgSelectFiles.FileName = App.Instance.Settings.LastExampleFile;

                if (dlgSelectFiles.ShowDialog() == DialogResult.OK)
                {
                    App.Instance.Settings.LastExampleFile = dlgSelectFiles.FileName;
                    // Only paths not yet in ExampleFiles are appended, so picking a file that is
                    // already listed keeps a single entry; the view is then rebuilt from the
                    // profile.
                    _profile.ExampleFiles.AddRange(dlgSelectFiles.FileNames.Where(f => !_profile.ExampleFiles.Contains(f)));
                    FillFileList();
                }
            }
            finally
            {
                // Restores the cursor even if the dialog or the list update throws.
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnRemoveFiles_Click(object sender, EventArgs e)
        {
            RemoveSelectedItems();
        }

        private void RemoveSelectedItems()
        {
            // Runs from the last selected item down, because each removal shrinks SelectedItems.
            // ExampleFiles loses the item's path (its Tag) before the item leaves the list.
            for (var i = lvFiles.SelectedItems.Count - 1; i >= 0; i--)
            {
                _profile.ExampleFiles.Remove((string)lvFiles.SelectedItems[i].Tag);
                lvFiles.Items.Remove(lvFiles.SelectedItems[i]);
            }
        }

        private void FillFileList()
        {
            lvFiles.Items.Clear();
            // Blank or whitespace-only paths are skipped; each item shows its path and keeps it in
            // Tag for removal and GetControlValues.
            foreach (var path in _profile.ExampleFiles.Where(s => !string.IsNullOrWhiteSpace(s)))
            {
                lvFiles.Items.Add(
                    new ListViewItem(path)
                    {
                        Tag = path
                    });
            }
        }

        private void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRemove.Enabled = lvFiles.SelectedItems.Count > 0;
        }

        private void lvFiles_KeyUp(object sender, KeyEventArgs e)
        {
            // Does not check btnRemove.Enabled; with nothing selected the removal loop does
            // nothing.
            if (e.KeyCode == Keys.Delete)
            {
                RemoveSelectedItems();
            }
        }
    }
}
