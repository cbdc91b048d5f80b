using System;

namespace PDFShared.Classes
{
    // A record that can expose its searchable values as spans, without allocating.
    public interface ILogSearchSpanRecord : ILogSearchRecord
    {
        /// <summary>
        /// Returns the same values as GetSearchText, read in place as spans.
        /// </summary>
        ReadOnlySpan<char> GetSearchSpan(LogSearchField field);
    }
}
