// The processor and the Outlook sender also call the keep-alive OutlookAnchor.
global using OutlookAnchor = PDFShared.Classes.OutlookKeepAlive;

namespace PDFShared.Classes
{
    public sealed partial class OutlookKeepAlive
    {
        /// <summary>
        /// Holds Outlook (acquiring it again if it was lost), as after a failed send.
        /// </summary>
        public void Ensure() => NoteUse(false);

        public void NoteUse() => NoteUse(false);

        public void CloseIfIdle() => ReleaseIfIdle();

        /// <summary>
        /// At the start of the processor: waits until an Outlook released by an earlier run has
        /// exited, so it is not taken over half closed.
        /// </summary>
        public void SweepOrphans() => WaitForReleasedOutlookToExit();
    }
}
