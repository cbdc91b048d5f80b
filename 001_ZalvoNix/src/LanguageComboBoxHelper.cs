/*
 * Builds the list of OCR languages shown in a WinForms combo box and converts between the box's
 * selection and OcrLanguage values. BuildLanguageItems turns engine-supplied languages and labels
 * into LanguageItem objects, then appends any required language the engine lacks, labelled as
 * needing a download. PopulateComboBox loads those items, selects the first and sizes the
 * drop-down. GetSelectedLanguage and SelectLanguage read and set the choice afterwards, and
 * SelectLanguage normalizes its argument before comparing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IronOcr;
using PDFShared.Classes;

public static class LanguageComboBoxHelper
{
    public static List<LanguageItem> BuildLanguageItems(
        IEnumerable<(OcrLanguage Language, string LocalizedName)>? engineLanguages,
        OcrLanguage?[] requiredLanguages)
    {
        // A null engine list yields no engine items, but required languages can still be appended
        // below.
        var engineOptions = engineLanguages ?? Enumerable.Empty<(OcrLanguage Language, string LocalizedName)>();
        var languages = engineOptions
            .Select(engine =>
            {
                var item = new LanguageItem();
                item.SetLanguage(engine.Language);
                item.SetLabel(engine.LocalizedName);
                return item;
            })
            .ToList();

        // Each required language is normalized and appended only when no item already holds that
        // value, so a language repeated in this array adds one item; null entries and a null array
        // are skipped.
        foreach (var requirement in requiredLanguages ?? Array.Empty<OcrLanguage?>())
        {
            if (requirement.HasValue)
            {
                var normalized = NormalizeLanguage(requirement.Value);
                if (!languages.Any(option => option.GetLanguage() == normalized))
                {
                    var item = new LanguageItem();
                    item.SetLanguage(normalized);
                    item.SetLabel(GetLanguageLocalizedName(normalized));
                    languages.Add(item);
                }
            }
        }

        return languages;
    }

    public static string GetLanguageLocalizedName(OcrLanguage language)
    {
        return string.Format(LocalizedStrings.GetLanguageDownloadRequired(), OCRLanguageHelper.GetLanguageDisplayName(NormalizeLanguage(language)));
    }

    public static void PopulateComboBox(ComboBox comboBox, List<LanguageItem> languages)
    {
        // Binding is cleared first because WinForms rejects edits to Items while DataSource is
        // set; with DisplayMember empty, each item shows its ToString text.
        comboBox.DataSource = null;
        comboBox.DisplayMember = string.Empty;
        comboBox.ValueMember = string.Empty;

        comboBox.Items.Clear();
        comboBox.Items.AddRange(languages.Cast<object>().ToArray());

        if (comboBox.Items.Count > 0)
        {
            comboBox.SelectedIndex = 0;
        }

        // Example: widest label 150 px, scrollbar 17 px and combo 120 px give 150+17+8=175, so the
        // drop-down widens to 175; an empty list measures 0 and keeps the combo width.
        int maxWidth = languages.Select(option => TextRenderer.MeasureText(option.GetLabel(), comboBox.Font).Width)
                                .DefaultIfEmpty(0)
                                .Max();

        comboBox.DropDownWidth = Math.Max(comboBox.Width, maxWidth + SystemInformation.VerticalScrollBarWidth + 8);
    }

    public static OcrLanguage? GetSelectedLanguage(ComboBox comboBox)
    {
        // Returns null when nothing is selected or the selected item isn't a LanguageItem.
        return (comboBox.SelectedItem as LanguageItem)?.GetLanguage();
    }

    public static bool SelectLanguage(ComboBox comboBox, OcrLanguage language)
    {
        var normalized = NormalizeLanguage(language);

        // Picks the first item matching the normalized language; on no match the current selection
        // is left unchanged and false is returned.
        for (int i = 0; i < comboBox.Items.Count; i++)
        {
            if (comboBox.Items[i] is LanguageItem option && option.GetLanguage() == normalized)
            {
                comboBox.SelectedIndex = i;
                return true;
            }
        }

        return false;
    }

    public static OcrLanguage NormalizeLanguage(OcrLanguage language)
    {
        return OCRLanguageHelper.NormalizeLanguage(language);
    }

    public sealed class LanguageItem
    {
        private OcrLanguage language;
        private string label;

        public OcrLanguage GetLanguage()
        {
            return language;
        }

        public void SetLanguage(OcrLanguage value)
        {
            language = value;
        }

        public string GetLabel()
        {
            return label;
        }

        public void SetLabel(string value)
        {
            label = value;
        }

        /// <summary>
        /// A null label shows as empty text in the combo box.
        /// </summary>
        public override string ToString()
        {
            return GetLabel() ?? string.Empty;
        }
    }
}
