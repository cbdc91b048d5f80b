/*
 * Edits one line of verification text behind a caption, with a link that opens a menu for
 * inserting braced placeholders near the caret. The text is read and written as a
 * TextVerification, and a caller-supplied handler is called when the user edits it. Change
 * notification stays off until SetVerification has run once, because the flag that suppresses it
 * starts true.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Constants;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class FilterEditor : UserControl
{
    private EventHandler _ValueChanged;
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel;
    private Label lblDescription;
    private ContextMenuStrip conVariables;
    private LinkLabel _LinkVariables;
    private TextBox txtText;
    private ToolStripMenuItem toolStripAttachmentFileName;
    private ToolStripMenuItem toolStripRegex;
    private bool _ApplyingChange = true;

    public FilterEditor()
    {
        this.InitializeComponent();
    }

    public TextVerification GetVerification()
    {
        // In the designer the text box is not read and an empty TextVerification is returned.
        if (!this.DesignMode)
            return new TextVerification() { Text = this.txtText.Text };

        return new TextVerification();
    }

    public void SetVerification(TextVerification verificationText)
    {
        // Raised around the assignment so the TextChanged it causes does not reach the handler.
        this._ApplyingChange = true;

        this.txtText.Text = verificationText.Text;

        this._ApplyingChange = false;
    }

    public string GetDescription() => this.lblDescription.Text;

    [Localizable(true)]
    public string FilterDescription
    {
        set { this.lblDescription.Text = value; }
    }

    public EventHandler GetChangedHandler() => this._ValueChanged;

    public void SetChangedHandler(EventHandler newHandle) => this._ValueChanged = newHandle;

    private void _LinkVariables_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // The menu opens directly below the link, one pixel under its bottom edge.
        this.conVariables.Show(this._LinkVariables, 0, this._LinkVariables.Height + 1);
    }

    private void ToolStripAddAttachmentFileName_Click(object sender, EventArgs e)
    {
        this._InsertText("{" + ResourceStrings.AttachmentFileName() + "}");
    }

    private void _VariablesUsed_Click(object sender, EventArgs e)
    {
        this._InsertText("{" + ResourceStrings.Regex() + "}");
    }

    private void _InsertText(string insert)
    {
        var strInsert = insert;

        int selectionStart = this.txtText.SelectionStart;

        // A caret at 0 is treated as the end, so a placeholder is never inserted at the very
        // start.
        if (selectionStart == 0)
            selectionStart = this.txtText.Text.Length;

        int foundStart = this.txtText.Text.IndexOf("{", selectionStart);
        int foundEnd = this.txtText.Text.IndexOf("}", selectionStart);

        // Keeps the insert outside an existing placeholder. With text ab{X}cd and caret 3, no {
        // follows and } is at 4, so the insert goes to 5, after the brace. If a } comes before the
        // next {, the insert moves to that {; if { comes first, the caret position is kept.
        if (foundEnd > -1)
        {
            if (foundStart != -1 && foundEnd < foundStart)
                selectionStart = foundStart;
            else if (foundStart == -1)
                selectionStart = foundEnd + 1;
        }

        this.txtText.Text = this.txtText.Text.Insert(selectionStart, strInsert);
        // The caret ends just after the inserted text.
        this.txtText.SelectionStart = selectionStart + strInsert.Length;
    }

    private void _TextVariables_Click(object sender, MouseEventArgs e)
    {
        this.txtText.Focus();
    }

    void _Any_TextChanged(object sender, System.EventArgs e)
    {
        if (!this._ApplyingChange)
            this.GetChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        var resources = new ComponentResourceManager(typeof(FilterEditor));
        this.tableLayoutPanel = new TableLayoutPanel();
        this.lblDescription = new Label();
        this._LinkVariables = new LinkLabel();
        this.txtText = new TextBox();
        this.conVariables = new ContextMenuStrip(this.components);
        this.toolStripAttachmentFileName = new ToolStripMenuItem();
        this.toolStripRegex = new ToolStripMenuItem();
        this.tableLayoutPanel.SuspendLayout();
        this.conVariables.SuspendLayout();
        this.SuspendLayout();

        resources.ApplyResources(this.tableLayoutPanel, ResourceStrings2.Lookup(-734791046));
        this.tableLayoutPanel.Controls.Add(this.lblDescription, 0, 0);
        this.tableLayoutPanel.Controls.Add(this._LinkVariables, 2, 0);
        this.tableLayoutPanel.Controls.Add(this.txtText, 1, 0);
        this.tableLayoutPanel.Name = ResourceStrings2.Lookup(-734791046);

        resources.ApplyResources(this.lblDescription, ResourceStrings2.Lookup(-734829272));
        this.lblDescription.Name = ResourceStrings2.Lookup(-734829272);

        resources.ApplyResources(this._LinkVariables, ResourceStrings2.Lookup(-734828851));
        this._LinkVariables.Name = ResourceStrings2.Lookup(-734828851);
        this._LinkVariables.TabStop = true;
        this._LinkVariables.LinkClicked += this._LinkVariables_LinkClicked;
        this._LinkVariables.MouseUp += this._TextVariables_Click;

        resources.ApplyResources(this.txtText, ResourceStrings2.Lookup(-734829285));
        this.txtText.Name = ResourceStrings2.Lookup(-734829285);
        this.txtText.TextChanged += this._Any_TextChanged;

        resources.ApplyResources(this.conVariables, ResourceStrings2.Lookup(-734825380));
        this.conVariables.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.conVariables.Items.AddRange(new ToolStripItem[] { this.toolStripAttachmentFileName, this.toolStripRegex });
        this.conVariables.Name = ResourceStrings2.Lookup(-734817551);

        resources.ApplyResources(this.toolStripAttachmentFileName, ResourceStrings2.Lookup(-734811933));
        this.toolStripAttachmentFileName.Name = ResourceStrings2.Lookup(-734811933);
        this.toolStripAttachmentFileName.Click += this.ToolStripAddAttachmentFileName_Click;

        resources.ApplyResources(this.toolStripRegex, ResourceStrings2.Lookup(-734811910));
        this.toolStripRegex.Name = ResourceStrings2.Lookup(-734811910);
        this.toolStripRegex.Click += this._VariablesUsed_Click;

        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel);
        this.DoubleBuffered = true;
        this.Name = ResourceStrings2.Lookup(-734831998);

        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.conVariables.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
