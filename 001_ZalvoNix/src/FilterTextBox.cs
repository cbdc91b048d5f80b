using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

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
