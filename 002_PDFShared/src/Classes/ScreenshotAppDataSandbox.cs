using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PDFShared.Classes;

/// <summary>
/// Builds the isolated AppData copy screenshot runs work under, and redirects the process to it
/// through the environment.
/// </summary>
public static class ScreenshotAppDataSandbox
{
    /// <summary>
    /// Appended to the host application name for the sandbox directory name.
    /// </summary>
    public const string cSuffix = " - Screenshots";

    /// <summary>
    /// Prefixes of top-level production subdirectories NOT carried into the sandbox.
    /// </summary>
    private static readonly string[] ExcludedDirectories = new string[]
    {
        StringTable.Get(-839588283),
        StringTable.Get(-839588266),
        StringTable.Get(-839638359),
        StringTable.Get(-839638340),
        StringTable.Get(-839588928),
        StringTable.Get(-839588881),
        StringTable.Get(-839588987),
        StringTable.Get(-839638196),
        StringTable.Get(-839638179),
        StringTable.Get(-839588948),
        StringTable.Get(-839588935),
        StringTable.Get(-839582650),
        StringTable.Get(-839623627),
    };

    /// <summary>
    /// Prefixes of top-level production files NOT carried into the sandbox.
    /// </summary>
    private static readonly string[] ExcludedFiles = new string[]
    {
        StringTable.Get(-839638190),
        StringTable.Get(-839638173),
        StringTable.Get(-839638157),
        StringTable.Get(-839638241),
        StringTable.Get(-839638230),
        StringTable.Get(-839638214),
        StringTable.Get(-839638071),
        StringTable.Get(-839638057),
        StringTable.Get(-839638043),
        StringTable.Get(-839638026),
        StringTable.Get(-839638138),
        StringTable.Get(-839597584),
        StringTable.Get(-839581704),
        StringTable.Get(-839638099),
        StringTable.Get(-839638087),
        StringTable.Get(-839638972),
        StringTable.Get(-839638938),
        StringTable.Get(-839625815),
    };

    // Property names whose values are emptied in a seeded options copy, and the names exempt from it.
    private static readonly System.Text.RegularExpressions.Regex SanitizedPropertyRegex = new System.Text.RegularExpressions.Regex(StringTable.Get(-839639012),
        System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);

    private static readonly System.Text.RegularExpressions.Regex SanitizedPropertyExceptionRegex = new System.Text.RegularExpressions.Regex(StringTable.Get(-839638875),
        System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);

