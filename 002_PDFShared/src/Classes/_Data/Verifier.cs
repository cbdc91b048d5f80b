/*
 * Checks a piece of text extracted by a data extraction rule against that rule's verification
 * settings and reports the first check that fails. A Verifier is built once per extracted text,
 * and GetIsValid is its entry point. GetIsValid first rejects empty text, then picks a set of
 * checks by the data type: text, date, number, static query list or dynamic query list. Each check
 * reads the shared text field. TryGetNumber can rewrite that field through TryParseDecimal, so
 * checks that run later on the same instance see the rewritten text.
 * GetVerificationFailureDescription turns a failed enum value into a display string.
 */
namespace PDFShared.Classes._Data
{
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Classes._Options;
    using System.Linq;

    public class Verifier
    {
        /// <summary>
        /// The text under test; it can be null, and TryParseDecimal overwrites it with a normalized
        /// form when the earlier number parses fail.
        /// </summary>
        private string text;
        /// <summary>
        /// When true, empty or null text passes the first check in GetIsValid whatever the data
        /// type.
        /// </summary>
        private bool allowEmptyResult;
        /// <summary>
        /// The constructor replaces this default instance; only TryGetDate reads it, to decide
        /// whether the rule searches for dates.
        /// </summary>
        private DataExtractionRule rule = new DataExtractionRule();
        /// <summary>
        /// Stores the arguments as they are, with no validation, so a null extractedText is allowed
        /// and handled by each check.
        /// </summary>
        public Verifier(DataExtractionRule rule, string extractedText, bool allowEmptyResult = false)
        {
            this.rule = rule;
            this.text = extractedText;
            this.allowEmptyResult = allowEmptyResult;
        }

        /// <summary>
        /// GetIsValid reports one value of this enum per failed call;
        /// GetVerificationFailureDescription only has text for ExtractedTextIsEmpty through
        /// QueryListDynamicListNotFound and returns an empty string for the rest.
        /// </summary>
        public enum Verifications
        {
            None,
            ExtractedTextIsEmpty,
            NumberOfChars,
            NumberOfLines,
            TextIsEqualTo,
            TextIsNotEqualTo,
            TextDoesContain,
            TextDoesNotContain,
            TextDoesStartWith,
            TextDoesNotStartWith,
            TextDoesEndWith,
            TextDoesNotEndWith,
            TextDoesMatchRegex,
            TextDoesNotMatchRegex,
            CharacterVerification,
            DateIsValid,
            DateIsBetween,
            NumberIsValid,
            NumberIsBetween,
            QueryTextIsEmpty,
            QueryResultDoesNotDiffer,
            QueryListTextIsEmpty,
            QueryListDelimiterIsEmpty,
            QueryListHasEntriesWithoutDelimiter,
            QueryListFileNotFound,
            QueryListFileError,
            QueryListDynamicListNotFound,
            FileDoesNotExist,
            FileCanOnlyBeReadByAdmins,
            FileIsLocked,
            VersionNotPdfCompatible,
            NoPermissionForDataExtraction,
            FormDoesNotHaveFormFields,
            FormFieldNotExisting,
            ScannedDocumentHasNoTextButImages,
            // The main program's editors and menus list these names.
            DateIsInFuture, Incompatible, UnableToVerifyReadingDataWithQueryEmptyData,

            // The main program's editors and menus list these names.
            TestValueFromRule, FormsValueEmpy,
            NoRuleForFile,
            DataSetHasNoTariff,
            SeriesNumberNotFound,

            // If new verifications are added they must also be added to the lists for Table, Label and Query.
        }

