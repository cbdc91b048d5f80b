using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using Xunit;

namespace ZalvoNix.Tests
{
    // Each task type runs through the chain the program joins: ProfileIterator, the type's
    // executor, TaskExecutorBase and the type's operation, on a PDF the test makes.
    public class TaskTests : IDisposable
    {
        private static int _profileId = 1000;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "TaskTests_" + Guid.NewGuid().ToString("N"));

        public TaskTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch { }
        }

        private string MakePdf(string name, int pageCount)
        {
            string path = Path.Combine(_folder, name);
            using (var document = PdfDocument.CreateNew())
            {
                for (int i = 0; i < pageCount; i++)
                    document.Pages.InsertPageAt(i, 595, 842);
                document.Save(path, SaveFlags.NoIncremental);
            }
            return path;
        }

        private static void Run(TaskSettings task, string path) => Run(path, task);

        private static void Run(string path, params TaskSettings[] tasks) => Run(new Profile(), path, tasks);

        private static PDFInfo Run(Profile profile, string path, params TaskSettings[] tasks)
        {
            profile.General.Id = ++_profileId;
            foreach (var task in tasks)
            {
                task.Active = true;
                profile.Tasks.List.Add(task);
            }
            var processData = new ProcessData(ProcessedItem.ItemProcessType.Regular, ProcessData.ProcessScopes.PrimaryIndividually, profile, new List<SimpleFileInfo>());
            var taskObjects = new TaskObjects
            {
                PDFInfo = new PDFInfo(path, 1, out _),
                ProcessDate = DateTime.Now,
                DataExtractionManager = new DataExtractionManager()
            };
            processData.PDFInfo = taskObjects.PDFInfo;
            new ProfileIterator(processData, taskObjects).RunTasksForProfile(profile);
            return taskObjects.PDFInfo;
        }

        [Fact]
        public void RenameGivesTheFileItsNewName()
        {
            string path = MakePdf("in.pdf", 1);
            var rename = new TaskSettingsRename();
            rename.StorageManager.Filename = "renamed";

            Run(rename, path);

            Assert.True(File.Exists(Path.Combine(_folder, "renamed.pdf")));
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void SplitByPageCountWritesOnePartPerPage()
        {
            string path = MakePdf("in.pdf", 3);
            var split = new TaskSettingsSplit();
            split.SplittingSettings.SplittingType = SplittingSettings.SplittingTypes.NumberOfPages;
            split.SplittingSettings.NumberOfPages = 1;
            split.StorageManager.FolderPath = Path.Combine(_folder, "parts");
            split.StorageManager.Filename = "part";

            Run(split, path);

            var parts = Directory.GetFiles(Path.Combine(_folder, "parts"), "*.pdf");
            Assert.Equal(3, parts.Length);
            Assert.All(parts, part => { using var document = PdfDocument.Load(part); Assert.Equal(1, document.Pages.Count); });
        }

        [Fact]
        public void PrintSendsEveryPageToTheDefaultPrinter()
        {
            // The default printer is CUPS's cups-pdf queue, which leaves each job as a PDF in ~/PDF.
            string output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            var before = Directory.Exists(output) ? Directory.GetFiles(output, "*.pdf") : new string[0];
            string path = MakePdf("in.pdf", 2);
            var print = new TaskSettingsPrint();
            print.PrintSettings.UseDefaultPrinter = true;
            print.PrintSettings.UsePrintersDefaultPrintSettings = true;

            Run(print, path);

            string printed = null;
            for (int i = 0; i < 50 && printed == null; i++, System.Threading.Thread.Sleep(200))
                printed = Directory.Exists(output) ? Directory.GetFiles(output, "*.pdf").Except(before).FirstOrDefault() : null;
            Assert.NotNull(printed);
            using var document = PdfDocument.Load(printed);
            Assert.Equal(2, document.Pages.Count);
        }

        [Fact]
        public void CopyLeavesTheSourceAndWritesTheCopy()
        {
            string path = MakePdf("in.pdf", 1);
            var copy = new TaskSettingsCopy();
            copy.StorageManager.FolderPath = Path.Combine(_folder, "copies");
            copy.StorageManager.Filename = "copied";

            Run(copy, path);

            Assert.True(File.Exists(path));
            Assert.True(File.Exists(Path.Combine(_folder, "copies", "copied.pdf")));
        }

        [Fact]
        public void MoveTakesTheFileToTheTargetFolder()
        {
            string path = MakePdf("in.pdf", 1);
            var move = new TaskSettingsMove();
            move.StorageManager.FolderPath = Path.Combine(_folder, "moved");
            move.StorageManager.Filename = "in";

            Run(move, path);

            Assert.False(File.Exists(path));
            Assert.True(File.Exists(Path.Combine(_folder, "moved", "in.pdf")));
        }

        [Fact]
        public void RemovePagesDropsTheNamedPages()
        {
            string path = MakePdf("in.pdf", 4);
            var remove = new TaskSettingsRemovePages();
            remove.PageRemovalSettings.PageRangesToRemove = "2-3";
            remove.StorageManager.FolderPath = Path.Combine(_folder, "out");
            remove.StorageManager.Filename = "fewer";

            Run(remove, path);

            using var document = PdfDocument.Load(Path.Combine(_folder, "out", "fewer.pdf"));
            Assert.Equal(2, document.Pages.Count);
        }

        // The task writes its result beside the source under a new name; the result keeps the pages.
        private void AssertWritesAllPages(TaskSettings task)
        {
            string path = MakePdf("in.pdf", 2);
            var storage = ((IStorageManager)task).StorageManager;
            storage.FolderPath = Path.Combine(_folder, "out");
            storage.Filename = "result";

            Run(task, path);

            using var document = PdfDocument.Load(Path.Combine(_folder, "out", "result.pdf"));
            Assert.Equal(2, document.Pages.Count);
        }

        [Fact]
        public void FlattenPagesWritesTheFlattenedFile() => AssertWritesAllPages(new TaskSettingsFlattenPages());

        [Fact]
        public void CompressKeepsTheSourceWhenTheResultIsNotSmaller()
        {
            // Blank pages cannot shrink, so the source stays the result and no copy is written.
            string path = MakePdf("in.pdf", 2);
            var compress = new TaskSettingsCompress();
            compress.StorageManager.FolderPath = Path.Combine(_folder, "out");
            compress.StorageManager.Filename = "result";

            Run(compress, path);

            Assert.True(File.Exists(path));
            Assert.False(File.Exists(Path.Combine(_folder, "out", "result.pdf")));
        }

        [Fact]
        public void ConvertToPdfAWritesTheConvertedFile() => AssertWritesAllPages(new TaskSettingsConvertToPdfA());

        [Fact]
        public void AutoRotatePagesWritesTheTurnedFile() => AssertWritesAllPages(new TaskSettingsAutoRotatePages());

        [Fact]
        public void AddAnnotationsWritesTheStampedFile() => AssertWritesAllPages(new TaskSettingsAddAnnotations());

        [Fact]
        public void InsertBarcodeWritesTheFileWithTheCode()
        {
            var barcode = new TaskSettingsInsertBarcode();
            barcode.Barcode.Content = "4711";
            AssertWritesAllPages(barcode);
        }

        [Fact]
        public void EmbedAttachmentsWritesTheFile() => AssertWritesAllPages(new TaskSettingsEmbedAttachments());

        [Fact]
        public void ChangeFileProtectionSetsTheOpenPassword()
        {
            string path = MakePdf("in.pdf", 1);
            var protect = new TaskSettingsChangeFileProtection();
            protect.FileProtectionManager.UserPasswordEncryptionSettings.Encrypt = true;
            protect.FileProtectionManager.UserPasswordEncryptionSettings.PasswordManager = new PasswordManager { Password = PasswordManager.GetPasswordEncrypted("secret") };

            Run(protect, path);

            Assert.ThrowsAny<Exception>(() => PdfDocument.Load(path).Dispose());
            using var document = PdfDocument.Load(path, null, "secret");
            Assert.Equal(1, document.Pages.Count);
        }

        [Fact]
        public void MergeJoinsThePdfsOfTheFolder()
        {
            string path = MakePdf("a.pdf", 2);
            MakePdf("b.pdf", 1);
            var merge = new TaskSettingsMerge();
            merge.MergeSettings.Items.Add(path);
            merge.MergeSettings.AddAllPDFsFromParentFolder = true;
            merge.StorageManager.FolderPath = Path.Combine(_folder, "out");
            merge.StorageManager.Filename = "merged";

            Run(merge, path);

            using var document = PdfDocument.Load(Path.Combine(_folder, "out", "merged.pdf"));
            Assert.Equal(3, document.Pages.Count);
        }

        [Fact]
        public void UseTemplateWritesTheFilledTemplate()
        {
            string path = MakePdf("in.pdf", 1);
            string template = Path.Combine(_folder, "template.txt");
            File.WriteAllText(template, "Invoice received");
            var useTemplate = new TaskSettingsUseTemplate();
            useTemplate.TemplateManager.TemplateFilePath = template;
            useTemplate.StorageManager.FolderPath = Path.Combine(_folder, "out");
            useTemplate.StorageManager.Filename = "filled";

            Run(useTemplate, path);

            Assert.Equal("Invoice received", File.ReadAllText(Path.Combine(_folder, "out", "filled.txt")).Trim('\uFEFF'));
        }

        [Fact]
        public void SaveExtractWritesTheCsvFile()
        {
            string path = MakePdf("in.pdf", 1);
            var saveExtract = new TaskSettingsSaveExtract();
            saveExtract.ExtractManager.FileFormat = ExtractManager.FileFormats.CSV;
            saveExtract.StorageManager.FolderPath = Path.Combine(_folder, "out");
            saveExtract.StorageManager.Filename = "data";

            Run(saveExtract, path);

            Assert.True(File.Exists(Path.Combine(_folder, "out", "data.csv")));
        }

        // A one-message SMTP server on the loopback: it answers every command and returns what
        // the client sent after DATA.
        private static string ReceiveOneMail(TcpListener listener)
        {
            using var client = listener.AcceptTcpClient();
            using var stream = client.GetStream();
            var reader = new StreamReader(stream);
            var writer = new StreamWriter(stream) { NewLine = "\r\n", AutoFlush = true };
            var data = new System.Text.StringBuilder();
            writer.WriteLine("220 localhost");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                {
                    writer.WriteLine("354 go on");
                    while ((line = reader.ReadLine()) != null && line != ".")
                        data.AppendLine(line);
                    writer.WriteLine("250 queued");
                }
                else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                {
                    writer.WriteLine("221 bye");
                    break;
                }
                else
                    writer.WriteLine("250 OK");
            }
            return data.ToString();
        }

        [Fact]
        public void SendEmailDeliversTheFileOverSmtp()
        {
            string path = MakePdf("invoice.pdf", 1);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = Task.Run(() => ReceiveOneMail(listener));
            var sendEmail = new TaskSettingsSendEmail
            {
                RecipientType = TaskSettingsSendEmail.RecipientTypes.Fixed,
                RecipientFixedEmailAddress = "office@example.test",
                Subject = "Invoice",
                Message = "Please find the invoice attached.",
                UseCustomSendSettings = true,
                CustomSendSettings = new OptionsTransmissions
                {
                    AccountType = SendSettings.AccountTypes.SMTP,
                    Host = "127.0.0.1",
                    Port = ((IPEndPoint)listener.LocalEndpoint).Port,
                    SMTPEncryption = SendSettings.SMTPEncryptions.None,
                    SenderEmailAddress = "scanner@example.test"
                }
            };

            Run(sendEmail, path);

            Assert.True(received.Wait(30000));
            listener.Stop();
            Assert.Contains("Subject: Invoice", received.Result);
            Assert.Contains("invoice.pdf", received.Result);
        }

        [Fact]
        public void SaveToDatabaseInsertsARowThroughOdbc()
        {
            string path = MakePdf("in.pdf", 1);
            string connectionString = "Driver=SQLite3;Database=" + Path.Combine(_folder, "documents.db") + ";";
            using (var connection = new System.Data.Odbc.OdbcConnection(connectionString))
            {
                connection.Open();
                using var create = new System.Data.Odbc.OdbcCommand("CREATE TABLE documents (kind TEXT)", connection);
                create.ExecuteNonQuery();
            }
            var save = new TaskSettingsSaveToDatabase { TableName = "documents" };
            save.Connection.ConnectionType = DatabaseConnectionSettings.ConnectionTypes.ConnectionString;
            save.Connection.ConnectionString = connectionString;
            save.Columns.Add(new DatabaseColumnMapping { ColumnName = "kind", ValueTemplate = "invoice" });

            Run(save, path);

            using (var connection = new System.Data.Odbc.OdbcConnection(connectionString))
            {
                connection.Open();
                using var count = new System.Data.Odbc.OdbcCommand("SELECT COUNT(*) FROM documents WHERE kind = 'invoice'", connection);
                Assert.Equal(1, Convert.ToInt32(count.ExecuteScalar()));
            }
        }

        // A scan: one page holding only an image of the text.
        private string MakeScannedPdf(string name, string text)
        {
            string image = Path.Combine(_folder, name + ".png");
            using (var bitmap = new System.Drawing.Bitmap(1240, 1754))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            using (var font = new System.Drawing.Font("DejaVu Sans", 48))
            {
                bitmap.SetResolution(150, 150);
                graphics.Clear(System.Drawing.Color.White);
                graphics.DrawString(text, font, System.Drawing.Brushes.Black, 100, 200);
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            }
            string path = Path.Combine(_folder, name);
            using (var document = new PdfSharp.Pdf.PdfDocument())
            {
                var page = document.AddPage();
                using (var graphics = PdfSharp.Drawing.XGraphics.FromPdfPage(page))
                using (var picture = PdfSharp.Drawing.XImage.FromFile(image))
                    graphics.DrawImage(picture, 0, 0, page.Width.Point, page.Height.Point);
                document.Save(path);
            }
            return path;
        }

        [Fact]
        public void OcrAddsTheTextLayer()
        {
            string path = MakeScannedPdf("scan.pdf", "INVOICE 4711");
            var ocr = new TaskSettingsOCR();
            ocr.StorageManager.FolderPath = Path.Combine(_folder, "out");
            ocr.StorageManager.Filename = "searchable";

            Run(ocr, path);

            using var document = PdfDocument.Load(Path.Combine(_folder, "out", "searchable.pdf"));
            using var page = document.Pages[0];
            Assert.Contains("4711", page.Text.GetText(0, page.Text.CountChars));
        }

        [Fact]
        public void EmbeddedFileIsSavedAgainBySaveAttachments()
        {
            string path = MakePdf("in.pdf", 1);
            string note = Path.Combine(_folder, "note.txt");
            File.WriteAllText(note, "delivery note");
            var embed = new TaskSettingsEmbedAttachments();
            embed.Items.Add(new EmbedAttachmentItem { FilePath = note });
            embed.StorageManager.OverwriteOriginal = true;
            var save = new TaskSettingsSaveAttachments();
            save.StorageManager.FolderPath = Path.Combine(_folder, "attachments");

            Run(path, embed, save);

            var saved = Directory.GetFiles(Path.Combine(_folder, "attachments"));
            Assert.Single(saved);
            Assert.Equal("delivery note", File.ReadAllText(saved[0]));
        }
        // Pages with a line of real text each (an empty line gives a blank page) and optional
        // bookmarks (title, 1-based page), written by Ghostscript.
        private string MakeTextPdf(string name, string[] pages, params (string Title, int Page)[] bookmarks)
        {
            var script = new System.Text.StringBuilder("%!PS\n/Helvetica findfont 24 scalefont setfont\n");
            foreach (var text in pages)
                script.Append(text.Length > 0 ? "72 700 moveto (" + text + ") show\n" : string.Empty).Append("showpage\n");
            foreach (var bookmark in bookmarks)
                script.Append("[/Title (" + bookmark.Title + ") /Page " + bookmark.Page + " /OUT pdfmark\n");
            string scriptPath = Path.Combine(_folder, name + ".ps");
            File.WriteAllText(scriptPath, script.ToString());
            string path = Path.Combine(_folder, name);
            using (var gs = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("gs", $"-q -dNOPAUSE -dBATCH -sDEVICE=pdfwrite -dPDFSETTINGS=/prepress -sOutputFile=\"{path}\" \"{scriptPath}\"") { UseShellExecute = false }))
                gs.WaitForExit();
            return path;
        }

        private string MakeTextPdf(string name, string text) => MakeTextPdf(name, new[] { text });

        // Splits the file with the given settings and returns the parts' page counts, smallest first.
        private List<int> SplitPageCounts(string path, Action<SplittingSettings> configure)
        {
            var split = new TaskSettingsSplit();
            configure(split.SplittingSettings);
            split.StorageManager.FolderPath = Path.Combine(_folder, "parts");
            split.StorageManager.Filename = "part";

            Run(split, path);

            return Directory.GetFiles(Path.Combine(_folder, "parts"), "*.pdf")
                .Select(part => { using var document = PdfDocument.Load(part); return document.Pages.Count; }).OrderBy(x => x).ToList();
        }

        [Fact]
        public void SplitAtBlankPagesDropsThem()
        {
            string path = MakeTextPdf("in.pdf", new[] { "Alpha", "", "Beta", "Gamma" });
            Assert.Equal(new List<int> { 1, 2 }, SplitPageCounts(path, settings => settings.SplittingType = SplittingSettings.SplittingTypes.BlankPages));
        }

        [Fact]
        public void SplitAtSeparatorPagesLeavesThemOut()
        {
            string path = MakeTextPdf("in.pdf", new[] { "Alpha", "SEPARATOR", "Beta", "Gamma" });
            Assert.Equal(new List<int> { 1, 2 }, SplitPageCounts(path, settings =>
            {
                settings.SplittingType = SplittingSettings.SplittingTypes.SeparatorPageWithText;
                settings.SeparatorPageWithTextSettings.PageContains = "SEPARATOR";
            }));
        }

        [Fact]
        public void SplitByKeywordStartsAPartOnEachPageWithIt()
        {
            string path = MakeTextPdf("in.pdf", new[] { "Invoice 1", "Terms", "Terms", "Invoice 2", "Terms" });
            Assert.Equal(new List<int> { 2, 3 }, SplitPageCounts(path, settings =>
            {
                settings.SplittingType = SplittingSettings.SplittingTypes.Keywords;
                settings.FromPagesContaining = "Invoice";
            }));
        }

        [Fact]
        public void SplitByBookmarksStartsAPartAtEachBookmark()
        {
            string path = MakeTextPdf("in.pdf", new[] { "Alpha", "Beta", "Gamma" }, ("First", 1), ("Second", 3));
            Assert.Equal(new List<int> { 1, 2 }, SplitPageCounts(path, settings => settings.SplittingType = SplittingSettings.SplittingTypes.Bookmarks));
        }

        [Fact]
        public void SplitByFileSizeKeepsASmallFileWhole()
        {
            string path = MakeTextPdf("in.pdf", new[] { "Alpha", "Beta", "Gamma" });
            Assert.Equal(new List<int> { 3 }, SplitPageCounts(path, settings =>
            {
                settings.SplittingType = SplittingSettings.SplittingTypes.FileSize;
                settings.FileSizeInMB = 10;
            }));
        }

        // A profile whose one rule reads the line of text near the top of the page.
        private static Profile ProfileReadingTheTopLine()
        {
            var profile = new Profile();
            var rule = new DataExtractionRule();
            rule.General.Id = 1;
            rule.General.Name = "Number";
            rule.General.DataDetermination.TextDetermination = DataDetermination.TextDeterminations.Position;
            rule.DeterminationByPosition.PageDetermination.Type = DataPageDetermination.Types.Index;
            rule.DeterminationByPosition.AreaDetermination.Rect = new System.Drawing.Rectangle(100, 180, 500, 80);
            profile.ExtractionRules.Items.Add(rule);
            return profile;
        }

        private static float BrightnessInTheLine(string path)
        {
            using var document = PdfDocument.Load(path);
            using var page = document.Pages[0];
            using var bitmap = new PdfBitmap((int)page.Width, (int)page.Height, true);
            bitmap.FillRect(0, 0, (int)page.Width, (int)page.Height, Patagames.Pdf.FS_COLOR.White);
            page.Render(bitmap, 0, 0, (int)page.Width, (int)page.Height, PageRotate.Normal, RenderFlags.FPDF_ANNOT);
            using var image = (System.Drawing.Bitmap)bitmap.GetImage();
            return image.GetPixel(150, (int)page.Height - 706).GetBrightness();
        }

        [Fact]
        public void RedactTextBlacksOutTheExtractedText()
        {
            string path = MakeTextPdf("in.pdf", "Invoice 4711");
            var redact = new TaskSettingsRedactText();
            redact.Items.Add(new PDFShared.Classes._TaskSettings.RedactTextItem(1));
            redact.StorageManager.FolderPath = Path.Combine(_folder, "out");
            redact.StorageManager.Filename = "redacted";

            Run(ProfileReadingTheTopLine(), path, redact);

            // The line's area is painted over: a spot between the letters turns black.
            Assert.True(BrightnessInTheLine(path) > 0.5f);
            Assert.True(BrightnessInTheLine(Path.Combine(_folder, "out", "redacted.pdf")) < 0.2f);
        }

        [Fact]
        public void CreateZugferdEmbedsTheInvoiceXml()
        {
            string path = MakePdf("in.pdf", 1);
            string xml = Path.Combine(_folder, "invoice.xml");
            File.WriteAllText(xml, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Invoice><Number>4711</Number></Invoice>");
            var zugferd = new TaskSettingsCreateZugferd();
            zugferd.ZugferdSettings.XmlFilePath = xml;
            zugferd.StorageManager.OverwriteOriginal = true;
            var save = new TaskSettingsSaveAttachments();
            save.StorageManager.FolderPath = Path.Combine(_folder, "attachments");

            Run(path, zugferd, save);

            var saved = Directory.GetFiles(Path.Combine(_folder, "attachments"));
            Assert.Single(saved);
            Assert.Contains("<Number>4711</Number>", File.ReadAllText(saved[0]));
        }

        [Fact]
        public void AnExistingTargetIsKeptOnCancelAndNumberedOnAddNumbering()
        {
            string path = MakePdf("in.pdf", 2);
            string target = Path.Combine(_folder, "copies", "copied.pdf");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.WriteAllText(target, "older file");

            var cancel = new TaskSettingsCopy();
            cancel.StorageManager.FolderPath = Path.GetDirectoryName(target);
            cancel.StorageManager.Filename = "copied";
            cancel.StorageManager.ExistsOption = StorageManager.FileExistsOption.Cancel;
            Run(cancel, path);
            Assert.Equal("older file", File.ReadAllText(target));
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(target)));

            var numbered = new TaskSettingsCopy();
            numbered.StorageManager.FolderPath = Path.GetDirectoryName(target);
            numbered.StorageManager.Filename = "copied";
            numbered.StorageManager.ExistsOption = StorageManager.FileExistsOption.AddNumbering;
            Run(numbered, path);
            Assert.Equal("older file", File.ReadAllText(target));
            Assert.Equal(2, Directory.GetFiles(Path.GetDirectoryName(target)).Length);
        }

        [Fact]
        public void ReplaceContentWritesTheNewTextInPlaceOfTheExtractedOne()
        {
            string path = MakeTextPdf("in.pdf", "Invoice 4711");
            var replace = new TaskSettingsReplaceContent();
            replace.Replacements.Add(PDFShared.Classes._TaskSettings.ReplacementItem.CreateFixedText(1, "0815"));
            replace.StorageManager.FolderPath = Path.Combine(_folder, "out");
            replace.StorageManager.Filename = "replaced";

            Run(ProfileReadingTheTopLine(), path, replace);

            using var document = PdfDocument.Load(Path.Combine(_folder, "out", "replaced.pdf"));
            using var page = document.Pages[0];
            // The stand-in's redaction paints over the old text and leaves it in the text layer
            // (README): each new digit is drawn on the old line, and where the old number stood
            // the page is blank.
            string text = page.Text.GetText(0, page.Text.CountChars);
            using var bitmap = new PdfBitmap((int)page.Width, (int)page.Height, true);
            bitmap.FillRect(0, 0, (int)page.Width, (int)page.Height, Patagames.Pdf.FS_COLOR.White);
            page.Render(bitmap, 0, 0, (int)page.Width, (int)page.Height, PageRotate.Normal, RenderFlags.FPDF_ANNOT);
            using var image = (System.Drawing.Bitmap)bitmap.GetImage();
            bool HasInk(int index)
            {
                var box = page.Text.GetCharBox(index);
                for (int x = (int)box.left; x < box.right; x++)
                    for (int y = (int)(page.Height - box.top); y < page.Height - box.bottom; y++)
                        if (image.GetPixel(x, y).GetBrightness() < 0.5f)
                            return true;
                return false;
            }
            int oldAt = text.IndexOf("4711"), newAt = text.IndexOf("0815");
            Assert.True(newAt >= 0);
            Assert.All(Enumerable.Range(newAt, 4), index => Assert.True(HasInk(index)));
            Assert.All(Enumerable.Range(oldAt, 4), index => Assert.False(HasInk(index)));
        }

        [Fact]
        public void DeleteReportsItsFailureWhenThereIsNoRecycleBin()
        {
            // The task always sends the file to Windows' recycle bin (shell32), which this host
            // lacks: the file stays and the task reports the error.
            string path = MakePdf("in.pdf", 1);

            var delete = Run(new Profile(), path, new TaskSettingsDelete()).ProcessedItems.Single().DataListDelete.Single();

            Assert.True(File.Exists(path));
            Assert.Equal(TaskData.TaskProcessStatus.Error, delete.ProcessStatus);
            Assert.Contains("shell32", delete.ErrorMessage);
        }

        // The history of processed files that the processor writes each file into runs hidden SQL, so the
        // test joins the processor's steps for a file from the profile loop to the no-match actions.
        [Fact]
        public void FileTheFilterRejectsIsMovedToTheProfilesNoMatchFolder()
        {
            using var files = new TestFiles();
            string path = MakePdf("in.pdf", 1), noMatchFolder = files.PathOf("nomatch");
            var profile = new Profile();
            profile.General.Active = true;
            profile.MonitoredFolders.Paths.Add(_folder);
            profile.Filter.FILE_Name = "order";
            profile.SubsequentOperations.MoveFilesNotMatchingFilterCriteria = true;
            profile.SubsequentOperations.PathForFilesNotMatchingFilterCriteria = noMatchFolder;
            var profiles = new Profiles();
            profiles.Add(profile);
            profiles.Save();

            var processData = new ProcessData(ProcessedItem.ItemProcessType.Regular, ProcessData.ProcessScopes.Primary, null, new List<SimpleFileInfo>());
            var taskObjects = new TaskObjects { PDFInfo = new PDFInfo(path, 1, out _), ProcessDate = DateTime.Now, DataExtractionManager = new DataExtractionManager(), FolderPath = _folder };
            processData.PDFInfo = taskObjects.PDFInfo;
            new ProfileIterator(processData, taskObjects).RunTasks(null);
            SubsequentOperationsProcessor.ApplyActionsOnNoMatch(processData, new ProcessedItem { IsNoMatch = true }, out bool moved, out _);

            Assert.True(moved);
            Assert.True(File.Exists(Path.Combine(noMatchFolder, "in.pdf")));
        }

        [Fact]
        public void SplitPartsAreNamedWithTheirNumberPaddedWithZeros()
        {
            string path = MakePdf("in.pdf", 3);
            var split = new TaskSettingsSplit();
            split.SplittingSettings.SplittingType = SplittingSettings.SplittingTypes.NumberOfPages;
            split.SplittingSettings.NumberOfPages = 1;
            split.StorageManager.FolderPath = Path.Combine(_folder, "parts");
            split.StorageManager.Filename = "part_<SplittingNumberWithLeadingZeros3>";

            Run(split, path);

            var names = Directory.GetFiles(Path.Combine(_folder, "parts"), "*.pdf").Select(Path.GetFileName).OrderBy(name => name);
            Assert.Equal(["part_001.pdf", "part_002.pdf", "part_003.pdf"], names);
        }
    }
}
