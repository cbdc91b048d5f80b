/*
 * Reads a configured query list file, either CSV text or an Excel workbook, and returns it as
 * search-value/result pairs, as single columns or as joined text. Every public entry point goes
 * through LoadListBytes, which keeps file bytes per path in a static cache keyed by size and
 * last-write time and remembers recent open failures for a short window. The bytes count as Excel
 * by extension or by their leading signature. Excel bytes are parsed once per byte array into
 * string rows, while CSV bytes are decoded with the list's encoding and read through CsvHelper
 * using the list's separator. Column indexes on the list are 1-based and become 0-based before
 * use.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using FlexCel.Core;
using FlexCel.XlsAdapter;
using PDFShared.Classes._Service;

namespace PDFShared.Classes._Data
{
    /// <summary>
    /// All members are static, so every caller in the process shares the same caches.
    /// </summary>
    public class ListReader  {
        // Cache für Abfragelisten. Schlüssel = Pfad; Wert = (Länge, LastWriteTimeUtc, Bytes).
        // Bei jedem Zugriff wird via FileInfo geprüft, ob die Datei geändert wurde. Bei Änderung
        // wird neu geladen und der Cache überschrieben. Datei unverändert → es gibt keinen Re-Read.
        private static readonly ConcurrentDictionary<string, (long Size, DateTime LastWriteUtc, byte[] Bytes)> dynamicFileCache
            = new ConcurrentDictionary<string, (long, DateTime, byte[])>(StringComparer.OrdinalIgnoreCase);

        // Negativ-Cache für fehlgeschlagene Dateizugriffe. Fehler werden nur für
        // NegativeCacheWindow erfasst, damit wiederholte Aufrufe nicht jeweils einen neuen
        // File-Open auslösen. Nach Ablauf des Fensters wird die Datei erneut versucht.
        private static readonly ConcurrentDictionary<string, (DateTime ErrorUtc, string UnderlyingMessage)> recentFileOpenFailures
            = new ConcurrentDictionary<string, (DateTime, string)>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Example: a failure at time t makes a call at t+10s throw the stored message without
        /// touching the disk, and a call at t+16s removes the entry and tries the file again.
        /// </summary>
        private static readonly TimeSpan NegativeCacheWindow = TimeSpan.FromSeconds(15);

        // Erweiterungen, die als Excel-Datei betrachtet werden
        private static readonly string[] ExcelExtensions = new[] { ".xls", ".xlsx", ".xlsm" };

        // Cache für geparste Excel-Zeilen, je geladenem Byte-Array.
        private static readonly ConditionalWeakTable<byte[], List<string[]>> excelParseCache
            = new ConditionalWeakTable<byte[], List<string[]>>();

        // Test-Hook: leert alle statischen Caches (Bytes-Cache, Fehler-Cache, geparste Excel-Zeilen).
        public static void ClearCacheForTesting()
        {
            dynamicFileCache.Clear();
            recentFileOpenFailures.Clear();
            excelParseCache.Clear();
        }

        // Liefert true, wenn der Pfad eine Excel-Erweiterung hat.
        public static bool GetIsExcelPath(string path)
        {
            // A null path becomes an empty string, which has no extension and never matches.
            // "List.XLSX" matches case-insensitively, but "list.xlsx.bak" yields ".bak" and does
            // not.
            string ext = Path.GetExtension(path ?? string.Empty);
            return ExcelExtensions.Contains(ext, StringComparer.OrdinalIgnoreCase);
        }

        // Die Daten gelten als Excel, wenn der Dateipfad auf eine Excel-Extension zeigt ODER die ersten
        // 4 Bytes das xlsx-ZIP ('PK\x03\x04') bzw. xls-OLE-CFB ('\xD0\xCF\x11\xE0') magic matchen.
        internal static bool DeriveIsExcelPayload(string path, byte[] data)
        {
            // The extension alone decides, so a text file named .xlsx is handed to the Excel
            // parser and fails there.
            if (GetIsExcelPath(path)) return true;
            // Empty or very short payloads are treated as text.
            if (data == null || data.Length < 4) return false;
            bool isXlsx = data[0] == 0x50 && data[1] == 0x4B && data[2] == 0x03 && data[3] == 0x04;
            bool isXlsOle = data[0] == 0xD0 && data[1] == 0xCF && data[2] == 0x11 && data[3] == 0xE0;
            return isXlsx || isXlsOle;
        }



        /// <summary>
        /// Returns both columns; rows with a blank search value are dropped.
        /// </summary>
        public static List<(string Name, string ResultText)> GetListEntriesForQuery(DynamicQueryList queryList)
        {
            return GetListEntriesCore(queryList, retrieveResultOnlyFields: false);
        }


        public static List<string> GetListEntriesWithSearchTermFieldOnly(DynamicQueryList queryList)
        {
            var list = new List<string>();

            byte[] allBytes = LoadListBytes(queryList);

            // Passing true means only the search column is validated, and the result column may be
            // missing.
            if (DeriveIsExcelPayload(queryList.Path, allBytes))
            {
                var xlsEntries = GetExceltextAsList(queryList, GetXlsAllRows(queryList, allBytes), true);
                return xlsEntries.Select(x => x.Name).ToList();
            }

            // CSV-Pfad
            var resultText = GetListText(queryList);
            if (string.IsNullOrWhiteSpace(resultText))
                return list;

            // Splitting accepts \r\n, \n and \r as line breaks, whatever the platform.
            list = GetTextAsStringList(resultText);

            // If any line contains the separator, the data is treated as multi-column and re-read
            // through the CSV parser. Otherwise each nonblank line is itself a search term.
            // Example with ";": the line "A;1" yields "A", and a file whose lines are just "A" and
            // "B" yields both whole lines.
            if (!string.IsNullOrEmpty(queryList.ListSeparator) && list.Any(x => x.Contains(queryList.ListSeparator)))
            {
                var entries = GetListEntriesCore(queryList, true);
                return entries.Select(x => x.Name).ToList();
            }

            return list;
        }


        public static List<string> GetListEntriesWithResultFieldOnly(DynamicQueryList queryList)
        {
            var list = new List<string>();

            byte[] allBytes = LoadListBytes(queryList);
            if (DeriveIsExcelPayload(queryList.Path, allBytes))
            {
                // Passing false validates both column indexes even though only ResultText is
                // returned.
                var xlsEntries = GetExceltextAsList(queryList, GetXlsAllRows(queryList, allBytes), false);
                return xlsEntries.Select(x => x.ResultText).ToList();
            }

            var resultText = GetListText(queryList);
            if (string.IsNullOrWhiteSpace(resultText))
                return list;

            list = GetTextAsStringList(resultText);

            // Same rule as for search terms: a separator anywhere switches to column reading, and
            // without one whole lines are returned as results.
            if (!string.IsNullOrEmpty(queryList.ListSeparator) && list.Any(x => x.Contains(queryList.ListSeparator)))
            {
                var entries = GetListEntriesCore(queryList, false);
                return entries.Select(x => x.ResultText).ToList();
            }

            return list;
        }


        public static string GetListText(DynamicQueryList queryList)
        {
            byte[] allBytes = LoadListBytes(queryList);
            if (DeriveIsExcelPayload(queryList.Path, allBytes))
            {
                var rows = GetXlsAllRows(queryList, allBytes);
                return GetExcelTextAsText(queryList, rows);
            }

            // The read-only stream wraps the cached array, so the shared bytes cannot be changed
            // through it.
            using (var ms = new MemoryStream(allBytes, false))
            {
                using (var sr = new StreamReader(ms, EncodingUtils.GetEncoding(queryList.EncodingType, queryList.Codepage)))
                {
                    string text = sr.ReadToEnd();
                    // With a header, the text is split and rejoined, so empty lines are dropped
                    // and line breaks become Environment.NewLine. Without a header the decoded
                    // text is returned unchanged. Example: "H\r\n\r\nA\nB" with a header becomes
                    // "A", NewLine, "B".
                    if (queryList.HasHeader && !string.IsNullOrWhiteSpace(text))
                    {
                        var list = GetTextAsStringList(text);
                        if (list.Any())
                        {
                            list = list.Skip(1).ToList();
                            text = string.Join(Environment.NewLine, list);
                        }
                    }
                    return text;
                }
            }
        }

        // Lädt die Listendatei einmal in ein byte[] (gecached); jeder Aufrufer öffnet einen
        // eigenen MemoryStream über den gecachten Bytes.
        private static byte[] LoadListBytes(DynamicQueryList queryList)
        {
            string path = queryList.Path ?? string.Empty;

            // A blank path throws the generic message and is not recorded in the failure cache.
            if (string.IsNullOrWhiteSpace(path))
                throw new Exception(BuildListFileNotReachableMessage(queryList));

            // Kurz zuvor fehlgeschlagenen Zugriff ohne neuen File-Open sofort als Fehler weiterreichen.
            if (recentFileOpenFailures.TryGetValue(path, out var failEntry))
            {
                if (DateTime.UtcNow - failEntry.ErrorUtc < NegativeCacheWindow)
                    throw new Exception(BuildListFileNotReachableMessage(queryList, failEntry.UnderlyingMessage));
                // The expired entry is removed before the retry; a new failure records a fresh
                // time.
                recentFileOpenFailures.TryRemove(path, out _);
            }

            try
            {
                // The elapsed time is reported only when the file is actually read, not on a cache
                // hit.
                var entryTimer = Stopwatch.StartNew();
                var fi = new FileInfo(path);
                // Throwing here routes a missing file through the catch below, so it is also
                // recorded in the failure cache.
                if (!fi.Exists)
                    throw new FileNotFoundException();
                // A hit needs both length and timestamp to match. A rewrite with the same size but
                // a newer time reloads. On a hit every caller gets the same array instance, which
                // is what lets the Excel parse cache find it again.
                if (dynamicFileCache.TryGetValue(path, out var cached)
                    && cached.Size == fi.Length
                    && cached.LastWriteUtc == fi.LastWriteTimeUtc)
                {
                    return cached.Bytes;
                }

                // FileShare.ReadWrite lässt andere Prozesse parallel schreiben.
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var ms = new MemoryStream())
                    {
                        fs.CopyTo(ms);
                        var bytes = ms.ToArray();
                        SlowFileAccessReporter.Report("DynamicQueryList", path, entryTimer.ElapsedMilliseconds);
                        // Once 50 paths are cached, the whole cache is dropped rather than single
                        // entries.
                        if (dynamicFileCache.Count >= 50) dynamicFileCache.Clear();
                        // Length and time come from the FileInfo snapshot taken before reading. If
                        // the file changes during the read, the next call sees a mismatch and
                        // reloads.
                        dynamicFileCache[path] = (fi.Length, fi.LastWriteTimeUtc, bytes);
                        return bytes;
                    }
                }
            }
            catch (Exception ex)
            {
                // For a missing file or directory the detail is left null, so only the generic
                // text is shown. Otherwise the inner exception's message is preferred.
                string underlyingMessage = (ex is FileNotFoundException || ex is DirectoryNotFoundException)
                    ? null : (ex.InnerException ?? ex).Message;
                recentFileOpenFailures[path] = (DateTime.UtcNow, underlyingMessage);
                // Callers receive a plain Exception carrying the formatted message, not the
                // original exception type.
                throw new Exception(BuildListFileNotReachableMessage(queryList, underlyingMessage));
            }
        }

        private static string BuildListFileNotReachableMessage(DynamicQueryList queryList, string innerMessage = null)
        {
            var msg = string.Format(SharedGlobalStrings.AbfragelisteDateiNichtErreichbar,
                queryList.Name, queryList.Path ?? string.Empty);
            // A detail is appended in parentheses after the name and path, for example "...
            // (access denied)".
            if (!string.IsNullOrEmpty(innerMessage))
                msg += $" ({innerMessage})";
            return msg;
        }

        /// <summary>
        /// Reads the entries of the query list as pairs of search value and result.
        /// </summary>
        /// <param name="queryList">The <see cref="DynamicQueryList"/> object that contains the configuration for retrieval of the search value and result.</param>
        /// <param name="retrieveResultOnlyFields">
        /// If true, only the search value column is read and the result is left empty.
        /// If false, the value from the result column is returned as well.
        /// </param>
        /// <returns>A list of tuples with the search value as Name and the result as ResultText.</returns>
        private static List<(string Name, string ResultText)> GetListEntriesCore(DynamicQueryList queryList, bool retrieveResultOnlyFields)
        {
            var list = new List<(string Name, string ResultText)>();

            byte[] allBytes = LoadListBytes(queryList);

            if (DeriveIsExcelPayload(queryList.Path, allBytes))
            {
                return GetExceltextAsList(queryList, GetXlsAllRows(queryList, allBytes), retrieveResultOnlyFields);
            }

            // CSV path: a read-only stream over the cached bytes, decoded with the configured
            // encoding and culture.
            using (var ms = new MemoryStream(allBytes, false))
            {
                using (var reader = new StreamReader(ms, EncodingUtils.GetEncoding(queryList.EncodingType, queryList.Codepage)))
                using (var csv = new CsvReader(
                    reader,
                    new CsvConfiguration(AppData.OriginalCulture)
                    {
                        Delimiter = queryList.ListSeparator,
                        HasHeaderRecord = queryList.HasHeader,
                        BadDataFound = badData =>
                        {
                            // Unescaped quotes abort the whole read with the list name, file name,
                            // parser row and raw record. This exception is not caught by the
                            // handler below.
                            string message = string.Format("{0}\"{1}\" {2}, {3}={4}.\r\nRaw: {5}",
                                SharedGlobalStrings.UnmaskierterAnführungsstrichIn,
                                queryList.Name, Path.GetFileName(queryList.Path), SharedGlobalStrings.Zeile,
                                badData.Context.Parser.Row, badData.RawRecord);
                            throw new Exception(message);
                        },
                    },
                    leaveOpen: false))
                {

                    try
                    {
                        // Manual reading does not skip the header row by itself.
                        if (queryList.HasHeader && csv.Read())
                            csv.ReadHeader();
                        while (csv.Read())
                        {
                            // SearchValueColumnIndex is 1-based, so 1 reads field 0.
                            var key = csv.GetField(queryList.SearchValueColumnIndex - 1);
                            // Rows with a blank search value are skipped. Example: ";x" with ";"
                            // and search column 1 adds nothing.
                            if (!String.IsNullOrWhiteSpace(key))
                            {
                                if (retrieveResultOnlyFields)
                                {
                                    list.Add((Name: key, ResultText: string.Empty));
                                }
                                else
                                {
                                    var value = csv.GetField(queryList.ResultColumnIndex - 1);
                                    list.Add((Name: key, ResultText: value));
                                }
                            }
                        }
                    }
                    catch (CsvHelper.MissingFieldException)
                    {
                        // A column index past a row's field count surfaces as
                        // MissingFieldException and is reported as an invalid column index.
                        throw new MissingCSVFieldException(SharedGlobalStrings.UngültigerSpaltenIndex);
                    }
                }

                return list;
            }
        }


        private static List<string[]> GetXlsAllRows(DynamicQueryList queryList, byte[] data)
        {
            // The lookup is by array reference. The same cached bytes hit, and a reload produces a
            // new array and therefore a fresh parse.
            if (excelParseCache.TryGetValue(data, out var cached))
                return cached;

            var rows = new List<string[]>();
            try
            {
                var xlsFile = new XlsFile();
                using (var ms = new MemoryStream(data, false))
                {
                    // The workbook is fully loaded by Open, so the stream can be disposed before
                    // cells are read.
                    xlsFile.Open(ms);
                }
                // Only the first worksheet is read.
                xlsFile.ActiveSheet = 1;

                int rowCount = xlsFile.RowCount;

                for (int i = 1; i <= rowCount; i++)
                {
                    int columnCountInRow = xlsFile.ColCountInRow(i);
                    // ColCountInRow counts used cells, and ColFromIndex maps the last one to its
                    // real column, so gaps are kept. Example: cells in A and D give count 2,
                    // column 4, and a row length of 4 with empty strings for B and C.
                    int rowLength = columnCountInRow > 0 ? xlsFile.ColFromIndex(i, columnCountInRow) : 0;
                    var sArr = new string[rowLength];
                    for (int j = 1; j <= rowLength; j++)
                    {
                        var rich = xlsFile.GetStringFromCell(i, j) ?? (TRichString)string.Empty;
                        // Line breaks inside a cell become ";" so each row stays on one line in
                        // the joined text. Example: "a\nb" becomes "a;b".
                        sArr[j - 1] = ((string)rich).Replace("\r\n", ";").Replace("\r", ";").Replace("\n", ";");
                    }
                    rows.Add(sArr);
                }
            }
            catch (Exception ex)
            {
                // Any parse failure is rethrown with the list name, file name and innermost
                // message.
                throw new Exception(string.Format(SharedGlobalStrings.ExcelAbfragelisteNichtLesbar,
                    queryList.Name, Path.GetFileName(queryList.Path ?? string.Empty), (ex.InnerException ?? ex).Message));
            }

            // Rows are stored only after a successful parse, so failures are retried on the next
            // call.
            excelParseCache.AddOrUpdate(data, rows);
            return rows;
        }


        private static List<(string Name, string ResultText)> GetExceltextAsList(DynamicQueryList queryList, List<string[]> rows, bool retrieveResultOnlyFields)
        {
            var list = new List<(string Name, string ResultText)>();
            int searchColumnIndex = queryList.SearchValueColumnIndex - 1;
            int resultColumnIndex = queryList.ResultColumnIndex - 1;

            bool anyPopulatedRow = rows.Any(r => r.Length != 0);
            // An index of 0 or less is rejected outright. Otherwise the column must exist in at
            // least one row, the header included, unless every row is empty. Example: row lengths
            // 2 and 3 with SearchValueColumnIndex 4 give index 3, which no row exceeds, so it
            // throws.
            if (searchColumnIndex < 0 || (anyPopulatedRow && !rows.Any(x => x.Length > searchColumnIndex)))
                throw new MissingCSVFieldException(SharedGlobalStrings.UngültigerSpaltenIndex);

            if (!retrieveResultOnlyFields)
            {
                // The result column is checked only when results are actually read.
                if (resultColumnIndex < 0 || (anyPopulatedRow && !rows.Any(x => x.Length > resultColumnIndex)))
                    throw new MissingCSVFieldException(SharedGlobalStrings.UngültigerSpaltenIndex);
            }

            var dataRows = queryList.HasHeader ? rows.Skip(1) : rows;
            foreach (var row in dataRows)
            {
                // Rows too short for the search column yield an empty key and are skipped.
                string key = searchColumnIndex < row.Length ? row[searchColumnIndex] : string.Empty;
                if (string.IsNullOrWhiteSpace(key)) continue;
                // A row shorter than the result column still adds its key with an empty result.
                string value = !retrieveResultOnlyFields && resultColumnIndex < row.Length ? row[resultColumnIndex] : string.Empty;
                list.Add((Name: key, ResultText: value));
            }
            return list;
        }


        private static string GetExcelTextAsText(DynamicQueryList queryList, List<string[]> rows)
        {
            // Without a configured separator, cells are joined with ";".
            string separator = string.IsNullOrEmpty(queryList.ListSeparator) ? ";" : queryList.ListSeparator;
            string newLine = Environment.NewLine;
            var dataRows = queryList.HasHeader ? rows.Skip(1) : rows;
            // Rows whose cells are all blank are dropped, and rows are not padded to a common
            // length. Example: ["A","","C"] with "," gives "A,,C", and ["B"] gives "B".
            return string.Join(newLine, dataRows
                .Where(x => x.Any(c => !string.IsNullOrWhiteSpace(c)))
                .Select(x => string.Join(separator, x)));
        }



        public static List<string> GetTextAsStringList(string text, bool keepBlanks = false)
        {
            var list = new List<String>();
            if (!string.IsNullOrEmpty(text))
            {
                // "\r\n" must be collapsed before lone "\n" is converted, otherwise each Windows
                // line break would produce an extra empty entry.
                text = text.Replace("\r\n", "\r");
                text = text.Replace('\n', '\r');
                list.AddRange(text.Split(new string[] { "\r" }, StringSplitOptions.None));
            }

            // Only empty strings are removed; whitespace-only lines stay. Example: "a\r\n\r\n b"
            // gives "a" and " b". Null or empty text gives an empty list.
            if (!keepBlanks)
                list.RemoveAll(x => string.IsNullOrEmpty(x));

            return list;
        }
    }
}
