/*
 * Flags a tag that parses as a Guid but matches no available sub-profile id.
 */
using PDFShared.Classes;
using System;
using System.Linq;
using System.Windows.Forms;

partial class SubgroupListEditor
{
    private bool IsUnknownSubgroup(string item)
    {
        return Guid.TryParse(item, out var id) && !GetAvailableSubgroups(profile).Any(subgroup => subgroup.Item1 == id);
    }
}