    /// <summary>
    /// The sandbox root directory.
    /// </summary>
    public static string GetSandboxDirectory()
    {
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            AppData.AppNamePlusVersion + StringTable.Get(-839638772));
    }

    /// <summary>
    /// True when this process has an AppData redirect set in its environment.
    /// </summary>
    public static bool IsRedirected
    {
        get
        {
            var env = Environment.GetEnvironmentVariable(StringTable.Get(-839589065));
            return !string.IsNullOrWhiteSpace(env);
        }
    }

    /// <summary>
    /// Makes the process write to the sandbox: seeds the copy on first need, then sets the process
    /// override.
    /// </summary>
    public static string Activate()
    {
        // A process that already carries the redirect is treated as active, and its current data
        // directory is returned without seeding or changing the environment.
        if (IsRedirected)
            return AppData.GetAppDataDirectory();
        // The production root is read before the environment variable is set, so the seed copies
        // from production rather than from the sandbox.
        var productionRoot = AppData.GetAppDataDirectory();
        var sandbox = GetSandboxDirectory();
        // An already seeded sandbox is not copied again.
        if (!Directory.Exists(sandbox) || !File.Exists(Path.Combine(sandbox, StringTable.Get(-839588162))))
            ResetAndSeed(productionRoot, sandbox);
        // The override applies to this process and to child processes started after this point;
        // other running processes are unaffected.
        Environment.SetEnvironmentVariable(StringTable.Get(-839589065), sandbox);
        return sandbox;
    }

    private static bool IsSanitizedProperty(string name)
    {
        // A name is blanked only when it matches the sanitize pattern and does not match the
        // exception pattern; the exception pattern always wins.
        return SanitizedPropertyRegex.IsMatch(name) && !SanitizedPropertyExceptionRegex.IsMatch(name);
    }

    /// <summary>
    /// Copies the top-level production files and directories into the sandbox, skipping the
    /// excluded ones and sanitizing the options files.
    /// </summary>
    private static void ResetAndSeed(string source, string target)
    {
        // The target is created before the source check, so a missing production folder still
        // leaves an empty sandbox directory.
        Directory.CreateDirectory(target);
        if (!Directory.Exists(source))
            return;
        foreach (var file in Directory.GetFiles(source))
        {
            var name = Path.GetFileName(file);
            // Exclusion is a prefix match, so a single entry can skip several files that share a
            // leading name.
            if (GetIsExcludedFile(name))
                continue;
            var dest = Path.Combine(target, name);
            if (name.Equals(StringTable.Get(-839588162), StringComparison.OrdinalIgnoreCase)
                || name.Equals(StringTable.Get(-839638761), StringComparison.OrdinalIgnoreCase))
            {
                // The options files are written in sanitized form instead of being copied, so the
                // blanked values never reach the sandbox; other files overwrite any existing copy.
                File.WriteAllText(dest, SanitizeOptionsJson(File.ReadAllText(file)));
            }
            else
            {
                File.Copy(file, dest, true);
            }
        }
        // Only top-level directory names are compared with the exclusion list; once a directory is
        // included, its whole tree is copied.
        foreach (var dir in Directory.GetDirectories(source))
        {
            var name = Path.GetFileName(dir);
            if (GetIsExcludedDirectory(name))
                continue;
            FileHelper.CopyDirectory(dir, Path.Combine(target, name), true, false);
        }
    }

    /// <summary>
    /// True when a top-level production directory must not be seeded into the sandbox. The
    /// comparison is a case-insensitive prefix match.
    /// </summary>
    public static bool GetIsExcludedDirectory(string name)
    {
        // A case-insensitive prefix match, so an entry also excludes longer names that begin with
        // it.
        return ExcludedDirectories.Any(x => name.StartsWith(x, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// True when a top-level production file must not be seeded into the sandbox. The comparison
    /// is a case-insensitive prefix match.
    /// </summary>
    public static bool GetIsExcludedFile(string name)
    {
        return ExcludedFiles.Any(x => name.StartsWith(x, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Empties the string and array values of the matching properties throughout a seeded options
    /// copy. Non-JSON content passes through unchanged.
    /// </summary>
    public static string SanitizeOptionsJson(string json)
    {
        try
        {
            // The output is re-serialized with indentation, so valid input comes back reformatted
            // even when nothing was blanked.
            var root = JToken.Parse(json);
            SanitizeToken(root);
            return root.ToString(Formatting.Indented);
        }
        catch
        {
            // Unparseable content is returned unchanged rather than raising an error, so seeding
            // continues with the original text.
            return json;
        }
    }

    private static void SanitizeToken(JToken token)
    {
        switch (token)
        {
            case JObject obj:
                // Snapshot: replacing a value changes the property collection being walked.
                foreach (var prop in obj.Properties().ToList())
                {
                    // Only string and array values are blanked; a matching name holding an object
                    // is searched further, while numbers, booleans and nulls are left as they are.
                    if (prop.Value.Type == JTokenType.String && IsSanitizedProperty(prop.Name))
                        prop.Value = string.Empty;
                    else if (prop.Value.Type == JTokenType.Array && IsSanitizedProperty(prop.Name))
                        prop.Value = new JArray();
                    else
                        SanitizeToken(prop.Value);
                }
                break;
            // Array items are searched but never blanked themselves, because an item has no
            // property name to match against.
            case JArray arr:
                foreach (var item in arr)
                    SanitizeToken(item);
                break;
        }
    }
}
