/*
 * Sends task emails, test messages and HTML alerts through an Outlook application object, using
 * late-bound dynamic calls. The public SendWithOutlook runs single send attempts in a loop. When
 * the connection to Outlook drops before anything was saved or sent, or the send reports
 * DraftLost, it asks the recovery handler for a new Outlook object and tries again. Each attempt
 * builds a mail item and fills in recipients, account, body, inline images and attachments in that
 * order. It then saves the item as a draft, opens it, or hands it to the recovery handler to send,
 * and records status, error and response on taskData. An attempt changes taskData's recipient text
 * and attachment list, so both are restored before every new attempt.
 */
using Microsoft.Win32;
using PDFShared.Helper;
using PDFShared.Classes._Service;
using PDFShared.Language;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

using static PDFShared.Classes._Options.SendSettings;
using Exception = System.Exception;

namespace PDFShared.Classes._Service
{
    public static class EmailSenderOutlook
    {
        /// <summary>
        /// Builds the text stored as taskData.Response. A non-empty message gets
        /// DraftSavedBeforeSending in front and a period after it, so "X" becomes
        /// DraftSavedBeforeSending + "X.". A null or empty message gives an empty string, so
        /// nothing is reported.
        /// </summary>
        private static string PrependMessageIfNotNullOrEmpty(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                return SharedGlobalStrings.DraftSavedBeforeSending + message + @".";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses OutlookSendRecovery.Default as the recovery handler, so callers that need no custom
        /// recovery still get retries.
        /// </summary>
        public static void SendWithOutlook(object outlookApplication, TaskObjects taskObjects, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, List<string> tempFilesToDelete)
        {
            SendWithOutlook(outlookApplication, taskObjects, taskData, taskSettings, tempFilesToDelete, OutlookSendRecovery.Default);
        }

        // The recovery handler supplies a fresh Outlook instance when the connection to Outlook is lost,
        // so the send can be re-driven against it.
        public static void SendWithOutlook(object outlookApplication, TaskObjects taskObjects, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, List<string> tempFilesToDelete, OutlookSendRecovery recovery)
        {
            // Capture the caller-owned state the send below mutates, so a re-drive starts from a clean slate.
            string originalRecipient = taskData.RecipientEmailAddress;
            // ToList takes a snapshot copy, so later Add calls on taskData's list during an
            // attempt do not change the values restored on a new attempt.
            List<string> originalAttachments = taskData.AdditionalAttachmentFilePaths.ToList();

            // Counts from 1. With the "attempt > 3" checks below, there can be at most four send
            // attempts: attempts 1 to 3 may be followed by another one, and attempt 4 ends the
            // loop.
            int attempt = 1;
            while (true)
            {
                // Created fresh on every pass, so SendStarted and ShouldRetry from a failed
                // attempt never affect the next one.
                var attemptState = new SendAttemptState();

                try
                {
                    SendOnceWithOutlook(outlookApplication, taskObjects, taskData, taskSettings, tempFilesToDelete, recovery, attemptState);

                    // A false ShouldRetry covers success and every early return that already wrote
                    // an error to taskData. In both cases the loop ends without another attempt.
                    if (!attemptState.ShouldRetry)
                    {
                        // If a re-drive after a lost connection succeeded without a response text,
                        // record that the mail was sent after the connection had dropped.
                        if (attempt > 1 && taskData.ProcessStatus == TaskData.TaskProcessStatus.Success && string.IsNullOrEmpty(taskData.Response))
                        {
                            taskData.Response = PrependMessageIfNotNullOrEmpty(SharedGlobalStrings.OutlookNachVerbindungsabbruchGesendet);
                        }

                        break;
                    }

                    // Reached only after DraftLost. On attempt 4 the retry error becomes the final
                    // error. On attempts 1 to 3 the code falls through to the reset below and
                    // tries again.
                    if (attempt > 3)
                    {
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        taskData.ErrorMessage = attemptState.RetryError;
                        break;
                    }
                }
                catch (Exception ex) when (OutlookSendRecovery.GetIsConnectionLost(ex))
                {
                    // The connection to Outlook dropped (server timeout / disconnect). Whether this is
                    // safe to retry depends on how far the send had progressed.
                    if (attemptState.SendStarted)
                    {
                        // The item was already saved, closed or handed over for sending.
                        if (taskSettings.SaveAsDraft || taskSettings.OpenDraft)
                        {
                            // The draft was explicitly requested and already exists — retrying would
                            // just create a duplicate draft. Fail loudly instead.
                            throw;
                        }

                        // Non-draft send: the mail may already be on its way, so report and fail
                        // instead of sending it twice.
                        recovery.Report(SharedGlobalStrings.OutlookVerbindungVerlorenWirdWiederholtAusgefhrt, ex);
                        // Ends the loop with an error instead of rethrowing, so the caller sees a
                        // failed task rather than an exception.
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        taskData.ErrorMessage = OutlookSendRecovery.GetConnectionLostMessage(ex);
                        break;
                    }

                    // The link dropped before anything was saved or sent — nothing to duplicate. Retry
                    // against a fresh client after the server has time to recover.
                    if (attempt > 3 || !recovery.WaitBeforeAttempt(attempt))
                    {
                        // Rethrowing gives the caller the original connection exception once four
                        // attempts are used up, or once the handler's wait returns false.
                        throw;
                    }

                    // Prefers the inner exception's message, because errors from dynamic COM calls
                    // often arrive wrapped. The counter in the text shows the attempt that just
                    // failed.
                    recovery.Report(SharedGlobalStrings.VerbindungZuOutlookNichtMglichWirdAufFolgendenFehlerUmgestellt + (ex.InnerException ?? ex).Message + $"' recovering ({attempt}/3)...");
                }

                // Re-drive with a fresh client: reset the recipient and attachment state to the caller's
                // original intent.
                taskData.RecipientEmailAddress = originalRecipient;
                // Each pass gets a new copy of the snapshot, so later attempts can still restore
                // the same original list.
                taskData.AdditionalAttachmentFilePaths = originalAttachments.ToList();
                outlookApplication = recovery.GetOutlookApplication();
                // If the handler cannot supply a new Outlook object, the method returns with the
                // unavailable message instead of calling CreateItem on null.
                if (outlookApplication == null)
                {
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    taskData.ErrorMessage = OutlookInstanceProvider.GetUnavailableMessage();
                    return;
                }

                attempt++;
            }
        }

        /// <summary>
        /// Runs one complete send attempt against outlookApplication. Results are reported by
        /// writing to taskData and attemptState rather than by a return value. Connection
        /// exceptions are left for the caller's filter to handle.
        /// </summary>
        private static void SendOnceWithOutlook(object outlookApplication, TaskObjects taskObjects, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, List<string> tempFilesToDelete, OutlookSendRecovery recovery, SendAttemptState attemptState)
        {
            // Despite its name, this variable holds taskSettings.Message with placeholders
            // replaced. It is put in front of the body further down, while the subject is set
            // separately.
            string subjectWithPlaceHoldersReplaced = EmailHelper.GetTextWithPlaceholdersReplaced(taskSettings.Message, taskObjects);

            dynamic outlookMailItem = ((dynamic)outlookApplication).CreateItem(0);

            outlookMailItem.Subject = EmailHelper.GetTextWithPlaceholdersReplaced(taskSettings.Subject, taskObjects);
            outlookMailItem.To = taskData.RecipientEmailAddress.Replace(',', ';');

            // CC first gets data placeholders from the extraction results, then recipient-list
            // placeholders. A null CC is treated as empty so the replace calls always receive a
            // string.
            string ccWithPlaceHoldersReplaced = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(taskSettings.CC ?? string.Empty, taskObjects.ExtractionResults);
            ccWithPlaceHoldersReplaced = RecipientListHelper.GetWithPlaceholdersReplaced(ccWithPlaceHoldersReplaced);
            ccWithPlaceHoldersReplaced = ccWithPlaceHoldersReplaced.Replace(',', ';');

            string bccWithPlaceHoldersReplaced = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(taskSettings.BCC ?? string.Empty, taskObjects.ExtractionResults);
            bccWithPlaceHoldersReplaced = RecipientListHelper.GetWithPlaceholdersReplaced(bccWithPlaceHoldersReplaced);
            bccWithPlaceHoldersReplaced = bccWithPlaceHoldersReplaced.Replace(',', ';');

            outlookMailItem.CC = ccWithPlaceHoldersReplaced;
            outlookMailItem.BCC = bccWithPlaceHoldersReplaced;

            try
            {
                // Any failure to resolve names is ignored, and the item goes on with the
                // recipients exactly as entered.
                outlookMailItem.Recipients.ResolveAll();
            }
            catch { }

            if (!string.IsNullOrEmpty(ccWithPlaceHoldersReplaced))
            {
                taskData.RecipientEmailAddress += (" >>> CC: " + ccWithPlaceHoldersReplaced);
            }

            if (!string.IsNullOrEmpty(bccWithPlaceHoldersReplaced))
            {
                taskData.RecipientEmailAddress += (" >>> BCC: " + bccWithPlaceHoldersReplaced);
            }

            // Per-task custom send settings take precedence over the global transmission settings
            // when UseCustomSendSettings is set.
            OutlookSettings outlookSettings = taskSettings.UseCustomSendSettings ? taskSettings.CustomSendSettings.Outlook : _Options.Options.Instance.Transmissions.Outlook;
            if (OutlookHelper.GetIsEmailAccountNeeded(outlookSettings))
            {
                if (OutlookHelper.TryGetEmailAccount(outlookSettings, out object emailToUse, out string error))
                {
                    OutlookLateBinding.SetPropertyRef(outlookMailItem, "SendUsingAccount", emailToUse);
                }
                else
                {
                    // If the required account cannot be found, the attempt ends with that error
                    // before any body or attachment work is done.
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    taskData.ErrorMessage = error;
                    return;
                }
            }

            if (taskSettings.SendHTMLMessage)
            {
                outlookMailItem.BodyFormat = 2; // olFormatHTML
            }
            else
            {
                outlookMailItem.BodyFormat = 1; // olFormatPlain
            }

            object outlookInspector = null;
            // OpenDraft shows the item in a non-modal window. Otherwise the item's inspector is
            // fetched without displaying it, and kept so it can be closed later.
            if (taskSettings.OpenDraft)
            {
                outlookMailItem.Display(false);
            }
            else
            {
                outlookInspector = outlookMailItem.GetInspector;
            }

            if (!taskSettings.SendHTMLMessage)
            {
                // The body is read after Display or GetInspector, so any text the item already
                // contains is kept, and the message text is put in front of it.
                string currentBody = outlookMailItem.Body;
                if (!string.IsNullOrEmpty(currentBody))
                {
                    outlookMailItem.Body = subjectWithPlaceHoldersReplaced + currentBody;
                }
                else
                {
                    outlookMailItem.Body = subjectWithPlaceHoldersReplaced;
                }
            }
            else
            {
                string htmlBody = outlookMailItem.HTMLBody;
                if (!string.IsNullOrEmpty(htmlBody))
                {
                    outlookMailItem.HTMLBody = subjectWithPlaceHoldersReplaced + htmlBody;
                }
                else
                {
                    outlookMailItem.HTMLBody = subjectWithPlaceHoldersReplaced;
                }

                // Runs after the HTML body is final, because it rewrites image paths inside that
                // body.
                AddImagesOfAttachedHTMLFile(outlookMailItem);
            }

            // Skipped entirely when SendWithoutPrimaryAttachment is set. On failure, taskData
            // already holds the error when this returns.
            if (!taskSettings.SendWithoutPrimaryAttachment && !AddPrimaryAttachment(taskObjects, outlookMailItem, taskData, taskSettings, tempFilesToDelete))
            {
                return;
            }

            // Thanks to short-circuit evaluation, the blot list is only added when the additional
            // attachments succeeded. Either failure leaves its error on taskData.
            if (!AddAdditionalAttachments(outlookMailItem, taskData, taskSettings, tempFilesToDelete) || !AddBlotList(outlookMailItem, taskObjects, taskData, tempFilesToDelete))
            {
                if (outlookInspector != null)
                {
                    // EnsureWindowAnchor is called before every inspector Close in this method.
                    recovery.EnsureWindowAnchor();
                    ((dynamic)outlookInspector).Close(1); // olDiscard
                }

                outlookMailItem.Close(1); // olDiscard
                return;
            }

            // Draft path: nothing is sent. SaveAsDraft saves the item, and an inspector, if
            // present, is closed with save.
            if (taskSettings.SaveAsDraft || taskSettings.OpenDraft)
            {
                if (taskSettings.SaveAsDraft)
                {
                    // Set before Save, so a connection loss during the save counts as started. The
                    // retry loop then fails instead of creating a second draft.
                    attemptState.SendStarted = true;
                    outlookMailItem.Save();
                }

                if (outlookInspector != null)
                {
                    recovery.EnsureWindowAnchor();
                    attemptState.SendStarted = true;
                    ((dynamic)outlookInspector).Close(0); // olSave
                }
            }
            else
            {
                if (outlookInspector != null)
                {
                    recovery.EnsureWindowAnchor();
                }

                // Marked as started before the hand-over. A connection loss inside
                // SaveCloseAndSend is then never retried, because the mail may already have gone
                // out.
                attemptState.SendStarted = true;
                OutlookSendRecovery.SendOutcome sendOutcome = recovery.SaveCloseAndSend((object)outlookMailItem, outlookInspector, out string responseMsg, out string sendError);

                if (sendOutcome == OutlookSendRecovery.SendOutcome.DraftLost)
                {
                    // The draft could no longer be sent; the next attempt starts over with a fresh item.
                    attemptState.ShouldRetry = true;
                    // Kept so the retry loop can report it if this was the last allowed attempt.
                    attemptState.RetryError = sendError;
                    return;
                }
                else if (sendOutcome == OutlookSendRecovery.SendOutcome.Failed)
                {
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    taskData.ErrorMessage = sendError;
                    return;
                }

                // A successful send stores the handler's response text, with the draft prefix
                // added when that text is not empty.
                taskData.Response = PrependMessageIfNotNullOrEmpty(responseMsg);
            }

            // Reached on the draft path and on a successful send. Every early return above skips
            // these success markers.
            taskObjects.EmailSent = true;

            taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
        }

        /// <summary>
        /// Collects the primary files and attaches either them or encrypted temporary copies of
        /// them. On failure it writes the error to taskData and returns false.
        /// </summary>
        private static bool AddPrimaryAttachment(TaskObjects taskObjects, dynamic outlookMailItem, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, List<string> tempFilesToDelete)
        {
            string errStr;
            List<string> primaryFiles;
            if (!EmailHelper.GetPrimaryFiles(taskObjects, tempFilesToDelete, out errStr, out primaryFiles))
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = errStr;
                return false;
            }

            if (taskSettings.FileEncryptionSettings.Encrypt)
            {
                if (!FileEncryptor.TryEncryptFiles(taskObjects, primaryFiles, out List<string> tempFilesCreated, out errStr))
                {
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    taskData.ErrorMessage = errStr;
                    return false;
                }

                // The encrypted copies are registered for deletion before being attached, so the
                // caller cleans them up even if a later step fails.
                tempFilesToDelete.AddRange(tempFilesCreated);

                foreach (var file in tempFilesCreated)
                {
                    outlookMailItem.Attachments.Add(file, 1);
                }
            }
            else
            {
                foreach (var file in primaryFiles)
                {
                    outlookMailItem.Attachments.Add(file, 1);
                }
            }

            // When there are several primary files, their original paths are recorded as already
            // attached. The later duplicate checks then skip them. A single primary file is not
            // recorded here.
            if (primaryFiles.Count > 1)
            {
                taskData.AdditionalAttachmentFilePaths.AddRange(primaryFiles);
            }

            return true;
        }

