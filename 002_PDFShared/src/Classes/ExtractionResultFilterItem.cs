
/*
 * Describes one condition on the result of a single extraction rule: a required success or failure
 * state plus optional text, date and number comparisons. The item is active when either part is
 * set. Each state has a display text.
 */
namespace PDFShared.Classes
{
    public class ExtractionResultFilterItem
    {
        public enum ExtractionStates
        {
            Any = 0,
            MustSucceed,
            MustFail
        }

        public ExtractionResultFilterItem()
        {
            
        }

        public int RuleId { get; set; } = -1;

        public ExtractionStates RequiredState { get; set; }

        /// <summary>
        /// Name des Vergleichs in der Sprache des aktuellen Profils
        /// </summary>
        public string ValueC { get; set; } = string.Empty;
        /// <summary>
        /// Name des Vergleichs in der eigentlichen Datensprache (zum Abrufen von Zusatzinformationen)
        /// </summary>
        public string ValueDNC { get; set; } = string.Empty;
        public DateFilter DateFilter { get; set; } = new DateFilter();
        public NumberFilter NumberFilter { get; set; } = new NumberFilter();

        public bool GetIsActive()
        {
            // Example: RequiredState MustFail with empty values is active, while Any with no
            // comparison is inactive and is not counted by ExtractionResultFilter.
            return RequiredState != ExtractionStates.Any || GetHasValueComparison();
        }

        public bool GetHasValueComparison()
        {
            // Any single set part makes this true: a non-empty ValueC or ValueDNC, or a date or
            // number operator other than None.
            return !string.IsNullOrEmpty(ValueC)
                   || !string.IsNullOrEmpty(ValueDNC)
                   || DateFilter.Operator != DateFilter.ComparisonOperators.None
                   || NumberFilter.Operator != NumberFilter.ComparisonOperators.None;
        }

        /// <summary>
        /// Returns a display text from SharedGlobalStrings for each of the three states, and an
        /// empty string for any other value.
        /// </summary>
        public static string GetExtractionStateName(ExtractionStates state)
        {
            switch (state)
            {
                case ExtractionStates.Any:
                    return SharedGlobalStrings.NichtAusgewertet;
                case ExtractionStates.MustSucceed:
                    return SharedGlobalStrings.MussEinenWertLiefern;
                case ExtractionStates.MustFail:
                    return SharedGlobalStrings.DarfKeinenWertLiefern;
                default:
                    return string.Empty;
            }
        }
    }
}
