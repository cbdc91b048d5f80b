using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// The list actions the main window hands to LINQ and ForEach over its profile items.
    /// </summary>
    private sealed class DelegateCache
    {
        public static readonly DelegateCache Instance = new DelegateCache();

        internal bool IsProfileItem(ListViewItem item) => item.Tag is Profile;

        internal void RefreshStatusTimes(ListViewItem item)
        {
            var profile = (Profile)item.Tag;
            item.SubItems[3].Text = profile.Status.GetLastApplicationTime(AppData.OriginalCulture);
            item.SubItems[4].Text = profile.Status.GetLastCaughtUpTime(AppData.OriginalCulture);
        }

        internal bool IsActiveProfile(Profile profile) => profile.General.Active;

        internal bool IsEnabledProfile(Profile profile) => profile.General.Active;

        internal void SelectItem(ListViewItem item) => item.Selected = true;

        internal void MarkSelected(ListViewItem item) => item.Selected = true;

        internal void UnmarkItem(ListViewItem item) => item.Selected = false;

        internal void DeselectItem(ListViewItem item)
        {
            item.Selected = false;
            item.Focused = false;
        }

        internal bool IsItemSelected(ListViewItem item) => item.Selected;

        internal Profile AsProfile(ListViewItem item) => (Profile)item.Tag;

        internal Profile AsProfileOfItem(ListViewItem item) => (Profile)item.Tag;

        internal Profile ToProfile(ListViewItem item) => (Profile)item.Tag;
    }

    private void AppData_MainFormLoadedEvent(object sender, EventArgs e)
    {
        // The loader reports from a worker thread; the results area is redrawn on the UI thread.
        if (!IsDisposed && IsHandleCreated) BeginInvoke(new Action(profileAreaPanel.RefreshResults));
    }
}
