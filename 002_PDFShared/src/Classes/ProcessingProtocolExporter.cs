/*
 * Turns processed-file records into a plain-text protocol. Build(DateTime) sets the window and
 * fetches records from the current ProcessingHistory, then passes them to the explicit overload.
 * That overload keeps items dated inside the window, formats each with FormatEntry, sorts them
 * oldest first and caps output at MaxEntries. FormatEntry adds the issue summary from GetIssueText
 * and one indented line per task, with Sanitize keeping fields and entries separable.
 */
using System.Text;

namespace PDFShared.Classes
{
    /// <summary>
    /// Builds the human-readable "what was processed" protocol from the processed-file records of the
    /// <see cref="ProcessingHistory"/> — one entry per processed file and processing run.
    /// </summary>
    public static class ProcessingProtocolExporter
    {
        /// <summary>File name of the protocol.</summary>
        public const string FileName = "Verarbeitungsprotokoll.txt";

        /// <summary>Number of days covered by the protocol.</summary>
        public const int Days = 14;

        /// <summary>
        /// Upper bound on the number of entries written. The oldest entries beyond it are left out and their count is noted.
        /// </summary>
        public const int MaxEntries = 20000;

        /// <summary>Builds the protocol for the last <see cref="Days"/> days up to <paramref name="now"/>.</summary>
        public static string Build(DateTime now)
        {
            // now.Date truncates to midnight. For now 15.03 10:30 and Days 14, from is 01.03
            // 00:00, so the window spans 14 full days plus the elapsed part of today.
            DateTime from = now.Date.AddDays(-Days);
            return Build(ProcessingHistory.Current.GetPDFInfosEnumerated(from, now), from, now);
        }

        /// <summary>Builds the protocol from an explicit set of <see cref="PDFInfo"/> records.</summary>
        public static string Build(IEnumerable<PDFInfo> pdfInfos, DateTime from, DateTime to)
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine($"{AppData.AppNamePlusVersion} - Verarbeitungsprotokoll (letzte {Days} Tage, {from:dd.MM.yyyy} bis {to:dd.MM.yyyy})");
            result.AppendLine("Hinweis: Dieses Protokoll dient der vereinbarungsgemäßen Rechenschaftslegung und ist nicht Teil des versiegelten Sicherungsarchivs.");
            result.AppendLine();

            List<(DateTime Time, string Line)> entries = new List<(DateTime Time, string Line)>();
            // A null sequence or a null record contributes no entries instead of throwing.
            foreach (PDFInfo pdfInfo in pdfInfos ?? Enumerable.Empty<PDFInfo>())
            {
                foreach (ProcessedItem item in pdfInfo?.ProcessedItems ?? new List<ProcessedItem>())
                {
                    // Both bounds are inclusive. Items outside the window are dropped per item,
                    // even if their record was returned.
                    if (item.ProcessedDate < from || item.ProcessedDate > to)
                        continue;

                    entries.Add((item.ProcessedDate, FormatEntry(pdfInfo, item)));
                }
            }

            if (entries.Count == 0)
            {
                result.AppendLine("Im Zeitraum wurden keine Dateien verarbeitet.");
            }
            else
            {
                // OrderBy is stable, so items with equal times keep their collection order.
                List<(DateTime Time, string Line)> sorted = entries.OrderBy(e => e.Time).ToList();
                // Example: 20005 entries give skipped 5, so the five oldest are omitted and the
                // newest 20000 are printed. At or below the cap, skipped is 0 and no note is
                // written.
                int skipped = Math.Max(0, sorted.Count - MaxEntries);
                if (skipped > 0)
                    result.AppendLine($"Aus Platzgründen werden die {skipped} ältesten Einträge nicht aufgeführt.");
                foreach ((DateTime _, string line) in sorted.Skip(skipped))
                    result.AppendLine(line);
            }

            return result.ToString();
        }

        /// <summary>Formats one processed-file record as a semicolon-separated text line, followed by one indented line per task.</summary>
        public static string FormatEntry(PDFInfo pdfInfo, ProcessedItem item)
        {
            StringBuilder line = new StringBuilder();
            string folder = Sanitize(pdfInfo?.OriginalPath?.FolderPath);
            string file = Sanitize(pdfInfo?.OriginalPath?.FileName);
            // The folder clause is left out entirely when the folder is empty, giving date;
            // profile; file; process type.
            line.Append($"{item.ProcessedDate:dd.MM.yyyy HH:mm}; {Sanitize(item.ProfileName)}; {file}" +
                        (folder.Length > 0 ? " (im Ordner " + folder + ")" : string.Empty) +
                        $"; {item.ProcessType}");

            string issue = GetIssueText(item);
            if (issue.Length > 0)
                line.Append($"; {issue}");

            // Each task starts a new indented line, so an entry may span several lines. The last
            // line has no newline; the caller's AppendLine ends it.
            foreach (ProcessingLogWriter.TaskEntry task in ProcessingLogWriter.GetTaskEntries(item))
            {
                line.AppendLine().Append($"  {task.TaskType}; {Sanitize(task.TaskStatus)}; {Sanitize(task.Details)}" +
                                         (string.IsNullOrEmpty(task.ErrorMessage) ? string.Empty : $"; {Sanitize(task.ErrorMessage)}"));
            }

            return line.ToString();
        }

        private static string GetIssueText(ProcessedItem item)
        {
            List<string> issues = new List<string>();
            if (item.IsNoMatch)
                issues.Add("Keine Übereinstimmung" + (string.IsNullOrEmpty(item.NoMatchReason) ? string.Empty : ": " + item.NoMatchReason));
            if (item.HasNoText)
                issues.Add("Kein Text");
            if (item.FileProcessingTimedOut)
                issues.Add("Zeitüberschreitung");
            if (item.FileAccessFailed)
                issues.Add("Datei nicht zugänglich");
            if (item.ReadingMetadataFailed)
                issues.Add("Dokument konnte nicht gelesen werden");
            if (item.ReadingDocumentTextFailed)
                issues.Add("Text konnte nicht gelesen werden");
            if (item.GroupBuildingFailed)
                issues.Add("Gruppierung konnte nicht erstellt werden");
            if (item.GroupDataExtractionFailed)
                issues.Add("Daten der Gruppierung konnten nicht gelesen werden");
            if (item.IsLastRetry)
                issues.Add("Letzter Wiederholungsversuch");
            if (!string.IsNullOrEmpty(item.ErrorMsg))
                issues.Add("Fehler: " + item.ErrorMsg);

            // The issues are joined with commas, which avoids the semicolon separator. An empty
            // list yields an empty string, and FormatEntry then adds nothing.
            return Sanitize(string.Join(", ", issues));
        }

        /// <summary>
        /// Null becomes an empty string. Semicolons become commas and CR/LF become spaces, so a
        /// value can neither split a field nor start a new entry line. Surrounding whitespace is
        /// then trimmed.
        /// </summary>
        private static string Sanitize(string? text) => (text ?? string.Empty).Replace(';', ',').Replace('\n', ' ').Replace('\r', ' ').Trim();
    }
}
