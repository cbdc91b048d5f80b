using System;
using System.Collections.Generic;
using System.Linq;
using PDFShared.Classes._Profile;
namespace PDFShared.Classes._Service;

//Scenario: Prüft ob aktuelle Zeit gegen definierte Zeitfenster passt
public static class ProcessingScheduleValidator
{
	public static Func<DateTime> NowProvider { get; set; } = () => DateTime.Now;
	
	/// <summary>
	/// Every time-dependent public entry goes through this, so tests can fix "now" by replacing
	/// NowProvider.
	/// </summary>
	public static DateTime GetNow() => NowProvider();
	
	/// <summary>
	/// Swaps NowProvider until the returned object is disposed and then restores the previous
	/// provider. NowProvider is a single static value, so concurrent scopes affect each other.
	/// </summary>
	public static IDisposable ScopedNowProvider(Func<DateTime> provider)
		=> new ScopedProvider(provider);
	
	private sealed class ScopedProvider : IDisposable
	{
		private readonly Func<DateTime> originalProvider;
		private bool disposed;
		
		public ScopedProvider(Func<DateTime> provider)
		{
			originalProvider = NowProvider;
			NowProvider = provider;
		}
		
		public void Dispose()
		{
			// A repeated Dispose returns early. Without this, a second call could overwrite a
			// provider that was set later.
			if (disposed) return;
			NowProvider = originalProvider;
			disposed = true;
		}
	}
	
	public static bool IsCurrentTimeValid(List<ProcessingTimeSlot> slots)
	{
		var now = GetNow();
		return IsTimeValid(slots, now);
	}
	
	public static bool IsTimeValid(List<ProcessingTimeSlot> slots, DateTime dateTime)
	{
		// A null or empty slot list places no restriction, so every time is valid.
		if (slots == null || slots.Count == 0)
			return true; // Kein Zeitfenster = immer gültig
		
		// Prüfe ob aktuelle Zeit in mindestens einem Slot liegt
		return slots.Any(slot => IsTimeValidForSlot(slot, dateTime));
	}
	
	public static bool IsTimeValid(List<ProcessingTimeSlot> slots, DateTime now, ScheduleRunContext run)
	{
		if (run == null)
			return IsTimeValid(slots, now);
		if (slots == null || slots.Count == 0)
			return true;
		// For "At" slots the check uses RunStart rather than now, so a run that began inside the
		// window still counts after the window has closed. A missed occurrence since the previous
		// run also counts. Range slots are always checked against now.
		return slots.Any(slot => (slot.TimeType == ProcessingTimeSlot.TimeTypes.At)
			? IsTimeValidForSlot(slot, run.RunStart) || WasMissedBetween(slot, run)
			: IsTimeValidForSlot(slot, now));
	}

	private static bool WasMissedBetween(ProcessingTimeSlot slot, ScheduleRunContext run)
	{
		if (slot == null || slot.TimeType != ProcessingTimeSlot.TimeTypes.At
			|| run == null || run.PreviousRunStart == null) return false;

		var previous = run.PreviousRunStart.Value;
		// Moves the lower bound forward to BusySince when that is later than the previous run
		// start, so an occurrence before BusySince does not count as missed.
		if (run.BusySince != null && run.BusySince.Value > previous)
			previous = run.BusySince.Value;

		// A run start at or before the lower bound leaves no interval to search, so nothing can
		// have been missed.
		if (run.RunStart <= previous) return false;
		// Searches at most eight calendar days back from RunStart and never before the day of the
		// earlier bound. Each day's TimeFrom occurrence counts only if it lies after that bound
		// and at or before RunStart, and only if the weekday and repeat rules accept that day.
		for (var day = run.RunStart.Date; day >= previous.Date && day >= run.RunStart.Date.AddDays(-7); day = day.AddDays(-1))
		{
			var occurrence = day.Add(slot.TimeFrom.TimeOfDay);
			if (occurrence > previous && occurrence <= run.RunStart
				&& IsTimeValidForWeekday(slot, occurrence) && IsTimeValidForRepeat(slot, occurrence))
				return true;
		}
		return false;
	}
	
