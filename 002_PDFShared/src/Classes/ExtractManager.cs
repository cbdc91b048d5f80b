/*
 * Holds the export settings for extracted data: output format, XML naming, selected rule IDs and
 * infos, CSV delimiter, header and collective-file flags, and text encoding. The constructor takes
 * the CSV delimiter from the list separator of AppData's OriginalCulture. The static helpers
 * derive display texts and file extensions from the enums. GetOrphanedPlaceHolders compares the
 * checked rules with a profile's rules, and GetEncoding resolves the chosen encoding through
 * EncodingUtils.
 */
using System.Collections.Generic;
using System.Linq;
using static PDFShared.Classes.AppData;
using Newtonsoft.Json;

namespace PDFShared.Classes
{
    public class ExtractManager

    {
        public enum EncodingTypes
        {
            ANSI = 0,
            UTF8,
            UTF8WithBOM,
            UTF16LE,
            UTF16BE,
            UTF32LE,
            UTF32BE,
            UTF7,
            ASCII,
            OTHER
        }

        public enum FileFormats
        {
            CSV = 0,
            XML,
            JSON
        }

        public enum XMLRuleNameModes
        {
            Attribute = 0,
            ElementName
        }

        public const string cDefaultXMLListElementName = "Line";

        public ExtractManager()
        {
            CSVDelimiter = OriginalCulture.TextInfo.ListSeparator;
        }

        public FileFormats FileFormat { get; set; }
        /// <summary>
        /// Computed from FileFormat and CSVCollectiveFile, so it is excluded from JSON; a
        /// collective-file setting has no effect for XML or JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsCollectiveFile => FileFormat == FileFormats.CSV && CSVCollectiveFile;

        public XMLRuleNameModes XMLRuleNameMode { get; set; }
        public List<int> ListOutputRuleIDs { get; set; } = new List<int>();
        public string XMLListElementName { get; set; } = "Line";
        public List<int> CheckedRuleIDs { get; set; } = new List<int>();
        public List<RuleInfo> CheckedRuleInfos { get; set; } = new List<RuleInfo>();

        public string CSVDelimiter { get; set; }
        public bool CSVColumnHeader { get; set; }
        public bool CSVCollectiveFile { get; set; } = false;

        public EncodingTypes EncodingType { get; set; } = EncodingTypes.UTF8WithBOM;
        public int Codepage { get; set; } = 0;

        public int? MultiLineExpansionRuleID { get; set; } = null;

        public static string GetFileFormatDescription(FileFormats fileFormat)
        {
            // Returns the enum name itself, for example "CSV".
            return fileFormat.ToString();
        }

        public static string GetXMLRuleNameModeDescription(XMLRuleNameModes mode)
        {
            switch (mode)
            {
                case XMLRuleNameModes.Attribute:
                    return SharedGlobalStrings.AlsAttribut;
                case XMLRuleNameModes.ElementName:
                    return SharedGlobalStrings.AlsElementname;
                default:
                    return string.Empty;
            }
        }

        public static string GetFileExtension(FileFormats fileFormat)
        {
            // Example: FileFormats.JSON gives ".json".
            return '.' + fileFormat.ToString().ToLower();
        }

        /// <summary>
        /// The checked rules (the placeholders of the extracted data) that no rule of the profile matches by ID or name.
        /// </summary>
        public List<string> GetOrphanedPlaceHolders(_Data.DataExtractionRules dataExtractionRules)
        {
            // A checked rule counts as present if any profile rule shares its ID or its name, so a
            // rule renamed with its ID kept is not reported; the names of the checked rules are
            // returned.
            return CheckedRuleInfos.Where(r => !dataExtractionRules.Items.Any(e => e.General.Id == r.ID || e.General.Name == r.Name)).Select(r => r.Name).ToList();
        }

        public System.Text.Encoding GetEncoding()
        {
            // The cast maps by numeric value, so the members of EncodingTypes must stay in the
            // same order as EncodingUtils.EncodingTypes for each choice to select the intended
            // encoding.
            return EncodingUtils.GetEncoding((EncodingUtils.EncodingTypes)EncodingType, Codepage);
        }
    }
}
