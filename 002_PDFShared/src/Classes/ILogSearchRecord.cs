namespace PDFShared.Classes
{
    // The searchable values of a log record, one per search field.
    public interface ILogSearchRecord
    {
        /// <summary>
        /// One text per field, so a filter can match on a single column.
        /// </summary>
        string GetSearchText(LogSearchField field);
    }
}