	public static bool IsTimeValidForSlot(ProcessingTimeSlot slot, DateTime dateTime)
	{
		return GetActiveWindow(slot, dateTime) != null;
	}
	
	// Gibt das aktive Zeitfenster für die gegebene Zeit zurück
	public static (DateTime start, DateTime end)? GetActiveWindow(ProcessingTimeSlot slot, DateTime dateTime)
	{
		if (slot == null) return null;
		
		// Prüfe ob heute der richtige Wochentag/Monatstag/etc. ist
		int maxClockBackDays = DeterminePotentialClockBackDays(slot);
		// A window can start on an earlier day and reach past midnight, so the days up to
		// maxClockBackDays before dateTime are also checked. Offset 0 is the day of dateTime
		// itself.
		for (int offset = 0; offset <= maxClockBackDays; offset++)
		{
			DateTime candidateDay = dateTime.Date.AddDays(-offset);
			if (!IsTimeValidForWeekday(slot, candidateDay))
				continue;
			if (!IsTimeValidForRepeat(slot, candidateDay))
				continue;
			
			var (start, end) = GetWindowForDay(slot, candidateDay);
			// The start is inclusive and the end is exclusive. An "At" window of zero length
			// therefore never matches.
			if (dateTime >= start && dateTime < end)
				return (start, end);
		}
		
		return null;
	}
	
	public static (DateTime start, DateTime end) GetWindowForDay(ProcessingTimeSlot slot, DateTime day)
	{
		var start = day.Date.Add(slot.TimeFrom.TimeOfDay);
		
		// Bei "Time Type == At" ist es ein Zeitfenster mit definierbarer Länge
		if (slot.TimeType == ProcessingTimeSlot.TimeTypes.At)
		{
			var clockBackLength = slot.GetAtWindowLength();
			return (start, start.Add(clockBackLength));
		}
		else
		{
			// Von Zeit bis Zeit (kann über Mitternacht gehen)
			var end = day.Date.Add(slot.TimeTo.TimeOfDay);
			// Falls end vor start liegt, geht es über Mitternacht
			if (end < start)
				end = end.AddDays(1);
			return (start, end);
		}
	}
	
	static int DeterminePotentialClockBackDays(ProcessingTimeSlot slot)
	{
		// Bei "At" Type kann die Länge bis zu 24h sein, daher müssen wir mehr Tage zurückschauen
		if (slot.TimeType != ProcessingTimeSlot.TimeTypes.At)
			return 1; // Von-Bis Zeiten starten heute
		
		// Berechne wie viele Tage die Länge umfasst (in der Regel max 24h bzw. 1 Tag)
		var length = slot.GetAtWindowLength();
		// Counts how many days the window reaches from the slot day's midnight. For example, a
		// TimeFrom of 22:00 with a 6h length gives 28h, which is about 1.17 days, so 2 days back
		// are checked. The result is never below 1.
		var totalDays = (slot.TimeFrom.TimeOfDay + length).TotalDays;
		return Math.Max(1, (int)Math.Ceiling(totalDays));
	}
	
	internal static bool IsTimeValidForWeekday(ProcessingTimeSlot slot, DateTime dateTime)
	{
		switch (slot.WeekdayType)
		{
			case ProcessingTimeSlot.WeekdayTypes.SpecificDays:
			case ProcessingTimeSlot.WeekdayTypes.WorkdaysExcludingSaturday:
			case ProcessingTimeSlot.WeekdayTypes.WorkdaysIncludingSaturday:
				// Only the weekday is compared here. Which days count comes from
				// GetEffectiveWeekdays.
				return slot.GetEffectiveWeekdays().Contains(dateTime.DayOfWeek);
				
			case ProcessingTimeSlot.WeekdayTypes.Day:
				return IsTimeValidForDayOfMonth(slot, dateTime);
			
			default:
				return true;
		}
	}
	
