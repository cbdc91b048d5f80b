// The group result the rule dialogs' data-type checks build (a name and how many data types its rules have).
public sealed class KeyedCount<TKey, TCount>
{
    private readonly TKey key;
    private readonly TCount count;

    public KeyedCount(TKey key, TCount count)
    {
        this.key = key;
        this.count = count;
    }

    public TKey GetKey() => key;

    public TCount GetCount() => count;
}
