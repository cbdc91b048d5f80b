/// <summary>
/// Pairs a fixed value with a text label; ToString returns the label, so printing the object shows
/// the label instead of the value.
/// </summary>
internal sealed class LabeledValue<T>
{
    private readonly T value;
    private readonly string label;

    public LabeledValue(T value, string label)
    {
        this.value = value;
        this.label = label;
    }

    public T GetValue()
    {
        return value;
    }

    public string GetLabel()
    {
        return label;
    }

    public override string ToString()
    {
        return GetLabel();
    }
}
