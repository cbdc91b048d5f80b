/*
 * Holds one overdue profile found by the inactivity check: its day limit and recipients, the last
 * match and whether it came from catch-up, and the time Since from which elapsed days are counted
 * for the mail text.
 */
using System;

namespace PDFShared.Classes {

	/// <summary>
	/// One profile that exceeds its "days without processing" rule.
	/// </summary>
	public class ProfileInactivityHit {

		private Profile profile;
		private int days;
		private string recipients = string.Empty;
		private System.Nullable<System.DateTime> lastMatch;
		private bool lastMatchFromCatchUp;
		private System.DateTime since;

		public ProfileInactivityHit() {
		}
		public Profile Profile {
			get {
				return profile;
			}
			set {
				profile = value;
			}
		}
		public int Days {
			get {
				return days;
			}
			set {
				days = value;
			}
		}
		public string Recipients {
			get {
				return recipients;
			}
			set {
				recipients = value;
			}
		}
		public System.Nullable<System.DateTime> LastMatch {
			get {
				return lastMatch;
			}
			set {
				lastMatch = value;
			}
		}
		public bool LastMatchFromCatchUp {
			get {
				return lastMatchFromCatchUp;
			}
			set {
				lastMatchFromCatchUp = value;
			}
		}
		public System.DateTime Since {
			get {
				return since;
			}
			set {
				since = value;
			}
		}

		/// <summary>
		/// Counts whole days since Since, rounded down: Since 08:00 on day 1 and now 07:00 on day 4
		/// is 2.96 days, giving 2; a now before Since gives a negative value.
		/// </summary>
		public int DaysSince(System.DateTime now) {
			return (int)Math.Floor((now - Since).TotalDays);
		}
	}

}
