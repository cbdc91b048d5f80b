namespace PDFShared.Classes;

/// <summary>
/// Runs a check action at most once per Interval, on a background task.
/// </summary>
public sealed class ThrottledBackgroundCheck
{
	private readonly object lockObject = new object();
	private DateTime lastRunUtc = DateTime.MinValue;
	private bool isRunning;
	private TimeSpan interval;
	private Task lastRun = Task.CompletedTask;

    public ThrottledBackgroundCheck(TimeSpan interval)
    {
        Interval = interval;
    }

	public TimeSpan Interval
	{
		get => interval;
		set => interval = value;
	}

	/// <summary>
	/// Task from the most recent background invocation. Exposed primarily for tests that
	/// need to await pending work before asserting.
	/// </summary>
	public Task LastRun => lastRun;

	public bool IsDue
	{
		get
		{
			lock (lockObject)
			{
				// A running check makes the throttle not due even after the interval has passed,
				// so a slow check is never overlapped by a second one.
				return !isRunning && DateTime.UtcNow - lastRunUtc >= Interval;
			}
		}
	}

	/// <summary>
	/// Schedules the supplied action on a background task if the interval has elapsed and
	/// no action is already running. Returns true when scheduling happens, false when skipped.
	/// </summary>
	public bool ScheduleIfDue(Action check)
	{
		lock (lockObject)
		{
			if (isRunning || DateTime.UtcNow - lastRunUtc < Interval)
			{
				return false;
			}

			isRunning = true;
			// The timestamp is taken when the check starts, not when it ends, so with a 10-minute
			// interval a check that runs 3 minutes is next eligible 7 minutes after it finishes.
			lastRunUtc = DateTime.UtcNow;
			SetLastRun(Task.Run(() =>
			{
				try
				{
					check();
				}
				catch (Exception ex)
				{
					// Exceptions are logged rather than rethrown so the finally block always
					// clears isRunning; otherwise the throttle would stay blocked forever.
					ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
				}
				finally
				{
					lock (lockObject)
					{
						isRunning = false;
					}
				}
			}));
		}

		return true;
	}

	private void SetLastRun (Task task)
	{
		lastRun = task;
	}

	/// <summary>
	/// Resets the throttle so the next ScheduleIfDue becomes eligible regardless of elapsed time.
	/// </summary>
	public void Reset()
	{
		lock (lockObject)
		{
			// MinValue makes the elapsed time huge, so the interval test passes on the next call
			// whatever the interval is.
			lastRunUtc = DateTime.MinValue;
			// Clearing isRunning here lets a new check start while an earlier one may still be
			// running.
			isRunning = false;
		}
	}
}
