using System;
using System.Collections.Generic;

/// <summary>
/// Processed items left out of the log search (by id).
/// </summary>
public sealed class HiddenItemStore
{
    public static readonly HiddenItemStore Instance = new HiddenItemStore();

    private readonly HashSet<Guid> hiddenIds = new HashSet<Guid>();

    public HashSet<Guid> GetHiddenIds()
    {
        return hiddenIds;
    }
}
