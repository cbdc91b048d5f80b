/*
 * Keeps the time each profile was last notified, read and written as one object through Serializer
 * at an app-data path; the notifier loads it before searching for overdue profiles, sets entries
 * after successful mails and saves it afterwards.
 */
using System;
using System.Collections.Generic;

namespace PDFShared.Classes {

	/// <summary>
	/// Persisted last-notification times, keyed by profile id.
	/// </summary>
	public class ProfileInactivityNotifications {

		private Dictionary<int, DateTime> lastNotificationTimes = new Dictionary<int, DateTime>();

		public ProfileInactivityNotifications() {
		}
		public Dictionary<int, DateTime> LastNotificationTimes {
			get {
				return lastNotificationTimes;
			}
			set {
				lastNotificationTimes = value;
			}
		}

		public static ProfileInactivityNotifications Load() {
			try {
				ProfileInactivityNotifications notifications;
				new Serializer(AppData.GetAppDataPath(StringTable.Get(-839625741))).Load<ProfileInactivityNotifications>(out notifications);
				// Any exception or null result yields an empty instance, so an unreadable store
				// counts as no earlier notifications.
				return notifications ?? new ProfileInactivityNotifications();
			} catch {
				return new ProfileInactivityNotifications();
			}
		}
		public void Save() {
			string errorMessage;
			// A failed save is logged, not thrown, so the caller's run still completes.
			if (!new Serializer(AppData.GetAppDataPath(StringTable.Get(-839625741))).TrySave<ProfileInactivityNotifications>(this, out errorMessage, false)) {
				ErrorLog.Instance.Add(new ErrorLogItem(new Exception(errorMessage), StringTable.Get(-839625815)));
			}
		}
	}
}
