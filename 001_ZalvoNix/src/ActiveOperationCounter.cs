using System.Threading;

/// <summary>
/// Counts the long operations running in the main program (a catch-up run, for one); while one
/// runs, automatic backups and the offer of unprocessed files wait.
/// </summary>
public static class ActiveOperationCounter
{
    private static int count;

    public static void Enter()
    {
        Interlocked.Increment(ref count);
    }

    public static void Exit()
    {
        Interlocked.Decrement(ref count);
    }

    public static bool IsActive()
    {
        return Volatile.Read(ref count) > 0;
    }
}
