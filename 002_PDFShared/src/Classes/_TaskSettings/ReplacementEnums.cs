using System;

namespace PDFShared.Classes._TaskSettings
{
    public enum ReplacementScope
    {
        SingleOccurrence,
        /// <summary>
        /// AllPagesAtSamePosition replaces at the same spot on every page.
        /// </summary>
        AllPagesAtSamePosition,
        AllOccurrencesInDocument,

        // The main program's editors and menus list these names.
        CUSTOM_PER_PAGE,

        // The main program's screenshot captures name these.
        FirstPage
    }

    public enum ReplacementSourceType
    {
        /// <summary>
        /// Where the replacement text comes from.
        /// </summary>
        CsvLookup,
        RandomFromList,
        Sequential,
        RandomNumber,
        DateTime,
        FixedText,
    }
}