        /// <summary>
        /// Every culture known to the runtime, loaded once for all instances; the date and decimal
        /// fallbacks try them in this array's order and stop at the first culture that parses the
        /// text.
        /// </summary>
        private static CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
        /// <summary>
        /// Returns true when every check that applies passes; on false, failedVerification names
        /// the failing check, and on true it is None.
        /// </summary>
        public bool GetIsValid(DataExtractionRuleVerifications verifications, DataType dataType, out Verifications failedVerification)
        {
            // Empty or null text fails at once, unless the query or query-list settings allow an
            // empty result or the instance was built with allowEmptyResult.
            if (string.IsNullOrEmpty(this.text) &&
                !(dataType.Type == DataType.Types.Query && dataType.QueryData.AllowEmptyQueryResult) &&
                !(dataType.Type == DataType.Types.QueryWithList && dataType.QueryListData.AllowEmptyQueryResult) &&
                !this.allowEmptyResult)
            {
                failedVerification = Verifications.ExtractedTextIsEmpty;
                return false;
            }
            // Data types without a branch below, for example Query with text present, end here and
            // return true.
            failedVerification = Verifications.None;
            if (dataType.Type == DataType.Types.Text)
            {
                // Each entry pairs the enum value that is reported with the check that decides it,
                // so adding a text check needs both an enum value and an entry here.
                var verificationAttributes = new Dictionary<Verifications, Func<DataExtractionRuleVerifications, bool>>
                {
                    { Verifications.NumberOfChars, this.MeetsNumberOfChars },
                    { Verifications.NumberOfLines, this.MeetsNumberOfLines },
                    { Verifications.TextIsEqualTo, this.MeetsTextIsEqual },
                    { Verifications.TextIsNotEqualTo, this.MeetsTextIsNotEqual },
                    { Verifications.TextDoesContain, this.MeetsTextDoesContain },
                    { Verifications.TextDoesNotContain, this.MeetsTextDoesNotContain },
                    { Verifications.TextDoesStartWith, this.MeetsTextDoesStartWith },
                    { Verifications.TextDoesNotStartWith, this.MeetsTextDoesNotStartWith },
                    { Verifications.TextDoesEndWith, this.MeetsTextDoesEndWith },
                    { Verifications.TextDoesNotEndWith, this.MeetsTextDoesNotEndWith },
                    { Verifications.TextDoesMatchRegex, this.MeetsTextDoesMatchRegex },
                    { Verifications.TextDoesNotMatchRegex, this.MeetsTextDoesNotMatchRegex },
                    { Verifications.CharacterVerification, this.GetIsCharacterVerificationValid }
                };
                // Stops at the first check that returns false and reports its key, so at most one
                // failure is reported even when several checks would fail.
                foreach (Verifications verification in verificationAttributes.Keys)
                {
                    if (!verificationAttributes[verification](verifications))
                    {
                        failedVerification = verification;
                        return false;
                    }
                }
            }
            else if (dataType.Type == DataType.Types.Date)
            {
                // DateIsValid runs before DateIsBetween; both parse the text again through
                // TryGetDate.
                var verificationAttributes = new Dictionary<Verifications, Func<DataExtractionRuleVerifications, bool>>
                {
                    { Verifications.DateIsValid, x => this.GetIsDateValid(x) },
                    { Verifications.DateIsBetween, x => this.GetIsDateBetween(x) }
                };
                foreach (Verifications verification in verificationAttributes.Keys)
                {
                    if (!verificationAttributes[verification](verifications))
                    {
                        failedVerification = verification;
                        return false;
                    }
                }
            }
            else if (dataType.Type == DataType.Types.Number)
            {
                // When NumberIsValid runs first, a text that parses only through TryParseDecimal
                // has already been rewritten before NumberIsBetween parses it again.
                var verificationAttributes = new Dictionary<Verifications, Func<DataExtractionRuleVerifications, bool>>
                {
                    { Verifications.NumberIsValid, x => GetIsNumberValid(x) },
                    { Verifications.NumberIsBetween, x => GetIsNumberBetween(x) }
                };
                foreach (Verifications verification in verificationAttributes.Keys)
                {
                    if (!verificationAttributes[verification](verifications))
                    {
                        failedVerification = verification;
                        return false;
                    }
                }
            }
            else if (dataType.Type == DataType.Types.Query)
            {
                // A query needs at least one of its two search terms set; both null or empty
                // fails.
                if (string.IsNullOrEmpty(dataType.QueryData.SearchTermDC) && string.IsNullOrEmpty(dataType.QueryData.SearchTermDNC))
                {
                    failedVerification = Verifications.QueryTextIsEmpty;
                    return false;
                }
                // If ValueDC and ValueDNC are equal, the two query outcomes cannot be told apart.
                if (dataType.QueryData.ValueDC == dataType.QueryData.ValueDNC)
                {
                    failedVerification = Verifications.QueryResultDoesNotDiffer;
                    return false;
                }
            }
            else if (dataType.Type == DataType.Types.QueryWithList && dataType.QueryListData.ListType == QueryListData.ListTypes.Static)
            {
                // A static list is stored in the settings as text, one entry per line.
                if (string.IsNullOrWhiteSpace(dataType.QueryListData.ListText))
                {
                    failedVerification = Verifications.QueryListTextIsEmpty;
                    return false;
                }
                if (string.IsNullOrEmpty(dataType.QueryListData.Delimiter))
                {
                    failedVerification = Verifications.QueryListDelimiterIsEmpty;
                    return false;
                }
                // Every non-empty line, split on Environment.NewLine, must contain the delimiter;
                // for example, with delimiter ";" the list "A;1" then "B" fails because "B" has
                // none.
                if (dataType.QueryListData.ListText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Any(x => !x.Contains(dataType.QueryListData.Delimiter)))
                {
                    failedVerification = Verifications.QueryListHasEntriesWithoutDelimiter;
                    return false;
                }
            }
            else if (dataType.Type == DataType.Types.QueryWithList && dataType.QueryListData.ListType == QueryListData.ListTypes.Dynamic)
            {
                // A dynamic list is looked up by exact, case-sensitive name in the global options,
                // and the first match wins.
                var dynamicQueryList = Options.Instance.DynamicQueryLists.Items.FirstOrDefault(x => x.Name == dataType.QueryListData.ListName);
                if (dynamicQueryList == null)
                {
                    failedVerification = Verifications.QueryListDynamicListNotFound;
                    return false;
                }
                else if (!File.Exists(dynamicQueryList.Path))
                {
                    failedVerification = Verifications.QueryListFileNotFound;
                    return false;
                }
                else if (string.IsNullOrEmpty(dynamicQueryList.ListSeparator))
                {
                    failedVerification = Verifications.QueryListDelimiterIsEmpty;
                    return false;
                }

                var listText = string.Empty;
                try
                {
                    // Any exception from reading the list is reduced to QueryListFileError; the
                    // exception itself is not logged here.
                    listText = ListReader.GetListText(dynamicQueryList);
                }
                catch (Exception)
                {
                    failedVerification = Verifications.QueryListFileError;
                    return false;
                }

                if (string.IsNullOrWhiteSpace(listText))
                {
                    failedVerification = Verifications.QueryListTextIsEmpty;
                    return false;
                }
                // The same per-line delimiter rule as for static lists, using the separator stored
                // with the dynamic list.
                if (listText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Any(x => !x.Contains(dynamicQueryList.ListSeparator)))
                {
                    failedVerification = Verifications.QueryListHasEntriesWithoutDelimiter;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps a failed check to its text from SharedGlobalStrings; only DateIsValid formats its
        /// string, passing Environment.NewLine as the argument.
        /// </summary>
        public static string GetVerificationFailureDescription(Verifications verification)
        {
            switch (verification)
            {
                case Verifications.ExtractedTextIsEmpty: return SharedGlobalStrings.TextEnthältKeineZeichen;
                case Verifications.NumberOfChars: return SharedGlobalStrings.AnzahlDerZeichen;
                case Verifications.NumberOfLines: return SharedGlobalStrings.AnzahlDerZeilen;
                case Verifications.TextIsEqualTo: return SharedGlobalStrings.TextIstGleich;
                case Verifications.TextIsNotEqualTo: return SharedGlobalStrings.TextIstUngleich;
                case Verifications.TextDoesContain: return SharedGlobalStrings.TextEnthält;
                case Verifications.TextDoesNotContain: return SharedGlobalStrings.TextEnthältNicht;
                case Verifications.TextDoesStartWith: return SharedGlobalStrings.TextBeginntMit;
                case Verifications.TextDoesNotStartWith: return SharedGlobalStrings.TextBeginntNichtMit;
                case Verifications.TextDoesEndWith: return SharedGlobalStrings.TextEndetMit;
                case Verifications.TextDoesNotEndWith: return SharedGlobalStrings.TextEndetNichtMit;
                case Verifications.TextDoesMatchRegex: return SharedGlobalStrings.TextStimmtMitRegexÜberein;
                case Verifications.TextDoesNotMatchRegex: return SharedGlobalStrings.TextStimmtNichtMitRegexÜberein;
                case Verifications.CharacterVerification: return SharedGlobalStrings.ÜberprüfungDerEinzelnenZeichen;
                case Verifications.DateIsValid: return string.Format(SharedGlobalStrings.DatumKannNichtKonvertiertWerden, Environment.NewLine);
                case Verifications.DateIsBetween: return SharedGlobalStrings.DatumLiegtNichtZwischen;
                case Verifications.NumberIsValid: return SharedGlobalStrings.ZahlKannNichtKonvertiertWerden;
                case Verifications.NumberIsBetween: return SharedGlobalStrings.ZahlLiegtNichtZwischen;
                case Verifications.QueryTextIsEmpty: return SharedGlobalStrings.AbfrageEnthältKeinenText;
                case Verifications.QueryResultDoesNotDiffer: return SharedGlobalStrings.AbfrageergebnisIstNichtUnterscheidbar;
                case Verifications.QueryListTextIsEmpty: return SharedGlobalStrings.AbfrageMitListeListeIstLeer;
                case Verifications.QueryListDelimiterIsEmpty: return SharedGlobalStrings.AbfrageMitListeTrennzeichenIstLeer;
                case Verifications.QueryListHasEntriesWithoutDelimiter: return SharedGlobalStrings.AbfrageMitListeUngültigeEinträge;
                case Verifications.QueryListFileNotFound: return SharedGlobalStrings.AbfrageMitListeDateiNichtGefunden;
                case Verifications.QueryListFileError: return SharedGlobalStrings.AbfrageMitListeFehlerBeimLesenDerDatei;
                case Verifications.QueryListDynamicListNotFound: return SharedGlobalStrings.AbfrageMitListeDynamischeListeNichtGefunden;
                // None and every value after QueryListDynamicListNotFound, including the file and
                // form values, fall through to an empty string.
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The verification settings are ignored; the text passes if any parse in TryGetNumber
        /// succeeds.
        /// </summary>
        private bool GetIsNumberValid(DataExtractionRuleVerifications verifications)
        {
            return this.TryGetNumber(out decimal _);
        }

        /// <summary>
        /// When the range check is switched off this returns true even for text that is not a
        /// number, since NumberIsValid covers that case.
        /// </summary>
        private bool GetIsNumberBetween(DataExtractionRuleVerifications verifications)
        {
            if (!verifications.NumberVerification.CheckNumberIsBetween)
            {
                return true;
            }
            // Both bounds are inclusive: with NumberFrom 1 and NumberTo 10, both 1 and 10 pass.
            return this.TryGetNumber(out decimal number) &&
                number >= verifications.NumberVerification.NumberFrom && number <= verifications.NumberVerification.NumberTo;
        }

        /// <summary>
        /// Returns the first successful parse in a fixed order, so the same text can get different
        /// values depending on which parse accepts it.
        /// </summary>
        public bool TryGetNumber(out decimal number)
        {
            // The order is current culture with default styles, then AppData.OriginalCulture,
            // de-DE and en-US with NumberStyles.Any, then TryParseDecimal. For example, "1,5" that
            // fails the first two is read by de-DE as 1.5 before en-US could read it as 15.
            return decimal.TryParse(this.text, out number) || 
                decimal.TryParse(this.text, NumberStyles.Any, AppData.OriginalCulture, out number) ||
                decimal.TryParse(this.text, NumberStyles.Any, new CultureInfo("de-DE"), out number) ||
                decimal.TryParse(this.text, NumberStyles.Any, new CultureInfo("en-US"), out number) ||
                TryParseDecimal(out number); // parsing decimals with variable separators
        }

        /// <summary>
        /// Yields a date only; a result of DateTime.MinValue always counts as failure.
        /// </summary>
        public bool TryGetDate(out DateTime dateTime)
        {
            dateTime = DateTime.MinValue;

            // The rule stored in the constructor decides this, not the DataType passed to
            // GetIsValid.
            if (this.rule.General.DataType.GetHasActiveSearchForDates())
            {
                // With date search active, a parse in AppData.OriginalCulture is tried first, and
                // only then a search for the first date inside the text, so surrounding words do
                // not block a match.
                var success = DateTime.TryParse(this.text, AppData.OriginalCulture, DateTimeStyles.None, out dateTime)
                    || DateRegexBuilder.Instance.TryGetFirstDateTimeFromText(this.text, this.rule, out dateTime, out _);
                return success && dateTime != DateTime.MinValue;
            }
            // Without date search, a parse that carries a time of day is rejected; the sum is zero
            // only when hour, minute and second are all zero, since none of them can be negative.
            if (DateTime.TryParse(this.text, AppData.OriginalCulture, DateTimeStyles.None, out dateTime) && dateTime.Hour + dateTime.Minute + dateTime.Second == 0)
            {
                return dateTime != DateTime.MinValue;
            }
            // Falls back to every known culture in array order; the first culture that yields a
            // date with no time component decides the value.
            foreach (CultureInfo cultureInfo in cultures)
            {
                if (DateTime.TryParse(this.text, cultureInfo, DateTimeStyles.None, out dateTime) && dateTime.Hour + dateTime.Minute + dateTime.Second == 0)
                {
                    // caution refactoring: cultureInfo.DateTimeFormat.ShortDatePattern must not be searched for in the remaining characters
                    // to avoid sitations like '5 April 1999' => '5 Apr' + 'il 1999'
                    return dateTime != DateTime.MinValue;
                }
            }
            // No culture produced a date with zero time, so the text is treated as not a date.
            return false;
        }

        private bool GetIsDateValid(DataExtractionRuleVerifications verifications)
        {
            return this.TryGetDate(out DateTime _);
        }

        /// <summary>
        /// When the range check is switched off this returns true without parsing; DateIsValid
        /// covers unparsable text.
        /// </summary>
        private bool GetIsDateBetween(DataExtractionRuleVerifications verifications)
        {
            if (!verifications.DateVerification.CheckDateIsBetween)
            {
                return true;
            }
            // Both bounds are inclusive and are compared as full DateTime values, so a DateTo
            // carrying a time of day still admits that day's date at midnight.
            return this.TryGetDate(out DateTime dateTime) &&
                dateTime >= verifications.DateVerification.DateFrom && dateTime <= verifications.DateVerification.DateTo;
        }

        /// <summary>
        /// An empty list of character rules passes; otherwise every rule must pass, and evaluation
        /// stops at the first one that fails.
        /// </summary>
        private bool GetIsCharacterVerificationValid(DataExtractionRuleVerifications verifications)
        {
            return !verifications.TextVerification.CharacterVerifications.Items.Any() ||
                verifications.TextVerification.CharacterVerifications.Items.All(x => this.GetIsCharacterVerificationValid(x));
        }

        /// <summary>
        /// Checks one character, picked by position, against one rule; a position outside the text
        /// fails whatever the operator.
        /// </summary>
        private bool GetIsCharacterVerificationValid(CharacterVerification verification)
        {
            if (!this.GetTextCharacter(verification, out char character))
            {
                return false;
            }
            switch (verification.Operator)
            {
                // Only the first character of Text counts for equality; an empty Text fails both
                // IsEqualTo and IsNotEqualTo, and the enumeration operators below treat Text as a
                // set of allowed or forbidden characters.
                case CharacterVerification.ComparisonOperators.IsEqualTo: return !string.IsNullOrEmpty(verification.Text) && character == verification.Text.First();
                case CharacterVerification.ComparisonOperators.IsNotEqualTo: return !string.IsNullOrEmpty(verification.Text) && !(character == verification.Text.First());
                case CharacterVerification.ComparisonOperators.IsPartOfEnumeration: return !string.IsNullOrEmpty(verification.Text) && verification.Text.Contains(character);
                case CharacterVerification.ComparisonOperators.IsNotPartOfEnumeration: return !string.IsNullOrEmpty(verification.Text) && !verification.Text.Contains(character);
                case CharacterVerification.ComparisonOperators.IsCharacterClass: return CharacterMatchesCharacterClass(character, verification.CharacterClass);
                case CharacterVerification.ComparisonOperators.IsNotCharacterClass: return !CharacterMatchesCharacterClass(character, verification.CharacterClass);
                case CharacterVerification.ComparisonOperators.IsRegexMatch:
                    {
                        // An empty pattern passes. An invalid pattern throws while the Regex is
                        // built; the error is logged and the check fails.
                        try { return string.IsNullOrEmpty(verification.Text) || new Regex(verification.Text).IsMatch(character.ToString()); }
                        catch (Exception exception)
                        {
                            ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
                            return false;
                        }
                    }
                case CharacterVerification.ComparisonOperators.IsNotRegexMatch:
                    {
                        try { return string.IsNullOrEmpty(verification.Text) || !new Regex(verification.Text).IsMatch(character.ToString()); }
                        catch (Exception exception)
                        {
                            ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
                            return false;
                        }
                    }
                // An operator not listed above fails the check.
                default:
                    return false;
            };
        }

        /// <summary>
        /// An empty pattern passes. The match is unanchored, so any matching substring counts, and
        /// an invalid pattern is logged and fails.
        /// </summary>
        private bool MeetsTextDoesNotMatchRegex(DataExtractionRuleVerifications verifications)
        {
            try
            {
                return string.IsNullOrEmpty(verifications.TextVerification.TextDoesNotMatchRegex.Text) ||
                    !new Regex(verifications.TextVerification.TextDoesNotMatchRegex.Text).IsMatch(this.text);
            }
            catch (Exception exception)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
                return false;
            }
        }

        /// <summary>
        /// Same rules as the negated form: an empty pattern passes, the match may be anywhere in
        /// the text, and a pattern error is logged and fails.
        /// </summary>
        private bool MeetsTextDoesMatchRegex(DataExtractionRuleVerifications verifications)
        {
            try
            {
                return string.IsNullOrEmpty(verifications.TextVerification.TextDoesMatchRegex.Text) ||
                    new Regex(verifications.TextVerification.TextDoesMatchRegex.Text).IsMatch(this.text);
            }
            catch (Exception exception)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
                return false;
            }
        }

        /// <summary>
        /// The eight text comparisons share GetIsTextEqual, which splits the configured text into
        /// groups and alternatives; the enum value passed selects the comparison.
        /// </summary>
        private bool MeetsTextDoesNotEndWith(DataExtractionRuleVerifications verifications)
        {
            return this.GetIsTextEqual(verifications.TextVerification.TextDoesNotEndWith.Text, Verifications.TextDoesNotEndWith);
        }

        private bool MeetsTextDoesEndWith(DataExtractionRuleVerifications verifications)
        {
            return this.GetIsTextEqual(verifications.TextVerification.TextDoesEndWith.Text, Verifications.TextDoesEndWith);
        }

        private bool MeetsTextDoesNotStartWith(DataExtractionRuleVerifications verifications)
        {
            return this.GetIsTextEqual(verifications.TextVerification.TextDoesNotStartWith.Text, Verifications.TextDoesNotStartWith);
        }

        private bool MeetsTextDoesStartWith(DataExtractionRuleVerifications verifications)
        {
            return this.GetIsTextEqual(verifications.TextVerification.TextDoesStartWith.Text, Verifications.TextDoesStartWith);
        }

        private bool MeetsTextDoesNotContain(DataExtractionRuleVerifications verifications)
        {
            return this.GetIsTextEqual(verifications.TextVerification.TextDoesNotContain.Text, Verifications.TextDoesNotContain);
        }

        private bool MeetsTextDoesContain(DataExtractionRuleVerifications verifications)
        {
            return this.GetIsTextEqual(verifications.TextVerification.TextDoesContain.Text, Verifications.TextDoesContain);
        }

        private bool MeetsTextIsNotEqual(DataExtractionRuleVerifications verifications)
        {
            return this.GetIsTextEqual(verifications.TextVerification.TextIsNotEqualTo.Text, Verifications.TextIsNotEqualTo);
        }

        private bool MeetsTextIsEqual(DataExtractionRuleVerifications verifications)
        {
            return this.GetIsTextEqual(verifications.TextVerification.TextIsEqualTo.Text, Verifications.TextIsEqualTo);
        }

        /// <summary>
        /// Counts lines with empty entries kept: "a\r\nb" gives 2, "a\n" gives 2, and empty text
        /// gives 1.
        /// </summary>
        private bool MeetsNumberOfLines(DataExtractionRuleVerifications verifications)
        {
            int numberOfLines = GetSplittedText(this.text ?? string.Empty, true).Count;
            return this.GetIsNumberTrue(verifications.TextVerification.NumberOfLines, numberOfLines);
        }

        /// <summary>
        /// Counts UTF-16 characters; null text counts as 0.
        /// </summary>
        private bool MeetsNumberOfChars(DataExtractionRuleVerifications verifications)
        {
            int numberOfChars = (this.text ?? string.Empty).Length;
            return this.GetIsNumberTrue(verifications.TextVerification.NumberOfChars, numberOfChars);
        }

        /// <summary>
        /// Compares a count against the configured operator; an operator not listed fails.
        /// </summary>
        private bool GetIsNumberTrue(NumberVerification verification, int value)
        {
            switch (verification.Operator)
            {
                // None means no condition is set, so any count passes.
                case NumberVerification.ComparisonOperators.None: return true;
                case NumberVerification.ComparisonOperators.LowerThan: return value < verification.Value1;
                case NumberVerification.ComparisonOperators.EqualTo: return value == verification.Value1;
                case NumberVerification.ComparisonOperators.NotEqualTo: return value != verification.Value1;
                case NumberVerification.ComparisonOperators.GreaterThan: return value > verification.Value1;
                // Value1 and Value2 may be in either order, and both ends are inclusive: with
                // Value1 10 and Value2 3, a count of 5 passes.
                case NumberVerification.ComparisonOperators.Between: return value >= Math.Min(verification.Value1, verification.Value2) && value <= Math.Max(verification.Value1, verification.Value2);
                default: return false;
            };
        }

        /// <summary>
        /// An empty criterion passes without looking at the text; null text fails any non-empty
        /// criterion.
        /// </summary>
        private bool GetIsTextEqual(string stringText, Verifications verification)
        {
            if (string.IsNullOrEmpty(stringText))
            {
                return true;
            }
            if (this.text == null)
            {
                return false;
            }
            var returnValue = true;
            // The replacement turns the literal characters backslash, backslash, r, backslash,
            // backslash, n into backslash, backslash, n, so both forms act as the same group
            // separator.
            stringText = stringText.Replace(@"\\r" + @"\\n", @"\\n");
            stringText = stringText.Replace(@"\\t", @"\\t");
            // Groups are joined by AND: each group must pass. For example, for TextDoesContain,
            // "foo\\tbar\\nbaz" means the text contains foo or bar, and also contains baz.
            var querySplitted = stringText.Split(new string[] { @"\\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            foreach (var element in querySplitted)
            {
                // Returns at the first group that fails; if splitting leaves no groups, the
                // criterion passes.
                if (!GetIsTextEqualMain(element, verification))
                {
                    return false;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Checks one group, whose alternatives are separated by the literal characters backslash,
        /// backslash, t. All comparisons use the current culture and ignore case.
        /// </summary>
        private bool GetIsTextEqualMain(string stringText, Verifications verification)
        {
            var returnValue = false;
            // Empty alternatives are dropped, so a group made only of separators has an empty
            // list: positive comparisons then fail and negated ones pass.
            var stringList = stringText.Split(new string[] { @"\\t" }, StringSplitOptions.RemoveEmptyEntries).ToList();

            // Positive comparisons pass as soon as any alternative matches; negated ones fail as
            // soon as any alternative matches. Any other enum value returns false.
            switch (verification)
            {
                case Verifications.TextIsEqualTo:
                    {
                        returnValue = false;

                        foreach (string s in stringList)
                        {
                            if (this.text.Equals(s, StringComparison.CurrentCultureIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                case Verifications.TextIsNotEqualTo:
                    {
                        returnValue = true;

                        foreach (string s in stringList)
                        {
                            if (this.text.Equals(s, StringComparison.CurrentCultureIgnoreCase))
                            {
                                return false;
                            }
                        }
                    }
                    break;
                case Verifications.TextDoesContain:
                    {
                        returnValue = false;

                        foreach (string s in stringList)
                        {
                            if (this.text.IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0)
                            {
                                return true;
                            }
                        }
                    }
                    break;
                case Verifications.TextDoesNotContain:
                    {
                        returnValue = true;

                        foreach (string s in stringList)
                        {
                            if (this.text.IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0)
                            {
                                return false;
                            }
                        }
                    }
                    break;
                case Verifications.TextDoesStartWith:
                    {
                        returnValue = false;

                        foreach (string s in stringList)
                        {
                            if (this.text.StartsWith(s, StringComparison.CurrentCultureIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                case Verifications.TextDoesNotStartWith:
                    {
                        returnValue = true;

                        foreach (string s in stringList)
                        {
                            if (this.text.StartsWith(s, StringComparison.CurrentCultureIgnoreCase))
                            {
                                return false;
                            }
                        }
                    }
                    break;
                case Verifications.TextDoesEndWith:
                    {
                        returnValue = false;

                        foreach (string s in stringList)
                        {
                            if (this.text.EndsWith(s, StringComparison.CurrentCultureIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                case Verifications.TextDoesNotEndWith:
                    {
                        returnValue = true;

                        foreach (string s in stringList)
                        {
                            if (this.text.EndsWith(s, StringComparison.CurrentCultureIgnoreCase))
                            {
                                return false;
                            }
                        }
                    }
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// The last number fallback. It normalizes separators inside the text field itself, so the
        /// rewritten text stays in place for every later check on this instance.
        /// </summary>
        private bool TryParseDecimal(out decimal d)
        {
            if (this.text == null)
            {
                d = default;
                return false;
            }
            // A middle dot becomes a period and a space becomes an apostrophe, so "12·5" becomes
            // "12.5".
            this.text = this.text.Replace('·', '.').Replace(' ', '\'');
            // When both a period and a comma are present, periods become commas first. Only when a
            // period is present do apostrophes, including the former spaces, become periods.
            if (this.text.Contains("."))
            {
                if (this.text.Contains(","))
                {
                    this.text = this.text.Replace('.', ',');
                }
                this.text = this.text.Replace('\'', '.');
            }

            // The normalized text is accepted by the first culture in the shared array that parses
            // it with NumberStyles.Any.
            foreach (var cultureInfo in cultures)
            {
                if (decimal.TryParse(this.text, NumberStyles.Any, cultureInfo, out d))
                {
                    return true;
                }
            }
            d = default;
            return false;
        }
        /// <summary>
        /// On failure the out value is a space, and it must not be used.
        /// </summary>
        private bool GetTextCharacter(CharacterVerification verification, out char character)
        {
            character = ' ';
            var arrFromText = (this.text).ToCharArray();
            // Positions are 1-based from either end: for "ABC", Begin with 2 gives index 1 ('B'),
            // and the end relation with 1 gives index 2 ('C').
            var index = verification.CharIndex.Relation == DataIndex.Relations.Begin ? verification.CharIndex.Number - 1 : arrFromText.Length - verification.CharIndex.Number;

            // Zero, negative or too large positions fall outside the range and fail instead of
            // throwing.
            if (index >= 0 && index < arrFromText.Length)
            {
                character = arrFromText[index];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the char classification methods, which follow Unicode categories, so letters and
        /// digits outside ASCII also match; an unknown class returns false.
        /// </summary>
        internal static bool CharacterMatchesCharacterClass(char character, CharacterVerification.CharacterClasses characterClass)
        {
            switch (characterClass)
            {
                case CharacterVerification.CharacterClasses.Digit: return char.IsDigit(character);
                case CharacterVerification.CharacterClasses.Letter: return char.IsLetter(character);
                case CharacterVerification.CharacterClasses.UpperCaseLetter: return char.IsUpper(character);
                case CharacterVerification.CharacterClasses.LowerCaseLetter: return char.IsLower(character);
                case CharacterVerification.CharacterClasses.AlphaNumeric: return char.IsLetterOrDigit(character);
                case CharacterVerification.CharacterClasses.Punctuation: return char.IsPunctuation(character);
                case CharacterVerification.CharacterClasses.WhiteSpace: return char.IsWhiteSpace(character);
                default: return false;
            }
        }

        /// <summary>
        /// Splits on real line breaks and also on the escaped sequences backslash-n and backslash-r
        /// written as plain text.
        /// </summary>
        internal static List<string> GetSplittedText(string text, bool keepEmptyEntries)
        {
            // CRLF becomes LF first so that it counts as one break. The literal backslash-n
            // becomes backslash-r, and every LF becomes CR, leaving only two kinds of separator.
            text = (text ?? string.Empty).Replace("\r\n", "\n").Replace(@"\n", @"\r").Replace('\n', '\r');
            // StringSplitOptions.None keeps empty entries, so a trailing or doubled break adds an
            // empty line.
            var textSplitted = new List<string>(text.Split(new string[] { @"\r", "\r" }, StringSplitOptions.None));
            // Callers that want only lines with content pass false, which removes the empty
            // entries.
            if (!keepEmptyEntries)
            {
                textSplitted.RemoveAll(string.IsNullOrEmpty);
            }
            return textSplitted;
        }
    }

}
