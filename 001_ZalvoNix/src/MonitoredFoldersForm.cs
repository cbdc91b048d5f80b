using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

/// <summary>
/// Edits the monitored folders of several profiles at once: the list shows every folder any of
/// the profiles watches; a folder added is added to each of them, a folder removed is removed from
/// each that has it. Nothing changes until OK.
/// </summary>
public sealed class MonitoredFoldersForm : Form
{
    public enum FolderScope
    {
        Selected,
        All
    }

    private readonly ListBox folderList = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, IntegralHeight = false };
    private readonly List<string> originalFolders = new List<string>();
    private List<int> profileIds = new List<int>();
    private FolderScope scope;

    public MonitoredFoldersForm()
    {
        Text = LocalizedStrings.MonitoredFoldersLabel();
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        ShowInTaskbar = false;
        Width = 560;
        Height = 360;

        var tools = new ScalableToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        tools.Items.Add(new ToolStripButton(null, ImageResources.GetBitmap01(), OnAddFolderClick));
        tools.Items.Add(new ToolStripButton(null, ImageResources.GetBitmap21(), OnRemoveFolderClick));

        var okButton = new Button { Text = DialogResult.OK.ToString(), DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
        var cancelButton = new Button { Text = LocalizedStrings.Cancel(), DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        buttons.Controls.Add(cancelButton);
        buttons.Controls.Add(okButton);
        AcceptButton = okButton;
        CancelButton = cancelButton;

        Controls.Add(folderList);
        Controls.Add(tools);
        Controls.Add(buttons);
    }

    public void SetScope(FolderScope value)
    {
        scope = value;
    }

    public void SetProfileIds(List<int> ids)
    {
        profileIds = ids;
        originalFolders.Clear();
        foreach (var profile in GetProfiles())
        {
            foreach (var path in profile.MonitoredFolders.Paths)
            {
                if (!originalFolders.Contains(path)) originalFolders.Add(path);
            }
        }
        folderList.Items.Clear();
        folderList.Items.AddRange(originalFolders.Cast<object>().ToArray());
    }

    /// <summary>
    /// Applies the added and removed folders to the profiles and returns their collection, for the
    /// caller to save.
    /// </summary>
    public Profiles GetUpdatedProfiles()
    {
        var current = folderList.Items.Cast<string>().ToList();
        var removed = originalFolders.Except(current).ToList();
        var added = current.Except(originalFolders).ToList();
        foreach (var profile in GetProfiles())
        {
            profile.MonitoredFolders.Paths.RemoveAll(removed.Contains);
            added.ForEach(profile.MonitoredFolders.Add);
            if (removed.Count > 0 || added.Count > 0) profile.General.ModifiedTime = DateTime.Now;
        }
        return AppSettingsHost.ProfileStore.ProfileCollection;
    }

    private IEnumerable<Profile> GetProfiles()
    {
        // Only the profiles the caller named, for either scope: the caller may have left out the
        // inactive ones.
        return AppSettingsHost.ProfileStore.ProfileCollection.List.Where(profile => profileIds.Contains(profile.General.Id));
    }

    private void OnAddFolderClick(object sender, EventArgs e)
    {
        using (var dialog = new FolderBrowserDialog { SelectedPath = AppSettingsHost.ProfileStore.GetSettings().LastMonitoredFolder })
        {
            if (dialog.ShowDialog(this) != DialogResult.OK) return;
            AppSettingsHost.ProfileStore.GetSettings().LastMonitoredFolder = dialog.SelectedPath;
            if (!folderList.Items.Contains(dialog.SelectedPath)) folderList.Items.Add(dialog.SelectedPath);
        }
    }

    private void OnRemoveFolderClick(object sender, EventArgs e)
    {
        foreach (var item in folderList.SelectedItems.Cast<object>().ToList()) folderList.Items.Remove(item);
    }
}
