/// <summary>
/// A value and the text a list shows for it (combo box items): the IdLabelPair under the names
/// the editors bind to. The value is Value, the text is Text and Key, and the list shows the text.
/// </summary>
public class DisplayItem<TValue, TText> : IdLabelPair<TValue, TText>
{
    public DisplayItem(TValue value, TText text) : base(value, text)
    {
    }

    public TValue Value => Id;

    public TText Text => Label;

    public TText Key => Label;

    public override string ToString() => Label?.ToString() ?? string.Empty;
}

/// <summary>
/// The replacement dialog's name for the same item.
/// </summary>
public sealed class ComboEntry<TValue, TText> : DisplayItem<TValue, TText>
{
    public ComboEntry(TValue value, TText text) : base(value, text)
    {
    }
}
