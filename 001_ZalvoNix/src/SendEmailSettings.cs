/*
 * A WinForms panel that edits three text entries stored as one ordered string list in a
 * TaskSettingsSendEmail. LoadFromSettings puts list positions 0, 1 and 2 into the first, second
 * and third boxes. SaveToSettings writes them back in the same order. Every edit goes through one
 * private method that calls a single callback set by the host.
 */
using PDFShared.Classes;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

public sealed class SendEmailSettings : UserControl
{
    /// <summary>
    /// Holds one delegate rather than an event, so SetChangedHandler replaces any earlier handler
    /// instead of adding to it.
    /// </summary>
    private EventHandler IsValidUpdated;

    private System.ComponentModel.IContainer components;
    private OpenFileDialog openFileDialog;
    private Label headerLabel;
    private TableLayoutPanel mainLayout;
    private TableLayoutPanel innerLayout;
    private TextBox pdfDirectoryTextBox;
    private Label pdfDirectoryHintLabel;
    private Label pdfDirectoryLabel;
    private Label otherFileFromSourceLabel;
    private TextBox otherFileFromSourceTextBox;
    private Label otherFileFromSourceHintLabel;
    private TextBox otherFileFromSourceTextBox2;
    private Label otherFileFromSourceLabel2;
    private Label otherFileFromSourceHintLabel2;

    public SendEmailSettings()
    {
        InitializeComponent();
    }

    public EventHandler GetChangedHandler()
    {
        return IsValidUpdated;
    }

    public void SetChangedHandler(EventHandler handler)
    {
        IsValidUpdated = handler;
    }

    public void SaveToSettings(TaskSettingsSendEmail settings)
    {
        // Blank boxes are dropped, so list positions shift: if only the second box holds "a", the
        // saved list is ["a"], and reloading puts "a" into the first box.
        settings.OtherFilesFromSourceFolder = new List<string> { otherFileFromSourceTextBox.Text, pdfDirectoryTextBox.Text, otherFileFromSourceTextBox2.Text }.FindAll(str => !String.IsNullOrWhiteSpace(str));
    }

    public void LoadFromSettings(TaskSettingsSendEmail settings)
    {
        // Skip(n).FirstOrDefault() gives null past the end of the list, so a shorter list leaves
        // the later boxes empty.
        otherFileFromSourceTextBox.Text = settings.OtherFilesFromSourceFolder.Skip(0).FirstOrDefault()?.Trim() ?? string.Empty;
        pdfDirectoryTextBox.Text = settings.OtherFilesFromSourceFolder.Skip(1).FirstOrDefault()?.Trim() ?? string.Empty;
        otherFileFromSourceTextBox2.Text = settings.OtherFilesFromSourceFolder.Skip(2).FirstOrDefault()?.Trim() ?? string.Empty;

        // Setting Text to its current value raises no TextChanged, so this call still notifies the
        // host after a load.
        TextChanged();
    }

    public bool IsValid()
    {
        return true;
    }

    // Utilities

    private void TaxIDTextBox_TextChanged(object sender, EventArgs e)
    {
        TextChanged();
    }

