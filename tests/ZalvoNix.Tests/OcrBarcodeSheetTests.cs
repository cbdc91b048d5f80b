using System;
using System.Drawing;
using System.IO;
using System.Linq;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;
using Xunit;

namespace ZalvoNix.Tests
{
    // Text recognition, barcodes and spreadsheets through the library's own code.
    public class OcrBarcodeSheetTests : IDisposable
    {
        private readonly TestFiles _files = new TestFiles();

        public void Dispose() => _files.Dispose();

        [Fact]
        public void ScannedPageIsMadeSearchableByOcrAndTypedPageIsNot()
        {
            using var image = new Bitmap(1240, 400);
            using (var graphics = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 48))
            {
                graphics.Clear(Color.White);
                graphics.DrawString("HELLO SCANNED WORLD", font, Brushes.Black, 60, 150);
            }
            string path = _files.MakeImagePdf("scan.pdf", image);
            var ocrSupport = new OcrSupport { Active = true };

            using var provider = new TempOCRProvider();
            Assert.True(provider.TryGetSearchableReadPath(path, ocrSupport, out string readPath, out string error), error);

            Assert.NotEqual(path, readPath);
            Assert.True(PDFDataProvider.Instance.TryGetDocumentText(readPath, out string text, out _));
            Assert.Contains("HELLO SCANNED WORLD", text.ToUpperInvariant());

            // A page with a text layer of its own (20 characters or more) is read as it stands.
            string typed = _files.MakePdf("typed.pdf", ["This page has text of its own"]);
            Assert.True(provider.TryGetSearchableReadPath(typed, ocrSupport, out readPath, out _));
            Assert.Equal(typed, readPath);
        }

        [Fact]
        public void InsertedBarcodeIsReadBack()
        {
            string path = _files.MakePdf("letter.pdf", ["Letter"]);
            var task = new TaskSettingsInsertBarcode();
            task.Barcode.BarcodeFormat = BarcodeSettings.BarcodeFormats.QRCode;
            task.Barcode.Content = "ZN-4711";
            task.Barcode.Width = 150;
            task.StorageManager.OverwriteOriginal = true;
            var info = new PDFInfo(path, 1, out _);
            var taskObjects = new TaskObjects { Task = task, Profile = new Profile(), PDFInfo = info, StorageManagerConfig = new StorageManagerConfig { PDFInfo = info } };
            var taskData = new TaskDataInsertBarcode();

            Assert.True(InsertBarcodeOperator.PerformTask(taskObjects, taskData), taskData.ErrorMessage);

            var reading = new DataDetermination { Source = DataDetermination.Sources.Barcode, BarcodeFormat = Barcode.Formats.QRCode };
            Assert.True(PDFBarcodeReader.TryReadBarcodesFromFile(path, reading, out var barcodes, out string error), error);
            Assert.Equal("ZN-4711", barcodes.Single().Text);
            Assert.Equal(1, barcodes[0].PageNumber);
        }

        [Fact]
        public void SpreadsheetListIsReadForQueries()
        {
            string path = _files.PathOf("customers.xlsx");
            using (var workbook = new NPOI.XSSF.UserModel.XSSFWorkbook())
            {
                var sheet = workbook.CreateSheet("Customers");
                string[][] rows = [["Number", "Name"], ["4711", "Miller"], ["0815", "Smith\nJr."]];
                for (int i = 0; i < rows.Length; i++)
                {
                    var row = sheet.CreateRow(i);
                    for (int j = 0; j < rows[i].Length; j++)
                        row.CreateCell(j).SetCellValue(rows[i][j]);
                }
                using var stream = File.Create(path);
                workbook.Write(stream);
            }
            var list = new DynamicQueryList { Path = path, HasHeader = true, SearchValueColumnIndex = 1, ResultColumnIndex = 2 };

            Assert.Equal([("4711", "Miller"), ("0815", "Smith;Jr.")], ListReader.GetListEntriesForQuery(list));

            list.ResultColumnIndex = 3;
            Assert.Throws<MissingCSVFieldException>(() => ListReader.GetListEntriesForQuery(list));
        }

        [Fact]
        public void ProcessingReportIsWrittenAsASpreadsheet()
        {
            var settings = new ReportSettings { OutputTarget = ReportSettings.OutputTargets.CustomDirectory, StorageDirectory = _files.PathOf("reports"), Period = ReportGenerator.Periods.Unrestricted, OpenReportAfterCreating = false };

            Assert.True(ReportGenerator.Instance.GenerateReport(settings));

            string report = Directory.GetFiles(settings.StorageDirectory, "*.xlsx").Single();
            var overview = ListReader.GetListEntriesForQuery(new DynamicQueryList { Path = report, SearchValueColumnIndex = 1, ResultColumnIndex = 2 });
            // A new data folder has processed nothing: every status and task count is 0.
            var counts = overview.Select(entry => entry.ResultText).Where(count => count != string.Empty).ToList();
            Assert.True(counts.Count > 10);
            Assert.All(counts, count => Assert.Equal("0", count));
        }

        [Fact]
        public void CsvListWithAHeaderIsReadForQueriesWithoutItsHeader()
        {
            string path = _files.PathOf("customers.csv");
            File.WriteAllText(path, "Number;Name\r\n4711;Miller\r\n0815;Smith\r\n");
            var list = new DynamicQueryList { Path = path, HasHeader = true, ListSeparator = ";", SearchValueColumnIndex = 1, ResultColumnIndex = 2 };

            Assert.Equal([("4711", "Miller"), ("0815", "Smith")], ListReader.GetListEntriesForQuery(list));
        }

        [Fact]
        public void LanguagePackDownloadDoesNotOfferAnInstalledPack()
        {
            // A language pack that is already in the OCR data folder.
            Directory.CreateDirectory(OCRLanguageHelper.GetOcrDataPath());
            File.WriteAllText(Path.Combine(OCRLanguageHelper.GetOcrDataPath(), "chr.traineddata"), string.Empty);
            using var form = new LanguagePackForm();
            form.Show();
            System.Windows.Forms.Application.DoEvents();

            var languages = (System.Windows.Forms.ComboBox)typeof(LanguagePackForm).GetField("languageComboBox", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
            var offered = languages.Items.Cast<object>().Select(languages.GetItemText).ToList();
            Assert.Contains("lij", offered);
            Assert.DoesNotContain("chr", offered);
        }
    }
}
