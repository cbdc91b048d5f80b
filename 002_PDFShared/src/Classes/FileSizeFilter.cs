/*
 * Describes a file-size condition as a comparison operator plus two FileSizeValue operands, and
 * supplies display text for each operator.
 */
using System;

namespace PDFShared.Classes
{
    public class FileSizeFilter
    {

        /// <summary>
        /// None is 0, so a new filter starts with None as its operator.
        /// </summary>
        public enum ComparisonOperators
        {
            None,
            LowerThan, 
            GreaterThan,
            Between
        }

        #region Properties

        private FileSizeFilter.ComparisonOperators _operator;
        public FileSizeFilter.ComparisonOperators Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        /// <summary>
        /// Both operands start as fresh FileSizeValue instances holding 0 in unit B, so reading
        /// them yields null only if a caller has assigned null.
        /// </summary>
        private FileSizeValue _value1 = new FileSizeValue();
        public FileSizeValue Value1
        { 
            get { return _value1; }
            set { _value1 = value; }
        }

        private FileSizeValue _value2 = new FileSizeValue();
        public FileSizeValue Value2
        {
            get { return _value2; }
            set { _value2 = value; }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Maps each operator to its SharedGlobalStrings entry; any value outside the four members,
        /// such as one produced by a cast, returns an empty string.
        /// </summary>
        public static String GetOperatorName(FileSizeFilter.ComparisonOperators compOperator)
        {
            switch(compOperator)
            {
                case FileSizeFilter.ComparisonOperators.None:
                    return SharedGlobalStrings.NichtAusgewertet;

                case FileSizeFilter.ComparisonOperators.LowerThan:
                    return SharedGlobalStrings.IstKleinerAls;

                case FileSizeFilter.ComparisonOperators.GreaterThan:
                    return SharedGlobalStrings.IstGrößerAls;

                case FileSizeFilter.ComparisonOperators.Between:
                    return SharedGlobalStrings.LiegtZwischen;

                default:
                    return string.Empty;
            }
        }
        

        #endregion
    }
}
