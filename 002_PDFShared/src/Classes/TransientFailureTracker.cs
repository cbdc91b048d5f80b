using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Text;

namespace PDFShared.Classes;

/// <summary>
/// Tracks documents that failed due to transient conditions (locked or inaccessible
/// file, timeout exceeded, etc.) so a later attempt can be retried automatically
/// inside a rolling window.
///
/// Each transient failure is written as its own JSON file in the TransientFailures
/// folder under the app data directory. The .dat filename is a URL-safe Base64
/// encoding of the SHA-256 of the document hash, which keeps the filename
/// filesystem-safe without needing to escape characters.
/// </summary>
public class TransientFailureTracker
{
	public const string cFolderName = "TransientFailures";

	/// <summary>
	/// Failures older than this window are not surfaced for retry and the stale
	/// tracking file can be pruned via CleanupStale.
	/// </summary>
	public const double DefaultRetryWindowHours = 4;

	/// <summary>
	/// Resolves the tracking folder path. The default instance resolves lazily via
	/// AppData.GetAppDataDirectory(); other callers pass an explicit path provider.
	/// </summary>
	private readonly Func<string> folderPathProvider;
	private readonly object lockObject = new object();
	private HashSet<string>? knownHashes;

	/// <summary>
	/// The path is built inside the lambda, so AppData is resolved on each use rather than when the
	/// singleton is created.
	/// </summary>
	private TransientFailureTracker() : this(() => Path.Combine(AppData.GetAppDataDirectory(), TransientFailureTracker.cFolderName))
	{
	}

	public static readonly TransientFailureTracker Instance = new();

	public TransientFailureTracker(Func<string> folderPathProvider)
	{
		this.folderPathProvider = folderPathProvider;
	}

	/// <summary>
	/// Returns true when the failure indicates the document may not have been fully
	/// processed because of an environmental issue (locked, unreachable, or too slow)
	/// rather than a problem with the document itself.
	/// </summary>
	public static bool IsTransientFailure(bool timedOut, Exception? ex)
	{
		if (timedOut)
		{
			return true;
		}

		Exception? cur = ex;
		while (cur != null)
		{
			// Inner exceptions are walked so a wrapped IOException or UnauthorizedAccessException
			// still counts as transient.
			if (cur is IOException || cur is UnauthorizedAccessException)
			{
				return true;
			}

			cur = cur.InnerException;
		}

		return false;
	}

	public static string DescribeFailure(bool timedOut, Exception? ex)
	{
		if (timedOut)
		{
			return "Timed out";
		}

		Exception? cur = ex;
		while (cur != null)
		{
			// IOException is tested first, so for the same chain this reports the outermost
			// matching type.
			if (cur is IOException)
			{
				return "File locked or inaccessible";
			}

			if (cur is UnauthorizedAccessException)
			{
				return "Access denied";
			}

			cur = cur.InnerException;
		}

		// The type name used here is that of the outermost exception, not of anything found in the
		// chain.
		return ex?.GetType().Name ?? "Transient failure";
	}

	/// <summary>
	/// Returns true when firstSeenUtc is within windowHours of nowUtc.
	/// </summary>
	public static bool IsWithinWindow(DateTime firstSeenUtc, DateTime nowUtc, double windowHours)
	{
		// The bound is exclusive: with a 4-hour window, a failure first seen exactly 4 hours ago
		// is already outside it.
		return (nowUtc - firstSeenUtc).TotalHours < windowHours;
	}

	/// <summary>
	/// Records a transient failure for the supplied path and decides whether the
	/// attempt should be auto-retried. Returns true when the first recorded failure
	/// for the document is still inside the rolling window; false when it falls
	/// outside, in which case the tracking entry is dropped.
	/// </summary>
	public bool RecordAttemptAndDecide(string filePath, string reason, out int attemptNumber, out double minutesSinceFirst)
	{
		return RecordAttemptAndDecide(filePath, reason, DateTime.UtcNow, DefaultRetryWindowHours, out attemptNumber, out minutesSinceFirst);
	}

