/// <summary>
/// The kind of a line of the profile overview (ItemTag): how the overview and the report text
/// show it.
/// </summary>
public enum EntryKind
{
    Normal,
    Header,
    Group,
    Info,
    Detail,
    Warning,
    Error,
    Folder,
    DepthNotUsed
}
