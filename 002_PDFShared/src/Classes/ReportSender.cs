/*
 * Sends the report as an HTML mail through the account type set in the notification options, and
 * passes fullPath on to the chosen sender. The subject is the configured prefix plus a fixed
 * report string. Recipients come from a comma-separated option, and when there are none nothing is
 * sent. Any exception thrown here is logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;

namespace PDFShared.Classes
{
	public class ReportSender
	{
		public ReportSender()
		{
		}

		public void SendReport(string fullPath, string htmlText)
		{
			string subject = null;
			string bodyText = null;
			List<string> recipients = new List<string>();

			try
			{
				subject = _Options.Options.Instance.Notifications.Prefix + " " + SharedGlobalStrings.Bericht;
				bodyText = htmlText;

				recipients = GetRecipients();

				// An empty or blank recipient option ends the call silently, with no mail and no
				// log entry.
				if (!recipients.Any())
				{
					return;
				}

				// An account type not listed here sends nothing.
				switch (_Options.Options.Instance.Notifications.AccountType)
				{
					case SendSettings.AccountTypes.Outlook:

						// When no Outlook application can be obtained, the message is skipped
						// without an error.
						OutlookHelper.RunOnTemporaryThread(() =>
						{
							var outlookApplication = OutlookLoader.GetOutlookApplication();

							if (outlookApplication != null)
							{
								EmailSenderOutlook.SendHTMLMessage(outlookApplication, recipients, subject, bodyText, fullPath);
							}
						});
						break;
					case SendSettings.AccountTypes.SMTP:
						EmailSenderSMTP.SendHTMLMessage(recipients, subject, bodyText, _Options.Options.Instance.Notifications, fullPath);
						break;
					case SendSettings.AccountTypes.ExchangeOnline:
						EmailSenderExchangeOnline.SendHTMLMessage(recipients, subject, bodyText, _Options.Options.Instance.Notifications, fullPath);
						break;
				}
			}
			catch (Exception e)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(e));
			}
		}

		private List<string> GetRecipients()
		{
			var re = _Options.Options.Instance.Report.Recipients;

			if (string.IsNullOrWhiteSpace(re))
			{
				return new List<string>();
			}

			// Entries are not trimmed, so "a@x, b@y" gives " b@y" with a leading space. Only empty
			// pieces, as from ",,", are dropped.
			return re.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).ToList();
		}
	}
}
