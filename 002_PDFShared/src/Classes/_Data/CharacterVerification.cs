/*
 * Stores one character check: a DataIndex held as CharIndex, a comparison operator, a character
 * class and a text operand. Static helpers return a localized label for each operator and each
 * character class. The class only keeps these settings and performs no check itself. All setters
 * accept any value, including null for the reference-typed CharIndex and Text.
 */
namespace PDFShared.Classes._Data
{
    public class CharacterVerification
    {
        /// <summary>
        /// Operators come in pairs, each positive form followed by its negated form.
        /// </summary>
        public enum ComparisonOperators
        {
            IsEqualTo,
            IsNotEqualTo,
            IsPartOfEnumeration,
            IsNotPartOfEnumeration,
            IsCharacterClass,
            IsNotCharacterClass,
            IsRegexMatch,
            IsNotRegexMatch
        }

        public enum CharacterClasses
        {
            Digit,
            Letter,
            UpperCaseLetter,
            LowerCaseLetter,
            AlphaNumeric,
            Punctuation,
            WhiteSpace
        }

        /// <summary>
        /// This is created up front, so CharIndex is never null on a new instance, though the
        /// setter does accept null.
        /// </summary>
        private DataIndex _charIndex = new DataIndex();
        /// <summary>
        /// With no initializers, the operator starts at IsEqualTo and the class at Digit, the
        /// enums' zero values, and Text starts as null.
        /// </summary>
        private ComparisonOperators _operator;
        private CharacterClasses _characterClass;
        private string _text;

        public CharacterVerification()
        {
        }

        public DataIndex CharIndex
        {
            get { return _charIndex; }
            set { _charIndex = value; }
        }

        public ComparisonOperators Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public CharacterClasses CharacterClass
        {
            get { return _characterClass; }
            set { _characterClass = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Each of the eight operators has its own label, and a value outside them gives an empty
        /// string.
        /// </summary>
        public static string GetComparisonOperatorDescription(ComparisonOperators comparisonOperator)
        {
            switch (comparisonOperator)
            {
                case ComparisonOperators.IsEqualTo:
                    return SharedGlobalStrings.IstGleich;
                case ComparisonOperators.IsNotEqualTo:
                    return SharedGlobalStrings.IstUngleich;
                case ComparisonOperators.IsPartOfEnumeration:
                    return SharedGlobalStrings.IstEinesDerFolgendenZeichen;
                case ComparisonOperators.IsNotPartOfEnumeration:
                    return SharedGlobalStrings.IstKeinesDerFolgendenZeichen;
                case ComparisonOperators.IsCharacterClass:
                    return SharedGlobalStrings.IstVomTyp;
                case ComparisonOperators.IsNotCharacterClass:
                    return SharedGlobalStrings.IstNichtVomTyp;
                case ComparisonOperators.IsRegexMatch:
                    return SharedGlobalStrings.StimmtMitRegexÜberein;
                case ComparisonOperators.IsNotRegexMatch:
                    return SharedGlobalStrings.StimmtNichtMitRegexÜberein;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Each of the seven classes has its own label, and an undeclared value gives an empty
        /// string.
        /// </summary>
        public static string GetCharacterClassDescription(CharacterClasses characterClass)
        {
            switch (characterClass)
            {
                case CharacterClasses.Digit:
                    return SharedGlobalStrings.Ziffer;
                case CharacterClasses.Letter:
                    return SharedGlobalStrings.Buchstabe;
                case CharacterClasses.UpperCaseLetter:
                    return SharedGlobalStrings.Großbuchstabe;
                case CharacterClasses.LowerCaseLetter:
                    return SharedGlobalStrings.Kleinbuchstabe;
                case CharacterClasses.AlphaNumeric:
                    return SharedGlobalStrings.Alphanumerisch;
                case CharacterClasses.Punctuation:
                    return SharedGlobalStrings.Satzzeichen;
                case CharacterClasses.WhiteSpace:
                    return SharedGlobalStrings.Leerzeichen;
                default:
                    return string.Empty;
            }
        }
    }
}
