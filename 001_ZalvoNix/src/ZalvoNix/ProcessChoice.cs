/*
 * Builds the entries for a process-type picker by pairing each value of RefreshSource.ProcessTypes
 * with a display label. GetLabelFor maps four named values to text from ResourceStrings and gives
 * any other value an empty string. CreateAllChoices walks the enum and keeps only values whose
 * label is not blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalvoNix {
    public sealed class ProcessChoice {
        private RefreshSource.ProcessTypes processType;
        private string label;

        public ProcessChoice() {

        }
        public RefreshSource.ProcessTypes GetProcessType() {
            return processType;
        }


        public void SetProcessType(RefreshSource.ProcessTypes value) {
            processType = value;
        }

        public string GetLabel() {
            return label;
        }

        public void SetLabel(string value) {
            label = value;
        }

        #region Shared Methods


        /// <summary>
        /// Get Process names and int values for use in the combobox. 
        /// </summary>
        public static List<ProcessChoice> CreateAllChoices() {
            List<ProcessChoice> choices = new List<ProcessChoice>();

            // Enum.GetValues returns the declared values in ascending numeric order, so the list
            // follows that order rather than the switch order.
            foreach (RefreshSource.ProcessTypes value in Enum.GetValues(typeof(RefreshSource.ProcessTypes))) {
                // A blank label drops the value, so an enum member with no switch case never
                // appears as a choice.
                if(!string.IsNullOrWhiteSpace(GetLabelFor(value)))
                    choices.Add(new ProcessChoice() { 
                        processType = value, 
                        label = GetLabelFor(value)
                    });
            }
            return choices;
        }

        /// <summary>
        /// Get the name of a process from the type.
        /// </summary>
        /// <param name="type"></param>
        public static string GetLabelFor(RefreshSource.ProcessTypes type) {
            // Any type not matched below returns this empty string, which CreateAllChoices treats
            // as "do not list".
            string result = string.Empty;
            switch (type) {
                case RefreshSource.ProcessTypes.Both:
                    result = ResourceStrings.dje_zV9DQXLMQPQBDG7A_ejd();
                    break;
                case RefreshSource.ProcessTypes.Regular:
                    result = ResourceStrings.dje_zRL8MJ53SJH77BWSJ326UQY6KA8VQP84L6BPJFC34_ejd();
                    break;
                case RefreshSource.ProcessTypes.Retry:
                    result = ResourceStrings.dje_zDBZHFMHQFH74G7ASYN6APGFCQX34RD5VXFVKCCA5_ejd();
                    break;
                case RefreshSource.ProcessTypes.Subsequent:
                    result = ResourceStrings.dje_zRSWYHBBBG3DPJLZ436YTZJAVMGMA_ejd();
                    break;
            }
            return result;
        }


        #endregion
    }
}
