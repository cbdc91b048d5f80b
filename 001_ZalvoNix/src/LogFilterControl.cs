using System;
using System.Windows.Forms;
using ZalvoNix.Classes;
using ZalvoNix.Interfaces;

/// <summary>
/// Value editor of a log filter rule that compares a text (paths, file names, profile name).
/// </summary>
public sealed class LogFilterControl : UserControl, ILogFilterEditor
{
    private readonly IItemProcessor owner;
    private readonly LogFilterItemEditor editor;
    private readonly TextBox valueTextBox = new TextBox();
    private bool isLoading;

    public LogFilterControl(IItemProcessor owner, LogFilterItemEditor editor)
    {
        this.owner = owner;
        this.editor = editor;
        valueTextBox.Dock = DockStyle.Fill;
        Controls.Add(valueTextBox);
        Height = valueTextBox.PreferredHeight;
        valueTextBox.TextChanged += ValueTextBox_TextChanged;
    }

    public void AddFilterItem(LogFilterItem item)
    {
        item.Value1 = valueTextBox.Text;
    }

    public void RemoveFilterItem(LogFilterItem item)
    {
        isLoading = true;
        valueTextBox.Text = item.Value1 ?? string.Empty;
        isLoading = false;
    }

    private void ValueTextBox_TextChanged(object sender, EventArgs e)
    {
        if (!isLoading)
            owner.Apply(editor);
    }
}
