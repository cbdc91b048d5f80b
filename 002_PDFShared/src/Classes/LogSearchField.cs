using System;

namespace PDFShared.Classes
{
    // The columns a log search filter can be applied to. All = any column.
    public enum LogSearchField
    {
        /// <summary>
        /// All matches against every column rather than one.
        /// </summary>
        All,
        Profile,
        File,
        Folder,
        Path,
        Attachment,
        Status,
        Date,
        Type,
        Summary,
        ErrorCode,
    }
}
