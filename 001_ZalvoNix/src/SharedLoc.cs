namespace PDFShared
{
    /// <summary>
    /// Texts looked up by key; a key's text is its hidden-string token.
    /// </summary>
    public static class SharedLoc
    {
        public enum LocKeys
        {
            LicensingInvalid
        }

        public static class Loc
        {
            public static string Get(LocKeys key) => HiddenStrings.Token(key.ToString());
        }
    }
}
