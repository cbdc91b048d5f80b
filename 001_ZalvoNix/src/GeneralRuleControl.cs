// The general tab of the rule dialog, whose name-changed arguments the dialog reads.
global using GeneralSettingsControl = GeneralRuleControl;

using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Windows.Forms;

/// <summary>
/// The general tab of the rule editor: the rule's name, where its data comes from
/// (DataDeterminationEditor) and its data type with the example file (DataTypeEditor).
/// </summary>
public partial class GeneralRuleControl : UserControl, IExtractionRuleStore
{
    private readonly TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, AutoScroll = true };
    private readonly TextBox nameTextBox = new TextBox { Dock = DockStyle.Top };
    private readonly DataDeterminationEditor determinationEditor = new DataDeterminationEditor { Dock = DockStyle.Top };
    private readonly DataTypeEditor dataTypeEditor = new DataTypeEditor { Dock = DockStyle.Top };
    private Data sourceData;
    private bool loading;

    public GeneralRuleControl()
    {
        layout.Controls.Add(nameTextBox);
        layout.Controls.Add(determinationEditor);
        layout.Controls.Add(dataTypeEditor);
        Controls.Add(layout);

        nameTextBox.TextChanged += (s, e) =>
        {
            if (loading) return;
            NameChanged?.Invoke(this, new NameChangedEventArgs(nameTextBox.Text));
            Changed?.Invoke(this, EventArgs.Empty);
        };
        determinationEditor.SetConfigurationChanged((s, e) => Raise(DataDeterminationChanged));
        determinationEditor.SetDeterminationChanged((s, e) =>
        {
            dataTypeEditor.SetSource(determinationEditor.BuildDetermination().Source);
            Raise(DeterminationChanged);
        });
        determinationEditor.SetFormFieldsSelected((s, e) => FormFieldsSelected?.Invoke(this, e));
        determinationEditor.SetSelectedFileChanged((s, e) => ExampleFileChanged?.Invoke(this, e));
        dataTypeEditor.SetDataChangedHandler((s, e) =>
        {
            determinationEditor.SetDataType(dataTypeEditor.GetData());
            Raise(DataTypeChanged);
        });
        dataTypeEditor.SetQueryChangedHandler((s, e) => Raise(QueryChanged));
        dataTypeEditor.SetListChangedHandler((s, e) => Raise(ExampleFilesChanged));
        dataTypeEditor.SetExampleFileSelectedHandler((s, e) => ExampleFileChanged?.Invoke(this, e));
    }

    public EventHandler<NameChangedEventArgs> NameChanged { get; set; }
    public EventHandler DataDeterminationChanged { get; set; }
    public EventHandler DeterminationChanged { get; set; }
    public EventHandler DataTypeChanged { get; set; }
    public EventHandler QueryChanged { get; set; }
    public EventHandler<MultipleFormFieldsSelectionEventArgs> FormFieldsSelected { get; set; }
    public EventHandler<StringEventArgs> ExampleFileChanged { get; set; }
    public EventHandler ExampleFilesChanged { get; set; }
    public EventHandler Changed { get; set; }

    /// <summary>
    /// The profile's data: its rules (for the placeholders of custom data) and its example files.
    /// Set it before a rule is added.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public Data SourceData
    {
        get => sourceData;
        set
        {
            sourceData = value;
            determinationEditor.SetData(value);
            if (value != null)
            {
                dataTypeEditor.SetExampleFiles(value.ExampleFiles);
            }
        }
    }

    public void SetExampleFile(string path) => dataTypeEditor.SelectExampleFile(path);

    public string GetSelectedExampleFile() => dataTypeEditor.GetSelectedExampleFile();

    public void Add(DataExtractionRule rule)
    {
        loading = true;
        nameTextBox.Text = rule.General.Name;
        determinationEditor.SetSelectedRule(rule);
        determinationEditor.ApplyDetermination(rule.General.DataDetermination);
        dataTypeEditor.SetData(rule.General.DataType);
        dataTypeEditor.SetSource(rule.General.DataDetermination.Source);
        determinationEditor.SetDataType(rule.General.DataType);
        dataTypeEditor.SelectExampleFile(rule.General.DataType.SelectedExampleFile);
        loading = false;
    }

    public void Update(DataExtractionRule rule)
    {
        rule.General.Name = nameTextBox.Text;
        rule.General.DataDetermination = determinationEditor.BuildDetermination();
        rule.General.DataType = dataTypeEditor.GetData();
    }

    public bool Contains(DataExtractionRule rule) => determinationEditor.ValidateDetermination();

    public string Translate(string text) => text;

    public EventHandler GetChanged() => Changed;

    public void SetChanged(EventHandler value) => Changed = value;

    private void Raise(EventHandler handler)
    {
        if (loading) return;
        handler?.Invoke(this, EventArgs.Empty);
        Changed?.Invoke(this, EventArgs.Empty);
    }

    public sealed class NameChangedEventArgs : EventArgs
    {
        private readonly string text;

        public NameChangedEventArgs(string text)
        {
            this.text = text;
        }

        public string GetText() => text;
    }
}

/// <summary>
/// The general tab as the older rule editor (RuleEditorControl) drives it, through handler pairs.
/// </summary>
public class DataExtractionRuleEditor2 : GeneralRuleControl, RuleEditorBase
{
    public void SetRuleData(Data data) => SourceData = data;
    public void SetDataTypeText(string text) => SetExampleFile(text);

    public void AddRule(DataExtractionRule rule) => Add(rule);
    public void SaveRule(DataExtractionRule rule) => Update(rule);
    public bool ContainsRule(DataExtractionRule rule) => Contains(rule);

    public EventHandler GetDataChangedHandler() => Changed;
    public void SetDataChangedHandler(EventHandler handler) => Changed = handler;
    public EventHandler<NameChangedEventArgs> GetNameChangedHandler() => NameChanged;
    public void SetNameChangedHandler(EventHandler<NameChangedEventArgs> handler) => NameChanged = handler;
    public EventHandler GetDataChangedHandler2() => DataDeterminationChanged;
    public void SetDataChangedHandler2(EventHandler handler) => DataDeterminationChanged = handler;
    public EventHandler<MultipleFormFieldsSelectionEventArgs> GetSelectionChangedHandler() => FormFieldsSelected;
    public void SetSelectionChangedHandler(EventHandler<MultipleFormFieldsSelectionEventArgs> handler) => FormFieldsSelected = handler;
    public EventHandler GetApplyHandler() => DeterminationChanged;
    public void SetApplyHandler(EventHandler handler) => DeterminationChanged = handler;
    public EventHandler GetDataTypeChangedHandler() => DataTypeChanged;
    public void SetDataTypeChangedHandler(EventHandler handler) => DataTypeChanged = handler;
    public EventHandler<StringEventArgs> GetExampleFileChangedHandler() => ExampleFileChanged;
    public void SetExampleFileChangedHandler(EventHandler<StringEventArgs> handler) => ExampleFileChanged = handler;
    public EventHandler GetListChangedHandler() => ExampleFilesChanged;
    public void SetListChangedHandler(EventHandler handler) => ExampleFilesChanged = handler;
}
