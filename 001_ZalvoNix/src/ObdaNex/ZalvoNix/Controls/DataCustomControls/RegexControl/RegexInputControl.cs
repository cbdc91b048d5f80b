using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdaNex.ZalvoNix.Controls.DataCustomControls.RegexControl
{
    /// <summary>
    /// The regular expression of a regex rule, an example of one, and the example file it is
    /// tried on.
    /// </summary>
    public class RegexInputControl : UserControl
    {
        private readonly TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, AutoSize = true };
        private readonly ExampleFileSelector fileSelector = new ExampleFileSelector { Dock = DockStyle.Top };
        private readonly TextBox regexTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly Label exampleLabel = new Label { AutoSize = true };
        private EventHandler<StringEventArgs> regexTextChanged;

        public RegexInputControl()
        {
            layout.Controls.Add(fileSelector);
            layout.Controls.Add(regexTextBox);
            layout.Controls.Add(exampleLabel);
            Controls.Add(layout);
            regexTextBox.TextChanged += (s, e) => regexTextChanged?.Invoke(this, new StringEventArgs { Text = regexTextBox.Text });
        }

        public void SetEmblems(List<string> exampleFiles) => fileSelector.SetItems(exampleFiles);
        public string GetExampleFilePath() => fileSelector.GetSelectedFile();
        public void SetExampleFilePath(string path) => fileSelector.SetSelectedFile(path);
        public void SetExampleText(string text) => exampleLabel.Text = text;
        public void SetRegexText(string text) => regexTextBox.Text = text;
        public EventHandler<StringEventArgs> GetRegexTextChangedHandler() => regexTextChanged;
        public void SetRegexTextChangedHandler(EventHandler<StringEventArgs> handler) => regexTextChanged = handler;
    }
}
