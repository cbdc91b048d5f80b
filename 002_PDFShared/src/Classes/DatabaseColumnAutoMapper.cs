using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    // Matches database column names against HeaderRef names so that column mappings can be suggested
    // automatically. A HeaderRef matches a column when its joined tokens equal the column's tokens
    // joined from some token onward; the longest matching HeaderRef name wins. Columns without a
    // HeaderRef match may fall back to a sequence placeholder.
    public static class DatabaseColumnAutoMapper
    {
        //  Fallback dictionary: joined lowercase tokens -> sequence placeholder.
        private static readonly Dictionary<string, string> SequenceFallbacks =
            new Dictionary<string, string>(StringComparer.Ordinal)
            {
                { "dateitypnr", "@@Seq(1,1)@@" },
                { "prufidnr", "@@Seq(1,1)@@" }
            };

        /// <summary>
        /// Returns the HeaderRef placeholder of the rule with the longest matching name, or the
        /// sequence fallback for the column's joined tokens, or null when neither exists.
        /// </summary>
        public static string TryGetPlaceholder(string columnName, IEnumerable<(int Id, string Name)> rules)
        {
            string vPattern;
            List<string> vColumnTokens = Tokenize(columnName);
            if (vColumnTokens.Count == 0)
            {
                return null;
            }
            int vBestPatternLength = -1;
            (int Id, string Name)? vBestRule = null;
            foreach ((int vHeaderRefId, string vHeaderRefName) in rules ?? Enumerable.Empty<(int Id, string Name)>())
            {
                // Hyphens are removed before splitting, so "Prüf-Datum" gives the single pattern
                // "pruefdatum". It can therefore match the column tokens "pruef" + "datum".
                vPattern = string.Concat(Tokenize(vHeaderRefName)); //  join() without whitespace - pattern is a single token
                if (vPattern.Length == 0)
                {
                    continue;
                }
                // A pattern matches only a whole-token suffix of the column. For
                // "Kunde_Prüf_Datum" the candidates are "kundepruefdatum", "pruefdatum" and
                // "datum", never "uefdatum".
                if (!EndsWithTokens(vColumnTokens, vPattern))
                {
                    continue;
                }
                // The comparison is strict, so when two rules have equally long patterns the first
                // one in the sequence is kept.
                if (vPattern.Length > vBestPatternLength)
                {
                    vBestRule = (vHeaderRefId, vHeaderRefName);
                    vBestPatternLength = vPattern.Length;
                }
            }
            if (vBestRule != null)
            {
                // The original rule name is written into the placeholder, not its normalised
                // pattern.
                return "@@HeaderRef(" + vBestRule.Value.Id + "," + vBestRule.Value.Name + ")@@";
            }
            // This fallback is only reached when no HeaderRef matched, so a rule match always
            // beats a sequence placeholder.
            string vJoined = string.Concat(vColumnTokens);
            if (!SequenceFallbacks.TryGetValue(vJoined, out string vFallback))
            {
                return null;
            }
            return vFallback;
        }

        /// <summary>
        /// Assigns placeholders for all given column names. Each column is first tried with
        /// TryGetPlaceholder; for columns still unassigned, the prefix shared by all columns
        /// (GetCommonPrefix, at least two characters) is stripped and the joined tokens of the
        /// remainder (at least three characters) are compared with the HeaderRef names and then
        /// with the sequence fallbacks.
        /// </summary>
        public static Dictionary<string, string> AssignAll(IReadOnlyList<string> columnNames, IEnumerable<(int Id, string Name)> rules)
        {
            var vResult = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // The rules are materialised once because they are enumerated for every column in both
            // passes.
            List<(int Id, string Name)> vRuleList = (rules ?? Enumerable.Empty<(int Id, string Name)>()).ToList();
            if (columnNames == null)
            {
                return vResult;
            }
            string vColumnName;
            foreach (string vColumnNameStep1 in columnNames)
            {
                vColumnName = vColumnNameStep1;
                string vPlaceholder = TryGetPlaceholder(vColumnName, vRuleList);
                if (vPlaceholder == null)
                {
                    continue;
                }
                // If a name appears twice, the first occurrence wins. Keys compare
                // case-insensitively, so "Datum" and "DATUM" count as duplicates.
                if (vResult.ContainsKey(vColumnName ?? string.Empty))
                {
                    continue;
                }
                vResult[vColumnName ?? string.Empty] = vPlaceholder;
            }
            // The prefix is computed over all names, including those already mapped in the first
            // pass.
            string vCommonPrefix = GetCommonPrefix(columnNames);
            if (vCommonPrefix.Length < 2)
            {
                return vResult;
            }
            foreach (string vColumnNameStep2 in columnNames)
            {
                // Columns mapped in the first pass are never overwritten here.
                if (vColumnNameStep2 == null || vResult.ContainsKey(vColumnNameStep2))
                {
                    continue;
                }
                // The prefix was matched case-insensitively, so its length is cut from each name
                // regardless of case. For example, prefix "tbl_" turns "TBL_Datum" into "datum".
                string vStripped = string.Concat(Tokenize(vColumnNameStep2.Substring(vCommonPrefix.Length)));
                // Remainders shorter than three characters are skipped to avoid matching very
                // short fragments.
                if (vStripped.Length < 3)
                {
                    continue;
                }
                // Unlike the first pass, this requires the whole remainder to equal the pattern,
                // and the first rule in list order wins, not the longest. The nullable cast lets
                // FirstOrDefault return null instead of a default (0, null) tuple.
                ValueTuple<int, string>? vPrefixRule = vRuleList.Where((vHeaderRef) => string.Concat(Tokenize(vHeaderRef.Name)) == vStripped).Cast<ValueTuple<int, string>?>().FirstOrDefault();
                if (vPrefixRule.HasValue)
                {
                    vResult[vColumnNameStep2] = "@@HeaderRef(" + vPrefixRule.Value.Item1 + "," + vPrefixRule.Value.Item2 + ")@@";
                    continue;
                }
                if (!SequenceFallbacks.TryGetValue(vStripped, out string vFallbackPlaceholder))
                {
                    continue;
                }
                vResult[vColumnNameStep2] = vFallbackPlaceholder;
            }
            return vResult;
        }

        /// <summary>
        /// Longest prefix shared (case-insensitively) by all non-empty column names. Empty when
        /// fewer than two non-empty names are given or nothing is shared.
        /// </summary>
        public static string GetCommonPrefix(IReadOnlyList<string> columnNames)
        {
            int vIndex;
            List<string> vNames = (columnNames ?? new List<string>()).Where(vCandidate => !string.IsNullOrEmpty(vCandidate)).ToList();
            // A single name has no meaningful shared prefix; otherwise that whole name would count
            // as the prefix.
            if (vNames.Count < 2)
            {
                return string.Empty;
            }
            string vFirst = vNames[0];
            int vPrefixLength = vFirst.Length;
            foreach (string vName in vNames.Skip(1))
            {
                vIndex = 0;
                // Comparison is per character with invariant lowercasing, so "ABc" and "abD" share
                // "AB". The returned prefix keeps the casing of the first name.
                while (vIndex < vPrefixLength && vIndex < vName.Length && char.ToLowerInvariant(vFirst[vIndex]) == char.ToLowerInvariant(vName[vIndex]))
                {
                    vIndex++;
                }
                vPrefixLength = vIndex;
                // Once nothing is shared, later names cannot restore a prefix, so the loop exits
                // early.
                if (vPrefixLength == 0)
                {
                    return string.Empty;
                }
            }
            return vFirst.Substring(0, vPrefixLength);
        }

        //  True when the tokens, joined from some index to the end, equal the pattern.
        private static bool EndsWithTokens(List<string> tokens, string pattern)
        {
            for (int vStartIndex = 0; vStartIndex < tokens.Count; vStartIndex++)
            {
                // Starting at index 0 also tests the complete joined name, so a pattern equal to
                // the whole column matches.
                if (string.Concat(tokens.Skip(vStartIndex)) == pattern)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits a column or HeaderRef name into words, then lowercases each word and expands
        /// German umlauts (ä→ae, ö→oe, ü→ue, ß→ss). Empty words are dropped. Empty result for
        /// null, empty, or whitespace-only input.
        /// </summary>
        public static List<string> Tokenize(string name)
        {
            var vTokens = new List<string>();
            if (string.IsNullOrWhiteSpace(name))
            {
                return vTokens;
            }
            string vPrepared = Regex.Replace(name, "-", string.Empty);
            // Any run of characters that are neither letters nor digits separates words. A leading
            // or trailing separator yields an empty piece, which is dropped below.
            foreach (string vToken in Regex.Split(vPrepared, @"[^\p{L}\p{N}]+"))
            {
                string vClean = ExpandUmlauts(vToken);
                if (vClean.Length > 0)
                {
                    vTokens.Add(vClean);
                }
            }
            return vTokens;
        }

        // Lowercases the name and expands German umlauts (ä→ae, ö→oe, ü→ue, ß→ss).
        private static string ExpandUmlauts(string value)
        {
            var vBuilder = new StringBuilder(value.Length + 4);
            // Lowercasing happens before the switch, so uppercase Ä, Ö and Ü are expanded as well.
            string vLower = value.ToLowerInvariant();
            for (int vIndex = 0; vIndex < vLower.Length; vIndex++)
            {
                switch (vLower[vIndex])
                {
                    case 'ä': vBuilder.Append("ae"); break;
                    case 'ö': vBuilder.Append("oe"); break;
                    case 'ü': vBuilder.Append("ue"); break;
                    case 'ß': vBuilder.Append("ss"); break;
                    default: vBuilder.Append(vLower[vIndex]); break;
                }
            }
            return vBuilder.ToString();
        }
    }
}
