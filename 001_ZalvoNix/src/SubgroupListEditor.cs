/*
 * Edits an ordered list of entries, each either a file path or a sub-profile Guid, shown in a
 * single-column list view. Each item's tag holds the path or the id string, and its text holds the
 * path or the sub-profile name. LoadItems must run first: it stores the profile and three option
 * flags that GetAvailableSubgroups, Validate and the toolbar handlers read later, then fills and
 * validates the list. CollectItemTags is the read path for callers and handlers alike, and it
 * purges empty-Guid entries each time it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class SubgroupListEditor : UserControl
{
    /// <summary>
    /// Null until LoadItems runs; while it is null, Validate returns true without checking
    /// anything.
    /// </summary>
    private Profile profile;
    /// <summary>
    /// When set, the current profile's own id is offered as a choice, labelled with
    /// CurrentProfileText.
    /// </summary>
    private bool includeCurrentProfile;
    /// <summary>
    /// When set, LoadItems appends the current profile's id if it is missing, and
    /// RemoveButton_Click will not remove that entry.
    /// </summary>
    private bool keepCurrentProfile;
    private bool useFileFilter;

    public SubgroupListEditor()
    {
        InitializeComponent();
    }

    public void SetToolStripVisible(bool visible)
    {
        toolStrip.Visible = visible;
    }

    /// <summary>
    /// Drops entries whose tag parses as the empty Guid before reading tags, so calling this
    /// mutates the list.
    /// </summary>
    public List<string> CollectItemTags()
    {
        // Materialising with ToList before removing avoids changing the Items collection while it
        // is being enumerated.
        itemListView.Items.Cast<ListViewItem>()
            .Where(HasEmptyGuidTag)
            .ToList()
            .ForEach(RemoveItem);

        // Tags come back in display order, so the reordering done by the move buttons is kept.
        return itemListView.Items.Cast<ListViewItem>()
            .Select(GetItemTag)
            .ToList();
    }

    public void LoadItems(List<string> items, Profile currentProfile, bool addCurrentProfile, bool lockCurrentProfile, bool applyFileFilter)
    {
        profile = currentProfile;
        includeCurrentProfile = addCurrentProfile;
        keepCurrentProfile = lockCurrentProfile;
        useFileFilter = applyFileFilter;

        itemListView.Items.Clear();

        // Works on a copy, so appending the current profile's id leaves the caller's list
        // untouched.
        var entries = items.ToList();

        if (keepCurrentProfile && !items.Any(item => item == currentProfile.General.SecondaryId.ToString()))
        {
            entries.Add(currentProfile.General.SecondaryId.ToString());
        }

        var subgroups = GetAvailableSubgroups(currentProfile);

        entries.Select(entry =>
        {
            // id.ToString() writes the tag in the standard hyphenated form, whatever spelling the
            // input used.
            if (Guid.TryParse(entry, out var id))
            {
                // No match yields a default tuple; an unknown id then keeps its own id as tag and
                // label, so Validate reports it as unknown.
                var match = subgroups.FirstOrDefault(subgroup => subgroup.Item1 == id);
                return (id.ToString(), match.Item2 ?? entry);
            }
            else
            {
                return (entry, entry);
            }
        })
        .ToList().ForEach(entry =>
        {
            // Add returns the new item, so its tag is set on that same item.
            itemListView.Items.Add(entry.Item2).Tag = entry.Item1;
        });

        // The list was just cleared, so nothing is selected and the remove and move buttons turn
        // off.
        UpdateButtonStates();
        Validate();
    }
    /// <summary>
    /// Hides Control.Validate. It shows at most one message: the unknown sub-profile check is
    /// reported only when every file path exists.
    /// </summary>
    public new bool Validate()
    {
        var isValid = true;

        if (profile == null)
        {
            return true;
        }

        // CollectItemTags purges empty-Guid entries here; ids with no known sub-profile stay
        // listed for the unknown check.
        var missingFiles = CollectItemTags().Where(item => !Guid.TryParse(item, out _) && !File.Exists(item)).ToList();
        var unknownSubgroups = CollectItemTags().Where(IsUnknownSubgroup).ToList();

        if (isValid && missingFiles.Any())
        {
            isValid = false;
            MessageBox.Show(LocalizedStrings.LocalizedText40() + EncodedStrings.Get(25302264) + Environment.NewLine + string.Join(Environment.NewLine, missingFiles), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        if (isValid && unknownSubgroups.Any())
        {
            isValid = false;
            MessageBox.Show(LocalizedStrings.LocalizedText452() + EncodedStrings.Get(25302264) + Environment.NewLine + string.Join(Environment.NewLine, unknownSubgroups), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        return isValid;
    }
    /// <summary>
    /// Rebuilt on each call from FileGroup.SecondarySubgroups as (id, name) pairs, so it follows
    /// the profile's current sub-profiles.
    /// </summary>
    private List<(Guid, string)> GetAvailableSubgroups(Profile currentProfile)
    {
        var subgroups =
            currentProfile.FileGroup.SecondarySubgroups.Select(subgroup => new { subgroup.Profile.General.SecondaryId, subgroup.Profile.General.Name })
            .Select(entry => (entry.SecondaryId, entry.Name))
            .ToList();

        if (includeCurrentProfile)
        {
            subgroups.Add(new ValueTuple<Guid, string>(currentProfile.General.SecondaryId, LocalizedStrings.CurrentProfileText()));
        }

        return subgroups;
    }

    private void ItemListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        UpdateButtonStates();
    }

    private void UpdateButtonStates()
    {
        removeButton.Enabled = itemListView.SelectedItems.Count > 0;
        // Only the first selected item decides this; index 0 cannot move up, and the last index
        // cannot move down.
        moveUpButton.Enabled = itemListView.SelectedItems.Count > 0 && itemListView.SelectedItems[0].Index > 0;
        moveDownButton.Enabled = itemListView.SelectedItems.Count > 0 && itemListView.SelectedItems[0].Index < itemListView.Items.Count - 1;
    }

    private void AddFileButton_Click(object sender, EventArgs e)
    {
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            // An empty filter lets the dialog show every file.
            openFileDialog.Filter = useFileFilter ? LocalizedStrings.FileDialogFilter() : string.Empty;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                var existingTags = CollectItemTags();

                // Exact string comparison: a path already present is skipped, while the same path
                // spelled in different letter case is added again.
                foreach (var fileName in openFileDialog.FileNames.Where(name => !existingTags.Contains(name)))
                {
                    itemListView.Items.Add(fileName).Tag = fileName;
                }
            }
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    private void AddSubgroupButton_Click(object sender, EventArgs e)
    {
        using (var pickerForm = new SubgroupPickerForm())
        {
            // Ids already in the list are passed in so the picker can show them as checked.
            var selectedIds = CollectItemTags().Where(tag => Guid.TryParse(tag, out _)).Select(tag => Guid.Parse(tag)).ToList();
            pickerForm.LoadItems(profile, selectedIds, includeCurrentProfile);

            if (pickerForm.ShowDialog() == DialogResult.OK)
            {
                selectedIds = pickerForm.GetCheckedIds();
                var subgroups = GetAvailableSubgroups(profile);

                foreach (var id in selectedIds)
                {
                    var match = subgroups.FirstOrDefault(subgroup => subgroup.Item1 == id);
                    // The label is the name from the available list, and the tag is the id in
                    // standard string form.
                    itemListView.Items.Add(match.Item2).Tag = match.Item1.ToString();
                }
            }
        }
    }

    private void RemoveButton_Click(object sender, EventArgs e)
    {
        var selectedItems = itemListView.SelectedItems.Cast<ListViewItem>().ToList();

        // The current profile's entry stays in the list even when it is selected.
        if(keepCurrentProfile)
            selectedItems.RemoveAll(item => (string)item.Tag == profile.General.SecondaryId.ToString());


        selectedItems.ForEach(item => itemListView.Items.Remove(item));
    }

    private void MoveUpButton_Click(object sender, EventArgs e)
    {
        if (itemListView.SelectedItems.Count == 0)
        {
            return;
        }

        var selectedItem = itemListView.SelectedItems[0];
        var index = selectedItem.Index;
        // Removes and reinserts at index minus one; for example, the item at 2 is removed and
        // inserted at 1, and its neighbour shifts down to 2.
        itemListView.Items.RemoveAt(index);
        itemListView.Items.Insert(--index, selectedItem);
    }

    private void MoveDownButton_Click(object sender, EventArgs e)
    {
        if (itemListView.SelectedItems.Count == 0)
        {
            return;
        }

        var selectedItem = itemListView.SelectedItems[0];
        var index = selectedItem.Index;
        itemListView.Items.RemoveAt(index);
        // After the removal, index plus one lands one place lower; for example, in three items,
        // the item at 1 goes to 2.
        itemListView.Items.Insert(++index, selectedItem);
    }

    private void ItemListView_ClientSizeChanged(object sender, EventArgs e)
    {
        // The scroll bar width is subtracted so the single column fills the view without needing a
        // horizontal scroll bar.
        itemListView.Columns[0].Width = itemListView.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
    }
}
