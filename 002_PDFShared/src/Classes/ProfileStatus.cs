/*
 * Holds one profile's run-time timestamps and turns them into display text. DateTime.MinValue
 * marks a time that was never set, and the static MinValue/MaxValue pair marks an unlimited
 * catch-up range. The received time only moves forward, and both getters format with the passed
 * culture or fall back to "-".
 */
using JR.Utils.GUI.Forms;
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace PDFShared.Classes
{
	/// <summary>
	/// Hält den Status eines Profils. Siehe Kommentar von ProfileStatusses.cs.
	/// </summary>
	public class ProfileStatus
	{
		public DateTime LastApplicationTime { get; set; } = DateTime.MinValue;
		public DateTime LastCaughtUpTime { get; set; } = DateTime.MinValue;
		public DateTime CaughtUpFrom { get; set; } = cUnlimitedCaughtUpFrom;
		public DateTime CaughtUpTo { get; set; } = cUnlimitedCaughtUpTo;

		public DateTime LastCatchUpMatchReceivedTime { get; set; } = DateTime.MinValue;

		public static DateTime cUnlimitedCaughtUpFrom = DateTime.MinValue;
		public static DateTime cUnlimitedCaughtUpTo = DateTime.MaxValue;

		public int ProfileId { get; set; }

		public ProfileStatus() { }

		/// <summary>
		/// Falls "received" gesetzt wird (DateTime != MinValue), wird der MatchReceived-Zeitpunkt
		/// upgedated, und spaeter dann auch im Export benutzt.
		/// </summary>
		public void UpdateCatchUpMatchReceivedTime(System.DateTime received)
		{
			// Ignores default and older values, so calls with 10:00 and then 09:00 leave 10:00.
			if (received != System.DateTime.MinValue && received > LastCatchUpMatchReceivedTime)
			{
				LastCatchUpMatchReceivedTime = received;
			}
		}

		public string GetLastApplicationTime(CultureInfo originalCultureInfo)
		{
			if (LastApplicationTime == DateTime.MinValue)
				return "-";

			return LastApplicationTime.ToString(originalCultureInfo);
		}

		public string GetLastCaughtUpTime(CultureInfo originalCultureInfo)
		{
			string caughtUpText = "-";
			// Shows the range only when both bounds are set, each cut to the hour. If only one
			// bound is unlimited, neither branch matches and "-" stays, even with LastCaughtUpTime
			// set.
			if (LastCaughtUpTime != DateTime.MinValue && CaughtUpFrom != cUnlimitedCaughtUpFrom && CaughtUpTo != cUnlimitedCaughtUpTo)
				caughtUpText = $"{LastCaughtUpTime.ToString(originalCultureInfo)}{" (von "}" +
					$"{CaughtUpFrom.ToString("dd.MM.yyyy HH", originalCultureInfo)}{" bis "}" +
					$"{CaughtUpTo.ToString("dd.MM.yyyy HH", originalCultureInfo)})";
			else if (LastCaughtUpTime != DateTime.MinValue && CaughtUpFrom == cUnlimitedCaughtUpFrom && CaughtUpTo == cUnlimitedCaughtUpTo)
				caughtUpText = $"{LastCaughtUpTime.ToString(originalCultureInfo)}" + $" ({SharedGlobalStrings.unbegrenzt})";

			return caughtUpText;
		}
	}
}
