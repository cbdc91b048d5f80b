using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

/// <summary>
/// Status read from the processing history, kept per profile id. Pruned history records make the
/// entries of those profiles stale, so they are dropped.
/// </summary>
public sealed class ProfileStatusCache
{
    public static readonly ProfileStatusCache Instance = new ProfileStatusCache();

    private readonly ConcurrentDictionary<Guid, object> entries = new ConcurrentDictionary<Guid, object>();

    public void Invalidate(IReadOnlyCollection<Guid> profileIds)
    {
        foreach (var profileId in profileIds)
        {
            entries.TryRemove(profileId, out _);
        }
    }
}
