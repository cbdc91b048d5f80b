using System;
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

namespace PDFShared.Classes
{
    /// <summary>
    /// Tells from the text layer of a page how far its text is turned clockwise as displayed:
    /// each pair of neighbouring characters votes for the direction the text runs in.
    /// </summary>
    public static class PageOrientationDetector
    {
        /// <summary>
        /// The votes per angle (clockwise) and the share of the leading angle.
        /// </summary>
        public sealed class OrientationDetection
        {
            public float Votes0;
            public float Votes90;
            public float Votes180;
            public float Votes270;
            public float TotalVotes;
            public float Confidence;
        }

        /// <summary>
        /// The angle the text is turned by, or 0 when no angle leads clearly: the leading angle
        /// must have all but the share given by threshold of the votes.
        /// </summary>
        public static int DetectRequiredRotation(PdfPage page, float threshold)
        {
            return DetectRequiredRotation(page, threshold, out _);
        }

        public static int DetectRequiredRotation(PdfPage page, float threshold, out OrientationDetection detection)
        {
            detection = new OrientationDetection();
            int count = page.Text.CountChars;

            for (int i = 0; i + 1 < count; i++)
            {
                if (char.IsWhiteSpace(page.Text.GetCharacter(i)) || char.IsWhiteSpace(page.Text.GetCharacter(i + 1)))
                    continue;

                FS_RECTF a = page.Text.GetCharBox(i);
                FS_RECTF b = page.Text.GetCharBox(i + 1);
                float dx = (b.left + b.right - a.left - a.right) / 2;
                float dy = (b.top + b.bottom - a.top - a.bottom) / 2;
                float size = Math.Max(Math.Max(Math.Abs(a.right - a.left), Math.Abs(a.top - a.bottom)), 0.1f);

                // Neighbours far apart are on different lines, not one after the other.
                if (Math.Abs(dx) + Math.Abs(dy) > 3 * size || Math.Abs(dx) + Math.Abs(dy) < 0.01f)
                    continue;

                // Page space has y upwards: text running up is turned 270° clockwise.
                if (Math.Abs(dx) >= Math.Abs(dy))
                {
                    if (dx > 0) detection.Votes0++;
                    else detection.Votes180++;
                }
                else
                {
                    if (dy > 0) detection.Votes270++;
                    else detection.Votes90++;
                }
            }

            detection.TotalVotes = detection.Votes0 + detection.Votes90 + detection.Votes180 + detection.Votes270;
            if (detection.TotalVotes == 0)
                return 0;

            var votes = new[] { (0, detection.Votes0), (90, detection.Votes90), (180, detection.Votes180), (270, detection.Votes270) };
            Array.Sort(votes, (x, y) => y.Item2.CompareTo(x.Item2));
            detection.Confidence = votes[0].Item2 / detection.TotalVotes;

            if (detection.Confidence < 1 - threshold)
                return 0;

            // The page's own /Rotate turns the text further as displayed.
            return (votes[0].Item1 + GetDegrees(page.Rotation)) % 360;
        }

        private static int GetDegrees(PageRotate rotation)
        {
            switch (rotation)
            {
                case PageRotate.Rotate90: return 90;
                case PageRotate.Rotate180: return 180;
                case PageRotate.Rotate270: return 270;
                default: return 0;
            }
        }
    }
}
