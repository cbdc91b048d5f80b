/*
 * Builds placeholder strings for file properties, program parameters, dynamic query lists and
 * extraction rules, and writes such strings into WinForms text boxes at the cursor or over a
 * selection. Most formatters wrap an enum member's name between two strings looked up from
 * ResourceStrings2. InsertPlaceholder searches the box's text for that same leading and trailing
 * pair to decide where an insertion lands.
 */
using System;
using System.Linq;
using static PDFShared.Classes.ExecutionManager;
using static PDFShared.Classes.PropertyReader;
using System.Windows.Forms;
using PDFShared.Classes._Data;

/// <summary>
/// Hält ein paar Hilfsmethoden für Texte bereit
/// </summary>
public sealed class PdfFormHelpers
{
    public static void InsertPlaceholder(TextBox textBox, string placeholder)
    {
        int selected = textBox.SelectionStart;
        // Both searches start at the cursor, so they find the next leading and trailing marker
        // after it, with -1 meaning none follows.
        int start = textBox.Text.IndexOf(ResourceStrings2.Lookup(-734789876), selected);
        int end = textBox.Text.IndexOf(ResourceStrings2.Lookup(-734789868), selected);

        // A trailing marker ahead with no leading marker before it means the cursor sits inside a
        // wrapped name, so the insertion is moved out: to the next leading marker, or one position
        // past the trailing marker's start when no leading marker follows.
        if (end > -1)
        {
            if (start != -1 && end < start)
            {
                selected = start;
            }
            else if (start == -1)
            {
                selected = end + 1;
            }
        }
        // Replaces only when the selected text occurs exactly once, because removing every
        // occurrence must shorten the text by one selection length. For example, selecting "l" in
        // "hello" removes three characters, so the placeholder is inserted instead and the
        // selection stays.
        if (textBox.SelectionLength > 0 && textBox.Text.Length - textBox.SelectedText.Length == textBox.Text.Replace(textBox.SelectedText, string.Empty).Length)
        {
            var selectionStart = textBox.SelectionStart + placeholder.Length;
            textBox.Text = textBox.Text.Replace(textBox.SelectedText, placeholder);
            textBox.SelectionStart = selectionStart;
        }
        else
        {
            textBox.Text = textBox.Text.Insert(selected, placeholder);
            textBox.SelectionStart = selected + placeholder.Length;
        }
    }

    // The names under which the editors insert a text at the cursor.
    public static void InsertText(TextBox textBox, string text) => InsertPlaceholder(textBox, text);
    public static void InsertAtCursor(TextBox textBox, string text) => InsertPlaceholder(textBox, text);

    public static string FormatFileProperty(FileProperty property)
    {
        // CreatedAt yields a fixed string without the member's name. The Name/FileName test comes
        // before the suffix tests, so those two keep their own trailer.
        if (property == FileProperty.CreatedAt)
        {
            return ResourceStrings2.Lookup(-734789860);
        }
        else if (property == FileProperty.Name || property == FileProperty.FileName)
        {
            return ResourceStrings2.Lookup(-734789876) + property.ToString() + ResourceStrings2.Lookup(-734789852);
        }
        else if (property.ToString().EndsWith(ResourceStrings2.Lookup(-734789847)))
        {
            return ResourceStrings2.Lookup(-734789876) + property.ToString() + ResourceStrings2.Lookup(-734789827);
        }
        else if (property.ToString().EndsWith(ResourceStrings2.Lookup(-734791488)))
        {
            return ResourceStrings2.Lookup(-734789876) + property.ToString() + ResourceStrings2.Lookup(-734791468);
        }
        else
        {
            return ResourceStrings2.Lookup(-734789876) + property.ToString() + ResourceStrings2.Lookup(-734789868);
        }
    }

    public static string FormatProgramParam(ProgramParamProperty property)
    {
        // Uses the same wrapping as the default case of FormatFileProperty.
        return ResourceStrings2.Lookup(-734789876) + property.ToString() + ResourceStrings2.Lookup(-734789868);
    }

    public static string FormatQueryPlaceholder(DynamicQueryList queryList)
    {
        return string.Format(ResourceStrings2.Lookup(-734791461), DynamicQueryList.Placeholders.File, queryList.Name);
    }

    public static string GetExtractionRuleText((Data data, int extractionRuleId, string subdocumentSplitterName) arguments)
    {
        // Takes the first rule with a matching id, and returns an empty string when there is none.
        var extractionRule = arguments.data.ExtractionRules.Items.FirstOrDefault((rule) => { return rule.General.Id == arguments.extractionRuleId; });

        if (extractionRule == null)
        {
            return string.Empty;
        }

        // A null or empty splitter name picks the two-argument format.
        if (!string.IsNullOrEmpty(arguments.subdocumentSplitterName))
        {
            return string.Format(ResourceStrings2.Lookup(-734791436), extractionRule.General.Id, extractionRule.General.Name, arguments.subdocumentSplitterName);
        }
        else
        {
            return string.Format(ResourceStrings2.Lookup(-734791531), extractionRule.General.Id, extractionRule.General.Name);
        }
    }

    public static string CreateDefaultPropertyKey()
    {
        // Wraps LastModifiedAt in a different pair of looked-up strings than the other formatters
        // use.
        return ResourceStrings2.Lookup(-734791507) + FileProperty.LastModifiedAt.ToString() + ResourceStrings2.Lookup(-734791489);
    }
}