    private void TextChanged()
    {
        // When all three boxes are blank, the host is not notified, for example right after the
        // last box is cleared.
        if (!new List<string> { otherFileFromSourceTextBox.Text, pdfDirectoryTextBox.Text, otherFileFromSourceTextBox2.Text }.Any(str => !string.IsNullOrWhiteSpace(str))) return;

        GetChangedHandler()?.Invoke(this, EventArgs.Empty);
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendEmailSettings));
        this.openFileDialog = new OpenFileDialog();
        this.headerLabel = new Label();
        this.mainLayout = new TableLayoutPanel();
        this.innerLayout = new TableLayoutPanel();
        this.otherFileFromSourceTextBox2 = new TextBox();
        this.pdfDirectoryTextBox = new TextBox();
        this.pdfDirectoryHintLabel = new Label();
        this.pdfDirectoryLabel = new Label();
        this.otherFileFromSourceLabel = new Label();
        this.otherFileFromSourceTextBox = new TextBox();
        this.otherFileFromSourceHintLabel = new Label();
        this.otherFileFromSourceLabel2 = new Label();
        this.otherFileFromSourceHintLabel2 = new Label();
        this.mainLayout.SuspendLayout();
        this.innerLayout.SuspendLayout();
        this.SuspendLayout();
        // 
        // openFileDialog
        // 
        this.openFileDialog.Multiselect = true;
        // 
        // headerLabel
        // 
        resources.ApplyResources(this.headerLabel, "headerLabel");
        this.headerLabel.ForeColor = System.Drawing.Color.Gray;
        this.headerLabel.Name = "headerLabel";
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, "mainLayout");
        this.mainLayout.Controls.Add(this.headerLabel, 0, 0);
        this.mainLayout.Controls.Add(this.innerLayout, 0, 1);
        this.mainLayout.Name = "mainLayout";
        // 
        // innerLayout
        // 
        resources.ApplyResources(this.innerLayout, "innerLayout");
        this.innerLayout.Controls.Add(this.otherFileFromSourceTextBox2, 0, 8);
        this.innerLayout.Controls.Add(this.pdfDirectoryTextBox, 0, 5);
        this.innerLayout.Controls.Add(this.pdfDirectoryHintLabel, 0, 4);
        this.innerLayout.Controls.Add(this.pdfDirectoryLabel, 0, 3);
        this.innerLayout.Controls.Add(this.otherFileFromSourceLabel, 0, 0);
        this.innerLayout.Controls.Add(this.otherFileFromSourceTextBox, 0, 2);
        this.innerLayout.Controls.Add(this.otherFileFromSourceHintLabel, 0, 1);
        this.innerLayout.Controls.Add(this.otherFileFromSourceLabel2, 0, 6);
        this.innerLayout.Controls.Add(this.otherFileFromSourceHintLabel2, 0, 7);
        this.innerLayout.Name = "innerLayout";
        // 
        // otherFileFromSourceTextBox2
        // 
        resources.ApplyResources(this.otherFileFromSourceTextBox2, "otherFileFromSourceTextBox2");
        this.otherFileFromSourceTextBox2.Name = "otherFileFromSourceTextBox2";
        this.otherFileFromSourceTextBox2.TextChanged += new EventHandler(this.TaxIDTextBox_TextChanged);
        // 
        // pdfDirectoryTextBox
        // 
        resources.ApplyResources(this.pdfDirectoryTextBox, "pdfDirectoryTextBox");
        this.pdfDirectoryTextBox.Name = "pdfDirectoryTextBox";
        this.pdfDirectoryTextBox.TextChanged += new EventHandler(this.TaxIDTextBox_TextChanged);
        // 
        // pdfDirectoryHintLabel
        // 
        resources.ApplyResources(this.pdfDirectoryHintLabel, "pdfDirectoryHintLabel");
        this.pdfDirectoryHintLabel.ForeColor = System.Drawing.Color.DimGray;
        this.pdfDirectoryHintLabel.Name = "pdfDirectoryHintLabel";
        // 
        // pdfDirectoryLabel
        // 
        resources.ApplyResources(this.pdfDirectoryLabel, "pdfDirectoryLabel");
        this.pdfDirectoryLabel.Name = "pdfDirectoryLabel";
        // 
        // otherFileFromSourceLabel
        // 
        resources.ApplyResources(this.otherFileFromSourceLabel, "otherFileFromSourceLabel");
        this.otherFileFromSourceLabel.Name = "otherFileFromSourceLabel";
        // 
        // otherFileFromSourceTextBox
        // 
        resources.ApplyResources(this.otherFileFromSourceTextBox, "otherFileFromSourceTextBox");
        this.otherFileFromSourceTextBox.Name = "otherFileFromSourceTextBox";
        this.otherFileFromSourceTextBox.TextChanged += new EventHandler(this.TaxIDTextBox_TextChanged);
        // 
        // otherFileFromSourceHintLabel
        // 
        resources.ApplyResources(this.otherFileFromSourceHintLabel, "otherFileFromSourceHintLabel");
        this.otherFileFromSourceHintLabel.ForeColor = System.Drawing.Color.DimGray;
        this.otherFileFromSourceHintLabel.Name = "otherFileFromSourceHintLabel";
        // 
        // otherFileFromSourceLabel2
        // 
        resources.ApplyResources(this.otherFileFromSourceLabel2, "otherFileFromSourceLabel2");
        this.otherFileFromSourceLabel2.Name = "otherFileFromSourceLabel2";
        // 
        // otherFileFromSourceHintLabel2
        // 
        resources.ApplyResources(this.otherFileFromSourceHintLabel2, "otherFileFromSourceHintLabel2");
        this.otherFileFromSourceHintLabel2.ForeColor = System.Drawing.Color.DimGray;
        this.otherFileFromSourceHintLabel2.Name = "otherFileFromSourceHintLabel2";
        // 
        // SendEmailSettings
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.Name = "SendEmailSettings";
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.innerLayout.ResumeLayout(false);
        this.innerLayout.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
