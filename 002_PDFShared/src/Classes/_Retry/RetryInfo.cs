/*
 * Describes one pending retry of a file under a profile, as stored through Json.NET. It holds the
 * profile and the paths that identify the retry, the error that started it, and one ErrorInfo for
 * each later failed try. The last of these errors drives timing, because RetrySettings counts the
 * wait from GetLastErrorInfo and the remaining tries from RetryErrors. Profile and PDFInfo are
 * skipped by the serializer, so after loading Profile is null until it is assigned, and
 * GetLogItemValues needs it. The static and instance log helpers produce matching two-line caption
 * and value text.
 */
using Newtonsoft.Json;
using PDFShared.Classes._Profile;
using PDFShared.Classes._Service;

namespace PDFShared.Classes._Retry;

public class RetryInfo
{
    /// <summary>
    /// Records where a run failed: the scope, the task's type, id and name, the message, and the
    /// ids of tasks finished before the failure. TimeStamp (UTC) feeds the wait and seven-day
    /// checks, and LocalDateTime the displayed next-try time. Both start at DateTime.MinValue, and
    /// PDFInfoId starts at -1, until set.
    /// </summary>
    public class ErrorInfo
    {
        private ProcessData.ProcessScopes processScope;

        private TaskSettings.Types taskType;

        /// <summary>
        /// Has no initializer, so it stays null unless assigned.
        /// </summary>
        private List<Guid> completedTaskIds;

        private int pdfInfoId = -1;

        private DateTime timeStamp = DateTime.MinValue;

        private DateTime localDateTime = DateTime.MinValue;

        private Guid taskSettingsId = Guid.Empty;

        private string taskName = string.Empty;

        private string errorMessage = string.Empty;

        public int PDFInfoId
        {
            get
            {
                return pdfInfoId;
            }
            set
            {
                pdfInfoId = value;
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }

        public DateTime LocalDateTime
        {
            get
            {
                return localDateTime;
            }
            set
            {
                localDateTime = value;
            }
        }

        public ProcessData.ProcessScopes ProcessScope
        {
            get
            {
                return processScope;
            }
            set
            {
                processScope = value;
            }
        }

        public TaskSettings.Types TaskType
        {
            get
            {
                return taskType;
            }
            set
            {
                taskType = value;
            }
        }

        public Guid TaskSettingsId
        {
            get
            {
                return taskSettingsId;
            }
            set
            {
                taskSettingsId = value;
            }
        }

        public string TaskName
        {
            get
            {
                return taskName;
            }
            set
            {
                taskName = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
            }
        }

        public List<Guid> CompletedTaskIds
        {
            get
            {
                return completedTaskIds;
            }
            set
            {
                completedTaskIds = value;
            }
        }
    }

    private Profile profile;

    private bool runNow;

    private int profileId = -1;

    private string profileName = string.Empty;

    private string originalPath = string.Empty;

    private string currentPath = string.Empty;

    private ErrorInfo initialError = new ErrorInfo();

    /// <summary>
    /// Starts empty rather than null because GetLastErrorInfo and the remaining-try count read it
    /// directly.
    /// </summary>
    private List<ErrorInfo> retryErrors = new List<ErrorInfo>();

    /// <summary>
    /// A copy of the file's log entry, set where the main window lists the retries (TaskData).
    /// </summary>
    [JsonIgnore]
    public PDFInfo PDFInfo { get; set; }

    [JsonIgnore]
    public Profile Profile
    {
        get
        {
            return profile;
        }
        set
        {
            profile = value;
        }
    }

    public int ProfileId
    {
        get
        {
            return profileId;
        }
        set
        {
            profileId = value;
        }
    }

    public string ProfileName
    {
        get
        {
            return profileName;
        }
        set
        {
            profileName = value;
        }
    }

    public string OriginalPath
    {
        get
        {
            return originalPath;
        }
        set
        {
            originalPath = value;
        }
    }

    public string CurrentPath
    {
        get
        {
            return currentPath;
        }
        set
        {
            currentPath = value;
        }
    }

    public ErrorInfo InitialError
    {
        get
        {
            return initialError;
        }
        set
        {
            initialError = value;
        }
    }

    public List<ErrorInfo> RetryErrors
    {
        get
        {
            return retryErrors;
        }
        set
        {
            retryErrors = value;
        }
    }

    /// <summary>
    /// When set, the next-try text reads InKürze whatever the interval.
    /// </summary>
    public bool RunNow
    {
        get
        {
            return runNow;
        }
        set
        {
            runNow = value;
        }
    }

    /// <summary>
    /// Collects the ids of active tasks that come before the failed one in list order, leaving out
    /// the failed task and skipping nulls. If the failed id is absent, every active id is returned.
    /// Example: A active, B inactive, C failed, D active gives [A].
    /// </summary>
    public static List<Guid> GetCompletedTaskIds(IList<TaskSettings> tasks, Guid failedTaskId)
    {
        List<Guid> list = new List<Guid>();
        if (tasks == null)
        {
            return list;
        }

        foreach (TaskSettings task in tasks)
        {
            if (task != null)
            {
                if (task.Id == failedTaskId)
                {
                    return list;
                }

                if (task.Active)
                {
                    list.Add(task.Id);
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Matches on exact, case-sensitive paths plus the profile id; the recorded errors are not
    /// compared.
    /// </summary>
    public bool GetIsEqualTo(RetryInfo other)
    {
        if (OriginalPath == other.OriginalPath && CurrentPath == other.CurrentPath)
        {
            return ProfileId == other.ProfileId;
        }

        return false;
    }

    /// <summary>
    /// Falls back to InitialError while no retry has failed yet, so the first wait counts from the
    /// initial error.
    /// </summary>
    public ErrorInfo GetLastErrorInfo()
    {
        return RetryErrors.LastOrDefault() ?? InitialError;
    }

    public bool GetWaitingTimeIsOver(RetrySettings retrySettings)
    {
        return retrySettings.GetIsTimeForNextTry(this);
    }

    public static string GetLogItemCaption()
    {
        return ReplaceWhiteSpace(SharedGlobalStrings.NächsterVersuch + StringTable.Get(-839589610) + Environment.NewLine + SharedGlobalStrings.Verbleibend + StringTable.Get(-839589610));
    }

    /// <summary>
    /// Fills the two lines laid out by GetLogItemCaption for a retry with no tries left.
    /// </summary>
    public static string GetLogItemValuesWithNoFurtherTries()
    {
        return ReplaceWhiteSpace(StringTable.Get(-839588747) + Environment.NewLine + StringTable.Get(-839643218) + SharedGlobalStrings.Versuche);
    }

    public string GetLogItemValues()
    {
        // A RunNow retry is shown as due shortly; otherwise the time comes from the profile's
        // RetrySettings.
        string text = (RunNow ? SharedGlobalStrings.InKürze : Profile.General.RetrySettings.GetTimeForNextTry(this));
        // With retrying off, GetRemainingTries returns 0, so a RunNow retry shows EinVersuch
        // instead of a zero count.
        string value = ((RunNow && !Profile.General.RetrySettings.Active) ? SharedGlobalStrings.EinVersuch : Profile.General.RetrySettings.GetRemainingTriesAsString(this));
        return ReplaceWhiteSpace(text + Environment.NewLine + value);
    }

    /// <summary>
    /// Only the ordinary space is swapped for U+00A0, so a display that wraps at spaces keeps each
    /// line's words together.
    /// </summary>
    public static string ReplaceWhiteSpace(string text)
    {
        return text.Replace(' ', '\u00A0');
    }
}
