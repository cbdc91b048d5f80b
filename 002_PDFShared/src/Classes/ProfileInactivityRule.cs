namespace PDFShared.Classes {
	/// <summary>
	/// Per profile rule: highlighting and/or mail notification after a configurable number of
	/// days without processing.
	/// </summary>
	public class ProfileInactivityRule {

		private bool highlightEnabled;
		private bool notifyEnabled;
		/// <summary>
		/// Number of days without processing after which the rule applies.
		/// </summary>
		private int days;
		private string recipients = string.Empty;

		public ProfileInactivityRule() {
		}
		public bool HighlightEnabled {
			get {
				return highlightEnabled;
			}
			set {
				highlightEnabled = value;
			}
		}
		public bool NotifyEnabled {
			get {
				return notifyEnabled;
			}
			set {
				notifyEnabled = value;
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
		/// <summary>
		/// Recipient list for the mail; profiles whose lists differ only in case or outer spaces
		/// are grouped into one mail.
		/// </summary>
		public string Recipients {
			get {
				return recipients;
			}
			set {
				recipients = value;
			}
		}
	}
}
