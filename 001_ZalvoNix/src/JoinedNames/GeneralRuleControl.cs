// Names under which files of this part call GeneralRuleControl; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The general page of the older rule settings control (ucRuleSettings).
global using ucRuleGeneral = GeneralRuleControl;

using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;

// That control's general page under the names it calls: a rule settings page (IRuleSettingsView), its example
// files and password manager, and its events.
partial class GeneralRuleControl : ZalvoNix.Interfaces.IRuleSettingsView
{
    private List<string> exampleFiles;
    private PasswordManager passwordManager;

    [System.ComponentModel.Browsable(false)]
    public List<string> ExampleFiles
    {
        get => exampleFiles;
        set
        {
            exampleFiles = value;
            if (value != null)
            {
                dataTypeEditor.SetExampleFiles(value);
            }
        }
    }

    /// <summary>
    /// The profile's password manager, with which the example files are opened.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public PasswordManager PasswordManager
    {
        get => passwordManager;
        set
        {
            passwordManager = value;
            if (value != null)
            {
                PDFPasswordProvider.Instance.AddProfilePasswordManager(value);
            }
        }
    }

    [System.ComponentModel.Browsable(false)]
    public EventHandler OnChange { get => Changed; set => Changed = value; }

    [System.ComponentModel.Browsable(false)]
    public EventHandler<NameChangedEventArgs> OnNameChanged { get => NameChanged; set => NameChanged = value; }

    [System.ComponentModel.Browsable(false)]
    public EventHandler OnSourceChanged { get => DeterminationChanged; set => DeterminationChanged = value; }

    [System.ComponentModel.Browsable(false)]
    public EventHandler OnDeterminationTypeChanged { get => DataDeterminationChanged; set => DataDeterminationChanged = value; }

    [System.ComponentModel.Browsable(false)]
    public EventHandler OnDataTypeChanged { get => DataTypeChanged; set => DataTypeChanged = value; }

    [System.ComponentModel.Browsable(false)]
    public EventHandler<StringEventArgs> OnSelectedExampleFileChanged { get => ExampleFileChanged; set => ExampleFileChanged = value; }

    [System.ComponentModel.Browsable(false)]
    public EventHandler OnQueryChanged { get => QueryChanged; set => QueryChanged = value; }

    public void SetSelectedExampleFileForQuery(string path) => SetExampleFile(path);

    public void SetControlValues(DataExtractionRule rule) => Add(rule);

    public void GetControlValues(DataExtractionRule rule) => Update(rule);

    public bool IsValid(DataExtractionRule rule) => Contains(rule);

    public string GetFormattedCaption(string caption) => caption;
}
