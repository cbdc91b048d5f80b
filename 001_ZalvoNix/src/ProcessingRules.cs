/// <summary>
/// Holds the RuleType enumeration, which names eleven rule kinds: general, determination, clean-up,
/// verification and format.
/// </summary>
public sealed class ProcessingRules
{
    public enum RuleType
    {
        General,
        DeterminationByPosition,
        DeterminationByKeyword,
        DeterminationByQuery,
        DeterminationByFormField,
        CleanUp,
        VerificationForText,
        VerificationForDate,
        VerificationForNumber,
        VerificationForQuery,
        Format
    }
}
