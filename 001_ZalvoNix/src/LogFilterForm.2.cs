using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalvoNix.Classes;
using PDFShared;
using PDFShared.Classes;

/// <summary>
/// LogFilterForm contains a group of FilterItemEditors and provides
/// functionality for synchronized add, update and removal of the FilterItemEditors contained.
/// </summary>
public sealed class LogFilterForm : ApplicationForm, IRuleCommands
{
    /// <summary>
    /// Filter data of the current profile; the list order matches the order of the editors in
    /// FlpControlHolder, and every index-based call depends on that.
    /// </summary>
    LogFilter LogFilter;
    IContainer components;
    FlowLayoutPanel FlpControlHolder;

    /// <summary>
    /// Constructor
    /// </summary>
    public LogFilterForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// LogFilterControls_Load
    /// </summary>
    void LogFilterControls_Load(object sender, EventArgs e)
    {
        if (IsInDesigner())
            return;

        // Loaded in Load rather than the constructor, so the designer, which returns early above,
        // never reaches the profile store.
        LogFilter = AppSettingsHost.ProfileStore.GetCurrentProfile().LogFilter;
        // Duplicates are removed before the editors are built, so each remaining item gets exactly
        // one editor.
        LogFilter.RemoveDuplicates();
        ReloadControls();
    }

    /// <summary>  
    /// Remove all controls and recreate all from the LogFilter data.
    /// </summary>
    void ReloadControls()
    {
        // Remove all
        FlpControlHolder.Controls.Clear();

        // Recreate all
        foreach (LogFilterItem logFilterItem in LogFilter.List)
            FlpControlHolder.Controls.Add(new FilterItemEditor(logFilterItem, this));

        // If no controls, create one by default
        if (FlpControlHolder.Controls.Count == 0)
            LogFilter_Add();
    }

    /// <summary>
    /// Create a FilterItemEditor and link it to LogFilter.
    /// </summary>
    public void LogFilter_Add()
    {
        // This editor starts from a blank item; the item that is actually stored is a separate new
        // instance, filled from the editor below.
        FilterItemEditor logFilterItemControlNew = new FilterItemEditor(new LogFilterItem(), this);

        // The control is added before the data item, so the editor and its item sit at the same
        // last index in both lists.
        LogFilter_Add(logFilterItemControlNew);

        // Add new data item to mirror the created control
        LogFilterItem logFilterItem = new LogFilterItem();
        // Filling the stored item from the editor makes the saved data mirror what the editor
        // shows.
        logFilterItemControlNew.AddFilter(logFilterItem);
        LogFilter.Add(logFilterItem);
    }

    /// <summary>
    /// LogFilter_Add
    /// </summary>
    public void LogFilter_Add(FilterItemEditor logFilterItemControl)
    {
        // Add control
        FlpControlHolder.Controls.Add(logFilterItemControl);

        // Set control width
        logFilterItemControl.Width = ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 1;
    }

    /// <summary>
    /// Store the changed options of a FilterItemEditor.
    /// </summary>
    public void Add(FilterItemEditor logFilterItemControl)
    {
        // A fresh item holds the editor's current options, so the stored entry is replaced
        // outright and never changed in place.
        LogFilterItem logFilterItem = new LogFilterItem();
        logFilterItemControl.AddFilter(logFilterItem);

        // The editor's position in the panel is its index in LogFilter; the two lists must stay in
        // the same order.
        LogFilter.Update(FlpControlHolder.Controls.IndexOf(logFilterItemControl), logFilterItem);
    }

    /// <summary>
    /// Remove a FilterItemEditor and its saved data.
    /// </summary>
    public void Update(FilterItemEditor logFilterItemControl)
    {
        // Despite the name, this removes the editor and its data. A failure is logged and not
        // rethrown, so the UI keeps running.
        try
        { 
            // Get location before controls
            int location = FlpControlHolder.Controls.IndexOf(logFilterItemControl);

            // Remove control
            FlpControlHolder.Controls.Remove(logFilterItemControl);

            // Remove from saved data
            LogFilter.Remove(location);

            // If no controls, create one by default
            if (FlpControlHolder.Controls.Count == 0)
                LogFilter_Add();
        }
        catch (Exception error)
        {
            // An empty message is logged; the exception itself carries the detail.
            ErrorLog.Instance.Add(new ErrorLogItem(error, string.Empty));
        }
    }

    /// <summary>  
    /// Change controls size as the holder changes.
    /// </summary>
    void LogFilterControls_Resize(object sender, EventArgs e)
    {
        // Each editor is sized to the client width less a vertical scrollbar and 1 pixel, so a
        // scrollbar appearing never makes the row overflow. For example, 940 minus 17 minus 1
        // gives 922.
        foreach (Control control in FlpControlHolder.Controls)
            control.Width = this.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 1;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    void InitializeComponent()
    {
        this.FlpControlHolder = new FlowLayoutPanel();
        this.SuspendLayout();
        // 
        // FlpControlHolder
        // 
        this.FlpControlHolder.AutoSize = true;
        this.FlpControlHolder.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.FlpControlHolder.BackColor = SystemColors.Control;
        this.FlpControlHolder.Dock = DockStyle.Top;
        this.FlpControlHolder.FlowDirection = FlowDirection.TopDown;
        this.FlpControlHolder.Location = new Point(0, 0);
        this.FlpControlHolder.Name = ResourceStrings2.Lookup(-734830750);
        this.FlpControlHolder.Size = new Size(940, 0);
        this.FlpControlHolder.TabIndex = 0;
        this.FlpControlHolder.WrapContents = false;
        this.FlpControlHolder.Resize += new EventHandler(this.LogFilterControls_Resize);
        // 
        // LogFilterForm
        // 
        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoScroll = true;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.BackColor = SystemColors.Control;
        this.Controls.Add(this.FlpControlHolder);
        this.Name = ResourceStrings2.Lookup(-734830736);
        this.Size = new Size(940, 62);
        this.Load += new EventHandler(this.LogFilterControls_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
