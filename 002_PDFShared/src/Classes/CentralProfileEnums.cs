namespace PDFShared.Classes
{
    public enum CentralProfileChangeKinds
    {
        Changed,
        Added,
        Deleted,
    }

    public enum CentralProfileFileConflictChoices
    {
        Merge,
        Discard,
        /// <summary>
        /// Postpone leaves the conflict for a later sync.
        /// </summary>
        Postpone,
    }

    public enum CentralProfileFileSyncResults
    {
        NotTracked,
        Written,
        Adopted,
        Merged,
        Discarded,
        /// <summary>
        /// Unreachable means the central file could not be reached, so nothing was synced.
        /// </summary>
        Unreachable,
        Postponed,

        // Another version's main window (frmZalvoNix) tells the user when a sync returns this.
        CondemnedWarning,
    }
}
