/*
 * Imports and exports profile files through file dialogs, and answers folder checks used when
 * moving or merging profile folders. An import first picks a path by profile format: legacy files
 * are converted item by item, while newer files are read as an export bundle or a serialized list
 * and then upgraded. Both import paths merge into Core.Instance.UserProfiles by name under an
 * ImportMode, save once, and then report warnings in a message box. Export writes a dependency
 * bundle and can reveal the saved file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;


public sealed partial class ImportSaveDialogHelper
{
    public ImportSaveDialogHelper()
    {
    }


    /// <summary>
    /// Returns false when the source is missing or the destination already holds files at its top
    /// level; a missing destination, or one with only subfolders, counts as empty.
    /// </summary>
    public static bool IsDestinationEmpty(string sourceFolder, string destinationFolder)
    {

        if (!Directory.Exists(sourceFolder))
            return false;

        if (Directory.Exists(destinationFolder) && new DirectoryInfo(destinationFolder).GetFiles().Any())
            return false;

        return true;
    }

    /// <summary>
    /// A merge needs both folders to exist, files in the destination, a destination that is not a
    /// profiles folder and a source that is one; any purchased or trial flag rules it out first.
    /// </summary>
    public static bool CanMergeFolders(string sourceFolder, string destinationFolder, bool isPurchased, bool isTrial)
    {
        if (isPurchased || isTrial)
            return false;

        if (!Directory.Exists(sourceFolder) || !Directory.Exists(destinationFolder))
            return false;

        if (!new DirectoryInfo(destinationFolder).GetFiles().Any())
            return false;

        if (IsProfilesPath(destinationFolder))
            return false;

        return IsProfilesPath(sourceFolder);
    }

    /// <summary>
    /// Either of the two file names marks the folder as a profiles folder; only the folder itself
    /// is checked, not subfolders.
    /// </summary>
    private static bool IsProfilesPath(string folder)
    {
        return File.Exists(Path.Combine(folder, "0_Profiles.dje")) || File.Exists(Path.Combine(folder, "0_Profiles.dat"));//if folder contains "0_Profiles.dat" file it is the profiles folder
    }


    /// <summary>
    /// Only two results are possible: 1 when the converter detects the legacy format, otherwise 2.
    /// </summary>
    public static int GetProfileVersion(string filePath)
    {
        if (!V1ProfileConverter.GetIsV1Format(filePath))
            return 2;

        return 1;
    }

    public void ImportProfileFromDialog(ImportMode mode)
    {

        using var dialog = new OpenFileDialog();
        dialog.Filter = LocalizedStrings.GetResourceString25372866();

        if (dialog.ShowDialog() != DialogResult.OK)
            return;


        ImportProfile(mode, dialog.FileName);
    }

    /// <summary>
    /// Version 1 goes to the legacy importer with deactivation off; every other value goes to the
    /// newer importer.
    /// </summary>
    public void ImportProfile(ImportMode mode, string fileName)
    {
        switch (GetProfileVersion(fileName))
        {
            case 1:
                ImportLegacyProfiles(mode, fileName, false);
                
                break;
            default:     
                ImportV4Profiles(mode, fileName);
                break;
        }
    }

    /// <summary>
    /// Computes how many profiles an import would add under the given mode. Names are compared
    /// against the existing names only, so two equal new names both count. Example: existing A,B
    /// and new A,C gives 1 for Skip (C), 1 for Replace (A swaps out, C adds) and 2 for AddCopy (a
    /// copy of A plus C).
    /// </summary>
    public static int CountUntilDuplicateName(IEnumerable<string> existingNames, IEnumerable<string> newNames, ImportMode mode)
    {
        var names = existingNames.ToList();
        var nameSet = new HashSet<string>(names);
        var initialCount = names.Count;
        var copyCount = 0;

        foreach (var name in newNames)//new profiles
        {
            //check for duplicate profile names
            if (!nameSet.Contains(name))
            {
                names.Add(name);

                continue;
            }

            switch (mode)
            {
                // Removing and re-adding leaves the count unchanged, so a replaced name adds
                // nothing.
                case ImportMode.Replace://replace the existing duplicates with the new profile
                    names.RemoveAll(file => file == name);//remove the older duplicates
                    names.Add(name);

                    continue;
                // A copy adds a profile under another name, so it is tallied apart from the name
                // list.
                case ImportMode.AddCopy://the profile is added as a copy with a new name
                    copyCount++;
                    continue;
                default://do not make any changes
                    break;
            }
        }

        // The net growth of the list plus the copies is the number of new profiles.
        return names.Count + copyCount - initialCount;
    }

    /// <summary>
    /// Passes the current count and the expected additions to the demo limit check, so a purchased
    /// licence or a small enough import is allowed.
    /// </summary>
    public static bool CanImportProfiles(bool isPurchased, IEnumerable<string> existingNames, IEnumerable<string> newNames, ImportMode mode)
    {
        var names = existingNames.ToList();

        var addedCount = CountUntilDuplicateName(names, newNames, mode);

        return DemoProfileLimit.CanAddProfiles(isPurchased, names.Count, addedCount);
    }

    /// <summary>
    /// Steps run in order: read, reject corrupt tasks, check the demo limit, confirm newer
    /// versions, upgrade, restore dependencies, merge and save, then report. Any early return
    /// leaves the stored profiles untouched.
    /// </summary>
    private void ImportV4Profiles(ImportMode mode, string filePath)
    {

        var path = AppData.GetAppDataPath(filePath);

        // 1) Try the unified bundle format first.
        List<Profile> profiles;
        // A bundle is tried first because only a bundle carries the dependencies that
        // RestoreDependencies puts back later.
        var bundle = TryReadBundle(path);
        if (bundle != null)
        {
            profiles = bundle.List ?? new List<Profile>();
            if (profiles.Count == 0)
            {
                ShowNoProfilesFoundPopup();
                return;
            }
        }
        else
        {
            // 2) Fall through to raw v4 deserialisation.
            var serializer = new Serializer(path);
            // Without a bundle, the file may hold a bare profile list or a container with a List;
            // an empty or unreadable container shows the same popup.
            if (serializer.CanDeserialize<List<Profile>>())
            {
                if (!serializer.Load(out profiles))
                {
                    ShowNoProfilesFoundPopup();
                    return;
                }
            }
            else if (serializer.Load(out Profiles loadedProfiles) && loadedProfiles?.List?.Count > 0)
            {
                profiles = loadedProfiles.List;
            }
            else
            {
                ShowNoProfilesFoundPopup();
                return;
            }
        }

        // A null task or a task whose type is None aborts the whole import, not just that profile.
        if (profiles.Any(item => item != null && item.Tasks != null && item.Tasks.List != null && item.Tasks.List.Any(t => t == null || t.GetTaskType() == TaskSettings.Types.None)))
        {
            //file has corrupted profile(s) that cannot be imported so abort the process
            System.Windows.Forms.MessageBox.Show(LocalizedStrings.GetResourceString25376459(), LocalizedStrings.GetErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);

            return;
        }

        var isPurchased = Core.Instance.GetPdfManager().IsPurchased;

        // Null profiles or names count as empty names in the limit check.
        if (!CanImportProfiles(isPurchased, Core.Instance.UserProfiles.List.Select(item => item.General.Name), profiles.Select(item => item?.General?.Name ?? string.Empty), mode))
        {
            System.Windows.Forms.MessageBox.Show(LocalizedStrings.GetDemoProfileLimitText(), EncodedStrings.Get(25299535), MessageBoxButtons.OK, MessageBoxIcon.Information);

            return;
        }

        var maxVersion = profiles.Count > 0 ? profiles.Max(item => item.Version) : 0;

        // When any profile's version is above 20, the user must confirm; the prompt shows that
        // highest version and 20, and any answer but Yes cancels.
        if (maxVersion > 20 && System.Windows.Forms.MessageBox.Show(string.Format(LocalizedStrings.GetResourceString25376497(), maxVersion, 20), LocalizedStrings.LocalizedText67(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            return;

        foreach (var profile in profiles)
        {
            // Upgrading runs before dependency restore and merging, so later steps see current
            // settings; the acknowledged stop IDs are cleared on each import.
            profile.UpgradeIfNeeded();
            profile.General.AcknowledgedEarlierStopProfileIds = null;
        }

        // Files without a bundle still get an empty result so the missing-list warnings below have
        // somewhere to go.
        var restoreResult = bundle != null
            ? ProfileDependencyBundler.RestoreDependencies(bundle, profiles)
            : new ProfileDependencyBundler.RestoreResult();
        ProfileDependencyBundler.AddMissingListWarnings(restoreResult, profiles);

        // The name set is taken once before the loop, so profiles added in this loop are not in
        // it.
        var existingNames = new HashSet<string>(Core.Instance.UserProfiles.List.Select(profile => profile.General.Name));

        var now = DateTime.Now;

        foreach (var profile in profiles)
        {
            profile.General.CreationTime = now;

            // The folded settings are saved right away each time the migration reports a change.
            if (NoMatchNotificationMigration.FoldImported(profile, Options.Instance.Processing))
                Options.Instance.Save();

            if (!existingNames.Contains(profile.General.Name))
            {
                Core.Instance.UserProfiles.Add(profile, now);

                continue;
            }

            //update or add new profile with modified or new name
            switch (mode)
            {
                case ImportMode.Skip:

                    continue;
                case ImportMode.Replace://this option replaces the existing profiles with the same name

                    Core.Instance.UserProfiles.List.RemoveAll(item => item.General.Name == profile.General.Name);
                    Core.Instance.UserProfiles.Add(profile, now);

                    continue;
                case ImportMode.AddCopy:

                    // AddCopy keeps the existing profile and adds this one under a changed name.
                    Core.Instance.UserProfiles.AddCopy(profile);//add profile with modified name (e.g. Copy of Profile #1)             

                    continue;
                default://this option will not save the profiles

                    continue;
            }
        }
                   
        // One save after the loop stores all added and replaced profiles together.
        Core.Instance.UserProfiles.Save();

        ShowImportWarningsPopup(restoreResult, profiles);
    }

    private static void ShowNoProfilesFoundPopup()
    {
        System.Windows.Forms.MessageBox.Show(LocalizedStrings.GetNoProfilesFoundText(), LocalizedStrings.GetErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// Any read or parse error gives null, so the caller falls back to the serializer instead of
    /// failing.
    /// </summary>
    private static ProfileExportBundle TryReadBundle(string path)
    {
        try
        {
            if (!File.Exists(path))
                return null;

            return ProfileDependencyBundler.TryParseBundle(File.ReadAllText(path));
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Nothing is shown only when the restore result has nothing to report and there are no service
    /// warnings. Each present section is set apart from the one before it by a blank line.
    /// </summary>
    private void ShowImportWarningsPopup(ProfileDependencyBundler.RestoreResult restoreResult, List<Profile> profiles)
    {
        string serviceWarnings = BuildServiceWarningsBlock(profiles);

        if (restoreResult == null || !restoreResult.HasAnythingToReport)
        {
            if (serviceWarnings == null)
                return;
        }

        var message = new System.Text.StringBuilder();

        // A null result is swapped for an empty one so the count checks below do not need null
        // guards.
        if (restoreResult == null)
            restoreResult = new ProfileDependencyBundler.RestoreResult();

        if (restoreResult.ListsRestored > 0 || restoreResult.CountersRestored > 0)
            message.AppendLine(string.Format(LocalizedStrings.GetListsRestoredFormat(), restoreResult.ListsRestored, restoreResult.CountersRestored));

        if (restoreResult.MissingListNames.Count > 0)
        {
            if (message.Length > 0) message.AppendLine();
            message.AppendLine(LocalizedStrings.GetMissingListsHeader());
            foreach (var listName in restoreResult.MissingListNames)
                message.AppendLine("  • " + listName);
        }

        if (restoreResult.ListsWithMissingFile.Count > 0)
        {
            if (message.Length > 0) message.AppendLine();
            message.AppendLine(LocalizedStrings.GetListsWithMissingFileHeader());
            foreach (var listName in restoreResult.ListsWithMissingFile)
                message.AppendLine("  • " + listName);
        }

        if (serviceWarnings != null)
        {
            if (message.Length > 0) message.AppendLine();
            message.Append(serviceWarnings);
        }

        System.Windows.Forms.MessageBox.Show(message.ToString().TrimEnd(), LocalizedStrings.GetImportSummaryCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Builds one bullet per unresolvable path in each profile, adding the suggested mapping when
    /// there is one. At most 25 bullets are listed; with 26 or more, one extra line is added after
    /// them. Returns null when there are no bullets or when any error is thrown, which is logged.
    /// </summary>
    private static string BuildServiceWarningsBlock(IEnumerable<Profile> profiles)
    {
        try
        {
            var lines = new List<string>();

            foreach (var profile in profiles ?? Enumerable.Empty<Profile>())
            {
                foreach (var finding in ServiceDriveLetters.FindAllUnresolvable(profile))
                {
                    lines.Add("  • " + profile.General.Name + ": \"" + finding.Path +
                                 (finding.Suggestion == null ? string.Empty : " — permanent map to " + finding.Suggestion + " (click per-path to pick a specific local drive)."));
                }
            }

            if (lines.Count == 0)
                return null;

            return LocalizedStrings.GetServiceImportWarningTitle() + Environment.NewLine + string.Join(Environment.NewLine, lines.Take(25)) + (lines.Count > 25 ? Environment.NewLine + EncodedStrings.Get(25299886) : string.Empty) + Environment.NewLine;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

            return null;
        }
    }

    /// <summary>
    /// Used by the legacy import, which has no restore result to merge with.
    /// </summary>
    private static void ShowServiceWarningsPopup(IEnumerable<Profile> profiles)
    {
        string serviceWarnings = BuildServiceWarningsBlock(profiles);

        if (serviceWarnings != null)
            System.Windows.Forms.MessageBox.Show(serviceWarnings.TrimEnd(), LocalizedStrings.GetImportSummaryCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Reads the file either as a bare list or as a container with a List and counts the items; a
    /// failed load, a null container or any exception gives 0.
    /// </summary>
    public static int CountProfilesInFile(string filePath)
    {
        try
        {
            List<object> profiles = null;
            object container = null;

            var serializer = new Serializer(AppData.GetAppDataPath(filePath));

            var loaded = serializer.CanDeserialize<List<object>>() ? serializer.Load(out profiles) : serializer.Load(out container);

            if (loaded == false)
                return 0;

            if (profiles != null)
                return profiles.Count;

            // The dynamic cast defers the member lookup for List to run time, since the
            // container's type is not known here.
            if ((dynamic)container != null)
            {
                var count = 0;

                foreach (var item in ((dynamic)container).List)
                    count++;

                return count;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return 0;
    }

    /// <summary>
    /// Converts each legacy item into a profile and merges it by name as the newer importer does,
    /// with no corruption check, limit check or version prompt. Errors are logged without a message
    /// to the user.
    /// </summary>
    public void ImportLegacyProfiles(ImportMode mode, string filePath, bool deactivate)
    {

        try
        {
            List<object> profiles = null;
            object container = null;

            var serializer = new Serializer(AppData.GetAppDataPath(filePath));

            var loaded = serializer.CanDeserialize<List<object>>() ? serializer.Load(out profiles) : serializer.Load(out container);

            if (loaded == false)
                return;

            // A container result is unpacked into the list so both file shapes go through the same
            // loop; a failure here is logged and ends the import.
            if (profiles == null)
            {
                try
                {
                    profiles = new List<object>();

                   foreach (var item in ((dynamic)container).List)
                        profiles.Add(item);

                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

                    return;
                }
            }

            // Only the converted profiles are kept here, for the service warnings shown after
            // saving.
            var convertedProfiles = new List<Profile>();

            var existingNames = new HashSet<string>(Core.Instance.UserProfiles.List.Select(profile => profile.General.Name));

            var now = DateTime.Now;

            var upgradeManager = new ProfileUpgradeManagerV1ToV2();

            foreach (dynamic item in profiles)
            {
                // Items that cannot be converted come back as null and are skipped.
                var profile = V1ProfileConverter.ConvertProfileOrShell((JToken)item, upgradeManager);

                if (profile == null)
                    continue;

                convertedProfiles.Add(profile);

                // Deactivation applies to each converted profile, including ones later skipped for
                // a duplicate name.
                if (deactivate)
                    profile.General.Active = false;

                if (NoMatchNotificationMigration.FoldImported(profile, Options.Instance.Processing))
                    Options.Instance.Save();

                if (!existingNames.Contains(profile.General.Name))
                {
                    Core.Instance.UserProfiles.Add(profile, now);

                    continue;
                }

                //update or add new profile with modified or new name
                switch (mode)
                {
                    case ImportMode.Skip:

                        continue;
                    case ImportMode.Replace://this option replaces the existing profiles with the same name

                        Core.Instance.UserProfiles.List.RemoveAll(existing => existing.General.Name == profile.General.Name);
                        Core.Instance.UserProfiles.Add(profile, now);

                        continue;
                    case ImportMode.AddCopy:

                        Core.Instance.UserProfiles.AddCopy(profile);//add profile with modified name (e.g. Copy of Profile #1)             

                        continue;
                    default://this option will not save the profiles

                        continue;
                }
            }

            Core.Instance.UserProfiles.Save();

            ShowServiceWarningsPopup(convertedProfiles);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    public void ExportProfilesAndReveal(List<Profile> context)
    {
        if (ExportProfilesToFile(context, out var savedPath))
            FileHelper.ShowFileInExplorer(savedPath);
    }

    /// <summary>
    /// Returns true only after a successful save, with the chosen path in savedPath; a cancel
    /// leaves false and an empty path.
    /// </summary>
    public bool ExportProfilesToFile(List<Profile> context, out string savedPath)
    {
        var saved = false;

        savedPath = string.Empty;

        using var dialog = new SaveFileDialog();
        dialog.Filter = LocalizedStrings.GetResourceString25372866();

        // A file name is suggested only when exactly one named profile is exported. Each invalid
        // file name character becomes an underscore, so "Scan: Daily" is offered as "Scan_
        // Daily.dat".
        if (context != null && context.Count == 1)
        {
            if (!string.IsNullOrWhiteSpace(context[0]?.General?.Name))
            {
                var fileName = context[0].General.Name;

                foreach (var invalidChar in Path.GetInvalidFileNameChars())
                    fileName = fileName.Replace(invalidChar, '_');

                dialog.FileName = fileName + ".dat";
            }
        }

        if (dialog.ShowDialog() == DialogResult.OK)
        {
            // The bundle is built only after the user confirms, so a cancel does no work.
            var bundle = ProfileDependencyBundler.BuildBundle(context);
            var serializer = new Serializer(AppData.GetAppDataPath(dialog.FileName));

            if (serializer.TrySave(bundle, out string error, false))
            {
                savedPath = dialog.FileName;
                saved = true;
            }
            else
            {
                // A failed save shows the serializer's error text and leaves the result false.
                System.Windows.Forms.MessageBox.Show(LocalizedStrings.LocalizedText22() + EncodedStrings.Get(25302264) + Environment.NewLine + error, LocalizedStrings.GetErrorCaption(), MessageBoxButtons.OK);
            }
        }

        return saved;
    }
}
