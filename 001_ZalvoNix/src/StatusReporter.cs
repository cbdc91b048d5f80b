/// <summary>
/// What the user interface is doing right now, as the screens report it (a dialog opened, a
/// section selected, a file being read); the hang watchdog adds it to its log line.
/// </summary>
public static class StatusReporter
{
    private static volatile string status = string.Empty;

    public static void SetStatus(string text)
    {
        status = text ?? string.Empty;
    }

    /// <summary>
    /// Empty when nothing was reported, otherwise the last report in brackets behind a space.
    /// </summary>
    public static string GetStatus()
    {
        string current = status;
        return current.Length == 0 ? string.Empty : " (" + current + ")";
    }
}
