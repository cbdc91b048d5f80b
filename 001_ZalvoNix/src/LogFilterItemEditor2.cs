using System;
using System.Windows.Forms;
using ZalvoNix.Classes;
using ZalvoNix.Interfaces;

/// <summary>
/// Value editor of a log filter rule that compares the processing date with one date.
/// </summary>
public sealed class LogFilterItemEditor2 : UserControl, ILogFilterEditor
{
    private readonly IItemProcessor owner;
    private readonly LogFilterItemEditor editor;
    private readonly DateTimePicker datePicker = new DateTimePicker();
    private bool isLoading;

    public LogFilterItemEditor2(IItemProcessor owner, LogFilterItemEditor editor)
    {
        this.owner = owner;
        this.editor = editor;
        datePicker.Dock = DockStyle.Fill;
        Controls.Add(datePicker);
        Height = datePicker.Height;
        datePicker.ValueChanged += DatePicker_ValueChanged;
    }

    public void AddFilterItem(LogFilterItem item)
    {
        // Written with the current culture, as LogDateFilterPanel writes its range.
        item.Value1 = datePicker.Value.ToString();
    }

    public void RemoveFilterItem(LogFilterItem item)
    {
        isLoading = true;
        if (DateTime.TryParse(item.Value1, out DateTime date))
            datePicker.Value = date;
        isLoading = false;
    }

    private void DatePicker_ValueChanged(object sender, EventArgs e)
    {
        if (!isLoading)
            owner.Apply(editor);
    }
}
