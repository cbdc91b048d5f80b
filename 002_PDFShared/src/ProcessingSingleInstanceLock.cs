using PDFShared.Classes;
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading;

namespace PDFShared;

/// <summary>
/// Coordinates the background processing of a configuration directory across
/// all instances of the application: at most one instance monitors the folders
/// of a given configuration at a time.
///
/// Coordination is a plain named Mutex whose name is derived from the *path* of
/// the data directory (not its content), so it is cheap to check and independent
/// of the configuration that is being changed.
/// </summary>
public sealed class ProcessingSingleInstanceLock : IDisposable
{
    private readonly string myMutexName;
    private Mutex myMutex;
    private bool myAcquired;

    private ProcessingSingleInstanceLock(string mutexName)
    {
        myMutexName = string.IsNullOrEmpty(mutexName) ? DefaultMutexName : mutexName;
    }

    /// <summary>
    /// The mutex name for the current process's data directory.
    /// Key is small and stable per-install.
    /// </summary>
    public static string DefaultMutexName => GetMutexNameForDataDirectory(AppData.GetAppDataDirectory());

    /// <summary>
    /// Builds a mutex name for an arbitrary data directory, independent of the
    /// folder this process runs from.
    /// </summary>
    public static string GetMutexNameForDataDirectory(string dataDirectory)
    {
        // Any process computing this name for the same directory path contends on the same mutex,
        // whatever its own install folder.
        return "Global\\PDFMAKER.PROCESSING." + GetDataDirectoryKey(dataDirectory);
    }

    /// <summary>Public access to the canonical key suffix used for a folder path.</summary>
    public static string GetDataDirectoryKey(string dataDirectory)
    {
        var normalized = dataDirectory ?? string.Empty;
        try
        {
            // If the path cannot be resolved, the raw string is hashed, so an invalid path still
            // yields a stable key.
            normalized = Path.GetFullPath(normalized);
        }
        catch
        {
            // Use the raw value below.
        }

        normalized = normalized.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).ToUpperInvariant();
        using var sha = SHA256.Create();
        var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(normalized));
        // Uses the first 8 of the 32 hash bytes; OwnerKeyOfThisProcess in MonitoredFolderClaims
        // reuses this key.
        return Convert.ToHexString(hash, 0, 8); // 16 hex chars — collision-safe enough for one machine's data dirs
    }

    /// <summary>Whether this instance owns the background-processing role.</summary>
    public bool IsHeld => myIsHeld;

    private bool myIsHeld;
    private void SetIsHeld(bool value)
    {
        myIsHeld = value;
    }

    /// <summary>
    /// Tries to claim the background-processing role for the data directory.
    /// Always returns a non-null instance; check <see cref="IsHeld"/>.
    /// Callers should keep the instance alive for as long as they want the role.
    /// </summary>
    /// <param name="acquired">Whether the role was claimed.</param>
    /// <param name="failedOpen">True if the lock itself could not be created or waited on.</param>
    /// <param name="mutexName">Override the mutex name. Defaults to <see cref="DefaultMutexName"/>.</param>
    public static ProcessingSingleInstanceLock TryAcquire(out bool acquired, out bool failedOpen, string mutexName = null)
    {
        var result = new ProcessingSingleInstanceLock(mutexName);
        result.TryAcquireInternal(out acquired, out failedOpen);
        return result;
    }

    /// <summary>
    /// Returns whether the processing mutex for this data directory currently exists,
    /// without contending for it.
    /// </summary>
    public static bool GetIsProcessingElsewhere(out bool couldNotDetermine, string mutexName = null)
    {
        couldNotDetermine = false;
        var mutexNameOrEmpty = string.IsNullOrEmpty(mutexName) ? DefaultMutexName : mutexName;

        try
        {
            // Opening alone is enough; the mutex is never waited on here, so a holder is not
            // disturbed.
            using var mutex = Mutex.OpenExisting(mutexNameOrEmpty);
            return true;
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
            couldNotDetermine = true;
            // When the state is unknown, the caller is told processing runs elsewhere, with
            // couldNotDetermine set.
            return true;
        }
    }

    /// <summary>
    /// Creates (or reopens) a named mutex that processes of any user can open
    /// (e.g. when created by a service running as SYSTEM). Falls back to
    /// OpenExisting when creation is denied.
    /// </summary>
    internal static Mutex CreateOrOpen(string name)
    {
        return CreateOrOpen(name, out _);
    }

    /// <summary>Like <see cref="CreateOrOpen(string)"/> but also reports if the mutex was created by this call.</summary>
    internal static Mutex CreateOrOpen(string name, out bool createdNew)
    {
        var mutexSecurity = new MutexSecurity();
        var sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
        // Everyone gets Synchronize and Modify, so a mutex made by one account can be waited on
        // and released by processes of other accounts.
        mutexSecurity.AddAccessRule(new MutexAccessRule(sid, MutexRights.Synchronize | MutexRights.Modify, AccessControlType.Allow));

        try
        {
            return MutexAcl.Create(false, name, out createdNew, mutexSecurity);
        }
        catch (UnauthorizedAccessException)
        {
            createdNew = false;
            // Creation can be denied when another account made the mutex with narrower rights;
            // opening it may then still succeed.
            return Mutex.OpenExisting(name);
        }
    }

    private void TryAcquireInternal(out bool acquired, out bool failedOpen)
    {
        failedOpen = false;

        try
        {
            myMutex = CreateOrOpen(myMutexName);
        }
        catch
        {
            myMutex = null;
            myAcquired = false;
            // When the lock cannot be created, this instance acts as holder, so processing keeps
            // running rather than stopping.
            SetIsHeld(true); // treat as held so the app keeps processing
            acquired = true;
            failedOpen = true;
            return;
        }

        try
        {
            // A zero timeout makes this a non-blocking try; false means another instance holds the
            // role.
            myAcquired = myMutex.WaitOne(TimeSpan.Zero);
        }
        catch (AbandonedMutexException)
        {
            // Another process held it and died without releasing; we now own it.
            myAcquired = true;
        }
        catch
        {
            myAcquired = false;
            SetIsHeld(true);
            acquired = true;
            failedOpen = true;
            return;
        }

        SetIsHeld(myAcquired);
        acquired = myAcquired;
    }

    public void Dispose()
    {
        try
        {
            // Only a mutex this instance acquired is released; ReleaseMutex on a mutex not owned
            // by the calling thread throws.
            if (myAcquired && myMutex != null)
                myMutex.ReleaseMutex();
        }
        catch
        {
            // Mutex may have been taken over or released by the system.
        }
        finally
        {
            try { myMutex?.Dispose(); } catch { }
            myMutex = null;
            myAcquired = false;
            SetIsHeld(false);
        }
    }
}
