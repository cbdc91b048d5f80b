/*
 * Opens named profiles in the profile settings form and saves screenshots of the whole form or of
 * single panels and group boxes. Each screenshot is taken only when the screenshot manager reports
 * that it is wanted. Both capture methods follow the same path: FindProfile loads the profile list
 * and picks a profile, EnsureExampleFiles gives that profile an example file if it has none, and
 * then the form is shown, pumped once with Application.DoEvents and captured section by section.
 * FindExampleFolder supplies the folder that EnsureExampleFiles joins to candidate file names.
 * Errors are written to the console instead of being thrown, so both capture methods return
 * normally to their caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Screenshot;
using PDFShared.Windows;
using ZalvoNix.Settings.Forms.Profiles;
using ZalvoNix.Interfaces;

/// <summary>
/// Captures documentation screenshots of the profile settings form.
/// </summary>
public static partial class ScreenshotCapture
{
    /// <summary>
    /// Captures the general screenshots of the profile settings form.
    /// </summary>
    private static void CaptureGeneralScreenshots(ScreenshotManager screenshotManager)
    {
        // A null profile ends the method after one console message, so no form is opened and none
        // of this group's screenshots are taken.
        var profile = FindProfile(StringTable.Get(25351825));
        if (profile is null)
        {
            Console.WriteLine(StringTable.Get(25361899));
            return;
        }

        Console.WriteLine(StringTable.Get(25361707));
        // The ?. chains with ?? 0 print a count of zero when Tasks, its List, ExtractionRules or
        // its Items is null, instead of throwing.
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");
        Console.WriteLine($"{StringTable.Get(25348739)}{profile.ExtractionRules?.Items?.Count ?? 0}");

        try
        {
            // Runs before the form is constructed, so any example file it adds is already on the
            // profile object handed to the form.
            EnsureExampleFiles(profile);

            // The using block disposes the form once all captures finish, and also when a capture
            // throws, before the catch below logs the message.
            using (var form = new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                Application.DoEvents(); // Allow UI to render

                // Capture General section screenshot
                if (screenshotManager.HasScreenshot(StringTable.Get(25361777)))
                {
                    // The section label is set to General before the full-form capture, so the
                    // image shows that section as the current one.
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                    screenshotManager.CaptureScreenshot(form, TranslateName(StringTable.Get(25327468)));
                }

                // Capture the detail panel of the selected task
                if (screenshotManager.HasScreenshot(StringTable.Get(25361744)) && form.SelectTaskType(TaskSettings.Types.ExtractionRule))
                {
                    screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25323653)));
                }

                // Capture the options group box of the selected task
                if (screenshotManager.HasScreenshot(StringTable.Get(25362094)) && form.SelectTaskType(TaskSettings.Types.ExtractionRule))
                {
                    // The panel state is cast with as, so a state that does not implement
                    // IGroupBoxProvider, or a null options group box, skips this capture without
                    // an error. SelectTaskType runs in the condition only after HasScreenshot is
                    // true, because && short-circuits.
                    var groupBoxProvider = form.GetTaskPanelState() as IGroupBoxProvider;
                    if (groupBoxProvider != null)
                    {
                        var optionsGroupBox = groupBoxProvider.GetOptionsGroupBox();
                        if (optionsGroupBox != null)
                        {
                            screenshotManager.CaptureSectionScreenshot(optionsGroupBox, TranslateName(StringTable.Get(25323552)));
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Only the exception message is logged, and the method returns normally.
            Console.WriteLine(StringTable.Get(25362049) + ex.Message);
        }
    }

    /// <summary>
    /// Captures the configuration screenshots of the profile settings form, including the rule group boxes.
    /// </summary>
    private static void CaptureConfigurationScreenshots(ScreenshotManager screenshotManager)
    {
        // Follows the same steps as the general capture, with a different profile, the Rules
        // section and the LoadingRules task type.
        var profile = FindProfile(StringTable.Get(25351252));
        if (profile is null)
        {
            Console.WriteLine(StringTable.Get(25362125));
            return;
        }

        Console.WriteLine(StringTable.Get(25361935));
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");
        Console.WriteLine($"{StringTable.Get(25348739)}{profile.ExtractionRules?.Items?.Count ?? 0}");

        try
        {
            EnsureExampleFiles(profile);

            using (var form = new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                Application.DoEvents(); // Allow UI to render

                // Capture General section screenshot
                if (screenshotManager.HasScreenshot(StringTable.Get(25362007)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                    screenshotManager.CaptureScreenshot(form, TranslateName(StringTable.Get(25323960)));
                }

                // Capture Rules section screenshot
                if (screenshotManager.HasScreenshot(StringTable.Get(25362359)))
                {
                    // Switching the label to Rules before capturing the detail panel makes this
                    // image differ from the later task detail capture of the same panel.
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
                    screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25323834)));
                }

                // Capture the detail panel of the selected task
                if (screenshotManager.HasScreenshot(StringTable.Get(25362327)) && form.SelectTaskType(TaskSettings.Types.LoadingRules))
                {
                    screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25324216)));
                }

                // Capture the group boxes of the selected task
                if ((screenshotManager.HasScreenshot(StringTable.Get(25362422))
                        || screenshotManager.HasScreenshot(StringTable.Get(25362379)))
                    && form.SelectTaskType(TaskSettings.Types.LoadingRules))
                {
                    // The block runs when either group box screenshot is wanted, and each one is
                    // checked again below, so only the requested images are taken. A key missing
                    // from the control map skips that one capture quietly.
                    var controlMapProvider = form.GetTaskPanelState() as IControlMapProvider;
                    if (controlMapProvider != null)
                    {
                        var controlMap = controlMapProvider.GetControlMap();

                        if (screenshotManager.HasScreenshot(StringTable.Get(25362422))
                            && controlMap.TryGetValue(StringTable.Get(25338901), out var firstGroupBox))
                        {
                            screenshotManager.CaptureSectionScreenshot(firstGroupBox, TranslateName(StringTable.Get(25324091)));
                        }

                        if (screenshotManager.HasScreenshot(StringTable.Get(25362379))
                            && controlMap.TryGetValue(StringTable.Get(25338884), out var secondGroupBox))
                        {
                            screenshotManager.CaptureSectionScreenshot(secondGroupBox, TranslateName(StringTable.Get(25324474)));
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(StringTable.Get(25362214) + ex.Message);
        }
    }

    /// <summary>
    /// Finds a profile by its translated name, falling back to the given name.
    /// </summary>
    private static Profile? FindProfile(string profileName)
    {
        // The exact-name filter keeps the untranslated name, while the matcher searches for its
        // translated form. The untranslated name is tried only when the translated search finds
        // nothing and IsTargetLanguage is true.
        var exactNameFilter = new ProfileExactNameFilter
        {
            ExpectedName = profileName
        };

        try
        {
            var matcher = new ProfileMatcher
            {
                TargetName = TranslateKey(exactNameFilter.ExpectedName)
            };

            // If Load returns null or a profile set with a null List, the ?. chains leave match
            // null instead of throwing.
            var profiles = Profiles.Load();

            var match = profiles?.List?
                .FirstOrDefault(matcher.MatchesTargetName);

            // Example: when no profile carries the translated name and the target language is
            // active, a profile saved under the untranslated name is still found, and a note is
            // printed.
            if (match is null && IsTargetLanguage())
            {
                match = profiles?.List?
                    .FirstOrDefault(exactNameFilter.MatchesExactName);
                if (match is not null)
                {
                    Console.WriteLine($"{StringTable.Get(25362282)}{exactNameFilter.ExpectedName}{StringTable.Get(25362241)}");
                }
            }

            // May be null, and callers treat null as a missing profile.
            return match;
        }
        catch (Exception ex)
        {
            // Any exception from loading or matching is logged and turned into a null result, so
            // the capture method prints its own not-found message.
            Console.WriteLine($"{StringTable.Get(25358520)}{ex.Message}");
            return null;
        }
    }

    /// <summary>
    /// Adds an example file to a profile that has none, choosing the file by profile name and language.
    /// </summary>
    private static void EnsureExampleFiles(Profile? profile)
    {
        // Returns early for a null profile or when ExampleFiles already has at least one entry, so
        // an existing choice is never replaced.
        if (profile is null || profile.ExampleFiles is { Count: > 0 })
            return;

        var isTargetLanguage = IsTargetLanguage();
        var exampleFolder = FindExampleFolder();

        string[] candidates;
        // Each branch compares the profile name with a fixed set of names, usually two and four in
        // one branch, and then picks one file for each language, joined to the example folder.
        if (profile.General.Name == StringTable.Get(25351180) || profile.General.Name == StringTable.Get(25351735))
        {
            candidates = isTargetLanguage
                ? new[] { Path.Combine(exampleFolder, StringTable.Get(25358571)) }
                : new[] { Path.Combine(exampleFolder, StringTable.Get(25358473)) };
        }
        else if (profile.General.Name == StringTable.Get(25351280) || profile.General.Name == StringTable.Get(25352097))
        {
            candidates = isTargetLanguage
                ? new[] { Path.Combine(exampleFolder, StringTable.Get(25358389)) }
                : new[] { Path.Combine(exampleFolder, StringTable.Get(25358546)) };
        }
        else if (profile.General.Name == StringTable.Get(25351438) || profile.General.Name == StringTable.Get(25352163))
        {
            candidates = isTargetLanguage
                ? new[] { Path.Combine(exampleFolder, StringTable.Get(25358453)) }
                : new[] { Path.Combine(exampleFolder, StringTable.Get(25358360)) };
        }
        else if (profile.General.Name == StringTable.Get(25351855) || profile.General.Name == StringTable.Get(25352141))
        {
            candidates = isTargetLanguage
                ? new[] { Path.Combine(exampleFolder, StringTable.Get(25358767)) }
                : new[] { Path.Combine(exampleFolder, StringTable.Get(25358419)) };
        }
        else if (profile.General.Name == StringTable.Get(25351651) || profile.General.Name == StringTable.Get(25351777))
        {
            candidates = isTargetLanguage
                ? new[] { Path.Combine(exampleFolder, StringTable.Get(25343046)) }
                : new[] { Path.Combine(exampleFolder, StringTable.Get(25343071)) };
        }
        else if (profile.General.Name == StringTable.Get(25351923) || profile.General.Name == StringTable.Get(25344969) || profile.General.Name == StringTable.Get(25351987) || profile.General.Name == StringTable.Get(25344813))
        {
            candidates = isTargetLanguage
                ? new[] { Path.Combine(exampleFolder, StringTable.Get(25358826)) }
                : new[] { Path.Combine(exampleFolder, StringTable.Get(25358732)) };
        }
        else
        {
            // In the fallback list only the first entry is joined to exampleFolder. The other two
            // entries are checked as given, and they are tried in that order after the first.
            candidates = isTargetLanguage
                ? new[] { Path.Combine(exampleFolder, StringTable.Get(25359067)), StringTable.Get(25358635), StringTable.Get(25358657) }
                : new[] { Path.Combine(exampleFolder, StringTable.Get(25358790)), StringTable.Get(25358635), StringTable.Get(25358657) };
        }

        // Candidates are tried in array order, and the first file that exists is added and ends
        // the method. At most one file is added per call.
        foreach (var candidate in candidates)
        {
            if (File.Exists(candidate))
            {
                profile.ExampleFiles.Add(candidate);
                Console.WriteLine(StringTable.Get(25299582) + (isTargetLanguage ? StringTable.Get(25358882) : StringTable.Get(25359042)) + StringTable.Get(25305035) + candidate);
                return;
            }
        }

        // Reached when no candidate exists. The profile is left without example files, and only a
        // language-specific message is printed.
        Console.WriteLine(StringTable.Get(25299582) + (isTargetLanguage ? StringTable.Get(25359277) : StringTable.Get(25358857)));
    }

    /// <summary>
    /// Walks up from the application folder to locate the example files folder; falls back to a fixed path.
    /// </summary>
    private static string FindExampleFolder()
    {
        // Walks from the application's base directory up through each parent until the root, where
        // Parent is null. For example, from a\b\bin it checks bin, then b, then a, then the root.
        for (var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); directory != null; directory = directory.Parent)
        {
            if (File.Exists(Path.Combine(directory.FullName, StringTable.Get(25359338))))
            {
                // The returned folder is found under the first ancestor that contains the marker
                // file, by joining three fixed segments to that ancestor's path.
                return Path.Combine(directory.FullName, StringTable.Get(25359306), StringTable.Get(25359158), StringTable.Get(25359140));
            }
        }
        // When no ancestor contains the marker file, a fixed path is returned. It is not checked
        // for existence, so the candidates built from it may simply not be found.
        return StringTable.Get(25359124);
    }
}
