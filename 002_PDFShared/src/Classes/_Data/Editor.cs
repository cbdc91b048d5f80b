/*
 * Runs a chain of text-editing tasks over a string, with each task's output becoming the next
 * task's input. GetTaskResult picks a handler from the task's primary part: phrase replacement or
 * removal, whole-text replacement, insertion, or removing, extracting and moving lines. Most
 * handlers that cannot carry out a task return their input unchanged and append the task's primary
 * or secondary part to one of two error lists. Those lists persist on the Editor across calls
 * until GetAdjustedString is asked to ignore errors. Occurrences, character positions and line
 * numbers arrive as 1-based DataIndex values counted from the beginning or the end, and
 * ConvertToLocalIndex turns them into 0-based indexes.
 */
using PDFShared.Classes._Data._Editing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


namespace PDFShared.Classes._Data {
    public class Editor {

        /// <summary>
        /// Primary parts of tasks that failed, one entry per failure, so the same part can appear
        /// several times. Only GetAdjustedString with ignoreErrors or the setter ever shrinks or
        /// replaces it.
        /// </summary>
        private List<EditingTask.PrimaryTaskParts> _primaryEditingErrors = new System.Collections.Generic.List<EditingTask.PrimaryTaskParts>();
        /// <summary>
        /// Secondary parts whose replacement value could not be found; only ReplaceOrRemoveText
        /// adds to this list.
        /// </summary>
        private System.Collections.Generic.List<EditingTask.SecondaryTaskParts> _secondaryEditingErrors = new System.Collections.Generic.List<EditingTask.SecondaryTaskParts>();

        public Editor() {
        }

        /// <summary>
        /// The getter hands out the live list, so a caller that changes it changes the editor's
        /// error record; the setter replaces the list outright.
        /// </summary>
        public List<EditingTask.PrimaryTaskParts> PrimaryEditingErrors {
            get {
                return _primaryEditingErrors;
            }
            set {
                _primaryEditingErrors = value;
            }
        }

        public System.Collections.Generic.List<EditingTask.SecondaryTaskParts> SecondaryEditingErrors {
            get {
                return _secondaryEditingErrors;
            }
            set {
                _secondaryEditingErrors = value;
            }
        }

        /// <summary>
        /// Tasks run in Items order, so each task sees the text as the earlier tasks left it. The
        /// handlers append errors as they go, and the lists are not reset first, so errors from
        /// earlier calls on the same Editor remain.
        /// </summary>
        public string GetAdjustedString(string input, EditingTasks editingTasks, bool ignoreErrors) {
            string str = input;
            foreach (EditingTask editingTask in editingTasks.Items) {
                str = GetTaskResult(str, editingTask);
            }
            // All primary errors except those from ReplaceUsingAnExcelFile are dropped and the
            // secondary list is emptied, so a failed Excel read stays reported even when errors
            // are ignored.
            if (ignoreErrors) {
                this.PrimaryEditingErrors.RemoveAll(((EditingTask.PrimaryTaskParts x) => x != EditingTask.PrimaryTaskParts.ReplaceUsingAnExcelFile));
                this.SecondaryEditingErrors.Clear();
            }
            return str;
        }

        /// <summary>
        /// Dispatches one task by its primary part. Replace and Remove variants share
        /// ReplaceOrRemoveText, which tells them apart by the enum name.
        /// </summary>
        public string GetTaskResult(string input, EditingTask task) {
            string str = input;
            switch (task.PrimaryTaskPart) {
                case EditingTask.PrimaryTaskParts.TrimAllLines:
                    return this.TrimLines(input, task);

                case EditingTask.PrimaryTaskParts.ReplaceTheText:
                case EditingTask.PrimaryTaskParts.ReplaceTheTextInFrontOf:
                case EditingTask.PrimaryTaskParts.ReplaceTheTextUpTo:
                case EditingTask.PrimaryTaskParts.ReplaceTheTextFrom:
                case EditingTask.PrimaryTaskParts.ReplaceTheTextBehind:
                case EditingTask.PrimaryTaskParts.ReplaceTheFirstLastCharacters:
                case EditingTask.PrimaryTaskParts.ReplaceTheRegexResult:
                case EditingTask.PrimaryTaskParts.ReplaceLineBreaks:
                case EditingTask.PrimaryTaskParts.ReplaceUsingAnExcelFile:
                    return this.ReplaceOrRemoveText(input, task);

                case EditingTask.PrimaryTaskParts.ReplaceTheWholeText:
                    return this.ReplaceWholeText(input, task);

                case EditingTask.PrimaryTaskParts.InsertInFrontOf:
                case EditingTask.PrimaryTaskParts.InsertBehind:
                case EditingTask.PrimaryTaskParts.InsertInFrontOfRegexResult:
                case EditingTask.PrimaryTaskParts.InsertBehindRegexResult:
                case EditingTask.PrimaryTaskParts.InsertAtPosition:
                    return this.InsertText(input, task);

                case EditingTask.PrimaryTaskParts.RemoveTheText:
                case EditingTask.PrimaryTaskParts.RemoveTheTextInFrontOf:
                case EditingTask.PrimaryTaskParts.RemoveTheTextUpTo:
                case EditingTask.PrimaryTaskParts.RemoveTheTextFrom:
                case EditingTask.PrimaryTaskParts.RemoveTheTextBehind:
                case EditingTask.PrimaryTaskParts.RemoveTheFirstLastCharacters:
                case EditingTask.PrimaryTaskParts.RemoveTheRegexResult:
                    return this.ReplaceOrRemoveText(input, task);

                case EditingTask.PrimaryTaskParts.RemoveLineNumberX:
                case EditingTask.PrimaryTaskParts.RemoveLinesContainingTheText:
                case EditingTask.PrimaryTaskParts.RemoveLinesNotContainingTheText:
                case EditingTask.PrimaryTaskParts.RemoveEmptyLines:
                case EditingTask.PrimaryTaskParts.RemoveLinesMatchingTheRegex:
                case EditingTask.PrimaryTaskParts.RemoveLinesNotMatchingTheRegex:
                case EditingTask.PrimaryTaskParts.RemoveLeadingLinesUntilMatchingTheRegex:
                case EditingTask.PrimaryTaskParts.RemoveLeadingLinesUntilNotMatchingTheRegex:
                case EditingTask.PrimaryTaskParts.RemoveTrailingLinesUntilMatchingTheRegex:
                case EditingTask.PrimaryTaskParts.RemoveTrailingLinesUntilNotMatchingTheRegex:
                    return this.RemoveLines(input, task);

                case EditingTask.PrimaryTaskParts.ExtractLinesNumberX:
                    return this.ExtractLines(input, task);

                case EditingTask.PrimaryTaskParts.MoveLineNumberX:
                case EditingTask.PrimaryTaskParts.MoveLinesContainingTheText:
                case EditingTask.PrimaryTaskParts.MoveLinesNotContainingTheText:
                case EditingTask.PrimaryTaskParts.MoveLinesMatchingTheRegex:
                case EditingTask.PrimaryTaskParts.MoveLinesNotMatchingTheRegex:
                    return this.MoveLines(input, task);

                // Any primary part not listed comes back unchanged and records no error.
                default:
                    return str;
            }
        }

