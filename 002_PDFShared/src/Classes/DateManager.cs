/*
 * Records which source supplies the creation date and the modification date of an output file, and
 * builds the list of date sources a user may choose for a task. GetDateTypes joins fixed sources,
 * filtered by task type and target, with one entry per data extraction rule whose data type is
 * Date. Fixed entries carry rule id -1 and a description from GetDateTypeDescription. Extraction
 * entries carry the rule's id and name. The CreationDate and ModificationDate properties each hold
 * one DateInfo choice.
 */
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    public class DateManager
    {
        public class DateInfo
        {
            private bool updateDate;
            private DateTypes dateType;
            /// <summary>
            /// -1 means no extraction rule is selected, the same id GetCommonDateTypeRules gives
            /// every fixed date type.
            /// </summary>
            private int ruleIdOfExtractedDate = -1;

            public DateInfo()
            {

            }

            public bool UpdateDate { get => updateDate; set => updateDate = value; }
            public DateTypes DateType { get => dateType; set => dateType = value; }
            public int RuleIdOfExtractedDate { get => ruleIdOfExtractedDate; set => ruleIdOfExtractedDate = value; }
        }

        public enum DateTypes
        {
            OriginalDate,
            FileCreationDate,
            FileModificationDate,
            PDFCreationDate,
            PDFModificationDate,
            ExtractedDate
        }

        public enum Targets
        {
            CreationDate,
            ModificationDate
        }

        private DateInfo creationDate = new DateInfo();
        private DateInfo modificationDate = new DateInfo();
        public DateManager()
        {

        }
        public DateInfo CreationDate { get => creationDate; set => creationDate = value; }
        public DateInfo ModificationDate { get => modificationDate; set => modificationDate = value; }


        private static IEnumerable<DateTypes> GetCommonDateTypes()
        {
            // ExtractedDate is left out here because GetExtractionDateTypeRules adds it once per
            // matching rule.
            return Enum.GetValues(typeof(DateTypes)).Cast<DateTypes>().Except([DateTypes.ExtractedDate]);
        }

        public static IEnumerable<(DateTypes DateType, int RuleId, string DisplayName)> GetDateTypes(TaskSettings.Types taskType, DateManager.Targets target, DataExtractionRules rules)
        {
            return GetCommonDateTypeRules(taskType, target).Concat(GetExtractionDateTypeRules(rules));
        }

        private static IEnumerable<(DateTypes DateType, int RuleId, string DisplayName)> GetCommonDateTypeRules(TaskSettings.Types taskType, DateManager.Targets target)
        {
            if (taskType == TaskSettings.Types.Rename)
            {
                // For Rename the target's own file date is removed along with OriginalDate. For
                // example, CreationDate leaves FileModificationDate, PDFCreationDate and
                // PDFModificationDate.
                switch (target)
                {
                    case DateManager.Targets.CreationDate:
                        return GetCommonDateTypes().Except([DateTypes.OriginalDate, DateTypes.FileCreationDate]).Select(x => (x, -1, (string)GetDateTypeDescription(x)));

                    case DateManager.Targets.ModificationDate:
                        return GetCommonDateTypes().Except([DateTypes.OriginalDate, DateTypes.FileModificationDate]).Select(x => (x, -1, (string)GetDateTypeDescription(x)));

                    // This branch is reached only for values outside the two named targets, and it
                    // drops both file dates.
                    default:
                        return GetCommonDateTypes().Except([DateTypes.OriginalDate, DateTypes.FileCreationDate, DateTypes.FileModificationDate]).Select(x => (x, -1, (string)GetDateTypeDescription(x)));

                }
            }

            // SaveExtract offers only the two PDF dates.
            if (taskType == TaskSettings.Types.SaveExtract)
            {
                return GetCommonDateTypes().Except([DateTypes.OriginalDate, DateTypes.FileCreationDate, DateTypes.FileModificationDate]).Select(x => (x, -1, (string)GetDateTypeDescription(x)));
            }

            // Any other task type keeps OriginalDate and both PDF dates, but no file dates.
            return GetCommonDateTypes().Except([DateTypes.FileCreationDate, DateTypes.FileModificationDate]).Select(x => (x, -1, (string)GetDateTypeDescription(x)));
        }

        private static IEnumerable<(DateTypes DateType, int RuleId, string DisplayName)> GetExtractionDateTypeRules(DataExtractionRules ruleList)
        {
            // Each Date rule yields ExtractedDate with its id and name. Distinct then merges rules
            // with the same id and name, since value tuples compare element by element.
            return ruleList.Items
                    .Where(rule => rule.General.DataType.Type == DataType.Types.Date)
                    .Select(rule => ((DateTypes, int, string))new(DateTypes.ExtractedDate, rule.General.Id, rule.General.Name))
                    .Distinct();
        }

        public static string GetDateTypeDescription(DateTypes dateType)
        {
            switch (dateType)
            {
                case DateTypes.OriginalDate:
                    return SharedGlobalStrings.UrsprünglichesDatum;

                case DateTypes.FileCreationDate:
                    return SharedGlobalStrings.DateiErstelldatum;

                case DateTypes.FileModificationDate:
                    return SharedGlobalStrings.DateiÄnderungsdatum;

                case DateTypes.PDFCreationDate:
                    return SharedGlobalStrings.PDFErstelldatum;

                case DateTypes.PDFModificationDate:
                    return SharedGlobalStrings.PDFÄnderungsdatum;
            }

            // ExtractedDate falls through to an empty string, because its entries show the rule
            // name instead.
            return string.Empty;
        }
    }
}
