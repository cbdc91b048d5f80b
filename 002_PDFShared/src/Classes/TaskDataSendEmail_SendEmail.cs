/*
 * Sends a processed PDF by e-mail through SMTP, Exchange Online or Outlook, or stores it as a
 * draft, depending on the task and transmission settings. SendEmail acts only for the primary file
 * and records any error on the task data. SendEmailInner normalises the recipients, chooses the
 * account settings and hands off to the matching sender, and it deletes every temporary file the
 * senders registered. CleanUpRecipients validates and joins the recipient list.
 */
using Patagames.Pdf.Net;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using PDFShared.Classes._Service.ClassExtensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using _Service = PDFShared.Classes._Service;

namespace PDFShared.Classes;

internal sealed class TaskDataSendEmail_SendEmail
{
	/// <summary>
	/// When the file is not primary and no error message is reported, nothing is changed, so the
	/// result reflects whatever status the task data already had.
	/// </summary>
	public static bool SendEmail(_Service.TaskObjects taskObjects, TaskDataSendEmail taskData)
	{
		if (EmailHelper.GetIsPrimaryFile(taskObjects, out var errorMessage) && string.IsNullOrWhiteSpace(errorMessage))
		{
			SendEmailInner(taskObjects, taskData, out var outlookUsed);
			// Runs after sending, and is told whether an Outlook instance was used.
			OutlookHelper.CollectIf(outlookUsed);
		}
		else if (!string.IsNullOrWhiteSpace(errorMessage))
		{
			taskData.ErrorMessage = errorMessage;
			taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
		}
		return taskData.ProcessStatus == TaskData.TaskProcessStatus.Success;
	}

	/// <summary>
	/// Returns without changes when the task is not a send-email task.
	/// </summary>
	private static void SendEmailInner(_Service.TaskObjects taskObjects, TaskDataSendEmail taskData, out bool outlookUsed)
	{
		outlookUsed = false;
		TaskSettingsSendEmail taskSettingsSendEmail = taskObjects.Task as TaskSettingsSendEmail;
		if (taskSettingsSendEmail == null)
		{
			return;
		}
		// Paths of temporary files that the senders add; they are deleted after the try block
		// whether sending succeeded or failed.
		List<string> list = new List<string>();
		try
		{
			taskData.SourceFilePath = taskObjects.PDFInfo.CurrentPath.GetFullPath();
			taskData.RecipientEmailAddress = EmailHelper.GetRecipientEmailAddress(taskSettingsSendEmail, taskObjects.ExtractionResults);
			// Invalid or missing recipients throw here, and the catch below turns that into an
			// error status.
			taskData.RecipientEmailAddress = CleanUpRecipients(taskData.RecipientEmailAddress);
			OptionsTransmissions optionsTransmissions = ((!taskSettingsSendEmail.UseCustomSendSettings) ? Options.Instance.Transmissions : taskSettingsSendEmail.CustomSendSettings);
			// Drafts are handled here only for SMTP and Exchange Online; an Outlook account with
			// SaveAsDraft falls through to the Outlook branch.
			if (taskSettingsSendEmail.SaveAsDraft && optionsTransmissions.AccountType != SendSettings.AccountTypes.Outlook)
			{
				MimeKit.MimeMessage mimeMessage = ((optionsTransmissions.AccountType == SendSettings.AccountTypes.SMTP) ? EmailSenderSMTP.BuildMimeMessage(taskObjects, taskData, taskSettingsSendEmail, optionsTransmissions, list) : EmailSenderExchangeOnline.BuildMimeMessage(taskObjects, taskData, taskSettingsSendEmail, optionsTransmissions, list));
				// The builder may report a problem through ProcessStatus, so a message built
				// alongside an error is not saved.
				if (mimeMessage != null && taskData.ProcessStatus != TaskData.TaskProcessStatus.Error)
				{
					EmailDraftMetadata emailDraftMetadata = new EmailDraftMetadata
					{
						ProfileName = taskObjects.Profile?.General?.Name ?? string.Empty,
						ProfileId = (taskObjects.Profile?.General?.Id).GetValueOrDefault(-1),
						FilePath = taskObjects.PDFInfo?.CurrentPath?.GetFullPath() ?? string.Empty,
						AccountType = optionsTransmissions.AccountType,
						SendSettings = Serializer.GetObjectCopy(optionsTransmissions)
					};
					EmailDraftManager.Instance.SaveDraft(mimeMessage, emailDraftMetadata);
					// A saved draft is recorded as sent and successful, and DraftId is read from
					// the metadata after SaveDraft.
					taskObjects.EmailSent = true;
					taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
					taskData.SavedAsDraft = true;
					taskData.DraftId = emailDraftMetadata.Id;
				}
			}
			else if (optionsTransmissions.AccountType == SendSettings.AccountTypes.SMTP)
			{
				EmailSenderSMTP.SendWithSMTPClient(taskObjects, taskData, taskSettingsSendEmail, list);
			}
			else if (optionsTransmissions.AccountType == SendSettings.AccountTypes.ExchangeOnline)
			{
				EmailSenderExchangeOnline.SendWithSMTPClient(taskObjects, taskData, taskSettingsSendEmail, list);
			}
			else
			{
				object obj = OutlookApplicationHelper.GetOutlookApplication();
				if (obj != null)
				{
					outlookUsed = true;
					EmailSenderOutlook.SendWithOutlook(obj, taskObjects, taskData, taskSettingsSendEmail, list);
				}
				else
				{
					// When no Outlook instance can be obtained, the task fails with a dedicated
					// message instead of an exception.
					taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
					taskData.ErrorMessage = OutlookApplicationHelper.GetErrorMessageOutlookCanNotBeFound();
				}
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			taskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
			taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
		}
		foreach (string item in list)
		{
			FileHelper.TryDeleteFile(item);
		}
	}

	internal static string CleanUpRecipients(string recipients)
	{
		// RemoveEmptyEntries runs before trimming, so whitespace-only entries are dropped by the
		// length check after Trim.
		List<string> list = (from s in (recipients ?? string.Empty).Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select((string s) => s.Trim())
			where s.Length > 0
			select s).ToList();
		if (!list.Any())
		{
			throw new Exception(SharedGlobalStrings.UngültigeEmpfängerEMailAdresse + "Es wurde kein gültiger Email Empfänger angegeben.");
		}
		foreach (string item in list)
		{
			// An address must pass both the data-annotation check and MimeKit's mailbox parser,
			// and the first failure throws with that address.
			if (!new EmailAddressAttribute().IsValid(item) || !MimeKit.MailboxAddress.TryParse(item, out var _))
			{
				throw new Exception(SharedGlobalStrings.UngültigeEmpfängerEMailAdresse + "E-Mail Adresse: " + item);
			}
		}
		return string.Join(";", list);
	}
}
