/*
 * Keeps unsent email drafts on disk as file pairs named by the draft id, a MIME message (.eml) and
 * its JSON metadata, and sends them later through the SMTP or Exchange Online sender. After a send
 * attempt, a notification is written twice to a separate directory, once with a .receive suffix
 * and once with a .send suffix. ProcessDraftSentNotifications consumes the copy for a given
 * suffix, updates the linked task data of a PDFInfo record and deletes that file. Stored send
 * settings are merged with the current options, so a draft whose stored password is legacy or
 * empty borrows the current credentials when account type, host and user match.
 */
using PDFShared.Classes._Options;
using MimeKit;
using Newtonsoft.Json;
using System.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using AppCryptography;
using static PDFShared.Classes._Options.SendSettings;

namespace PDFShared.Classes._Service
{
    public class EmailDraftManager
    {
        private EmailDraftManager() { }
        /// <summary>
        /// Shared single instance; the private constructor prevents creating others.
        /// </summary>
        public static readonly EmailDraftManager Instance = new EmailDraftManager();

        /// <summary>
        /// Writes the .eml first and the .json second, overwriting any files with the same id.
        /// GetDrafts lists a draft only when both files exist, while GetDraftCount counts .eml
        /// files alone.
        /// </summary>
        public void SaveDraft(MimeMessage message, EmailDraftMetadata metadata)
        {
            string dir = AppData.GetDraftsDirectory();
            Directory.CreateDirectory(dir);

            string emlPath = Path.Combine(dir, $"{metadata.Id}.eml");
            string metaPath = Path.Combine(dir, $"{metadata.Id}.json");

            using (var stream = File.Create(emlPath))
                message.WriteTo(stream);

            string json = JsonConvert.SerializeObject(metadata, Formatting.Indented);
            File.WriteAllText(metaPath, json);
        }

