/*
 * Classifies a data-reference template by whether it can serve as a key column. Check returns
 * Empty for blank input and ProcessingTime for any PROCESSTIME( call, both before the rules are
 * consulted. Otherwise it scans each RULEVal(...) reference and returns SequentialNumber as soon
 * as a named rule takes its data from a sequential number. IsSequentialNumberTemplate reduces that
 * verdict to yes or no.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using PDFShared.Classes._Data;

namespace PDFShared.Classes
{
    /// <summary>
    /// Prüft Datenreferenzvorlagen auf Variablen, die als Schlüsselspalte ungeeignet sind (Zählnummer, Verarbeitungszeit).
    /// </summary>
    public static class DatabaseKeyColumnValidator
    {
        public enum Verdicts
        {
            Ok,
            Empty,
            SequentialNumber,
            ProcessingTime
        }

        static readonly Regex _regexRuleVal = new Regex(@"RULEVal\((?<rule>[^\s;]+?)(;[^\s;]+?|)\)", RegexOptions.Compiled);
        static readonly Regex _regexProcessingTime = new Regex(@"PROCESSTIME\(", RegexOptions.Compiled);

        /// <summary>
        /// Prüft eine Datenreferenzvorlage auf ungeeignete Zählnummer-Variablen.
        /// </summary>
        /// <param name="valueTemplate">Zu prüfende Vorlage.</param>
        /// <param name="rules">Liste der Extraktionsregeln.</param>
        public static Verdicts Check(string valueTemplate, IEnumerable<DataExtractionRule> rules)
        {
            if (string.IsNullOrWhiteSpace(valueTemplate))
                return Verdicts.Empty;
            if (_regexProcessingTime.IsMatch(valueTemplate))
                return Verdicts.ProcessingTime;

            // A null rule list is treated as empty, so then only Empty, ProcessingTime or Ok can
            // result.
            List<DataExtractionRule> lstRules = rules?.ToList() ?? Enumerable.Empty<DataExtractionRule>().ToList();
            foreach (Match m in _regexRuleVal.Matches(valueTemplate))
            {
                // In .NET the unnamed optional group is numbered 1 and the named group rule
                // follows as 2, so this reads the rule name: RULEVal(Total;x) yields Total. The
                // name stops at the first semicolon or whitespace.
                string refName = m.Groups[2].Value;
                if (lstRules.Any(r => r.General.Name == refName && r.General.DataDetermination.Source == DataDetermination.Sources.SequentialNumber))
                    return Verdicts.SequentialNumber;
            }
            return Verdicts.Ok;
        }

        /// <summary>
        /// Kurzform für Check(...)==SequentialNumber.
        /// </summary>
        public static bool IsSequentialNumberTemplate(string valueTemplate, IEnumerable<DataExtractionRule> rules)
        {
            return Check(valueTemplate, rules) == Verdicts.SequentialNumber;
        }
    }
}
