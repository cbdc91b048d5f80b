/*
 * Holds the rules for picking pages from a document: which pages to take (PageSource) and which to
 * leave out (Exclusion). Each side has its own Restriction carrying a from/to page pair and text
 * that pages should or should not contain. GetHasRestriction reports whether either side differs
 * from AllPages/None. The static description methods turn enum values into localized display
 * strings, and values they do not list map to an empty string.
 */
using PDFShared.Classes._Data;

namespace PDFShared.Classes
{
    public class PageRangeRestriction
    {
        /// <summary>
        /// Both enum fields start at member 0, so a new instance is AllPages with no exclusion,
        /// which GetHasRestriction reports as unrestricted.
        /// </summary>
        private PageSources _PageSource;
        private PageExclusions _Exclusion;

        /// <summary>
        /// Both restrictions are created up front, so a fresh instance has non-null Restriction
        /// objects until a caller assigns others.
        /// </summary>
        private Restriction _SourceRestriction = new();
        private Restriction _ExclusionRestriction = new();

        #region Public Properties

        public PageSources PageSource { get => _PageSource; set => _PageSource = value; }
        public Restriction SourceRestriction { get => _SourceRestriction; set => _SourceRestriction = value; }

        public PageExclusions Exclusion { get => _Exclusion; set => _Exclusion = value; }
        public Restriction ExclusionRestriction { get => _ExclusionRestriction; set => _ExclusionRestriction = value; }

        /// <summary>
        /// This is true as soon as either choice moves off its default. For example, AllPages with
        /// None gives false, while FirstPage with None or AllPages with LastPage gives true.
        /// CurrentDocument and PagesInDocument also count as restrictions here.
        /// </summary>
        public bool GetHasRestriction => PageSource != PageSources.AllPages || Exclusion != PageExclusions.None;

        #endregion

        #region Public Methods

        /// <summary>
        /// CurrentDocument has no case and falls through to the empty string.
        /// </summary>
        public static string GetPageSourceDescription(PageSources pageSource) => pageSource switch
        {
            PageSources.AllPages => SharedGlobalStrings.AlleSeiten,
            PageSources.FirstPage => SharedGlobalStrings.ErsteSeite,
            PageSources.LastPage => SharedGlobalStrings.LetzteSeite,
            PageSources.PageRange => SharedGlobalStrings.SeitenVonBis,
            PageSources.PagesContaining => SharedGlobalStrings.SeitenMitOhneSchlüsselwort,
            _ => string.Empty,
        };

        /// <summary>
        /// Apart from None, the exclusion entries reuse the same strings as the matching source
        /// entries. PagesInDocument has no case and yields an empty string.
        /// </summary>
        public static string GetPageExclusionDescription(PageExclusions pageExclusion) => pageExclusion switch
        {
            PageExclusions.None => SharedGlobalStrings.KeineSeiten,
            PageExclusions.FirstPage => SharedGlobalStrings.ErsteSeite,
            PageExclusions.LastPage => SharedGlobalStrings.LetzteSeite,
            PageExclusions.PageRange => SharedGlobalStrings.SeitenVonBis,
            PageExclusions.PagesContaining => SharedGlobalStrings.SeitenMitOhneSchlüsselwort,
            _ => string.Empty,
        };

        #endregion

        #region Classes

        /// <summary>
        /// One type serves both the source side and the exclusion side of a PageRangeRestriction.
        /// Each side gets its own instance, so changing one does not change the other.
        /// </summary>
        public class Restriction
        {
            private DataIndex _FromPage = new();
            private DataIndex _ToPage = new();

            private string _TextToContain = string.Empty;
            private string _TextNotToContain = string.Empty;

            public DataIndex FromPage { get => _FromPage; set => _FromPage = value; }
            public DataIndex ToPage { get => _ToPage; set => _ToPage = value; }

            public string TextToContain { get => _TextToContain; set => _TextToContain = value; }
            public string TextNotToContain { get => _TextNotToContain; set => _TextNotToContain = value; }
        }

        #endregion

        #region Types

        public enum PageSources
        {
            AllPages,
            FirstPage,
            LastPage,
            PageRange,
            PagesContaining,
            // The main program's editors and menus list these names.
            CurrentDocument
        }

        public enum PageExclusions
        {
            None,
            FirstPage,
            LastPage,
            PageRange,
            PagesContaining,
            // The main program's editors and menus list these names.
            PagesInDocument
        }

        #endregion
    }
}
