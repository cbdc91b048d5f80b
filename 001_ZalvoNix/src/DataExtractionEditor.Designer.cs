partial class DataExtractionEditor {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExtractionEditor));
        this.panelSeparator = new System.Windows.Forms.Panel();
        this.panelSpacer = new System.Windows.Forms.Panel();
        this.tableLayoutPreview = new System.Windows.Forms.TableLayoutPanel();
        this.labelPreview = new System.Windows.Forms.Label();
        this.richTextBoxPreview = new System.Windows.Forms.RichTextBox();
        this.checkBoxShowText = new System.Windows.Forms.CheckBox();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tabPageFile = new System.Windows.Forms.TabPage();
        this.tableLayoutFile = new System.Windows.Forms.TableLayoutPanel();
        this.exampleFileSelector = new ExampleFileSelector();
        this.tabPagePageDetermination = new System.Windows.Forms.TabPage();
        this.pageDetermination = new PageDeterminationControl();
        this.areaSelection = new AreaSelectionControl();
        this.tableLayoutPreview.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.tabPageFile.SuspendLayout();
        this.tableLayoutFile.SuspendLayout();
        this.tabPagePageDetermination.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelSeparator
        // 
        this.panelSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.panelSeparator, ResourceStrings2.Lookup(-734790781));
        this.panelSeparator.Name = ResourceStrings2.Lookup(-734790781);
        // 
        // panelSpacer
        // 
        resources.ApplyResources(this.panelSpacer, ResourceStrings2.Lookup(-734825587));
        this.panelSpacer.Name = ResourceStrings2.Lookup(-734825587);
        // 
        // tableLayoutPreview
        // 
        resources.ApplyResources(this.tableLayoutPreview, ResourceStrings2.Lookup(-734790817));
        this.tableLayoutPreview.Controls.Add(this.labelPreview, 0, 0);
        this.tableLayoutPreview.Controls.Add(this.richTextBoxPreview, 1, 0);
        this.tableLayoutPreview.Controls.Add(this.checkBoxShowText, 2, 0);
        this.tableLayoutPreview.Name = ResourceStrings2.Lookup(-734790817);
        // 
        // labelPreview
        // 
        resources.ApplyResources(this.labelPreview, ResourceStrings2.Lookup(-734791299));
        this.labelPreview.ForeColor = System.Drawing.Color.DimGray;
        this.labelPreview.Name = ResourceStrings2.Lookup(-734791299);
        // 
        // richTextBoxPreview
        // 
        this.richTextBoxPreview.BackColor = System.Drawing.SystemColors.Window;
        this.richTextBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(this.richTextBoxPreview, ResourceStrings2.Lookup(-734823749));
        this.richTextBoxPreview.Name = ResourceStrings2.Lookup(-734823749);
        this.richTextBoxPreview.ReadOnly = true;
        // 
        // checkBoxShowText
        // 
        resources.ApplyResources(this.checkBoxShowText, ResourceStrings2.Lookup(-734827452));
        this.checkBoxShowText.Image = ImageResources.GetBitmap56();
        this.checkBoxShowText.Name = ResourceStrings2.Lookup(-734827452);
        this.checkBoxShowText.UseVisualStyleBackColor = true;
        this.checkBoxShowText.CheckedChanged += new System.EventHandler(this.checkBoxShowText_CheckedChanged);
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabPageFile);
        this.tabControl.Controls.Add(this.tabPagePageDetermination);
        resources.ApplyResources(this.tabControl, ResourceStrings2.Lookup(-734827433));
        this.tabControl.Name = ResourceStrings2.Lookup(-734827433);
        this.tabControl.SelectedIndex = 0;
        // 
        // tabPageFile
        // 
        this.tabPageFile.Controls.Add(this.tableLayoutFile);
        resources.ApplyResources(this.tabPageFile, ResourceStrings2.Lookup(-734825584));
        this.tabPageFile.Name = ResourceStrings2.Lookup(-734825584);
        this.tabPageFile.UseVisualStyleBackColor = true;
        // 
        // tableLayoutFile
        // 
        resources.ApplyResources(this.tableLayoutFile, ResourceStrings2.Lookup(-734825485));
        this.tableLayoutFile.Controls.Add(this.exampleFileSelector, 0, 0);
        this.tableLayoutFile.Name = ResourceStrings2.Lookup(-734825485);
        // 
        // exampleFileSelector
        // 
        resources.ApplyResources(this.exampleFileSelector, ResourceStrings2.Lookup(-734823949));
        this.exampleFileSelector.BackColor = System.Drawing.SystemColors.Window;
        this.exampleFileSelector.SetKeywords((System.Collections.Generic.List<System.String>)(resources.GetObject(ResourceStrings2.Lookup(-734824042))));
        this.exampleFileSelector.SetDescription(ResourceStrings2.Lookup(-734824008));
        this.exampleFileSelector.Name = ResourceStrings2.Lookup(-734823949);
        this.exampleFileSelector.SetFileSelectedHandler(null);
        this.exampleFileSelector.SetFilePath(string.Empty);
        // 
        // tabPagePageDetermination
        // 
        this.tabPagePageDetermination.Controls.Add(this.pageDetermination);
        resources.ApplyResources(this.tabPagePageDetermination, ResourceStrings2.Lookup(-734825640));
        this.tabPagePageDetermination.Name = ResourceStrings2.Lookup(-734825640);
        this.tabPagePageDetermination.UseVisualStyleBackColor = true;
        // 
        // pageDetermination
        // 
        resources.ApplyResources(this.pageDetermination, ResourceStrings2.Lookup(-734825603));
        this.pageDetermination.BackColor = System.Drawing.SystemColors.Window;
        this.pageDetermination.LoadPageDetermination(new PDFShared.Classes._Data.DataPageDetermination {
            Index = new PDFShared.Classes._Data.DataIndex {
                Number = 1,
                Relation = PDFShared.Classes._Data.DataIndex.Relations.Equal,
                UseOccurrence = true
            },
            Search = new PDFShared.Classes._Data.DataSearch {
                CaseSensitive = true,
                Occurrence = new PDFShared.Classes._Data.DataIndex {
                    Number = 1,
                    Relation = PDFShared.Classes._Data.DataIndex.Relations.Equal,
                    UseOccurrence = true
                },
                Phrase = string.Empty,
                SearchInPageAnnotations = false,
                SearchInPageText = true
            },
            Type = PDFShared.Classes._Data.DataPageDetermination.Types.Keyword
        });
        this.pageDetermination.Name = ResourceStrings2.Lookup(-734825603);
        this.pageDetermination.SetChangedHandler(null);
        this.pageDetermination.SetTextDetermination(PDFShared.Classes._Data.DataDetermination.TextDeterminations.Both);
        // 
        // areaSelection
        // 
        this.areaSelection.SetShowAllText(false);
        resources.ApplyResources(this.areaSelection, ResourceStrings2.Lookup(-734827423));
        this.areaSelection.LoadDetermination(new PDFShared.Classes._Data.DataExtractionRuleDeterminationByPosition {
            AreaDetermination = new PDFShared.Classes._Data.DataAreaDeterminationByPosition {
                Rect = new System.Drawing.Rectangle(0, 0, 200, 100)
            },
            ExampleFilePath = string.Empty,
            PageDetermination = new PDFShared.Classes._Data.DataPageDetermination {
                Index = new PDFShared.Classes._Data.DataIndex {
                    Number = 1,
                    Relation = PDFShared.Classes._Data.DataIndex.Relations.Equal,
                    UseOccurrence = true
                },
                Search = new PDFShared.Classes._Data.DataSearch {
                    CaseSensitive = true,
                    Occurrence = new PDFShared.Classes._Data.DataIndex {
                        Number = 1,
                        Relation = PDFShared.Classes._Data.DataIndex.Relations.Equal,
                        UseOccurrence = true
                    },
                    Phrase = string.Empty,
                    SearchInPageAnnotations = false,
                    SearchInPageText = true
                },
                Type = PDFShared.Classes._Data.DataPageDetermination.Types.Keyword
            }
        });
        this.areaSelection.SetAutoPreview(false);
        this.areaSelection.Name = ResourceStrings2.Lookup(-734827423);
        this.areaSelection.SetAreaSelectedHandler(null);
        this.areaSelection.SetExtractedText(string.Empty);
        // 
        // DataExtractionEditor
        // 
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.areaSelection);
        this.Controls.Add(this.panelSpacer);
        this.Controls.Add(this.panelSeparator);
        this.Controls.Add(this.tableLayoutPreview);
        this.Controls.Add(this.tabControl);
        this.DoubleBuffered = true;
        this.Name = ResourceStrings2.Lookup(-734827395);
        this.Load += new System.EventHandler(this.DataExtractionEditor_Load);
        this.tableLayoutPreview.ResumeLayout(false);
        this.tableLayoutPreview.PerformLayout();
        this.tabControl.ResumeLayout(false);
        this.tabPageFile.ResumeLayout(false);
        this.tabPageFile.PerformLayout();
        this.tableLayoutFile.ResumeLayout(false);
        this.tableLayoutFile.PerformLayout();
        this.tabPagePageDetermination.ResumeLayout(false);
        this.tabPagePageDetermination.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.Panel panelSeparator;
    private System.Windows.Forms.Panel panelSpacer;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPreview;
    private System.Windows.Forms.Label labelPreview;
    private System.Windows.Forms.RichTextBox richTextBoxPreview;
    private AreaSelectionControl areaSelection;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageFile;
    private System.Windows.Forms.TableLayoutPanel tableLayoutFile;
    private System.Windows.Forms.TabPage tabPagePageDetermination;
    private System.Windows.Forms.CheckBox checkBoxShowText;
    private PageDeterminationControl pageDetermination;
    private ExampleFileSelector exampleFileSelector;
}
