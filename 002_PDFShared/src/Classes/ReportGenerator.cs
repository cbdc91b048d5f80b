/*
 * Builds an Excel workbook that summarises processed PDF files for a date range, then either saves
 * it to a chosen folder or stores and mails it according to the global report options.
 * GenerateReport reads the start and end dates into fields and creates an eight-sheet workbook in
 * _report. For each sheet in turn it makes the sheet active, gives it a base name, calls one
 * sheet-filling method and autofits the marked columns. Every filling method reads _report,
 * _startDate and _endDate and writes from row 1 downward, and all but the overview append their
 * row count to the sheet name through AdjustSheetName. The overview pulls totals from PDFInfos and
 * from the deferred records, the status sheets list ReportItems for one status each, and the last
 * sheet lists deferred processings sorted by earliest time.
 */
using FlexCel.Core;
using FlexCel.Render;
using FlexCel.XlsAdapter;

namespace PDFShared.Classes
{
    /// <summary>
    /// Keeps the workbook being built and the report range in instance fields, so one generation
    /// must finish before another starts on the same object, including the shared Instance.
    /// GenerateReport sets _report back to null on its normal path and in its outer catch.
    /// </summary>
    public class ReportGenerator
    {
        /// <summary>
        /// Non-null only while GenerateReport runs; the sheet methods use it without checks, so
        /// they may only be called from inside GenerateReport after the workbook has been created.
        /// </summary>
        private XlsFile _report;
        /// <summary>
        /// _startDate and _endDate bound every data query on the sheets and appear in the file
        /// names; the deferred filters skip only dates strictly before or after them, so a date
        /// equal to a bound is included.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;

        public ReportGenerator() {}

        /// <summary>
        /// Shared instance; because generation state lives in fields, two GenerateReport calls
        /// running at once through it would overwrite each other's workbook and dates.
        /// </summary>
        public static readonly ReportGenerator Instance = new();

        /// <summary>
        /// The explicit numbers keep each member's integer value stable if members are reordered in
        /// the source. GenerateReport treats only Unrestricted specially, and only when naming a
        /// file in a custom directory.
        /// </summary>
        public enum Periods
        {
            Today = 0,
            Yesterday = 1,
            LastXDays = 2,
            FromTo = 3,
            Unrestricted = 4
        }

        /// <summary>
        /// Maps a period to its display text from SharedGlobalStrings; a value outside the five
        /// members, such as a cast integer 7, matches no case and returns the empty string set
        /// below.
        /// </summary>
        public static string GetDescription(Periods period)
        {
            var description = string.Empty;

            switch (period)
            {
                case Periods.Today:
                    description = SharedGlobalStrings.Heute;
                    break;
                
                case Periods.Yesterday:
                    description = SharedGlobalStrings.Gestern;
                    break;
                
                case Periods.LastXDays:
                    description = SharedGlobalStrings.DieLetztenXTage;
                    break;

                case Periods.FromTo:
                    description = SharedGlobalStrings.VonBis;
                    break;
                
                case Periods.Unrestricted:
                    description = SharedGlobalStrings.UnbegrenztGroßGeschrieben;
                    break;
            }

            return description;
        }

        /// <summary>
        /// Appends the row count to a sheet name while keeping the name within Excel's 31-character
        /// sheet-name limit. If base plus suffix fits, both are used whole: a 20-character base
        /// with count 5 gives 20 + 4 = 24 characters. Otherwise the base is cut and marked with an
        /// ellipsis: a 40-character base with count 123 has the 6-character suffix " (123)", so cut
        /// = 31 - 6 - 3 = 22, and the result is at most 22 + 2 + 6 = 30 characters, fewer if
        /// TrimEnd drops trailing spaces.
        /// </summary>
        internal static string AdjustSheetName(string? baseName, int count)
        {
            var suffix = $" ({count})";
            // A null base becomes empty, which always fits and yields just the suffix, for example
            // " (0)".
            var trimmed = baseName ?? string.Empty;

            // An int suffix is at most 14 characters (" (-2147483648)"), so this test decides only
            // whether the base itself has to be shortened.
            if (trimmed.Length + suffix.Length <= 31)
                return trimmed + suffix;

            // The slice below cannot overrun: this branch runs only when the base is longer than
            // 31 minus the suffix length, which is more than cut. Math.Max keeps cut from going
            // negative, though even the longest int suffix still leaves cut at 14.
            var cut = Math.Max(0, 31 - suffix.Length - 3); // -3 für " …"
            return trimmed[..cut].TrimEnd() + " …" + suffix;
        }
        
