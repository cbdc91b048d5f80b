/*
 * Moves per-item processed-size data from legacy .dat files in the "PDFInfosProcessedSize"
 * app-data folder into the database, and only when the database is still empty. IsMigrationNeeded
 * is a read-only check for that condition. MigrateFromDatFiles reads every .dat file line by line,
 * keeps lines wrapped in the Tip::^ and ^::tiP markers, and decodes each one with DecodeDatEntry.
 * It then writes all entries in one batch followed by a checkpoint. Errors are caught and logged
 * or skipped, not passed to the caller.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace PDFShared.Classes
{
    public static class PDFInfosMigration
    {
        public static bool IsMigrationNeeded(PDFInfosDatabase db)
        {
            try
            {
                // A database with any rows counts as already migrated, so leftover .dat files are
                // ignored.
                if (db.GetCount() > 0)
                    return false;

                var dir = AppData.GetAppDataPath("PDFInfosProcessedSize");
                if (!Directory.Exists(dir))
                    return false;

                return Directory.GetFiles(dir, "*.dat").Length > 0;
            }
            catch
            {
                // Any failure, such as the count query or folder access throwing, is reported as
                // "no migration needed".
                return false;
            }
        }

        public static void MigrateFromDatFiles(PDFInfosDatabase db)
        {
            try
            {
                // This is the same guard as in IsMigrationNeeded, so a repeat call or a call after
                // data exists does nothing.
                if (db.GetCount() > 0)
                    return;

                var dir = AppData.GetAppDataPath("PDFInfosProcessedSize");
                if (!Directory.Exists(dir))
                    return;

                var files = Directory.GetFiles(dir, "*.dat");
                if (!files.Any())
                    return;

                // Entries from all files are collected here so the database gets a single batch
                // write instead of one write per line.
                var entries = new List<(int pdfInfosId, string processedSizeJson)>();

                foreach (var file in files)
                {
                    try
                    {
                        // FileShare.ReadWrite lets the file open even while another handle still
                        // has it open for writing.
                        using var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        using var reader = new StreamReader(fs);
                        string? line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // A line is an entry only if it has both the start and the end marker;
                            // any other line is skipped.
                            if (!line.StartsWith("Tip::^"))
                                continue;
                            if (!line.EndsWith("^::tiP"))
                                continue;

                            // A malformed entry (non-numeric id, fewer than three fields, invalid
                            // Base64) is dropped silently, so the rest of the file is still read.
                            try
                            {
                                var entry = DecodeDatEntry(line);
                                entries.Add((entry.pdfInfosId, entry.processedSizeJson));
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be opened or read is logged, and the loop moves on to
                        // the next file.
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    }
                }

                // The write and the checkpoint run only when at least one line decoded; otherwise
                // the database is left untouched.
                if (entries.Any())
                {
                    db.AddOrUpdateBatch(entries);
                    db.Checkpoint();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Example: "Tip::^42;x;eyJhIjoxfQ==^::tiP" loses its markers, splits into
        /// ["42","x","eyJhIjoxfQ=="], and gives id 42 with JSON {"a":1}; field 1 is not used.
        /// </summary>
        private static (int pdfInfosId, string processedSizeJson) DecodeDatEntry(string line)
        {
            // Replace removes the marker text wherever it occurs in the line, not only at the two
            // ends.
            line = line.Replace("Tip::^", "").Replace("^::tiP", "");
            var fields = line.Split(';');

            var pdfInfosId = Convert.ToInt32(fields[0]);
            var base64Bytes = Convert.FromBase64String(fields[2]);
            var processedSizeJson = Encoding.UTF8.GetString(base64Bytes);

            return (pdfInfosId, processedSizeJson);
        }
    }
}
