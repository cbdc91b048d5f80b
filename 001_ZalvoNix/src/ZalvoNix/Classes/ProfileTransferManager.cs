/*
 * Imports profiles from a JSON file chosen in a file dialog and exports them to one. Import merges
 * the loaded profiles into the application's profile list and resolves name clashes according to
 * the caller's option. It then saves the whole list once at the end. Export writes the profiles
 * and reports failures in a message box. ExportAndShowInExplorer opens Explorer with the new file
 * selected only when Export succeeds.
 */
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

namespace ZalvoNix.Classes
{
    public class ProfileTransferManager
    {
        public enum OptionIfExists { Overwrite, AddAsCopy, Skip };

        public void Import(OptionIfExists optionIfExists)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = GlobalStrings.JSONDateien;
                List<Profile> importedProfiles;
                // Cancelling the dialog or a failed load ends the import before the profile list
                // is touched or saved.
                if (dlg.ShowDialog() != DialogResult.OK || !new Serializer(AppData.GetAppDataPath(dlg.FileName)).Load(out importedProfiles)) return;
                // Built once before the loop, so it holds only the names that existed before the
                // import started. Profiles added during this loop are not in it.
                var existingProfileNames = new HashSet<string>(App.Instance.Profiles.List.Select(p => p.General.Name)); 
                var createTime = DateTime.Now;

                foreach (var importedProfile in importedProfiles)
                {
                    // Every profile from one import gets the same creation time.
                    importedProfile.General.CreationTime = createTime;

                    if (existingProfileNames.Contains(importedProfile.General.Name))
                        switch(optionIfExists)
                        {
                            case OptionIfExists.Skip: break;
                            // Every existing profile with this name is removed before the imported
                            // one is added, so two old profiles with that name are both replaced
                            // by one.
                            case OptionIfExists.Overwrite: App.Instance.Profiles.List.RemoveAll(p => p.General.Name == importedProfile.General.Name); App.Instance.Profiles.Add(importedProfile, createTime); break;
                            case OptionIfExists.AddAsCopy: App.Instance.Profiles.AddCopy(importedProfile); break;
                        }
                    else App.Instance.Profiles.Add(importedProfile, createTime); 
                }

                App.Instance.Profiles.Save();
            }
        }

        public void ExportAndShowInExplorer(List<Profile> profiles)
        {
            if (Export(profiles, out string fileName))
                Process.Start("explorer.exe", string.Format("/select,\"{0}\"", fileName));
        }

        public bool Export(List<Profile> profiles, out string fileName)
        {
            var result = false;
            fileName = "";

            using (var dlg = new SaveFileDialog())
            {
                dlg.Filter = GlobalStrings.JSONDateien;

                if (dlg.ShowDialog() == DialogResult.OK)
                {

                    // The final false argument is passed on to the serializer's save. If saving
                    // fails, fileName stays empty and the result stays false.
                    if (new Serializer(AppData.GetAppDataPath(dlg.FileName)).TrySave(profiles, out string errorMessage, false))
                    {
                        fileName = dlg.FileName;
                        result = true;
                    }
                    else MessageBox.Show(GlobalStrings.FehlerBeimSpeichernDerProfile + ":" + Environment.NewLine + errorMessage, GlobalStrings.Fehler, MessageBoxButtons.OK);
                }
            }

            return result;
        }
    }
}
