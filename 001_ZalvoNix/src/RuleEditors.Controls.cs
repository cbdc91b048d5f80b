using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The tabs of the rule editor: each reads a rule into its controls (AddRule), writes them back
/// (SaveRule) and says whether the rule is valid for it (ContainsRule).
/// </summary>
public interface RuleEditorBase
{
    void AddRule(DataExtractionRule rule);
    void SaveRule(DataExtractionRule rule);
    bool ContainsRule(DataExtractionRule rule);
    string Translate(string text);
    EventHandler GetDataChangedHandler();
    void SetDataChangedHandler(EventHandler handler);
}

/// <summary>
/// The example file list of the rule editors, under the names their designers use.
/// </summary>
public class ExampleFileSelector : ZalvoNix.UserControls._Rule._Other.ucExampleFileSelection
{
    public void SetItems(List<string> files) => ExampleFiles = files ?? new List<string>();
    public void SetFiles(List<string> files) => SetItems(files);
    public void SetExampleFiles(List<string> files) => SetItems(files);
    public void SetKeywords(List<string> files) => SetItems(files);
    public List<string> GetSelectedFiles() => ExampleFiles;

    public void SetFileFilter(string text) => LabelText = text;
    public void SetDescription(string text) => LabelText = text;
    public void SetTitle(string text) => LabelText = text;
    public void SetCaption(string text) => LabelText = text;

    public string GetSelectedFile() => SelectedExampleFile;
    public string GetFilePath() => SelectedExampleFile;
    public string GetSelectedExampleFile() => SelectedExampleFile;
    public void SetSelectedFile(string path) => SelectedExampleFile = path;
    public void SetFilePath(string path) => SelectedExampleFile = path;
    public void SetSelectedText(string path) => SelectedExampleFile = path;
    public void SelectExampleFile(string path) => SelectedExampleFile = path;

    public EventHandler<StringEventArgs> GetFileSelectedHandler() => OnSelectedExampleFileChanged;
    public void SetFileSelectedHandler(EventHandler<StringEventArgs> handler) => OnSelectedExampleFileChanged = handler;
    public EventHandler<StringEventArgs> GetSelectedFileChanged() => OnSelectedExampleFileChanged;
    public void SetSelectedFileChanged(EventHandler<StringEventArgs> handler) => OnSelectedExampleFileChanged = handler;

    // The names of the form-field editor's example file list.
    public void setPresetChoices(List<string> files) => SetItems(files);
    public void setSelectedLocation(string text) => LabelText = text;
    public string getText() => SelectedExampleFile;
    public void setSelectedExampleFile(string path) => SelectedExampleFile = path;
    public EventHandler<StringEventArgs> GetOnExampleFileSelected() => OnSelectedExampleFileChanged;
    public void SetOnExampleFileSelected(EventHandler<StringEventArgs> handler) => OnSelectedExampleFileChanged = handler;
}

/// <summary>
/// The page determination of the rule editors (pages by index or by search text).
/// </summary>
public class PageDeterminationEditor : ZalvoNix.UserControls._Rule._Determination.ucPageDetermination
{
    public DataPageDetermination PageDetermination { get => Determination; set => Determination = value; }
    public EventHandler Changed { get => OnChange; set => OnChange = value; }

    /// <summary>
    /// Takes the text determination of the rule, which decides the page types on offer.
    /// </summary>
    public void ApplyDetermination(DataDetermination determination) => TextDetermination = determination.TextDetermination;
    public void SetDataDetermination(DataDetermination determination) => ApplyDetermination(determination);
    public void LoadDataDetermination(DataDetermination determination) => ApplyDetermination(determination);
}

/// <summary>
/// The area extensions of a keyword rule in the four directions.
/// </summary>
public class DirectionExtensionsPanel : ZalvoNix.UserControls._Rule.ucAreaExtensions
{
    public DataAreaExtensions GetExtensions() => Extensions;
    public void SetExtensions(DataAreaExtensions extensions) => Extensions = extensions;
    public EventHandler GetChangedHandler() => OnChange;
    public void SetChangedHandler(EventHandler handler) => OnChange = handler;
}

/// <summary>
/// The area extensions of a keyword rule, as the keyword locator reads them.
/// </summary>
public class AreaExtensionControl : ZalvoNix.UserControls._Rule.ucAreaExtensions
{
    public DataAreaExtensions DataArea { get => Extensions; set => Extensions = value; }
    public EventHandler Changed { get => OnChange; set => OnChange = value; }
}

/// <summary>
/// The "extend by" entry of an area extension.
/// </summary>
public class uctlWordTextBox : ZalvoNix.UserControls._Rule.ucAreaExtensionBy
{
    public DataAreaExtensionBy DataArea { get => ExtensionBy; set => ExtensionBy = value; }
    public EventHandler ValueChanged { get => OnChange; set => OnChange = value; }
}

/// <summary>
/// A text box holding a search text or a template with placeholders.
/// </summary>
public class TemplateTextBox : TextBox
{
    public string Template { get => Text; set => Text = value; }
}

/// <summary>
/// A filter text with its description above it.
/// </summary>
public class FilterTextBox : UserControl
{
    private readonly Label descriptionLabel = new Label { AutoSize = true, Dock = DockStyle.Top };
    private readonly TextBox filterTextBox = new TextBox { Dock = DockStyle.Top };
    private EventHandler changedHandler;

    public FilterTextBox()
    {
        Controls.Add(filterTextBox);
        Controls.Add(descriptionLabel);
        AutoSize = true;
        filterTextBox.TextChanged += (s, e) => changedHandler?.Invoke(this, EventArgs.Empty);
    }

    public string FilterDescription { get => descriptionLabel.Text; set => descriptionLabel.Text = value; }
    public string GetFilterDescription() => descriptionLabel.Text;
    public string GetFilter() => filterTextBox.Text;
    public void SetFilter(string filter) => filterTextBox.Text = filter;
    public EventHandler GetChangedHandler() => changedHandler;
    public void SetChangedHandler(EventHandler handler) => changedHandler = handler;
}

/// <summary>
/// One value of a text filter ("contains" / "does not contain") with its description.
/// </summary>
public class FilterValueControl : UserControl
{
    private readonly Label descriptionLabel = new Label { AutoSize = true, Dock = DockStyle.Top };
    private readonly TemplateTextBox valueTextBox = new TemplateTextBox { Dock = DockStyle.Top };

    public FilterValueControl()
    {
        Controls.Add(valueTextBox);
        Controls.Add(descriptionLabel);
        AutoSize = true;
    }

    public string FilterDescription { get => descriptionLabel.Text; set => descriptionLabel.Text = value; }
    public string Template { get => valueTextBox.Template; set => valueTextBox.Template = value; }
}

/// <summary>
/// The panel of the date format editors that holds the pattern entry.
/// </summary>
public class PatternInput : UserControl
{
}
