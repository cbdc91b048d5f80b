/*
 * Runs profile tasks without user interaction: for each task it opens a ProfileSettingsForm, shows
 * it, pumps pending messages, runs the task, and records the outcome in a TaskResult instead of
 * letting exceptions escape. Every public entry point first calls EnsureInitialized so app
 * settings, the user profile collection and Json.NET defaults exist. Tasks come from one of two
 * sources: a throwaway empty profile for each task type, or the tasks already stored in supplied
 * profiles. A config file can provide those profiles either as a bare list or as a Profiles
 * container.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalvoNix.Settings.Forms.Profiles;

public sealed class ProfileTaskRunner
{
    /// <summary>
    /// Each step fills only a value that is still null, so calling this from every entry point is
    /// harmless and keeps any Json.NET defaults configured elsewhere.
    /// </summary>
    public static void EnsureInitialized()
    {
        if (App.Instance.GetSettings() == null)
            App.Instance.LoadSettings();

        if (App.Instance.UserProfiles == null)
            App.Instance.UserProfiles = new Profiles();

        // The factory makes every JsonConvert call without explicit settings write and read enums
        // by name rather than by number.
        if (JsonConvert.DefaultSettings == null)
            JsonConvert.DefaultSettings = () => new()
            {
                Converters = new List<JsonConverter>() { new StringEnumConverter() }
            };
    }

    /// <summary>
    /// A plain mutable record; fields never set stay null or false, so a file-load failure entry
    /// carries no task or profile name.
    /// </summary>
    public sealed class TaskResult
    {
        private bool success;
        private string taskName;
        private string profileName;
        private string message;
        private Exception exception;

        public TaskResult()
        {

        }

        public bool GetSuccess() => success;
        public void SetSuccess(bool success) => this.success = success;

        public string GetTaskName() => taskName;
        public void SetTaskName(string taskName) => this.taskName = taskName;

        public string GetProfileName() => profileName;
        public void SetProfileName(string profileName) => this.profileName = profileName;

        public string GetMessage() => message;
        public void SetMessage(string message) => this.message = message;

        public Exception GetException() => exception;
        public void SetException(Exception exception) => this.exception = exception;
    }

    public static List<TaskResult> RunTaskTypes()
    {
        EnsureInitialized();

        List<TaskResult> Result = new();

        foreach (TaskSettings.Types TaskType in Enum.GetValues<TaskSettings.Types>())
        {
            // The member equal to default (numeric zero) is skipped, so only nonzero task types
            // get a run.
            if (TaskType == default)
                continue;

            TaskResult CurrentResult = new TaskResult();
            CurrentResult.SetTaskName(TaskType.ToString());
            // Example: for a member named Foo the label becomes "Execute Foo task alone".
            CurrentResult.SetProfileName($"Execute {TaskType} task alone");
            try
            {
                Profile Profile = new Profile()
                {
                    General = { Name = CurrentResult.GetProfileName() }
                };
                // Emptying the task list leaves the profile with no tasks of its own, so only the
                // task type executed below acts on it.
                Profile.Tasks.List.Clear();

                using ProfileSettingsForm Form = new(Profile, false, false);

                // Showing the form and pumping messages lets it finish creating its window before
                // the task runs. The second DoEvents flushes messages the task posted before the
                // form is disposed at the end of the iteration.
                Form.Show();
                Application.DoEvents();

                Form.ExecuteTask(TaskType);

                Application.DoEvents();

                // Success here means only that ExecuteTask returned without throwing.
                CurrentResult.SetSuccess(true);
            }
            catch (Exception ex)
            {
                // The exception is stored rather than rethrown, so one failing task type does not
                // stop the remaining ones.
                CurrentResult.SetSuccess(false);
                CurrentResult.SetMessage(ex.Message);
                CurrentResult.SetException(ex);
            }

            Result.Add(CurrentResult);
        }

        return Result;
    }

    /// <summary>
    /// Produces one result per task, in profile order and then task order; an empty context or
    /// task-less profiles give an empty list.
    /// </summary>
    public static List<TaskResult> RunProfileTasks(List<Profile> context)
    {
        EnsureInitialized();

        List<TaskResult> Result = new();

        foreach (var profile in context)
        {
            foreach (var task in profile.Tasks.List)
            {
                TaskSettings.Types taskType = task.GetTaskType();

                TaskResult currentResult = new TaskResult();
                currentResult.SetTaskName(taskType.ToString());
                currentResult.SetProfileName(profile.General.Name);

                try
                {
                    using ProfileSettingsForm form = new(profile, false, false);

                    // A new form is built for each task, but every form receives the same profile
                    // instance.
                    form.Show();
                    Application.DoEvents();

                    // Unlike RunTaskTypes, the task's boolean outcome is kept, and a false result
                    // gets a message naming the task type and profile.
                    bool ok = form.ExecuteTaskAlone(taskType);

                    Application.DoEvents();

                    currentResult.SetSuccess(ok);

                    if (!ok)
                        currentResult.SetMessage($"ExecuteTaskAlone({taskType}) FAILED for {profile.General.Name}");
                }
                catch (Exception ex)
                {
                    currentResult.SetSuccess(false);
                    currentResult.SetMessage(ex.Message);
                    currentResult.SetException(ex);
                }

                Result.Add(currentResult);
            }
        }

        return Result;
    }

    public static List<TaskResult> LoadProfiles(string configFileName)
    {
        EnsureInitialized();

        // The file name is resolved through AppData.GetAppDataPath. Two shapes are accepted: a
        // bare list of profiles or a Profiles container.
        Serializer serializer = new(AppData.GetAppDataPath(configFileName));

        List<Profile> ProfileList;

        if (serializer.CanDeserialize<List<Profile>>())
        {
            // The file matches the list shape but could not be read, so a single failure result is
            // returned instead of running anything.
            if (serializer.Load(out ProfileList) == false)
            {
                List<TaskResult> Result = new();

                TaskResult Failure = new TaskResult();
                Failure.SetSuccess(false);
                Failure.SetMessage($"Cannot load the list of Profiles  {configFileName}");
                Result.Add(Failure);

                return Result;
            }
        }
        else
        {
            // A null container, a null List, or an empty List all fail the checks; null?.Count > 0
            // evaluates to false. Each case falls through to the failure result below.
            if (serializer.Load(out Profiles LoadedProfiles) && LoadedProfiles != null)
            {
                if (LoadedProfiles.List?.Count > 0)
                    return RunProfileTasks(LoadedProfiles.List);
            }

            List<TaskResult> Result = new();

            TaskResult Failure = new TaskResult();
            Failure.SetSuccess(false);
            Failure.SetMessage($"File {configFileName} is not a valid list of tasks");
            Result.Add(Failure);

            return Result;
        }

        // is a valid list
        return RunProfileTasks(ProfileList);
    }
}
