using System;
using Newtonsoft.Json;

namespace PDFShared.Classes {
	/// <summary>
	/// Represents an activity period for the application
	/// Start and End times for this period
	/// </summary>
	public class ActivityPeriod {
		/// <summary>
		/// Gets or sets the start time of the period
		/// </summary>
		public DateTime Start { get; set; }

		/// <summary>
		/// Gets or sets the end time of the period
		/// </summary>
		public DateTime End { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this is the current session
		/// </summary>
		[JsonIgnore]
		public bool IsCurrentSession { get; set; } = false;

		/// <summary>
		/// Gets the duration of this period
		/// </summary>
		[JsonIgnore]
		public TimeSpan Duration => End - Start;

		/// <summary>
		/// Creates a string representation of the duration
		/// </summary>
		public string GetDurationText() {
			TimeSpan duration = Duration;
			// Hours are truncated from the total, so 1h59m shows as 1 hour and 59 minutes, and
			// anything under one minute shows as 0 minutes.
			if (duration.TotalHours >= 1)
				return $"{(int)duration.TotalHours} {SharedGlobalStrings.ActivityPeriod_TimeSuffixHours} {duration.Minutes} {SharedGlobalStrings.ActivityPeriod_TimeSuffixMinutes}";
			else
				return $"{duration.Minutes} {SharedGlobalStrings.ActivityPeriod_TimeSuffixMinutes}";
		}
	}
}
