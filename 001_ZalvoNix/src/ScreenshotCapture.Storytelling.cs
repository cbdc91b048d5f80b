/*
 * Seeds demo data for screenshots and captures one storytelling screenshot from a real profile
 * details form. SetupDemoProfile writes recent activity values to the registry, adds two named
 * demo profiles with processing schedules to the saved profiles, then records processed-history
 * entries for those profiles. CaptureStorytellingScreenshots gets a profile from FindDemoProfile,
 * which tries looser matches and finally seeds the profiles itself, then shows the form and
 * captures it. GetDemoProfile looks up a profile by caption, first among the in-memory user
 * profiles and then in storage, and logs each step to the console.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Profile;
using PDFShared.Classes._Screenshot;
using ApplicationContext = ApplicationCore;

/// <summary>
/// Captures screenshots from the real application for the storytelling experience.
/// </summary>
public static partial class ScreenshotCapture
{
    /// <summary>
    /// Captures storytelling screenshots directly from the real app.
    /// </summary>
    private static void CaptureStorytellingScreenshots(ScreenshotManager screenshotManager)
    {
        // When no profile is found, even after FindDemoProfile seeds the profiles, the method
        // returns without capturing anything.
        var demoProfile = FindDemoProfile();
        if (demoProfile == null)
            return;

        // The using declaration disposes the form when the method returns, after the capture.
        using var screenshotForm = new ProfileDetailsForm(demoProfile);
        screenshotForm.Show();
        // DoEvents processes pending window messages, such as painting, so the form is drawn
        // before it is captured.
        Application.DoEvents();

        if (screenshotManager.HasScreenshot(ScreenshotNames.EditProfile_Sources))
            screenshotManager.CaptureScreenshot(screenshotForm,
                TranslateName(ScreenshotNames.EditProfile_Sources));
    }

    /// <summary>
    /// Sets up demo profiles, activity data and processed items for screenshot capture.
    /// </summary>
    private static void SetupDemoProfile()
    {
        // Order matters: SetupDemoProcessedItems reloads the profiles that SetupDemoProfiles
        // saved, so calling it first would find no demo profiles and return.
        SetupDemoActivityData();
        SetupDemoProfiles();
        SetupDemoProcessedItems();
    }

    private static void SetupDemoActivityData()
    {
        var activityPeriods = new List<ActivityPeriod>();
        var now = DateTime.Now;
        // The fixed seed 42 gives the same minute offsets on every run; only the dates move with
        // the current time.
        var random = new Random(42);

        // Builds five periods, from yesterday back to five days ago; each starts between 8:00 and
        // 8:29 and ends between 17:00 and 17:59, because the upper bound of Random.Next is
        // exclusive.
        for (var i = 1; i <= 5; i++)
        {
            var day = now.AddDays(-i).Date;
            activityPeriods.Add(new ActivityPeriod
            {
                Start = day.AddHours(8).AddMinutes(random.Next(0, 30)),
                End = day.AddHours(17).AddMinutes(random.Next(0, 60))
            });
        }

        var activityJson = JsonConvert.SerializeObject(activityPeriods);

        try
        {
            // Stores all three values as strings: the JSON list of periods, a last check two hours
            // before now, and a last run at now. For example, a run at 14:30 writes a last check
            // of 12:30.
            Registry.SetValue(AppData.RegistryKeyName, "DalraNex_Processor_Recent_Activity", activityJson,
                RegistryValueKind.String);
            Registry.SetValue(AppData.RegistryKeyName, "DalraNex_Processor_Last_Check",
                now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss"), RegistryValueKind.String);
            Registry.SetValue(AppData.RegistryKeyName, "DalraNex_Processor_Last_App_Run",
                now.ToString("yyyy-MM-dd HH:mm:ss"), RegistryValueKind.String);
        }
        catch (Exception ex)
        {
            // A registry failure is logged and not rethrown, so the rest of the setup still runs.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    private static void SetupDemoProfiles()
    {
        var profiles = Profiles.Load();

        // The guard checks only the contract profile's name; if that profile exists, neither
        // profile is added and nothing is saved.
        if (profiles.List.Any(p => p.General.Name == "Contract Processing - SharePoint to Archive"))
            return;

        var demoProfile = new Profile();
        demoProfile.General.Id = profiles.GetNewId();
        demoProfile.General.Name = "Contract Processing - SharePoint to Archive";
        demoProfile.General.Active = true;
        demoProfile.General.UseProfileProcessingSchedule = true;
        demoProfile.General.ProcessingSchedule = new List<ProcessingTimeSlot>
        {
            new()
            {
                RepeatType = ProcessingTimeSlot.RepeatTypes.Every,
                WeekdayType = ProcessingTimeSlot.WeekdayTypes.WorkdaysExcludingSaturday,
                Weekdays = new HashSet<DayOfWeek>
                {
                    DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday
                },
                TimeType = ProcessingTimeSlot.TimeTypes.FromTo,
                TimeFrom = new DateTime(2000, 1, 1, 9, 0, 0),
                TimeTo = new DateTime(2000, 1, 1, 17, 0, 0)
            }
        };
        profiles.List.Add(demoProfile);

        var demoProfile2 = new Profile();
        demoProfile2.General.Id = profiles.GetNewId();
        demoProfile2.General.Name = "Invoice Email Processing - Email to Printer";
        demoProfile2.General.Active = true;
        demoProfile2.General.UseProfileProcessingSchedule = true;
        demoProfile2.General.ProcessingSchedule = new List<ProcessingTimeSlot>
        {
            new()
            {
                RepeatType = ProcessingTimeSlot.RepeatTypes.Every,
                WeekdayType = ProcessingTimeSlot.WeekdayTypes.Day,
                TimeType = ProcessingTimeSlot.TimeTypes.Period,
                TimeFrom = new DateTime(2000, 1, 1, 8, 0, 0),
                EnableCatchUp = true,
                CatchUpValue = 60,
                CatchUpUnit = ProcessingTimeSlot.CatchUpUnits.Minutes
            }
        };
        profiles.List.Add(demoProfile2);
        // One save persists both new profiles together.
        profiles.Save();
    }

    private static void SetupDemoProcessedItems()
    {
        // Reloads from storage so that it sees the profiles saved by SetupDemoProfiles.
        var demoProfiles = Profiles.Load().List
            .Where(p => p.General.Name is "Contract Processing - SharePoint to Archive" or "Invoice Email Processing - Email to Printer")
            .ToList();

        if (demoProfiles.Count == 0)
            return;

        var now = DateTime.Now;
        // Take(2) limits the work to two profiles even if more share these names, so two profiles
        // give ten history entries.
        foreach (var profile in demoProfiles.Take(2))
        {
            for (var i = 0; i < 5; i++)
            {
                var pdfInfo = new PDFInfo(
                    $"demo://document_{profile.General.Id}_{i}.pdf",
                    ProcessingHistoryStore.Instance.GetNextId(), out _, false);
                pdfInfo.ProcessedItems.Add(new ProcessedItem
                {
                    ProfileId = profile.General.Id,
                    ProfileName = profile.General.Name,
                    ProcessedDate = now.AddDays(-i).AddHours(-2),
                    ProcessType = ProcessedItem.ItemProcessType.ScheduledProcessing,
                    IsNoMatch = i == 2,
                    ReadingMetadataFailed = i == 4
                });
                ProcessingHistoryStore.Instance.SaveInfo(pdfInfo);
            }
        }
    }

    private static Profile GetDemoProfile()
    {
        var demoName = GetCaption();
        Console.WriteLine($"GetDemoProfile() called (name='{demoName}')");

        // Prefers the in-memory profiles; the null-conditional chain falls through to storage when
        // the instance or its list is null.
        if (ApplicationContext.Instance?.UserProfiles?.List != null)
        {
            Console.WriteLine($"Sidebar has {ApplicationContext.Instance.UserProfiles.List.Count} profiles");

            foreach (var p in ApplicationContext.Instance.UserProfiles.List)
            {
                Console.WriteLine(
                    $"  Profile: '{p.General.Name}' id={p.General.Id} tasks={p.Tasks?.List?.Count ?? 0}");
            }

            var profile = ApplicationContext.Instance.UserProfiles.List.FirstOrDefault(p =>
                p.General.Name == demoName);
            if (profile != null)
            {
                Console.WriteLine($"Found contract profile, tasks={profile.Tasks?.List?.Count ?? 0}");
                return profile;
            }
        }
        else
        {
            Console.WriteLine("ApplicationContext.Profile.General.List is NULL or empty");
        }

        // The storage fallback prints any exception and treats it as not found.
        try
        {
            Console.WriteLine("Trying direct Profiles.Load()...");
            var profiles = Profiles.Load();
            if (profiles?.List != null)
            {
                Console.WriteLine($"Profiles loaded: {profiles.List.Count} profiles");
                foreach (var p in profiles.List)
                {
                    Console.WriteLine(
                        $"  Profile: '{p.General.Name}' id={p.General.Id} tasks={p.Tasks?.List?.Count ?? 0}");
                }

                var demo = profiles.List.FirstOrDefault(p =>
                    p.General.Name == demoName);
                if (demo != null)
                {
                    Console.WriteLine($"Found demo profile, tasks={demo.Tasks?.List?.Count ?? 0}");
                    return demo;
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Exception loading profiles: {ex.Message}");
        }

        Console.WriteLine($"No demo profile found, returning empty profile (name='{demoName}')");
        // Never returns null; when nothing matches, the caller gets a new empty Profile.
        return new Profile();
    }

    private static Profile FindDemoProfile()
    {
        var profiles = Profiles.Load().List;

        // Tries exact name with schedule, then name prefix with schedule, then any scheduled
        // profile with slots, then seeds and matches the prefix without the schedule test. For
        // example, an exact-name profile with scheduling off makes SetupDemoProfiles return early,
        // and the last lookup still finds it.
        var profile = profiles.FirstOrDefault(p =>
            p.General.Name == "Contract Processing - SharePoint to Archive" && p.General.UseProfileProcessingSchedule);
        if (profile != null)
            return profile;

        profile = profiles.FirstOrDefault(p =>
            p.General.Name?.StartsWith("Contract Processing") == true && p.General.UseProfileProcessingSchedule);
        if (profile != null)
            return profile;

        profile = profiles.FirstOrDefault(p =>
            p.General.UseProfileProcessingSchedule && p.General.ProcessingSchedule?.Count > 0);
        if (profile != null)
            return profile;

        SetupDemoProfiles();
        // Reloading is needed because SetupDemoProfiles saves to storage and leaves the list held
        // here unchanged.
        profiles = Profiles.Load().List;
        return profiles.FirstOrDefault(p =>
            p.General.Name?.StartsWith("Contract Processing") == true);
    }
}