	/// <summary>
	/// Variant for tests so they don't depend on real clock time. Production callers
	/// should use the (filePath, reason, out, out) overload above.
	/// </summary>
	public bool RecordAttemptAndDecide(string filePath, string reason, DateTime nowUtc, double windowHours,
		out int attemptNumber, out double minutesSinceFirst)
	{
		attemptNumber = 0;
		minutesSinceFirst = 0;

		// A missing, empty or unreadable path yields no hash, so nothing is recorded and no retry
		// is offered.
		string? hash = ComputeDocumentHash(filePath);
		if (hash == null)
		{
			return false;
		}

		lock (lockObject)
		{
			Entry? existing = LoadEntryForHash(hash);
			if (existing == null)
			{
				// FirstSeenUtc is set only when the entry is new, so repeated failures never
				// extend the window.
				existing = new Entry
				{
					Hash = hash,
					Count = 0,
					FirstSeenUtc = nowUtc
				};
			}

			Entry entry = existing;
			entry.Path = filePath;
			entry.Reason = reason ?? string.Empty;
			entry.Count++;
			attemptNumber = entry.Count;
			// Clamped at zero so a nowUtc earlier than FirstSeenUtc, such as from test clocks,
			// never reports negative minutes.
			minutesSinceFirst = Math.Max(0, (nowUtc - entry.FirstSeenUtc).TotalMinutes);

			if (IsWithinWindow(entry.FirstSeenUtc, nowUtc, windowHours))
			{
				WriteEntry(entry);
				// The cache is filled from disk before this hash is added, so the set stays
				// consistent with the folder.
				GetKnownHashes ().Add(hash);
				return true;
			}

			// Outside the window - drop the tracking file.
			DeleteEntryForHash(hash);
			// Only an already loaded cache is updated; a null cache will be rebuilt from disk
			// anyway.
			knownHashes?.Remove(hash);

			return false;
		}
	}

	/// <summary>
	/// Removes the tracking entry for the supplied path so a later failure of the
	/// same document is treated as fresh (and gets its own 4-hour auto-retry window again).
	/// </summary>
	public void Clear(string filePath)
	{
		string? hash = ComputeDocumentHash(filePath);
		if (hash == null)
		{
			return;
		}

		lock (lockObject)
		{
			// A null cache means the folder was never scanned, so the delete is attempted rather
			// than skipped.
			if (knownHashes != null && !knownHashes.Contains(hash))
			{
				// Cheap rejection path: if we already know the hash is not in the
				// tracking folder we can skip the file-system round trip.
				return;
			}

			DeleteEntryForHash(hash);
			knownHashes?.Remove(hash);
		}
	}

	/// <summary>
	/// Returns true when any tracking entries exist. Backed by a lazily-loaded
	/// HashSet of the entry hashes.
	/// </summary>
	public bool HasAnyEntries()
	{
		lock (lockObject)
		{
			return GetKnownHashes().Count > 0;
		}
	}

	/// <summary>
	/// Returns the active transient-failure entries (one per tracked document) whose
	/// first failure is inside the rolling window. Empty when nothing is tracked.
	/// </summary>
	public List<ActiveEntry> GetActiveEntries()
	{
		return GetActiveEntries(DateTime.UtcNow, DefaultRetryWindowHours);
	}

