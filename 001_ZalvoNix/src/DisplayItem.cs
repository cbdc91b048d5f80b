/// <summary>
/// A value and the text a list shows for it (combo box items): the IdLabelPair under the names
/// the editors bind to. The value is Value (also the second hidden name), the text is Text and Key
/// (also the first hidden name), and the list shows the text.
/// </summary>
public class DisplayItem<TValue, TText> : IdLabelPair<TValue, TText>
{
    public DisplayItem(TValue value, TText text) : base(value, text)
    {
    }

    public TValue Value => Id;

    public TText Text => Label;

    public TText Key => Label;

    public TText dje_zDK8SN8CU_ejd => Label;

    public TValue dje_z246YQMJU6YGSVCM_ejd => Id;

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
