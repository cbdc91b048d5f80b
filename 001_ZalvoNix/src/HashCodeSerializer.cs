/*
 * Keeps a set of profile GUIDs in memory and saves it to a file. A copy still held as JSON under
 * the current user's registry key is moved into that file. The constructor loads the set once.
 * AddProfiles, RemoveProfiles and Clear share one lock, build a new set, swap it in and save it.
 * Changes replace the set rather than alter it, so a set already returned by
 * GetFilteredProfileGuids is never modified by this class. Load and save errors go to ErrorLog
 * instead of being thrown.
 */
using Newtonsoft.Json;
using PDFShared;
using PDFShared.Classes;
using System;
using System.Collections.Generic;

public sealed class HashCodeSerializer
{
    /// <summary>
    /// The registry key name includes the app name and version, so each version reads its own key.
    /// </summary>
    public HashCodeSerializer() : this(AppData.GetAppDataPath(Translation.AppData), $@"Software\Process PDF v{AppData.AppNamePlusVersion}") { }

    private HashSet<Guid> mFilteredProfileGuids = [];
    private readonly object mLock = new();

    /// <summary>
    /// Built when the type is first initialized, and that is when the file or registry is read.
    /// </summary>
    public static readonly HashCodeSerializer Instance = new();

    public HashCodeSerializer(string fullPatch, string registry)
    {
        mFullPath = fullPatch;
        mRegistry = registry;
        // Loading happens here, so the set is filled before any caller can reach the instance.
        Deserialize();
    }

    private readonly string mFullPath;
    private readonly string mRegistry;

    public HashSet<Guid> GetFilteredProfileGuids()
    {
        return mFilteredProfileGuids;
    }
    private void SetFilteredProfileGuids( HashSet<Guid> filteredProfileGuids )
    {

        mFilteredProfileGuids = filteredProfileGuids;
    }

    public void AddProfiles( List<Guid> profileGuids )
    {
        lock ( mLock )
        {
            // The code copies the set before changing it so earlier callers' sets stay untouched,
            // and UnionWith collapses duplicates.
            HashSet<Guid> newFilteredProfileGuids = [.. GetFilteredProfileGuids()];
            newFilteredProfileGuids.UnionWith( profileGuids );
            SetFilteredProfileGuids( newFilteredProfileGuids );
            Serialize();
        }
    }

    public void RemoveProfiles( IEnumerable<Guid> profileGuids )
    {
        lock ( mLock )
        {
            // An empty set or a removal that changes nothing returns early without writing. For
            // example, {A,B} minus {C} still has count 2, so nothing is saved.
            if ( GetFilteredProfileGuids().Count == 0 )
            {

                return;
            }

            HashSet<Guid> newFilteredProfileGuids = [.. GetFilteredProfileGuids()];
            newFilteredProfileGuids.ExceptWith( profileGuids );

            if ( newFilteredProfileGuids.Count == GetFilteredProfileGuids().Count )
            {

                return;
            }

            SetFilteredProfileGuids( newFilteredProfileGuids );
            Serialize();
        }
    }

    public void Clear()
    {
        lock ( mLock )
        {
            SetFilteredProfileGuids( [] );

            Serialize();
        }
    }

    private void Deserialize()
    {
        try
        {
            // An existing file wins, and the registry is not read even if loading fails. The
            // registry value is deleted only after a successful load.
            if ( System.IO.File.Exists( mFullPath ) )
            {
                if ( new Serializer( mFullPath ).Load( out HashSet<Guid>? filteredProfileGuids ) )
                {
                    SetFilteredProfileGuids( filteredProfileGuids ?? [] );
                    DeleteSerializedRegistryValue();
                }
                return;
            }

            string? registryValueData = GetSerializedRegistryValue();

            if ( string.IsNullOrEmpty( registryValueData ) )
            {
                return;
            }

            // A null JSON result becomes an empty set. The registry value is removed only once the
            // file is written, so a failed write leaves it in place to migrate on a later run.
            SetFilteredProfileGuids( JsonConvert.DeserializeObject<HashSet<Guid>>( registryValueData ) ?? [] );
            if ( TrySerialize() )
            {
                DeleteSerializedRegistryValue();
            }
        }
        catch ( Exception ex )
        {
            // Any error, including malformed JSON, is logged, and the instance stays usable with
            // whatever set it holds.
            ErrorLog.Instance.Add( new ErrorLogItem( ex, string.Empty ) );
        }

    }


    private void Serialize()
    {
        // The result is discarded because TrySerialize already logs failures.
        _ = TrySerialize();
    }

    private bool TrySerialize()
    {
        try
        {
            string? path = System.IO.Path.GetDirectoryName( mFullPath );

            if ( ! string.IsNullOrEmpty( path ) )
            {
                // The folder is created first, and CreateDirectory does nothing if it already
                // exists.
                _ = System.IO.Directory.CreateDirectory( path );
            }

            if ( new Serializer( mFullPath ).TrySave( GetFilteredProfileGuids(), out string? ex, true ) )
            {
                return true;
            }

            // TrySave reports failure as a message string, which is wrapped in an Exception for
            // the log.
            ErrorLog.Instance.Add( new ErrorLogItem( new Exception( ex ), string.Empty ) );
        }
        catch ( Exception ex )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( ex, string.Empty ) );
        }

        return false;
    }

    private string? GetSerializedRegistryValue()
    {
        try
        {


            using Microsoft.Win32.RegistryKey? registry = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( mRegistry, false );

            // The key is opened read-only. A missing key gives null, and the value is returned
            // only if it is stored as a string.
            return registry?.GetValue( Translation.Profiles ) as string;
        }
        catch ( Exception ex )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( ex, string.Empty ) );
            return null;
        }

    }

    private void DeleteSerializedRegistryValue()
    {
        try
        {
            using Microsoft.Win32.RegistryKey? registry = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( mRegistry, true );
            // The key is opened writable, and false makes a missing value not an error.
            registry?.DeleteValue( Translation.Profiles, false );
        }
        catch ( Exception ex )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( ex, string.Empty ) );
        }
    }
}
