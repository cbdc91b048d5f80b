/*
 * Holds the result of one replacement made by a rule: the rule's id and name, the original and new
 * text, the page and rectangle, a success flag with an error message, and the scope. The
 * properties are plain read-write wrappers over fields, and the strings start empty instead of
 * null.
 */
using System.Drawing;

namespace PDFShared.Classes
{
    public class ReplacementResultItem
    {
        private int _ruleId;
        private string _ruleName = string.Empty;
        private string _originalValue = string.Empty;
        private string _replacementValue = string.Empty;
        private int _pageNumber;
        /// <summary>
        /// A System.Drawing integer rectangle that is all zeros until it is set.
        /// </summary>
        private Rectangle _position;
        private bool _success;
        private string _errorMessage = string.Empty;
        /// <summary>
        /// Until it is set, this holds the enum's zero value.
        /// </summary>
        private PDFShared.Classes._TaskSettings.ReplacementScope _scope;

        public ReplacementResultItem() { }

        public int RuleId { get => _ruleId; set => _ruleId = value; }
        public string RuleName { get => _ruleName; set => _ruleName = value; }
        public string OriginalValue { get => _originalValue; set => _originalValue = value; }
        public string ReplacementValue { get => _replacementValue; set => _replacementValue = value; }
        public int PageNumber { get => _pageNumber; set => _pageNumber = value; }
        public Rectangle Position { get => _position; set => _position = value; }
        public bool Success { get => _success; set => _success = value; }
        public string ErrorMessage { get => _errorMessage; set => _errorMessage = value; }
        public PDFShared.Classes._TaskSettings.ReplacementScope Scope { get => _scope; set => _scope = value; }
    }
}
