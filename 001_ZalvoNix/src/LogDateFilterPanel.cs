/*
 * Edits a date range for a log filter. Two pickers hold the from and to bounds, which are written
 * into a LogFilterItem as strings and read back from one. A change to either picker asks the owner
 * to apply the filter through the editor, but only once values have been loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed class LogDateFilterPanel : UserControl, ILogFilterEditor
{
    private IItemProcessor owner;

    private LogFilterItemEditor editor;

    /// <summary>
    /// Starts true, so picker changes during construction, including the default values, trigger no
    /// apply. It becomes false only after RemoveFilterItem runs.
    /// </summary>
    private bool isInitializing = true;

    private IContainer components;

    private TableLayoutPanel layoutPanel;

    private Label fromLabel;

    private DateTimePicker fromPicker;

    private Label toLabel;

    private DateTimePicker toPicker;

    public LogDateFilterPanel(IItemProcessor owner, LogFilterItemEditor editor)
        : this()
    {
        this.owner = owner;
        this.editor = editor;
    }

    public LogDateFilterPanel()
    {
        InitializeComponent();
        fromPicker.Value = DateTime.Now.AddDays(-1.0);
        toPicker.Value = DateTime.Now;
    }

    public void AddFilterItem(ZalvoNix.Classes.LogFilterItem item)
    {
        // Stored in the current culture's default format, which RemoveFilterItem parses back with
        // TryParse.
        item.Value1 = fromPicker.Value.ToString();
        item.Value2 = toPicker.Value.ToString();
    }

    public void RemoveFilterItem(ZalvoNix.Classes.LogFilterItem item)
    {
        // Suppresses ApplyFilter while both pickers are set. An unparsable value falls back to the
        // last day, ending now.
        isInitializing = true;
        DateTime result;
        if (DateTime.TryParse(item.Value1, out result))
        {
            fromPicker.Value = result;
        }
        else
        {
            fromPicker.Value = DateTime.Now.AddDays(-1.0);
        }

        if (DateTime.TryParse(item.Value2, out result))
        {
            toPicker.Value = result;
        }
        else
        {
            toPicker.Value = DateTime.Now;
        }

        isInitializing = false;
    }

    private void ApplyFilter()
    {
        if (!isInitializing)
        {
            owner.Apply(editor);
        }
    }

    private void fromPicker_ValueChanged(object sender, EventArgs e)
    {
        ApplyFilter();
    }

    private void toPicker_ValueChanged(object sender, EventArgs e)
    {
        ApplyFilter();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LogDateFilterPanel));
        layoutPanel = new TableLayoutPanel();
        fromLabel = new Label();
        fromPicker = new DateTimePicker();
        toLabel = new Label();
        toPicker = new DateTimePicker();
        layoutPanel.SuspendLayout();
        SuspendLayout();
        componentResourceManager.ApplyResources(layoutPanel, StringTable.Get(25368598));
        layoutPanel.Controls.Add(fromLabel, 0, 0);
        layoutPanel.Controls.Add(fromPicker, 1, 0);
        layoutPanel.Controls.Add(toLabel, 2, 0);
        layoutPanel.Controls.Add(toPicker, 3, 0);
        layoutPanel.Name = StringTable.Get(25368598);
        componentResourceManager.ApplyResources(fromLabel, StringTable.Get(25356051));
        fromLabel.ForeColor = SystemColors.GrayText;
        fromLabel.Name = StringTable.Get(25356051);
        componentResourceManager.ApplyResources(fromPicker, StringTable.Get(25409726));
        fromPicker.Format = DateTimePickerFormat.Custom;
        fromPicker.Name = StringTable.Get(25409726);
        fromPicker.Value = new DateTime(2016, 2, 25, 12, 57, 10, 0);
        fromPicker.ValueChanged += fromPicker_ValueChanged;
        componentResourceManager.ApplyResources(toLabel, StringTable.Get(25356138));
        toLabel.ForeColor = SystemColors.GrayText;
        toLabel.Name = StringTable.Get(25356138);
        componentResourceManager.ApplyResources(toPicker, StringTable.Get(25409712));
        toPicker.Format = DateTimePickerFormat.Custom;
        toPicker.Name = StringTable.Get(25409712);
        toPicker.Value = new DateTime(2016, 2, 25, 12, 57, 10, 0);
        toPicker.ValueChanged += toPicker_ValueChanged;
        componentResourceManager.ApplyResources(this, StringTable.Get(25354493));
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(layoutPanel);
        Name = StringTable.Get(25409700);
        layoutPanel.ResumeLayout(false);
        layoutPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
