/*
 * Builds and sends mail through Exchange Online SMTP, signing in with OAuth2 tokens from MSAL that
 * are kept in a per-user cache file. A task mail goes from SendWithSMTPClient through
 * BuildMimeMessage, which sets the sender, the placeholder-resolved recipients, the body and the
 * attachments, into SendExistingMessageAsync. That method tries a silent token first, falls back
 * to browser sign-in, settles any sender mismatch through the static AccountMismatchHandler, and
 * then sends over smtp.office365.com:587 with STARTTLS. The public synchronous wrappers block on
 * these async sends and report failures in different ways: written into the task data, thrown, or
 * only logged.
 */
using MimeKit;
using MimeKit.Utils;
using MailKit.Security;
using MailKit.Net.Smtp;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensions.Msal;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace PDFShared.Classes._Service
{
    public class EmailSenderExchangeOnline
    {
        /// <summary>
        /// SMTP.Send lets the token authenticate SMTP submission. offline_access requests a refresh
        /// token so that later AcquireTokenSilent calls can renew access without a browser. The
        /// silent request and both interactive requests use this same array.
        /// </summary>
        private static readonly string[] scopes = new[] { "https://outlook.office365.com/SMTP.Send", "offline_access" };

        /// <summary>
        /// Lets the user choose what to do when the signed-in account differs from the configured sender address.
        /// </summary>
        public static Func<ExchangeOnlineAccountMismatch, ExchangeOnlineAccountChoice> AccountMismatchHandler { get; set; }

        /// <summary>
        /// Decides how to resolve an account mismatch. Without a handler, or when both addresses match,
        /// the signed-in account is kept.
        /// </summary>
        internal static ExchangeOnlineAccountChoice ResolveAccountMismatch(string signedInEmail, string senderEmail)
        {
            // The static property is read once into a local, so the null check and the call below
            // act on the same delegate even if the property is reassigned in between.
            var handler = AccountMismatchHandler;
            // A blank address on either side, or two addresses that differ only in case or
            // surrounding spaces, count as no mismatch, and the handler is not asked.
            if (handler == null
                || string.IsNullOrWhiteSpace(signedInEmail)
                || string.IsNullOrWhiteSpace(senderEmail)
                || string.Equals(signedInEmail.Trim(), senderEmail.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                return ExchangeOnlineAccountChoice.KeepAccount;
            }

            // The handler gets trimmed addresses, and its choice is returned unchanged to
            // SendExistingMessageAsync, which acts on Cancel, SignInWithSender and
            // SendAsSignedInAccount.
            return handler(new ExchangeOnlineAccountMismatch(signedInEmail.Trim(), senderEmail.Trim()));
        }

        /// <summary>
        /// Reassigns the sender of an already-built message to the signed-in account, also fixes the
        /// visible From header (with SMTP.Send the From must match the mailbox actually signing in).
        /// </summary>
        internal static void OverrideSender(SendSettings sendSettings, MimeMessage message, string signedInEmail)
        {
            // The shared settings object is changed in place. Later sends with the same
            // SendSettings use the signed-in address as sender, and later mismatch checks compare
            // against it.
            sendSettings.ExchangeOnline.SenderEmailAddress = signedInEmail;

            // The configured display name is kept when present. Otherwise the bare address also
            // serves as the display name.
            string displayName = !string.IsNullOrEmpty(sendSettings.ExchangeOnline.SenderName)
                ? sendSettings.ExchangeOnline.SenderName
                : signedInEmail;

            // Clearing first leaves exactly one From mailbox, replacing the configured sender that
            // BuildMimeMessage or the plain/HTML builders added.
            message.From.Clear();
            message.From.Add(new MailboxAddress(displayName, signedInEmail));
        }

        /// <summary>
        /// The email address of the account currently signed in for Exchange Online (silent token lookup, no UI).
        /// Returns empty when nobody is signed in yet.
        /// </summary>
        public static string GetSignedInAccountName()
        {
            try
            {
                // The async MSAL calls run on the thread pool, and the caller blocks until the
                // account list is read.
                return Task.Run(async () =>
                {
                    IPublicClientApplication publicClientApp = await CreatePublicClientApplication().ConfigureAwait(false);
                    IEnumerable<IAccount> accounts = await publicClientApp.GetAccountsAsync().ConfigureAwait(false);

                    // Only the first cached account is reported. An empty cache gives an empty
                    // string.
                    return accounts.FirstOrDefault()?.Username ?? string.Empty;
                }).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                // Errors are logged and also give an empty string, so a caller cannot tell a
                // failure from having no signed-in account.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return string.Empty;
            }
        }

        /// <summary>
        /// A new MSAL client is built on every call. Tokens outlive each instance, and process
        /// restarts, only because of the file cache registered below.
        /// </summary>
        private static async Task<IPublicClientApplication> CreatePublicClientApplication()
        {
            var options = new PublicClientApplicationOptions
            {
                ClientId = "<client-id>",
                TenantId = "<tenant-id>",
                RedirectUri = "http://localhost"
            };

            IPublicClientApplication publicClientApp = PublicClientApplicationBuilder.CreateWithApplicationOptions(options).Build();

            // The cache file lives in a PDFManager folder under MSAL's per-user root directory.
            // The first argument names the cache file.
            StorageCreationProperties storageProperties = new StorageCreationPropertiesBuilder(
                    "Contoso.PDFManager.msal.cache",
                    Path.Combine(MsalCacheHelper.UserRootDirectory, "PDFManager", "msal.cache"))
                .Build();

            // Registering the cache makes the client load and save its user tokens through the
            // file. This has to happen before GetAccountsAsync, or no cached accounts would be
            // seen.
            MsalCacheHelper cacheHelper = await MsalCacheHelper.CreateAsync(storageProperties);
            cacheHelper.RegisterCache(publicClientApp.UserTokenCache);

            return publicClientApp;
        }

        public static string GetResponseFormatted(string response)
        {
            // Null or blank replies become empty. Any reply containing "2.0.0 OK" in any case
            // becomes the fixed success text, and every other reply is returned as is.
            // SendExistingMessageAsync decides success by comparing against that exact text, so
            // the two must stay identical.
            if (string.IsNullOrWhiteSpace(response))
            {
                return string.Empty;
            }
            else if (response.IndexOf("2.0.0 OK", StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                return "E-Mail-Versand erfolgreich";
            }

            return response;
        }

        private static MailboxAddress ParseSenderMailboxAddress(SendSettings.ExchangeOnlineSettings sendSettings)
        {
            string senderAddress = sendSettings.SenderEmailAddress;

            // The exception carries only the shared message text. In a task send it is caught by
            // the SendWithSMTPClient wrapper and written into the task data.
            if (string.IsNullOrWhiteSpace(senderAddress))
            {
                throw new Exception(SharedGlobalStrings.AbsenderadresseNichtKonfiguriert);
            }

            return new MailboxAddress(!string.IsNullOrEmpty(sendSettings.SenderName)
                ? sendSettings.SenderName : senderAddress, senderAddress);
        }

        private static void ConvertImagesToLinkedResources(TaskSettingsSendEmail taskSettings, BodyBuilder bodyBuilder)
        {
            // The img sources are read from the settings' message text. Each found path is then
            // replaced in the HTML body, which already holds the placeholder-replaced version of
            // that text.
            var document = new HtmlDocument();

            document.LoadHtml(taskSettings.Message);

            // Only src values that name an existing local file are embedded. Remote URLs and
            // missing paths stay in the HTML unchanged.
            foreach (var imagePath in document.DocumentNode.Descendants("img")
                                .Select(o => o.GetAttributeValue("src", null))
                                .Where(s => !string.IsNullOrEmpty(s) && File.Exists(s)))
            {
                var linkedImage = bodyBuilder.LinkedResources.Add(imagePath);

                // Each image gets its own newly generated Content-Id, which the cid: reference
                // below points to.
                linkedImage.ContentId = MimeUtils.GenerateMessageId();

                // String.Replace swaps every occurrence of the path in the body. For example, src
                // "C:\img\logo.png" becomes "cid:" followed by the generated id, so the img tag
                // shows the embedded part.
                bodyBuilder.HtmlBody = bodyBuilder.HtmlBody.Replace(imagePath, "cid:" + linkedImage.ContentId);
            }
        }

        /// <summary>
        /// GetPrimaryFiles collects the primary files and registers temporary files for deletion.
        /// On failure, its outputFilePath out value holds the text written to ErrorMessage. A false
        /// return makes BuildMimeMessage return null.
        /// </summary>
        private static bool AddPrimaryAttachments(TaskObjects taskObjects, BodyBuilder bodyBuilder, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, List<string> tempFilesToDelete)
        {
            if (EmailHelper.GetPrimaryFiles(taskObjects, tempFilesToDelete, out string outputFilePath, out List<string> primaryFiles))
            {
                if (taskSettings.FileEncryptionSettings.Encrypt)
                {
                    // With encryption on, only the encrypted copies are attached, and they are
                    // queued in tempFilesToDelete. On failure, the outputFilePath out value again
                    // carries the error text.
                    if (FileEncryptor.TryEncryptFiles(taskObjects, primaryFiles, out List<string> encryptedFiles,
                        out outputFilePath) == false)
                    {
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        taskData.ErrorMessage = outputFilePath;

                        return false;
                    }

                    tempFilesToDelete.AddRange(encryptedFiles);
                    encryptedFiles.ForEach((attachmentPath) => bodyBuilder.Attachments.Add(attachmentPath));
                }
                else
                {
                    primaryFiles.ForEach((attachmentPath) => bodyBuilder.Attachments.Add(attachmentPath));
                }
            }
            else
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = outputFilePath;

                return false;
            }

            // With more than one primary file, every path is recorded in the task data. The later
            // ContainsFile checks in the additional and secondary steps then skip those files.
            if (primaryFiles.Count > 1)
            {
                taskData.AdditionalAttachmentFilePaths.AddRange(primaryFiles);
            }

            return true;
        }

        /// <summary>
        /// Adds the settings-specified extra attachments. When <c>ReplaceSpecialCharactersInAttachmentNames</c>
        /// is enabled the attachments are sent under a normalized file name.
        /// </summary>
        private static bool AddAdditionalAttachments(BodyBuilder bodyBuilder, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, List<string> tempFilesToDelete)
        {
            // Every extra path must exist, or the whole mail is refused. The error text lists each
            // missing path on its own line.
            if (!taskSettings.AdditionalAttachmentFilePaths.All(File.Exists))
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = SharedGlobalStrings.FolgendeAnhängeWurdenNichtGefunden + ":" + Environment.NewLine
                    + Environment.NewLine + string.Join(Environment.NewLine, taskSettings.AdditionalAttachmentFilePaths.Where(o => !File.Exists(o)));

                return false;
            }

            // Without normalization, both variables refer to the same list. With it, the
            // normalized list must keep the same count and order, because index i pairs an
            // original path with the path actually attached.
            var originalPaths = taskSettings.AdditionalAttachmentFilePaths;

            var attachmentPaths = originalPaths;

            if (taskSettings.ReplaceSpecialCharactersInAttachmentNames)
            {
                attachmentPaths = EmailHelper.GetWithNormalizedFileNames(tempFilesToDelete, originalPaths);
            }

            for (int i = 0; i < attachmentPaths.Count; i++)
            {
                // A file is skipped when either its original or its normalized path is already
                // among the recorded attachments or is the source file. Append builds a new
                // sequence and leaves the recorded list unchanged. Recording each added path also
                // skips repeats later in the same list.
                if (!EmailHelper.ContainsFile(taskData.AdditionalAttachmentFilePaths.Append(taskData.SourceFilePath), originalPaths[i])
                    && !EmailHelper.ContainsFile(taskData.AdditionalAttachmentFilePaths.Append(taskData.SourceFilePath), attachmentPaths[i]))
                {
                    bodyBuilder.Attachments.Add(attachmentPaths[i]);
                    taskData.AdditionalAttachmentFilePaths.Add(attachmentPaths[i]);
                }
            }

            return true;
        }

        private static bool AddSecondaryAttachments(BodyBuilder bodyBuilder, TaskObjects taskObjects, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, List<string> tempFilesToDelete)
        {
            // As with the primary files, a false result puts the outputFilePath out value into
            // ErrorMessage. Successful secondary files are deduplicated against the recorded
            // attachments and the source file.
            if (EmailHelper.GetSecondaryFiles(taskObjects, tempFilesToDelete, out string outputFilePath,
                out List<string> secondaryFiles))
            {
                foreach (var attachmentPath in secondaryFiles)
                {
                    if (!EmailHelper.ContainsFile(taskData.AdditionalAttachmentFilePaths.Append(taskData.SourceFilePath), attachmentPath))
                    {
                        bodyBuilder.Attachments.Add(attachmentPath);
                        taskData.AdditionalAttachmentFilePaths.Add(attachmentPath);
                    }
                }
            }
            else
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = outputFilePath;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds and sends the task's mail with Exchange Online SMTP and stores the result in the task data
        /// </summary>
        public static void SendWithSMTPClient(TaskObjects taskObjects, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, List<string> tempFilesToDelete)
        {
            // Every exception is caught inside the task, logged, and written into the task data,
            // so the result reaches the caller only through taskData.
            async Task SendAndRecordErrorAsync()
            {
                try
                {
                    await SendWithSMTPClientAsync(taskObjects, taskData, taskSettings, tempFilesToDelete).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    taskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
                }
            }

            var task = SendAndRecordErrorAsync();

            // The caller's thread blocks until the send, including any interactive sign-in of up
            // to two minutes, has finished.
            Task.WaitAll(task);
        }

        private static async Task SendWithSMTPClientAsync(TaskObjects taskObjects, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, List<string> tempFilesToDelete)
        {
            // Per-task custom send settings take precedence over the global transmission options.
            OptionsTransmissions sendOptions = taskSettings.UseCustomSendSettings
                ? taskSettings.CustomSendSettings
                : Options.Instance.Transmissions;

            MimeMessage message = BuildMimeMessage(taskObjects, taskData, taskSettings, sendOptions, tempFilesToDelete);

            // A null message means an attachment step failed and already recorded the error. The
            // status check also stops when the task data is already marked as an error.
            if (message == null || taskData.ProcessStatus == TaskData.TaskProcessStatus.Error)
            {
                return;
            }

            var (isSuccess, smtpResponse, errorMessage) = await SendExistingMessageAsync(sendOptions, message);

            // This is set as soon as SendExistingMessageAsync returns, whether or not the reply
            // counted as success. It stays unset when that call throws or when nothing was built.
            taskObjects.EmailSent = true;

            if (isSuccess)
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
            }
            else
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                // Token failures and cancelled sign-ins arrive here as error text. A non-OK server
                // reply comes with an empty text, which becomes an empty ErrorMessage.
                taskData.ErrorMessage = errorMessage ?? string.Empty;
            }
        }

        /// <summary>
        /// Build the mime message for send with Exchange Online SMTP
        /// </summary>
        public static MimeMessage BuildMimeMessage(TaskObjects taskObjects, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, OptionsTransmissions sendOptions, List<string> tempFilesToDelete)
        {
            // A missing sender address throws here, before any recipient parsing or attachment
            // work.
            MailboxAddress sender = ParseSenderMailboxAddress(sendOptions.ExchangeOnline);
            IEnumerable<MailboxAddress> recipients = EmailHelper.ParseRecipientList(taskData.RecipientEmailAddress);

            // CC and BCC first get extraction-result placeholders, then recipient-list
            // placeholders. A null setting is treated as empty.
            string cc = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(
                (taskSettings.CC ?? string.Empty), taskObjects.ExtractionResults);

            cc = RecipientListHelper.GetWithPlaceholdersReplaced(cc);

            string bcc = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(
                (taskSettings.BCC ?? string.Empty), taskObjects.ExtractionResults);

            bcc = RecipientListHelper.GetWithPlaceholdersReplaced(bcc);

            IEnumerable<MailboxAddress> ccRecipients = EmailHelper.ParseRecipientList(cc);
            IEnumerable<MailboxAddress> bccRecipients = EmailHelper.ParseRecipientList(bcc);

            if (!string.IsNullOrEmpty(cc))
            {
                taskData.RecipientEmailAddress += "; CC: " + cc;
            }

            if (!string.IsNullOrEmpty(bcc))
            {
                taskData.RecipientEmailAddress += "; BCC: " + bcc;
            }

            MimeMessage message = new();

            message.Subject = EmailHelper.GetTextWithPlaceholdersReplaced(taskSettings.Subject, taskObjects);

            message.To.AddRange(recipients);
            message.From.Add(sender);

            if (!string.IsNullOrEmpty(cc))
            {
                message.Cc.AddRange(ccRecipients);
            }

            if (!string.IsNullOrEmpty(bcc))
            {
                message.Bcc.AddRange(bccRecipients);
            }

            string textOrHtmlMessage = EmailHelper.GetTextWithPlaceholdersReplaced(taskSettings.Message, taskObjects);

            BodyBuilder bodyBuilder = new();

            // The body is either plain text or HTML, never both. Only the HTML path embeds local
            // images.
            if (!taskSettings.SendHTMLMessage)
            {
                bodyBuilder.TextBody = textOrHtmlMessage;
            }
            else
            {
                bodyBuilder.HtmlBody = textOrHtmlMessage;

                ConvertImagesToLinkedResources(taskSettings, bodyBuilder);
            }

            // The order primary, additional, secondary matters, because each later step skips
            // files already recorded by the earlier ones. Primary files are left out entirely when
            // SendWithoutPrimaryAttachment is set.
            if (!taskSettings.SendWithoutPrimaryAttachment && !AddPrimaryAttachments(taskObjects, bodyBuilder, taskData,
                taskSettings, tempFilesToDelete))
            {
                return null;
            }

            if (!AddAdditionalAttachments(bodyBuilder, taskData, taskSettings, tempFilesToDelete)
                || !AddSecondaryAttachments(bodyBuilder, taskObjects, taskData, taskSettings, tempFilesToDelete))
            {
                return null;
            }

            // For every attachment whose content type carries a name, that name is copied into the
            // Content-Disposition filename. It is encoded as an RFC 2047 encoded word rather than
            // an RFC 2231 parameter, so non-ASCII names such as ones with umlauts use that form.
            foreach (MimeEntity attachment in bodyBuilder.Attachments)
            {
                if (!string.IsNullOrEmpty(attachment.ContentType.Name))
                {
                    attachment.ContentDisposition.FileName = attachment.ContentType.Name;

                    if (attachment.ContentDisposition.Parameters.TryGetValue("filename", out Parameter param))
                    {
                        param.EncodingMethod = ParameterEncodingMethod.Rfc2047;
                    }
                }
            }

            message.Body = bodyBuilder.ToMessageBody();

            return message;
        }

        /// <summary>
        /// Sends an already built mime message for exchange online. Throws when sending failed.
        /// </summary>
        public static void SendExistingMessage(MimeMessage message, SendSettings sendSettings)
        {
            // Nothing is caught here. Token and SMTP exceptions, and the exception thrown for a
            // failed result, reach the caller through Task.WaitAll wrapped in an
            // AggregateException.
            async Task SendAndCheckAsync()
            {
                var (isSuccess, smtpResponse, errorMessage) = await SendExistingMessageAsync(sendSettings, message);

                if (!isSuccess)
                {
                    throw new Exception(errorMessage);
                }
            }

            // Call the async method synchronously
            var task = SendAndCheckAsync();

            Task.WaitAll(task);
        }

        /// <summary>
        /// Appending DateTime.Now in the current culture's format gives each test mail a distinct
        /// subject.
        /// </summary>
        public static string SendTestMessage(string recipient, SendSettings sendSettings)
        {
            return SendPlainTextMessage((new List<string> { recipient }), "PDF Manager Test"+ DateTime.Now.ToString(), SharedGlobalStrings.VerbindungstestErfolgreich, sendSettings);
        }

        public static string SendPlainTextMessage(List<string> recipients, string subject, string body, SendSettings sendSettings, string attachmentPath=null)
        {
            // Exceptions are turned into message text here. After the wait, they are raised again
            // as a plain Exception, so the caller does not see the AggregateException from
            // Task.WaitAll.
            async Task<(string smtpResponse, string exceptionMessage)> SendCatchingErrorAsync()
            {
                try
                {
                    return (await SendPlainTextMessageAsync(recipients, subject, body, sendSettings, attachmentPath).ConfigureAwait(false), string.Empty);
                }
                catch (Exception e)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
                    return (string.Empty, ExceptionMessageHelper.GetTaskErrorMessage(e));
                }
            }

            var task = SendCatchingErrorAsync();

            Task.WaitAll(task);

            var (smtpResponse, exceptionMessage) = task.Result;

            // A non-empty error text always means the send threw. On success the formatted server
            // reply is returned.
            if (!string.IsNullOrEmpty(exceptionMessage))
            {
                throw new Exception(exceptionMessage);
            }

            return smtpResponse;
        }

        private static async Task<string> SendPlainTextMessageAsync(List<string> recipients, string subject, string body, SendSettings sendSettings, string attachmentPath)
        {
            var message = new MimeMessage();

            message.Subject = subject;
            // Each recipient string is parsed on its own, and a parse failure ends the send with
            // an exception.
            recipients.ForEach(recipient => message.To.Add(EmailHelper.ParseRecipient(recipient)));
            message.From.Add(ParseSenderMailboxAddress(sendSettings.ExchangeOnline));

            BodyBuilder bodyBuilder = new();

            bodyBuilder.TextBody = body;

            // At most one attachment is supported. Null means the mail has none.
            if (attachmentPath != null)
            {
                bodyBuilder.Attachments.Add(attachmentPath);
            }

            // This applies the same filename and RFC 2047 handling as BuildMimeMessage.
            foreach (MimeEntity attachment in bodyBuilder.Attachments)
            {
                if (!string.IsNullOrEmpty(attachment.ContentType.Name))
                {
                    attachment.ContentDisposition.FileName = attachment.ContentType.Name;

                    if (attachment.ContentDisposition.Parameters.TryGetValue("filename", out Parameter param))
                    {
                        param.EncodingMethod = ParameterEncodingMethod.Rfc2047;
                    }
                }
            }

            message.Body = bodyBuilder.ToMessageBody();

            var (isSuccess, smtpResponse, errorMessage) = await SendExistingMessageAsync(sendSettings, message);

            if (!isSuccess && !string.IsNullOrEmpty(errorMessage))
            {
                throw new Exception(errorMessage);
            }

            // The caller gets the friendly success text or the raw server reply. Failures reported
            // with an error text (such as a cancelled sign-in) are raised as an exception.
            return GetResponseFormatted(smtpResponse);
        }

        /// <summary>
        /// Token problems are reported in the returned tuple rather than thrown. SMTP exceptions
        /// with a known hint are rethrown enriched, and all other exceptions propagate as they are.
        /// </summary>
        private static async Task<(bool success, string response, string errorMessage)> SendExistingMessageAsync(SendSettings sendSettings, MimeMessage message)
        {
            AuthenticationResult authResult = null;
            IPublicClientApplication publicClientApp = await CreatePublicClientApplication();

            // try to get a token silently first, using the first cached account
            var accounts = await publicClientApp.GetAccountsAsync();

            try
            {
                // With an empty cache the account is null. An MsalUiRequiredException is swallowed
                // and leaves authResult null, which leads to interactive sign-in below.
                authResult = await publicClientApp.AcquireTokenSilent(scopes, accounts.FirstOrDefault())
                    .ExecuteAsync();
            }
            catch (MsalUiRequiredException)
            {
            }
            catch (Exception ex)
            {
                // Any other silent-token failure stops the send. The inner exception's message is
                // used when there is one.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return (false, string.Empty, SharedGlobalStrings.FehlerBeimStillenAbrufenDesTokens + Environment.NewLine
                    + (ex.InnerException ?? ex).Message);
            }

            // The sender mismatch is checked only after an interactive sign-in. A token obtained
            // silently is used without comparing its account.
            if (authResult == null)
            {
                // no token in the MSAL (file) cache - or it was invalidated: sign in interactively in the browser.
                try
                {
                    // The two-minute limit bounds the wait for the browser sign-in. When it
                    // expires, the OperationCanceledException is caught below.
                    using var cancellationTokenSource2 = new CancellationTokenSource(TimeSpan.FromMinutes(2));

                    authResult = await publicClientApp.AcquireTokenInteractive(scopes)
                        .ExecuteAsync(cancellationTokenSource2.Token);

                    // the signed-in account may differ from the configured sender: let the user decide
                    ExchangeOnlineAccountChoice choice = ResolveAccountMismatch(authResult.Account.Username, sendSettings.ExchangeOnline.SenderEmailAddress);

                    // Removing the just-signed-in account from the cache stops the next send from
                    // picking it up silently.
                    if (choice == ExchangeOnlineAccountChoice.Cancel)
                    {
                        await publicClientApp.RemoveAsync(authResult.Account);

                        return (false, string.Empty, SharedGlobalStrings.AnmeldungVerworfenKeineTestnachricht);
                    }
                    else if (choice == ExchangeOnlineAccountChoice.SignInWithSender)
                    {
                        // The unwanted account is removed before the second sign-in, which is
                        // pre-filled with the configured sender and forced to show the account
                        // picker.
                        await publicClientApp.RemoveAsync(authResult.Account);

                        using var cancellationTokenSource3 = new CancellationTokenSource(TimeSpan.FromMinutes(2));

                        // pre-fill + forcibly show the sender's account so we don't hit the same account again
                        authResult = await publicClientApp.AcquireTokenInteractive(scopes)
                            .WithLoginHint(sendSettings.ExchangeOnline.SenderEmailAddress)
                            .WithPrompt(Prompt.SelectAccount)
                            .ExecuteAsync(cancellationTokenSource3.Token);
                    }
                    else if (choice == ExchangeOnlineAccountChoice.SendAsSignedInAccount)
                    {
                        // The message's From header and the shared settings switch to the
                        // signed-in account. With KeepAccount nothing changes, and the configured
                        // sender stays in the message.
                        OverrideSender(sendSettings, message, authResult.Account.Username);
                    }
                }
                catch (OperationCanceledException)
                {
                    // This covers the timeout of either interactive sign-in.
                    return (false, string.Empty, SharedGlobalStrings.FehlerBeimAbrufenDesTokens + Environment.NewLine +
                        SharedGlobalStrings.AnmeldungZeitlimitUeberschritten);
                }
                catch (MsalException ex)
                {
                    string exceptionMessage = (ex.InnerException ?? ex).Message;

                    // This is a plain text match on the error message. For example, "sock" also
                    // matches "socket". A hit appends the localhost/firewall hint to the error
                    // text.
                    bool probablyBlockedByFirewall = exceptionMessage.Contains("sock", StringComparison.OrdinalIgnoreCase)
                        || exceptionMessage.Contains("unable to recv", StringComparison.OrdinalIgnoreCase)
                        || exceptionMessage.Contains("unable to send", StringComparison.OrdinalIgnoreCase);

                    string errorMessage = SharedGlobalStrings.FehlerBeimAbrufenDesTokens + Environment.NewLine + exceptionMessage;

                    if (probablyBlockedByFirewall)
                    {
                        errorMessage += Environment.NewLine + Environment.NewLine + SharedGlobalStrings.HinweisLocalhostFirewall;
                    }

                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

                    return (false, string.Empty, errorMessage);
                }
            }

            // SMTP authenticates as the token's account, not as the configured sender address.
            SaslMechanismOAuth2 oauth2 = new SaslMechanismOAuth2(authResult.Account.Username, authResult.AccessToken);

            var smtpResponse = string.Empty;

            using var client = new SmtpClient();

            try
            {
                // Port 587 starts unencrypted and is upgraded with STARTTLS before authentication.
                await client.ConnectAsync("smtp.office365.com", 587, SecureSocketOptions.StartTls);

                await client.AuthenticateAsync(oauth2);

                smtpResponse = await client.SendAsync(message);

                smtpResponse = GetResponseFormatted(smtpResponse);

                // Success is decided only by the formatted reply being the exact success text.
                var isSuccess = smtpResponse == "E-Mail-Versand erfolgreich";

                // Disconnect is only reached after SendAsync returns. On an exception, disposing
                // the client in the using declaration closes it.
                await client.DisconnectAsync(true);

                return (isSuccess, smtpResponse, string.Empty);
            }
            catch (MailKit.Security.AuthenticationException authenticationException) when (EmailSenderExchangeOnline.GetResponseHintForExchangeOnlineError(authenticationException.Message).Length > 0)
            {
                throw EmailSenderExchangeOnline.EnrichExchangeOnlineError(authenticationException);
            }
            catch (MailKit.Net.Smtp.SmtpCommandException smtpCommandException) when (EmailSenderExchangeOnline.GetResponseHintForExchangeOnlineError(smtpCommandException.Message).Length > 0)
            {
                throw EmailSenderExchangeOnline.EnrichExchangeOnlineError(smtpCommandException);
            }
        }

        /// <summary>
        /// Liefert einen fachlichen Hinweis zu den bekannten Exchange-Online-Fehlern
        /// (gesperrt / authentifizierter SMTP-Versand aus / „Senden als“) oder einen leeren Text.
        /// </summary>
        internal static string GetResponseHintForExchangeOnlineError(string response)
        {
            // Null is treated as empty text. The checks run in order, and the first match decides
            // the hint.
            string message = response ?? string.Empty;

            // Both markers must appear for the inactive-mailbox hint.
            if (message.Contains("MailboxInactive", StringComparison.Ordinal)
                && message.Contains("OutboundSpamRestriction", StringComparison.OrdinalIgnoreCase))
            {
                return SharedGlobalStrings.HinweisExchangeOnlinePostfachNichtZugaenglich;
            }

            if (message.Contains("SmtpClientAuthentication is disabled", StringComparison.Ordinal)
                || message.Contains("smtp.ClientAuthenticationIsDisabled", StringComparison.OrdinalIgnoreCase))
            {
                return SharedGlobalStrings.HinweisExchangeOnlineAuthentifiziertesSmtpAus;
            }

            if (message.Contains("SendAsDenied", StringComparison.Ordinal)
                || message.Contains("SendAs permission", StringComparison.OrdinalIgnoreCase))
            {
                return SharedGlobalStrings.HinweisExchangeOnlineSendenAls;
            }

            return string.Empty;
        }

        private static Exception EnrichExchangeOnlineError(Exception exception)
        {
            // The original exception is logged and kept as the inner exception. The user message
            // is its text, a blank line, then the matching hint.
            ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));

            return new UserMessageException(exception.Message + Environment.NewLine + Environment.NewLine
                + EmailSenderExchangeOnline.GetResponseHintForExchangeOnlineError(exception.Message), exception);
        }

        public static void SendHTMLMessage(List<string> recipients, string subject, string body, SendSettings sendSettings, string attachmentPath = null)
        {
            // Errors are only logged. Callers of SendHTMLMessage get no indication of failure.
            async Task SendLoggingErrorAsync()
            {
                try
                {
                    await SendHTMLMessageAsync(recipients, subject, body, sendSettings, attachmentPath).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }

            // The caller blocks until the send ends. Because every exception is caught inside, the
            // wait itself does not throw.
            var task = SendLoggingErrorAsync();

            Task.WaitAll(task);
        }

        private static async Task SendHTMLMessageAsync(List<string> recipients, string subject, string body, SendSettings sendSettings, string attachmentPath)
        {
            var message = new MimeMessage();

            message.Subject = subject;
            recipients.ForEach(recipient => message.To.Add(EmailHelper.ParseRecipient(recipient)));

            message.From.Add(ParseSenderMailboxAddress(sendSettings.ExchangeOnline));

            BodyBuilder bodyBuilder = new();

            // The body is used as HTML exactly as given. Local img paths are not turned into
            // embedded resources here.
            bodyBuilder.HtmlBody = body;

            if (attachmentPath != null)
            {
                bodyBuilder.Attachments.Add(attachmentPath);
            }

            // This applies the same filename and RFC 2047 handling as BuildMimeMessage.
            foreach (MimeEntity attachment in bodyBuilder.Attachments)
            {
                if (!string.IsNullOrEmpty(attachment.ContentType.Name))
                {
                    attachment.ContentDisposition.FileName = attachment.ContentType.Name;

                    if (attachment.ContentDisposition.Parameters.TryGetValue("filename", out Parameter param))
                    {
                        param.EncodingMethod = ParameterEncodingMethod.Rfc2047;
                    }
                }
            }

            message.Body = bodyBuilder.ToMessageBody();

            // Failures reported in the tuple result with an error text, such as a cancelled
            // sign-in, are raised here so they get logged.
            var (isSuccess, _, errorMessage) = await SendExistingMessageAsync(sendSettings, message);

            // A failed send with no error text, such as a non-OK server reply, raises nothing.
            if (!isSuccess && !string.IsNullOrEmpty(errorMessage))
            {
                throw new Exception(errorMessage);
            }
        }
    }
}
