/*
 * Hosts a text box for a condition, a description label and a link that opens a two-item menu,
 * where each item inserts placeholder text built from a localized name through ReportTextHelper.
 * GetTextVerification and ApplyTextVerification move the text box content out of and into a
 * TextVerification object. Edits reach the UserTextChanged delegate only after
 * ApplyTextVerification has run once, because the suppression flag starts true and only that
 * method clears it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class TextConditionInput : UserControl {
    private System.EventHandler userTextChangedHandler;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel layoutPanel;
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.ContextMenuStrip placeholderMenu;
    private System.Windows.Forms.LinkLabel insertLinkLabel;
    private System.Windows.Forms.TextBox conditionTextBox;
    private System.Windows.Forms.ToolStripMenuItem firstPlaceholderMenuItem;
    private System.Windows.Forms.ToolStripMenuItem secondPlaceholderMenuItem;

    /// <summary>
    /// Starts true, so typing before the first ApplyTextVerification call is never reported.
    /// </summary>
    private bool suppressTextChanged = true;

    public TextConditionInput() {
        InitializeComponent();
    }

    public PDFShared.Classes._Data.TextVerification GetTextVerification() {
        // In the designer an empty TextVerification is returned instead of reading the text box.
        if (!base.DesignMode) {
            return new PDFShared.Classes._Data.TextVerification() { Text = conditionTextBox.Text };
        }

        return new PDFShared.Classes._Data.TextVerification();
    }

    public void ApplyTextVerification(PDFShared.Classes._Data.TextVerification verification) {
        // The flag is raised around the assignment so that loading a value is not reported as a
        // user edit.
        suppressTextChanged = true;
        conditionTextBox.Text = verification.Text;
        suppressTextChanged = false;
    }

    public string GetDescription() {
        return descriptionLabel.Text;
    }

    [Localizable(true)]
    public string FilterDescription {
        set { descriptionLabel.Text = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public System.EventHandler UserTextChanged {
        get { return userTextChangedHandler; }
        set { userTextChangedHandler = value; }
    }

    private void InsertLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
        // The menu is left-aligned with the link and opens one pixel below its bottom edge.
        placeholderMenu.Show(insertLinkLabel, 0, insertLinkLabel.Height + 1);
    }

    private void FirstPlaceholderMenuItem_Click(object sender, System.EventArgs e) {
        ReportTextHelper.InsertPlaceholderText(conditionTextBox, StringTable.Get(25299446) + LocalizedStrings.GetFirstPlaceholderName() + StringTable.Get(25299841));
    }

    private void SecondPlaceholderMenuItem_Click(object sender, System.EventArgs e) {
        ReportTextHelper.InsertPlaceholderText(conditionTextBox, StringTable.Get(25299446) + LocalizedStrings.GetSecondPlaceholderName() + StringTable.Get(25299841));
    }

    private void InsertLinkLabel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
        conditionTextBox.Focus();
    }

    private void ConditionTextBox_TextChanged(object sender, System.EventArgs e) {
        if (!suppressTextChanged) {
            // If no handler is set, the null-conditional call does nothing.
            UserTextChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextConditionInput));
        this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.insertLinkLabel = new System.Windows.Forms.LinkLabel();
        this.conditionTextBox = new System.Windows.Forms.TextBox();
        this.placeholderMenu = new System.Windows.Forms.ContextMenuStrip(components);
        this.firstPlaceholderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.secondPlaceholderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.layoutPanel.SuspendLayout();
        this.placeholderMenu.SuspendLayout();
        this.SuspendLayout();

        resources.ApplyResources(this.layoutPanel, StringTable.Get(25368598));
        this.layoutPanel.Controls.Add(this.descriptionLabel, 0, 0);
        this.layoutPanel.Controls.Add(this.insertLinkLabel, 2, 0);
        this.layoutPanel.Controls.Add(this.conditionTextBox, 1, 0);
        this.layoutPanel.Name = StringTable.Get(25368598);

        resources.ApplyResources(this.descriptionLabel, StringTable.Get(25179104));
        this.descriptionLabel.Name = StringTable.Get(25179104);

        resources.ApplyResources(this.insertLinkLabel, StringTable.Get(25179077));
        this.insertLinkLabel.Name = StringTable.Get(25179077);
        this.insertLinkLabel.TabStop = true;
        this.insertLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InsertLinkLabel_LinkClicked);
        this.insertLinkLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.InsertLinkLabel_MouseUp);

        resources.ApplyResources(this.conditionTextBox, StringTable.Get(25179119));
        this.conditionTextBox.Name = StringTable.Get(25179119);
        this.conditionTextBox.TextChanged += new System.EventHandler(this.ConditionTextBox_TextChanged);

        resources.ApplyResources(this.placeholderMenu, StringTable.Get(25169023));
        this.placeholderMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.placeholderMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firstPlaceholderMenuItem,
            this.secondPlaceholderMenuItem});
        this.placeholderMenu.Name = StringTable.Get(25426234);

        resources.ApplyResources(this.firstPlaceholderMenuItem, StringTable.Get(25418959));
        this.firstPlaceholderMenuItem.Name = StringTable.Get(25418959);
        this.firstPlaceholderMenuItem.Click += new System.EventHandler(this.FirstPlaceholderMenuItem_Click);

        resources.ApplyResources(this.secondPlaceholderMenuItem, StringTable.Get(25418806));
        this.secondPlaceholderMenuItem.Name = StringTable.Get(25418806);
        this.secondPlaceholderMenuItem.Click += new System.EventHandler(this.SecondPlaceholderMenuItem_Click);

        resources.ApplyResources(this, StringTable.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.layoutPanel);
        this.DoubleBuffered = true;
        this.Name = StringTable.Get(25174446);

        this.layoutPanel.ResumeLayout(false);
        this.layoutPanel.PerformLayout();
        this.placeholderMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
