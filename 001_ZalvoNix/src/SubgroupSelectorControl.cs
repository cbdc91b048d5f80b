using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The subgroups of a profile's file group, each with a check box; the checked ones are the
/// subgroups whose files go along.
/// </summary>
public class SubgroupSelectorControl : UserControl
{
    private readonly CheckedListBox listBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
    private readonly List<Guid> ids = new List<Guid>();

    public SubgroupSelectorControl()
    {
        Controls.Add(listBox);
    }

    /// <summary>
    /// Lists the subgroups by name (the profile itself last when includeCurrent) and checks those
    /// whose id is in checkedIds.
    /// </summary>
    public void LoadSubgroups(List<Guid> checkedIds, Profile profile, bool includeCurrent)
    {
        listBox.Items.Clear();
        ids.Clear();
        var subgroups = profile.FileGroup.SecondarySubgroups.Select(s => (s.Profile.General.SecondaryId, s.Profile.General.Name)).OrderBy(s => s.Name).ToList();
        if (includeCurrent)
        {
            subgroups.Add((profile.General.SecondaryId, profile.General.Name));
        }
        foreach (var (id, name) in subgroups)
        {
            ids.Add(id);
            listBox.Items.Add(name, checkedIds != null && checkedIds.Contains(id));
        }
    }

    public List<Guid> GetCheckedIds()
    {
        return listBox.CheckedIndices.Cast<int>().Select(i => ids[i]).ToList();
    }
}
