/// <summary>
/// Holds one nested enum, RuleCategory, which numbers rule kinds from 0 to 13: general, four
/// determination kinds, clean-up, four verification kinds and three format kinds.
/// </summary>
public sealed class Enumerations
{
    public enum RuleCategory
    {
        General = 0,
        DeterminationByPosition = 1,
        DeterminationByKeyword = 2,
        DeterminationByTextOfPages = 3,
        DeterminationByQuery = 4,
        DeterminationByFormField = 5,
        CleanUp = 6,
        VerificationForText = 7,
        VerificationForDate = 8,
        VerificationForNumber = 9,
        VerificationForQuery = 10,
        Format = 11,
        FormatForDate = 12,
        FormatForNumber = 13,
    }
}
