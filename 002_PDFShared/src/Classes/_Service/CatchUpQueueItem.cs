namespace PDFShared.Classes._Service {
    /// <summary>
    /// Presentation model for an entry of the one-time catch-up queue - a backlog file
    /// found on a profile's input locations, listed in the activation dialog.
    /// </summary>
    public class CatchUpQueueItem {
        /// <summary>Full path of the backlog source file.</summary>
        public string FilePath { get; set; } = string.Empty;
    }
}
