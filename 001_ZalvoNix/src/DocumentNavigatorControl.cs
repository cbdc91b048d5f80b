/*
 * A WinForms user control for choosing one path from a list of document paths, through a drop-down
 * that shows file names plus previous and next buttons. SetDocuments stores the list, rebinds the
 * combo box to name and path pairs, and selects the first path. A shared suppressEvents flag keeps
 * selection changes made through these methods from reaching the documentChanged callback. Button
 * clicks and picks in the drop-down go through OnDocumentChange, which updates selectedDocument
 * and raises that callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class DocumentNavigatorControl : UserControl
{
    private EventHandler<StringEventArgs> documentChanged;

    public DocumentNavigatorControl()
    {
        InitializeComponent();
    }

    public string GetLabelText()
    {
        if (DocumentNameLabel.Visible)
            return DocumentNameLabel.Text;

        return DocumentNameLabelText.Text;
    }

    public void SetLabelText(string value)
    {
        // Whichever label is visible gets the text. The inline label loses its right margin when
        // the text is empty, so it takes no extra space.
        var control = DocumentNameLabel.Visible ? (Control)DocumentNameLabel : DocumentNameLabelText;
        control.Text = value;
        DocumentNameLabel.Margin = string.IsNullOrEmpty(value) ? new Padding(0, 0, 0, 0) : new Padding(0, 0, 3, 0);
    }

    /// <summary>
    /// Starts true, so index changes raised during construction are ignored until a setter clears
    /// the flag.
    /// </summary>
    private bool suppressEvents = true;

    public string GetSelectedDocument()
    {
        return selectedDocument;
    }

    public void SetSelectedDocument(string value)
    {
        suppressEvents = true;
        // Paths not in the list are ignored and the old selection is kept. On an empty list,
        // FirstOrDefault passes null, so selectedDocument stays empty.
        if (GetDocuments().Contains(value))
        {
            CmbDocuments.SelectedValue = value;
            // Reads the value back from the combo box, so the stored path matches what the box
            // actually selected.
            selectedDocument = CmbDocuments.SelectedValue as string;
        }
        suppressEvents = false;
    }

    List<string> documents = new List<string>();


    public List<string> GetDocuments() => documents;

    public void SetDocuments(List<string> value)
    {
        suppressEvents = true;
        documents = value;
        // Cleared first so a path from the old list does not survive a rebind to an empty list.
        selectedDocument = string.Empty;
        BindDocuments();
        SetSelectedDocument(documents.FirstOrDefault());
        suppressEvents = false;
    }

    string selectedDocument = string.Empty;

    public EventHandler<StringEventArgs> GetDocumentChanged() => documentChanged;

    public void SetDocumentChanged(EventHandler<StringEventArgs> value) => documentChanged = value;

    public void UseInlineLabel()
    {
        DocumentNameLabelText.Visible = false;
        DocumentNameLabel.Visible = true;
    }

    public void SelectDocument(string path)
    {
        suppressEvents = true;
        CmbDocuments.SelectedValue = path;
        SetSelectedDocument(path);
        suppressEvents = false;
    }

    private void BindDocuments()
    {
        CmbDocuments.DisplayMember = "Key";
        CmbDocuments.ValueMember = "Value";
        // Each path becomes a pair: Key is the file name shown, and Value is the full path. For
        // example, "docs/a.pdf" displays as "a.pdf". Setting DataSource fires SelectedIndexChanged
        // while events are suppressed.
        CmbDocuments.DataSource = GetDocuments().Select(path =>
        {
            return new { Value = path, Key = System.IO.Path.GetFileName(path) };
        }).ToList();
    }

    private void OnDocumentChange(object sender, EventArgs e)
    {
        // Skips changes made by the setters, so the callback fires only for user-driven changes.
        if (suppressEvents)
            return;

        SetSelectedDocument(CmbDocuments.SelectedValue as string);
        GetDocumentChanged()?.Invoke(this, new StringEventArgs() {Text = CmbDocuments.SelectedValue as string});
    }

    /// <summary>
    /// Stops at index 0. The index change runs OnDocumentChange, which raises the callback.
    /// </summary>
    private void BtnDocumentPrevious_Click(object sender, EventArgs e)
    {
        // Select Previous
        if (GetDocuments().Any() && CmbDocuments.SelectedIndex > 0)
            CmbDocuments.SelectedIndex -= 1;
    }

    private void BtnDocumentNext_Click(object sender, EventArgs e)
    {
        // Select Next
        if (GetDocuments().Any() && CmbDocuments.SelectedIndex < GetDocuments().Count - 1)
            CmbDocuments.SelectedIndex += 1;
    }

    private IContainer components = null;

    /// <summary>
    /// Frees the designer's components container before the base control is disposed.
    /// </summary>
    protected override void Dispose(bool Dispose2)
    {
        if (Dispose2 && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(Dispose2);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(DocumentNavigatorControl));
        this.DocumentNavigator = new System.Windows.Forms.TableLayoutPanel();
        this.DocumentNameLabel = new System.Windows.Forms.Label();
        this.DocumentNameLabelText = new System.Windows.Forms.Label();
        this.TableLayoutCombineControls = new System.Windows.Forms.TableLayoutPanel();
        this.BtnDocumentNext = new System.Windows.Forms.Button();
        this.CmbDocuments = new System.Windows.Forms.ComboBox();
        this.BtnDocumentPrevious = new System.Windows.Forms.Button();
        this.DocumentNavigator.SuspendLayout();
        this.TableLayoutCombineControls.SuspendLayout();
        this.SuspendLayout();
        //
        // DocumentNavigator
        //
        resources.ApplyResources(this.DocumentNavigator, "DocumentNavigator");
        this.DocumentNavigator.Controls.Add(this.DocumentNameLabel, 0, 1);
        this.DocumentNavigator.Controls.Add(this.DocumentNameLabelText, 1, 0);
        this.DocumentNavigator.Controls.Add(this.TableLayoutCombineControls, 1, 1);
        this.DocumentNavigator.Name = "DocumentNavigator";
        //
        // DocumentNameLabel
        //
        resources.ApplyResources(this.DocumentNameLabel, "DocumentNameLabel");
        this.DocumentNameLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.DocumentNameLabel.Name = "DocumentNameLabel";
        //
        // DocumentNameLabelText
        //
        resources.ApplyResources(this.DocumentNameLabelText, "DocumentNameLabelText");
        this.DocumentNameLabelText.ForeColor = System.Drawing.SystemColors.ControlText;
        this.DocumentNameLabelText.Name = "DocumentNameLabelText";
        //
        // TableLayoutCombineControls
        //
        resources.ApplyResources(this.TableLayoutCombineControls, "TableLayoutCombineControls");
        this.TableLayoutCombineControls.Controls.Add(this.BtnDocumentNext, 2, 0);
        this.TableLayoutCombineControls.Controls.Add(this.CmbDocuments, 1, 0);
        this.TableLayoutCombineControls.Controls.Add(this.BtnDocumentPrevious, 0, 0);
        this.TableLayoutCombineControls.Name = "TableLayoutCombineControls";
        //
        // BtnDocumentNext
        //
        resources.ApplyResources(this.BtnDocumentNext, "BtnDocumentNext");
        this.BtnDocumentNext.Image = ImageResources.GetBitmap10();
        this.BtnDocumentNext.Name = "BtnDocumentNext";
        this.BtnDocumentNext.UseVisualStyleBackColor = true;
        this.BtnDocumentNext.Click += new System.EventHandler(this.BtnDocumentNext_Click);
        //
        // CmbDocuments
        //
        resources.ApplyResources(this.CmbDocuments, "CmbDocuments");
        this.CmbDocuments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.CmbDocuments.FormattingEnabled = true;
        this.CmbDocuments.Name = "CmbDocuments";
        this.CmbDocuments.SelectedIndexChanged += new System.EventHandler(this.OnDocumentChange);
        //
        // BtnDocumentPrevious
        //
        resources.ApplyResources(this.BtnDocumentPrevious, "BtnDocumentPrevious");
        this.BtnDocumentPrevious.Image = ImageResources.GetPreviousImage();
        this.BtnDocumentPrevious.Name = "BtnDocumentPrevious";
        this.BtnDocumentPrevious.UseVisualStyleBackColor = true;
        this.BtnDocumentPrevious.Click += new System.EventHandler(this.BtnDocumentPrevious_Click);
        //
        // DocumentNavigatorControl
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.DocumentNavigator);
        this.DoubleBuffered = true;
        this.Name = "DocumentNavigatorControl";
        this.DocumentNavigator.ResumeLayout(false);
        this.DocumentNavigator.PerformLayout();
        this.TableLayoutCombineControls.ResumeLayout(false);
        this.TableLayoutCombineControls.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.TableLayoutPanel DocumentNavigator;
    private System.Windows.Forms.Label DocumentNameLabel;
    private System.Windows.Forms.Label DocumentNameLabelText;
    private System.Windows.Forms.ComboBox CmbDocuments;
    private System.Windows.Forms.Button BtnDocumentPrevious;
    private System.Windows.Forms.Button BtnDocumentNext;
    private System.Windows.Forms.TableLayoutPanel TableLayoutCombineControls;
}
