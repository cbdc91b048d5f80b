using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZalvoNix.Classes;
using ZalvoNix.Interfaces;

public sealed class LogLevelFilter : UserControl, ILogFilterEditor
{
    private IItemProcessor processor;
    private LogFilterItemEditor editor;

    private bool suppressEvents; // suppress events when resetting controls
    
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public LogLevelFilter(IItemProcessor controller, LogFilterItemEditor fp)
        : this()
    {
        this.processor = controller;
        this.editor = fp;
    }

    public LogLevelFilter()
    {
        InitializeComponent();
        // Binding the DataSource can raise SelectedIndexChanged before processor is set, so events
        // stay suppressed while loading.
        suppressEvents = true;
        LoadScopes();
        suppressEvents = false;
    }

    private void LoadScopes()
    {
        foreach (ProcessedLogCache.ItemScope scope in Enum.GetValues(typeof(ProcessedLogCache.ItemScope)))
        {
            this.cbLogLevel.Items.Add(new KeyValuePair<string, ProcessedLogCache.ItemScope>(ActivationChoice.DescribeKind(scope), scope));
        }

        this.cbLogLevel.DisplayMember = "Key";
        this.cbLogLevel.ValueMember = "Value";
        // Binds the combo box to a list of its items so DisplayMember shows the readable label and
        // ValueMember exposes the scope.
        this.cbLogLevel.DataSource = this.cbLogLevel.Items.Cast<object>().ToList();
    }

    public void AddFilterItem(LogFilterItem item)
    {
        // Stores the position in the list, which matches enum declaration order from
        // Enum.GetValues, not the enum's numeric value.
        item.Value1 = this.cbLogLevel.SelectedIndex.ToString();
    }

    public void RemoveFilterItem(LogFilterItem item)
    {
        suppressEvents = true;
        // A missing or unparsable Value1 selects index 0, the first enum value; the flag keeps
        // this restore from triggering Apply.
        this.cbLogLevel.SelectedIndex = int.TryParse(item.Value1, out int result) ? result : default;
        suppressEvents = false;
    }

    private void cbLogLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (suppressEvents)
            return;

        // Any user change to the selection makes the processor reapply filtering with this editor.
        this.processor.Apply(this.editor);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogLevelFilter));
        this.cbLogLevel = new System.Windows.Forms.ComboBox();
        this.SuspendLayout();
        // 
        // cbLogLevel
        // 
        resources.ApplyResources(this.cbLogLevel, "cbLogLevel");
        this.cbLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbLogLevel.FormattingEnabled = true;
        this.cbLogLevel.Name = "cbLogLevel";
        this.cbLogLevel.SelectedIndexChanged += new System.EventHandler(this.cbLogLevel_SelectedIndexChanged);
        // 
        // LogLevelFilter
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.cbLogLevel);
        this.Name = "LogFilterHostWF";
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ComboBox cbLogLevel;
}
