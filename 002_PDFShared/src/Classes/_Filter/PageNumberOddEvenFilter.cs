namespace PDFShared.Classes._Filter
{
    /// <summary>
    /// Filter settings for whether a page number has even or odd numbers
    /// </summary>
    public class PageNumberOddEvenFilter
    {

        #region CLR

        /// <summary>
        /// Constructor
        /// </summary>
        public PageNumberOddEvenFilter()
        { } // PageNumberOddEvenFilter

        #endregion CLR

        #region Properties

        /// <summary>
        /// Relational and arithmetic operators
        /// </summary>
        public enum ComparisonOperators
        {
            /// <summary>
            /// No operator selected
            /// </summary>
            None,
            /// <summary>
            /// Page number is even
            /// </summary>
            Even,
            /// <summary>
            /// Page number is odd
            /// </summary>
            Odd
        } // ComparisonOperators

        /// <summary>
        /// None is labelled as "not evaluated", so the default filter applies no odd/even
        /// restriction.
        /// </summary>
        private ComparisonOperators comparisonOperator = ComparisonOperators.None;
        /// <summary>
        /// The operator to use for comparison
        /// </summary>
        public ComparisonOperators Operator
        {
            get { return comparisonOperator; }
            set { comparisonOperator = value; }
        } // Operator

        /// <summary>
        /// Answers the name for a given ComparisonOperators expression
        /// </summary>
        /// <param name="compOperator">The operator</param>
        /// <returns>Name</returns>
        public static string GetOperatorName(ComparisonOperators compOperator)
        {
            // Returns a localized display label. A new operator needs a case here, or it gets an
            // empty name.
            switch (compOperator)
            {
				case ComparisonOperators.None: return SharedGlobalStrings.NichtAusgewertet;
				case ComparisonOperators.Even: return SharedGlobalStrings.Gerade;
				case ComparisonOperators.Odd: return SharedGlobalStrings.Ungerade;
                // Reached only by integers cast to the enum that are not among the named members.
                default: return string.Empty;
            } // switch
        } // GetOperatorName

        #endregion Properties

    }
} // PDFShared.Classes._Filter
