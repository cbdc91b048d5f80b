// The search text of the page selection of the annotation and barcode tasks (Template).
global using SearchTextBox = TemplateTextBox;

using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// A text box holding a search text or a template with placeholders.
/// </summary>
public class TemplateTextBox : TextBox
{
    public string Template { get => Text; set => Text = value; }
}
