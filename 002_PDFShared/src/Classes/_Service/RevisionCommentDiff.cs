/*
 * Finds the first page where dark content of the first PDF has largely vanished in the second.
 * Each page pair is rendered with annotations and reduced to one gray byte per 8×8 pixel block.
 * DetectDifferences counts dark blocks whose neighborhood lost most of its darkness, and
 * CommentDiffResult weighs that count against a threshold that grows with the page's dark area.
 * Pages are compared in order, and each page's result goes to the optional callback.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Patagames.Pdf.Net;

namespace PDFShared.Classes._Service;
    internal static class RevisionCommentDiff
    {
        private const int BlockSize = 8;

        /// <summary>
        /// Returns the 1-based number of the first page with a hit. With no hit, a shorter second
        /// document yields its first absent page (5 vs 3 pages gives 4), otherwise 0. finalDiff
        /// holds the last compared page's result, or its default when no page was compared.
        /// </summary>
        internal static int CommentPagesWithDifferences(
            Stream fileWithCommentPath,
            Stream fileWithoutCommentPath,
            out CommentDiffResult finalDiff,
            Action<int, CommentDiffResult>? cancelDetects = null)
        {
            finalDiff = default;

            using var origDoc = PdfDocument.Load(fileWithCommentPath, (PdfForms?)null, null, true);
            using var commDoc = PdfDocument.Load(fileWithoutCommentPath, (PdfForms?)null, null, true);

            var pageCountOrig = origDoc.Pages.Count;
            var pageCountComm = commDoc.Pages.Count;

            for (var i = 0; i < Math.Min(pageCountOrig, pageCountComm); i++)
            {
                ProcessingHeartbeat.Tick();

                var bitsOrig = Build1Bpp(origDoc, i, out var w1, out var h1);
                var bitsComm = Build1Bpp(commDoc, i, out var w2, out var h2);

                // Grids of different size can't be compared cell by cell. NoPagesMatch makes
                // MissingCommentFound false, so such a page never stops the search.
                finalDiff = w1 != w2 || h1 != h2
                    ? new CommentDiffResult { NoPagesMatch = true }
                    : DetectDifferences(bitsOrig, bitsComm, w1, h1);

                // Runs before the stop check, so the page with the hit is reported too.
                cancelDetects?.Invoke(i + 1, finalDiff);

                if (finalDiff.MissingCommentFound())
                    return i + 1;
            }

            return pageCountComm < pageCountOrig ? pageCountComm + 1 : 0;
        }

        private static CommentDiffResult DetectDifferences(
            byte[] bitsOrig, byte[] bitsComm, int wBytes, int hBytes)
        {
            var result = new CommentDiffResult();

            for (var y = 0; y < hBytes; y++)
            for (var x = 0; x < wBytes; x++)
            {
                // Darkness is 255 minus gray; blocks with darkness under 30 are ignored and not
                // counted at all.
                if (255 - bitsOrig[y * wBytes + x] < 30)
                    continue;

                result.OrigPageBlackCount++;

                var origBlackCount = 0; var commBlackCount = 0;
                // A window of up to 3 × 33 blocks, clipped at the page edges, so small shifts
                // between the two renders don't look like missing content.
                for (var ny = Math.Max(0, y - 1); ny <= Math.Min(hBytes - 1, y + 1); ny++)
                for (var nx = Math.Max(0, x - 16); nx <= Math.Min(wBytes - 1, x + 16); nx++)
                {
                    origBlackCount += 255 - bitsOrig[ny * wBytes + nx];
                    commBlackCount += 255 - bitsComm[ny * wBytes + nx];
                }

                // Example: window darkness 400 against 100 gives 400 >= 400, so the block counts
                // as present; against 90 it gives 360 and counts as missing.
                if (commBlackCount * 4 >= origBlackCount)
                    continue;

                result.MissingBlackCount++;
            }

            return result;
        }

        /// <summary>
        /// Renders the page at a size capped to 2000 px on the longest side
        /// (to keep comparison fast), then averages 8×8 pixel blocks
        /// into one gray byte each: 255 means the whole block is white.
        /// </summary>
        private static byte[] Build1Bpp(PdfDocument doc, int pageIndex,
            out int wBytes, out int hBytes)
        {
            var page = doc.Pages[pageIndex];
            try
            {
                const int side = 2000;

                // Scale never exceeds 1, and Math.Max(1, …) avoids dividing by zero. Example: a
                // 612×792 page renders at full size into 76×99 blocks; the last 4 pixel columns
                // fall outside every block and are never read.
                var scale = Math.Min(1.0, side / (double)Math.Max(1, Math.Max(page.Width, page.Height)));
                var renderWidth = Math.Max(BlockSize, (int)Math.Round(page.Width * scale));
                var renderHeight = Math.Max(BlockSize, (int)Math.Round(page.Height * scale));

                wBytes = renderWidth / BlockSize;
                hBytes = renderHeight / BlockSize;

                using var bitmap = new PdfBitmap(renderWidth, renderHeight, true, false);
                bitmap.FillRect(0, 0, renderWidth, renderHeight, Patagames.Pdf.FS_COLOR.White);
                // FPDF_ANNOT also draws annotations, so comments on the page become part of the
                // compared pixels.
                page.Render(bitmap, 0, 0, renderWidth, renderHeight,
                    Patagames.Pdf.Enums.PageRotate.Normal,
                    Patagames.Pdf.Enums.RenderFlags.FPDF_ANNOT);

                var stride = bitmap.Stride;

                var grayAccumulator = new int[wBytes * hBytes];
                var rowBuffer = new byte[stride];

                // First: convert each BlockSize × BlockSize pixel block to gray and sum up
                for (var y = 0; y < 8 * hBytes; y++)
                {
                    // Copies one row of the native buffer; of each 4-byte pixel, the first three
                    // bytes are averaged into the block's sum.
                    Marshal.Copy(bitmap.Buffer + y * stride, rowBuffer, 0, stride);
                    var blockRow = y / BlockSize * wBytes;
                    for (var x = 0; x < 8 * wBytes; x++)
                        grayAccumulator[blockRow + x / BlockSize] +=
                            (rowBuffer[x * 4] + rowBuffer[x * 4 + 1] + rowBuffer[x * 4 + 2]) / 3;
                }

                // Then: average each block — 255 means the whole block is white, less means darker content
                var output = new byte[grayAccumulator.Length];
                for (var i = 0; i < grayAccumulator.Length; i++)
                    output[i] = (byte)(grayAccumulator[i] / (BlockSize * BlockSize));
                return output;
            }
            finally
            {
                page.Dispose();
            }
        }

        internal struct CommentDiffResult
        {
            internal int OrigPageBlackCount;
            internal int MissingBlackCount;
            internal bool NoPagesMatch;

            // The threshold grows with the amount of dark content on the original page
            internal int DifferenceThreshold() => 5 + OrigPageBlackCount / 100;

            /// <summary>
            /// Needs more than the threshold: 2500 dark blocks give 5 + 25 = 30, so 31 missing
            /// blocks are a hit and 30 are not.
            /// </summary>
            internal bool MissingCommentFound() =>
                !NoPagesMatch && MissingBlackCount > DifferenceThreshold();

            public override string ToString()
            {
                return !NoPagesMatch
                    ? $"Page total black = {OrigPageBlackCount}, Missing black = {MissingBlackCount}, Threshold = {DifferenceThreshold()}"
                    : $"supposed to be missing, but page does not exist";
            }
        }
    }