        private static bool AddAdditionalAttachments(dynamic outlookMailItem, TaskDataSendEmail taskData, TaskSettingsSendEmail taskSettings, List<string> tempFilesToDelete)
        {
            // Every configured path must exist. Otherwise the error lists each missing path on its
            // own line and no additional attachment is added.
            if (!taskSettings.AdditionalAttachmentFilePaths.All(File.Exists))
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = SharedGlobalStrings.FolgendeAnhängeWurdenNichtGefunden + ":" + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, taskSettings.AdditionalAttachmentFilePaths.Where(path => !File.Exists(path)));
                return false;
            }

            List<string> attachmentsToUse = taskSettings.AdditionalAttachmentFilePaths;
            List<string> attachmentsFixed = attachmentsToUse;
            if (taskSettings.ReplaceSpecialCharactersInAttachmentNames)
            {
                // attachmentsFixed is used by index alongside attachmentsToUse below, so it must
                // have the same length and order as the original list.
                attachmentsFixed = EmailHelper.GetWithNormalizedFileNames(tempFilesToDelete, attachmentsToUse);
            }

            for (int i = 0; i < attachmentsFixed.Count; i++)
            {
                // A file is skipped if either its original or its normalized path is already among
                // the recorded attachments or is the source file. This prevents the same file from
                // being attached twice.
                if (!EmailHelper.ContainsFile(taskData.AdditionalAttachmentFilePaths.Append(taskData.SourceFilePath), attachmentsToUse[i]) && !EmailHelper.ContainsFile(taskData.AdditionalAttachmentFilePaths.Append(taskData.SourceFilePath), attachmentsFixed[i]))
                {
                    outlookMailItem.Attachments.Add(attachmentsFixed[i], 1);
                    // Records the attached path, so later checks, including those in AddBlotList,
                    // treat it as present.
                    taskData.AdditionalAttachmentFilePaths.Add(attachmentsFixed[i]);
                }
            }
            return true;
        }

        /// <summary>
        /// Attaches the secondary files returned by EmailHelper.GetSecondaryFiles, skipping any
        /// already recorded as attached or equal to the source file.
        /// </summary>
        private static bool AddBlotList(dynamic outlookMailItem, TaskObjects taskObjects, TaskDataSendEmail taskData, List<string> tempFilesToDelete)
        {
            string blotListErrorMessage;
            List<string> blotListFiles;
            if (!EmailHelper.GetSecondaryFiles(taskObjects, tempFilesToDelete, out blotListErrorMessage, out blotListFiles))
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = blotListErrorMessage;
                return false;
            }

            foreach (var blotListFile in blotListFiles)
            {
                if (!EmailHelper.ContainsFile(taskData.AdditionalAttachmentFilePaths.Append(taskData.SourceFilePath), blotListFile))
                {
                    outlookMailItem.Attachments.Add(blotListFile, 1);
                    taskData.AdditionalAttachmentFilePaths.Add(blotListFile);
                }
            }
            return true;
        }

        public static void SendTestMessage(string recipient, out string errorMsg)
        {
            // Uses the Notifications Outlook settings, not the Transmissions settings used for
            // task emails.
            SendTestMessage(recipient, _Options.Options.Instance.Notifications.Outlook, out errorMsg);
        }

        public static void SendTestMessage(string recipient, OutlookSettings outlookSettings, out string errorMsg)
        {
            // Needed because a lambda cannot use an out parameter. The result is copied to
            // errorMsg after the call, so it is only set if RunOnTemporaryThread has finished
            // running the action by then.
            string errorMessage = string.Empty;

            OutlookHelper.RunOnTemporaryThread(() =>
            {
                SendTestMessageRun(recipient, outlookSettings, out errorMessage);
            });

            errorMsg = errorMessage;
        }

        /// <summary>
        /// Writes an empty errorMsg on success. Any exception from Outlook is turned into a message
        /// instead of being thrown.
        /// </summary>
        private static void SendTestMessageRun(string recipient, OutlookSettings outlookSettings, out string errorMsg)
        {
            errorMsg = string.Empty;

            object outlookApplication = OutlookInstanceProvider.TryGetOutlookApplication();

            if (outlookApplication != null)
            {
                try
                {
                    dynamic outlookMailItem = ((dynamic)outlookApplication).CreateItem(0);

                    outlookMailItem.Subject = SharedGlobalStrings.Verbindungstest + DateTime.Now.ToString();

                    outlookMailItem.To = recipient;

                    if (OutlookHelper.GetIsEmailAccountNeeded(outlookSettings))
                    {
                        if (OutlookHelper.TryGetEmailAccount(outlookSettings, out object emailAccountToUse, out var error))
                        {
                            OutlookLateBinding.SetPropertyRef(outlookMailItem, "SendUsingAccount", emailAccountToUse);
                        }
                        else
                        {
                            // If the account lookup fails without an error text, a fallback
                            // message naming the configured CustomSMTPAddress is used. The item is
                            // discarded, not left open.
                            if (string.IsNullOrEmpty(error))
                            {
                                error = SharedGlobalStrings.FehlerBeimErmittelnDesOutlookEmailKontos + ": " + outlookSettings.CustomSMTPAddress;
                            }

                            errorMsg = error;
                            outlookMailItem.Close(1); // olDiscard
                            return;
                        }
                    }

                    outlookMailItem.BodyFormat = 1; // olFormatPlain

                    outlookMailItem.Body = SharedGlobalStrings.VerbindungstestErfolgreich;

                    outlookMailItem.Send();
                }
                catch (Exception ex)
                {
                    errorMsg = (ex.InnerException ?? ex).Message;
                }
            }
            else
            {
                errorMsg = SharedGlobalStrings.OutlookInstanzKonnteNichtErzeugtWerden;
            }
        }

        /// <summary>
        /// Checks whether Outlook can build a usable mail item by attaching an empty temporary file
        /// and reading back the attachment count. It returns true only when the count is exactly 1
        /// and no account error was found.
        /// </summary>
        public static bool TryCreateAndDiscardMailItem(out string errorMsg)
        {
            errorMsg = string.Empty;

            var outlookApplication = OutlookInstanceProvider.TryGetOutlookApplication();
            if (outlookApplication == null)
            {
                errorMsg = OutlookInstanceProvider.GetUnavailableMessage();
                return false;
            }

            string tempFile = null;
            try
            {
                // The "N" Guid format gives 32 hex digits with no hyphens, so each probe uses its
                // own temp file name.
                tempFile = Path.Combine(Path.GetTempPath(), "AP-EMAIL-" + Guid.NewGuid().ToString("N") + "-blank.txt");
                File.WriteAllText(tempFile, "");

                dynamic outlookMailItem = ((dynamic)outlookApplication).CreateItem(0);

                outlookMailItem.Subject = "Outlook.Application";
                outlookMailItem.BodyFormat = 1; // olFormatPlain
                outlookMailItem.Body = "";
                outlookMailItem.Attachments.Add(tempFile, 1);

                int attachmentsCount = outlookMailItem.Attachments.Count;

                dynamic accounts = ((dynamic)outlookApplication).Session.Accounts;
                // The account check runs only when the session has accounts. It assigns the first
                // account, since Outlook collections start at index 1, and requires that account
                // to have an SMTP address.
                if ((int)accounts.Count > 0)
                {
                    object firstAccount = accounts.Item(1);
                    OutlookLateBinding.SetPropertyRef(outlookMailItem, "SendUsingAccount", firstAccount);

                    object sendingAccount = outlookMailItem.SendUsingAccount;
                    object smtpAddress = ((dynamic)sendingAccount)?.SmtpAddress;
                    if (string.IsNullOrEmpty(smtpAddress as string))
                    {
                        errorMsg = "The Outlook account has no SMTP address.";
                    }
                }

                // The item is always discarded before the results are evaluated, so the probe
                // never leaves an item behind.
                outlookMailItem.Close(1); // olDiscard

                // An account error takes precedence over the attachment check. In that case the
                // method returns false without replacing the message.
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    return false;
                }
                else if (attachmentsCount != 1)
                {
                    errorMsg = SharedGlobalStrings.InstanzenDesProgIDSendenKeineEMails;
                }

                return attachmentsCount == 1;
            }
            catch (Exception ex2)
            {
                errorMsg = (ex2.InnerException ?? ex2).Message;
                return false;
            }
            finally
            {
                if (tempFile != null)
                {
                    // Runs on every path, including exceptions. The null check covers a failure
                    // before the temp path was set.
                    FileHelper.TryDeleteFile(tempFile);
                }
            }
        }

        /// <summary>
        /// Sends an HTML alert immediately, using the Notifications Outlook settings. Any exception
        /// from Outlook reaches the caller.
        /// </summary>
        public static void SendHTMLMessage(object outlookApplication, List<string> recipients, string subject, string body, string attachmentPath = null)
        {
            dynamic outlookMailItem = ((dynamic)outlookApplication).CreateItem(0);
            outlookMailItem.Subject = subject;
            outlookMailItem.To = string.Join("; ", recipients);

            var outlookSettings = _Options.Options.Instance.Notifications.Outlook;

            OutlookHelper.TryAssignSendAccountOrLog(outlookMailItem, outlookSettings, "Central Email Alerts");

            outlookMailItem.BodyFormat = 2; // olFormatHTML
            outlookMailItem.HTMLBody = body;

            AddImagesOfAttachedHTMLFile(outlookMailItem);

            // A null, empty or whitespace attachmentPath means no attachment is added.
            if (!string.IsNullOrWhiteSpace(attachmentPath))
            {
                outlookMailItem.Attachments.Add(attachmentPath, 1);
            }

            outlookMailItem.Send();
        }

        /// <summary>
        /// For each image path that GetImageContentIDs finds in the HTML body, attaches the file,
        /// takes the next ID from the queue and stores it on the attachment. Every occurrence of
        /// that path in the body is then replaced with "cid:" plus the ID.
        /// </summary>
        private static void AddImagesOfAttachedHTMLFile(dynamic outlookMailItem)
        {
            EmailHelper.GetImageContentIDs((string)outlookMailItem.HTMLBody, out Queue<string> imageContentsIDsWithPlaceholders, out IEnumerable<string> imageContentsPathsWithPlaceholders);

            foreach (var imagePath in imageContentsPathsWithPlaceholders)
            {
                var imageAttachment = outlookMailItem.Attachments.Add(imagePath, 1);
                // IDs are paired with paths in queue order, so the queue must hold at least one ID
                // per path. Dequeue on an empty queue throws.
                var id = imageContentsIDsWithPlaceholders.Dequeue();
                imageAttachment.PropertyAccessor.SetProperty("http://schemas.microsoft.com/mapi/proptag/0x3712001F", id);
                // The body is read again on each pass, so the replacements from earlier images are
                // kept.
                string currentHtmlBody = outlookMailItem.HTMLBody;
                outlookMailItem.HTMLBody = currentHtmlBody.Replace(imagePath, "cid:" + id);
            }
        }

        /// <summary>
        /// Flags for one send attempt. SendStarted tells the connection-loss handler whether a
        /// retry could duplicate a draft or a sent mail. ShouldRetry and RetryError carry a
        /// DraftLost outcome back to the loop.
        /// </summary>
        private sealed class SendAttemptState
        {
            public bool SendStarted;
            public bool ShouldRetry;
            public string RetryError = string.Empty;
        }
    }
}
