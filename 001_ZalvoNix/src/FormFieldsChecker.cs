/*
 * Checks, behind a progress dialog, whether the named documents all share the same form fields;
 * the method returns false only when that dialog run returns false, and passes the answer out
 * through allSame.
 */
using System.Collections.Generic;
using System.Linq;
using PDFShared;
using PDFShared.Classes;
using ZalvoNix;

public static class FormFieldsChecker
{
    public static bool CheckSameFormFields(System.Windows.Forms.IWin32Window owner, System.Collections.Generic.IEnumerable<string> fileNames, out bool allSame)
    {
        allSame = true;
        List<string> formFieldNames = (fileNames ?? Enumerable.Empty<string>())
            .Where(name => !string.IsNullOrWhiteSpace(name))
            .ToList();

        // With no names left to check, the method returns true and allSame stays true.
        if (!formFieldNames.Any())
        {
            return true;
        }

        StatusReporter.SetStatus(StringTable.Get(25304855));
        if (!ProgressDialog.RunWithProgress(
            owner,
            LocalizedStrings.CheckingFormFieldsCaption(),
            LocalizedStrings.CheckingFormFieldsText(),
            () => PDFDataProvider.Instance.GetAllDocumentsHaveTheSameFormFields(formFieldNames, out _),
            out var result))
        {
            return false;
        }

        // Only a boxed true counts as the same; null or any non-bool result gives false.
        allSame = result is bool same && same;

        return true;
    }
}
