namespace PDFShared.Classes._Service
{
    /// <summary>
    /// File types of the entry stores kept on disk.
    /// </summary>
    public static class HandlerRegistry
    {
        /// <summary>
        /// The search pattern of the deferred processing entries, which are JSON files.
        /// </summary>
        public static string GetSearchPattern()
        {
            return "*.json";
        }
    }
}
