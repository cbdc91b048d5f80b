using System;

namespace PDFShared.Classes
{
	/// <summary>
	/// Tells whether a hint about an upcoming or already passed license expiry should be shown.
	/// </summary>
	public class LicenseExpiryHint
	{
		public const int WarningDays = 30;
		public const int GraceDays = 21;

		public enum Kinds
		{
			None,
			Upcoming,
			GracePeriod
		}

		public Kinds Kind { get; set; } = Kinds.None;
		public int DaysLeft { get; set; }
		public DateTime ExpirationDate { get; set; }

		public static LicenseExpiryHint Compute(bool licenseValid, bool isDemo, bool isLifetime, DateTime maxDate,
			DateTime today)
		{
			// Invalid, demo and lifetime licences, and an unset maxDate, never show a hint.
			if (!licenseValid || isDemo || isLifetime || maxDate == default || maxDate == DateTime.MinValue)
				return new LicenseExpiryHint();

			// maxDate already contains the grace period, so the license expires GraceDays before it.
			var graceEnd = maxDate.Date.AddDays(-GraceDays);
			// Example: maxDate is March 31, so graceEnd is March 10; on March 1 daysLeft is 9 and
			// the hint is Upcoming; on March 12 it is -2 and the hint is GracePeriod.
			int daysLeft = (graceEnd - today.Date).Days;
			if (daysLeft < 0)
				return new LicenseExpiryHint {Kind = Kinds.GracePeriod, DaysLeft = daysLeft, ExpirationDate = graceEnd};
			if (daysLeft <= WarningDays)
				return new LicenseExpiryHint {Kind = Kinds.Upcoming, DaysLeft = daysLeft, ExpirationDate = graceEnd};
			return new LicenseExpiryHint();
		}
	}
}
