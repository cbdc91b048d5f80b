/*
 * Names the pages of the rule settings editor, one per settings area.
 */
namespace ZalvoNix.Classes
{
    public class RuleSettings
    {
        public enum Pages { General, DeterminationByPosition, DeterminationByKeyword, DeterminationByQuery, CleanUp, VerificationForText, VerificationForDate, VerificationForNumber, VerificationForQuery, Format }       
    }
}
