using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Checks every profile of the store the way the profile dialog checks one: a profile needs at
/// least one monitored folder.
/// </summary>
public static class ProfileValidator
{
    /// <summary>
    /// True when every profile is valid; otherwise names the invalid ones in a message and
    /// returns false.
    /// </summary>
    public static bool ValidateAll()
    {
        var invalid = AppSettingsHost.ProfileStore.ProfileCollection.List.Where(profile => profile.MonitoredFolders.Paths.Count == 0).Select(profile => profile.General.Name).ToList();
        if (invalid.Count == 0) return true;
        MessageBox.Show(LocalizedStrings.EnterMonitoredFolder() + System.Environment.NewLine + string.Join(System.Environment.NewLine, invalid), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
    }
}
