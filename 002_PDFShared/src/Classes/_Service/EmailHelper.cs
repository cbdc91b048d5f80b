using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using HtmlAgilityPack;
using MimeKit;
using MimeKit.Utils;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// What the e-mail senders share: the recipients, the subject and body with placeholders
    /// filled, the files to attach and the temp folder for attachment copies.
    /// </summary>
    public static class EmailHelper
    {
        private const string cAttachmentTempFolderName = "EmailAttachments";

        #region Recipients

        /// <summary>
        /// The recipient text of the task: the fixed address, the placeholder filled from the
        /// extracted data, or the address found for it in the CSV file.
        /// </summary>
        public static string GetRecipientEmailAddress(TaskSettingsSendEmail settings, List<DataExtractionResult> extractionResults)
        {
            switch (settings.RecipientType)
            {
                case TaskSettingsSendEmail.RecipientTypes.Placeholder:
                    return RecipientListHelper.GetWithPlaceholdersReplaced(DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(settings.RecipientPlaceholder ?? string.Empty, extractionResults));
                case TaskSettingsSendEmail.RecipientTypes.CSV:
                    (string PlaceholderValue, string EmailAddressValue) values = (string.Empty, string.Empty);
                    return GetRecipientEmailAddressByCSV(settings, extractionResults, ref values);
                default:
                    return RecipientListHelper.GetWithPlaceholdersReplaced(settings.RecipientFixedEmailAddress ?? string.Empty);
            }
        }

        /// <summary>
        /// Fills the placeholder from the extracted data and looks it up in the placeholder column
        /// of the CSV file; the e-mail column of the first matching row is the recipient. values
        /// gets both fields of that row. Throws when the file cannot be read or no row matches.
        /// </summary>
        public static string GetRecipientEmailAddressByCSV(TaskSettingsSendEmail settings, List<DataExtractionResult> extractionResults, ref (string PlaceholderValue, string EmailAddressValue) values)
        {
            string placeholderValue = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(settings.RecipientPlaceholder ?? string.Empty, extractionResults).Trim();
            string delimiter = string.IsNullOrEmpty(settings.RecipientCSVDelimiter) ? CultureInfo.CurrentCulture.TextInfo.ListSeparator : settings.RecipientCSVDelimiter;
            int placeholderIndex = settings.RecipientCSVIndexPlaceholder - 1;
            int emailIndex = settings.RecipientCSVIndexEmailAddress - 1;

            foreach (string line in File.ReadAllLines(settings.RecipientCSVFilePath, Encoding.Default))
            {
                string[] fields = line.Split(new[] { delimiter }, StringSplitOptions.None).Select(f => f.Trim().Trim('"').Trim()).ToArray();
                if (placeholderIndex < 0 || emailIndex < 0 || fields.Length <= Math.Max(placeholderIndex, emailIndex))
                    continue;

                if (string.Equals(fields[placeholderIndex], placeholderValue, StringComparison.CurrentCultureIgnoreCase))
                {
                    values = (fields[placeholderIndex], fields[emailIndex]);
                    return fields[emailIndex];
                }
            }

            throw new Exception(SharedGlobalStrings.UngültigeEmpfängerEMailAdresse + placeholderValue);
        }

        /// <summary>
        /// The addresses of a recipient text separated by commas or semicolons.
        /// </summary>
        public static List<MailboxAddress> ParseRecipientList(string recipients)
        {
            return (recipients ?? string.Empty)
                .Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(r => r.Trim())
                .Where(r => r.Length > 0)
                .Select(ParseRecipient)
                .ToList();
        }

        public static MailboxAddress ParseRecipient(string recipient)
        {
            return MailboxAddress.Parse(recipient.Trim());
        }

        #endregion

        #region Texts

        /// <summary>
        /// The text with the document property placeholders and then the data placeholders filled.
        /// </summary>
        public static string GetTextWithPlaceholdersReplaced(string text, TaskObjects taskObjects)
        {
            if (string.IsNullOrEmpty(text))
                return text ?? string.Empty;

            text = PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(text, taskObjects.PDFInfo, taskObjects.ProcessDate);
            return DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(text, taskObjects.ExtractionResults);
        }

        /// <summary>
        /// The local image files the HTML body refers to, each with a new content id (in the same
        /// order), so they can be embedded and referred to as cid:.
        /// </summary>
        public static void GetImageContentIDs(string html, out Queue<string> contentIDs, out IEnumerable<string> imagePaths)
        {
            var document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(html ?? string.Empty);

            List<string> paths = document.DocumentNode.Descendants("img")
                .Select(e => e.GetAttributeValue("src", null))
                .Where(s => !string.IsNullOrEmpty(s) && File.Exists(s))
                .Distinct()
                .ToList();

            contentIDs = new Queue<string>(paths.Select(_ => MimeUtils.GenerateMessageId()));
            imagePaths = paths;
        }

        #endregion

        #region Attachments

        public static bool ContainsFile(IEnumerable<string> files, string file)
        {
            string fullPath = GetFullPathOrSame(file);
            return files.Any(f => string.Equals(GetFullPathOrSame(f), fullPath, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The files the mail is sent for: the whole primary group when a file group is processed
        /// together, otherwise the current file.
        /// </summary>
        public static List<string> GetRawPrimaryFiles(Profile profile, List<SubgroupInfo> subgroupInfos, string currentPath)
        {
            SubgroupInfo primary = subgroupInfos?.FirstOrDefault(s => s.Ordinality == SubgroupInfo.Ordinalities.Primary);
            if (primary != null && !profile.FileGroup.ProcessFilesIndividually)
                return primary.Files.ToList();

            return new List<string> { currentPath };
        }

        /// <summary>
        /// Whether the current file is the one its group's mail is sent for: with a file group
        /// processed together only its first file sends, otherwise every file.
        /// </summary>
        public static bool GetIsPrimaryFile(TaskObjects taskObjects, out string errorMessage)
        {
            errorMessage = string.Empty;
            string currentPath = taskObjects.PDFInfo.CurrentPath.GetFullPath();
            List<string> primaryFiles = GetRawPrimaryFiles(taskObjects.Profile, taskObjects.SubgroupInfos, currentPath);
            return primaryFiles.Count == 0 || ContainsFile(primaryFiles.Take(1), currentPath) || !ContainsFile(primaryFiles, currentPath);
        }

        /// <summary>
        /// The primary files to attach, renamed copies where the task asks for plain file names.
        /// </summary>
        public static bool GetPrimaryFiles(TaskObjects taskObjects, List<string> tempFilesToDelete, out string errorMessage, out List<string> files)
        {
            files = GetRawPrimaryFiles(taskObjects.Profile, taskObjects.SubgroupInfos, taskObjects.PDFInfo.CurrentPath.GetFullPath());
            return GetCheckedFiles(taskObjects, tempFilesToDelete, ref files, out errorMessage);
        }

        /// <summary>
        /// The files of the secondary subgroups the task attaches.
        /// </summary>
        public static List<string> GetFileGroupAttachmentFiles(TaskSettingsSendEmail settings, List<SubgroupInfo> subgroupInfos)
        {
            return (subgroupInfos ?? new List<SubgroupInfo>())
                .Where(s => s.Ordinality == SubgroupInfo.Ordinalities.Secondary && settings.FileGroupAttachments.Contains(s.Profile.General.SecondaryId))
                .SelectMany(s => s.Files)
                .ToList();
        }

        /// <summary>
        /// The further files to attach: those of the chosen secondary subgroups, the named files of
        /// the source folder and the files the dynamic attachments find.
        /// </summary>
        public static bool GetSecondaryFiles(TaskObjects taskObjects, List<string> tempFilesToDelete, out string errorMessage, out List<string> files)
        {
            errorMessage = string.Empty;
            var settings = (TaskSettingsSendEmail)taskObjects.Task;
            files = GetFileGroupAttachmentFiles(settings, taskObjects.SubgroupInfos);

            string sourceFolder = Path.GetDirectoryName(taskObjects.PDFInfo.CurrentPath.GetFullPath());
            foreach (string pattern in settings.OtherFilesFromSourceFolder.Where(p => !string.IsNullOrWhiteSpace(p)))
            {
                var found = files;
                files.AddRange(Directory.GetFiles(sourceFolder, pattern).Where(f => !ContainsFile(found, f)));
            }

            if (settings.DynamicAttachments.Any())
            {
                if (!new DynamicAttachmentManager(settings.DynamicAttachments, taskObjects).TryGetFileList(out List<string> dynamicFiles, out errorMessage))
                    return false;
                files.AddRange(dynamicFiles);
            }

            return GetCheckedFiles(taskObjects, tempFilesToDelete, ref files, out errorMessage);
        }

        /// <summary>
        /// For each file a copy whose name holds only plain letters, digits and '-', '_', '.',
        /// or the file itself where its name already does. Copies are added to tempFilesToDelete.
        /// </summary>
        public static List<string> GetWithNormalizedFileNames(List<string> tempFilesToDelete, List<string> files)
        {
            var result = new List<string>();
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string normalizedName = GetNormalizedFileName(name);
                if (normalizedName == name)
                {
                    result.Add(file);
                    continue;
                }

                string folder = Path.Combine(GetAttachmentTempFolderPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                string copy = Path.Combine(folder, normalizedName);
                File.Copy(file, copy);
                tempFilesToDelete.Add(copy);
                result.Add(copy);
            }
            return result;
        }

        public static string GetAttachmentTempFolderPath()
        {
            return Path.Combine(AppData.GetTempDirectory(), cAttachmentTempFolderName);
        }

        /// <summary>
        /// Deletes attachment copies older than the given number of hours, and folders left empty.
        /// </summary>
        public static void CleanupStaleTempFiles(int hours)
        {
            string folder = GetAttachmentTempFolderPath();
            if (!Directory.Exists(folder))
                return;

            DateTime limit = DateTime.UtcNow.AddHours(-hours);
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                if (File.GetLastWriteTimeUtc(file) < limit)
                    FileHelper.TryDeleteFile(file);
            }

            foreach (string directory in Directory.GetDirectories(folder))
            {
                try
                {
                    if (!Directory.EnumerateFileSystemEntries(directory).Any())
                        Directory.Delete(directory);
                }
                catch (IOException)
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Waits the configured pause after a task sent a mail (includeQueuedMails) or a
        /// notification was sent, the longer one where both apply.
        /// </summary>
        public static void PauseAfterSendingEmail(bool includeQueuedMails, bool notificationSent)
        {
            int seconds = 0;
            OptionsTransmissions transmissions = Options.Instance.Transmissions;
            OptionsNotifications notifications = Options.Instance.Notifications;

            if (includeQueuedMails && transmissions.PauseAfterSending)
                seconds = Math.Max(seconds, transmissions.PauseInSeconds);
            if (notificationSent && notifications.PauseAfterSending)
                seconds = Math.Max(seconds, notifications.PauseInSeconds);

            if (seconds > 0)
                Thread.Sleep(TimeSpan.FromSeconds(seconds));
        }

        private static bool GetCheckedFiles(TaskObjects taskObjects, List<string> tempFilesToDelete, ref List<string> files, out string errorMessage)
        {
            errorMessage = string.Empty;
            List<string> missing = files.Where(f => !File.Exists(f)).ToList();
            if (missing.Any())
            {
                errorMessage = SharedGlobalStrings.FolgendeAnhängeWurdenNichtGefunden + ":" + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, missing);
                return false;
            }

            if ((taskObjects.Task as TaskSettingsSendEmail)?.ReplaceSpecialCharactersInAttachmentNames == true)
                files = GetWithNormalizedFileNames(tempFilesToDelete, files);
            return true;
        }

        private static string GetNormalizedFileName(string name)
        {
            var builder = new StringBuilder();
            foreach (char c in name)
            {
                switch (c)
                {
                    case 'ä': builder.Append("ae"); break;
                    case 'ö': builder.Append("oe"); break;
                    case 'ü': builder.Append("ue"); break;
                    case 'Ä': builder.Append("Ae"); break;
                    case 'Ö': builder.Append("Oe"); break;
                    case 'Ü': builder.Append("Ue"); break;
                    case 'ß': builder.Append("ss"); break;
                    default:
                        builder.Append(c < 128 && (char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '.') ? c : '_');
                        break;
                }
            }
            return builder.ToString();
        }

        private static string GetFullPathOrSame(string path)
        {
            try
            {
                return Path.GetFullPath(path);
            }
            catch (Exception)
            {
                return path ?? string.Empty;
            }
        }

        /// <summary>
        /// The text with the document property placeholders and then the data placeholders filled, from
        /// the values a processing preview holds.
        /// </summary>
        public static string GetTextWithPlaceholdersReplaced(string text, List<DataExtractionResult> extractionResults, PDFInfo pdfInfo, DateTime processDate)
        {
            return GetTextWithPlaceholdersReplaced(text, new TaskObjects { ExtractionResults = extractionResults, PDFInfo = pdfInfo, ProcessDate = processDate });
        }
    }
}
