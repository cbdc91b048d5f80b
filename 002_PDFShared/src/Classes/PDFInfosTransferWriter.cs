/*
 * Writes one PDFInfo per JSON file into the "PDFInfosTransfer" landing pad that
 * PDFInfosTransferReader consumes. Each file is first written under the in-progress suffix and
 * then renamed to the settled suffix, so the reader, which lists only settled files, does not pick
 * up half-written content. File names start with a 10-digit sequence number taken from a counter.
 * Initialize restores that counter from existing files, so new numbers continue past them when it
 * runs before writing.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace PDFShared.Classes
{
    public partial class PDFInfosTransferWriter
    {
        /// <summary>
        /// The last sequence number used; WriteTransferFile increments it atomically for each file.
        /// </summary>
        private int mSequenceCounter;

        public PDFInfosTransferWriter()
        {
            mSequenceCounter = 0;
        }

        public static readonly PDFInfosTransferWriter Instance = new();

        public void Initialize()
        {
            var landingPadPath = GetLandingPadPath();
            Directory.CreateDirectory(landingPadPath);

            var maxSeq = 0;
            foreach (var file in Directory.GetFiles(landingPadPath, cSettledFilePattern))
            {
                var name = Path.GetFileNameWithoutExtension(file);
                var idx = name.IndexOf('_');
                // The part of the name before the first '_' is the sequence number, so
                // "0000000042_..." gives 42; names that do not parse are ignored.
                if (idx > 0 && int.TryParse(name.Substring(0, idx), out var seq) && seq > maxSeq)
                    maxSeq = seq;
            }

            // Leftover in-progress files come from interrupted writes; their number is still
            // counted so it is not reused, and then the file is deleted.
            foreach (var file in Directory.GetFiles(landingPadPath, cInProgressFilePattern))
            {
                var name = Path.GetFileNameWithoutExtension(file);
                var idx = name.IndexOf('_');
                if (idx > 0 && int.TryParse(name.Substring(0, idx), out var seq) && seq > maxSeq)
                    maxSeq = seq;

                try
                {
                    File.Delete(file);
                }
                catch
                {
                    // Best effort; a stale .inprogress file is harmless and may be removed later.
                }
            }

            mSequenceCounter = maxSeq;
        }

        public void WriteTransferFile(PDFInfo pdfInfo)
        {
            try
            {
                var landingPadPath = GetLandingPadPath();
                Directory.CreateDirectory(landingPadPath);

                // Interlocked gives each concurrent caller of the shared Instance a distinct
                // number.
                var seq = Interlocked.Increment(ref mSequenceCounter);
                var timestamp = DateTime.UtcNow.ToString(cTimestampFormat);
                // D10 pads the sequence number, so 7 becomes 0000000007 and names sort in order up
                // to ten digits.
                var baseName = $"{seq:D10}_{timestamp}";

                var inProgressFile = Path.Combine(landingPadPath, baseName + cInProgressSuffix);
                var settledFile = Path.Combine(landingPadPath, baseName + cSettledSuffix);

                var json = JsonConvert.SerializeObject(pdfInfo, Formatting.Indented);
                File.WriteAllText(inProgressFile, json, Encoding.UTF8);

                // The rename happens only after the full JSON is on disk; it is what makes the
                // file visible to the reader.
                File.Move(inProgressFile, settledFile);
            }
            catch (Exception ex)
            {
                // Errors are logged, not thrown. A write that fails before the rename may leave an
                // in-progress file, which the next Initialize or the reader's expiry cleanup
                // removes.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        private static string GetLandingPadPath()
        {
            return AppData.GetAppDataPath("PDFInfosTransfer");
        }
    }
}
