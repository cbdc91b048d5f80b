using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace PDFShared.Classes {
	/// <summary>
	/// Handles tracking and recording of application activity periods
	/// </summary>
	public static class ActivityTracker {
		/// <summary>
		/// Called when the application starts
		/// </summary>
		public static void OnApplicationStart() {
			// Handle any previously unclosed sessions
			HandleOrphanedSessions();

			// Start a new session
			StartNewSession();
		}

		/// <summary>
		/// Called periodically to update the heartbeat (to detect unclean shutdowns)
		/// </summary>
		public static void UpdateHeartbeat() {
			// Save current time as a heartbeat
			WriteRegistryValue(Constants.RegistryKey.LastHeartbeat, DateTime.Now.ToString(Constants.DateFormat.UniversalSortable));
		}

		/// <summary>
		/// Gets the activity history within the specified number of days
		/// </summary>
		/// <param name="maxDays">Maximum number of days to include</param>
		/// <returns>List of activity periods</returns>
		public static List<ActivityPeriod> GetActivityHistory(int maxDays = 7) {
			// Get all activity periods
			List<ActivityPeriod> allPeriods = new List<ActivityPeriod>();

			// Add current session if any
			ActivityPeriod currentSession = GetCurrentSession();
			// A session exists only while SessionStart and LastHeartbeat both parse; a cleared
			// heartbeat makes this null.
			if (currentSession != null)
				allPeriods.Add(currentSession);

			// Get saved sessions
			List<ActivityPeriod> savedSessions = GetSavedSessions();
			allPeriods.AddRange(savedSessions);

			// Filter by date if needed
			if (maxDays > 0) {
				DateTime cutoffDate = DateTime.Now.AddDays(-maxDays);
				// A period is kept if it ended inside the window, even when it started before the
				// cutoff.
				allPeriods = allPeriods.Where(p => p.End >= cutoffDate).ToList();
			}

			// Order by start time descending (newest first)
			return allPeriods.OrderByDescending(p => p.Start).ToList();
		}

		/// <summary>
		/// Cleans up old activity history beyond the specified number of days
		/// </summary>
		/// <param name="maxDays">Maximum days to keep</param>
		public static void CleanupHistory(int maxDays = 7) {
			// Only cleanup if we're supposed to keep a history
			if (maxDays <= 0) return;

			// Only saved sessions are pruned; the live session in its separate registry values is
			// never touched here.
			List<ActivityPeriod> savedSessions = GetSavedSessions();
			DateTime cutoffDate = DateTime.Now.AddDays(-maxDays);

			// Filter out old sessions
			List<ActivityPeriod> updatedSessions = savedSessions.Where(p => p.End >= cutoffDate).ToList();

			// Only save if there's a change
			if (updatedSessions.Count != savedSessions.Count)
				SaveSessions(updatedSessions);
		}

		/// <summary>
		/// Gets the current active session
		/// </summary>
		/// <returns>Current activity period or null if none</returns>
		public static ActivityPeriod GetCurrentSession() {
			string sessionStart = ReadRegistryValue(Constants.RegistryKey.SessionStart);
			string lastHeartbeat = ReadRegistryValue(Constants.RegistryKey.LastHeartbeat);

			// ReadRegistryValue returns NO_VALUE_FOUND when the value is missing, and
			// HandleOrphanedSessions leaves an empty string once it has cleared one.
			if (string.IsNullOrEmpty(sessionStart) || sessionStart == Constants.NO_VALUE_FOUND)
				return null;

			// Try to parse the session start time
			if (DateTime.TryParse(sessionStart, null, DateTimeStyles.RoundtripKind, out DateTime startTime) && DateTime.TryParse(lastHeartbeat, null, DateTimeStyles.RoundtripKind, out DateTime endTime)) {

				// End is the last heartbeat rather than the current time, so a crashed session
				// ends at its last recorded activity.
				return new ActivityPeriod {
					Start = startTime,
					End = endTime,
					IsCurrentSession = true
				};
			}

			return null;
		}

		#region Private methods

		/// <summary>
		/// Handles any orphaned sessions from previous runs
		/// </summary>
		private static void HandleOrphanedSessions() {
			// Any session still recorded at startup was never closed, since this runs before
			// StartNewSession overwrites the values.
			ActivityPeriod orphanedSession = GetCurrentSession();
			if (orphanedSession == null)
				return;

			// Only save sessions that lasted more than a minute
			TimeSpan period = orphanedSession.End - orphanedSession.Start;
			// Sessions under a minute are not saved, and the registry values are also left
			// uncleared; StartNewSession overwrites them straight afterwards.
			if (period.TotalMinutes < 1)
				return;

			// Mark as no longer current
			orphanedSession.IsCurrentSession = false;

			// Save the orphaned session
			List<ActivityPeriod> sessions = GetSavedSessions();
			// The list is kept newest-first, so the Take(100) below drops the oldest entries.
			sessions.Insert(0, orphanedSession); // Add at beginning (most recent)

			// Limit to 100 sessions max to prevent unlimited growth
			if (sessions.Count > 100)
				sessions = sessions.Take(100).ToList();

			SaveSessions(sessions);

			// Clear orphaned session registry values
			WriteRegistryValue(Constants.RegistryKey.SessionStart, string.Empty);
			// Clearing the heartbeat too makes GetCurrentSession return null until a new session
			// starts.
			WriteRegistryValue(Constants.RegistryKey.LastHeartbeat, string.Empty);
		}

		/// <summary>
		/// Starts a new application session
		/// </summary>
		private static void StartNewSession() {
			// Record the session start time
			string startTime = DateTime.Now.ToString(Constants.DateFormat.UniversalSortable);
			WriteRegistryValue(Constants.RegistryKey.SessionStart, startTime);
			// The heartbeat starts equal to the start time, so a session that crashes before its
			// first heartbeat has zero duration.
			WriteRegistryValue(Constants.RegistryKey.LastHeartbeat, startTime);
		}

		/// <summary>
		/// Gets previously saved activity sessions from settings
		/// </summary>
		/// <returns>List of saved activity periods</returns>
		private static List<ActivityPeriod> GetSavedSessions() {
			string savedSessionsJson = ReadRegistryValue(Constants.RegistryKey.ActivityHistory);

			if (string.IsNullOrEmpty(savedSessionsJson) || savedSessionsJson == Constants.NO_VALUE_FOUND)
				return new List<ActivityPeriod>();

			try {
				// Corrupt or unparsable JSON yields an empty history, and the next save overwrites
				// the stored value.
				List<ActivityPeriod> sessions = JsonConvert.DeserializeObject<List<ActivityPeriod>>(savedSessionsJson);
				return sessions ?? new List<ActivityPeriod>();
			} catch {
				return new List<ActivityPeriod>();
			}
		}

		/// <summary>
		/// Saves activity sessions to settings
		/// </summary>
		/// <param name="sessions">Sessions to save</param>
		private static void SaveSessions(List<ActivityPeriod> sessions) {
			try {
				string json = JsonConvert.SerializeObject(sessions);
				WriteRegistryValue(Constants.RegistryKey.ActivityHistory, json);
			} catch (Exception ex) {
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}
		}

		/// <summary>
		/// Read the registry value associated with the given name
		/// </summary>
		/// <param name="name">The registry name of the value</param>
		/// <returns>Returns the value</returns>
		private static string ReadRegistryValue(string name) {
			string value = Constants.NO_VALUE_FOUND;
			try {
				// If the key or value is missing, GetValue returns the default passed in,
				// NO_VALUE_FOUND. The cast throws if the stored value is not a string.
				value = (string)Registry.GetValue(AppData.RegistryKeyName, name, value);
			} catch (Exception ex) {
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}

			return value;
		}

		/// <summary>
		/// Save the registry value associated with the given name
		/// </summary>
		/// <param name="name">The name</param>
		/// <param name="value">The value</param>
		private static void WriteRegistryValue(string name, string value) {
			try {
				// Registry failures are only logged, so callers carry on as if the write
				// succeeded.
				Registry.SetValue(AppData.RegistryKeyName, name, value, RegistryValueKind.String);
			} catch (Exception ex) {
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}
		}

		#endregion
	}
}
