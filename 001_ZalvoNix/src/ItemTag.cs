/// <summary>
/// Holds a fixed kind, index and label for one entry, storing a null label as an empty string, plus
/// a details object that can be set or replaced after construction. ToString returns the label, so
/// controls that display objects by ToString show it.
/// </summary>
public sealed class ItemTag
{
    private readonly EntryKind _kind;
    private readonly int _index;
    private readonly string _label;
    private ItemWithIndex _details;

    public ItemTag(EntryKind kind, int index, string label)
    {
        this._kind = kind;
        this._index = index;
        this._label = label ?? string.Empty;
    }

    public EntryKind GetGroup()
    {
        return this._kind;
    }

    public int GetIndex()
    {
        return this._index;
    }

    public string GetLabel()
    {
        return this._label;
    }

    public ItemWithIndex GetDetails()
    {
        return this._details;
    }

    public void SetDetails(ItemWithIndex details)
    {
        this._details = details;
    }

    public override string ToString()
    {
        return this.GetLabel();
    }
}
