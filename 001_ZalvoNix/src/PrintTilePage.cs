/*
 * Provides the settings page for a print task. It pairs a TaskTypePicker, which toggles whether
 * the task is active, with a PrintSettingsPanel2 that holds the print options. The host reads and
 * writes settings through ITaskSettingsProvider: SetTaskSettings fills both controls from a stored
 * TaskSettingsPrint, and GetTaskSettings builds a fresh one from them. Picker changes are
 * forwarded to the host's callback once the control has loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using ZalvoNix.Interfaces;

public sealed class PrintTilePage : UserControl,
                                    ITaskSettingsProvider,
                                    IControlMapProvider
{
    /// <summary>
    /// Set by SetTaskType and read only by Translate for the section heading; the settings built
    /// here are always print settings.
    /// </summary>
    private TaskSettings.Types m_type;
    /// <summary>
    /// Host callback, invoked with this page as sender whenever the picker reports a change.
    /// </summary>
    private EventHandler? m_stateChangedCallback;

    public PrintTilePage()
    {
        this.InitializeComponent();
    }

    public TaskSettings.Types GetTaskType() => this.m_type;
    public void SetTaskType(TaskSettings.Types type) => this.m_type = type;
    public EventHandler? GetChangedHandler() => this.m_stateChangedCallback;
    public void SetChangedHandler(EventHandler? callback) => this.m_stateChangedCallback = callback;
    public bool IsActive() => this.taskTypePicker.IsPrimarySelected;

    protected override CreateParams CreateParams
    {
        get
        {
            var createParams = base.CreateParams;
            // Applied each time the handle is created, because WinForms reads CreateParams at that
            // point.
            createParams.ExStyle |= 0x02000000;
            return createParams;
        }
    }

    private void OnLoad(object? sender, EventArgs e)
    {
        // Chains onto any handler the picker already has instead of replacing it. The host
        // callback is looked up at each change, so a later SetChangedHandler still takes effect.
        this.taskTypePicker.SetChangedHandler(this.taskTypePicker.GetChangedHandler() + new EventHandler((pickerSender, pickerArgs) => this.GetChangedHandler()?.Invoke(this, e)));
    }

    public TaskSettings GetTaskSettings()
    {
        // Active comes from the picker; the panel then writes its print options into the same
        // object.
        var settings = new TaskSettingsPrint { Active = this.taskTypePicker.IsPrimarySelected };
        this.printSettingsPanel.ApplySettings(settings);
        return settings;
    }

    public void SetTaskSettings(Profile profile, TaskSettings.Types type, TaskSettings existingTask)
    {
        this.taskTypePicker.ShowStatus();
        this.taskTypePicker.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Print) ?? string.Empty);

        // The existing task is cast to TaskSettingsPrint. Its Active flag selects the picker
        // before the panel loads the remaining options.
        var settings = existingTask as TaskSettingsPrint;
        this.taskTypePicker.IsPrimarySelected = settings.Active;
        this.printSettingsPanel.LoadSettings(profile, settings);
    }

    /// <summary>
    /// Enabled state depends only on the panel having valid file storage; the profile argument is
    /// not consulted.
    /// </summary>
    public bool IsEnabled(Profile profile) => this.printSettingsPanel.HasValidFileStorage();

    public string Translate(string indent)
    {
        var sectionName = TaskSettings.GetTaskTypeAsString(this.GetTaskType());
        var text = this.printSettingsPanel.GetSummary();

        // With an empty summary only the section name is returned. Otherwise the name, the fixed
        // literals and the summary are joined in that order.
        return !string.IsNullOrEmpty(text)
            ? sectionName + "20445553543d" + "0d0a" + text + "0d0a0d0a"
            : sectionName;
    }

    /// <summary>
    /// Maps a single string-table key to the panel's group box; a new dictionary is built on each
    /// call.
    /// </summary>
    public Dictionary<string, Control> GetControlMap() => new()
    {
        { StringTable.Get(25339122), this.printSettingsPanel.GetGroupBox() },
    };

    #region Component Designer generated code

    private IContainer components = null;
    private PrintSettingsPanel2 printSettingsPanel;
    private TaskTypePicker taskTypePicker;
    private TableLayoutPanel layoutTablePanel;
    private Label headlineLabel;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // Only components is disposed here; child controls are released by base.Dispose.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintTilePage));
        this.layoutTablePanel = new System.Windows.Forms.TableLayoutPanel();
        this.headlineLabel = new System.Windows.Forms.Label();
        this.taskTypePicker = new TaskTypePicker();
        this.printSettingsPanel = new PrintSettingsPanel2();
        this.layoutTablePanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // layoutTablePanel
        // 
        resources.ApplyResources(this.layoutTablePanel, "layoutTablePanel");
        this.layoutTablePanel.Controls.Add(this.headlineLabel, 0, 2);
        this.layoutTablePanel.Controls.Add(this.taskTypePicker, 0, 0);
        this.layoutTablePanel.Controls.Add(this.printSettingsPanel, 0, 1);
        this.layoutTablePanel.Name = "layoutTablePanel";
        // 
        // headlineLabel
        // 
        resources.ApplyResources(this.headlineLabel, "headlineLabel");
        this.headlineLabel.ForeColor = System.Drawing.Color.Gray;
        this.headlineLabel.Name = "headlineLabel";
        // 
        // taskTypePicker
        // 
        resources.ApplyResources(this.taskTypePicker, "page_configuration");
        this.taskTypePicker.BackColor = System.Drawing.SystemColors.Window;
        this.taskTypePicker.Name = "page_configuration";
        this.taskTypePicker.SetChangedHandler(null);
        this.taskTypePicker.SetTaskType(default(TaskSettings.Types));
        // 
        // printSettingsPanel
        // 
        resources.ApplyResources(this.printSettingsPanel, StringTable.Get(25411819));
        this.printSettingsPanel.BackColor = System.Drawing.SystemColors.Window;
        this.printSettingsPanel.Name = StringTable.Get(25411819);
        // 
        // UserControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.layoutTablePanel);
        this.DoubleBuffered = true;
        this.Name = "DuplicatesTilePage";
        this.Load += new System.EventHandler(this.OnLoad);
        this.layoutTablePanel.ResumeLayout(false);
        this.layoutTablePanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
