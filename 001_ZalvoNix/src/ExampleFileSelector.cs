// The example file list of the form-field editor.
global using ExampleFileLocationDisplayControl = ExampleFileSelector;

using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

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
