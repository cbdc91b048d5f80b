using System;
using System.Windows.Forms;
using PDFShared.Classes._Data;

/// <summary>
/// One entry of the dynamic query lists page: the list's name and path, edited in place, and a
/// button that asks the page to remove the entry.
/// </summary>
public sealed class DynamicQueryEntryControl : UserControl
{
    private readonly TextBox nameTextBox = new TextBox();
    private readonly TextBox pathTextBox = new TextBox();
    private readonly Button removeButton = new Button();
    private DynamicQueryList queryData;

    /// <summary>
    /// Raised when the remove button is pressed.
    /// </summary>
    public new EventHandler HelpRequested;

    public DynamicQueryEntryControl()
    {
        Height = nameTextBox.PreferredHeight + 6;
        removeButton.Text = "-";
        removeButton.Width = 24;
        removeButton.Dock = DockStyle.Right;
        nameTextBox.Width = 150;
        nameTextBox.Dock = DockStyle.Left;
        pathTextBox.Dock = DockStyle.Fill;
        Controls.Add(pathTextBox);
        Controls.Add(removeButton);
        Controls.Add(nameTextBox);
        nameTextBox.TextChanged += (sender, e) => { if (queryData != null) queryData.Name = nameTextBox.Text; };
        pathTextBox.TextChanged += (sender, e) => { if (queryData != null) queryData.Path = pathTextBox.Text; };
        removeButton.Click += (sender, e) => HelpRequested?.Invoke(this, e);
    }

    public DynamicQueryList QueryData
    {
        get { return queryData; }
        set
        {
            queryData = null;
            nameTextBox.Text = value?.Name ?? string.Empty;
            pathTextBox.Text = value?.Path ?? string.Empty;
            queryData = value;
        }
    }
}
