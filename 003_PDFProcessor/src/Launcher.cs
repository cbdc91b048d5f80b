/// <summary>
/// Passes the command-line arguments straight to Program.Main on an STA thread.
/// </summary>
internal static class Launcher {
    [System.STAThread]
    private static void Start(string[] args) {
        Program.
Main(args);
    }
}
