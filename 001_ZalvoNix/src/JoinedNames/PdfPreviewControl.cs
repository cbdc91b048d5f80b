// Names under which files of this part call PdfPreviewControl; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The example page of the older keyword determination page (ucRuleDeterminationByKeyword).
global using ucRulePDFViewer = PdfPreviewControl;

using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;

// That page's viewer under the names it calls: the keyword determination shown, the refresh for a data type, the
// text event and whether the page was found.
partial class PdfPreviewControl
{
    [System.ComponentModel.Browsable(false)]
    public DataExtractionRuleDeterminationByKeyword Determination
    {
        get => GetDetermination();
        set => SetDetermination(value);
    }

    [System.ComponentModel.Browsable(false)]
    public EventHandler<ExtractedTextEventArgs> OnTextChanged
    {
        get => GetExtractedTextHandler();
        set => SetExtractedTextHandler(value);
    }

    public bool HasValidPageDetermination => IsPageLocated();

    /// <summary>
    /// Shows the determination on its example file (opened with its password manager)
    /// for a rule of the given data type.
    /// </summary>
    public void UpdateViewer(DataType.Types dataType)
    {
        if (Determination.PasswordManager != null)
            PDFPasswordProvider.Instance.AddProfilePasswordManager(Determination.PasswordManager);
        var rule = new DataExtractionRule { DeterminationByKeyword = Determination };
        rule.General.DataType.Type = dataType;
        LoadRule(rule);
    }

    public sealed partial class ExtractedTextEventArgs
    {
        public string Text => GetText();
    }
}
