// Names under which files of this part call LocalizedStrings; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The program's string resources: the page filter reads its messages by key (Localizer.Message("Warning")).
global using Localizer = LocalizedStrings;

partial class LocalizedStrings
{
    internal static string Message(string key) => GetResourceManager().GetString(key, resourceCulture);
}
