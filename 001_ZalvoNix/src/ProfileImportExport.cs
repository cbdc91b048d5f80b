/*
 * Imports and exports profile lists through file dialogs and Serializer. ImportProfiles loads a
 * file, merges each profile by name into the shared profile store using the chosen
 * DuplicateResolution, and saves the store once at the end. ExportProfiles writes the list through
 * SaveProfilesToFile and, only on success, opens Explorer with the new file selected.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using PDFShared.Classes;
using System.Windows.Forms;

public sealed partial class ProfileImportExport {
    public void ImportProfiles(DuplicateResolution resolution) {
        using (var dialog = new OpenFileDialog { Filter = ResourceStrings.dje_z2YJPD75FS74XCZXVFKBFE_ejd() }) {
            if (dialog.ShowDialog() != DialogResult.OK ||
                !new Serializer(AppData.GetAppDataPath(dialog.FileName)).Load(out List<Profile> imported)) return;
            // This set is built once before the loop, so only names already in the store count as
            // duplicates; imported profiles that share a name are not checked against each other.
            var existingNames = new HashSet<string>(AppSettingsHost.ProfileStore.ProfileCollection.List.Select(existing => existing.General.Name));
            var now = System.DateTime.Now;
            foreach (var profile in imported) {
                // Every imported profile gets the same timestamp, including ones that are skipped
                // afterwards.
                profile.General.CreationTime = now;
                if (!existingNames.Contains(profile.General.Name)) {
                    AppSettingsHost.ProfileStore.ProfileCollection.Add(profile, now);
                    continue;
                }
                switch (resolution) {
                    case DuplicateResolution.Skip: continue;
                    case DuplicateResolution.Replace:
                        // Removes every stored profile with this name, not just the first, before
                        // the imported one is added.
                        AppSettingsHost.ProfileStore.ProfileCollection.List.RemoveAll(existing => existing.General.Name == profile.General.Name);
                        AppSettingsHost.ProfileStore.ProfileCollection.Add(profile, now);
                        continue;
                    case DuplicateResolution.AddCopy:
                        AppSettingsHost.ProfileStore.ProfileCollection.AddCopy(profile);
                        continue;
                    default:
                        continue;
                }
            }
            // Runs once after the loop, even when every profile was skipped.
            AppSettingsHost.ProfileStore.ProfileCollection.Save();
        }
    }

    public void ExportProfiles(List<Profile> profiles) {
        if (SaveProfilesToFile(profiles, out string fileName)) Process.Start(@"explorer.exe", $@"/select,""{fileName}""");
    }

    public bool SaveProfilesToFile(List<Profile> profiles, out string fileName) {
        bool saved = false;
        // Stays empty unless the save succeeds, so callers should check the return value before
        // using it.
        fileName = string.Empty;
        using (var dialog = new SaveFileDialog { Filter = ResourceStrings.dje_z2YJPD75FS74XCZXVFKBFE_ejd() }) {
            if (dialog.ShowDialog() == DialogResult.OK) {
                // On failure the serializer's error text is shown and false is returned; a
                // cancelled dialog also returns false, with no message.
                if (new Serializer(AppData.GetAppDataPath(dialog.FileName)).TrySave(profiles, out string error, false)) {
                    fileName = dialog.FileName;
                    saved = true;
                } else MessageBox.Show(ResourceStrings.dje_z8AAKQAVCHAEZGCL4ZWNNNYGL5PBJERMR7MT9GWSZR5KHS5A_ejd() + @" Profiles error:" + System.Environment.NewLine + error, ResourceStrings.dje_z246RKEFEXHZ9VEXCFD54F_ejd(), MessageBoxButtons.OK);
            }
        }
        return saved;
    }
}
