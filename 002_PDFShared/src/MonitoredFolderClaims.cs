using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace PDFShared;

/// <summary>
/// Cross-app folder claim for monitored folders: each folder that is processed
/// gets locked so the folder belongs to exactly one app until it is released.
///
/// Claim mutex names are derived from the *normalized folder path*, so the
/// system-wide namespace is shared by all co-installed apps. The owner key lives
/// in a separate mutex whose name combines the folder key and the owner key.
///
/// A folder is recognised if it, or a parent folder claimed with its subfolders, is claimed.
/// </summary>
public sealed class MonitoredFolderClaims : IDisposable
{
    private readonly object myLock = new();
    private readonly Dictionary<string, ClaimInfo> myClaims = new(StringComparer.Ordinal);
    private string myOwnerKey;

    /// <summary>Per-process instance used for app-side claims.</summary>
    private static readonly MonitoredFolderClaims ourForThisProcess = new();
    public static MonitoredFolderClaims ForThisProcess => ourForThisProcess;

    /// <summary>Owner key identifying this process (its data-directory mutex key).</summary>
    public static string OwnerKeyOfThisProcess =>
        ProcessingSingleInstanceLock.GetDataDirectoryKey(AppData.GetAppDataDirectory());

    /// <summary>
    /// Reconciles the claimed folders with the desired set: when the owner changes, all
    /// claims are released; folders no longer desired are released, folders already held
    /// are kept, and the remaining folders are claimed.
    /// Subfolder inclusion is adjusted for folders already held.
    /// </summary>
    /// <returns>The normalized folder paths that are claimed by another app.</returns>
    public List<string> Update(string ownerKey, IEnumerable<(string Folder, bool IncludeSubfolders)> folders)
    {
        // Collapse desired folders by normalized path, OR-ing the subfolder flag.
        var desired = new Dictionary<string, (string Path, bool Sub)>(StringComparer.Ordinal);
        // A null sequence is treated as empty, so every current claim is released below.
        foreach (var (folder, includeSubfolders) in (folders ?? Enumerable.Empty<(string, bool)>()))
        {
            // Blank or unresolvable paths are skipped silently and never reported as claimed
            // elsewhere.
            if (!TryNormalize(folder, out var normalized))
                continue;
            var key = KeyFor(normalized);
            // Two entries naming the same folder collapse into one; the first spelling is kept and
            // subfolders are included if either asked for them.
            desired[key] = desired.TryGetValue(key, out var existing)
                ? (existing.Path, existing.Sub || includeSubfolders)
                : (normalized, includeSubfolders);
        }

        var unclaimed = new List<string>();
        lock (myLock)
        {
            // The owner key is part of each owner mutex name, so claims made under an old key
            // cannot be reused and are all dropped first.
            if (!string.Equals(myOwnerKey, ownerKey, StringComparison.Ordinal))
            {
                ReleaseAllNoLock();
                myOwnerKey = ownerKey;
            }

            // Release claims that are no longer desired.
            foreach (var key in myClaims.Keys.Where(_ => !desired.ContainsKey(_)).ToList())
            {
                myClaims[key].Dispose();
                myClaims.Remove(key);
            }

            // Claim what should be claimed.
            foreach (var kv in desired)
            {
                var key = kv.Key;
                var (path, includeSubfolders) = kv.Value;

                if (myClaims.TryGetValue(key, out var claim))
                {
                    // Already held: just ensure the subfolder requirement.
                    EnsureSub(claim, key, includeSubfolders);
                    continue;
                }

                // Owned means another process already holds the folder mutex; Error means the
                // owner mutex was not newly created or creation threw.
                switch (TryActivate(key, path, includeSubfolders, out var info))
                {
                    case ActivateResult.Acquired:
                        myClaims[key] = info;
                        break;
                    case ActivateResult.Owned:
                        unclaimed.Add(path);
                        break;
                    case ActivateResult.Error:
                        // Errors are not reported to the caller, so the folder is neither held nor
                        // listed as claimed elsewhere.
                        break; // leave unclaimed
                }
            }
        }

        return unclaimed;
    }

    /// <summary>Number of folders currently claimed by this process.</summary>
    public int Count
    {
        get
        {
            lock (myLock)
                return myClaims.Count;
        }
    }

    /// <summary>Releases all folder claims held by this process.</summary>
    public void ReleaseAll() { lock (myLock) ReleaseAllNoLock(); }

    public void Dispose() => ReleaseAll();

    private void ReleaseAllNoLock()
    {
        foreach (var c in myClaims.Values)
            c.Dispose();
        myClaims.Clear();
    }

