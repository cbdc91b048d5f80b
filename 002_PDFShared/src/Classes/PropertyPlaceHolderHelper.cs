using System.Text.RegularExpressions;

namespace PDFShared.Classes;

/// <summary>
/// Provides methods to manage and modify some properties that are to be recognized later when renaming
/// </summary>
public static class PropertyPlaceHolderHelper
{
    /// <summary>
    /// Returns a string with properties replaced by existing values.
    /// </summary>
    /// <param name="text">Original string</param>
    /// <param name="pdfInfo"><see cref="PDFInfo"/> object</param>
    /// <param name="processedDate">Creation date</param>
    /// <returns>Updated string</returns>
    public static string GetWithPlaceHoldersReplaced(string text, PDFInfo pdfInfo, DateTime processedDate)
    {
        string result = text;
        // Order matters: plain tags go first, then ParentFolderNameOfLevel with a numeric level,
        // then any argument, so "<Property:X=5>" for that property hits the numeric pattern first.
        List<(PropertyReader.FileProperty prop, string regEx)> replacementList = [];

        // Get replacement list for regular expressions for all properties
        Enum.GetValues(typeof(PropertyReader.FileProperty)).Cast<PropertyReader.FileProperty>().ToList().ForEach(prop =>
            replacementList.Add((prop, @"\<Property:" + prop.ToString() + @"\>")));

        // Get replacement list for regular expressions for parent folder name of level properties
        new List<PropertyReader.FileProperty>()
        {
            PropertyReader.FileProperty.ParentFolderNameOfLevel
        }.ToList().ForEach(prop => replacementList.Add((prop, @"\<Property:" + prop.ToString() + @"=(\d+)\>")));

        // Get replacement list for regular expressions for all properties with an argument
        Enum.GetValues(typeof(PropertyReader.FileProperty)).Cast<PropertyReader.FileProperty>().ToList().ForEach(prop =>
            replacementList.Add((prop, @"\<Property:" + prop.ToString() + @"=([^>]*)\>")));

        // Go and replace

        Regex regex;
        Match match;
        bool stillExists;
        PropertyReader propReader = new(pdfInfo, processedDate);

        // set "more data available" flags for different prefixes of calculated date properties
        foreach (string prefix in PropertyReader.DatePropertyPrefixes)
        {
            // Flags are set from the original text before any replacement, so values inserted
            // during replacement never set them.
            bool needsEvaluation = text.Contains($"<Property:{prefix} between>") ||
                                   text.Contains($"<Property:{prefix} evenness between>") ||
                                   text.Contains($"<Property:{prefix} evenness exact>");
            bool needsOptionalDays = text.Contains($"<Property:{prefix} yesterday or before>");
            propReader.SetCumulativeFlags(prefix, needsEvaluation, needsOptionalDays);
        }

        foreach ((PropertyReader.FileProperty prop, string regEx) in replacementList)
        {
            // Repeats until this pattern no longer matches, so every occurrence is replaced; a
            // value that itself matches the pattern would keep the loop going.
            do
            {
                stillExists = false;

                regex = new Regex(regEx);
                match = regex.Match(result);

                if (match.Success)
                {
                    string replacementString = match.Groups[0].Value;
                    string replaceBy = propReader.GetPropertyValue(prop, match.Groups);
                    // Replaces every copy of the matched text at once, e.g. two "<Property:X=3>"
                    // tags both take the value read for the first.
                    result = result.Replace(replacementString, replaceBy);
                    stillExists = true;
                }
            } while (stillExists);
        }

        return result;
    }
}
