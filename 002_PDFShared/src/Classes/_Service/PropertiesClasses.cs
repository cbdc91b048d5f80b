namespace PDFShared.Classes._Service
{
    /// <summary>
    /// MAPI property tags read from Outlook items through their PropertyAccessor.
    /// </summary>
    public static class PropertiesClasses
    {
        public static class EmailPropertiesClass
        {
            /// <summary>
            /// PR_SEARCH_KEY (0x300B, binary): stays the same when a sent item is copied or moved.
            /// </summary>
            public const string PR_SEARCH_KEY = "http://schemas.microsoft.com/mapi/proptag/0x300B0102";
        }
    }
}
