using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes._Service;

namespace PDFShared.Classes
{
	// Persisted index of the (profile, monitored folder) pairs that have already been
	// indexed. Stored as IndexedProfileFolders.json in the application data folder.
	// An index entry is considered stale when its ProfileCreationTime POST-DATES the
	// time stored in the index - that means the profile was edited after last indexing,
	// or it's brand-new. In both cases the (profile, folder) pair gets re-indexed.
	public class IndexedProfileFolders
	{
		const string cFileName = "IndexedProfileFolders.json";

		// Key = "profileId|folderPath"  Value = profile.General.CreationTime at the moment of indexing
		public Dictionary<string, DateTime> Entries { get; set; } = new Dictionary<string, DateTime>();

		private bool _dirty;

		public static IndexedProfileFolders Load()
		{
			// A missing or unreadable file leaves list null, so an empty index is used and every
			// profile folder counts as needing indexing.
			new Serializer(AppData.GetAppDataPath(Filename.AppPath + cFileName)).Load(out IndexedProfileFolders list);
			list = list ?? new IndexedProfileFolders();
			// Entries written with unresolved or differently cased paths are rekeyed here, so
			// lookups by MakeKey match them.
			list.RekeyResolvedPaths();
			return list;
		}

		// Folder paths are stored in the key in DRIVE-RESOLVED form, so the same directory always
		// yields the same key. Re-key any loaded entry whose stored path differs from its resolved
		// form, merging duplicates by newest indexing time.
		void RekeyResolvedPaths()
		{
			Dictionary<string, DateTime> rekeyed = new Dictionary<string, DateTime>();
			foreach (KeyValuePair<string, DateTime> entry in Entries)
			{
				string key = entry.Key;
				// Keys without a separator, or starting with one, keep their stored form
				// unchanged.
				int separatorIdx = entry.Key.IndexOf('|');
				if (separatorIdx > 0)
					key = entry.Key.Substring(0, separatorIdx) + "|" + NormalizeFolder(entry.Key.Substring(separatorIdx + 1));
				// A changed key marks the index dirty so SaveIfDirty persists the rekeyed form.
				if (key != entry.Key)
					_dirty = true;
				// When two stored keys resolve to the same folder, the later indexing time wins,
				// so the pair is not re-indexed needlessly.
				rekeyed[key] = rekeyed.TryGetValue(key, out DateTime existing) && existing > entry.Value ? existing : entry.Value;
			}
			Entries = rekeyed;
		}

		public void Save()
		{
			string errorText;
			if (new Serializer(AppData.GetAppDataPath(Filename.AppPath + cFileName)).TrySave
				(this, out errorText, createBackup: false))
			{
				// The dirty flag is cleared only on a successful save; a failed save is logged and
				// retried on the next SaveIfDirty.
				_dirty = false;
			}
			else
			{
				ErrorLog.Instance.Add(new ErrorLogItem(new Exception(errorText), String.Empty));
			}
		}

		public void SaveIfDirty()
		{
			if (_dirty)
				Save();
		}

		public static string MakeKey(int profileId, string folderPath)
		{
			// Separator "|" is illegal inside Windows path names (< > : " | ? * are all banned),
			// so a profile id followed by '|' and a folder path can never collide with another key.
			// NormalizeFolder resolves mapped drives so the same physical folder gives the same key.
			return profileId + "|" + NormalizeFolder(folderPath);
		}

		// Resolve the drive mapping, then normalize casing and the trailing separator.
		static string NormalizeFolder(string folderPath) =>
			DriveMappingResolver.Instance.Resolve(folderPath).ToLowerInvariant().TrimEnd(Path.DirectorySeparatorChar,
				Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

		// True if this (profile, folder) pair needs (re-)indexing because
		// the profile has been edited (or is new) since last indexing.
		public bool NeedsIndexing(int profileId, string folderPath, DateTime profileCreationTime)
		{
			string key = MakeKey(profileId, folderPath);
			// An equal or later stored time means the profile is unchanged since indexing; an
			// earlier one means it was edited.
			return !Entries.TryGetValue(key, out DateTime indexedProfileCreationTime)
				|| indexedProfileCreationTime < profileCreationTime;
		}

		public void MarkIndexed(int profileId, string folderPath, DateTime profileCreationTime)
		{
			string key = MakeKey(profileId, folderPath);
			// The dirty flag is set only when the stored time actually changes, so repeated marks
			// cause no write.
			if (!Entries.TryGetValue(key, out DateTime existing) || existing != profileCreationTime)
			{
				Entries[key] = profileCreationTime;
				_dirty = true;
			}
		}

		// Purges index entries whose (profile, folder) pair no longer belongs to any of the passed-in profiles.
		public void RemoveStaleEntries(IEnumerable<Profile> currentProfiles)
		{
			HashSet<string> activeKeys = new HashSet<string>();

			foreach (Profile profile in currentProfiles)
				foreach (string monitoredFolder in profile.MonitoredFolders.Paths)
					activeKeys.Add(MakeKey(profile.General.Id, monitoredFolder));

			// The keys are copied to a list first because removing from the dictionary while
			// enumerating it would throw.
			foreach (string staleKey in Entries.Keys.Where(k => !activeKeys.Contains(k)).ToList())
			{
				Entries.Remove(staleKey);
				_dirty = true;
			}
		}

		// One-time migration for upgrades from versions before this index existed:
		// seed the index with all currently active profiles/monitored folder pairs and their
		// current creation timestamp, so that not every profile gets re-indexed from scratch
		// after the upgrade. No-op once the index exists.
		public static void PerformStartupMigration()
		{
			try
			{
				// The existence of the index file is the only marker that this migration already
				// ran.
				if (File.Exists(AppData.GetAppDataPath(Filename.AppPath + cFileName)))
					return;

				IndexedProfileFolders list = new IndexedProfileFolders();
				Profiles profiles = Profiles.Load();
				// Environment variables are expanded first so the seeded keys match the paths the
				// watcher later passes in.
				Watcher.ReplaceEnvironmentVariablesInMonitoredFolderPaths(profiles.List);
				foreach (Profile profile in profiles.List.Where(p => p.General.Active))
					foreach (string monitoredFolder in profile.MonitoredFolders.Paths)
						list.Entries[MakeKey(profile.General.Id, monitoredFolder)] = profile.General.CreationTime;
				list.Save();
			}
			catch (Exception ex)
			{
				// Failures are only logged; without the file, every profile is indexed on the next
				// start.
				ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
			}
		}
	}
}
