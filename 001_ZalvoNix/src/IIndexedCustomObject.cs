/// <summary>
/// An item a list control shows by its description and selects by its index (the Presets page's
/// print size modes bind to these names).
/// </summary>
interface IIndexedCustomObject<TIndex, TDescription>
{
    TIndex Index { get; }
    TDescription Description { get; }
}

partial class IdLabelPair<TId, TLabel> : IIndexedCustomObject<TId, TLabel>
{
    public TId Index => Id;

    public TLabel Description => Label;
}
