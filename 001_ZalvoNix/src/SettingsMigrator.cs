using System;
using System.Globalization;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;
using PDFShared;
using PDFShared.Classes;

/// <summary>
/// Repairs ViewerSettings.ini: script entries with the legacy encoding are switched to the
/// current ANSI code page, and common viewer defaults are enforced.
/// </summary>
public static class SettingsMigrator
{
    /// <summary>
    /// Reads the settings file as JSON despite its .ini name; a missing file is a no-op, and any
    /// parse or write failure is logged rather than thrown to the caller.
    /// </summary>
    public static void Migrate(string directory)
    {
        string settingsPath = Path.Combine(directory, "ViewerSettings.ini");
        if (!File.Exists(settingsPath))
        {
            return;
        }

        try
        {
            JObject root = JObject.Parse(File.ReadAllText(settingsPath));
            // Tracks whether any value was altered, so the file is rewritten only when something
            // actually changed.
            var changed = false;

            if (root["ReportDesignerViewerSettings"] is JObject designerSettings
                && designerSettings["ActiveScriptKeys"] is JArray scriptKeys)
            {
                // Read once from the current culture, so the stored code page depends on the
                // machine performing the migration.
                int ansiCodePage = CultureInfo.CurrentCulture.TextInfo.ANSICodePage;
                foreach (JToken token in scriptKeys)
                {
                    // Array entries that are not JSON objects are skipped.
                    if (token is JObject scriptKey && UpgradeScriptEncoding(scriptKey, ansiCodePage))
                    {
                        changed = true;
                    }
                }
            }

            if (root["Common"] is not JObject common)
            {
                // A missing or non-object "Common" value, such as "Common": 5, is replaced with an
                // empty object before the default is applied.
                common = [];
                root["Common"] = common;
            }

            if (common["HighQualityImages"]?.Value<bool?>() is not true)
            {
                common["HighQualityImages"] = true;
                changed = true;
            }

            // Any value other than the integer 4, including a missing key, is overwritten with 4.
            if (root["UseLinearGradientSinglePlaneInFluentDesign"]?.Value<int?>() != 4)
            {
                root["UseLinearGradientSinglePlaneInFluentDesign"] = 4;
                changed = true;
            }

            if (changed)
            {
                File.WriteAllText(settingsPath, root.ToString(Newtonsoft.Json.Formatting.Indented), Encoding.UTF8);
            }
        }
        catch (Exception ex)
        {
            try
            {
                // Failures while logging are swallowed, so Migrate never propagates an exception.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "Repair ViewerSettings.ini"));
            }
            catch
            {
            }
        }
    }

    private static bool UpgradeScriptEncoding(JObject scriptKey, int codePage)
    {
        JToken? encoding = scriptKey["ScriptCodeEncoding"];
        // Only an integer 0 qualifies; for example 0 becomes 9 with the code page added alongside,
        // and returning true makes the caller save the file.
        if (encoding != null && encoding.Type == JTokenType.Integer && (int)encoding == 0)
        {
            scriptKey["ScriptCodeEncoding"] = 9;
            scriptKey["ScriptCodeCodePage"] = codePage;
            return true;
        }

        return false;
    }
}