	static bool IsTimeValidForDayOfMonth(ProcessingTimeSlot slot, DateTime dateTime)
	{
		// Prüfe ob der Tag passt (mit Behandlung von Monaten mit weniger Tagen)
		var targetDay = slot.DayOfMonth;
		var currentDay = dateTime.Day;
		var daysInMonth = DateTime.DaysInMonth(dateTime.Year, dateTime.Month);
		
		// Falls targetDay größer als Tage im Monat, nutze letzten Tag des Monats
		if (targetDay > daysInMonth)
			targetDay = daysInMonth;
		
		return currentDay == targetDay;
	}
	
	internal static bool IsTimeValidForRepeat(ProcessingTimeSlot slot, DateTime dateTime)
	{
		switch (slot.RepeatType)
		{
			case ProcessingTimeSlot.RepeatTypes.Every:
				// Jeden X. Wochen/Monate/Jahre → immer gültig
				return true;
				
			case ProcessingTimeSlot.RepeatTypes.EveryFirst:
				// Jeden Ersten: 1. Montag, 1. Dienstag, 1. Tag, 1. Juli
				return IsValidForNthPeriod(slot, dateTime, 1);
				
			case ProcessingTimeSlot.RepeatTypes.EveryNth:
				// Jeden X. des Monats / X. Woche / X. Tag
				return IsValidForNthPeriod(slot, dateTime, slot.RepeatNth);
				
			case ProcessingTimeSlot.RepeatTypes.EveryNthLast:
				// Jeden X. Letzten: 2. letzter Montag, 4. letzter Tag
				return IsValidForNthLastPeriod(slot, dateTime, slot.RepeatNth);
				
			case ProcessingTimeSlot.RepeatTypes.EveryLast:
				// Jeden Letzten: letzter Montag, letzter Tag des Monats
				return IsValidForLastPeriod(slot, dateTime);
				
			default:
				return true;
		}
	}
	
	static bool IsValidForNthPeriod(ProcessingTimeSlot slot, DateTime dateTime, int nth)
	{
		// Prüft NUR den konkreten Wochentag (nur bei WeekdayType == Day, also z.B. "Jeden 2. Tag")
		if (slot.WeekdayType == ProcessingTimeSlot.WeekdayTypes.Day)
		{
			return IsValidForNthDayOfMonth(slot, dateTime, nth);
		}
		
		// Ansonsten: der Wochentag muss bereits von IsTimeValidForWeekday geprüft worden sein,
		// jetzt prüfen wir nur ob es der nth-Tag ist
		
		int weekdayCount = GetDayOfPeriod(slot, dateTime);
		return weekdayCount == nth;
	}
	
	static bool IsValidForNthDayOfMonth(ProcessingTimeSlot slot, DateTime dateTime, int nth)
	{
		switch (slot.PeriodType)
		{
			case ProcessingTimeSlot.PeriodTypes.OfMonth:
				// Nur genau dieser Tag des Monats ist gültig
				return dateTime.Day == nth;
				
			case ProcessingTimeSlot.PeriodTypes.OfYear:
				// Nur genau dieser Tag des Jahres ist gültig
				return dateTime.DayOfYear == nth;
				
			case ProcessingTimeSlot.PeriodTypes.None:
			default:
				return true;
		}
	}
	
	static int GetDayOfPeriod(ProcessingTimeSlot slot, DateTime dateTime)
	{
		// Bestimmt das wievielte Vorkommen dieses Wochentags im Zeitraum vorliegt (1. Montag = 1, 2. Montag = 2, etc.)
		DateTime periodStart;
		switch (slot.PeriodType)
		{
			case ProcessingTimeSlot.PeriodTypes.OfWeek:
				return 1;
				
			case ProcessingTimeSlot.PeriodTypes.OfMonth:
				periodStart = new DateTime(dateTime.Year, dateTime.Month, 1);
				break;
				
			case ProcessingTimeSlot.PeriodTypes.OfYear:
				periodStart = new DateTime(dateTime.Year, 1, 1);
				break;
				
			case ProcessingTimeSlot.PeriodTypes.None:
			default:
				return 1; // Jeden Tag
		}
		
		int occurrences = 0;
		// Walks day by day from the period start to the date, so a date late in the year costs up
		// to 366 steps.
		for (var test = periodStart; test <= dateTime; test = test.AddDays(1))
		{
			if (test.DayOfWeek == dateTime.DayOfWeek)
				occurrences++;
		}
		return occurrences;
	}
	
