/*
 * Holds the options of a catch-up run, stored as JSON in the app data folder, and filters PDF
 * files by a date period. When LimitPeriod is set, a file passes only if its chosen date lies
 * between DateFrom and DateTo, bounds included. That date is the PDF metadata's modified or
 * created date, or the file system's. GetIsPotentiallyValidByQuickDateCheck works from a path
 * alone, reading file times or PDFDateReader. GetIsValidDate uses an already built PDFInfo. Load
 * falls back to a fresh instance, and Save reports failures as UI notifications.
 */
#region using...
using System;
using System.Collections.Generic;
using System.IO;
#endregion

namespace PDFShared.Classes
{
	public class CatchUpSettings
	{ 
		#region consts...
		public const string cFileName = "CatchUpSettings.json";
		#endregion

		#region enums...
		public enum DateTypes
		{
			PDFModified,
			PDFCreated,
			FileModified,
			FileCreated
		}

		public class FileGroupSettings
		{
			public enum ProceduresWhenOptionalFilesAreMissing
			{
				PerformProcessing,
				CancelProcessing
			}
			
			/// <summary>
			/// A new group setting cancels processing by default.
			/// </summary>
			ProceduresWhenOptionalFilesAreMissing procedureWhenOptionalFilesAreMissing = ProceduresWhenOptionalFilesAreMissing.CancelProcessing;

			public ProceduresWhenOptionalFilesAreMissing ProcedureWhenOptionalFilesAreMissing
			{
				get => procedureWhenOptionalFilesAreMissing;
				set => procedureWhenOptionalFilesAreMissing = value;
			}
		}
		#endregion

		#region static methods...
		/// <summary>
		/// Values outside the enum fall through the switch and yield an empty string.
		/// </summary>
		public static string GetDateTypeName(DateTypes dateType)
		{
			switch (dateType)
			{
				case DateTypes.PDFModified:
					return SharedGlobalStrings.PDFÄnderungsdatum;

				case DateTypes.PDFCreated:
					return SharedGlobalStrings.PDFErstelldatum;

				case DateTypes.FileModified:
					return SharedGlobalStrings.DateiÄnderungsdatum;

				case DateTypes.FileCreated:
					return SharedGlobalStrings.DateiErstelldatum;
			}

			return string.Empty;
		}
		#endregion

		#region properties...
		/// <summary>
		/// ProfileIDs and FileGroups have no initializer and stay null on a new instance until they
		/// are set, for example by deserialization.
		/// </summary>
		public List<int> ProfileIDs { get; set; }

		public bool LimitPeriod { get; set; }

		public DateTypes DateType { get; set; }

		/// <summary>
		/// The default period is the calendar year current at construction, from 1 January to 31
		/// December, both at midnight.
		/// </summary>
		public DateTime DateFrom { get; set; } = new DateTime(DateTime.Today.Year, 1, 1);

		public DateTime DateTo { get; set; } = new DateTime(DateTime.Today.Year, 12, 31);

		public bool SendNotifications { get; set; }

		public bool NotifyOnLockedFiles {  get; set; }

		public bool ConsiderProcessingTimes { get; set; }

		public bool ProcessPendingQueueOnly { get; set; }

		public bool OfferUnprocessedFiles { get; set; }

		public bool IgnoreProfilesWithActiveDeferrals { get; set; }

		public bool IgnoreActiveDeferrals { get; set; }

		public FileGroupSettings FileGroups { get; set; }
		#endregion

		#region methods...
		/// <summary>
		/// An enum value matching no case passes, like an unlimited period.
		/// </summary>
		public bool GetIsValidDate(PDFInfo pdfInfo)
		{
			if (!LimitPeriod)
				return true;

			switch (DateType)
			{
				case DateTypes.PDFModified:
					return IsDateInRange(pdfInfo.Metadata.ModificationDate);

				case DateTypes.PDFCreated:
					return IsDateInRange(pdfInfo.Metadata.CreationDate);

				case DateTypes.FileModified:
					return IsDateInRange(pdfInfo.DateModified);

				case DateTypes.FileCreated:
					return IsDateInRange(pdfInfo.DateCreated);
			}

			return true;
		}

		/// <summary>
		/// The three dates are formatted with the same format and culture, sorted as text, and
		/// located by index. This only follows date order if the formatted text sorts
		/// chronologically. The equality checks make both bounds inclusive at the format's
		/// precision and cover duplicate strings, where IndexOf returns the first match.
		/// </summary>
		private bool IsDateInRange(DateTime date)
		{
			string dateString = date.ToString(SharedGlobalStrings.shortDateTimeFormat, AppData.OriginalCulture);

			string dateFromString = DateFrom.ToString(SharedGlobalStrings.shortDateTimeFormat, AppData.OriginalCulture);

			string dateToString = DateTo.ToString(SharedGlobalStrings.shortDateTimeFormat, AppData.OriginalCulture);

			List<string> sortedDates = [dateString, dateFromString, dateToString];

			sortedDates.Sort();

			int dateIndex = sortedDates.IndexOf(dateString);
			int dateFromIndex = sortedDates.IndexOf(dateFromString);
			int dateToIndex = sortedDates.IndexOf(dateToString);

			return (dateIndex > dateFromIndex || dateString == dateFromString) && (dateIndex < dateToIndex || dateString == dateToString);
		}

		/// <summary>
		/// The file-date cases need only the file system. For the PDF-date cases, a file whose
		/// dates cannot be read is let through here.
		/// </summary>
		public bool GetIsPotentiallyValidByQuickDateCheck(string filePath)
		{
			if (!LimitPeriod)
				return true;

			switch (DateType)
			{
				// Datei-Datumsvarianten brauchen kein PDF-Öffnen
				case DateTypes.FileModified:
					return IsDateInRange(File.GetLastWriteTime(filePath));
				case DateTypes.FileCreated:
					return IsDateInRange(File.GetCreationTime(filePath));

				// PDF-Dateidatum nach PDF-Excact-Logik grob prüfen
				case DateTypes.PDFModified:
					// Wenn gar nichts ermittelt werden kann: konservativ zulassen
					// (damit der spätere genaue Filter weiterhin überprüfen kann)
					if (PDFDateReader.TryReadInfoDates(filePath, out _, out DateTime modDateTimePdfExact) == false)
						return true;
					return IsDateInRange(modDateTimePdfExact);

				case DateTypes.PDFCreated:
					if (PDFDateReader.TryReadInfoDates(filePath, out DateTime createDateTimePdfExact, out _) == false)
						return true;
					return IsDateInRange(createDateTimePdfExact);
			}

			return true;
		}


		/// <summary>
		/// A null result from the serializer, for example when nothing has been saved yet, gives
		/// default settings instead.
		/// </summary>
		public static CatchUpSettings Load()
		{
			Serializer serializer = new Serializer(AppData.GetAppDataPath(cFileName));

			serializer.Load(out CatchUpSettings settings);

			return settings ?? new CatchUpSettings();
		}

		public void Save()
		{
			Serializer serializer = new Serializer(AppData.GetAppDataPath(cFileName));

			// A failed save does not throw; its error text is added to UINotificationItems.
			if (serializer.TrySave(this, out string error, true) == false)
				UINotificationItems.Instance.Add(error);
		}
		#endregion
	}
}