	/// <summary>
	/// Variant for tests so they don't depend on real clock time. Production callers
	/// should use the parameterless overload above.
	/// </summary>
	public List<ActiveEntry> GetActiveEntries(DateTime nowUtc, double windowHours)
	{
		List<ActiveEntry> results = new List<ActiveEntry>();

		string folder = folderPathProvider();
		if (!Directory.Exists(folder))
		{
			return results;
		}

		lock (lockObject)
		{
			// Entries whose Path is empty, outside the window or no longer matching the file are
			// skipped but kept on disk; CleanupStale removes the aged ones.
			foreach (string file in EnumerateEntryFiles(folder))
			{
				Entry? entry = ReadEntry(file);
				if (entry == null || string.IsNullOrEmpty(entry.Path))
				{
					continue;
				}

				if (!IsWithinWindow(entry.FirstSeenUtc, nowUtc, windowHours))
				{
					continue;
				}

				// Skip entries whose hash no longer matches the current file on
				// disk - the path still exists but the content changed, so the
				// entry is stale.
				if (ComputeDocumentHash(entry.Path) != entry.Hash)
				{
					continue;
				}

				results.Add(new ActiveEntry
				{
					Path = entry.Path,
					Reason = entry.Reason ?? string.Empty,
					FirstSeenUtc = entry.FirstSeenUtc,
					Count = entry.Count
				});
			}
		}

		return results;
	}

	/// <summary>
	/// Removes tracking files whose FirstSeenUtc falls outside the supplied window,
	/// so dead .dat entries do not accumulate over the lifetime of the app.
	/// </summary>
	public void CleanupStale(double maxAgeHours = DefaultRetryWindowHours)
	{
		string folder = folderPathProvider();
		if (!Directory.Exists(folder))
		{
			return;
		}

		// Entries first seen before this cutoff are deleted; entries at exactly the cutoff are
		// kept.
		DateTime cutoffUtc = DateTime.UtcNow.AddHours(-maxAgeHours);

		lock (lockObject)
		{
			foreach (string file in EnumerateEntryFiles(folder))
			{
				try
				{
					Entry? entry = ReadEntry(file);
					// ReadEntry returns null for unreadable or corrupt files, so those are deleted
					// here too.
					if (entry == null || entry.FirstSeenUtc < cutoffUtc)
					{
						DeleteFile(file);
					}
				}
				catch
				{
					// Anything corrupted or unreadable just gets removed.
					DeleteFile(file);
				}
			}

			// Rebuild the in-memory hash set so HasAnyEntries reflects the post-cleanup state.
			knownHashes = null;
		}
	}

	/// <summary>
	/// Test helper: returns the number of tracking files currently on disk.
	/// </summary>
	public int GetEntryCountForTests()
	{
		string folder = folderPathProvider();
		if (!Directory.Exists(folder))
		{
			return 0;
		}

		lock (lockObject)
		{
			return EnumerateEntryFiles(folder).Count();
		}
	}

	/// <summary>
	/// Test helper: purges every tracking file and resets the in-memory cache.
	/// </summary>
	public void ClearAllForTests()
	{
		lock (lockObject)
		{
			knownHashes = null;
			string folder = folderPathProvider();
			if (!Directory.Exists(folder))
			{
				return;
			}

			foreach (string file in EnumerateEntryFiles(folder))
			{
				DeleteFile(file);
			}
		}
	}

	/// <summary>
	/// Lazily scans the tracking folder once and returns the cached hash set. The set is
	/// updated by RecordAttemptAndDecide / Clear and invalidated by CleanupStale, so
	/// subsequent HasAnyEntries calls are O(1).
	/// </summary>
	private HashSet<string> GetKnownHashes ()
	{
		if (knownHashes != null)
		{
			return knownHashes;
		}

		HashSet<string> set = new HashSet<string>();
		string folder = folderPathProvider();
		if (Directory.Exists(folder))
		{
			foreach (string file in EnumerateEntryFiles(folder))
			{
				Entry? entry = ReadEntry(file);
				// Entries with no hash are left out, so corrupt files do not make HasAnyEntries
				// report true.
				if (entry is { Hash.Length: > 0 })
				{
					set.Add(entry.Hash);
				}
			}
		}

		knownHashes = set;
		return knownHashes;
	}

