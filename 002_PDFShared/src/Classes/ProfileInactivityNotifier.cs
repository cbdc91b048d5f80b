using PDFShared.Classes._Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace PDFShared.Classes {

	/// <summary>
	/// Checks, in the background, whether any profile exceeds its configured "days without
	/// processing" rule and sends one notification mail per unique recipient list for all
	/// profiles that are overdue. Notification times are kept per profile via
	/// ProfileInactivityNotifications.
	/// </summary>
	public static class ProfileInactivityNotifier {

		/// <summary>
		/// Maximum number of profile names listed in one mail body; the rest is summarized.
		/// </summary>
		public const int cMaxProfilesInMessage = 25;

		/// <summary>
		/// Maximum time to wait for the notification mails of one run.
		/// </summary>
		public const int cSendTimeoutSeconds = 120;

		/// <summary>
		/// Minimum interval between two checks, ~1 hour.
		/// </summary>
		public static readonly TimeSpan CheckInterval = TimeSpan.FromHours(1);

		private static DateTime lastCheck = DateTime.MinValue;

		/// <summary>
		/// Performs a check only if the interval has elapsed.
		/// </summary>
		public static void RunIfDue() {
			try {
				DateTime now = DateTime.Now;
				// The first call always checks because lastCheck starts at MinValue.
				if (lastCheck != DateTime.MinValue && now - lastCheck < CheckInterval) {
					return;
				}
				// Paused or suppressed runs return before lastCheck is set, so the check is
				// retried on the next call instead of waiting an hour.
				if (IPCData.GetIsProcessingPaused()) {
					return;
				}
				if (EnvironmentValidator.GetIsAutomaticProcessingSuppressed()) {
					return;
				}
				// Set before Run so an exception inside Run still waits a full interval before the
				// next attempt.
				lastCheck = now;
				Run(now);
			} catch (Exception ex) {
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}
		/// <summary>
		/// Checks all profiles, sends one mail per unique recipient list for all
		/// overdue profiles and updates the notification times. Returns the number of
		/// notified profiles.
		/// </summary>
		public static int Run(DateTime now) {

			Profiles profiles = Profiles.Load();
			if (profiles == null || !profiles.List.Any()) {
				return 0;
			}
			// Must run before FindDue, which reads the last application times of the profiles.
			profiles.ImportLastApplicationTime();

			ProfileInactivityNotifications notifications = ProfileInactivityNotifications.Load();
			List<ProfileInactivityHit> hits = ProfileInactivityChecker.FindDue(profiles.List, _Options.Options.Instance.Processing, now, notifications.LastNotificationTimes);
			if (hits.Count == 0) {
				return 0;
			}

			// One mail per unique recipient list, the mails are sent in parallel
			List<(List<ProfileInactivityHit> Group, string Recipients, Task<bool> Task)> jobs = new List<(List<ProfileInactivityHit>, string, Task<bool>)>();
			foreach (List<ProfileInactivityHit> group in GroupByRecipients(hits)) {
				string subject = BuildSubject(group);
				string message = BuildMessage(group, now);
				string recipients = group[0].Recipients;
				// Exceptions are caught inside the task so a failing send counts as not sent and
				// never faults WaitAll.
				Task<bool> task = Task.Run(() => {
					try {
						Notification.SendNotificationMail(recipients, subject, message, out bool isSent);
						return isSent;
					} catch (Exception ex) {
						ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
						return false;
					}
				});
				jobs.Add((group, recipients, task));
			}
			// After the timeout, unfinished tasks keep running but are treated as not sent below,
			// so their profiles get no notification time and are reported again next run.
			Task.WaitAll(jobs.Select(j => j.Task).ToArray(), TimeSpan.FromSeconds(cSendTimeoutSeconds));

			int notifiedCount = 0;
			foreach ((List<ProfileInactivityHit> group, string recipients, Task<bool> task) in jobs) {
				string profileNames = string.Join(StringTable.Get(-839585955), group.Select(h => h.Profile.General.Name));
				// Only groups whose mail was confirmed sent get the notification time; failed
				// groups stay due for the next run.
				if (task.Status == TaskStatus.RanToCompletion && task.Result) {
					foreach (ProfileInactivityHit hit in group) {
						notifications.LastNotificationTimes[hit.Profile.General.Id] = now;
					}
					notifiedCount += group.Count;
					HealthLogger.Info(StringTable.Get(-839626684) + group.Count + StringTable.Get(-839626635) + profileNames + StringTable.Get(-839626750) + recipients + StringTable.Get(-839626730));
				} else {
					HealthLogger.Info(StringTable.Get(-839626684) + group.Count + StringTable.Get(-839626635) + profileNames + StringTable.Get(-839626750) + recipients + StringTable.Get(-839626715));
				}
			}

			// Saved even when no group was sent, which rewrites the file unchanged.
			notifications.Save();

			return notifiedCount;
		}
		/// <summary>
		/// Groups the hits by recipient list (ignoring case), a recipient list without mail
		/// address gets its own group.
		/// </summary>
		public static List<List<ProfileInactivityHit>> GroupByRecipients(IEnumerable<ProfileInactivityHit> hits) {
			List<List<ProfileInactivityHit>> groups = new List<List<ProfileInactivityHit>>();
			// Keys are trimmed and compared ignoring case, so " A@x " and "a@X" share one mail;
			// all hits with null, empty or blank recipients form one shared group.
			Dictionary<string, List<ProfileInactivityHit>> lookup = new Dictionary<string, List<ProfileInactivityHit>>(StringComparer.OrdinalIgnoreCase);
			foreach (ProfileInactivityHit hit in hits ?? Enumerable.Empty<ProfileInactivityHit>()) {
				string key = (hit.Recipients ?? string.Empty).Trim();
				if (!lookup.TryGetValue(key, out List<ProfileInactivityHit> group)) {
					group = new List<ProfileInactivityHit>();
					lookup[key] = group;
					// groups keeps first-seen order of recipient lists, independent of dictionary
					// ordering.
					groups.Add(group);
				}
				group.Add(hit);
			}
			foreach (List<ProfileInactivityHit> group in groups) {
				// Oldest Since first, so the most overdue profiles are listed before the cut at
				// cMaxProfilesInMessage.
				group.Sort((a, b) => a.Since.CompareTo(b.Since));
			}
			return groups;
		}
		/// <summary>
		/// Builds the subject of the mail, which lists all profiles of the group.
		/// </summary>
		public static string BuildSubject(List<ProfileInactivityHit> group) {
			// Zero or several hits use the plural subject; GroupByRecipients never yields an empty
			// group.
			if (group.Count != 1) {
				return SharedGlobalStrings.APPStatus + StringTable.Get(-839589672) + string.Format(SharedGlobalStrings.ProfilOhneVerarbeitungBetreffMehrere, group.Count);
			}
			return BuildSubject(group[0]);
		}
		/// <summary>
		/// Builds the mail body for one group, a single overdue profile gets the
		/// one-profile text, more profiles get one compact line per profile.
		/// </summary>
		public static string BuildMessage(List<ProfileInactivityHit> group, DateTime now) {
			if (group.Count == 1) {
				return BuildMessage(group[0], now);
			}
			StringBuilder message = new StringBuilder();
			message.AppendLine(string.Format(SharedGlobalStrings.ProfilOhneVerarbeitungMeldungMehrere, group.Count));
			message.AppendLine();
			foreach (ProfileInactivityHit hit in group.Take(cMaxProfilesInMessage)) {
				message.AppendLine(string.Format(SharedGlobalStrings.ProfilOhneVerarbeitungZeile, hit.Profile.General.Name, hit.DaysSince(now), hit.Days, GetLastMatchText(hit)));
			}
			// With 30 hits, 25 lines are listed and the summary reports the remaining 5.
			if (group.Count > cMaxProfilesInMessage) {
				message.AppendLine(string.Format(SharedGlobalStrings.ProfilOhneVerarbeitungWeitere, group.Count - cMaxProfilesInMessage));
			}
			message.AppendLine();
			message.AppendLine(SharedGlobalStrings.ProfilOhneVerarbeitungHinweis);
			message.AppendLine(SharedGlobalStrings.ProfilOhneVerarbeitungNachholHinweis);
			return message.ToString();
		}
		/// <summary>
		/// Last match of a hit, falls back to the point in time since which the
		/// timer runs, if the profile never had a match.
		/// </summary>
		public static string GetLastMatchText(ProfileInactivityHit hit) {
			if (!hit.LastMatch.HasValue) {
				return string.Format(SharedGlobalStrings.ProfilOhneVerarbeitungNochNie, hit.Since.ToString(StringTable.Get(-839586513), AppData.OriginalCulture));
			}
			string text = hit.LastMatch.Value.ToString(AppData.OriginalCulture);
			// Marks that the last match came from catch-up processing rather than a regular run.
			if (hit.LastMatchFromCatchUp) {
				text += StringTable.Get(-839589042) + SharedGlobalStrings.ProfilOhneVerarbeitungEingangNachgeholt;
			}
			return text;
		}
		public static string BuildSubject(ProfileInactivityHit hit) {
			return SharedGlobalStrings.APPStatus + StringTable.Get(-839589672) + string.Format(SharedGlobalStrings.ProfilOhneVerarbeitungBetreff, hit.Profile.General.Name);
		}
		public static string BuildMessage(ProfileInactivityHit hit, DateTime now) {
			string lastMatchText = GetLastMatchText(hit);
			StringBuilder message = new StringBuilder();
			message.AppendLine(string.Format(SharedGlobalStrings.ProfilOhneVerarbeitungMeldung, hit.Profile.General.Name, hit.DaysSince(now), hit.Days));
			message.AppendLine();
			message.AppendLine(SharedGlobalStrings.ProfilOhneVerarbeitungLetzteVerarbeitung + StringTable.Get(-839589672) + lastMatchText);
			message.AppendLine();
			message.AppendLine(SharedGlobalStrings.ProfilOhneVerarbeitungHinweis);
			message.AppendLine(SharedGlobalStrings.ProfilOhneVerarbeitungNachholHinweis);
			return message.ToString();
		}
	}
}
