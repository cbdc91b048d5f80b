namespace PDFShared.Classes;

/// <summary>Holds the current processing history; defaults to the shared PDF info store.</summary>
public static class ProcessingHistory
{
    private static IProcessingHistory? _current;

    public static IProcessingHistory Current
    {
        // Falls back to the shared store whenever nothing has been set, including after being set
        // to null.
        get => _current ?? PDFInfos.Instance;
        set => _current = value;
    }
}
