/*
 * Outcomes of a single-instance check: acquired, already running or unavailable.
 */
namespace PDFShared.Classes
{
    public enum SingleInstanceResult
    {
        Acquired,
        AlreadyRunning,
        Unavailable,
    }
}
