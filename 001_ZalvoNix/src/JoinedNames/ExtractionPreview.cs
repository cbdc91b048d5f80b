// Names under which files of this part call ExtractionPreview; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The example page of the older position determination page (ucRuleDeterminationByPosition).
global using ucRulePDFSelector = ExtractionPreview;

using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;

// That page's area selector under the names it calls: the position determination shown, whether the area can be
// drawn and has been, the value text, the refresh for a data type and the text event.
partial class ExtractionPreview
{
    [System.ComponentModel.Browsable(false)]
    public DataExtractionRuleDeterminationByPosition Determination
    {
        get => PageDetermination;
        set => PageDetermination = value;
    }

    public bool AllowEditing
    {
        get => DetermineCoordinates;
        set => DetermineCoordinates = value;
    }

    public bool HasEdited
    {
        get => IsManualTextDetermination;
        set => IsManualTextDetermination = value;
    }

    public string PreviewText
    {
        get => ResultText;
        set => ResultText = value;
    }

    [System.ComponentModel.Browsable(false)]
    public EventHandler<ExtractionEventArgs> OnTextChanged
    {
        get => TextExtracted;
        set => TextExtracted = value;
    }

    /// <summary>
    /// Reads the determination's area from its example file (opened with its password manager)
    /// for a rule of the given data type.
    /// </summary>
    public void UpdateSelector(DataType.Types dataType)
    {
        PathTemplateFile = Determination.ExampleFilePath;
        if (Determination.PasswordManager != null)
            PDFPasswordProvider.Instance.AddProfilePasswordManager(Determination.PasswordManager);
        var rule = new DataExtractionRule { DeterminationByPosition = Determination };
        rule.General.DataType.Type = dataType;
        ValidateDataExtractionRule(rule);
    }

    public sealed partial class ExtractionEventArgs
    {
        public string Text => GetText();
    }
}
