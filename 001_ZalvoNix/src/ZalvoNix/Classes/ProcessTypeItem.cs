/*
 * Supplies the process type choices for a bound list control, pairing each enum value with
 * localized display text. GetValues lists only the types that GetDescription maps to non-blank
 * text.
 */
using static RefreshSource;
using System;
using System.Collections.Generic;

namespace ZalvoNix.Classes
{
    public class ProcessTypeItem
    {
        /// <summary>
        /// These names match the Value and Display properties below, for use as a list control's
        /// value and display member names.
        /// </summary>
        public const string ValueMember = "Value", DisplayMember = "Display";

        public ProcessTypes Value { get; set; }

        public string Display { get; set; }

        public static List<ProcessTypeItem> GetValues()
        {
            var result = new List<ProcessTypeItem>();

            // Any enum member without a case in GetDescription gets an empty string and is left
            // out of the list.
            foreach(ProcessTypes processType in Enum.GetValues(typeof(ProcessTypes)))
                if (!string.IsNullOrWhiteSpace(GetDescription(processType)))
                    result.Add(new ProcessTypeItem() {Value = processType, Display = GetDescription(processType) });

            return result;
        }

        public static string GetDescription(ProcessTypes processType)
        {
            // Empty by default, so unmapped types drop out of GetValues.
            string display = "";
            
            switch (processType)
            {
                case ProcessTypes.Both: 
                    display = GlobalStrings.Beide; 
                    break;
                case ProcessTypes.Regular: 
                    display = GlobalStrings.RegulaerBearbeitet; 
                    break;
                case ProcessTypes.Subsequent: 
                    display = GlobalStrings.Nachgeholt; 
                    break;
            }

            return display;
        }
    }
}
