/*
 * Bundles the settings for one filter comparison: the operator, whether surrounding spaces count,
 * and whether whole words must match.
 */
namespace PDFShared.Classes
{
    public class FilterOptions
    {
        public FilterOptions()
        {
        }

        public Filter.ComparisonOperators ComparisonOperator { get; set; }
        public bool EvaluateLeadingAndTrailingSpaces { get; set; }
        public bool SearchWholeWord { get; set; }
    }
}
