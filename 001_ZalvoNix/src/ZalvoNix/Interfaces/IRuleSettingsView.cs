/*
 * Contract for a data extraction rule settings page. It loads a rule into its controls, writes the
 * controls back to the rule, validates the rule, formats the page caption and signals edits
 * through OnChange.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Windows;
using System.Windows.Forms;

namespace ZalvoNix.Interfaces
{
    public interface IRuleSettingsView
    {
        void SetControlValues(DataExtractionRule rule);
        void GetControlValues(DataExtractionRule rule);
        bool IsValid(DataExtractionRule rule);
        string GetFormattedCaption(string caption);
        /// <summary>
        /// Handler the page raises when the user edits a value.
        /// </summary>
        EventHandler OnChange { get; set; }
    }
}