	static bool IsValidForNthLastPeriod(ProcessingTimeSlot slot, DateTime dateTime, int nthLast)
	{
		if (slot.WeekdayType == ProcessingTimeSlot.WeekdayTypes.Day)
		{
			return IsValidForNthLastDayOfMonth(slot, dateTime, nthLast);
		}
		
		var daysUntilEnd = GetDaysUntilEndOfPeriod(slot, dateTime);
		return daysUntilEnd == nthLast;
	}
	
	static bool IsValidForNthLastDayOfMonth(ProcessingTimeSlot slot, DateTime dateTime, int nthLast)
	{
		// Jeden 4. letzter Tag des Monats: 30, 29, 28, 27
		switch (slot.PeriodType)
		{
			case ProcessingTimeSlot.PeriodTypes.OfMonth:
				var lastDayOfMonth = DateTime.DaysInMonth(dateTime.Year, dateTime.Month);
				// For example, with nthLast 4 in a 30-day month, the check is 30 - 3, which is the
				// 27th.
				return dateTime.Day == lastDayOfMonth - (nthLast - 1);
				
			case ProcessingTimeSlot.PeriodTypes.OfYear:
				var daysInYear = DateTime.IsLeapYear(dateTime.Year) ? 366 : 365;
				// The year length depends on whether it is a leap year. For example, nthLast 1
				// matches day 366 in a leap year and day 365 otherwise.
				return dateTime.DayOfYear == daysInYear - (nthLast - 1);
				
			case ProcessingTimeSlot.PeriodTypes.OfWeek:
				return true;
				
			case ProcessingTimeSlot.PeriodTypes.None:
			default:
				return true;
		}
	}
	
	static bool IsValidForLastPeriod(ProcessingTimeSlot slot, DateTime dateTime)
	{
		// Letzter Vorkommen dieses Tags des Zeitraums
		// z.B. letzter Montag des Monats, letzter Tag des Monats
		if (slot.WeekdayType == ProcessingTimeSlot.WeekdayTypes.Day)
		{
			return IsValidForLastDayOfPeriod(slot, dateTime);
		}
		
		switch (slot.PeriodType)
		{
			case ProcessingTimeSlot.PeriodTypes.OfMonth:
				// Muss der letzte Montag des Monats sein
				// Letzter Tag des Monats = erster Tag des nächsten Monats minus einen Tag
				var firstOfMonth = new DateTime(dateTime.Year, dateTime.Month, 1);
				firstOfMonth = firstOfMonth.AddMonths(1);
				var lastOfThisMonth = firstOfMonth.AddDays(-1);
				
				// Finde das letzte Vorkommen dieses Wochentags im Monat
				for (var test = dateTime.Date.AddDays(1); test <= lastOfThisMonth; test = test.AddDays(1))
				{
					if (test.DayOfWeek == dateTime.DayOfWeek)
						return false; // Nicht der letzte
				}
				return true;
				
			case ProcessingTimeSlot.PeriodTypes.OfYear:
				// Muss der letzte Montag des Jahres sein
				var lastOfYear = new DateTime(dateTime.Year, 12, 31);
				
				for (var test = dateTime.Date.AddDays(1); test <= lastOfYear; test = test.AddDays(1))
				{
					if (test.DayOfWeek == dateTime.DayOfWeek)
						return false;
				}
				return true;
				
			case ProcessingTimeSlot.PeriodTypes.OfWeek:
				// "Jeden letzten Montag" im Wochen-Zeitraum → nur montags ist gültig
				// Aber dies wird bereits von WeekdayType geprüft
				return true;
				
			case ProcessingTimeSlot.PeriodTypes.None:
			default:
				return true;
		}
	}
	