    /// <summary>Creates the owner mutex and the folder mutex, plus the subfolder mutex when needed.</summary>
    private ActivateResult TryActivate(string key, string path, bool includeSubfolders, out ClaimInfo info)
    {
        info = new ClaimInfo { FolderPath = path };
        try
        {
            // The owner mutex is created before the folder mutex so that, once the folder mutex
            // exists, GetOwner can already find this owner.
            info.Base = ProcessingSingleInstanceLock.CreateOrOpen(OwnerMutexName(key, myOwnerKey), out var acquired);
            if (!acquired)
            {
                info.Dispose();
                info = null;
                return ActivateResult.Error;
            }

            // The folder mutex is the actual claim: only the call that creates it wins the folder.
            info.Sub = ProcessingSingleInstanceLock.CreateOrOpen(SubMutexName(key), out acquired);
            if (!acquired)
            {
                info.Dispose();
                info = null;
                return ActivateResult.Owned;
            }

            // The subfolder mutex only marks inclusion; whether it already existed is ignored.
            if (includeSubfolders)
                info.SubInc = ProcessingSingleInstanceLock.CreateOrOpen(SubIncMutexName(key));

            return ActivateResult.Acquired;
        }
        catch
        {
            info.Dispose();
            info = null;
            return ActivateResult.Error;
        }
    }

    /// <summary>
    /// Failures here are swallowed, so inclusion may stay out of step with the request until the
    /// next update.
    /// </summary>
    private static void EnsureSub(ClaimInfo claim, string key, bool includeSubfolders)
    {
        try
        {
            if (includeSubfolders && claim.SubInc == null)
                claim.SubInc = ProcessingSingleInstanceLock.CreateOrOpen(SubIncMutexName(key));
            else if (!includeSubfolders && claim.SubInc != null)
            {
                claim.SubInc.Dispose();
                claim.SubInc = null;
            }
        }
        catch
        {
            // Leave as-is; the base/sub claims are still valid.
        }
    }

    private enum ActivateResult
    {
        Acquired,
        Owned,
        Error
    }

    /// <summary>
    /// Returns the owner of a folder: <see cref="Owners.Mine"/> when claimed with
    /// <paramref name="ownerKey"/>, <see cref="Owners.Other"/> when claimed by another owner,
    /// or <see cref="Owners.Free"/>. Parent folders count only when claimed with their subfolders.
    /// </summary>
    public static Owners GetOwner(string folderPath, string ownerKey)
    {
        if (!TryNormalize(folderPath, out var current))
            return Owners.Free;

        var first = true;
        // Walks up from the folder to the root; Path.GetDirectoryName returns null at the root,
        // which ends the loop.
        while (!string.IsNullOrEmpty(current))
        {
            var key = KeyFor(current);
            // The folder itself counts when claimed at all; a parent counts only when it also
            // carries the subfolder mutex.
            if (IsClaimed(SubMutexName(key)) && (first || IsClaimed(SubIncMutexName(key))))
            {
                // Only the owner mutex built from the given owner key is checked, so any other
                // holder reads as Other.
                if (!IsClaimed(OwnerMutexName(key, ownerKey)))
                    return Owners.Other;
                return Owners.Mine;
            }

            first = false;
            current = Path.GetDirectoryName(current);
        }

        return Owners.Free;
    }

    /// <summary>
    /// Access denied means the mutex exists, so it counts as claimed; any other failure counts as
    /// free.
    /// </summary>
    private static bool IsClaimed(string mutexName)
    {
        try
        {
            using (Mutex.OpenExisting(mutexName))
            {
                return true;
            }
        }
        catch (WaitHandleCannotBeOpenedException)
        {
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            return true;
        }
        catch
        {
            return false;
        }
    }

    private sealed class ClaimInfo : IDisposable
    {
        public string FolderPath;
        public Mutex Base;
        public Mutex Sub;
        public Mutex SubInc;

        public void Dispose()
        {
            // Released in reverse order of creation, so the folder mutex disappears before the
            // owner mutex.
            try { SubInc?.Dispose(); } catch { }
            try { Sub?.Dispose(); } catch { }
            try { Base?.Dispose(); } catch { }
            Base = Sub = SubInc = null;
        }
    }

    public enum Owners
    {
        Free = 0,
        Mine = 1,
        Other = 2
    }

    private static bool TryNormalize(string folderPath, out string normalized)
    {
        normalized = null;
        if (string.IsNullOrWhiteSpace(folderPath))
            return false;

        try
        {
            // Drive mappings are resolved before taking the full path, so a mapped letter and its
            // target yield the same key.
            normalized = Path.GetFullPath(DriveMappingResolver.Instance.Resolve(folderPath.Trim()));
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Hash key derived from the normalized path. The caller is responsible for
    /// having normalized the path.
    /// </summary>
    internal static string KeyFor(string normalized)
    {
        // Trailing separators are trimmed and case is folded, so "C:\\Data\\" and "c:\\data" share
        // one key.
        var canonical = normalized
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
            .ToUpperInvariant();

        using var sha = SHA256.Create();
        var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(canonical));
        // Uses the first 16 of the 32 hash bytes.
        return Convert.ToHexString(hash, 0, 16); // 32 hex chars
    }

    private static string SubMutexName(string key) => "Global\\PDFMAKER.FC.SUB." + key;
    private static string SubIncMutexName(string key) => "Global\\PDFMAKER.FC.SUBINC." + key;
    private static string OwnerMutexName(string key, string ownerKey) => "Global\\PDFMAKER.FC.OWNER." + key + "." + ownerKey;
}