        /// <summary>
        /// Enumerates metadata files, not message files. A file that fails to read or parse is
        /// logged and skipped, and metadata whose .eml is gone is dropped. The result is ordered
        /// newest CreatedAt first.
        /// </summary>
        public List<EmailDraftMetadata> GetDrafts()
        {
            string dir = AppData.GetDraftsDirectory();
            if (!Directory.Exists(dir))
                return new List<EmailDraftMetadata>();

            var metaFiles = Directory.GetFiles(dir, "*.json");
            var drafts = new List<EmailDraftMetadata>();

            foreach (var metaFile in metaFiles)
            {
                try
                {
                    var json = File.ReadAllText(metaFile);
                    var data = JsonConvert.DeserializeObject<EmailDraftMetadata>(json);
                    // Pairs by the Id stored inside the JSON, not by the JSON file name.
                    if (data != null && File.Exists(Path.Combine(dir, $"{data.Id}.eml")))
                        drafts.Add(data);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }
            return drafts.OrderByDescending(d => d.CreatedAt).ToList();
        }

        /// <summary>
        /// MimeMessage.Load throws when the .eml is missing; SendDraft's catch turns that into a
        /// send error.
        /// </summary>
        public MimeMessage LoadMessage(EmailDraftMetadata metadata)
        {
            string emlPath = Path.Combine(AppData.GetDraftsDirectory(), $"{metadata.Id}.eml");
            return MimeMessage.Load(emlPath);
        }

        /// <summary>
        /// Performs the same two writes as SaveDraft but does not create the directory, so
        /// File.Create throws if the drafts directory does not exist yet.
        /// </summary>
        public void SaveMessage(EmailDraftMetadata metadata, MimeMessage message)
        {
            string dir = AppData.GetDraftsDirectory();

            string emlPath = Path.Combine(dir, $"{metadata.Id}.eml");
            string metaPath = Path.Combine(dir, $"{metadata.Id}.json");

            using (var stream = File.Create(emlPath))
                message.WriteTo(stream);

            string json = JsonConvert.SerializeObject(metadata, Formatting.Indented);
            File.WriteAllText(metaPath, json);
        }

        /// <summary>
        /// Rewrites only the three link fields of an existing metadata file. A missing file is
        /// ignored, and read or parse errors are logged rather than thrown. These fields decide
        /// whether SaveSentNotification writes anything.
        /// </summary>
        public void UpdateMetadataReferences(string draftId, int pdfInfoId, Guid processedItemId, int taskDataIndex)
        {
            try
            {
                string metaPath = Path.Combine(AppData.GetDraftsDirectory(), $"{draftId}.json");
                if (!File.Exists(metaPath))
                    return;

                var data = JsonConvert.DeserializeObject<EmailDraftMetadata>(File.ReadAllText(metaPath));
                if (data != null)
                {
                    data.PDFInfoId = pdfInfoId;
                    data.ProcessedItemId = processedItemId;
                    data.TaskDataIndex = taskDataIndex;
                    File.WriteAllText(metaPath, JsonConvert.SerializeObject(data, Formatting.Indented));
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        public void DeleteDraft(EmailDraftMetadata metadata)
        {
            string dir = AppData.GetDraftsDirectory();
            FileHelper.TryDeleteFile(Path.Combine(dir, $"{metadata.Id}.eml"));
            FileHelper.TryDeleteFile(Path.Combine(dir, $"{metadata.Id}.json"));
        }

        /// <summary>
        /// Counts .eml files, so it can differ from GetDrafts().Count; a listing error yields 0.
        /// </summary>
        public int GetDraftCount()
        {
            string dir = AppData.GetDraftsDirectory();
            if (!Directory.Exists(dir))
                return 0;

            try
            {
                return Directory.GetFiles(dir, "*.eml").Length;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// An explicit overrideSendSettings wins; otherwise the draft's stored settings are
        /// normalized against the current options. Every outcome passes through
        /// SaveSentNotification: success, an unsupported account type, or any exception. The draft
        /// files are deleted only after the sender returns without throwing; on failure they stay
        /// and errorMsg holds the message.
        /// </summary>
        public bool SendDraft(EmailDraftMetadata metadata,
                              OptionsTransmissions overrideSendSettings,
                              out string errorMsg)
        {
            errorMsg = string.Empty;
            MimeMessage? message = null;
            bool success = false;
            try
            {
                message = LoadMessage(metadata);

                // If the override and the stored settings are both null, the dereference below
                // throws, and the catch handles it like any other send failure.
                var sendSettings = overrideSendSettings ?? NormalizeSendSettings(metadata.SendSettings, Options.Instance.Transmissions);

                if (sendSettings!.AccountType == AccountTypes.SMTP)
                {
                    EmailSenderSMTP.SendExistingMessage(message, sendSettings);
                }
                else if (sendSettings.AccountType == AccountTypes.ExchangeOnline)
                {
                    EmailSenderExchangeOnline.SendExistingMessage(message, sendSettings);
                }
                else
                {
                    // Any other account type is refused without sending. The notification is
                    // written here because the early return skips the one at the end.
                    errorMsg = SharedGlobalStrings.EntwurfsVersandNichtUnterstuetztFuerOutlook;
                    SaveSentNotification(metadata, false, errorMsg, message);
                    return false;
                }

                success = true;

                DeleteDraft(metadata);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                errorMsg = ExceptionMessageHelper.GetTaskErrorMessage(ex);
            }

            SaveSentNotification(metadata, success, errorMsg, message);

            return success;
        }

        /// <summary>
        /// Joins addresses with commas inside each of To, Cc and Bcc, and with semicolons between
        /// groups, leaving out empty Cc or Bcc. Example: To a@x, b@x and Bcc c@x give "a@x, b@x;
        /// c@x".
        /// </summary>
        private static string GetRecipientsString(MimeMessage? message)
        {
            if (message == null) return string.Empty;

            var to = string.Join(", ", message.To.Mailboxes.Select(m => m.Address));
            var cc = string.Join(", ", message.Cc.Mailboxes.Select(m => m.Address));
            var bcc = string.Join(", ", message.Bcc.Mailboxes.Select(m => m.Address));

            var parts = to;
            if (!string.IsNullOrEmpty(cc)) parts += "; " + cc;
            if (!string.IsNullOrEmpty(bcc)) parts += "; " + bcc;
            return parts;
        }

        private void SaveSentNotification(EmailDraftMetadata metadata, bool success, string errorMsg, MimeMessage? message)
        {
            // Writes nothing when the draft is not linked to a processed item, that is, when
            // PDFInfoId is negative or ProcessedItemId is empty.
            if (metadata.PDFInfoId < 0 || metadata.ProcessedItemId == Guid.Empty) return;
            try
            {
                var notification = new DraftSentNotification
                {
                    PDFInfoId = metadata.PDFInfoId,
                    ProcessedItemId = metadata.ProcessedItemId,
                    TaskDataIndex = metadata.TaskDataIndex,
                    Success = success,
                    ErrorMessage = errorMsg,
                    RecipientEmailAddress = GetRecipientsString(message),
                    ProfileId = metadata.ProfileId,
                    FilePath = metadata.FilePath
                };
                string dir = AppData.GetDraftSentNotificationsDirectory();
                Directory.CreateDirectory(dir);
                // Both copies share one random base name and identical content. Each processing
                // call filters by its suffix and deletes only its own copy, so the two are
                // consumed independently.
                string baseName = Guid.NewGuid().ToString();
                string json = JsonConvert.SerializeObject(notification, Formatting.Indented);
                File.WriteAllText(Path.Combine(dir, baseName + ".receive.json"), json);
                File.WriteAllText(Path.Combine(dir, baseName + ".send.json"), json);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// For each file with the given suffix, finds the PDFInfo through getPdfInfo, the processed
        /// item by id and the email task data by index, then clears the draft flag. On failure it
        /// also marks the task as error with the message and, if requested, runs the profile's
        /// error actions, then saves through savePdfInfo. The finally block deletes the file
        /// whether it was applied, unmatched or unparsable, so each notification is tried only
        /// once.
        /// </summary>
        public static void ProcessDraftSentNotifications(string suffix, Func<int, PDFInfo?> getPdfInfo, Action<PDFInfo> savePdfInfo, bool sendNotificationsOnError = false)
        {
            string dir = AppData.GetDraftSentNotificationsDirectory();
            if (!Directory.Exists(dir)) return;
            foreach (string file in Directory.GetFiles(dir, "*" + suffix + ".json"))
            {
                try
                {
                    string json = File.ReadAllText(file);
                    var notification = JsonConvert.DeserializeObject<DraftSentNotification>(json);
                    if (notification != null)
                    {
                        var pdfInfo = getPdfInfo(notification.PDFInfoId);
                        if (pdfInfo != null)
                        {
                            var item = pdfInfo.ProcessedItems.FirstOrDefault(ci => ci.Id == notification.ProcessedItemId);
                            // An out-of-range index or an unknown item means nothing is changed or
                            // saved, but the file is still deleted.
                            if (item != null && notification.TaskDataIndex >= 0 && notification.TaskDataIndex < item.DataListSendEmail.Count)
                            {
                                var taskData = item.DataListSendEmail[notification.TaskDataIndex];
                                taskData.SavedAsDraft = false;
                                if (!notification.Success)
                                {
                                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                                    taskData.ErrorMessage = notification.ErrorMessage;
                                    if (sendNotificationsOnError)
                                        TryExecuteProfileActionsOnError(notification, pdfInfo, item);
                                }
                                savePdfInfo(pdfInfo);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
                finally
                {
                    FileHelper.TryDeleteFile(file);
                }
            }
        }

        /// <summary>
        /// Reloads profiles from Profiles.xml and finds the one matching the notification's profile
        /// id. If that profile moves error files and the source file still exists, the file goes to
        /// the profile's error folder. If error notification is enabled with recipients, an error
        /// mail is sent. Failures are logged and swallowed, so the caller keeps processing other
        /// notifications.
        /// </summary>
        private static void TryExecuteProfileActionsOnError(DraftSentNotification notification, PDFInfo pdfInfo, ProcessedItem item)
        {
            try
            {
                if (notification.ProfileId < 0 || string.IsNullOrEmpty(notification.FilePath)) return;
                var serializer = new Serializer(AppData.GetAppDataPath("Profiles.xml"));
                if (!serializer.Load(out Profiles? data) || data?.List == null) return;
                var prof = data.List.FirstOrDefault(p => p.General.Id == notification.ProfileId);
                if (prof != null && prof.SubsequentOperations?.MoveFilesCausingAnyErrors == true
                                 && !string.IsNullOrEmpty(prof.SubsequentOperations.PathForFilesCausingAnyErrors)
                                 && File.Exists(notification.FilePath))
                {
                    FileHelper.MoveFileReportErrors(notification.FilePath, prof.SubsequentOperations.PathForFilesCausingAnyErrors,
                        item, pdfInfo, out _, out _);
                }
                if (prof != null && prof.Notification?.NotifyOnError == true
                                 && !string.IsNullOrWhiteSpace(prof.Notification.RecipientsOnError))
                {
                    Notification.DoSendMail(pdfInfo, item, TaskDataNotify.NotificationTypes.Error, prof.Notification.RecipientsOnError, null);
                }
            }
            catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }
        }

        /// <summary>
        /// Returns the draft's settings unchanged unless both objects are present and describe the
        /// same account: same type, and host and user name equal ignoring case, with null treated
        /// as empty. Example: a draft and current options for the same SMTP host and user, where
        /// the draft password is empty. The result then carries the current password and credential
        /// target, and takes every other field from the draft.
        /// </summary>
        internal static OptionsTransmissions? NormalizeSendSettings(OptionsTransmissions? draftSendSettings, OptionsTransmissions? currentSendSettings)
        {
            var draftSend = draftSendSettings;
            var currentSend = currentSendSettings;

            if (draftSend == null || currentSend == null)
                return draftSend;

            if (draftSend.AccountType != currentSend.AccountType ||
                !string.Equals(draftSend.Host ?? String.Empty, currentSend.Host ?? String.Empty, StringComparison.OrdinalIgnoreCase) ||
                !string.Equals(draftSend.UserName ?? String.Empty, currentSend.UserName ?? String.Empty, StringComparison.OrdinalIgnoreCase))
            {
                return draftSend;
            }

            bool useCurrentPassword =
                PasswordMigrationHelper.IsLegacyOrEmptyValue(draftSend.Password, draftSend.CredentialTarget, CredentialManagerHelper.FreefaxSMTPCertificatePasswordTarget);
            // The S/MIME password is borrowed only when the certificate path also matches, because
            // that password belongs to a specific certificate file.
            bool useCurrentSmimePassword =
                PasswordMigrationHelper.IsLegacyOrEmptyValue(draftSend.SMIMECertificatePassword, draftSend.SMIMECredentialTarget, CredentialManagerHelper.FreefaxSMIMECertificatePasswordTarget) &&
                string.Equals(draftSend.SMIMECertificatePath ?? String.Empty, currentSend.SMIMECertificatePath ?? String.Empty, StringComparison.OrdinalIgnoreCase);

            if (!useCurrentPassword && !useCurrentSmimePassword)
                return draftSend;

            // The merged values are written to the object GetObjectCopy returns, not to draftSend
            // itself.
            var merged = Serializer.GetObjectCopy(draftSend);

            if (useCurrentPassword)
            {
                merged.Password         = currentSend.Password;
                merged.CredentialTarget = currentSend.CredentialTarget;
            }

            if (useCurrentSmimePassword)
            {
                merged.SMIMECertificatePassword = currentSend.SMIMECertificatePassword;
                merged.SMIMECredentialTarget    = currentSend.SMIMECredentialTarget;
            }

            return merged;
        }
    }
}