	static bool IsValidForLastDayOfPeriod(ProcessingTimeSlot slot, DateTime dateTime)
	{
		// Letzter Tag des Zeitraums (z.B. letzter Tag des Monats, des Jahres oder der Woche)
		switch (slot.PeriodType)
		{
			case ProcessingTimeSlot.PeriodTypes.OfMonth:
				var firstOfMonth = new DateTime(dateTime.Year, dateTime.Month, 1);
				firstOfMonth = firstOfMonth.AddMonths(1);
				var lastOfMonth = firstOfMonth.AddDays(-1);
				return dateTime.Day == lastOfMonth.Day;
				
			case ProcessingTimeSlot.PeriodTypes.OfYear:
				return dateTime.Month == 12 && dateTime.Day == 31;
				
			case ProcessingTimeSlot.PeriodTypes.OfWeek:
				// Letzter Tag der Woche = Sonntag
				return dateTime.DayOfWeek == DayOfWeek.Sunday;
				
			case ProcessingTimeSlot.PeriodTypes.None:
			default:
				return true;
		}
	}
	
	static int GetDaysUntilEndOfPeriod(ProcessingTimeSlot slot, DateTime dateTime)
	{
		// Gibt die Position dieses Wochentags vom Ende des Zeitraums zurück
		// z.B. 1 = letzter Montag, 2 = vorletzter Montag
		
		switch (slot.PeriodType)
		{
			case ProcessingTimeSlot.PeriodTypes.OfMonth:
				var firstOfMonth = new DateTime(dateTime.Year, dateTime.Month, 1);
				firstOfMonth = firstOfMonth.AddMonths(1);
				var lastOfMonth = firstOfMonth.AddDays(-1);
				
				int weeksUntilEnd = 0;
				for (var test = dateTime.Date.AddDays(1); test <= lastOfMonth; test = test.AddDays(1))
				{
					if (test.DayOfWeek == dateTime.DayOfWeek)
						weeksUntilEnd++;
				}
				
				// weeksUntilEnd: 0 = letzter, 1 = vorletzter, 2 = drittletzter
				return weeksUntilEnd + 1;
				
			case ProcessingTimeSlot.PeriodTypes.OfYear:
				var lastOfYear = new DateTime(dateTime.Year, 12, 31);
				
				weeksUntilEnd = 0;
				for (var test = dateTime.Date.AddDays(1); test <= lastOfYear; test = test.AddDays(1))
				{
					if (test.DayOfWeek == dateTime.DayOfWeek)
						weeksUntilEnd++;
				}
				
				return weeksUntilEnd + 1;
				
			case ProcessingTimeSlot.PeriodTypes.OfWeek:
				return 1;
				
			case ProcessingTimeSlot.PeriodTypes.None:
			default:
				return 1;
		}
	}

	public static DateTime? GetCurrentWindowStart(ProcessingTimeSlot slot, DateTime dateTime)
	{
		var window = GetActiveWindow(slot, dateTime);
		// Inside an active window, the window's real start is used, which can fall on the previous
		// day.
		if (window.HasValue)
			return window.Value.start;
		
		// Fallback: berechne dynamisch
		if (!IsTimeValidForWeekday(slot, dateTime))
			return null;
		if (!IsTimeValidForRepeat(slot, dateTime))
			return null;
		
		// Outside any window, the start falls back to TimeFrom on the date's own day, as long as
		// that day passes the weekday and repeat rules.
		var day = dateTime.Date;
		return day.Add(slot.TimeFrom.TimeOfDay);
	}
	