        /// <summary>
        /// Builds the whole workbook and delivers it. It returns true when the chosen delivery
        /// succeeded and false otherwise, and logs any failure to ErrorLog instead of throwing.
        /// With OutputTarget CustomDirectory the file is saved there and can be opened; in every
        /// other case the global report options decide whether the file is stored in a folder,
        /// sent, both or neither.
        /// </summary>
        public bool GenerateReport(ReportSettings reportSettings)
        {
            var success = false;

            try
            {
                // The dates are read once here and then used by every sheet method and by the file
                // names, so all sheets cover the same range.
                _startDate = reportSettings.GetStartDate();
                _endDate = reportSettings.GetEndDate();

                // Creates the workbook with eight sheets, one for each filling method below. Sheet
                // 1 is active at creation, so the overview is written there before any ActiveSheet
                // assignment.
                _report = new XlsFile(8, TExcelFileFormat.v2019, true);
                _report.SheetName = SharedGlobalStrings.Übersicht;
                OverviewWorksheet();

                // Autofit runs right after each sheet is filled, while that sheet is still active,
                // so the column marks set by the filling method take effect before the next sheet
                // is selected.
                _report.AutofitMarkedRowsAndCols();

                // Each remaining sheet gets its base name before its filling method runs, because
                // that method reads SheetName back and passes it to AdjustSheetName to append the
                // row count. The overview name is left without a count.
                _report.ActiveSheet = 2;
                _report.SheetName = SharedGlobalStrings.ErfolgreicheVerarbeitung;
                SuccessfulWorksheet();
                _report.AutofitMarkedRowsAndCols();
                
                _report.ActiveSheet = 3;
                _report.SheetName = SharedGlobalStrings.Fehler;
                ErrorWorksheet();
                _report.AutofitMarkedRowsAndCols();

                _report.ActiveSheet = 4;
                _report.SheetName = SharedGlobalStrings.NichtÜberschrieben;
                NotOverwrittenWorksheet();
                _report.AutofitMarkedRowsAndCols();

                _report.ActiveSheet = 5;
                _report.SheetName = SharedGlobalStrings.KeinTreffer;
                NoMatchWorksheet();
                _report.AutofitMarkedRowsAndCols();

                _report.ActiveSheet = 6;
                _report.SheetName = SharedGlobalStrings.KeinText;
                NoTextWorksheet();
                _report.AutofitMarkedRowsAndCols();
                
                // Sheet 7 uses the Error status again, but through a ReportItems constructor with
                // an extra true argument, so its rows are selected differently from sheet 3.
                _report.ActiveSheet = 7;
                _report.SheetName = SharedGlobalStrings.ErfolgloseWiederholungen;
                ErrorsWithDebugInfoWorksheet();
                _report.AutofitMarkedRowsAndCols();

                _report.ActiveSheet = 8;
                _report.SheetName = SharedGlobalStrings.VerzoegerteVerarbeitungenTab;
                DeferredWorksheet();
                _report.AutofitMarkedRowsAndCols();

                // Sheet 1, the overview, is made active again before the workbook is saved or
                // exported below.
                _report.ActiveSheet = 1;
                
                // Custom directory branch: save, optionally open the file, and report success. Any
                // exception here, including one from creating the directory, jumps to the outer
                // catch and yields false.
                if (reportSettings.OutputTarget == ReportSettings.OutputTargets.CustomDirectory)
                {
                    // CreateDirectory does nothing when the folder already exists and otherwise
                    // also creates any missing parent folders.
                    Directory.CreateDirectory(reportSettings.StorageDirectory);

                    // The name starts with the report label and gets a timestamp and range only
                    // when AddDateToFileName is set; without it, every report saved to that
                    // directory gets the same file name.
                    var filename = string.Empty + SharedGlobalStrings.Bericht;

                    if (reportSettings.AddDateToFileName)
                    {
                        // The "R" pattern writes the current time in RFC 1123 form, whose time
                        // part contains colons. These are replaced with hyphens because Windows
                        // does not allow colons in file names. An Unrestricted period gets a fixed
                        // label in parentheses instead of the start and end dates.
                        if (reportSettings.Period == Periods.Unrestricted)
                            filename += $" {DateTime.Now.ToString("R").Replace(':', '-')} ({SharedGlobalStrings.unbegrenzt})";
                        else
                        {
                            // "D" is the current culture's long date pattern, so the range text in
                            // the file name depends on the culture of the machine.
                            var timePeriod = _startDate.ToString("D") + " bis " + _endDate.ToString("D");
                            
                            filename += $" {DateTime.Now.ToString("R").Replace(':', '-')} ({SharedGlobalStrings.Zeitraum}{timePeriod})";
                        }
                    }

                    // The ".xlsx" extension is added only here, after all name parts, so it always
                    // comes last.
                    var fullFilename = Path.Combine(reportSettings.StorageDirectory, filename + ".xlsx");
                    
                    _report.Save(fullFilename);
                    
                    if(reportSettings.OpenReportAfterCreating)
                        FileHelper.OpenFile(fullFilename);
                    
                    success = true;
                }
                else
                {
                    // Outside the custom-directory branch the name always includes the timestamp
                    // and the start-to-end range, whatever AddDateToFileName and Period say.
                    var timePeriod = _startDate.ToString("D") + " bis " + _endDate.ToString("D");

                    var filename = $"{SharedGlobalStrings.Bericht} {DateTime.Now.ToString("R").Replace(':', '-')} ({SharedGlobalStrings.Zeitraum}{timePeriod})";

                    // Starts true so that a disabled store, or one with no directory, does not
                    // count as a failure.
                    var storeSucceeded = true;
                    
                    // Storing needs both the StoreReport flag and a non-blank directory; a blank
                    // directory skips storing without any log entry.
                    if (_Options.Options.Instance.Report.StoreReport && !string.IsNullOrWhiteSpace(_Options.Options.Instance.Report.StorageDirectory))
                    {
                        // This inner catch absorbs a failed store, which is logged and recorded
                        // here, so the send step below still runs.
                        try
                        {
                            Directory.CreateDirectory(_Options.Options.Instance.Report.StorageDirectory);
                            _report.Save(Path.Combine(_Options.Options.Instance.Report.StorageDirectory, filename + ".xlsx"));
                        }
                        catch (Exception ex)
                        {
                            storeSucceeded = false;
                            ErrorLog.Instance.Add(new ErrorLogItem(ex, "Bericht kann nicht im angegebenen Ordner gespeichert werden"));
                        }
                    }
                    
                    // Starts true for the same reason as storeSucceeded: a disabled send never
                    // counts as a failure.
                    var sendSucceeded = true;

                    if (_Options.Options.Instance.Report.SendReport)
                    {
                        // The workbook goes to the temp path under the same dated name as the
                        // stored copy, and the HTML goes to the fixed name "Bericht.html". The
                        // export folder is made unique per call with a GUID in "N" format, which
                        // is 32 hex digits with no hyphens.
                        var reportPath = AppData.GetTempPath(filename + ".xlsx");
                        var reportHtmlPath = AppData.GetTempPath("Bericht.html");
                        var temporaryFolder = Path.Combine(AppData.GetTempDirectory(), "Bericht_" + Guid.NewGuid().ToString("N"));

                        try
                        {
                            _report.Save(reportPath);

                            // The HTML file has a fixed name and may still exist from an earlier
                            // run, so it is removed before the export writes it again.
                            FileHelper.TryDeleteFile(reportHtmlPath);
                            
                            // Exports the finished workbook to HTML, passing the per-call folder
                            // as the second argument, then reads the HTML back as text for
                            // ReportSender.
                            var _htmlExport = new FlexCelHtmlExport(_report);
                            Directory.CreateDirectory(temporaryFolder);
                            _htmlExport.Export(reportHtmlPath, temporaryFolder);

                            var htmlText = File.ReadAllText(reportHtmlPath);

                            var fileSender = new ReportSender();
                            // ReportSender receives the saved .xlsx path and the HTML text
                            // together.
                            fileSender.SendReport(reportPath, htmlText);
                        }
                        catch (Exception ex)
                        {
                            // A failure in saving, exporting, reading or sending marks the send as
                            // failed and is logged, and the method still returns normally.
                            sendSucceeded = false;
                            
                            ErrorLog.Instance.Add(new ErrorLogItem(ex, "Bericht kann nicht im geöffneten Mailclient hinzugefügt werden - bitte Temp-Ordner manuell löschen"));
                        }
                        finally
                        {
                            // Runs whether or not sending worked, so the .xlsx, the HTML file and
                            // the export folder exist only for the length of this call.
                            FileHelper.TryDeleteFile(reportHtmlPath);
                            FileHelper.TryDeleteFile(reportPath);
                            FileHelper.TryDeleteDirectory(temporaryFolder, recursive: true);
                        }
                    }

                    _report = null;
                    // When sending is enabled only its result decides success, so a failed store
                    // followed by a successful send returns true. With neither store nor send
                    // enabled nothing is saved and the result is still true.
                    success = _Options.Options.Instance.Report.SendReport ? sendSucceeded : storeSucceeded;
                }
                
                // Setting _report to null here also covers the custom-directory branch, which does
                // not do so itself.
                _report = null;
            }
            catch (Exception ex)
            {
                // Any failure not handled further in, including one thrown by a sheet method,
                // becomes a false result and an ErrorLog entry with empty text.
                _report = null;
                success = false;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return success;
        }

        /// <summary>
        /// Writes the summary sheet as label and value pairs in columns A and B. Rows 1 and 2 are
        /// merged A:B title and period rows, row 3 is blank, rows 4 to 10 hold seven status counts,
        /// row 11 is blank and rows 12 to 24 hold thirteen task counts. Only the even rows 4, 6, …,
        /// 24 get the pale fill, which gives alternating bands.
        /// </summary>
        private void OverviewWorksheet()
        {
            const int labelColumn = 1;
            const int valueColumn = 2;

            var row = 1;

            // The third argument scales the fitted width: 1.11 makes column A 11 percent wider
            // than its content, and 1.5 makes column B half again as wide.
            _report.MarkColForAutofit(labelColumn, true, 1.11);
            _report.MarkColForAutofit(valueColumn, true, 1.5);

            // Status totals come from a single query over the whole range as a tuple, whose named
            // fields feed rows 4 to 9.
            var totalValues = PDFInfos.Instance.GetProcessStatusTotalValues(_startDate, _endDate);
            
            // Merging A1:B1 and A2:B2 lets the title and period span both columns; the header
            // format below is centred, so the text sits in the middle of the merged area.
            _report.MergeCells(1, 1, 1, 2);
            _report.MergeCells(2, 1, 2, 2);

            // The format starts from what cell A1 currently shows and is then changed. AddFormat
            // registers it in the workbook and returns the index that SetCellValue takes.
            var headerFormat = _report.GetCellVisibleFormatDef(1, 1);
            
            headerFormat.Font.Color = TExcelColor.FromTheme(TThemeColor.Dark1);
            headerFormat.Font.Style = TFlxFontStyles.Bold;
            headerFormat.FillPattern.Pattern = TFlxPatternStyle.Solid;
            // A negative theme tint darkens the colour and a positive one lightens it, so the
            // header fill is a darker Accent4 and the sub-header fill at 0.8 is a pale Accent4.
            headerFormat.FillPattern.FgColor = TExcelColor.FromTheme(TThemeColor.Accent4, -0.249977111117893d);
            headerFormat.FillPattern.BgColor = TExcelColor.Automatic;
            headerFormat.HAlignment = THFlxAlignment.center;

            var headerFormatIndex = _report.AddFormat(headerFormat);

            // Unlike the file names, this range uses DateTime's default ToString, so it includes
            // the time of day and follows the current culture.
            var timePeriod = $"{_startDate} bis {_endDate}";

            // The row++ inside each call writes to the current row and then advances, so these two
            // lines fill rows 1 and 2.
            _report.SetCellValue(row++, labelColumn, SharedGlobalStrings.ÜbersichtDerVerarbeitetenDateien ?? string.Empty, headerFormatIndex);
            _report.SetCellValue(row++, labelColumn, SharedGlobalStrings.Zeitraum + ": " + timePeriod, headerFormatIndex);

            // Read from A3, a cell never written, so the sub-header format starts from that cell's
            // plain format rather than from the header format.
            var subHeaderFormat = _report.GetCellVisibleFormatDef(3, 1);

            subHeaderFormat.FillPattern.Pattern = TFlxPatternStyle.Solid;
            subHeaderFormat.FillPattern.FgColor = TExcelColor.FromTheme(TThemeColor.Accent4, 0.799981688894314d);
            subHeaderFormat.FillPattern.BgColor = TExcelColor.Automatic;

            var subHeaderFormatIndex = _report.AddFormat(subHeaderFormat);
            
            // Skips row 3 to leave a blank line between the period row and the counts.
            row++;

            // Each pair writes the label at the current row without advancing and the value with
            // row++, so both land on one row; every other pair gets the shaded format.
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.DateienMitStatus + " \"" + SharedGlobalStrings.ErfolgreicheVerarbeitung + "\"", subHeaderFormatIndex);
            _report.SetCellValue(row++, valueColumn, totalValues.totalProcessedCount, subHeaderFormatIndex);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.DateienMitStatus + " \"" + SharedGlobalStrings.Fehler + "\"");
            _report.SetCellValue(row++, valueColumn, totalValues.totalNotChangedCount);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.DateienMitStatus + " \"" + SharedGlobalStrings.NichtÜberschrieben + "\"", subHeaderFormatIndex);
            _report.SetCellValue(row++, valueColumn, totalValues.totalNotOverwrittenCount, subHeaderFormatIndex);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.DateienMitStatus + " \"" + SharedGlobalStrings.KeinTreffer + "\"");
            _report.SetCellValue(row++, valueColumn, totalValues.totalMatchNoResult);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.DateienMitStatus + " \"" + SharedGlobalStrings.KeinText + "\"", subHeaderFormatIndex);
            _report.SetCellValue(row++, valueColumn, totalValues.totalNoTextCount, subHeaderFormatIndex);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.DateienMitStatus + " \"" + SharedGlobalStrings.ErfolgloseWiederholungen + "\"");
            _report.SetCellValue(row++, valueColumn, totalValues.totalAbortedCount);

            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.DateienMitStatus + " \"" + SharedGlobalStrings.VerzoegerteVerarbeitungenTab + "\"", subHeaderFormatIndex);
            // The deferred count is computed from the deferred records with the same date test
            // that DeferredWorksheet uses, so it equals that sheet's row count when both reads
            // succeed.
            _report.SetCellValue(row++, valueColumn, GeEarliestCount(), subHeaderFormatIndex);
            
            // Blank separator row 11 before the task counts.
            row++;
            
            // Task totals come from a second query over the same range.
            var taskTotalValues = PDFInfos.Instance.GetTaskSpecificTotalValues(_startDate, _endDate);

            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.AufgeteilteDokumente + ":", subHeaderFormatIndex);
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalSplitCount, subHeaderFormatIndex);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.GespeicherteAnhänge + ":");
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalSaveAttachmentCount);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.GespeicherteExtrakte + ":", subHeaderFormatIndex);
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalExtractCount, subHeaderFormatIndex);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.ErstellteKopien + ":");
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalCopyCount);

            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.VerschobeneDateien + ":", subHeaderFormatIndex);
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalMoveCount, subHeaderFormatIndex);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.UmbenannteDateien + ":");
            // This value is read by position as the tuple's eighth element, not through a field
            // name.
            _report.SetCellValue(row++, valueColumn, taskTotalValues.Item8);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.GedruckteDateien + ":", subHeaderFormatIndex);
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalPrintCount, subHeaderFormatIndex);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.VersendeteDateien + ":");
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalSendEmailCount);

            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.GelöschteDateien + ":", subHeaderFormatIndex);
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalDeleteCount, subHeaderFormatIndex);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.Dateischutzänderungen + ":");
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalAddPasswordCount);

            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.VorlagenVerwendet + ":", subHeaderFormatIndex);
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalUseTemplateCount, subHeaderFormatIndex);

            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.PdfAKonvertierungen + ":");
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalConvertToPDFACount);
            
            _report.SetCellValue(row, labelColumn, SharedGlobalStrings.EingebetteteAnhänge + ":", subHeaderFormatIndex);
            _report.SetCellValue(row++, valueColumn, taskTotalValues.totalEmbedAttachementsCount, subHeaderFormatIndex);
        }
        
        /// <summary>
        /// Lists every ReportItems entry with Success status in the range, one row per item below a
        /// header row, across 29 columns. The header array and the sequence of SetCellValue calls
        /// are matched only by position, so adding, removing or moving a column must change both in
        /// the same place.
        /// </summary>
        private void SuccessfulWorksheet()
        {
            // Unlike the other status sheets, this one loads its items before writing the header,
            // so if loading throws, the sheet is left without even its header.
            var reportItems = new ReportItems(_startDate, _endDate, TaskData.TaskProcessStatus.Success);
            
            // GenerateReport set the base name just before this call; the item count is appended
            // here.
            _report.SheetName = AdjustSheetName(_report.SheetName, reportItems.Items.Count);

            // Columns from the attachment list onward use a wrap-text format so that long values
            // wrap inside the cell; the first six columns keep the default format.
            var wrapFormat = _report.GetDefaultFormat;
            wrapFormat.WrapText = true;

            var wrapFormatIndex = _report.AddFormat(wrapFormat);

            string[] headers = {
                SharedGlobalStrings.Profil, 
                SharedGlobalStrings.Verarbeitungstyp,
                SharedGlobalStrings.Verarbeitet,
                SharedGlobalStrings.UrsprünglicherPfad,
                SharedGlobalStrings.AktuellerPfad,
                SharedGlobalStrings.Dateigröße + " (KiB)",
                SharedGlobalStrings.Anhänge,
                SharedGlobalStrings.TeildokumentGespeichertAufteilung,
                SharedGlobalStrings.GespeicherteAnhänge,
                SharedGlobalStrings.GespeicherteExtrakte,
                SharedGlobalStrings.GedruckteDateien,
                SharedGlobalStrings.DurchsuchbarGemachteDateien,
                SharedGlobalStrings.ZusammengefügteDateien,
                SharedGlobalStrings.KomprimierteDateien,
                SharedGlobalStrings.EingebetteteAnhänge,
                SharedGlobalStrings.DateienMitEntferntenSeiten,
                SharedGlobalStrings.GeglätteteDateien, 
                SharedGlobalStrings.AnnotierteDateien, 
                SharedGlobalStrings.ErsetzteInhalte, 
                SharedGlobalStrings.ErstellteKopien,
                SharedGlobalStrings.VerschobeneDateien, 
                SharedGlobalStrings.UmbenannteDateien, 
                SharedGlobalStrings.Weiterverarbeitungen, 
                SharedGlobalStrings.Dateiversendungen, 
                SharedGlobalStrings.GelöschteDateien, 
                SharedGlobalStrings.Dateischutzänderungen, 
                SharedGlobalStrings.VorlageVerwendet, 
                SharedGlobalStrings.PdfAKonvertierungen, 
                SharedGlobalStrings.Benachrichtigungen
            };

            var row = 1;
            var col = 1;

            // Marks one column per header, here 1 through 29, for autofit with 15 percent extra
            // width; GenerateReport applies the marks after this method returns.
            for (var i = 1; i <= headers.Length; i++)
                _report.MarkColForAutofit(i, true, 1.15);

            // Headers fill row 1 from left to right; row then moves to 2 for the first item.
            foreach (var header in headers)
                _report.SetCellValue(row, col++, header);

            row++;

            foreach (var item in reportItems.Items)
            {
                // col goes back to 1 for each item; the last cell is written without col++ because
                // no column follows it.
                col = 1;

                _report.SetCellValue(row, col++, item.ProfileName);
                _report.SetCellValue(row, col++, item.ProcessingType);
                // The date is written as text formatted with AppData.OriginalCulture, not as an
                // Excel date value, so Excel sorts this column as text.
                _report.SetCellValue(row, col++, item.ProcessedDate.ToString(AppData.OriginalCulture));
                _report.SetCellValue(row, col++, item.PDFInfo.OriginalPath.GetFullPath());
                _report.SetCellValue(row, col++, item.PDFInfo.CurrentPath.GetFullPath());
                // The size is converted to KiB by decimal division and then rounded with
                // Math.Round's default round-half-to-even. For example, 1536 bytes gives 1.5,
                // which rounds to 2, and 2560 bytes gives 2.5, which also rounds to 2.
                _report.SetCellValue(row, col++, Math.Round(item.PDFInfo.FileSize / 1024m));
                _report.SetCellValue(row, col++, item.GetAttachmentNames(), wrapFormatIndex);
                _report.SetCellValue(row, col++, item.PartialDocuments_Split, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.StoredAttachments, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.StoredExtracts, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.PrintedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.OCRedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.MergedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.CompressedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.EmbeddedAttachments, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.RemovedPagesFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.FlattenedPagesFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.AnnotatedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.ReplacedContent, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.CopiedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.MovedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.RenamedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.FurtherProcessedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.FileRecipients, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.DeletedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.ChangedFileProtections, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.TemplatesUsed, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.ConvertedToPdfA, wrapFormatIndex);
                _report.SetCellValue(row, col, item.Notifications, wrapFormatIndex);
                
                row++;
            }
        }
        
        /// <summary>
        /// Uses the same 29-column layout as the success sheet for items with Error status, but
        /// writes the header before loading the items and renaming the sheet.
        /// </summary>
        private void ErrorWorksheet()
        {
            var wrapFormat = _report.GetDefaultFormat;
            wrapFormat.WrapText = true;

            var wrapFormatIndex = _report.AddFormat(wrapFormat);

            string[] headers = {
                SharedGlobalStrings.Profil, 
                SharedGlobalStrings.Verarbeitungstyp,
                SharedGlobalStrings.Verarbeitet,
                SharedGlobalStrings.UrsprünglicherPfad,
                SharedGlobalStrings.AktuellerPfad,
                SharedGlobalStrings.Dateigröße + " (KiB)",
                SharedGlobalStrings.Anhänge,
                SharedGlobalStrings.TeildokumentGespeichertAufteilung,
                SharedGlobalStrings.GespeicherteAnhänge,
                SharedGlobalStrings.GespeicherteExtrakte,
                SharedGlobalStrings.GedruckteDateien,
                SharedGlobalStrings.DurchsuchbarGemachteDateien,
                SharedGlobalStrings.ZusammengefügteDateien,
                SharedGlobalStrings.KomprimierteDateien,
                SharedGlobalStrings.EingebetteteAnhänge,
                SharedGlobalStrings.DateienMitEntferntenSeiten,
                SharedGlobalStrings.GeglätteteDateien, 
                SharedGlobalStrings.AnnotierteDateien, 
                SharedGlobalStrings.ErsetzteInhalte, 
                SharedGlobalStrings.ErstellteKopien,
                SharedGlobalStrings.VerschobeneDateien, 
                SharedGlobalStrings.UmbenannteDateien, 
                SharedGlobalStrings.Weiterverarbeitungen, 
                SharedGlobalStrings.Dateiversendungen, 
                SharedGlobalStrings.GelöschteDateien, 
                SharedGlobalStrings.Dateischutzänderungen, 
                SharedGlobalStrings.VorlageVerwendet, 
                SharedGlobalStrings.PdfAKonvertierungen, 
                SharedGlobalStrings.Benachrichtigungen
            };

            var row = 1;
            var col = 1;

            for (var i = 1; i <= headers.Length; i++)
                _report.MarkColForAutofit(i, true, 1.15);

            foreach (var header in headers)
                _report.SetCellValue(row, col++, header);

            row++;
            
            var errorReportItems = new ReportItems(_startDate, _endDate, TaskData.TaskProcessStatus.Error);
            
            _report.SheetName = AdjustSheetName(_report.SheetName, errorReportItems.Items.Count);

            foreach (var item in errorReportItems.Items)
            {
                col = 1;

                _report.SetCellValue(row, col++, item.ProfileName);
                _report.SetCellValue(row, col++, item.ProcessingType);
                _report.SetCellValue(row, col++, item.ProcessedDate.ToString(AppData.OriginalCulture));
                _report.SetCellValue(row, col++, item.PDFInfo.OriginalPath.GetFullPath());
                _report.SetCellValue(row, col++, item.PDFInfo.CurrentPath.GetFullPath());
                _report.SetCellValue(row, col++, Math.Round(item.PDFInfo.FileSize / 1024m));
                _report.SetCellValue(row, col++, item.GetAttachmentNames(), wrapFormatIndex);
                _report.SetCellValue(row, col++, item.PartialDocuments_Split, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.StoredAttachments, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.StoredExtracts, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.PrintedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.OCRedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.MergedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.CompressedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.EmbeddedAttachments, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.RemovedPagesFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.FlattenedPagesFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.AnnotatedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.ReplacedContent, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.CopiedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.MovedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.RenamedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.FurtherProcessedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.FileRecipients, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.DeletedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.ChangedFileProtections, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.TemplatesUsed, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.ConvertedToPdfA, wrapFormatIndex);
                _report.SetCellValue(row, col, item.Notifications, wrapFormatIndex);
                
                row++;
            }
        }
        
        /// <summary>
        /// Lists items with NotOverwritten status in 25 columns. Compared with the success layout
        /// it drops PrintedFiles, FileRecipients, DeletedFiles and ChangedFileProtections, and it
        /// puts TemplatesUsed and ConvertedToPdfA before FurtherProcessedFiles. The header array
        /// and the item cells follow this same order.
        /// </summary>
        private void NotOverwrittenWorksheet()
        {
            var wrapFormat = _report.GetDefaultFormat;
            wrapFormat.WrapText = true;

            var wrapFormatIndex = _report.AddFormat(wrapFormat);

            string[] headers = {
                SharedGlobalStrings.Profil, 
                SharedGlobalStrings.Verarbeitungstyp,
                SharedGlobalStrings.Verarbeitet,
                SharedGlobalStrings.UrsprünglicherPfad,
                SharedGlobalStrings.AktuellerPfad,
                SharedGlobalStrings.Dateigröße + " (KiB)",
                SharedGlobalStrings.Anhänge,
                SharedGlobalStrings.TeildokumentGespeichertAufteilung,
                SharedGlobalStrings.GespeicherteAnhänge,
                SharedGlobalStrings.GespeicherteExtrakte,
                SharedGlobalStrings.DurchsuchbarGemachteDateien,
                SharedGlobalStrings.ZusammengefügteDateien,
                SharedGlobalStrings.KomprimierteDateien,
                SharedGlobalStrings.EingebetteteAnhänge,
                SharedGlobalStrings.DateienMitEntferntenSeiten,
                SharedGlobalStrings.GeglätteteDateien, 
                SharedGlobalStrings.AnnotierteDateien, 
                SharedGlobalStrings.ErsetzteInhalte, 
                SharedGlobalStrings.ErstellteKopien,
                SharedGlobalStrings.VerschobeneDateien, 
                SharedGlobalStrings.UmbenannteDateien, 
                SharedGlobalStrings.VorlageVerwendet, 
                SharedGlobalStrings.PdfAKonvertierungen, 
                SharedGlobalStrings.Weiterverarbeitungen, 
                SharedGlobalStrings.Benachrichtigungen
            };

            var row = 1;
            var col = 1;

            for (var i = 1; i <= headers.Length; i++)
                _report.MarkColForAutofit(i, true, 1.15);

            foreach (var header in headers)
                _report.SetCellValue(row, col++, header);

            row++;
            
            var notOverwrittenReportItems = new ReportItems(_startDate, _endDate, TaskData.TaskProcessStatus.NotOverwritten);

            _report.SheetName = AdjustSheetName(_report.SheetName, notOverwrittenReportItems.Items.Count);

            foreach (var item in notOverwrittenReportItems.Items)
            {
                col = 1;

                _report.SetCellValue(row, col++, item.ProfileName);
                _report.SetCellValue(row, col++, item.ProcessingType);
                _report.SetCellValue(row, col++, item.ProcessedDate.ToString(AppData.OriginalCulture));
                _report.SetCellValue(row, col++, item.PDFInfo.OriginalPath.GetFullPath());
                _report.SetCellValue(row, col++, item.PDFInfo.CurrentPath.GetFullPath());
                _report.SetCellValue(row, col++, Math.Round(item.PDFInfo.FileSize / 1024m));
                _report.SetCellValue(row, col++, item.GetAttachmentNames(), wrapFormatIndex);
                _report.SetCellValue(row, col++, item.PartialDocuments_Split, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.StoredAttachments, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.StoredExtracts, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.OCRedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.MergedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.CompressedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.EmbeddedAttachments, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.RemovedPagesFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.FlattenedPagesFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.AnnotatedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.ReplacedContent, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.CopiedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.MovedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.RenamedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.TemplatesUsed, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.ConvertedToPdfA, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.FurtherProcessedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col, item.Notifications, wrapFormatIndex);
                
                row++;
            }
        }
        
        /// <summary>
        /// Lists items with NoMatch status in eight columns: the six common file columns, then
        /// attachments and notifications.
        /// </summary>
        private void NoMatchWorksheet()
        {
            var wrapFormat = _report.GetDefaultFormat;
            wrapFormat.WrapText = true;

            var wrapFormatIndex = _report.AddFormat(wrapFormat);

            string[] headers = {
                SharedGlobalStrings.Profil, 
                SharedGlobalStrings.Verarbeitungstyp,
                SharedGlobalStrings.Verarbeitet,
                SharedGlobalStrings.UrsprünglicherPfad,
                SharedGlobalStrings.AktuellerPfad,
                SharedGlobalStrings.Dateigröße + " (KiB)",
                SharedGlobalStrings.Anhänge,
                SharedGlobalStrings.Benachrichtigungen
            };

            var row = 1;
            var col = 1;

            for (var i = 1; i <= headers.Length; i++)
                _report.MarkColForAutofit(i, true, 1.15);

            foreach (var header in headers)
                _report.SetCellValue(row, col++, header);

            row++;
            
            var noMatchReportItems = new ReportItems(_startDate, _endDate, TaskData.TaskProcessStatus.NoMatch);

            _report.SheetName = AdjustSheetName(_report.SheetName, noMatchReportItems.Items.Count);
            
            foreach (var item in noMatchReportItems.Items)
            {
                col = 1;

                _report.SetCellValue(row, col++, item.ProfileName);
                _report.SetCellValue(row, col++, item.ProcessingType);
                _report.SetCellValue(row, col++, item.ProcessedDate.ToString(AppData.OriginalCulture));
                _report.SetCellValue(row, col++, item.PDFInfo.OriginalPath.GetFullPath());
                _report.SetCellValue(row, col++, item.PDFInfo.CurrentPath.GetFullPath());
                _report.SetCellValue(row, col++, Math.Round(item.PDFInfo.FileSize / 1024m));
                _report.SetCellValue(row, col++, item.GetAttachmentNames(), wrapFormatIndex);
                _report.SetCellValue(row, col, item.Notifications, wrapFormatIndex);
                
                row++;
            }
        }
        
        /// <summary>
        /// Lists items with NoText status in nine columns; MovedFiles is the only action column
        /// kept besides attachments and notifications.
        /// </summary>
        private void NoTextWorksheet()
        {
            var wrapFormat = _report.GetDefaultFormat;
            wrapFormat.WrapText = true;

            var wrapFormatIndex = _report.AddFormat(wrapFormat);

            string[] headers = {
                SharedGlobalStrings.Profil, 
                SharedGlobalStrings.Verarbeitungstyp,
                SharedGlobalStrings.Verarbeitet,
                SharedGlobalStrings.UrsprünglicherPfad,
                SharedGlobalStrings.AktuellerPfad,
                SharedGlobalStrings.Dateigröße + " (KiB)",
                SharedGlobalStrings.Anhänge,
                SharedGlobalStrings.VerschobeneDateien,
                SharedGlobalStrings.Benachrichtigungen
            };

            var row = 1;
            var col = 1;

            for (var i = 1; i <= headers.Length; i++)
                _report.MarkColForAutofit(i, true, 1.15);

            foreach (var header in headers)
                _report.SetCellValue(row, col++, header);

            row++;
            
            var noTextReportItems = new ReportItems(_startDate, _endDate, TaskData.TaskProcessStatus.NoText);

            _report.SheetName = AdjustSheetName(_report.SheetName, noTextReportItems.Items.Count);

            foreach (var item in noTextReportItems.Items)
            {
                col = 1;

                _report.SetCellValue(row, col++, item.ProfileName);
                _report.SetCellValue(row, col++, item.ProcessingType);
                _report.SetCellValue(row, col++, item.ProcessedDate.ToString(AppData.OriginalCulture));
                _report.SetCellValue(row, col++, item.PDFInfo.OriginalPath.GetFullPath());
                _report.SetCellValue(row, col++, item.PDFInfo.CurrentPath.GetFullPath());
                _report.SetCellValue(row, col++, Math.Round(item.PDFInfo.FileSize / 1024m));
                _report.SetCellValue(row, col++, item.GetAttachmentNames(), wrapFormatIndex);
                _report.SetCellValue(row, col++, item.MovedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col, item.Notifications, wrapFormatIndex);
                
                row++;
            }
        }
        
        /// <summary>
        /// Uses the 29-column success layout for items that ReportItems selects with Error status
        /// and the extra true argument; that flag is the only difference from ErrorWorksheet's
        /// query.
        /// </summary>
        private void ErrorsWithDebugInfoWorksheet()
        {
            var wrapFormat = _report.GetDefaultFormat;
            wrapFormat.WrapText = true;

            var wrapFormatIndex = _report.AddFormat(wrapFormat);

            string[] headers = {
                SharedGlobalStrings.Profil, 
                SharedGlobalStrings.Verarbeitungstyp,
                SharedGlobalStrings.Verarbeitet,
                SharedGlobalStrings.UrsprünglicherPfad,
                SharedGlobalStrings.AktuellerPfad,
                SharedGlobalStrings.Dateigröße + " (KiB)",
                SharedGlobalStrings.Anhänge,
                SharedGlobalStrings.TeildokumentGespeichertAufteilung,
                SharedGlobalStrings.GespeicherteAnhänge,
                SharedGlobalStrings.GespeicherteExtrakte,
                SharedGlobalStrings.GedruckteDateien,
                SharedGlobalStrings.DurchsuchbarGemachteDateien,
                SharedGlobalStrings.ZusammengefügteDateien,
                SharedGlobalStrings.KomprimierteDateien,
                SharedGlobalStrings.EingebetteteAnhänge,
                SharedGlobalStrings.DateienMitEntferntenSeiten,
                SharedGlobalStrings.GeglätteteDateien, 
                SharedGlobalStrings.AnnotierteDateien, 
                SharedGlobalStrings.ErsetzteInhalte, 
                SharedGlobalStrings.ErstellteKopien,
                SharedGlobalStrings.VerschobeneDateien, 
                SharedGlobalStrings.UmbenannteDateien, 
                SharedGlobalStrings.Weiterverarbeitungen, 
                SharedGlobalStrings.Dateiversendungen, 
                SharedGlobalStrings.GelöschteDateien, 
                SharedGlobalStrings.Dateischutzänderungen, 
                SharedGlobalStrings.VorlageVerwendet, 
                SharedGlobalStrings.PdfAKonvertierungen, 
                SharedGlobalStrings.Benachrichtigungen
            };

            var row = 1;
            var col = 1;

            for (var i = 1; i <= headers.Length; i++)
                _report.MarkColForAutofit(i, true, 1.15);

            foreach (var header in headers)
                _report.SetCellValue(row, col++, header);

            row++;
            
            var errorReportItems = new ReportItems(_startDate, _endDate, TaskData.TaskProcessStatus.Error, true);
            
            _report.SheetName = AdjustSheetName(_report.SheetName, errorReportItems.Items.Count);
            
            foreach (var item in errorReportItems.Items)
            {
                col = 1;

                _report.SetCellValue(row, col++, item.ProfileName);
                _report.SetCellValue(row, col++, item.ProcessingType);
                _report.SetCellValue(row, col++, item.ProcessedDate.ToString(AppData.OriginalCulture));
                _report.SetCellValue(row, col++, item.PDFInfo.OriginalPath.GetFullPath());
                _report.SetCellValue(row, col++, item.PDFInfo.CurrentPath.GetFullPath());
                _report.SetCellValue(row, col++, Math.Round(item.PDFInfo.FileSize / 1024m));
                _report.SetCellValue(row, col++, item.GetAttachmentNames(), wrapFormatIndex);
                _report.SetCellValue(row, col++, item.PartialDocuments_Split, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.StoredAttachments, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.StoredExtracts, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.PrintedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.OCRedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.MergedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.CompressedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.EmbeddedAttachments, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.RemovedPagesFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.FlattenedPagesFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.AnnotatedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.ReplacedContent, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.CopiedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.MovedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.RenamedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.FurtherProcessedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.FileRecipients, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.DeletedFiles, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.ChangedFileProtections, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.TemplatesUsed, wrapFormatIndex);
                _report.SetCellValue(row, col++, item.ConvertedToPdfA, wrapFormatIndex);
                _report.SetCellValue(row, col, item.Notifications, wrapFormatIndex);
                
                row++;
            }
        }

        /// <summary>
        /// Counts the profile entries of deferred records detected within the range. Each record
        /// adds the size of its EarliestUtcByProfileId map, so two records in range holding 2 and 1
        /// entries give 3. On an exception the error is logged and the count gathered so far is
        /// returned, which can be 0.
        /// </summary>
        private int GeEarliestCount()
        {
            var result = 0;

            try
            {
                // Profiles are loaded fresh inside the try, so a failed load is logged and simply
                // leaves the count at 0.
                var all = new _Service.DeferredProcessingManager(Profiles.Load().List).GetAll();

                foreach (var deferredProcessingInfo in all)
                {
                    // Records detected before _startDate or after _endDate are skipped; records
                    // exactly on a bound are counted.
                    if (deferredProcessingInfo.DetectedDate < _startDate || deferredProcessingInfo.DetectedDate > _endDate)
                        continue;

                    result += deferredProcessingInfo.EarliestUtcByProfileId.Count;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return result;
        }

        /// <summary>
        /// Writes one row per profile entry of each deferred record detected in the range, sorted
        /// by that entry's earliest processing time in local time. A record can hold several
        /// profile entries, so one file can appear on several rows, each with its own profile and
        /// time.
        /// </summary>
        private void DeferredWorksheet()
        {
            var headers = new[]
            {
                SharedGlobalStrings.Profil,
                SharedGlobalStrings.UrsprünglicherPfad,
                SharedGlobalStrings.AktuellerPfad,
                SharedGlobalStrings.Dateigröße + " (KiB)",
                SharedGlobalStrings.Erkannt,
                SharedGlobalStrings.FruehesteVerarbeitung
            };

            var row = 1;
            var col = 1;

            for (var i = 1; i <= headers.Length; i++)
                _report.MarkColForAutofit(i, true, 1.15);

            foreach (var header in headers)
                _report.SetCellValue(row, col++, header);

            row++;

            // Profiles load outside the try, so a failure here reaches GenerateReport's outer
            // catch and fails the whole report. They are also used below to turn profile ids into
            // names.
            var profiles = Profiles.Load().List;

            // Each tuple holds the whole record, one profile id and that profile's earliest time
            // converted from UTC to local time.
            var items = new List<(PDFShared.Classes._Service.DeferredProcessingInfo Id, int ProfileId, DateTime EarliestLocal)>();
            
            try
            {
                var all = new PDFShared.Classes._Service.DeferredProcessingManager(profiles).GetAll();
                
                foreach (var infos in all)
                {
                    if (infos.DetectedDate < _startDate || infos.DetectedDate > _endDate)
                        continue;
                    
                    foreach (var kvp in infos.EarliestUtcByProfileId)
                        items.Add((infos, kvp.Key, kvp.Value.ToLocalTime()));
                }
            }
            catch (Exception ex)
            {
                // A failure while reading the records is logged, and the rows collected before it
                // are still sorted and written.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            // OrderBy is a stable sort, so entries with equal times keep the order in which they
            // were collected.
            items = items.OrderBy(x => x.EarliestLocal).ToList();
            
            // The sheet name gets the number of profile entries, which the overview's deferred
            // count computes the same way.
            _report.SheetName = AdjustSheetName(_report.SheetName, items.Count);

            foreach (var item in items)
            {
                col = 1;

                // Looks up the profile by id; when no loaded profile has that id, the numeric id
                // is shown in place of a name.
                var profileName = profiles.FirstOrDefault(p => p.General.Id == item.ProfileId)?.General.Name
                                  ?? item.ProfileId.ToString();

                _report.SetCellValue(row, col++, profileName);
                // Paths are written exactly as stored on the record, whereas the status sheets
                // call GetFullPath on the PDFInfo paths.
                _report.SetCellValue(row, col++, item.Id.OriginalPath);
                _report.SetCellValue(row, col++, item.Id.CurrentPath);
                _report.SetCellValue(row, col++, Math.Round(item.Id.FileSize / 1024m));
                // Both times are written as text in AppData.OriginalCulture; the second is the
                // local-time value the rows were sorted by.
                _report.SetCellValue(row, col++, item.Id.DetectedDate.ToString(AppData.OriginalCulture));
                _report.SetCellValue(row, col++, item.EarliestLocal.ToString(AppData.OriginalCulture));

                row++;
            }
        }
    }
}
