/*
 * A user control with two radio buttons and a description label that reports selection changes to
 * one caller-supplied handler. It also holds a task type value, which it only stores and returns.
 * Switching between the buttons raises the handler once for each button whose checked state
 * changes.
 */
using PDFShared.Classes;
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class TaskTypeSelector : UserControl
{
    public TaskTypeSelector()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Holds a single delegate, so the setter replaces any earlier handler instead of adding to it.
    /// </summary>
    private EventHandler selectionChanged;
    TaskSettings.Types taskType;

    public bool GetPrimarySelected() { return radioPrimary.Checked; }
    public void SetPrimarySelected(bool value)
    {
        // Setting both buttons keeps exactly one checked, and each change fires the handler as
        // well.
        radioPrimary.Checked = value;
        radioSecondary.Checked = !value;
    }
    public EventHandler GetSelectionChanged() { return selectionChanged; }
    public void SetSelectionChanged(EventHandler value) { selectionChanged = value; }

    public void SetDescription(string text) { this.labelDescription.Text = text; }
    public void HideDescription() { this.labelDescription.Visible = false; }
    public TaskSettings.Types GetTaskType() { return taskType; }
    public void SetTaskType(TaskSettings.Types value) { taskType = value; }

    #region Eventhandler
    /// <summary>
    /// The control itself is the sender, so handlers read the choice through GetPrimarySelected
    /// rather than from the button.
    /// </summary>
    private void radioPrimary_CheckedChanged(object sender, EventArgs e) { GetSelectionChanged()?.Invoke(this, EventArgs.Empty); }
    private void radioSecondary_CheckedChanged(object sender, EventArgs e) { GetSelectionChanged()?.Invoke(this, EventArgs.Empty); }
    #endregion

    #region Wind.-Designer-Code
    protected override void Dispose(bool Dispose2)
    {
        if (Dispose2 && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(Dispose2);
    }

    /// <summary>
    /// Builds the control tree, and ApplyResources loads each control's text and layout from the
    /// resource entry under the same key as its Name.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskTypeSelector));
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.radioSecondary = new System.Windows.Forms.RadioButton();
        this.radioPrimary = new System.Windows.Forms.RadioButton();
        this.labelDescription = new System.Windows.Forms.Label();
        this.groupBoxOptions = new System.Windows.Forms.GroupBox();
        this.panelContent = new System.Windows.Forms.Panel();
        this.tableLayoutPanel.SuspendLayout();
        this.groupBoxOptions.SuspendLayout();
        this.panelContent.SuspendLayout();
        this.SuspendLayout();
        //
        // tableLayoutPanel
        //
        resources.ApplyResources(this.tableLayoutPanel, "dje_z9V9XT8XM5SKL8W2_ejd");
        this.tableLayoutPanel.Controls.Add(this.radioSecondary, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.radioPrimary, 0, 0);
        this.tableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutPanel.Name = "dje_z9V9XT8XM5SKL8W2_ejd";
        //
        // radioSecondary
        //
        resources.ApplyResources(this.radioSecondary, "dje_zVEKSHVNXTTSKWBA_ejd");
        this.radioSecondary.Name = "dje_zVEKSHVNXTTSKWBA_ejd";
        this.radioSecondary.TabStop = true;
        this.radioSecondary.UseVisualStyleBackColor = true;
        this.radioSecondary.CheckedChanged += new System.EventHandler(this.radioSecondary_CheckedChanged);
        //
        // radioPrimary
        //
        resources.ApplyResources(this.radioPrimary, "dje_zPJNS2B7VPLJ6VT2_ejd");
        this.radioPrimary.Name = "dje_zPJNS2B7VPLJ6VT2_ejd";
        this.radioPrimary.TabStop = true;
        this.radioPrimary.UseVisualStyleBackColor = true;
        this.radioPrimary.CheckedChanged += new System.EventHandler(this.radioPrimary_CheckedChanged);
        //
        // labelDescription
        //
        resources.ApplyResources(this.labelDescription, "dje_zU4M4GV9ZT75HWSA_ejd");
        this.labelDescription.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        this.labelDescription.ForeColor = System.Drawing.Color.DimGray;
        this.labelDescription.Name = "dje_zU4M4GV9ZT75HWSA_ejd";
        //
        // groupBoxOptions
        //
        resources.ApplyResources(this.groupBoxOptions, "dje_z7RNVVPHN2RDSX8A_ejd");
        this.groupBoxOptions.Controls.Add(this.tableLayoutPanel);
        this.groupBoxOptions.ForeColor = System.Drawing.Color.Gray;
        this.groupBoxOptions.Name = "dje_z7RNVVPHN2RDSX8A_ejd";
        this.groupBoxOptions.TabStop = false;
        //
        // panelContent
        //
        resources.ApplyResources(this.panelContent, "dje_z9D59795Q_ejd");
        this.panelContent.Controls.Add(this.groupBoxOptions);
        this.panelContent.Name = "dje_z9D59795Q_ejd";
        //
        // TaskTypeSelector
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.panelContent);
        this.Controls.Add(this.labelDescription);
        this.DoubleBuffered = true;
        this.Name = "dje_z8YRLBMSVFMVGDAYQM5B7B5QCN9GMTCVPMM9ENYJUNP5AW9A_ejd";
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.groupBoxOptions.ResumeLayout(false);
        this.groupBoxOptions.PerformLayout();
        this.panelContent.ResumeLayout(false);
        this.panelContent.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.RadioButton radioPrimary;
    private System.Windows.Forms.RadioButton radioSecondary;
    private System.Windows.Forms.Label labelDescription;
    private System.Windows.Forms.GroupBox groupBoxOptions;
    private System.Windows.Forms.Panel panelContent;
    #endregion
}
