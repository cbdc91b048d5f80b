/*
 * Builds the placeholder strings used in report text. It also inserts text into a WinForms TextBox
 * at the cursor, moving the insertion point relative to the OPENING and CLOSING delimiters. The
 * Describe methods only return strings and keep no state. InsertPlaceholderText changes the box's
 * Text and SelectionStart.
 */
using PDFShared.Classes._Data;
using static PDFShared.Classes.ExecutionManager;
using static PDFShared.Classes.Filter;
using static PDFShared.Classes.PropertyReader;
using System.Linq;
using System.Windows.Forms;

public sealed class ReportTextHelper {
    public static void InsertPlaceholderText(TextBox txtBox, string text) {
        var currentSelectionStart = txtBox.SelectionStart;
        // Both searches run forward from the cursor, so -1 means there is no such delimiter after
        // it.
        var indexClosing = txtBox.Text.IndexOf(Placeholders.CLOSING.Description(), currentSelectionStart);
        var indexOpening = txtBox.Text.IndexOf(Placeholders.OPENING.Description(), currentSelectionStart);
        if(indexOpening > -1) {
            if(indexClosing != -1 && indexOpening < indexClosing) {
                // inside query placeholder
                currentSelectionStart = indexClosing;
            } else if(indexClosing == -1) {
                // cursor after last opening place holder 
                currentSelectionStart = indexOpening + 1;
            }
        }
        // The length check holds only when the selection occurs once in Text. For "abcab" with
        // "ab" selected, removing every "ab" leaves 1 character, not 5 - 2 = 3, so the text is
        // inserted at the cursor instead.
        if(txtBox.SelectionLength > 0 && txtBox.Text.Length - txtBox.SelectedText.Length == txtBox.Text.Replace(txtBox.SelectedText, string.Empty).Length) {
            var newSelectionStart = txtBox.SelectionStart + text.Length;
            txtBox.Text = txtBox.Text.Replace(txtBox.SelectedText, text);
            txtBox.SelectionStart = newSelectionStart;
        } else {
            txtBox.Text = txtBox.Text.Insert(currentSelectionStart, text);
            txtBox.SelectionStart = currentSelectionStart + text.Length;
        }
        var closingSub = $"{Placeholders.CLOSING.Description()}{Placeholders.CLOSING}{Placeholders.OPENING.Description()}";
        if(text.EndsWith(closingSub)) {
            // When the inserted text ends with this closing sequence, the cursor steps back to sit
            // just before it.
            txtBox.SelectionStart -= closingSub.Length;
        }
    }

    public static string DescribeFileProperty(FileProperty e) {
        // LASTCONTENT gets no closing %, and IP and ORIGINAL_NAME are wrapped in %. Names ending
        // in DYNAMICATTRIBUTE get an extra > and names ending in DYNAMICRULE an extra [. Any other
        // value becomes <Property:NAME>.
        return e == FileProperty.LASTCONTENT ? $"%F{e}" : e is FileProperty.IP or FileProperty.ORIGINAL_NAME ? $"%F{e}%" : e.ToString().EndsWith("DYNAMICATTRIBUTE") ? $"%F{e}>%" : e.ToString().EndsWith("DYNAMICRULE") ? $"%F{e}[%" : $"<Property:{e}>";
    }

    public static string DescribeProgramParamProperty(ProgramParamProperty e) {
        return $"%P{e}%";
    }

    public static string DescribeDynamicList(DynamicQueryList e) {
        return $"%D{DynamicQueryList.Placeholders.DYNAMIC_NAME}:{e.Name}:%";
    }

    /// <summary>
    /// Returns empty when no rule has the id. For id 5 named X, an empty path gives
    /// %DR:5:X:RULE_NAME%, and PARENT_NAME changes the tail to PAR_NAME.
    /// </summary>
    public static string DescribeExtractionRule((Data data, int ruleId, string ExtractPath) tuple) {
        var rule = tuple.data.ExtractionRules.Items.FirstOrDefault(item => item.General.Id == tuple.ruleId);
        if(rule == null) {
            return string.Empty;
        } else if(string.IsNullOrEmpty(tuple.ExtractPath)) {
            return $"%DR:{rule.General.Id}:{rule.General.Name}:RULE_NAME%";
        } else if(tuple.ExtractPath == "PARENT_NAME") {
            return $"%DR:{rule.General.Id}:{rule.General.Name}:PAR_NAME%";
        } else {
            return $"%DR:{rule.General.Id}:{rule.General.Name}:{tuple.ExtractPath}:RULE_NAME%";
        }
    }

    public static string DescribeDefaultFileProperty() => $"%D2:{FileProperty.CONDITION}%";
}