	private static string? ComputeDocumentHash (string filePath)
	{
		try
		{
			if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
			{
				return null;
			}

			FileInfo info = new FileInfo(filePath);
			// The hash comes from path, length and last write time, so any edit to the file gives
			// a new hash and a new tracking entry.
			return FileHashes.GetHash(filePath, info.Length, info.LastWriteTimeUtc);
		}
		catch
		{
			return null;
		}
	}

	private string GetEntryFilePath (string hash)
	{
		return Path.Combine(folderPathProvider(), EncodeFileName(hash) + ".dat");
	}

	private static string EncodeFileName (string value)
	{
		using SHA256 sha = SHA256.Create();
		byte[] bytes = Encoding.UTF8.GetBytes(value);
		// Hashing again gives a fixed-length name; swapping '/' and '+' and trimming '=' keeps it
		// valid as a file name.
		return Convert.ToBase64String(sha.ComputeHash(bytes)).Replace('/', '_').Replace('+', '-').TrimEnd('=');
	}

	private Entry? LoadEntryForHash (string hash)
	{
		string filePath = GetEntryFilePath(hash);
		if (!File.Exists(filePath))
		{
			return null;
		}

		return ReadEntry(filePath);
	}

	private static Entry? ReadEntry (string entryFilePath)
	{
		try
		{
			string json = File.ReadAllText(entryFilePath);
			return JsonConvert.DeserializeObject<Entry>(json);
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Serializes the supplied entry to its on-disk tracking file. Caller must hold the
	/// lock around the surrounding read-modify-write sequence.
	/// </summary>
	private void WriteEntry (Entry entry)
	{
		Directory.CreateDirectory(folderPathProvider());
		try
		{
			// A failed write is only logged, so RecordAttemptAndDecide can still return true while
			// nothing was saved to disk.
			File.WriteAllText(GetEntryFilePath(entry.Hash), JsonConvert.SerializeObject(entry, Formatting.Indented));
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void DeleteEntryForHash (string hash)
	{
		DeleteFile(GetEntryFilePath(hash));
	}

	private static void DeleteFile (string entryFilePath)
	{
		try
		{
			if (File.Exists(entryFilePath))
			{
				File.Delete(entryFilePath);
			}
		}
		catch
		{
			// ignore - best-effort cleanup
		}
	}

	private static IEnumerable<string> EnumerateEntryFiles (string folder)
	{
		// The pattern matches only .dat files at the top level; any other files in the folder are
		// ignored.
		return Directory.EnumerateFiles(folder, "*.dat", SearchOption.TopDirectoryOnly);
	}

	/// <summary>
	/// In-memory representation of a tracking file. FirstSeenUtc gates the 4-hour window.
	/// </summary>
	private sealed class Entry
	{
		private int count;
		private DateTime firstSeenUtc;
		private string hash = string.Empty;
		private string path = string.Empty;
		private string reason = string.Empty;
		public string Hash
		{
			get => hash;
			set => hash = value;
		}

		public string Path
		{
			get => path;
			set => path = value;
		}

		public string Reason
		{
			get => reason;
			set => reason = value;
		}

		public int Count
		{
			get => count;
			set => count = value;
		}

		public DateTime FirstSeenUtc
		{
			get => firstSeenUtc;
			set => firstSeenUtc = value;
		}
	}

	/// <summary>
	/// Snapshot of an active tracking entry handed to callers so they can present
	/// paths and reasons without taking a dependency on the private Entry shape.
	/// </summary>
	public sealed class ActiveEntry
	{
		private DateTime firstSeenUtc;
		private int count;
		private string path = string.Empty;
		private string reason = string.Empty;
		public string Path
		{
			get => path;
			set => path = value;
		}

		public string Reason
		{
			get => reason;
			set => reason = value;
		}

		public DateTime FirstSeenUtc
		{
			get => firstSeenUtc;
			set => firstSeenUtc = value;
		}

		public int Count
		{
			get => count;
			set => count = value;
		}
	}
}
