/*
 * Scans the monitored folders of active profiles for files that still need processing and returns
 * them, oldest modification first. CheckForNewFiles loads the profiles, publishes this process's
 * folder claims, expands each profile into its folders, lists each folder's top-level files, and
 * passes every file through the known, rejected, moved and deferred filters, all of which let
 * pending reprocess requests through. The first read of a monitored root records the files already
 * there instead of returning them, and saved fully-read and per-profile index state keeps that
 * from repeating. Static state shared across instances makes the availability and foreign-claim
 * health messages appear only when something changes, and a shutdown flag ends the folder loop
 * early.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes._Service
{
	public class Watcher
	{
		/// <summary>
		/// Saved list of folders whose existing files have been recorded. It is reloaded at the
		/// start of each scan and saved right after each first read.
		/// </summary>
		private FullyReadFolders fullyReadFolders;

		/// <summary>
		/// Per-profile index records, reloaded on each scan and saved in CheckForNewFiles' finally
		/// block only if changed.
		/// </summary>
		private IndexedProfileFolders indexedProfileFolders;

		/// <summary>
		/// Set by the shutdown event. It is checked once per folder, so a scan stops between
		/// folders; the listing inside a folder checks ShutdownWatcher itself.
		/// </summary>
		private bool isShuttingDown;

		public Watcher()
		{
			PdfiumRuntime.EnsureInitialized();
			ShutdownWatcher shutdownWatcher = ShutdownWatcher.Instance;
			// Delegate.Combine appends this handler to any existing subscribers rather than
			// replacing them.
			shutdownWatcher.OnShuttingDown = (EventHandler)Delegate.Combine(shutdownWatcher.OnShuttingDown, new EventHandler(this.ShutdownWatcher_OnShuttingDown));
		}

		/// <summary>
		/// Static, so every Watcher instance shares it. It holds the normalized keys of folders
		/// already reported as unavailable, so a warning is logged once per change of state rather
		/// than on every scan.
		/// </summary>
		private static readonly HashSet<string> UnavailableFolderKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		private static readonly object UnavailableFolderLock = new object();

		/// <summary>
		/// Starts as null, not empty. On a first update with nothing claimed elsewhere, the text ""
		/// differs from null, so it is stored, but no "cleared" message is logged because the
		/// previous value was empty.
		/// </summary>
		private static string lastFoldersProcessedElsewhere = null;

		/// <summary>
		/// Logs when a monitored root of the given profiles becomes unavailable or available again.
		/// Any exception is swallowed, so health reporting cannot interrupt a scan.
		/// </summary>
		private void ReportFolderAvailability(List<Profile> profiles)
		{
			try
			{
				// Deduplicates by normalized key and keeps the first spelling for messages;
				// "C:\In\" and "c:\in" both map to "c:\in", and whichever came first is the one
				// logged.
				Dictionary<string, string> foldersByKey = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (string folder in profiles.SelectMany(profile => profile.MonitoredFolders?.Paths ?? new List<string>()).Where(path => !string.IsNullOrWhiteSpace(path)))
				{
					string folderKey = Watcher.NormalizeFolderKey(folder);
					if (!foldersByKey.ContainsKey(folderKey))
					{
						foldersByKey[folderKey] = folder;
					}
				}
				// All existence checks run before the lock is taken, so the lock is held only
				// while the shared set is updated.
				List<ValueTuple<string, string, bool>> folderStates = new List<ValueTuple<string, string, bool>>();
				using (Dictionary<string, string>.Enumerator enumerator = foldersByKey.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, string> folderEntry = enumerator.Current;
						string resolvedPath;
						try
						{
							resolvedPath = DriveMappingResolver.Instance.Resolve(folderEntry.Value);
						}
						catch
						{
							// If the drive mapping cannot be resolved, the raw configured path is
							// probed instead.
							resolvedPath = folderEntry.Value;
						}
						bool exists;
						try
						{
							exists = Directory.Exists(resolvedPath);
						}
						catch
						{
							// Any failure while probing counts as unavailable.
							exists = false;
						}
						folderStates.Add(new ValueTuple<string, string, bool>(folderEntry.Key, folderEntry.Value, exists));
					}
				}
				object lockObject = Watcher.UnavailableFolderLock;
				lock (lockObject)
				{
					using (List<ValueTuple<string, string, bool>>.Enumerator enumerator2 = folderStates.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							ValueTuple<string, string, bool> folderState = enumerator2.Current;
							string folderKey = folderState.Item1;
							string folderPath = folderState.Item2;
							if (!folderState.Item3)
							{
								// HashSet.Add returns true only when the key was absent, so
								// repeated scans of a missing folder produce a single warning.
								if (Watcher.UnavailableFolderKeys.Add(folderKey))
								{
									string serviceDriveHintForPath = ExceptionMessageHelper.GetServiceDriveHintForPath(folderPath);
									HealthLogger.Warn("Watcher {label} is unavailable: " + folderPath + ((serviceDriveHintForPath == null) ? string.Empty : " (" + serviceDriveHintForPath));
								}
							}
							else if (Watcher.UnavailableFolderKeys.Remove(folderKey))
							{
								HealthLogger.Info("Watcher {label}: " + folderPath);
							}
						}
						// Drops keys for folders these profiles no longer monitor, so a folder
						// that is re-added while still missing warns again.
						Watcher.UnavailableFolderKeys.RemoveWhere(key => !foldersByKey.ContainsKey(key));
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Lower-cases with the invariant culture and trims trailing separators; null becomes "".
		/// "C:\Data\\" gives "c:\data". Unlike the keys built in CheckForNewFiles, no separator is
		/// appended back.
		/// </summary>
		public static string NormalizeFolderKey(string path)
		{
			return (path ?? string.Empty).ToLowerInvariant().TrimEnd(new char[]
			{
				Path.DirectorySeparatorChar,
				Path.AltDirectorySeparatorChar
			});
		}

		/// <summary>
		/// Sends this process's (path, include-subfolders) pairs to the claims registry and gets
		/// back the folders that another owner holds. A message is logged only when that set
		/// changes, and failures go to the error log.
		/// </summary>
		private static void UpdateFolderClaims(List<Profile> profiles)
		{
			try
			{
				List<string> foldersElsewhere = MonitoredFolderClaims.ForThisProcess.Update(MonitoredFolderClaims.OwnerKeyOfThisProcess, profiles.SelectMany(profile => profile.MonitoredFolders.Paths.Select(path => new ValueTuple<string, bool>(path, profile.MonitoredFolders.IncludingSubFolders))));
				// Sorting case-insensitively means the same set in a different order gives
				// identical text and does not trigger a repeat message.
				string foldersText = string.Join(Environment.NewLine, foldersElsewhere.OrderBy(folder => folder, StringComparer.OrdinalIgnoreCase));
				if (foldersText != Watcher.lastFoldersProcessedElsewhere)
				{
					if (foldersElsewhere.Count > 0)
					{
						HealthLogger.Warn("Folders handled by another process: " + string.Join(", ", foldersElsewhere));
					}
					else if (!string.IsNullOrEmpty(Watcher.lastFoldersProcessedElsewhere))
					{
						HealthLogger.Info("Folders handled by another process: cleared.");
					}
					Watcher.lastFoldersProcessedElsewhere = foldersText;
				}
				// Published on every call, even when the text has not changed.
				IPCData.FoldersProcessedElsewhere = foldersText;
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}

		/// <summary>
		/// A null or empty profileNames or profileIds list means no filtering on that list; when
		/// both are given, a profile must match both. Returns an empty list if loading fails or no
		/// profile matches.
		/// </summary>
		public List<SimpleFileInfo> CheckForNewFiles(List<string> profileNames = null, List<int> profileIds = null)
		{
			List<SimpleFileInfo> newFiles = new List<SimpleFileInfo>();
			List<ValueTuple<string, string>> reprocessEntries = new List<ValueTuple<string, string>>();
			try
			{
				List<Profile> profiles = new List<Profile>();
				try
				{
					List<Profile> activeProfiles = Profiles.Load().List.Where(profile => profile.General.Active).ToList<Profile>();
					profiles = activeProfiles;
					if (profileNames != null && profileNames.Any<string>())
					{
						// A profile passes if its name equals any of the given names, ignoring
						// case.
						profiles = profiles.Where(profile => profileNames.Any(name => profile.General.Name.Equals(name, StringComparison.OrdinalIgnoreCase))).ToList<Profile>();
					}
					if (profileIds != null && profileIds.Any<int>())
					{
						profiles = profiles.Where(profile => profileIds.Contains(profile.General.Id)).ToList<Profile>();
					}
					DiagnosticLogger.Log(string.Concat(new string[]
					{
						StringTable.Get(-839527345),
						profiles.Count.ToString(),
						StringTable.Get(-839527329),
						string.Join(StringTable.Get(-839585955), profiles.Select(profile => StringTable.Get(-839586255) + profile.General.Name + StringTable.Get(-839526763) + profile.General.Id.ToString())),
						StringTable.Get(-839588697)
					}));
					// Environment-variable replacement and folder claims use every active profile,
					// not only the filtered ones, so claims stay complete even when a scan is
					// narrowed.
					Watcher.ReplaceEnvironmentVariablesInMonitoredFolderPaths(activeProfiles);
					Watcher.UpdateFolderClaims(activeProfiles);
					// This return comes after claims are updated, so claims are refreshed even
					// when nothing is scanned.
					if (!profiles.Any<Profile>())
					{
						return newFiles;
					}
					if (Directory.Exists(AppData.GetReprocessDirectory()))
					{
						// Each file in the reprocess directory holds a target path in its text;
						// the tuple keeps the request file and that path. Requests are deleted
						// only at the end of a scan that completes.
						reprocessEntries = (from reprocessFile in Directory.GetFiles(AppData.GetReprocessDirectory())
						select new ValueTuple<string, string>(reprocessFile, File.ReadAllText(reprocessFile))).ToList<ValueTuple<string, string>>();
					}
				}
				catch (Exception ex)
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
					return newFiles;
				}
				this.fullyReadFolders = FullyReadFolders.Load();
				this.indexedProfileFolders = IndexedProfileFolders.Load();
				Dictionary<string, DeferredProcessingInfo> deferredByHash = new Dictionary<string, DeferredProcessingInfo>();
				if (DeferredProcessingManager.GetDeferredFileCount() > 0)
				{
					try
					{
						// The full profile list is loaded for this step. If two entries share a
						// hash, the later one wins. On failure the map stays empty, so no file
						// counts as deferred.
						List<DeferredProcessingInfo> deferredList = new DeferredProcessingManager(Profiles.Load().List).GetAll();
						foreach (DeferredProcessingInfo deferredProcessingInfo in deferredList)
						{
							deferredByHash[deferredProcessingInfo.GetFileHash()] = deferredProcessingInfo;
						}
						DeferredProcessingManager.ScheduleMissingFileCleanup(deferredList);
					}
					catch (Exception ex2)
					{
						ErrorLog.Instance.Add(new ErrorLogItem(ex2, string.Empty));
					}
				}
				// Keys are lower-cased with trailing separators trimmed and exactly one separator
				// appended: "C:\In" and "c:\in\\" both become "c:\in\". The final separator makes
				// the later StartsWith test match whole path segments, so "c:\in\" is not a prefix
				// of "c:\inbox\".
				HashSet<string> fullyReadKeys = this.fullyReadFolders.Items.Select(item => item.ToLowerInvariant().TrimEnd(new char[]
				{
					Path.DirectorySeparatorChar,
					Path.AltDirectorySeparatorChar
				}) + Path.DirectorySeparatorChar).ToHashSet<string>();
				// Root keys are built from the drive-resolved path, in the same key form as above.
				HashSet<string> monitoredRootKeys = profiles.SelectMany(profile => profile.MonitoredFolders.Paths).Select(path => DriveMappingResolver.Instance.Resolve(path).ToLowerInvariant().TrimEnd(new char[]
				{
					Path.DirectorySeparatorChar,
					Path.AltDirectorySeparatorChar
				}) + Path.DirectorySeparatorChar).ToHashSet<string>();
				this.ReportFolderAvailability(profiles);
				Dictionary<string, HashSet<int>> profileIdsByFolder = new Dictionary<string, HashSet<int>>();
				HashSet<string> allFolders = new HashSet<string>();
				foreach (Profile profile in profiles)
				{
					// Folders are expanded one profile at a time, so each folder key collects the
					// ids of every profile covering it. The set removes exact duplicate paths.
					List<string> folderPaths = SubFolderHelper.GetFolderPaths(new List<Profile>
					{
						profile
					});
					allFolders.UnionWith(folderPaths);
					using (List<string>.Enumerator enumerator2 = folderPaths.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							string folderPath = enumerator2.Current;
							string folderKey = folderPath.ToLowerInvariant().TrimEnd(new char[]
							{
								Path.DirectorySeparatorChar,
								Path.AltDirectorySeparatorChar
							}) + Path.DirectorySeparatorChar;
							if (!profileIdsByFolder.ContainsKey(folderKey))
							{
								profileIdsByFolder[folderKey] = new HashSet<int>();
							}
							profileIdsByFolder[folderKey].Add(profile.General.Id);
						}
					}
				}
				// Only the configured roots, keyed by resolved path. This decides which profiles
				// are indexed when a root is read.
				Dictionary<string, HashSet<int>> profileIdsByRoot = new Dictionary<string, HashSet<int>>();
				foreach (Profile rootProfile in profiles)
				{
					using (List<string>.Enumerator enumerator2 = rootProfile.MonitoredFolders.Paths.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							string rootPath = enumerator2.Current;
							string rootKey = DriveMappingResolver.Instance.Resolve(rootPath).ToLowerInvariant().TrimEnd(new char[]
							{
								Path.DirectorySeparatorChar,
								Path.AltDirectorySeparatorChar
							}) + Path.DirectorySeparatorChar;
							if (!profileIdsByRoot.ContainsKey(rootKey))
							{
								profileIdsByRoot[rootKey] = new HashSet<int>();
							}
							profileIdsByRoot[rootKey].Add(rootProfile.General.Id);
						}
					}
				}
				Dictionary<int, Profile> profilesById = new Dictionary<int, Profile>();
				foreach (Profile idProfile in profiles)
				{
					profilesById[idProfile.General.Id] = idProfile;
				}
				// A parent path is a prefix of its subfolders' paths, so the sort visits a root
				// before its subfolders, and the fullyReadThisScan check depends on that.
				List<string> folders = allFolders.OrderBy(folder => folder).ToList<string>();
				List<string> fullyReadThisScan = new List<string>();
				int filesFoundCount = 0;
				int knownCount = 0;
				int rejectedCount = 0;
				int movedCount = 0;
				int deferredCount = 0;
				int otherOwnerCount = 0;
				string pcId = MonitoredFolderClaims.OwnerKeyOfThisProcess;
				List<string> completelyListedFolders = new List<string>();
				// Despite its name, this collects the file paths listed in completely listed
				// folders; it is used for vanished-file detection.
				HashSet<string> unknownHashesThisScan = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
				Dictionary<string, string> displayNames = FolderDisplayNameBuilder.Build(folders);
				for (int i = 0; i < folders.Count; i++)
				{
					try
					{
						if (this.isShuttingDown)
						{
							break;
						}
						string currentFolder = folders[i];
						// Folders claimed by another owner are counted and skipped without
						// listing.
						if (MonitoredFolderClaims.GetOwner(currentFolder, pcId) == MonitoredFolderClaims.Owners.Other)
						{
							otherOwnerCount++;
							DiagnosticLogger.Log(StringTable.Get(-839527323) + i.ToString() + StringTable.Get(-839527307) + currentFolder + StringTable.Get(-839527413));
						}
						else
						{
							string displayName;
							IPCData.WatcherCurrentFolderDisplayName = (displayNames.TryGetValue(currentFolder, out displayName) ? displayName : currentFolder);
							List<string> listedFiles;
							List<SimpleFileInfo> folderFiles = this.GetFilesInFolder(currentFolder, out listedFiles);
							filesFoundCount += folderFiles.Count;
							// A null list means the listing was cut short by shutdown. Such
							// folders are left out of vanished-file detection, since a partial
							// list would make the unlisted files look gone.
							if (listedFiles != null)
							{
								completelyListedFolders.Add(currentFolder);
								unknownHashesThisScan.UnionWith(listedFiles);
							}
							string currentFolderKey = currentFolder.ToLowerInvariant().TrimEnd(new char[]
							{
								Path.DirectorySeparatorChar,
								Path.AltDirectorySeparatorChar
							}) + Path.DirectorySeparatorChar;
							HashSet<int> folderProfileIds;
							// folderProfileIds can stay null. In that case the rejected, moved and
							// deferred filters return false, and the known filter passes the null
							// on to FileHashes.
							profileIdsByFolder.TryGetValue(currentFolderKey, out folderProfileIds);
							bool didContain = fullyReadKeys.Contains(currentFolderKey);
							bool isMonitoredRoot = monitoredRootKeys.Contains(currentFolderKey);
							// Only a monitored root that is not yet in the fully-read list gets a
							// first read. Subfolders never get one of their own.
							bool isFirstRead = isMonitoredRoot && !didContain;
							DiagnosticLogger.Log(string.Concat(new string[]
							{
								StringTable.Get(-839527323),
								i.ToString(),
								StringTable.Get(-839527307),
								currentFolder,
								StringTable.Get(-839527219),
								folderFiles.Count.ToString(),
								StringTable.Get(-839527203),
								isFirstRead.ToString(),
								StringTable.Get(-839527187),
								didContain.ToString(),
								StringTable.Get(-839527173),
								isMonitoredRoot.ToString(),
								StringTable.Get(-839527291),
								(folderProfileIds != null) ? string.Join<int>(StringTable.Get(-839584120), folderProfileIds) : StringTable.Get(-839527249),
								StringTable.Get(-839588697)
							}));
							if (isFirstRead)
							{
								int recordedCount = 0;
								// When hash tracking is off, the known filter returns false and
								// nothing is recorded, but every file is still counted. No file
								// from a first-read folder is returned.
								using (IEnumerator<SimpleFileInfo> fileEnumerator = folderFiles.Where(folderFile => !Watcher.IsKnownForAllProfiles(folderFile, reprocessEntries, folderProfileIds)).GetEnumerator())
								while (fileEnumerator.MoveNext())
								{
									SimpleFileInfo existingFile = fileEnumerator.Current;
									if (PDFShared.Classes._Options.Options.Instance.Processing.EnableFileHashTracking)
									{
										FileHashes.Instance.AddHash(existingFile.GetFileHash());
									}
									recordedCount++;
								}
								this.fullyReadFolders.Items.Add(currentFolder);
								// Saved immediately, so a failure later in the scan does not
								// repeat this first read.
								this.fullyReadFolders.Save();
								fullyReadThisScan.Add(currentFolderKey);
								// The files just recorded are the index of each profile watching the folder.
								HashSet<int> firstReadProfileIds;
								// The profile's creation time is stored with the mark and passed
								// again to NeedsIndexing on later scans.
								if (PDFShared.Classes._Options.Options.Instance.Processing.EnableFileHashTracking && profileIdsByRoot.TryGetValue(currentFolderKey, out firstReadProfileIds))
								{
									foreach (int profileId in firstReadProfileIds)
									{
										Profile indexedProfile;
										if (profilesById.TryGetValue(profileId, out indexedProfile))
										{
											this.indexedProfileFolders.MarkIndexed(profileId, currentFolder, indexedProfile.General.CreationTime);
										}
									}
								}
								DiagnosticLogger.Log(StringTable.Get(-839527260) + recordedCount.ToString() + StringTable.Get(-839527061));
							}
							else
							{
								// A subfolder of a root first read earlier in this same scan is
								// handled the same way: its files are recorded and nothing is
								// returned. A subfolder whose root was read in an earlier scan
								// falls through to normal processing.
								if (!isMonitoredRoot && fullyReadThisScan.Any(readKey => currentFolderKey.StartsWith(readKey)))
								{
									using (IEnumerator<SimpleFileInfo> fileEnumerator = folderFiles.Where(folderFile => !Watcher.IsKnownForAllProfiles(folderFile, reprocessEntries, folderProfileIds)).GetEnumerator())
									while (fileEnumerator.MoveNext())
									{
										SimpleFileInfo existingFile = fileEnumerator.Current;
										if (PDFShared.Classes._Options.Options.Instance.Processing.EnableFileHashTracking)
										{
											FileHashes.Instance.AddHash(existingFile.GetFileHash());
										}
									}
									// Inside the try of the for loop, this skips the rest of the
									// current folder only.
									continue;
								}
								HashSet<int> rootProfileIds;
								// For a root read in an earlier scan, each watching profile that
								// still needs indexing gets the existing files recorded under its
								// id before classification.
								if (isMonitoredRoot && PDFShared.Classes._Options.Options.Instance.Processing.EnableFileHashTracking && profileIdsByRoot.TryGetValue(currentFolderKey, out rootProfileIds))
								{
									foreach (int profileId in rootProfileIds)
									{
										Profile indexedProfile;
										if (profilesById.TryGetValue(profileId, out indexedProfile) && this.indexedProfileFolders.NeedsIndexing(profileId, currentFolder, indexedProfile.General.CreationTime))
										{
											this.IndexExistingFiles(indexedProfile, currentFolder);
											this.indexedProfileFolders.MarkIndexed(profileId, currentFolder, indexedProfile.General.CreationTime);
										}
									}
								}
								// The filters are tried in order: known, rejected, moved,
								// deferred. The first match decides and counts the file once, and
								// only files that pass all four are returned.
								List<SimpleFileInfo> filesToProcess = new List<SimpleFileInfo>();
								foreach (SimpleFileInfo candidate in folderFiles)
								{
									if (Watcher.IsKnownForAllProfiles(candidate, reprocessEntries, folderProfileIds))
									{
										knownCount++;
									}
									else if (Watcher.IsRejectedByAllProfiles(candidate, reprocessEntries, folderProfileIds, profilesById))
									{
										rejectedCount++;
									}
									else if (Watcher.IsMovedFileToSkip(candidate, reprocessEntries, folderProfileIds, profilesById))
									{
										movedCount++;
									}
									else if (Watcher.IsDeferredForAllProfiles(candidate, reprocessEntries, folderProfileIds, deferredByHash))
									{
										deferredCount++;
									}
									else
									{
										filesToProcess.Add(candidate);
									}
								}
								if (filesToProcess.Any<SimpleFileInfo>())
								{
									newFiles.AddRange(filesToProcess);
									DiagnosticLogger.Log(StringTable.Get(-839527154) + filesToProcess.Count.ToString() + StringTable.Get(-839527141) + string.Join(StringTable.Get(-839585955), filesToProcess.Select(fileToProcess => Path.GetFileName(fileToProcess.Path))) + StringTable.Get(-839588697));
								}
							}
						}
					}
					catch (Exception ex3)
					{
						// A failure in one folder is logged and the loop moves on to the next
						// folder.
						Watcher.HandleScanException(ex3, (i >= 0 && i < folders.Count) ? folders[i] : string.Empty);
					}
				}
				if (PDFShared.Classes._Options.Options.Instance.Processing.EnableFileHashTracking && completelyListedFolders.Count > 0)
				{
					// Runs after all folders are done. It passes only completely listed folders
					// and their listed paths to MarkVanishedFilesAsMoved, which reports how many
					// files it marked.
					int vanishedCount = FileHashes.Instance.MarkVanishedFilesAsMoved(completelyListedFolders, unknownHashesThisScan);
					if (vanishedCount > 0)
					{
						DiagnosticLogger.Log(StringTable.Get(-839527345) + vanishedCount.ToString() + StringTable.Get(-839527129));
					}
				}
				foreach (SimpleFileInfo fileInfo in newFiles)
				{
					// The match ignores case using the current culture, while the filters use
					// exact equality.
					if ((from entry in reprocessEntries
					where entry.Item2.Equals(fileInfo.Path, StringComparison.CurrentCultureIgnoreCase)
					select entry).Any<ValueTuple<string, string>>())
					{
						fileInfo.IsReprocessFile = true;
					}
				}
				// Sorts by last-write time in UTC, oldest first, which replaces the per-folder
				// order from GetFilesInFolder.
				newFiles = newFiles.OrderBy(newFile => newFile.ModifiedDateUTC).ToList<SimpleFileInfo>();
				DiagnosticLogger.Log(StringTable.Get(-839525796) + newFiles.Count.ToString() + StringTable.Get(-839525787));
				string summaryKey = StringTable.Get(-839525875);
				string summary = StringTable.Get(-839525862) + folders.Count.ToString() + StringTable.Get(-839525850) + filesFoundCount.ToString() + StringTable.Get(-839525835) + newFiles.Count.ToString() + StringTable.Get(-839585955) + StringTable.Get(-839525688) + knownCount.ToString() + StringTable.Get(-839525652) + rejectedCount.ToString() + StringTable.Get(-839525636) + movedCount.ToString() + StringTable.Get(-839525755) + deferredCount.ToString() + StringTable.Get(-839588697);
				// The other-owner count is added only when it is non-zero.
				HealthLogger.InfoThrottled(summaryKey, summary + ((otherOwnerCount > 0) ? (StringTable.Get(-839525742) + otherOwnerCount.ToString()) : string.Empty), 15);
				if (newFiles.Any<SimpleFileInfo>())
				{
					IPCData.LastNewFilesFound = DateTime.UtcNow;
				}
				foreach (ValueTuple<string, string> reprocessEntry in reprocessEntries)
				{
					// Deleting the request files only at this point means a scan that throws
					// earlier leaves them for the next scan.
					FileHelper.TryDeleteFile(reprocessEntry.Item1);
				}
			}
			catch (Exception ex4)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex4, string.Empty));
			}
			finally
			{
				// Runs on early returns too. Before the reload, the field holds the previous
				// scan's instance, or null on the very first call, which the null check covers.
				IndexedProfileFolders indexedFolders = this.indexedProfileFolders;
				if (indexedFolders != null)
				{
					indexedFolders.SaveIfDirty();
				}
				IPCData.ResetWatcherCurrentFolderDisplayName();
			}
			return newFiles;
		}

		/// <summary>
		/// Records each file's hash under this profile's id, recursing when the profile includes
		/// subfolders. Names starting with the StringTable prefix are skipped. A per-file error
		/// skips only that file; an enumeration error ends the walk.
		/// </summary>
		private void IndexExistingFiles(Profile profile, string folder)
		{
			SearchOption searchOption = profile.MonitoredFolders.IncludingSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
			try
			{
				foreach (string filePath in Directory.EnumerateFiles(folder, "*", searchOption))
				{
					if (ShutdownWatcher.Instance.IsShuttingDown)
					{
						break;
					}
					if (!Path.GetFileName(filePath).StartsWith(StringTable.Get(-839521693)))
					{
						try
						{
							FileInfo fileInfo = new FileInfo(filePath);
							string hash = FileHashes.GetHash(filePath, fileInfo.Length, fileInfo.LastWriteTimeUtc);
							// A hash is added when it is unknown, or when it is known and at least
							// one profile has processed it. A known hash with no processed
							// profiles is left unchanged.
							if (!FileHashes.Instance.ContainsHash(hash) || FileHashes.Instance.GetProcessedProfileIds(filePath, fileInfo.Length, fileInfo.LastWriteTimeUtc).Any<int>())
							{
								FileHashes.Instance.AddHash(hash, profile.General.Id);
							}
						}
						catch (Exception ex)
						{
							Watcher.HandleScanException(ex, filePath);
						}
					}
				}
			}
			catch (Exception ex2)
			{
				Watcher.HandleScanException(ex2, folder);
			}
		}

		/// <summary>
		/// Returns false when hash tracking is off or the file is a reprocess target. Otherwise
		/// FileHashes decides for the given profile ids.
		/// </summary>
		private static bool IsKnownForAllProfiles(SimpleFileInfo file, List<ValueTuple<string, string>> reprocessEntries, HashSet<int> profileIds)
		{
			if (!PDFShared.Classes._Options.Options.Instance.Processing.EnableFileHashTracking)
			{
				return false;
			}
			// The path comparison here is exact and case-sensitive.
			if ((from entry in reprocessEntries
			where entry.Item2 == file.Path
			select entry).Any<ValueTuple<string, string>>())
			{
				return false;
			}
			return FileHashes.Instance.IsKnownForAllProfiles(file.Path, file.FileSize, file.ModifiedDateUTC, profileIds);
		}

		/// <summary>
		/// Returns false for reprocess targets, for an empty or null profile set, or when any id is
		/// missing from profilesById, so a partial set can never reject a file. Otherwise the
		/// prefilter decides for all the folder's profiles as regular processing.
		/// </summary>
		private static bool IsRejectedByAllProfiles(SimpleFileInfo file, List<ValueTuple<string, string>> reprocessEntries, HashSet<int> profileIds, Dictionary<int, Profile> profilesById)
		{
			if ((from entry in reprocessEntries
			where entry.Item2 == file.Path
			select entry).Any<ValueTuple<string, string>>())
			{
				return false;
			}
			if (profileIds == null || profileIds.Count == 0)
			{
				return false;
			}
			List<Profile> folderProfiles = new List<Profile>();
			foreach (int profileId in profileIds)
			{
				Profile item;
				if (!profilesById.TryGetValue(profileId, out item))
				{
					return false;
				}
				folderProfiles.Add(item);
			}
			return FilePropertyPrefilter.GetIsRejectedByAllProfiles(file.Path, file.FileSize, folderProfiles, ProcessedItem.ItemProcessType.Regular);
		}

		/// <summary>
		/// Returns true only when tracking is on, FileHashes reports the file as moved, there is at
		/// least one profile, and no profile treats recurring files as new or reprocesses. With two
		/// profiles where one has ReprocessFile set, the result is false and the file is returned.
		/// </summary>
		private static bool IsMovedFileToSkip(SimpleFileInfo file, List<ValueTuple<string, string>> reprocessEntries, HashSet<int> profileIds, Dictionary<int, Profile> profilesById)
		{
			if ((from entry in reprocessEntries
			where entry.Item2 == file.Path
			select entry).Any<ValueTuple<string, string>>())
			{
				return false;
			}
			if (!PDFShared.Classes._Options.Options.Instance.Processing.EnableFileHashTracking)
			{
				return false;
			}
			if (!FileHashes.Instance.IsMovedFile(file.Path, file.FileSize, file.ModifiedDateUTC))
			{
				return false;
			}
			if (profileIds == null || profileIds.Count == 0)
			{
				return false;
			}
			foreach (int profileId in profileIds)
			{
				Profile profile;
				if (!profilesById.TryGetValue(profileId, out profile))
				{
					return false;
				}
				if (profile.General.TreatRecurringFilesAsNew || profile.General.ReprocessFile)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// True only when the file's hash has a deferral entry and every watching profile is not
		/// yet due. A single profile that is due makes the file returned.
		/// </summary>
		private static bool IsDeferredForAllProfiles(SimpleFileInfo file, List<ValueTuple<string, string>> reprocessEntries, HashSet<int> profileIds, Dictionary<string, DeferredProcessingInfo> deferredByHash)
		{
			if ((from entry in reprocessEntries
			where entry.Item2 == file.Path
			select entry).Any<ValueTuple<string, string>>())
			{
				return false;
			}
			if (profileIds == null || profileIds.Count == 0)
			{
				return false;
			}
			if (deferredByHash.Count == 0)
			{
				return false;
			}
			DeferredProcessingInfo deferredProcessingInfo;
			if (!deferredByHash.TryGetValue(file.GetFileHash(), out deferredProcessingInfo))
			{
				return false;
			}
			// One timestamp is used for every profile check, so all of them are judged at the same
			// moment.
			DateTime utcNow = DateTime.UtcNow;
			foreach (int profileId in profileIds)
			{
				if (!deferredProcessingInfo.IsProfileNotYetDue(profileId, utcNow))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Lists top-level files only; subfolders arrive as separate entries in the folder list.
		/// Each listed file increments the shared progress counter. If listing throws,
		/// completeFileList stays null and the result is empty.
		/// </summary>
		private List<SimpleFileInfo> GetFilesInFolder(string folder, out List<string> completeFileList)
		{
			completeFileList = null;
			List<SimpleFileInfo> files = new List<SimpleFileInfo>();
			try
			{
				List<string> filePaths = new List<string>();
				bool wasInterrupted = false;
				using (IEnumerator<string> enumerator = Directory.EnumerateFiles(folder, "*", SearchOption.TopDirectoryOnly).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						string filePath = enumerator.Current;
						// Checked after MoveNext, so the entry just fetched is dropped and the
						// listing is marked incomplete.
						if (ShutdownWatcher.Instance.IsShuttingDown)
						{
							wasInterrupted = true;
							break;
						}
						if (!Path.GetFileName(filePath).StartsWith(StringTable.Get(-839521693)))
						{
							filePaths.Add(filePath);
							IPCData.WatcherCurrentCount++;
						}
					}
				}
				if (!wasInterrupted)
				{
					// A copy of the listed paths, made before the sort step.
					completeFileList = new List<string>(filePaths);
				}
				foreach (string sortedPath in Sorting.GetFileListSorted(filePaths))
				{
					try
					{
						FileInfo fileInfo = new FileInfo(sortedPath);
						SimpleFileInfo simpleFileInfo = new SimpleFileInfo();
						simpleFileInfo.Path = sortedPath;
						simpleFileInfo.ModifiedDateUTC = fileInfo.LastWriteTimeUtc;
						simpleFileInfo.FileSize = fileInfo.Length;
						// DetectedDate uses local time, while ModifiedDateUTC is UTC.
						simpleFileInfo.DetectedDate = DateTime.Now;
						files.Add(simpleFileInfo);
					}
					catch (Exception ex)
					{
						Watcher.HandleScanException(ex, sortedPath);
					}
				}
			}
			catch (Exception ex2)
			{
				Watcher.HandleScanException(ex2, folder);
			}
			return files;
		}

		/// <summary>
		/// IOException and its subclasses, such as FileNotFoundException, go only to the diagnostic
		/// log. Anything else, for example UnauthorizedAccessException, goes to the error log with
		/// the path.
		/// </summary>
		private static void HandleScanException(Exception exception, string path)
		{
			if (Watcher.IsIoException(exception))
			{
				DiagnosticLogger.Log(StringTable.Get(-839525563) + path + StringTable.Get(-839587984) + exception.GetType().Name + StringTable.Get(-839589672) + exception.Message + StringTable.Get(-839588054));
				return;
			}
			ErrorLog.Instance.Add(new ErrorLogItem(exception, path));
		}

		private static bool IsIoException(Exception exception)
		{
			return exception is IOException;
		}

		/// <summary>
		/// Any exception is logged and swallowed, so the scan goes on with whatever paths the
		/// profiles hold.
		/// </summary>
		public static void ReplaceEnvironmentVariablesInMonitoredFolderPaths(List<Profile> profiles)
		{
			try
			{
				EnvironmentVariablesHelper.ReplaceInMonitoredFolderPaths(profiles);
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}

		private void ShutdownWatcher_OnShuttingDown(object sender, EventArgs e)
		{
			this.isShuttingDown = true;
		}
	}
}