	// Prüft anhand der ProcessedItems, ob im aktuellen Fenster bereits verarbeitet wurde
	public static bool WasAlreadyProcessedInCurrentWindow(ProcessingTimeSlot slot, List<ProcessedItem> processedItems, int profileId, DateTime now)
	{
		// Only "At" slots are checked for repeat runs here. Range slots always report false.
		if (slot.TimeType != ProcessingTimeSlot.TimeTypes.At)
			return false; // Von-Bis Zeiten verwenden anderen Mechanismus
		
		var windowStart = GetCurrentWindowStart(slot, now);
		if (!windowStart.HasValue)
			return false;
		
		// Suche erfolgreich verarbeitete Items in diesem Fenster
		var lastSuccessful = processedItems
			.Where(x => x.ProfileId == profileId && x.GetProcessStatus() == TaskData.TaskProcessStatus.Success)
			.OrderByDescending(x => x.ProcessedDate)
			.FirstOrDefault();
		
		if (lastSuccessful == null)
			return false;
		
		// VERGLEICH: Wurde in diesem Fenster schon verarbeitet?
		return lastSuccessful.ProcessedDate >= windowStart.Value;
	}
	
	// Wendet die Prüfung auf alle gültigen Zeitslots an
	public static bool WasAlreadyProcessedInCurrentWindow(List<ProcessingTimeSlot> slots, List<ProcessedItem> processedItems, int profileId, DateTime now)
	{
		if (slots == null || slots.Count == 0)
			return false;
		
		// Finde gültige Zeitslots für jetzt
		var validSlots = slots.Where(x => IsTimeValidForSlot(x, now)).ToList();
		// When no slot is valid now, the result is false.
		if (!validSlots.Any())
			return false;
		
		// Wenn ALLE gültigen Slots schon verarbeitet haben → Skip
		return validSlots.All(slot => WasAlreadyProcessedInCurrentWindow(slot, processedItems, profileId, now));
	}
	
	public static string GetSlotSummary(ProcessingTimeSlot slot)
	{
		var parts = new List<string>();
		
		// Wiederholung
		switch (slot.RepeatType)
		{
			// An unhandled RepeatType adds no text, and the same is true for the weekday and
			// period switches below.
			case ProcessingTimeSlot.RepeatTypes.Every:
				parts.Add(SharedGlobalStrings.Jeden); // "Jeden"
				break;
			case ProcessingTimeSlot.RepeatTypes.EveryFirst:
				parts.Add(SharedGlobalStrings.JedenErsten); // "Jeden ersten"
				break;
			case ProcessingTimeSlot.RepeatTypes.EveryNth:
				parts.Add(SharedGlobalStrings.Jeden + " " + slot.RepeatNth + ".");
				break;
			case ProcessingTimeSlot.RepeatTypes.EveryNthLast:
				parts.Add(SharedGlobalStrings.Jeden + " " + slot.RepeatNth + ". letzten");
				break;
			case ProcessingTimeSlot.RepeatTypes.EveryLast:
				parts.Add(SharedGlobalStrings.JedenLetzten); // "Jeden letzten"
				break;
		}
		
		// Wochentage/Tage
		switch (slot.WeekdayType)
		{
			case ProcessingTimeSlot.WeekdayTypes.SpecificDays:
				parts.Add(GetWeekdaysSummary(slot.Weekdays));
				break;
			case ProcessingTimeSlot.WeekdayTypes.WorkdaysExcludingSaturday:
				parts.Add(SharedGlobalStrings.WerktagExklSa); // "Werktag (excl. Sa)"
				break;
			case ProcessingTimeSlot.WeekdayTypes.WorkdaysIncludingSaturday:
				parts.Add(SharedGlobalStrings.WerktagInklSa); // "Werktag (incl. Sa)"
				break;
			case ProcessingTimeSlot.WeekdayTypes.Day:
				parts.Add(string.Format(SharedGlobalStrings.TagX, slot.DayOfMonth)); // "Tag {0}"
				break;
		}
		
		// Zeitraum
		switch (slot.PeriodType)
		{
			case ProcessingTimeSlot.PeriodTypes.OfWeek:
				parts.Add(SharedGlobalStrings.DerWoche); // "der Woche"
				break;
			case ProcessingTimeSlot.PeriodTypes.OfMonth:
				parts.Add(SharedGlobalStrings.DesMonats); // "des Monats"
				break;
			case ProcessingTimeSlot.PeriodTypes.OfYear:
				parts.Add(SharedGlobalStrings.DesJahres); // "des Jahres"
				break;
		}
		
		// Zeit
		if (slot.TimeType == ProcessingTimeSlot.TimeTypes.At)
		{
			parts.Add(string.Format(SharedGlobalStrings.UmX, slot.TimeFrom.ToString("HH:mm"))); // "Um {0}"
		}
		else
		{
			parts.Add(string.Format(SharedGlobalStrings.VonXBisY, slot.TimeFrom.ToString("HH:mm"), slot.TimeTo.ToString("HH:mm"))); // "Von {0} bis {1}"
		}
		
		return string.Join(" ", parts);
	}
	
