/*
 * Keeps a set of GUIDs stored as indented JSON in one registry string value. The constructor loads
 * the set. AddIds, RetainOnly and ResetIds change it and then write it back. Load and Save log any
 * exception to ErrorLog instead of throwing it, so a failed read leaves the set empty.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Newtonsoft.Json;
using PDFShared;
using PDFShared.Classes;

public sealed class RegistryIdStore
{
    private HashSet<Guid> ids = new HashSet<Guid>();

    private string registryKeyPath = ResourceStrings2.Lookup( -734790316 ) + AppData.AppNamePlusVersion;

    /// <summary>
    /// Creating this instance runs Load, so the registry is read when the type is first used.
    /// </summary>
    public static readonly RegistryIdStore Instance = new RegistryIdStore();

    public RegistryIdStore()
    {
        Load();
    }

    public HashSet<Guid> GetIds()
    {
        return ids;
    }

    public void SetIds( HashSet<Guid> newIds )
    {
        // Replaces the set without saving it.
        ids = newIds;
    }

    public void AddIds( List<Guid> idsToAdd )
    {
        idsToAdd.ForEach( id => Instance.GetIds().Add( id ) );
        Save();
    }

    public void RetainOnly( List<Guid> idsToKeep )
    {
        HashSet<Guid> guids = new HashSet<Guid>( idsToKeep );
        int count = GetIds().Count;
        GetIds().RemoveWhere( id => !guids.Contains( id ) );

        // Writes only when something was removed. For example, 5 ids with 3 kept are saved, but
        // keeping all 5 skips the write.
        if ( GetIds().Count != count )
            Save();
    }

    public void ResetIds()
    {
        GetIds().Clear();
        Save();
    }

    private void Load()
    {
        try
        {
            string registry = Registry.GetValue( registryKeyPath, ResourceStrings2.Lookup( -734790387 ), null ) as string;
            // A missing or empty value leaves the current set unchanged.
            if ( !String.IsNullOrEmpty( registry ) )
            {
                SetIds( JsonConvert.DeserializeObject<HashSet<Guid>>( registry ) );
            }
        }
        catch ( Exception e )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( e, String.Empty ) );
        }

    }

    private void Save()
    {
        try
        {
            string settings = JsonConvert.SerializeObject( GetIds(), Formatting.Indented );
            Registry.SetValue( registryKeyPath, ResourceStrings2.Lookup( -734790387 ), settings, RegistryValueKind.String );
        }
        catch ( Exception e )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( e, String.Empty ) );
        }
    }
}
