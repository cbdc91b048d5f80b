/*
 * Holds the report options, stored as JSON under the app data path. GetStartDate and GetEndDate
 * turn the chosen Period into a concrete start and end. Load falls back to the defaults set in the
 * constructor when nothing can be read.
 */
using System;

namespace PDFShared.Classes
{
	public class ReportSettings
	{
		public enum OutputTargets
		{
			CustomDirectory,
			Auto
		}

		private OutputTargets _OutputTarget;
		private ReportGenerator.Periods _Period;
		private int _LastXDays;
		private DateTime _DateFrom;
		private DateTime _DateTo;
		private string _StorageDirectory;
		private bool _AddDateToFileName;
		private bool _OpenReportAfterCreating;

		public ReportSettings()
		{
			// The defaults run from the first of the current month to today at midnight. For
			// example, on the 17th AddDays(-16) gives the 1st.
			_LastXDays = 7;
			var d = DateTime.Today;
			d = d.AddDays(-(DateTime.Today.Day - 1));
			_DateFrom = d.Date;
			_DateTo = DateTime.Today;
			_StorageDirectory = string.Empty;
			_AddDateToFileName = true;
			_OpenReportAfterCreating = true;
		}

		public OutputTargets OutputTarget
		{
			get { return _OutputTarget; }
			set { _OutputTarget = value; }
		}

		public ReportGenerator.Periods Period
		{
			get { return _Period; }
			set { _Period = value; }
		}

		public int LastXDays
		{
			get { return _LastXDays; }
			set { _LastXDays = value; }
		}

		public DateTime DateFrom
		{
			get { return _DateFrom; }
			set { _DateFrom = value; }
		}

		public DateTime DateTo
		{
			get { return _DateTo; }
			set { _DateTo = value; }
		}

		public string StorageDirectory
		{
			get { return _StorageDirectory; }
			set { _StorageDirectory = value; }
		}

		public bool AddDateToFileName
		{
			get { return _AddDateToFileName; }
			set { _AddDateToFileName = value; }
		}

		public bool OpenReportAfterCreating
		{
			get { return _OpenReportAfterCreating; }
			set { _OpenReportAfterCreating = value; }
		}

		public DateTime GetStartDate()
		{
			// A Period not handled below yields DateTime.MinValue.
			DateTime d = DateTime.MinValue;
			switch (_Period)
			{
				case ReportGenerator.Periods.Today:
					d = DateTime.Today;
					break;
				case ReportGenerator.Periods.Yesterday:
					d = DateTime.Today.AddDays(-1);
					break;
				case ReportGenerator.Periods.LastXDays:
					// With LastXDays = 7 the start is today minus 7 at midnight. With the end at
					// today's last tick, that spans 8 calendar days.
					d = DateTime.Today.AddDays(-LastXDays);
					break;
				case ReportGenerator.Periods.FromTo:
					d = DateFrom;
					// Formatting as "yyyy.MM.dd" and parsing back in the same culture gives the
					// date at midnight. The next lines then add DateFrom's time parts back onto
					// it.
					d = DateTime.Parse(d.ToString("yyyy.MM.dd", AppData.OriginalCulture), AppData.OriginalCulture);
					d = d.AddHours(DateFrom.Hour);
					d = d.AddMinutes(DateFrom.Minute);
					d = d.AddSeconds(DateFrom.Second);
					d = d.AddMilliseconds(DateFrom.Millisecond);
					break;
				case ReportGenerator.Periods.Unrestricted:
					d = DateTime.MinValue;
					break;
			}

			return d;
		}

		public DateTime GetEndDate()
		{
			DateTime d = DateTime.MaxValue;
			switch (_Period)
			{

				// Today and LastXDays end at the last tick of today, 23:59:59.9999999.
				case ReportGenerator.Periods.Today:
				case ReportGenerator.Periods.LastXDays:
					d = DateTime.Today;
					d = d.AddDays(1);
					d = d.AddTicks(-1);
					break;
				case ReportGenerator.Periods.Yesterday:
					d = DateTime.Today;
					// Yesterday ends one tick before today's midnight.
					d = d.AddTicks(-1);
					break;
				case ReportGenerator.Periods.FromTo:
					// DateTo is used with whatever time it carries. The default carries midnight,
					// which leaves out anything later on that day.
					d = DateTo;
					break;
				case ReportGenerator.Periods.Unrestricted:
					d = DateTime.MaxValue;
					break;
			}

			return d;
		}

		public static ReportSettings Load()
		{
			ReportSettings o;
			new Serializer(AppData.GetAppDataPath("ReportSettings.json")).Load<ReportSettings>(out o);
			// A missing or unreadable file yields fresh defaults rather than null.
			if (o == null)
			{
				return new ReportSettings();
			}

			return o;
		}

		public void Save()
		{
			string error;
			if (!new Serializer(AppData.GetAppDataPath("ReportSettings.json")).TrySave(this, out error, true))
			{
				// A save failure is shown to the user as a notification and is not thrown.
				UINotificationItems.Instance.Add(error);
			}
		}
	}
}
