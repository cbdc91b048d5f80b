/*
 * Holds a comparison filter made of an operator and two integer bounds, and maps each operator to
 * its display text from the shared strings.
 */
namespace PDFShared.Classes
{
    public class NumberFilter
    {
        public enum ComparisonOperators
        {
            None,
            LowerThan,
            GreaterThan,
            Between,
            Equals
        }

        private ComparisonOperators comparisonOperator;
        public ComparisonOperators Operator
        {
            get { return comparisonOperator; }
            set { comparisonOperator = value; }
        }

        private int value1;
        public int Value1
        {
            get { return value1; }
            set { value1 = value; }
        }

        /// <summary>
        /// Value2 starts at 2 while Value1 starts at 0, so a new instance holds the bounds 0 and 2.
        /// </summary>
        private int value2 = 2;

        public int Value2
        {
            get { return value2; }
            set { value2 = value; }
        }

        public static string GetOperatorName(ComparisonOperators compOperator)
        {
            switch (compOperator)
            {
                case ComparisonOperators.None:
                    return SharedGlobalStrings.NichtAusgewertet;
                case ComparisonOperators.LowerThan:
                    return SharedGlobalStrings.IstKleinerAls;
                case ComparisonOperators.GreaterThan:
                    return SharedGlobalStrings.IstGrößerAls;
                case ComparisonOperators.Between:
                    return SharedGlobalStrings.LiegtZwischen;
                case ComparisonOperators.Equals:
                    return SharedGlobalStrings.IstGleich;
            }
            // Reached only for a value outside the five named operators, for example a cast
            // integer, which yields an empty name.
            return string.Empty;
        }
    }
}
