using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;
using Xunit;

namespace ZalvoNix.Tests
{
    // PDF files a test makes, opened, read, split and saved through the library's own code.
    public class PdfTests : IDisposable
    {
        private readonly TestFiles _files = new TestFiles();

        public void Dispose() => _files.Dispose();

        [Fact]
        public void TextIsReadWholeAndFromAnAreaOfThePage()
        {
            string path = _files.MakePdf("invoice.pdf", ["Invoice 4711\nTotal 99"]);
            var rule = new DataExtractionRule();
            rule.General.Name = "Number";
            rule.General.DataDetermination.Source = DataDetermination.Sources.DocumentText;
            rule.General.DataDetermination.TextDetermination = DataDetermination.TextDeterminations.Position;
            // Image pixels at 120 dpi: the top line's band, 63 to 357 pt wide, 69 to 117 pt from the top.
            rule.DeterminationByPosition.AreaDetermination.Rect = new Rectangle(100, 110, 500, 90);
            var config = new DataReaderConfig { Path = path, Rules = new DataExtractionRules() };
            config.Rules.Items.Add(rule);

            Assert.True(PDFDataProvider.Instance.TryGetDocumentText(path, out string text, out _));
            Assert.Contains("Invoice 4711", text);
            Assert.Contains("Total 99", text);

            Assert.True(DataReader.TryGetDocumentData(config, out var results, out string error), error);
            Assert.Equal("Invoice 4711", results.Single().Value);
        }

        [Fact]
        public void DocumentIsSplitIntoPartsOfTwoPages()
        {
            string path = _files.MakePdf("three.pdf", ["Page 1", "Page 2", "Page 3"]);
            var task = new TaskSettingsSplit();
            task.SplittingSettings.SplittingType = SplittingSettings.SplittingTypes.NumberOfPages;
            task.SplittingSettings.NumberOfPages = 2;
            var taskObjects = new TaskObjects { Task = task, Profile = new Profile(), PDFInfo = new PDFInfo(path, 1, out _) };

            var parts = new DocumentSplitter(null).GetBatches(taskObjects, out string error);

            Assert.Equal(string.Empty, error);
            Assert.Equal([2, 1], parts.Select(p => p.PageCount));
            Assert.Equal("3", parts[1].SourcePages);
            Assert.True(PDFDataProvider.Instance.TryGetDocumentText(parts[1].ContentTempPath, out string text, out _));
            Assert.Equal("Page 3", text.Trim());
            parts.ForEach(part => File.Delete(part.ContentTempPath));
        }

        [Fact]
        public void DocumentIsSplitWherePagesHoldTheKeywordAndUnsplitWithoutIt()
        {
            string path = _files.MakePdf("batch.pdf", ["Invoice 1", "Terms", "Invoice 2", "Terms"]);
            var task = new TaskSettingsSplit();
            task.SplittingSettings.SplittingType = SplittingSettings.SplittingTypes.Keywords;
            task.SplittingSettings.FromPagesContaining = "Invoice";
            task.SplittingSettings.ThrowExceptionIfDocumentDoesNotContainKeyword = true;
            var taskObjects = new TaskObjects { Task = task, Profile = new Profile(), PDFInfo = new PDFInfo(path, 1, out _) };

            var parts = new DocumentSplitter(null).GetBatches(taskObjects, out string error);

            Assert.Equal(string.Empty, error);
            Assert.Equal(["1-2", "3-4"], parts.Select(p => p.SourcePages));
            parts.ForEach(part => File.Delete(part.ContentTempPath));

            taskObjects.PDFInfo = new PDFInfo(_files.MakePdf("terms.pdf", ["Terms", "Terms"]), 2, out _);
            Assert.Empty(new DocumentSplitter(null).GetBatches(taskObjects, out error));
            Assert.Equal(SharedGlobalStrings.DokumentIstUnverändertSchlüsselwortNichtEnthalten, error);
        }

        [Fact]
        public void ProtectedOrBrokenFilesAreNotOpened()
        {
            string path = _files.MakePdf("secret.pdf", ["Secret"], "open sesame");
            File.WriteAllText(_files.PathOf("broken.pdf"), "%PDF-1.4 nothing else");
            var wrong = new PasswordManager();
            wrong.SetPassword("wrong");
            var right = new PasswordManager();
            right.SetPassword("open sesame");

            Assert.Null(PDFDataProvider.Instance.GetDocument(path, [wrong], out string error));
            Assert.NotEmpty(error);
            Assert.Null(PDFDataProvider.Instance.GetDocument(_files.PathOf("broken.pdf"), out error));
            Assert.NotEmpty(error);

            using var document = PDFDataProvider.Instance.GetDocument(path, [wrong, right], out error);
            Assert.Equal(1, document.Pages.Count);
        }

        [Fact]
        public void NumberWithDotGroupingAndCommaDecimalIsReadAsItsValue()
        {
            string path = _files.MakePdf("total.pdf", ["Total 1.234,56 EUR"]);
            var rule = new DataExtractionRule();
            rule.General.Name = "Total";
            rule.General.DataDetermination.Source = DataDetermination.Sources.DocumentText;
            rule.General.DataDetermination.TextDetermination = DataDetermination.TextDeterminations.Position;
            rule.DeterminationByPosition.AreaDetermination.Rect = new Rectangle(100, 110, 500, 90);
            rule.General.DataType.Type = DataType.Types.Number;
            rule.General.DataType.NumberData.SearchNumber = true;
            rule.General.DataType.NumberData.SearchMode = NumberData.SearchModes.AnyFormat;
            var config = new DataReaderConfig { Path = path, Rules = new DataExtractionRules() };
            config.Rules.Items.Add(rule);

            Assert.True(DataReader.TryGetDocumentData(config, out var results, out string error), error);
            Assert.Equal(1234.56m.ToString(AppData.OriginalCulture), results.Single().Value);
        }

        [Fact]
        public void CreationDateIsReadFromTheMetadataOfThePdf()
        {
            // PDFsharp writes the time of making, to the second and with its time zone.
            DateTime before = DateTime.Now.AddSeconds(-2);
            string path = _files.MakePdf("dated.pdf", ["Dated"]);

            var pdfInfo = new PDFInfo(path, 1, out string error);

            Assert.Equal(string.Empty, error);
            Assert.InRange(pdfInfo.Metadata.CreationDate, before, DateTime.Now);
        }

        [Fact]
        public void CompressionWithoutObjectStreamsRepairsOnlyAFileWithAnEarlierRevision()
        {
            string path = _files.MakePdf("in.pdf", ["Invoice"]);
            var collection = typeof(PDFInfo).Assembly.GetType("PDFShared.Classes._Other.BackgroundTaskCollection");
            var repairs = collection.GetField("GhostscriptRuns", BindingFlags.Static | BindingFlags.NonPublic);
            int Compress(bool removeMetadata)
            {
                int before = (int)repairs.GetValue(null);
                var settings = new CompressionSettings { UseObjectStreams = false, CompressImages = false, RemoveMetadata = removeMetadata };
                collection.GetMethod("CompressWithGhostscript", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, [path, _files.PathOf("out.pdf"), settings]);
                return (int)repairs.GetValue(null) - before;
            }

            // Without metadata the result is saved whole; the kept metadata is appended as an update.
            Assert.Equal(0, Compress(true));
            Assert.Equal(1, Compress(false));
        }
    }
}
