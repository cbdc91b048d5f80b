using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    public class SplittingPlaceHolderHelper
    {
        public SplittingPlaceHolderHelper()
        {
        }

        public static string GetWithPlaceHoldersReplaced(string? text, int batchIndex, string bookmarkTitle, string? splittingValue = null)
        {
            Match match;
            string placeHolderValue;

            // A null text is passed to Regex.Match, which throws.
            string? result = text;
            List<(PropertyReader.FileProperty Property, string Pattern)> placeHolders = [];

            new List<PropertyReader.FileProperty>() {
                    { PropertyReader.FileProperty.SplittingNumber },
                    { PropertyReader.FileProperty.SplittingBookmarkTitle },
                    { PropertyReader.FileProperty.SplittingValue }
            }.ForEach(eachProperty =>
            {
                // Patterns are not anchored, so a placeholder is replaced wherever it appears
                // in the text.
                placeHolders.Add((eachProperty, @"<" + eachProperty.ToString() + @">"));
            }
            );

            new List<PropertyReader.FileProperty>() {
                     { PropertyReader.FileProperty.SplittingNumberWithLeadingZeros }
            }.ForEach(eachProperty =>
            {
                // Only one digit is captured, so widths run from 0 to 9.
                placeHolders.Add((eachProperty, @"<" + eachProperty.ToString() + @"([0-9]{1})>"));
            }
            );

            foreach ((PropertyReader.FileProperty Property, string Pattern) ph in placeHolders)
            {
                do
                {
                    bool takeAnotherShot = false;

                    Regex currentPlaceHolder = new Regex(ph.Pattern);
                    match = currentPlaceHolder.Match(result);

                    if (match.Success)
                    {
                        string matchValue = match.Groups[0].Value;
                        placeHolderValue = string.Empty;

                        switch (ph.Property)
                        {
                            case PropertyReader.FileProperty.SplittingNumber:
                                // Numbering is one-based: batchIndex 0 yields "1".
                                placeHolderValue = (batchIndex + 1).ToString();
                                break;
                            case PropertyReader.FileProperty.SplittingNumberWithLeadingZeros:
                                int leadingZeros = 1;//default;
                                // The pattern has a single capture group, which holds the width.
                                if (match.Groups.Count > 1 && match.Groups[1] != null)
                                {
                                    int.TryParse(match.Groups[1].ToString(), out leadingZeros);
                                }
                                placeHolderValue = (batchIndex + 1).ToString().PadLeft(leadingZeros, '0');
                                break;
                            case PropertyReader.FileProperty.SplittingBookmarkTitle:
                                placeHolderValue = bookmarkTitle ?? string.Empty;
                                break;
                            case PropertyReader.FileProperty.SplittingValue:
                                // A plain substring value has no delimiters now, but keep
                                // sanitising existing saved templates which still contain < and >.
                                placeHolderValue = (splittingValue ?? string.Empty)
                                    .Replace(Classes.FileHandling.cDelimiterBegin, string.Empty)
                                    .Replace(Classes.FileHandling.cDelimiterClose, string.Empty);
                                break;
                            default:
                                break;
                        }

                        // Replace swaps every occurrence of the matched text, not just the first
                        // match.
                        result = result.Replace(matchValue, placeHolderValue);

                        // The loop matches again until the text no longer matches; if the
                        // substituted value itself contains the same placeholder it never ends.
                        takeAnotherShot = true;
                    }

                    if (takeAnotherShot == false)
                        break;

                } while (true);
            }

            return result;
        }
    }
}
