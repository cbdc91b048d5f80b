using System.Globalization;
using PDFShared.Classes;

/// <summary>
/// Finds a profile again by what the list shows of it, when its Id cannot be used.
/// </summary>
internal static class ProfileGeneralComparison
{
    /// <summary>
    /// Same name and the same creation time as shown in the given culture.
    /// </summary>
    internal static bool CompareWith(this General general, General other, CultureInfo culture)
    {
        return other != null && general.Name == other.Name && general.CreationTime.ToString(culture) == other.CreationTime.ToString(culture);
    }
}
