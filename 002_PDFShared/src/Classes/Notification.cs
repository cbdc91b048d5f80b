/*
 * Holds one set of notification settings and sends status e-mails and sounds for processed PDF
 * files. SendMail takes the recipient list for a notification type from the instance's settings
 * and passes it to the static DoSendMail. DoSendMail builds the subject and body with
 * BuildNotificationMessage, sends through SMTP, Exchange Online or Outlook according to the global
 * Options account type, and records the outcome as a TaskDataNotify on the ProcessedItem.
 * ReportGeneralError and ReportAttachedFileWithoutText read their switches and recipients from the
 * global processing options instead of an instance, and ReportGeneralError sends through
 * SendNotificationMail after a repeat throttle. Exceptions raised inside the send blocks are
 * logged to ErrorLog rather than rethrown.
 */
using NetCoreAudio;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace PDFShared.Classes
{
	public class Notification
	{
		/// <summary>
		/// Every notification and the sound start switched off with empty recipient lists, so a new
		/// instance sends nothing until its properties are set.
		/// </summary>
		private bool _notifyOnSuccess = false;
		private bool _notifyOnError = false;
		private bool _notifyOnNoMatch = false;
		private bool _notifyOnNoFurtherRetries = false;
		private bool _notifyOnPartialProcessing = false;
		private bool _playSound = false;
		private InactivityModes _inactivityMode = InactivityModes.Default;
		private bool _notifyOnInactivity = false;
		private string _recipientsOnSuccess = string.Empty;
		private string _recipientsOnError = string.Empty;
		private string _recipientsOnNoMatch = string.Empty;
		private string _recipientsOnNoFurtherRetries = string.Empty;
		private string _recipientsOnPartialProcessing = string.Empty;
		private string _soundFilename = string.Empty;
		/// <summary>
		/// The day count starts at 45 and sits beside InactivityMode, which starts at Default; none
		/// of the methods shown reads either value.
		/// </summary>
		private int _inactivityDays = 45;
		private string _recipientsOnInactivity = string.Empty;

		public Notification()
		{
			// Nothing to do
		}

		// Send notification when the file could be processed successfully?
		public bool NotifyOnSuccess
		{
			get { return _notifyOnSuccess; }
			set { _notifyOnSuccess = value; }
		}

		// Send notification when the file could not be processed?
		public bool NotifyOnError
		{
			get { return _notifyOnError; }
			set { _notifyOnError = value; }
		}

		// Send notification when the file does not meet the selection criteria?
		public bool NotifyOnNoMatch
		{
			get { return _notifyOnNoMatch; }
			set { _notifyOnNoMatch = value; }
		}

		// Send notification when further retries are not done?
		public bool NotifyOnNoFurtherRetries
		{
			get { return _notifyOnNoFurtherRetries; }
			set { _notifyOnNoFurtherRetries = value; }
		}

		public bool NotifyOnPartialProcessing
		{
			get { return _notifyOnPartialProcessing; }
			set { _notifyOnPartialProcessing = value; }
		}

		/// <summary>
		/// The recipient properties hold comma-separated address lists, which the send paths split
		/// on commas with empty entries dropped, so "a@x,,b@y" yields two recipients.
		/// </summary>
		public string RecipientsOnSuccess
		{
			get { return _recipientsOnSuccess; }
			set { _recipientsOnSuccess = value; }
		}

		public string RecipientsOnError
		{
			get { return _recipientsOnError; }
			set { _recipientsOnError = value; }
		}

		public string RecipientsOnNoMatch
		{
			get { return _recipientsOnNoMatch; }
			set { _recipientsOnNoMatch = value; }
		}

		public string RecipientsOnNoFurtherRetries
		{
			get { return _recipientsOnNoFurtherRetries; }
			set { _recipientsOnNoFurtherRetries = value; }
		}

		public string RecipientsOnPartialProcessing
		{
			get { return _recipientsOnPartialProcessing; }
			set { _recipientsOnPartialProcessing = value; }
		}

		// Play a sound when a document is processed?
		public bool PlaySound
		{
			get { return _playSound; }
			set { _playSound = value; }
		}

		// The sound file to play
		public string SoundFilename
		{
			get { return _soundFilename; }
			set { _soundFilename = value; }
		}

		public InactivityModes InactivityMode
		{
			get { return _inactivityMode; }
			set { _inactivityMode = value; }
		}

		public int InactivityDays
		{
			get { return _inactivityDays; }
			set { _inactivityDays = value; }
		}

		public bool NotifyOnInactivity
		{
			get { return _notifyOnInactivity; }
			set { _notifyOnInactivity = value; }
		}

		public string RecipientsOnInactivity
		{
			get { return _recipientsOnInactivity; }
			set { _recipientsOnInactivity = value; }
		}

		public enum InactivityModes
		{
			Default,
			Custom,
			Off
		}

		/// <summary>
		/// Plays the sound only when PlaySound is on and SoundFilename names an existing file;
		/// otherwise it completes without doing anything.
		/// </summary>
		public async Task ExecutePlaySoundAsync()
		{
			try
			{
				if (PlaySound == true && !string.IsNullOrEmpty(SoundFilename) && File.Exists(SoundFilename))
				{
					Player player = new Player();
					await player.Play(SoundFilename);
				}
			}
			catch (Exception ex)
			{
				// Playback errors are logged and swallowed, so a caller awaiting this method never
				// sees a failure.
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}
		}

		#region Sending Notifications

		/// <summary>
		/// The instance entry point: the notification type selects which of this instance's
		/// recipient lists is used, and any exception from resolving or sending is logged instead
		/// of reaching the caller.
		/// </summary>
		public void SendMail(PDFInfo pdfInfo, ProcessedItem processedItem, TaskDataNotify.NotificationTypes notificationType)
		{
			try
			{
				string notificationRec = GetRecipientsFromNotificationType(notificationType);

				DoSendMail(pdfInfo, processedItem, notificationType, notificationRec);
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}
		}

		/// <summary>
		/// Sends one notification and records it on processedItem. statusTextOverride replaces the
		/// default status text only for NoMatch, and an empty or whitespace recipients string ends
		/// the call before any message is built or any record is made.
		/// </summary>
		public static void DoSendMail(PDFInfo? pdfInfo, ProcessedItem processedItem, TaskDataNotify.NotificationTypes notificationType, string recipients, string statusTextOverride = null)
		{
			if (string.IsNullOrWhiteSpace(recipients) || !BuildNotificationMessage(pdfInfo,
				processedItem,
				notificationType,
				out string subject,
				out string body,
				statusTextOverride))
			{
				// An unsupported type makes BuildNotificationMessage return false, so nothing is
				// sent and nothing is recorded.
				return;
			}

			Debug.WriteLine($"[Notify] Type={notificationType} To='{recipients}' Pfad={pdfInfo?.OriginalPath?.GetFullPath() ?? string.Empty}");

			// Success, Error, Retry and PartialProcessing get a fresh record. NoMatch and NoText
			// reuse the latest Notify entry of the same kind already on the item, so the send
			// result is written onto that earlier entry.
			TaskDataNotify? editedYTasdaaaaa = notificationType switch
			{
				TaskDataNotify.NotificationTypes.Success or
				TaskDataNotify.NotificationTypes.Error or
				TaskDataNotify.NotificationTypes.Retry or
				TaskDataNotify.NotificationTypes.PartialProcessing => new TaskDataNotify
				{
					Type = TaskDataNotify.Types.Notify,
					NotificationType = notificationType
				},

				TaskDataNotify.NotificationTypes.NoMatch =>
					processedItem.DataListNotify.LastOrDefault(static taskData => taskData.Type == TaskDataNotify.Types.Notify
						&& taskData.NotificationType == TaskDataNotify.NotificationTypes.NoMatch),

				TaskDataNotify.NotificationTypes.NoText =>
					processedItem.DataListNotify.LastOrDefault(static taskData => taskData.Type == TaskDataNotify.Types.Notify
						&& taskData.NotificationType == TaskDataNotify.NotificationTypes.NoText),

				_ => null
			};
			// When no matching earlier entry exists for NoMatch or NoText, the mail is not sent.
			if (editedYTasdaaaaa == null)
			{
				return;
			}
			// The stored recipient list uses the same comma split as the send calls, so the record
			// matches the addresses actually passed to the sender.
			editedYTasdaaaaa.Recipients = recipients.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();

			try
			{
				if (_Options.Options.Instance.Notifications.AccountType == SendSettings.AccountTypes.SMTP)
				{
					EmailSenderSMTP.SendPlainTextMessage(recipients.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
						subject,
						body,
						_Options.Options.Instance.Notifications,
						out string response,
						null);
					// Only the SMTP sender returns its reply through an out parameter; Exchange
					// Online returns it as the result, and the Outlook branch leaves Response
					// unset.
					editedYTasdaaaaa.Response = response;
					editedYTasdaaaaa.ProcessStatus = TaskData.TaskProcessStatus.Success;
				}
				else if (_Options.Options.Instance.Notifications.AccountType == SendSettings.AccountTypes.ExchangeOnline)
				{
					editedYTasdaaaaa.Response = EmailSenderExchangeOnline.SendPlainTextMessage(recipients.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
						subject,
						body,
						_Options.Options.Instance.Notifications,
						null);
					editedYTasdaaaaa.ProcessStatus = TaskData.TaskProcessStatus.Success;
				}
				else
				{
					dynamic outlook = OutlookInterop.GetOutlookApplication();
					if (outlook != null)
					{
						dynamic newMail = outlook.CreateItem(0);
						// Commas become semicolons for the Outlook To field, so "a@x,b@y" becomes
						// "a@x;b@y".
						newMail.To = recipients.Replace(',', ';');
						newMail.Subject = subject;
						newMail.Body = body;
						SendSettings.OutlookSettings outlookSettings = _Options.Options.Instance.Notifications.Outlook;
						OutlookHelper.TryAssignSendAccountOrLog(newMail, outlookSettings, recipients);
						newMail.Send();
						editedYTasdaaaaa.ProcessStatus = TaskData.TaskProcessStatus.Success;
					}
					else
					{
						// When no Outlook application is available, the failure is recorded on the
						// item with Outlook's error text and no exception is raised.
						editedYTasdaaaaa.ProcessStatus = TaskData.TaskProcessStatus.Error;
						editedYTasdaaaaa.ErrorMessage = OutlookInterop.GetOutlookError();
					}
				}

			}
			catch (Exception ex)
			{
				// A send exception marks the record as failed and logs it; the method still goes
				// on to attach the record below.
				editedYTasdaaaaa.ProcessStatus = TaskData.TaskProcessStatus.Error;
				editedYTasdaaaaa.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);

				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}

			// The Contains check keeps a reused NoMatch or NoText entry from being added to the
			// item a second time, while fresh records for the other types are always added.
			if (!processedItem.DataListNotify.Contains(editedYTasdaaaaa))
			{
				processedItem.AddTaskData(editedYTasdaaaaa);
			}
		}

		/// <summary>
		/// Sends a general error mail to the processing-level recipients. hasSentEmail stays false
		/// when error notifications are switched off, when the throttle holds the message back, or
		/// when sending fails.
		/// </summary>
		public static void ReportGeneralError(string errorMessage, out bool hasSentEmail)
		{
			hasSentEmail = false;

			if (!_Options.Options.Instance.Processing.NotifyOnErrors)
			{
				return;
			}

			// The throttle keys on a signature of the message text, so repeats of the same error
			// within the throttle's window are dropped. suppressedAfter returns how many were held
			// back.
			if (!NotificationThrottle.ShouldSend(NotificationThrottle.GetSignature(errorMessage), DateTime.UtcNow, out int suppressedAfter))
			{
				return;
			}

			string recipients = _Options.Options.Instance.Processing.RecipientsOnErrors;

			string subject = SharedGlobalStrings.APPStatus + ": " + SharedGlobalStrings.AllgemeinerFehler;
			string body = SharedGlobalStrings.AllgemeinerFehler + Environment.NewLine + Environment.NewLine + errorMessage;
			if (suppressedAfter > 0)
			{
				// With suppressedAfter at 3, the body ends with the suppression notice formatted
				// with 3, so recipients learn that repeats were held back.
				body += Environment.NewLine + Environment.NewLine + string.Format(SharedGlobalStrings.WeitereGleichartigeMeldungenUnterdrückt, suppressedAfter);
			}

			SendNotificationMail(recipients, subject, body, out hasSentEmail);
		}

		/// <summary>
		/// Sends a plain message with no attachment and no ProcessedItem record. hasSentEmail
		/// becomes true only after the chosen sender returns without throwing, and any exception is
		/// logged.
		/// </summary>
		public static void SendNotificationMail(string recipients, string subject, string body, out bool hasSentEmail)
		{
			hasSentEmail = false;

			try
			{
				if (_Options.Options.Instance.Notifications.AccountType == SendSettings.AccountTypes.SMTP)
				{
					EmailSenderSMTP.SendPlainTextMessage(
						recipients.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
						subject,
						body,
						_Options.Options.Instance.Notifications,
						out string response,
						null);
					hasSentEmail = true;
				}
				else if (_Options.Options.Instance.Notifications.AccountType == SendSettings.AccountTypes.ExchangeOnline)
				{
					EmailSenderExchangeOnline.SendPlainTextMessage(
						recipients.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
						subject,
						body,
						_Options.Options.Instance.Notifications,
						null);
					hasSentEmail = true;
				}
				else
				{
					// The Outlook work runs through RunOnTemporaryThread. A missing Outlook
					// instance is turned into an exception inside the delegate, so hasSentEmail is
					// set only when RunOnTemporaryThread returns normally.
					OutlookHelper.RunOnTemporaryThread(() =>
					{
						dynamic outlook = OutlookInterop.GetOutlookApplication();
						if (outlook == null)
						{
							throw new Exception(OutlookInterop.GetOutlookError());
						}

						dynamic newMail = outlook.CreateItem(0);
						newMail.To = recipients.Replace(',', ';');
						newMail.Subject = subject;
						newMail.Body = body;
						SendSettings.OutlookSettings outlookSettings = _Options.Options.Instance.Notifications.Outlook;
						OutlookHelper.TryAssignSendAccountOrLog(newMail, outlookSettings, recipients);
						newMail.Send();
					});
					hasSentEmail = true;
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}
		}

		/// <summary>
		/// Mails the PDF at path as an attachment when SendFilesWithoutText is enabled. Unlike
		/// DoSendMail it does not check the recipient string first, and it always adds a new NoText
		/// record to processedItem, whatever the outcome.
		/// </summary>
		public static void ReportAttachedFileWithoutText(string path, ProcessedItem processedItem, out bool hasSentEmail)
		{
			hasSentEmail = false;

			if (_Options.Options.Instance.Processing.SendFilesWithoutText == false)
			{
				return;
			}

			string recipients = _Options.Options.Instance.Processing.RecipientsOnFilesWithoutText;

			string subject = SharedGlobalStrings.APPNachricht + ": " + SharedGlobalStrings.PDFDateiOhneText;
			string body = SharedGlobalStrings.FolgendePDFDateiEnthältKeinenText + Environment.NewLine + Environment.NewLine + path;

			TaskDataNotify taskDataNotify = new TaskDataNotify();
			taskDataNotify.Type = TaskDataNotify.Types.Notify;
			taskDataNotify.NotificationType = TaskDataNotify.NotificationTypes.NoText;
			taskDataNotify.Recipients = recipients.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();

			try
			{
				if (_Options.Options.Instance.Notifications.AccountType == SendSettings.AccountTypes.SMTP)
				{
					EmailSenderSMTP.SendPlainTextMessage(
						recipients.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
						subject,
						body,
						_Options.Options.Instance.Notifications,
						out string response,
						path);
					hasSentEmail = true;
					taskDataNotify.Response = response;
					taskDataNotify.ProcessStatus = TaskData.TaskProcessStatus.Success;
				}
				else if (_Options.Options.Instance.Notifications.AccountType == SendSettings.AccountTypes.ExchangeOnline)
				{
					taskDataNotify.Response = EmailSenderExchangeOnline.SendPlainTextMessage(
						recipients.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
						subject,
						body,
						_Options.Options.Instance.Notifications,
						path);
					hasSentEmail = true;
					taskDataNotify.ProcessStatus = TaskData.TaskProcessStatus.Success;
				}
				else
				{
					dynamic outlook = OutlookInterop.GetOutlookApplication();
					if (outlook != null)
					{
						dynamic newMail = outlook.CreateItem(0);
						newMail.To = recipients.Replace(',', ';');
						newMail.Subject = subject;
						newMail.Body = body;
						// The Outlook branch attaches the file directly to the mail item before
						// sending.
						newMail.Attachments.Add(path);
						SendSettings.OutlookSettings outlookSettings = _Options.Options.Instance.Notifications.Outlook;
						OutlookHelper.TryAssignSendAccountOrLog(newMail, outlookSettings, recipients);
						newMail.Send();

						hasSentEmail = true;
						taskDataNotify.ProcessStatus = TaskData.TaskProcessStatus.Success;
					}
					else
					{
						taskDataNotify.ProcessStatus = TaskData.TaskProcessStatus.Error;
						taskDataNotify.ErrorMessage = OutlookInterop.GetOutlookError();
					}
				}
			}
			catch (Exception ex)
			{
				// The failure is logged and recorded on the task data; hasSentEmail stays false
				// because the exception skips its assignment.
				ErrorLog.Instance.Add(new ErrorLogItem(ex));

				taskDataNotify.ProcessStatus = TaskData.TaskProcessStatus.Error;
				taskDataNotify.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
			}

			processedItem.AddTaskData(taskDataNotify);
		}

		/// <summary>
		/// Maps a notification type to this instance's recipient list. NoText and any other type
		/// without a case return an empty string, which makes DoSendMail return early without
		/// sending.
		/// </summary>
		private string GetRecipientsFromNotificationType(TaskDataNotify.NotificationTypes notificationType)
		{
			string recipients = string.Empty;

			switch (notificationType)
			{
				case TaskDataNotify.NotificationTypes.Success:
					recipients = RecipientsOnSuccess;
					break;
				case TaskDataNotify.NotificationTypes.Error:
					recipients = RecipientsOnError;
					break;
				case TaskDataNotify.NotificationTypes.NoMatch:
					recipients = RecipientsOnNoMatch;
					break;
				case TaskDataNotify.NotificationTypes.Retry:
					recipients = RecipientsOnNoFurtherRetries;
					break;
				case TaskDataNotify.NotificationTypes.PartialProcessing:
					recipients = RecipientsOnPartialProcessing;
					break;
			}

			return recipients;
		}

		/// <summary>
		/// Builds the subject as the app status prefix plus the type's label, and a body with
		/// profile, processed date, original and current paths, the status block and a version
		/// footer. It returns false for any type outside the six handled, and the caller then sends
		/// nothing.
		/// </summary>
		private static bool BuildNotificationMessage(PDFInfo pdfInfo, ProcessedItem processedItem, TaskDataNotify.NotificationTypes notificationType, out string subject, out string body, string statusTextOverride)
		{
			subject = SharedGlobalStrings.APPStatus + ": ";
			body = string.Empty;

			switch (notificationType)
			{
				case TaskDataNotify.NotificationTypes.Success:
					subject += SharedGlobalStrings.Erfolg;
					break;
				case TaskDataNotify.NotificationTypes.Error:
					subject += SharedGlobalStrings.Fehler;
					break;
				case TaskDataNotify.NotificationTypes.NoMatch:
					subject += SharedGlobalStrings.KeinTreffer;
					break;
				case TaskDataNotify.NotificationTypes.NoText:
					subject += SharedGlobalStrings.KeinText;
					break;
				case TaskDataNotify.NotificationTypes.Retry:
					subject += SharedGlobalStrings.WiederholungenFehlgeschlagen;
					break;
				case TaskDataNotify.NotificationTypes.PartialProcessing:
					subject += SharedGlobalStrings.TeilweiseVerarbeitung;
					break;
				default:
					return false;
			}

			// Find current status
			string status = string.Empty;
			// For the four processing outcomes the status is built from the item's own caption and
			// value lines. Retry asks for the retry figures and the others ask for the regular
			// ones.
			if (notificationType == TaskDataNotify.NotificationTypes.Success || notificationType == TaskDataNotify.NotificationTypes.Error || notificationType == TaskDataNotify.NotificationTypes.Retry || notificationType == TaskDataNotify.NotificationTypes.PartialProcessing)
			{
				ProcessedItem.ItemProcessType itemProcessType = (notificationType == TaskDataNotify.NotificationTypes.Retry) ? ProcessedItem.ItemProcessType.Retry : ProcessedItem.ItemProcessType.Regular;
				string[] statusCaption = processedItem.GetStatusCaption(false, itemProcessType).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
				string[] statusValues = processedItem.GetStatusValues(pdfInfo, false, true, itemProcessType).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
				// Zip pairs captions with values line by line and stops at the shorter list.
				// Captions "Pages" and "Size" with values "3" and "1 MB" give "Pages: 3" and
				// "Size: 1 MB".
				string[] statusCaptionValues = statusCaption.Zip(statusValues, (c, v) => $"{c}: {v}").ToArray();
				status = string.Join(Environment.NewLine, statusCaptionValues);
			}
			else if (notificationType == TaskDataNotify.NotificationTypes.NoMatch)
			{
				// NoMatch uses the caller's override text when one is given, otherwise the
				// standard text for unmet filter criteria.
				status = statusTextOverride ?? SharedGlobalStrings.FilterkriterienNichtErfüllt;
			}
			else if (notificationType == TaskDataNotify.NotificationTypes.NoText)
			{
				status = SharedGlobalStrings.DokumentEnthältKeinenText;
			}

			// The pdfInfo argument is guarded with ?. here, as DoSendMail accepts a nullable
			// pdfInfo and guards it the same way when it writes the debug line.
			body = SharedGlobalStrings.Profil + ": " + (string.IsNullOrEmpty(processedItem.ProfileName) ? SharedGlobalStrings.KeinProfilZugeordnet : processedItem.ProfileName) + Environment.NewLine + Environment.NewLine +
						 SharedGlobalStrings.PDFDaten + ": " + Environment.NewLine + "---" + Environment.NewLine +
						 SharedGlobalStrings.Verarbeitet + ": " + processedItem.ProcessedDate.ToString(AppData.OriginalCulture) + Environment.NewLine +
						 SharedGlobalStrings.UrsprünglicherPfad + ": " + (pdfInfo?.OriginalPath?.GetFullPath() ?? string.Empty) + Environment.NewLine +
						 SharedGlobalStrings.AktuellerPfad + ": " + (pdfInfo?.CurrentPath?.GetFullPath() ?? string.Empty) + Environment.NewLine + Environment.NewLine +
						 SharedGlobalStrings.Status + ": " + Environment.NewLine + "---" + Environment.NewLine +
						 status;

			if (notificationType == TaskDataNotify.NotificationTypes.Retry)
			{
				// Retry mails add a closing note that the profile settings foresee no further
				// processing attempts.
				body += Environment.NewLine + Environment.NewLine + Environment.NewLine + SharedGlobalStrings.GemäßDenProfileinstellungenSindKeineWeiterenVerarbeitungsversucheVorgesehen;
			}

			// Every message ends with a separator line and the numeric product version.
			body += Environment.NewLine + "---" + Environment.NewLine;
			body += "Version: " + AppData.ProductVersionNumeric;

			return true;
		}

		#endregion
	}
}
