using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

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