        /// <summary>
        /// Trims the whole text and then each line, and rejoins the lines with Environment.NewLine;
        /// a null input yields an empty string.
        /// </summary>
        private string TrimLines(string input, EditingTask task) {
            // Constants.CRLF pairs are collapsed into Constants.CR and bare line feeds become
            // carriage returns, so one split on Constants.CR finds every line whatever break style
            // the input mixes.
            string str = (input ?? "").Trim().Replace(Constants.CRLF, Constants.CR).Replace('\n', '\r');
            return String.Join(Environment.NewLine, str.Split(new[] { Constants.CR }, StringSplitOptions.None).Select(x => x.Trim()));
        }

        /// <summary>
        /// Handles the phrase-based Replace and Remove kinds, plus character ranges, regex results,
        /// line breaks and Excel lists. It copies the task, works out the replacement from the
        /// secondary part, then cuts the input at each occurrence of Text1 and rebuilds it around
        /// the chosen occurrence.
        /// </summary>
        private string ReplaceOrRemoveText(string input, EditingTask task) {

            // Null or empty input is passed through and records no error.
            if (String.IsNullOrEmpty(input)) {
                return input;
            }

            var taskCopy = Serializer.GetObjectCopy<EditingTask>(task);

            // This only applies when the enum name begins with Remove. In that case Text2 is
            // cleared on the copy so the replacement becomes empty, and the caller's task is left
            // unchanged.
            if (taskCopy.PrimaryTaskPart.ToString().StartsWith("Remove", StringComparison.Ordinal)) {
                taskCopy.Text2 = String.Empty;
            }

            int index = 0;
            string replacement = String.Empty;
            bool replacementFound = false;
            // Only these two secondary parts produce a replacement. With any other secondary part,
            // replacementFound stays false and the check below reports it.
            switch (taskCopy.SecondaryTaskPart) {
                case EditingTask.SecondaryTaskParts.ReplaceWithTheText:
                    replacement = taskCopy.Text2;
                    replacementFound = true;
                    break;

                // Text2 is a pattern run against the whole input, and the Occurrence2-th match
                // becomes the replacement. Counting against matches + 1 allows indices 0 to
                // matches - 1. An invalid pattern is swallowed and leads to the secondary error
                // below.
                case EditingTask.SecondaryTaskParts.ReplaceWithTheRegexResult:
                    try {
                        var replacementMatches = new Regex(taskCopy.Text2).Matches(input);
                        if (ConvertToLocalIndex(taskCopy.Occurrence2, replacementMatches.Count + 1, out index)) {
                            var replacementMatch = replacementMatches[index];
                            replacementFound = replacementMatch.Success;
                            if (replacementMatch.Success) {
                                replacement = replacementMatch.Value;
                            }
                        }
                    } catch {
                    }
                    break;
            }

            // A missing regex replacement stops the task here and records the secondary part
            // rather than the primary one.
            if (taskCopy.SecondaryTaskPart != EditingTask.SecondaryTaskParts.ReplaceWithTheText) {
                if (!replacementFound) {
                    SecondaryEditingErrors.Add(taskCopy.SecondaryTaskPart);
                    return input;
                }
            }

            // An empty Text1 is accepted by the character-range and Excel kinds, which never
            // search for it, and by ReplaceLineBreaks, which carries on. RemoveTheText and
            // RemoveTheRegexResult return the input without an error. Every other kind returns the
            // input and records a primary error.
            if (String.IsNullOrEmpty(taskCopy.Text1)) {
                if (taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.ReplaceTheFirstLastCharacters
                    && taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.RemoveTheFirstLastCharacters
                    && taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.ReplaceUsingAnExcelFile) {

                    if (taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.RemoveTheText
                        && taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.RemoveTheRegexResult
                        && taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.ReplaceLineBreaks
                        && taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.ReplaceUsingAnExcelFile) {
                        PrimaryEditingErrors.Add(taskCopy.PrimaryTaskPart);
                    }

                    if (taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.ReplaceLineBreaks) {
                        return input;
                    }
                }
            }

            string remaining = input;
            List<string> parts = new List<string>();
            StringComparison comparison = taskCopy.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            // containsText is true when Text1 occurs anywhere. containsTextAfterStart is true only
            // when the first occurrence has at least one character before it, which the Replace
            // forms of InFrontOf and UpTo require.
            bool containsText = remaining.IndexOf(taskCopy.Text1, comparison) >= 0;
            bool containsTextAfterStart = remaining.IndexOf(taskCopy.Text1, comparison) > 0;
            bool hasTextBehind = false;
            // Cuts the input just after each occurrence of Text1. Every part but the last ends
            // with one occurrence, and the last part holds whatever follows the final one,
            // possibly nothing, so parts.Count is the number of occurrences plus one. Example:
            // "a,b,c" with Text1 "," gives "a,", "b," and "c". A case-insensitive search keeps the
            // input's own casing in the parts.
            if (taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.ReplaceLineBreaks
                && taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.ReplaceTheFirstLastCharacters
                && taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.RemoveTheFirstLastCharacters
                && taskCopy.PrimaryTaskPart != EditingTask.PrimaryTaskParts.ReplaceUsingAnExcelFile) {
                int position;
                do {
                    position = remaining.IndexOf(taskCopy.Text1, comparison);
                    if (position != -1) {
                        parts.Add(remaining.Substring(0, position + taskCopy.Text1.Length));
                        remaining = remaining.Remove(0, position + taskCopy.Text1.Length);
                        // Because it is reassigned after every match, hasTextBehind ends up
                        // describing only the last occurrence: it is true when any text follows
                        // that occurrence.
                        hasTextBehind = !String.IsNullOrEmpty(remaining);
                    }
                }
                while (position != -1);
                parts.Add(remaining);
            }

            EditingTask.PrimaryTaskParts primaryTaskPart = taskCopy.PrimaryTaskPart;
            switch (primaryTaskPart) {
                case EditingTask.PrimaryTaskParts.ReplaceTheText:
                case EditingTask.PrimaryTaskParts.RemoveTheText:
                    // Text that is absent is not an error for these kinds.
                    if (!containsText) {
                        return input;
                    }
                    // Without an occurrence, every match is replaced, honouring CaseSensitive.
                    if (!taskCopy.Occurrence1.UseOccurrence) {
                        // A case-insensitive replacement goes through Regex with an escaped
                        // pattern. Dollar signs in the replacement are doubled so they are
                        // inserted literally instead of being read as substitution references.
                        return taskCopy.CaseSensitive
                            ? input.Replace(taskCopy.Text1, replacement)
                            : Regex.Replace(input, Regex.Escape(taskCopy.Text1), replacement.Replace("$", "$$"), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                    }
                    // Passing parts.Count limits the index to parts that end in an occurrence.
                    // That part loses its trailing Text1 and gains the replacement. Example:
                    // "a,b,c" with Text1 ",", Begin 2 and replacement ";" gives "a,b;c".
                    if (ConvertToLocalIndex(taskCopy.Occurrence1, parts.Count, out index)) {
                        parts[index] = parts[index].Remove(parts[index].Length - taskCopy.Text1.Length);
                        parts[index] += replacement;
                        return String.Join(String.Empty, parts);
                    }

                    break;

                // Everything before the chosen occurrence is replaced and the occurrence itself is
                // kept. The Remove kind skips the leading-text check, so an occurrence at the very
                // start just yields the empty replacement followed by the rest.
                case EditingTask.PrimaryTaskParts.ReplaceTheTextInFrontOf:
                case EditingTask.PrimaryTaskParts.RemoveTheTextInFrontOf:
                    if (taskCopy.PrimaryTaskPart == EditingTask.PrimaryTaskParts.ReplaceTheTextInFrontOf) {
                        if (!containsTextAfterStart) {
                            return input;
                        }
                    }
                    if (ConvertToLocalIndex(taskCopy.Occurrence1, parts.Count, out index)) {
                        // The matched Text1 is taken from the end of the chosen part with its
                        // original casing and moved onto the start of the next part. That next
                        // part always exists because the index stays below parts.Count - 1.
                        // Example: "a,b,c" with Begin 2 and replacement "X" gives "X,c".
                        parts[index + 1] = parts[index].Remove(0, parts[index].Length - taskCopy.Text1.Length) + parts[index + 1];
                        return replacement + String.Join(String.Empty, parts.Skip(index + 1));
                    }

                    break;

                // Replaces everything up to and including the chosen occurrence. Example: "a,b,c"
                // with Text1 ",", Begin 2 and replacement "X" gives "Xc".
                case EditingTask.PrimaryTaskParts.ReplaceTheTextUpTo:
                case EditingTask.PrimaryTaskParts.RemoveTheTextUpTo:
                    if (taskCopy.PrimaryTaskPart == EditingTask.PrimaryTaskParts.ReplaceTheTextUpTo) {
                        if (!containsTextAfterStart) {
                            return input;
                        }
                    }
                    if (ConvertToLocalIndex(taskCopy.Occurrence1, parts.Count, out index)) {
                        return replacement + String.Join(String.Empty, parts.Skip(index + 1));
                    }

                    break;

                // Drops the chosen occurrence and everything after it, then appends the
                // replacement. Example: "a,b,c" with Begin 2 and replacement "X" gives "a,bX".
                case EditingTask.PrimaryTaskParts.ReplaceTheTextFrom:
                case EditingTask.PrimaryTaskParts.RemoveTheTextFrom:
                    if (ConvertToLocalIndex(taskCopy.Occurrence1, parts.Count, out index)) {
                        parts[index] = parts[index].Remove(parts[index].Length - taskCopy.Text1.Length, taskCopy.Text1.Length);
                        return String.Join(String.Empty, parts.Take(index + 1)) + replacement;
                    }

                    break;

                // Keeps the text through the chosen occurrence and replaces what follows it. The
                // Replace kind requires text after the last occurrence, whichever occurrence is
                // chosen. Example: "a,b,c" with Begin 2 and replacement "X" gives "a,b,X".
                case EditingTask.PrimaryTaskParts.ReplaceTheTextBehind:
                case EditingTask.PrimaryTaskParts.RemoveTheTextBehind:
                    if (taskCopy.PrimaryTaskPart == EditingTask.PrimaryTaskParts.ReplaceTheTextBehind) {
                        if (!hasTextBehind) {
                            return input;
                        }
                    }
                    if (ConvertToLocalIndex(taskCopy.Occurrence1, parts.Count, out index)) {
                        return String.Join(String.Empty, parts.Take(index + 1)) + replacement;
                    }

                    break;

                // Occurrence1 and OccurrenceTo are character positions converted against
                // input.Length + 1, so each lands on 0 to Length - 1, and they may be given in
                // either order. The larger one is then moved past its character so that both end
                // characters are covered. Example: "abcdef" from Begin 2 to Begin 4 keeps "a" and
                // "ef" around the replacement.
                case EditingTask.PrimaryTaskParts.ReplaceTheFirstLastCharacters:
                case EditingTask.PrimaryTaskParts.RemoveTheFirstLastCharacters:
                    int firstIndex;
                    int lastIndex;
                    if (ConvertToLocalIndex(taskCopy.Occurrence1, input.Length + 1, out firstIndex)
                        && ConvertToLocalIndex(taskCopy.OccurrenceTo, input.Length + 1, out lastIndex)) {
                        int start = firstIndex < lastIndex ? firstIndex : lastIndex;
                        int end = firstIndex < lastIndex ? lastIndex : firstIndex;
                        if (end < input.Length) {
                            end++;
                        }
                        if (start == end) {
                            start--;
                        }

                        if (start >= 0 && start < input.Length &&
                             end >= 0 && end <= input.Length) {

                            string head = input.Substring(0, start);
                            string tail = input.Substring(end);
                            return head + replacement + tail;
                        }
                    }

                    break;

                // Text1 is a pattern here and runs without the CaseSensitive setting. The chosen
                // match is cut out and the replacement is put in its place. A bad pattern is
                // swallowed and falls through to the error below.
                case EditingTask.PrimaryTaskParts.ReplaceTheRegexResult:
                case EditingTask.PrimaryTaskParts.RemoveTheRegexResult:
                    try {
                        var matches = new Regex(taskCopy.Text1).Matches(input);
                        if (ConvertToLocalIndex(taskCopy.Occurrence1, matches.Count + 1, out index)) {
                            var match = matches[index];
                            string before = input.Substring(0, match.Index);
                            string after = input.Substring(match.Index + match.Length);

                            if (taskCopy.SecondaryTaskPart == EditingTask.SecondaryTaskParts.ReplaceWithTheText) {
                                // With ReplaceWithTheText, references made of Constants.DOLLAR and
                                // a number take trimmed group values. Groups 1 and up keep their
                                // own numbers, while a pattern without groups maps its whole match
                                // to number 1. Example: pattern (\d+)-(\d+) on "x 12-34 y" turns
                                // the match into 34/12 when Text2 puts reference 2, a slash, then
                                // reference 1.
                                int groupOffset = match.Groups.Count == 1 ? 1 : 0;
                                for (int groupIndex = match.Groups.Count == 1 ? 0 : 1; groupIndex < match.Groups.Count; groupIndex++) {
                                    string groupValue = match.Groups[groupIndex].Value.Trim();
                                    string placeholder = Constants.DOLLAR + (groupIndex + groupOffset);
                                    replacement = replacement.Replace(placeholder, groupValue);
                                }
                            }

                            return before + replacement + after;
                        }
                    } catch {
                    }

                    break;

                // Every line break in the input, in any form, is replaced by the replacement,
                // which may be empty. Text1 plays no part here. Example: lines a, b and c with
                // replacement " | " give "a | b | c".
                case EditingTask.PrimaryTaskParts.ReplaceLineBreaks:
                    parts = (input ?? "").Replace(Constants.CRLF, Constants.CR).Replace('\n', '\r').Split(new[] { Constants.CR }, StringSplitOptions.None).ToList();
                    return String.Join(replacement, parts);

                case EditingTask.PrimaryTaskParts.ReplaceUsingAnExcelFile:
                    // When the file cannot be read, the reader's error message is returned in
                    // place of the text, so later tasks in the chain work on that message.
                    if (!ExcelFileReader.TryGetValuesFromFile(taskCopy.ReplaceUsingAnExcelFile.Path, out List<(string Before, string After)> replacements, out string errorMessage)) {
                        PrimaryEditingErrors.Add(taskCopy.PrimaryTaskPart);
                        return errorMessage;
                    }

                    string result = input;
                    RegexOptions options = taskCopy.ReplaceUsingAnExcelFile.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
                    // Each pair is applied in one of three ways, all using the file's own case
                    // setting: as a regex, as escaped text bounded by the BACKSLASH and LOWER_B
                    // constants on both sides, or as an escaped literal.
                    foreach ((string Before, string After) in replacements) {
                        string searchText = Before;
                        string replaceText = After;

                        if (taskCopy.ReplaceUsingAnExcelFile.EvaluateAsRegex) {
                            result = Regex.Replace(result, searchText, replaceText, options);

                        } else if (taskCopy.ReplaceUsingAnExcelFile.WholeWord) {
                            result = Regex.Replace(result, Constants.BACKSLASH + Constants.LOWER_B + Regex.Escape(searchText) + Constants.BACKSLASH + Constants.LOWER_B, replaceText, options);

                        } else {
                            result = Regex.Replace(result, Regex.Escape(searchText), replaceText, options);
                        }
                        // The loop stops after the first pair that changes the text. Later pairs
                        // are therefore tried only while the earlier ones changed nothing.
                        if (!result.Equals(input)) {
                            break;
                        }
                    }
                    return result;

            }
            // Reached by every case that did not return, such as an occurrence out of range, a
            // failed range check or a bad pattern; the kind is recorded as a primary error.
            PrimaryEditingErrors.Add(taskCopy.PrimaryTaskPart);
            return input;
        }

        /// <summary>
        /// Replaces the whole input with Text2, or with the Occurrence2-th match of the Text2
        /// pattern in the input. Unlike the other handlers it records no error. A bad pattern, a
        /// missing match or another secondary part yields an empty string, while an empty input
        /// stays as it is.
        /// </summary>
        private string ReplaceWholeText(string input, EditingTask task) {

            if (String.IsNullOrEmpty(input)) {
                return input;
            }

            string replacement = String.Empty;
            switch (task.SecondaryTaskPart) {
                case EditingTask.SecondaryTaskParts.ReplaceWithTheText:
                    replacement = task.Text2 ?? "";
                    break;

                case EditingTask.SecondaryTaskParts.ReplaceWithTheRegexResult:
                    try {
                        var matches = new Regex(task.Text2).Matches(input);
                        if (ConvertToLocalIndex(task.Occurrence2, matches.Count + 1, out int index)) {
                            var match = matches[index];
                            if (match.Success) {
                                replacement = match.Value;
                            }
                        }
                    } catch {
                    }
                    break;
            }

            return replacement;
        }

        /// <summary>
        /// Inserts Text2 next to the chosen occurrence of Text1, next to the chosen regex match, or
        /// at a character position. The found text itself is left intact.
        /// </summary>
        private string InsertText(string input, EditingTask task) {

            if (String.IsNullOrEmpty(input)) {
                return input;
            }

            // Every kind except InsertAtPosition searches for Text1, so an empty Text1 is an error
            // for those kinds.
            if (String.IsNullOrEmpty(task.Text1) && task.PrimaryTaskPart != EditingTask.PrimaryTaskParts.InsertAtPosition) {
                PrimaryEditingErrors.Add(task.PrimaryTaskPart);
                return input;
            }

            string remaining = input;
            List<string> parts = new List<string>();
            StringComparison comparison = task.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

            // Same cut as in ReplaceOrRemoveText: each part except the last ends with one
            // occurrence of Text1.
            if (task.PrimaryTaskPart != EditingTask.PrimaryTaskParts.InsertAtPosition) {
                int position;
                do {
                    position = remaining.IndexOf(task.Text1, comparison);
                    if (position != -1) {
                        parts.Add(remaining.Substring(0, position + task.Text1.Length));
                        remaining = remaining.Remove(0, position + task.Text1.Length);
                    }
                }
                while (position != -1);
                parts.Add(remaining);
            }

            switch (task.PrimaryTaskPart) {
                case EditingTask.PrimaryTaskParts.InsertInFrontOf:
                    if (ConvertToLocalIndex(task.Occurrence1, parts.Count, out int index)) {
                        // The found text is taken from the input so its casing survives, and Text2
                        // goes just before it. Example: "a,b,c" with Text1 ",", Begin 1 and Text2
                        // "|" gives "a|,b,c". InsertBehind with the same values gives "a,|b,c".
                        string matchedText = parts[index].Substring(parts[index].Length - task.Text1.Length, task.Text1.Length);
                        parts[index] = parts[index].Remove(parts[index].Length - task.Text1.Length, task.Text1.Length) + task.Text2 + matchedText;
                        return String.Join(String.Empty, parts);
                    }
                    break;

                case EditingTask.PrimaryTaskParts.InsertBehind:
                    if (ConvertToLocalIndex(task.Occurrence1, parts.Count, out index)) {
                        parts[index] = parts[index] + task.Text2;
                        return String.Join(String.Empty, parts);
                    }
                    break;

                // The regex kinds match Text1 as a pattern without the CaseSensitive setting. A
                // bad pattern or an out-of-range occurrence falls through to the error.
                case EditingTask.PrimaryTaskParts.InsertInFrontOfRegexResult:
                    try {
                        var matches = new Regex(task.Text1).Matches(input);
                        if (ConvertToLocalIndex(task.Occurrence1, matches.Count + 1, out index)) {
                            var match = matches[index];
                            string before = input.Substring(0, match.Index);
                            string after = input.Substring(match.Index + match.Length);
                            string result = before + task.Text2 + match.Value + after;
                            return result;

                        }
                    } catch {
                    }
                    break;

                case EditingTask.PrimaryTaskParts.InsertBehindRegexResult:
                    try {
                        var matches = new Regex(task.Text1).Matches(input);
                        if (ConvertToLocalIndex(task.Occurrence1, matches.Count + 1, out index)) {
                            var match = matches[index];
                            string before = input.Substring(0, match.Index);
                            string after = input.Substring(match.Index + match.Length);
                            string result = before + match.Value + task.Text2 + after;
                            return result;
                        }
                    } catch {
                    }
                    break;

                case EditingTask.PrimaryTaskParts.InsertAtPosition:
                    int insertPosition;
                    // Counting against input.Length + 2 allows positions 0 to Length, so text can
                    // go after the last character. Example: for "abc", Begin 1 inserts at the
                    // front, Begin 4 or End 1 inserts at the end, and Begin 5 is an error.
                    if (ConvertToLocalIndex(task.Occurrence1, input.Length + 2, out insertPosition)) {
                        return input.Insert(insertPosition, task.Text2);
                    }
                    break;
            }

            PrimaryEditingErrors.Add(task.PrimaryTaskPart);
            return input;
        }

        /// <summary>
        /// Splits the input into lines after normalising its breaks, filters the lines, and rejoins
        /// them with Environment.NewLine, so the output's breaks follow the platform rather than
        /// the input. Regex kinds ignore CaseSensitive. A bad pattern, or an empty Text1 for a kind
        /// that needs one, ends in the error below.
        /// </summary>
        private string RemoveLines(string input, EditingTask task) {

            var lines = (from line in (input ?? "").Replace(Constants.CRLF, Constants.CR).Replace('\n', '\r').Split(new[] { Constants.CR }, StringSplitOptions.None)
                         select line).ToList();

            StringComparison comparison = task.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (task.PrimaryTaskPart) {
                case EditingTask.PrimaryTaskParts.RemoveLineNumberX:
                    // Drops the single line at the chosen number. A trailing break leaves an empty
                    // last line, so End 1 then removes that empty line.
                    if (ConvertToLocalIndex(task.Occurrence1, lines.Count + 1, out int lineIndex)) {
                        return String.Join(Environment.NewLine, lines.Select((line, index) => new { Line = line, Index = index }).Where(item => item.Index != lineIndex).Select(item => item.Line));
                    }
                    break;

                case EditingTask.PrimaryTaskParts.RemoveLinesContainingTheText:
                    if (!String.IsNullOrEmpty(task.Text1)) {
                        return String.Join(Environment.NewLine, lines.Where(line => line.IndexOf(task.Text1, comparison) == -1));
                    }
                    break;

                case EditingTask.PrimaryTaskParts.RemoveLinesNotContainingTheText:
                    if (!String.IsNullOrEmpty(task.Text1)) {
                        return String.Join(Environment.NewLine, lines.Where(line => line.IndexOf(task.Text1, comparison) != -1));
                    }
                    break;

                // Only zero-length lines are removed; a line of spaces is kept.
                case EditingTask.PrimaryTaskParts.RemoveEmptyLines:
                    return String.Join(Environment.NewLine, lines.Where(line => !String.IsNullOrEmpty(line)));

                case EditingTask.PrimaryTaskParts.RemoveLinesMatchingTheRegex:
                    if (!String.IsNullOrEmpty(task.Text1)) {
                        try {
                            var regex = new Regex(task.Text1);
                            lines.RemoveAll(line => regex.Match(line).Success);
                            var result = String.Join(Environment.NewLine, lines);
                            return result;

                        } catch {
                        }
                    }
                    break;

                case EditingTask.PrimaryTaskParts.RemoveLinesNotMatchingTheRegex:
                    if (!String.IsNullOrEmpty(task.Text1)) {
                        try {
                            var regex = new Regex(task.Text1);
                            lines.RemoveAll(line => !regex.Match(line).Success);
                            var result = String.Join(Environment.NewLine, lines);
                            return result;
                        } catch {
                        }
                    }
                    break;

                // Drops lines from the top until the first matching line, which stays. If no line
                // matches, every line goes and the result is empty.
                case EditingTask.PrimaryTaskParts.RemoveLeadingLinesUntilMatchingTheRegex:
                    if (!String.IsNullOrEmpty(task.Text1)) {
                        try {
                            var regex = new Regex(task.Text1);
                            int count = lines.TakeWhile(line => !regex.Match(line).Success).Count();
                            lines.RemoveRange(0, count);
                            var result = String.Join(Environment.NewLine, lines);
                            return result;
                        } catch {
                        }
                    }
                    break;

                // Drops lines from the top while they match, stopping at the first line that does
                // not match.
                case EditingTask.PrimaryTaskParts.RemoveLeadingLinesUntilNotMatchingTheRegex:
                    if (!String.IsNullOrEmpty(task.Text1)) {
                        try {
                            var regex = new Regex(task.Text1);
                            int count = lines.TakeWhile(line => regex.Match(line).Success).Count();
                            lines.RemoveRange(0, count);
                            var result = String.Join(Environment.NewLine, lines);
                            return result;
                        } catch {
                        }
                    }
                    break;

                case EditingTask.PrimaryTaskParts.RemoveTrailingLinesUntilMatchingTheRegex:
                    if (!String.IsNullOrEmpty(task.Text1)) {
                        try {
                            var regex = new Regex(task.Text1);
                            // The list is reversed in place so that the same TakeWhile count works
                            // from the bottom, then reversed back. Example: lines x, Total 5 and y
                            // with pattern Total leave x and Total 5.
                            lines.Reverse();
                            int count = lines.TakeWhile(line => !regex.Match(line).Success).Count();
                            lines.RemoveRange(0, count);
                            lines.Reverse();
                            var result = String.Join(Environment.NewLine, lines);
                            return result;
                        } catch {
                        }
                    }
                    break;

                case EditingTask.PrimaryTaskParts.RemoveTrailingLinesUntilNotMatchingTheRegex:
                    if (!String.IsNullOrEmpty(task.Text1)) {
                        try {
                            var regex = new Regex(task.Text1);
                            lines.Reverse();
                            int count = lines.TakeWhile(line => regex.Match(line).Success).Count();
                            lines.RemoveRange(0, count);
                            lines.Reverse();
                            var result = String.Join(Environment.NewLine, lines);
                            return result;
                        } catch {
                        }
                    }
                    break;
            }

            PrimaryEditingErrors.Add(task.PrimaryTaskPart);
            return input;
        }

        private string ExtractLines(string input, EditingTask task) {
            var lines = (from line in (input ?? "").Replace(Constants.CRLF, Constants.CR).Replace('\n', '\r').Split(new[] { Constants.CR }, StringSplitOptions.None)
                         select line).ToList();

            if (task.PrimaryTaskPart == EditingTask.PrimaryTaskParts.ExtractLinesNumberX
                && ConvertToLocalIndex(task.Occurrence1, lines.Count + 1, out int firstIndex)
                && ConvertToLocalIndex(task.OccurrenceTo, lines.Count + 1, out int lastIndex)) {

                int start = firstIndex < lastIndex ? firstIndex : lastIndex;
                int end = firstIndex < lastIndex ? lastIndex : firstIndex;

                // end becomes exclusive here, so the later of the two lines is still included.
                if (end < lines.Count) {
                    end++;
                }
                if (start == end) {
                    start--;
                }

                if (start >= 0 && start < lines.Count &&
                    end >= 0 && end <= lines.Count) {
                    return String.Join(Environment.NewLine, lines.Select((line, index) => new { Line = line, Index = index })
                                       .Where(item => item.Index >= start && item.Index < end)
                                       .Select(item => item.Line)
                                       );
                }
            }

            PrimaryEditingErrors.Add(task.PrimaryTaskPart);
            return input;
        }

        /// <summary>
        /// Moves one line by number, or every line found by text or pattern, either to a position
        /// or Numeric2 lines up or down. A failure sends back the untouched input and records an
        /// error.
        /// </summary>
        private string MoveLines(string input, EditingTask task) {
            var lines = (from line in (input ?? "").Replace(Constants.CRLF, Constants.CR).Replace('\n', '\r').Split(new[] { Constants.CR }, StringSplitOptions.None)
                         select line).ToList();
            StringComparison comparison = task.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

            // The line is removed before it is inserted, so toIndex is its final index in the
            // list. Example: in a, b, c, d, moving 0 to 2 gives b, c, a, d.
            void MoveLine(int fromIndex, int toIndex) {
                if (fromIndex != toIndex) {
                    string line = lines[fromIndex];
                    lines.RemoveAt(fromIndex);
                    lines.Insert(toIndex, line);
                }
            }

            switch (task.PrimaryTaskPart) {

                // The source line number and a MoveToPositionX target both count against
                // lines.Count + 1, so both name existing lines.
                case EditingTask.PrimaryTaskParts.MoveLineNumberX:
                    if (ConvertToLocalIndex(task.Occurrence1, lines.Count + 1, out int sourceIndex)) {

                        switch (task.SecondaryTaskPart) {
                            case EditingTask.SecondaryTaskParts.MoveToPositionX:
                                if (ConvertToLocalIndex(task.Occurrence2, lines.Count + 1, out int targetIndex)) {
                                    MoveLine(sourceIndex, targetIndex);
                                    return String.Join(Environment.NewLine, lines);
                                }
                                break;

                            // Numeric2 is the distance. A move past the first or last line is an
                            // error rather than being clamped.
                            case EditingTask.SecondaryTaskParts.MoveXLinesUpwards:
                                int upperIndex = sourceIndex - task.Numeric2;
                                if (upperIndex >= 0) {
                                    MoveLine(sourceIndex, upperIndex);
                                    return String.Join(Environment.NewLine, lines);
                                }
                                break;

                            case EditingTask.SecondaryTaskParts.MoveXLinesDownwards:
                                int lowerIndex = sourceIndex + task.Numeric2;
                                if (lowerIndex < lines.Count) {
                                    MoveLine(sourceIndex, lowerIndex);
                                    return String.Join(Environment.NewLine, lines);
                                }
                                break;
                        }
                    }
                    break;

                case EditingTask.PrimaryTaskParts.MoveLinesContainingTheText:
                case EditingTask.PrimaryTaskParts.MoveLinesNotContainingTheText:
                case EditingTask.PrimaryTaskParts.MoveLinesMatchingTheRegex:
                case EditingTask.PrimaryTaskParts.MoveLinesNotMatchingTheRegex:

                    bool failed = false;
                    // lineIndices lists the found lines in ascending order. The regex kinds ignore
                    // CaseSensitive, and a bad pattern sets failed so that the whole task reports
                    // an error.
                    var lineIndices = new List<int>();
                    if (task.PrimaryTaskPart == EditingTask.PrimaryTaskParts.MoveLinesContainingTheText) {
                        lineIndices = (from item in lines.Select((line, index) => new { Line = line, Index = index })
                                       where item.Line.IndexOf(task.Text1, comparison) != -1
                                       select item.Index).ToList<int>();

                    } else if (task.PrimaryTaskPart == EditingTask.PrimaryTaskParts.MoveLinesNotContainingTheText) {
                        lineIndices = (from item in lines.Select((line, index) => new { Line = line, Index = index })
                                       where item.Line.IndexOf(task.Text1, comparison) == -1
                                       select item.Index).ToList<int>();

                    } else if (task.PrimaryTaskPart == EditingTask.PrimaryTaskParts.MoveLinesMatchingTheRegex) {
                        try {
                            var regex = new Regex(task.Text1);
                            lineIndices = (from item in lines.Select((line, index) => new { Line = line, Index = index })
                                           where regex.Match(item.Line).Success
                                           select item.Index).ToList<int>();
                        } catch {
                            failed = true;
                        }
                    } else if (task.PrimaryTaskPart == EditingTask.PrimaryTaskParts.MoveLinesNotMatchingTheRegex) {
                        try {
                            var regex = new Regex(task.Text1);
                            lineIndices = (from item in lines.Select((line, index) => new { Line = line, Index = index })
                                           where !regex.Match(item.Line).Success
                                           select item.Index).ToList<int>();
                        } catch {
                            failed = true;
                        }
                    }

                    switch (task.SecondaryTaskPart) {
                        case EditingTask.SecondaryTaskParts.MoveToPositionX:
                            // This first conversion checks Occurrence2 against the original line
                            // count. positionIndex is recomputed below against the lines that
                            // stay.
                            if (ConvertToLocalIndex(task.Occurrence2, lines.Count + 1, out int positionIndex)) {

                                List<string> movedLines = (from item in lines.Select((line, index) => new { Line = line, Index = index })
                                                           where lineIndices.Contains(item.Index)
                                                           select item.Line).ToList();

                                // The extra empty first entry makes lines.Count one more than the
                                // number of staying lines, so the second conversion allows
                                // positions 0 to that number, including after the last line. The
                                // entry is then removed before inserting. Example: a, B1, c, B2, d
                                // with the lines containing B moved to End 1 gives a, c, d, B1,
                                // B2; moved to Begin 1 it gives B1, B2, a, c, d.
                                List<string> remainingLines = new List<string> { String.Empty };

                                for (int i = 0; i < lines.Count; i++) {
                                    if (!lineIndices.Contains(i)) {
                                        remainingLines.Add(lines[i]);
                                    }
                                }
                                lines = remainingLines;
                                if (ConvertToLocalIndex(task.Occurrence2, lines.Count + 1, out positionIndex)) {
                                    lines.RemoveAt(0);
                                    lines.InsertRange(positionIndex, movedLines);
                                } else {
                                    failed = true;
                                }


                            } else {
                                failed = true;
                            }
                            break;

                        // Lines move top to bottom. Moving a line up only shifts lines above it,
                        // so the indexes still to come, all lower down, stay valid. If one line
                        // cannot move, the others still move, but failed makes the task return the
                        // original input.
                        case EditingTask.SecondaryTaskParts.MoveXLinesUpwards:
                            foreach (int lineIndex in lineIndices) {
                                int upperIndex = lineIndex - task.Numeric2;
                                if (upperIndex >= 0) {
                                    MoveLine(lineIndex, upperIndex);

                                } else {
                                    failed = true;
                                }
                            }
                            break;

                        case EditingTask.SecondaryTaskParts.MoveXLinesDownwards:
                            // Reversed so that the lowest line moves first. Moving a line down
                            // only shifts lines below it, so the higher indexes still to come stay
                            // valid.
                            lineIndices.Reverse();
                            foreach (int lineIndex in lineIndices) {
                                int lowerIndex = lineIndex + task.Numeric2;
                                if (lowerIndex < lines.Count) {
                                    MoveLine(lineIndex, lowerIndex);

                                } else {
                                    failed = true;
                                }
                            }
                            break;
                    }

                    // When no lines were found, or the secondary part is none of the three
                    // handled, failed stays false. The text then comes back rejoined with platform
                    // line breaks but otherwise unchanged.
                    if (!failed) {
                        return String.Join(Environment.NewLine, lines);
                    }

                    break;
            }

            PrimaryEditingErrors.Add(task.PrimaryTaskPart);
            return input;
        }

        /// <summary>
        /// Turns a 1-based DataIndex into a 0-based index. Begin counts from the front as Number -
        /// 1, and any other relation counts from the back as count - Number - 1. Callers pass one
        /// more than the number of selectable items, so true means the index lies in 0 to items -
        /// 1. Example: with 3 matches and count 4, Begin 2 gives 1 and End 1 gives 2, while Begin 0
        /// and End 4 fail.
        /// </summary>
        private bool ConvertToLocalIndex(DataIndex dataIndex, int count, out int index) {
            if (dataIndex.Relation == DataIndex.Relations.Begin) {
                index = dataIndex.Number;
            } else {
                index = count - dataIndex.Number;
            }
            index = index - 1;
            return index >= 0 && index < count - 1;
        }
    }
}
