namespace PDFShared.Classes
{
    // The landing pad's file names, which the writer and PDFInfosTransferReader share. The settled
    // and in-progress names differ in their extension, so each pattern lists only its own files.
    public partial class PDFInfosTransferWriter
    {
        internal const string cSettledSuffix = ".json";
        internal const string cInProgressSuffix = ".tmp";
        internal const string cSettledFilePattern = "*" + cSettledSuffix;
        internal const string cInProgressFilePattern = "*" + cInProgressSuffix;
        internal const string cTimestampFormat = "yyyyMMddHHmmssfff";
        internal const string cRejectedFolderName = "Rejected";
    }
}
