using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes._Data;

public sealed class PageView_Search : System.Windows.Forms.UserControl
{
    private System.EventHandler searchChangedHandler;
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.Label labelPhrase;
    private System.Windows.Forms.TextBox textBoxPhrase;
    private DataIndexEditor2 indexEditor;
    private System.Windows.Forms.CheckBox checkBoxCaseSensitive;
    private System.Windows.Forms.Panel panelSide;
    private System.Windows.Forms.Panel panelIndex;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.CheckBox checkBoxSearchInAnnotations;
    private System.Windows.Forms.CheckBox checkBoxSearchInText;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeader;
    private System.Windows.Forms.LinkLabel linkLabelInsert;
    private bool suppressEvents = true;

    public PageView_Search() {
        InitializeComponent();

        this.toolTip.SetToolTip(this.checkBoxCaseSensitive, LocalizedStrings.LocalizedText61());
        this.toolTip.SetToolTip(this.checkBoxSearchInText, LocalizedStrings.GetResourceString25376747());
        this.toolTip.SetToolTip(this.checkBoxSearchInAnnotations, LocalizedStrings.GetResourceString25376706());
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DataSearch Search {
        get {
            if (DesignMode)
                return new DataSearch();

            return new DataSearch {
                Phrase = this.textBoxPhrase.Text,
                CaseSensitive = this.checkBoxCaseSensitive.Checked,
                Occurrence = this.indexEditor.Index,
                SearchInPageText = this.checkBoxSearchInText.Checked,
                SearchInPageAnnotations = this.checkBoxSearchInAnnotations.Checked
            };
        }
        set {
            this.suppressEvents = true;
            this.textBoxPhrase.Text = value.Phrase;
            this.checkBoxCaseSensitive.Checked = value.CaseSensitive;
            this.indexEditor.Index = value.Occurrence;
            this.indexEditor.SetText(LocalizedStrings.GetNotFoundText());
            this.checkBoxSearchInText.Checked = value.SearchInPageText;
            this.checkBoxSearchInAnnotations.Checked = value.SearchInPageAnnotations;
            this.suppressEvents = false;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler SearchChanged {
        get { return this.searchChangedHandler; }
        set { this.searchChangedHandler = value; }
    }

    private void PageView_Search_Load(object sender, EventArgs e) {
        this.indexEditor.ChangedHandler += this.indexEditor_Changed;
    }

    public void MoveIndexEditorToSidePanel() {
        this.indexEditor.Parent = this.panelSide;
    }

    public void ApplySource(
            DataDetermination.Sources source
            ) {
        this.labelPhrase.Text = source == DataDetermination.Sources.DocumentText
        ? LocalizedStrings.GetPhraseHintText()
        + StringTable.Get(25170265)
        : LocalizedStrings.GetPhraseHintOther()
        + StringTable.Get(25302264);

        this.checkBoxSearchInText.Visible = this.checkBoxSearchInAnnotations.Visible
        = source != DataDetermination.Sources.DocumentText;
    }

    private void linkLabelInsert_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        var position = textBoxPhrase.SelectionStart == 0
        ? textBoxPhrase.Text.Length

        : textBoxPhrase.SelectionStart;

        this.textBoxPhrase.Text = this.textBoxPhrase.Text.Insert(position, StringTable.Get(25302161));
        this.textBoxPhrase.SelectionStart = position + 1;
        this.textBoxPhrase.Focus();
    }

    private void textBoxPhrase_TextChanged(object sender, EventArgs e) {
        this.OnSearchChanged();
    }

    private void checkBoxCaseSensitive_CheckedChanged(object sender, EventArgs e) {
        this.OnSearchChanged();
    }

    private void checkBoxSearchInText_CheckedChanged(object sender, EventArgs e) {
        this.OnSearchChanged();
    }

    private void checkBoxSearchInAnnotations_CheckedChanged(object sender, EventArgs e) {
        this.OnSearchChanged();
    }

    private void OnSearchChanged() {
        if (this.suppressEvents == false)
            this.SearchChanged?.Invoke(this, EventArgs.Empty);
    }

    #region " ComponentDesigner generated code "

    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (this.components != null)
                this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageView_Search));
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxSearchInAnnotations = new System.Windows.Forms.CheckBox();
        this.checkBoxSearchInText = new System.Windows.Forms.CheckBox();
        this.panelSide = new System.Windows.Forms.Panel();
        this.textBoxPhrase = new System.Windows.Forms.TextBox();
        this.checkBoxCaseSensitive = new System.Windows.Forms.CheckBox();
        this.panelIndex = new System.Windows.Forms.Panel();
        this.indexEditor = new DataIndexEditor2();
        this.tableLayoutPanelHeader = new System.Windows.Forms.TableLayoutPanel();
        this.linkLabelInsert = new System.Windows.Forms.LinkLabel();
        this.labelPhrase = new System.Windows.Forms.Label();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.tableLayoutPanelMain.SuspendLayout();
        this.panelIndex.SuspendLayout();
        this.tableLayoutPanelHeader.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        resources.ApplyResources(this.tableLayoutPanelMain, StringTable.Get(25170411));
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxSearchInAnnotations, 3, 1);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxSearchInText, 2, 1);
        this.tableLayoutPanelMain.Controls.Add(this.panelSide, 2, 0);
        this.tableLayoutPanelMain.Controls.Add(this.textBoxPhrase, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxCaseSensitive, 1, 1);
        this.tableLayoutPanelMain.Controls.Add(this.panelIndex, 0, 2);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelHeader, 0, 0);
        this.tableLayoutPanelMain.Name = StringTable.Get(25170411);
        // 
        // checkBoxSearchInAnnotations
        // 
        resources.ApplyResources(this.checkBoxSearchInAnnotations, StringTable.Get(25170246));
        this.checkBoxSearchInAnnotations.Image = ImageResources.GetBitmap25397272();
        this.checkBoxSearchInAnnotations.Name = StringTable.Get(25170246);
        this.checkBoxSearchInAnnotations.UseVisualStyleBackColor = true;
        this.checkBoxSearchInAnnotations.CheckedChanged += new System.EventHandler(this.checkBoxSearchInAnnotations_CheckedChanged);
        // 
        // checkBoxSearchInText
        // 
        resources.ApplyResources(this.checkBoxSearchInText, StringTable.Get(25170597));
        this.checkBoxSearchInText.Image = ImageResources.GetBitmap25397315();
        this.checkBoxSearchInText.Name = StringTable.Get(25170597);
        this.checkBoxSearchInText.UseVisualStyleBackColor = true;
        this.checkBoxSearchInText.CheckedChanged += new System.EventHandler(this.checkBoxSearchInText_CheckedChanged);
        // 
        // panelSide
        // 
        resources.ApplyResources(this.panelSide, StringTable.Get(25170571));
        this.panelSide.Name = StringTable.Get(25170571);
        this.tableLayoutPanelMain.SetRowSpan(this.panelSide, 3);
        // 
        // textBoxPhrase
        // 
        resources.ApplyResources(this.textBoxPhrase, StringTable.Get(25170675));
        this.textBoxPhrase.Name = StringTable.Get(25170675);
        this.textBoxPhrase.TextChanged += new System.EventHandler(this.textBoxPhrase_TextChanged);
        // 
        // checkBoxCaseSensitive
        // 
        resources.ApplyResources(this.checkBoxCaseSensitive, StringTable.Get(25170654));
        this.checkBoxCaseSensitive.Image = ImageResources.GetCaseSensitiveBitmap();
        this.checkBoxCaseSensitive.Name = StringTable.Get(25170654);
        this.checkBoxCaseSensitive.UseVisualStyleBackColor = true;
        this.checkBoxCaseSensitive.CheckedChanged += new System.EventHandler(this.checkBoxCaseSensitive_CheckedChanged);
        // 
        // panelIndex
        // 
        resources.ApplyResources(this.panelIndex, StringTable.Get(25170631));
        this.panelIndex.Controls.Add(this.indexEditor);
        this.panelIndex.Name = StringTable.Get(25170631);
        // 
        // indexEditor
        // 
        resources.ApplyResources(this.indexEditor, StringTable.Get(25170478));
        this.indexEditor.BackColor = SystemColors.Window;
        this.indexEditor.SetText(StringTable.Get(25170447));
        this.indexEditor.Name = StringTable.Get(25170478);
        this.indexEditor.ChangedHandler = null;
        // 
        // tableLayoutPanelHeader
        // 
        resources.ApplyResources(this.tableLayoutPanelHeader, StringTable.Get(25368598));
        this.tableLayoutPanelHeader.Controls.Add(this.linkLabelInsert, 1, 0);
        this.tableLayoutPanelHeader.Controls.Add(this.labelPhrase, 0, 0);
        this.tableLayoutPanelHeader.Name = StringTable.Get(25368598);
        // 
        // linkLabelInsert
        // 
        resources.ApplyResources(this.linkLabelInsert, StringTable.Get(25170554));
        this.linkLabelInsert.LinkColor = System.Drawing.Color.SteelBlue;
        this.linkLabelInsert.Name = StringTable.Get(25170554);
        this.linkLabelInsert.TabStop = true;
        this.linkLabelInsert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelInsert_LinkClicked);
        // 
        // labelPhrase
        // 
        resources.ApplyResources(this.labelPhrase, StringTable.Get(25170532));
        this.labelPhrase.Name = StringTable.Get(25170532);
        // 
        // PageView_Search
        // 
        resources.ApplyResources(this, StringTable.Get(25354493));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.DoubleBuffered = true;
        this.Name = StringTable.Get(25170515);
        this.Load += new System.EventHandler(this.PageView_Search_Load);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.panelIndex.ResumeLayout(false);
        this.panelIndex.PerformLayout();
        this.tableLayoutPanelHeader.ResumeLayout(false);
        this.tableLayoutPanelHeader.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void indexEditor_Changed(object sender, EventArgs e) {
        this.OnSearchChanged();
    }

    #endregion
}
