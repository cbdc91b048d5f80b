namespace PDFShared.Classes
{
    // The day files' names: the prefix holds its own name; the extension is the one the pruning
    // matches ("*.log").
    public static partial class HealthLogger
    {
        private const string FilePrefix = "FilePrefix";
        private const string FileExtension = ".log";
    }
}
