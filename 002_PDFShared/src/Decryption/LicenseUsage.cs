using System;

namespace PDFShared
{
    /// <summary>
    /// When the licence was last used and how often; a count of -1 is unknown.
    /// </summary>
    internal sealed class LicenseUsage
    {
        public static readonly LicenseUsage Empty = new LicenseUsage(DateTime.MinValue, -1L);

        public LicenseUsage(DateTime timestamp, long count)
        {
            Timestamp = timestamp;
            Count = count;
        }

        public DateTime Timestamp { get; }

        public long Count { get; }
    }
}
