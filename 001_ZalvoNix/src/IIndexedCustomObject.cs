/// <summary>
/// An item a list control shows by its description and selects by its index (the names the
/// Presets page binds its print size modes to).
/// </summary>
interface IIndexedCustomObject<TIndex, TDescription>
{
    TIndex Index { get; }
    TDescription Description { get; }
}
