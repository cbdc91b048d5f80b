/*
 * Captures screenshots of the page-range dialog and the rule settings form. Each method builds
 * sample data, mostly from CreateExampleProfile, opens a form, and calls Application.DoEvents so
 * the form can process pending messages. It then passes the form or one of its controls to
 * ScreenshotManager under a name from TranslateName. Most captures first check HasScreenshot with
 * a condition string and are skipped when it returns false. CaptureDataScreenshots takes the
 * general views and then calls CaptureAllRuleScreenshots, which calls CaptureRuleScreenshot once
 * per rule category.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Screenshot;
using ProfileSelectionForm = PageRangeDialog;

public static partial class ScreenshotCapture
{
    /// <summary>
    /// Fills the dialog with a PageRange set to all pages and three formats, then captures it; any
    /// exception only writes a console line with its message.
    /// </summary>
    private static void CapturePageRangeScreenshot(ScreenshotManager screenshotManager)
    {
        try
        {
            using (var form = new ProfileSelectionForm())
            {
                form.ShowProfiles(new PageRange() { Range = PageRange.Ranges.AllPages, Formats = { PageFormat.Medium, PageFormat.Large, PageFormat.Widescreen } });
                form.Show();
                // Lets the shown form handle its pending messages, such as painting, before the
                // capture reads it.
                Application.DoEvents();
                screenshotManager.CaptureScreenshot(form, TranslateName(StringResources.Get(25332069)));
            }
        }
        catch (Exception exception)
        {
            Console.WriteLine(StringResources.Get(25339524) + exception.Message);
        }
    }

    /// <summary>
    /// Builds a Data with exactly one new rule whose name comes from GetWarning and whose source,
    /// data type and list type are set from numeric casts; the example files come from the example
    /// profile.
    /// </summary>
    private static void CaptureExtractionRuleScreenshot(ScreenshotManager screenshotManager)
    {
        var profile = CreateExampleProfile();
        var rule = new DataExtractionRule();
        rule.General.Name = GetWarning();
        rule.General.DataDetermination.Source = (DataDetermination.Sources)0;
        rule.General.DataType.Type = (DataType.Types)4;
        rule.General.DataType.QueryListData.ListType = (QueryListData.ListTypes)0;
        var data = new Data() { ExampleFiles = profile.ExampleFiles };

        data.ExtractionRules.Add(rule);
        try
        {
            using (var form = new RuleSettingsForm())
            {
                form.RuleData = data;
                form.Ocr = profile.OcrSupport;
                form.Show();
                // The height is set after Show and converted by DpiScaling from the logical value
                // 1010 for this form.
                form.Height = DpiScaling.LogicalToDeviceUnits(form, 1010);
                Application.DoEvents();

                // The result of CanSelectRule is ignored here, so the capture runs whether or not
                // the selection succeeded.
                form.CanSelectRule(RuleEditor.RuleCategory.General);
                screenshotManager.CaptureScreenshot(form, TranslateName(StringResources.Get(25309848)));
            }
        }
        catch (Exception exception)
        {
            Console.WriteLine(StringResources.Get(25339604) + exception.Message);
        }
    }

    /// <summary>
    /// One form holding the profile's full rule list is reused for every gated capture, with
    /// CanSelectRule switching the view between them; the last two capture single controls rather
    /// than the whole form.
    /// </summary>
    private static void CaptureDataScreenshots(ScreenshotManager screenshotManager)
    {
        var profile = CreateExampleProfile();
        var data = new Data() { ExtractionRules = profile.ExtractionRules, ExampleFiles = profile.ExampleFiles };

        using (var form = new RuleSettingsForm())
        {
            form.RuleData = data;
            form.Ocr = profile.OcrSupport;
            form.Show();
            Application.DoEvents();

            if (screenshotManager.HasScreenshot(StringResources.Get(25339422)))
            {
                form.CanSelectRule(RuleEditor.RuleCategory.General);
                screenshotManager.CaptureScreenshot(form, TranslateName(StringResources.Get(25309538)));
            }
            if (screenshotManager.HasScreenshot(StringResources.Get(25339392)))
            {
                form.CanSelectRule(RuleEditor.RuleCategory.DeterminationByKeyword);
                screenshotManager.CaptureScreenshot(form, TranslateName(StringResources.Get(25309758)));
            }
            if (screenshotManager.HasScreenshot(StringResources.Get(25339475)))
            {
                form.CanSelectRule(RuleEditor.RuleCategory.VerificationForText);
                screenshotManager.CaptureScreenshot(form, TranslateName(StringResources.Get(25310334)));
            }
            if (screenshotManager.HasScreenshot(StringResources.Get(25339817)))
            {
                screenshotManager.CaptureControlScreenshot(form.GetRuleDetailControl(), TranslateName(StringResources.Get(25309693)));
            }
            if (screenshotManager.HasScreenshot(StringResources.Get(25339778)))
            {
                screenshotManager.CaptureControlScreenshot(form.GetRulesControl(), TranslateName(StringResources.Get(25309486)));
            }
        }
        // Runs after the using block ends, so this form is disposed before each per-rule capture
        // opens its own form.
        CaptureAllRuleScreenshots(screenshotManager, profile);
    }

    private static void CaptureAllRuleScreenshots(ScreenshotManager screenshotManager, Profile profile)
    {
        var updater = new DataRuleUpdater();
        // This flag also picks which file name is used for the form-field example below.
        updater.useAlternateTexts = IsTargetLanguage();

        // Arguments: condition, category, output key, index of the rule to select and change, an
        // optional change applied to that rule, and an optional single example file; null means no
        // change and the profile's own files.
        CaptureRuleScreenshot(screenshotManager, profile, StringResources.Get(25339867), RuleEditor.RuleCategory.CleanUp, StringResources.Get(25310410), 2, null, null);
        CaptureRuleScreenshot(screenshotManager, profile, StringResources.Get(25339709), RuleEditor.RuleCategory.VerificationForDate, StringResources.Get(25310626), 1, updater.ApplyDateSettings, null);
        CaptureRuleScreenshot(screenshotManager, profile, StringResources.Get(25339667), RuleEditor.RuleCategory.VerificationForNumber, StringResources.Get(25310661), 2, null, null);
        CaptureRuleScreenshot(screenshotManager, profile, StringResources.Get(25339751), RuleEditor.RuleCategory.Format, StringResources.Get(25310857), 0, updater.AddEditingTask, null);

        CaptureRuleScreenshot(screenshotManager, profile, StringResources.Get(25339722), RuleEditor.RuleCategory.DeterminationByPosition, StringResources.Get(25309789), 0,
            DelegateCache.ApplyRuleDefaults ?? (DelegateCache.ApplyRuleDefaults = new Action<DataExtractionRule>(DelegateCache.Instance.ApplyPositionSettings)), null);
        CaptureRuleScreenshot(screenshotManager, profile, StringResources.Get(25352348), RuleEditor.RuleCategory.DeterminationByTextOfPages, StringResources.Get(25310202), 1, updater.ApplyDateAndTextDetermination, null);
        CaptureRuleScreenshot(screenshotManager, profile, StringResources.Get(25352427), RuleEditor.RuleCategory.DeterminationByQuery, StringResources.Get(25309967), 0, updater.ApplyQueryDefaults, null);
        CaptureRuleScreenshot(screenshotManager, profile, StringResources.Get(25352384), RuleEditor.RuleCategory.VerificationForQuery, StringResources.Get(25310567), 0, updater.ApplyQueryDefaults, null);

        // Goes up two folders from the first example file and appends a name chosen by
        // useAlternateTexts; for C:\a\b\c.pdf this gives C:\a plus that name.
        string exampleFilePath = Path.Combine(
            Path.GetDirectoryName(Path.GetDirectoryName(profile.ExampleFiles.FirstOrDefault() ?? string.Empty)) ?? string.Empty,
            updater.useAlternateTexts ? StringResources.Get(25352307) : StringResources.Get(25352213));
        CaptureRuleScreenshot(screenshotManager, profile, StringResources.Get(25352278), RuleEditor.RuleCategory.DeterminationByFormField, StringResources.Get(25310386), 0, updater.ApplyFormFieldSettings, exampleFilePath);
    }

    /// <summary>
    /// Returns at once unless the condition is requested. Each call builds its own Data, taking the
    /// rules through Serializer.GetObjectCopy before actionForRule runs on the rule at ruleIndex,
    /// while profile.ExtractionRules itself is passed to every call.
    /// </summary>
    private static void CaptureRuleScreenshot(ScreenshotManager screenshotManager, Profile profile, string screenshotCondition, RuleEditor.RuleCategory category, string screenshotKey, int ruleIndex, Action<DataExtractionRule> actionForRule, string exampleFilePath)
    {
        if (!screenshotManager.HasScreenshot(screenshotCondition))
        {
            return;
        }
        try
        {
            // A null exampleFilePath keeps the profile's files; otherwise the list holds only that
            // one path.
            var data = new Data() { ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules), ExampleFiles = exampleFilePath == null ? profile.ExampleFiles : new List<string>() { exampleFilePath } };

            if (actionForRule != null)
            {
                actionForRule(data.ExtractionRules.Items[ruleIndex]);
            }

            using (var form = new RuleSettingsForm())
            {
                form.RuleData = data;
                form.Ocr = profile.OcrSupport;
                // Set before Show, so the form opens on the same rule that actionForRule changed.
                form.SelectedRuleIndex = ruleIndex;
                form.Show();
                Application.DoEvents();

                // When the category cannot be selected, no screenshot is taken and a console line
                // names the condition and category instead.
                if (form.CanSelectRule(category))
                {
                    screenshotManager.CaptureScreenshot(form, TranslateName(screenshotKey));
                }
                else
                {
                    Console.WriteLine($"{StringResources.Get(25352615)}{screenshotCondition}{StringResources.Get(25352589)}{category}{StringResources.Get(25352696)}");
                }
            }
        }
        catch (Exception exception)
        {
            // Because each call catches its own exceptions, a failure here still lets the
            // remaining calls in CaptureAllRuleScreenshots run.
            Console.WriteLine(StringResources.Get(25352615) + screenshotCondition + StringResources.Get(25352657) + exception.Message);
        }
    }
}