	public static string GetWeekdaysSummary(HashSet<DayOfWeek> weekdays)
	{
		if (weekdays == null || weekdays.Count == 0)
			return string.Empty;
		
		// Wochentage in Deutschland (Montag zuerst)
		var ordered = weekdays.OrderBy(x => ((int)x + 6) % 7).ToList();
		
		// Spezielle Bereiche erkennen
		if (ordered.Count >= 2)
		{
			// Montag bis Freitag
			if (ordered.Count == 5 && 
				ordered.Contains(DayOfWeek.Monday) &&
				ordered.Contains(DayOfWeek.Tuesday) && 
				ordered.Contains(DayOfWeek.Wednesday) && 
				ordered.Contains(DayOfWeek.Thursday) && 
				ordered.Contains(DayOfWeek.Friday) &&
				!ordered.Contains(DayOfWeek.Saturday) && 
				!ordered.Contains(DayOfWeek.Sunday))
			{
				return SharedGlobalStrings.MoFr;
			}
			
			// Montag bis Samstag
			if (ordered.Count == 6 && 
				!ordered.Contains(DayOfWeek.Sunday))
			{
				return SharedGlobalStrings.MoSa;
			}
		}
		
		// Standard-Format: nur Abkürzungen
		var days = ordered.Select(day => GetDayOfWeekShortName(day));
		return string.Join(", ", days);
	}
	
	static string GetDayOfWeekShortName(DayOfWeek dayOfWeek)
	{
		return dayOfWeek switch
		{
			DayOfWeek.Monday => SharedGlobalStrings.Mo,
			DayOfWeek.Tuesday => SharedGlobalStrings.Di,
			DayOfWeek.Wednesday => SharedGlobalStrings.Mi,
			DayOfWeek.Thursday => SharedGlobalStrings.Do,
			DayOfWeek.Friday => SharedGlobalStrings.Fr,
			DayOfWeek.Saturday => SharedGlobalStrings.Sa,
			DayOfWeek.Sunday => SharedGlobalStrings.So,
			_ => dayOfWeek.ToString()
		};
	}
	
	public static string GetScheduleSummary(List<ProcessingTimeSlot> slots)
	{
		if (slots == null || slots.Count == 0)
			return SharedGlobalStrings.KeineEinschraenkung; // "Keine Einschränkung"
		
		var summaries = slots.Select(GetSlotSummary);
		// Each slot summary goes on its own line with a bullet in front.
		return string.Join(Environment.NewLine, summaries.Select(x => "• " + x));
	}
	
	public static string GetEditWindowTitle()
	{
		return SharedGlobalStrings.VerarbeitungszeitenBearbeiten;
	}
	
	public static string GetSummaryLabel()
	{
		return SharedGlobalStrings.Zusammenfassung;
	}
	
	public static string GetNoScheduleDefinedText()
	{
		return SharedGlobalStrings.KeineVerarbeitungszeitenDefiniert;
	}
}
