/*
 * Builds MimeKit email messages and hands each one to SendMimeMessage. GetResponseFormatted then
 * shortens the raw server reply. SendWithSMTPClient drives the task path: it picks custom or
 * global send settings, lets BuildMimeMessage assemble recipients, body, linked images,
 * attachments and an optional S/MIME signature, then sends the message and marks the task
 * successful. Errors while building are written into the task data's ProcessStatus and
 * ErrorMessage and end with a null message, whereas SendPlainTextMessage and SendHTMLMessage throw
 * instead. Every attached path is recorded in the task data so that later attachment stages can
 * skip duplicates, and temporary files created on the way are appended to the caller's deletion
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using MimeKit.Utils;
using PDFShared._Helpers;
using PDFShared.Classes._Options;

namespace PDFShared.Classes._Service
{
    public partial class EmailSenderSMTP
    {        /// <summary>
             /// Gibt die Wartezeit (in Millisekunden) bis zum Sendevorgang an. 
             /// </summary>
        internal static int sendWaitTime = 20000;

        /// <summary>
        /// Turns the settings' try-style password lookup into an exception whose message is the
        /// error text from TryGetPassword; on success the plaintext password is returned.
        /// </summary>
        private static string GetPasswordOrThrow(SendSettings settings)
        {
            if (!settings.TryGetPassword(out var plaintextPassword, out var error))
                throw new InvalidOperationException(error);

            return plaintextPassword;
        }
        /// <summary>
        /// Erstellt eine neue E-Mail und sendet sie an die Adresse im taskData.RecipientEmailAddress-Feld.
        /// Die Methode wirft bei Fehlern keine Exception, sondern gibt den Fehler im Response-Feld der taskData-Instanz sowie in data.json an.
        /// </summary>
        /// <param name="taskObjects"></param>
        /// <param name="taskData"></param>
        /// <param name="taskSettings"></param>
        public static void SendWithSMTPClient(TaskObjects taskObjects, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, List<string> tempFilesToDelete)
        {
            // Per-task custom settings replace the global transmission options only when
            // UseCustomSendSettings is set; otherwise the shared Options instance is used.
            var sendOptions = taskSettings.UseCustomSendSettings ? taskSettings.CustomSendSettings : Options.Instance.Transmissions;

            var message = BuildMimeMessage(taskObjects, taskData, taskSettings, sendOptions, tempFilesToDelete);
            // BuildMimeMessage returns null after recording an error in taskData, so sending stops
            // here and the status stays Error; the status check also stops the send when an error
            // was set without a null result.
            if (message == null || taskData.ProcessStatus == TaskData.TaskProcessStatus.Error) return;

            // Exceptions from sending are not caught in this method, so they reach the caller and
            // neither EmailSent nor the Success status is set.
            var rawResponse = SendMimeMessage(message, sendOptions);
            var response = GetResponseFormatted(rawResponse);

            taskData.Response = response;

            taskObjects.EmailSent = true;
            taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
        }

        /// <summary>
        /// Assembles the complete message for a task: sender and To/Cc/Bcc lists, subject and body
        /// with placeholders replaced, attachments in three stages, RFC 2047 attachment names and
        /// an optional S/MIME signature. Returns null when an attachment stage or the certificate
        /// lookup fails, with status and error message already written into taskData.
        /// </summary>
        public static MimeMessage BuildMimeMessage(TaskObjects taskObjects, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, OptionsTransmissions sendOptions, List<string> tempFilesToDelete)
        {
            MailboxAddress senderConverted = GetSenderConverted(sendOptions);
            var recipientsConverted = EmailHelper.ParseRecipientList(taskData.RecipientEmailAddress);
            // CC and BCC go through two replacement passes, extraction-result placeholders first
            // and then recipient-list placeholders; a null setting becomes an empty string, so the
            // parse and the checks below add no address.
            var ccRecipient = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(taskSettings.CC ?? string.Empty, taskObjects.ExtractionResults);
            ccRecipient = RecipientListHelper.GetWithPlaceholdersReplaced(ccRecipient);
            var bccRecipient = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(taskSettings.BCC ?? string.Empty, taskObjects.ExtractionResults);
            bccRecipient = RecipientListHelper.GetWithPlaceholdersReplaced(bccRecipient);
            var ccRecipientConverted = EmailHelper.ParseRecipientList(ccRecipient);
            var bccRecipientConverted = EmailHelper.ParseRecipientList(bccRecipient);

            if (!string.IsNullOrEmpty(ccRecipient)) taskData.RecipientEmailAddress = $"{taskData.RecipientEmailAddress} cc {ccRecipient}";
            if (!string.IsNullOrEmpty(bccRecipient)) taskData.RecipientEmailAddress = $"{taskData.RecipientEmailAddress} bcc {bccRecipient}";

            var message = new MimeMessage();
            message.Subject = EmailHelper.GetTextWithPlaceholdersReplaced(taskSettings.Subject, taskObjects);
            message.To.AddRange(recipientsConverted);
            message.From.Add(senderConverted);

            if (!string.IsNullOrEmpty(ccRecipient)) message.Cc.AddRange(ccRecipientConverted);
            if (!string.IsNullOrEmpty(bccRecipient)) message.Bcc.AddRange(bccRecipientConverted);

            var messageText = EmailHelper.GetTextWithPlaceholdersReplaced(taskSettings.Message, taskObjects);
            var builder = new BodyBuilder();
            // Plain-text mode uses the message text as is; only HTML mode scans for local images
            // to embed.
            if (!taskSettings.SendHTMLMessage) builder.TextBody = messageText;
            else
            {
                builder.HtmlBody = messageText;
                // Must run after HtmlBody is set, because it rewrites that body in place.
                BuildLinkedAttachements(taskSettings, builder);
            }

            // Primary files are attached first so that the duplicate checks of the two later
            // stages can see them; any stage that returns false aborts the whole message.
            if (!taskSettings.SendWithoutPrimaryAttachment)
                if (!AddPrimaryFileAttachments(taskObjects, builder, taskData, taskSettings, tempFilesToDelete))
                    return null;
            if (!AddAdditionalAttachments(builder, taskData, taskSettings, tempFilesToDelete)) return null;
            if (!AddAdditionalFileAttachments(builder, taskObjects, taskData, taskSettings, tempFilesToDelete)) return null;

            // ensure attachment names are properly encoded
            foreach (var attachment in builder.Attachments)
                if (!string.IsNullOrEmpty(attachment.ContentType.Name))
                {
                    // Copies the content-type name into the Content-Disposition filename and
                    // switches the name parameter to RFC 2047 encoding, so non-ASCII file names
                    // are written as encoded words.
                    attachment.ContentDisposition.FileName = attachment.ContentType.Name;

                    if (attachment.ContentType.Parameters.TryGetValue("name", out Parameter parameter))
                        parameter.EncodingMethod = ParameterEncodingMethod.Rfc2047;
                }

            // The body tree is built once here and signing wraps this finished entity, so nothing
            // added to the builder afterwards would reach the message.
            MimeEntity body = builder.ToMessageBody();

            // A missing or unusable certificate is reported through taskData rather than thrown,
            // in line with the other failures on the task path.
            if (sendOptions.EnableSMIMESigning)
            {
                if (SMIMEHelper.TryGetSigningCertificate(sendOptions, out var certificate, out var errorMessage))
                {
                    body = SMIMEHelper.SignBody(body, certificate);
                }
                else
                {
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    taskData.ErrorMessage = errorMessage;
                    return null;
                }
            }
            message.Body = body;
            return message;
        }

        /// <summary>
        /// Sends a message built elsewhere, for example by BuildMimeMessage, and discards the
        /// server reply.
        /// </summary>
        public static void SendExistingMessage(MimeMessage message, SendSettings sendSettings)
        {
            SendMimeMessage(message, sendSettings);
        }

        /// <summary>
        /// The current local date and time are appended to the subject, so each test mail carries
        /// its send time.
        /// </summary>
        public static void SendTestMessage(string recipient, SendSettings sendSettings, out string response)
        {
            SendPlainTextMessage([recipient], "Verbindungstest - " + DateTime.Now, SharedGlobalStrings.VerbindungstestErfolgreich, sendSettings, out response);
        }

        /// <summary>
        /// Standalone sender that uses no task data. Each recipient string is parsed on its own, at
        /// most one attachment is added, and a failed certificate lookup throws instead of setting
        /// a status. The formatted server reply is returned through response.
        /// </summary>
        public static void SendPlainTextMessage(List<string> recipients, string subject, string body, SendSettings sendSettings, out string response, string attachmentPath = null)
        {
            var message = new MimeMessage();
            message.Subject = subject;
            recipients.ForEach(r => message.To.Add(EmailHelper.ParseRecipient(r)));
            message.From.Add(GetSenderConverted(sendSettings));

            var builder = new BodyBuilder();
            builder.TextBody = body;
            // A null path means no attachment; any other path is handed to MimeKit, which reads
            // the file from disk.
            if (attachmentPath != null) builder.Attachments.Add(attachmentPath);

            // ensure attachment names are properly encoded
            foreach (var attachment in builder.Attachments)
                if (!string.IsNullOrEmpty(attachment.ContentType.Name))
                {
                    attachment.ContentDisposition.FileName = attachment.ContentType.Name;

                    if (attachment.ContentType.Parameters.TryGetValue("name", out Parameter parameter))
                        parameter.EncodingMethod = ParameterEncodingMethod.Rfc2047;
                }

            MimeEntity messageBody = builder.ToMessageBody();

            if (sendSettings.EnableSMIMESigning)
            {
                if (SMIMEHelper.TryGetSigningCertificate(sendSettings, out var certificate, out var errorMessage))
                {
                    messageBody = SMIMEHelper.SignBody(messageBody, certificate);
                }
                else
                {
                    // Without a certificate the send is aborted, with the helper's error message
                    // as the exception text.
                    throw new Exception(errorMessage);
                }
            }

            message.Body = messageBody;
            response = GetResponseFormatted(SendMimeMessage(message, sendSettings));
        }

        /// <summary>
        /// Same steps as SendPlainTextMessage, but with an HTML body and no returned reply; images
        /// in the HTML are not embedded, because BuildLinkedAttachements is only called on the task
        /// path.
        /// </summary>
        public static void SendHTMLMessage(List<string> recipients, string subject, string body, SendSettings sendSettings, string attachmentPath = null)
        {
            var message = new MimeMessage();
            message.Subject = subject;
            recipients.ForEach(r => message.To.Add(EmailHelper.ParseRecipient(r)));
            message.From.Add(GetSenderConverted(sendSettings));

            var builder = new BodyBuilder();
            builder.HtmlBody = body;
            if (attachmentPath != null) builder.Attachments.Add(attachmentPath);

            // ensure attachment names are properly encoded
            foreach (var attachment in builder.Attachments)
                if (!string.IsNullOrEmpty(attachment.ContentType.Name))
                {
                    attachment.ContentDisposition.FileName = attachment.ContentType.Name;

                    if (attachment.ContentType.Parameters.TryGetValue("name", out Parameter parameter))
                        parameter.EncodingMethod = ParameterEncodingMethod.Rfc2047;
                }

            MimeEntity messageBody = builder.ToMessageBody();

            if (sendSettings.EnableSMIMESigning)
            {
                if (SMIMEHelper.TryGetSigningCertificate(sendSettings, out var certificate, out var errorMessage))
                {
                    messageBody = SMIMEHelper.SignBody(messageBody, certificate);
                }
                else
                {
                    throw new Exception(errorMessage);
                }
            }

            message.Body = messageBody;
            SendMimeMessage(message, sendSettings);
        }

        /// <summary>
        /// Collapses any reply that begins with "2.0.0 OK" (case-insensitive, current culture) to
        /// just that code, e.g. "2.0.0 OK queued as 4F2A" becomes "2.0.0 OK"; other replies pass
        /// through unchanged, and null or whitespace becomes an empty string.
        /// </summary>
        public static string GetResponseFormatted(string response)
        {
            if (string.IsNullOrWhiteSpace(response)) return string.Empty;

            // IndexOf must return 0, so the marker has to stand at the very start; a reply that
            // contains it only further on is kept whole.
            if (response.IndexOf("2.0.0 OK", StringComparison.CurrentCultureIgnoreCase) == 0) return "2.0.0 OK";
            return response;
        }

        private static MailboxAddress GetSenderConverted(SendSettings sendSettings)
        {
            // The configured sender address takes priority and an empty one falls back to the
            // login user name; if both are blank, an exception is thrown before any message is
            // sent.
            var emailAddress = !string.IsNullOrEmpty(sendSettings.SenderEmailAddress) ? sendSettings.SenderEmailAddress : sendSettings.UserName;

            if (string.IsNullOrWhiteSpace(emailAddress)) throw new Exception(SharedGlobalStrings.AbsenderadresseNichtKonfiguriert);

            return new MailboxAddress(!string.IsNullOrEmpty(sendSettings.SenderName) ? sendSettings.SenderName : emailAddress, emailAddress);
        }

        /// <summary>
        /// Reads img src values from the unreplaced template in taskSettings.Message and embeds
        /// only those that name an existing file. Each one becomes a linked resource with a freshly
        /// generated Content-ID, and every occurrence of that path in the HTML body is replaced by
        /// "cid:" plus the ID, e.g. "C:\img\logo.png" becomes "cid:" followed by the generated ID.
        /// </summary>
        private static void BuildLinkedAttachements(TaskSettingsSendEmail taskSettings, BodyBuilder builder)
        {
            var htmlDoc = new HtmlDocument();
            htmlDoc.LoadHtml(taskSettings.Message);
            foreach (var img in htmlDoc.DocumentNode.Descendants("img").Select(e => e.GetAttributeValue("src", null)).Where(s => !string.IsNullOrEmpty(s)).Where(System.IO.File.Exists))
            {
                // Create the LinkedResource (embedded image) and reference it from the HTML
                MimeEntity resource = builder.LinkedResources.Add(img);
                resource.ContentId = MimeUtils.GenerateMessageId();
                builder.HtmlBody = builder.HtmlBody.Replace(img, "cid:" + resource.ContentId);
            }
        }

        /// <summary>
        /// Primary files come from EmailHelper.GetPrimaryFiles. When file encryption is on, the
        /// encrypted copies are attached instead of the originals and queued for deletion. A failed
        /// lookup or a failed encryption sets the Error status with the error message and returns
        /// false.
        /// </summary>
        private static bool AddPrimaryFileAttachments(TaskObjects taskObjects, BodyBuilder builder, TaskDataSendEmail taskData, TaskSettingsSendEmail settings, List<string> tempFilesToDelete)
        {
            string pathError;
            if (EmailHelper.GetPrimaryFiles(taskObjects, tempFilesToDelete, out pathError, out var attachmentFilePaths))
            {
                if (settings.FileEncryptionSettings.Encrypt)
                {
                    if (!FileEncryptor.TryEncryptFiles(taskObjects, attachmentFilePaths, out var encryptedFilePaths, out pathError))
                    {
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        taskData.ErrorMessage = pathError;
                        return false;
                    }

                    tempFilesToDelete.AddRange(encryptedFilePaths);
                    encryptedFilePaths.ForEach(attachmentFilePath => builder.Attachments.Add(attachmentFilePath));
                }
                else
                    attachmentFilePaths.ForEach(attachmentFilePath => builder.Attachments.Add(attachmentFilePath));
            }
            else
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = pathError;
                return false;
            }

            // With more than one primary file, the original paths are recorded as additional
            // attachments so the later duplicate checks skip them; a single primary file is not
            // recorded here.
            if (attachmentFilePaths.Count > 1) taskData.AdditionalAttachmentFilePaths.AddRange(attachmentFilePaths);
            return true;
        }

        private static bool AddAdditionalAttachments(BodyBuilder builder, TaskDataSendEmail taskData, TaskSettingsSendEmail settings, List<string> tempFilesToDelete)
        {
            // Every configured extra path must exist; otherwise nothing from this stage is
            // attached, and the error message lists each missing path on its own line below the
            // heading.
            if (!settings.AdditionalAttachmentFilePaths.All(System.IO.File.Exists))
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = SharedGlobalStrings.FolgendeAnhängeWurdenNichtGefunden + ":" + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, settings.AdditionalAttachmentFilePaths.Where(p => !System.IO.File.Exists(p)));
                return false;
            }

            List<string> attachments = settings.AdditionalAttachmentFilePaths;
            var attachmentsAdjusted = attachments;
            // When special characters are to be replaced, the helper returns a list of adjusted
            // paths and receives the deletion list; the loop below pairs both lists by index, so
            // they must keep the same order and length.
            if (settings.ReplaceSpecialCharactersInAttachmentNames) attachmentsAdjusted = EmailHelper.GetWithNormalizedFileNames(tempFilesToDelete, attachments);
            // A file is skipped when either its configured path or its adjusted path is already
            // recorded or matches the source file, e.g. a file also sent as a primary attachment
            // is not attached twice.
            for (var idx = 0; idx < attachmentsAdjusted.Count; idx++)
                if (!EmailHelper.ContainsFile(taskData.AdditionalAttachmentFilePaths.Append(taskData.SourceFilePath), attachments[idx])
                    && !EmailHelper.ContainsFile(taskData.AdditionalAttachmentFilePaths.Append(taskData.SourceFilePath), attachmentsAdjusted[idx]))
                {
                    builder.Attachments.Add(attachmentsAdjusted[idx]);
                    // Recording the adjusted path lets the secondary-file stage skip it as well.
                    taskData.AdditionalAttachmentFilePaths.Add(attachmentsAdjusted[idx]);
                }

            return true;
        }

        /// <summary>
        /// Secondary files from EmailHelper.GetSecondaryFiles are attached unless they are already
        /// recorded or match the source file, and each attached path is recorded; a failed lookup
        /// sets the Error status with its message and returns false.
        /// </summary>
        private static bool AddAdditionalFileAttachments(BodyBuilder builder, TaskObjects taskObjects, TaskDataSendEmail taskData, TaskSettingsSendEmail settings, List<string> tempFilesToDelete)
        {
            string pathError;
            if (EmailHelper.GetSecondaryFiles(taskObjects, tempFilesToDelete, out pathError, out var attachmentFilePaths))
            {
                foreach (var attachmentFilePath in attachmentFilePaths)
                    if (!EmailHelper.ContainsFile(taskData.AdditionalAttachmentFilePaths.Append(taskData.SourceFilePath), attachmentFilePath))
                    {
                        builder.Attachments.Add(attachmentFilePath);
                        taskData.AdditionalAttachmentFilePaths.Add(attachmentFilePath);
                    }
            }
            else
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = pathError;
                return false;
            }

            return true;
        }
    }
}
