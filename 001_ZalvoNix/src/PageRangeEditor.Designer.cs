using PDFShared.Classes._Data;

partial class PageRangeEditor
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageRangeEditor));
        uxIncludeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        uxIncludePageNumberGtLt = new DataIndexEditor2();
        uxIncludeTextNumberGtLt = new DataIndexEditor2();
        uxIncludePageSourceComboBox = new System.Windows.Forms.ComboBox();
        uxIncludeLabel = new System.Windows.Forms.Label();
        uxIncludeDocumentTextControl = new TextFilterBox();
        uxExcludeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        uxExcludeDocumentTextControl = new TextFilterBox();
        uxExcludeTextNumberGtLt = new DataIndexEditor2();
        uxExcludePageNumberGtLt = new DataIndexEditor2();
        uxExcludePageSourceComboBox = new System.Windows.Forms.ComboBox();
        uxExcludeLabel = new System.Windows.Forms.Label();
        uxMainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        uxIncludeTableLayoutPanel.SuspendLayout();
        uxExcludeTableLayoutPanel.SuspendLayout();
        uxMainTableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // uxIncludeTableLayoutPanel
        // 
        resources.ApplyResources(uxIncludeTableLayoutPanel, "uxIncludeTableLayoutPanel");
        uxIncludeTableLayoutPanel.Controls.Add(uxIncludePageNumberGtLt, 0, 2);
        uxIncludeTableLayoutPanel.Controls.Add(uxIncludeTextNumberGtLt, 0, 3);
        uxIncludeTableLayoutPanel.Controls.Add(uxIncludePageSourceComboBox, 0, 1);
        uxIncludeTableLayoutPanel.Controls.Add(uxIncludeLabel, 0, 0);
        uxIncludeTableLayoutPanel.Controls.Add(uxIncludeDocumentTextControl, 0, 4);
        uxIncludeTableLayoutPanel.Name = "uxIncludeTableLayoutPanel";
        // 
        // uxIncludePageNumberGtLt
        // 
        resources.ApplyResources(uxIncludePageNumberGtLt, "uxIncludePageNumberGtLt");
        uxIncludePageNumberGtLt.BackColor = System.Drawing.SystemColors.Window;
        DataIndex includePageNumberIndex = new DataIndex();
        includePageNumberIndex.Number = 1;
        includePageNumberIndex.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        includePageNumberIndex.UseOccurrence = true;
        uxIncludePageNumberGtLt.SetDataIndex(includePageNumberIndex);
        uxIncludePageNumberGtLt.SetDisplayText("<'1'>");
        uxIncludePageNumberGtLt.Name = "uxIncludePageNumberGtLt";
        uxIncludePageNumberGtLt.SetDataChangedHandler(null);
        // 
        // uxIncludeTextNumberGtLt
        // 
        resources.ApplyResources(uxIncludeTextNumberGtLt, "uxIncludeTextNumberGtLt");
        uxIncludeTextNumberGtLt.BackColor = System.Drawing.SystemColors.Window;
        DataIndex includeTextNumberIndex = new DataIndex();
        includeTextNumberIndex.Number = 1;
        includeTextNumberIndex.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        includeTextNumberIndex.UseOccurrence = true;
        uxIncludeTextNumberGtLt.SetDataIndex(includeTextNumberIndex);
        uxIncludeTextNumberGtLt.SetDisplayText("<\"0\">");
        uxIncludeTextNumberGtLt.Name = "uxIncludeTextNumberGtLt";
        uxIncludeTextNumberGtLt.SetDataChangedHandler(null);
        // 
        // uxIncludePageSourceComboBox
        // 
        resources.ApplyResources(uxIncludePageSourceComboBox, "uxIncludePageSourceComboBox");
        uxIncludePageSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        uxIncludePageSourceComboBox.FormattingEnabled = true;
        uxIncludePageSourceComboBox.Name = "uxIncludePageSourceComboBox";
        uxIncludePageSourceComboBox.SelectedIndexChanged += new System.EventHandler(uxIncludePageSourceComboBox_SelectedIndexChanged);
        // 
        // uxIncludeLabel
        // 
        resources.ApplyResources(uxIncludeLabel, "uxIncludeLabel");
        uxIncludeLabel.Name = "uxIncludeLabel";
        // 
        // uxIncludeDocumentTextControl
        // 
        resources.ApplyResources(uxIncludeDocumentTextControl, "uxIncludeDocumentTextControl");
        uxIncludeDocumentTextControl.SetTextToContain("");
        uxIncludeDocumentTextControl.SetTextNotToContain("");
        uxIncludeDocumentTextControl.Name = "uxIncludeDocumentTextControl";
        uxIncludeDocumentTextControl.SetChangedHandler(null);
        // 
        // uxExcludeTableLayoutPanel
        // 
        resources.ApplyResources(uxExcludeTableLayoutPanel, "uxExcludeTableLayoutPanel");
        uxExcludeTableLayoutPanel.Controls.Add(uxExcludeDocumentTextControl, 0, 4);
        uxExcludeTableLayoutPanel.Controls.Add(uxExcludeTextNumberGtLt, 0, 3);
        uxExcludeTableLayoutPanel.Controls.Add(uxExcludePageNumberGtLt, 0, 2);
        uxExcludeTableLayoutPanel.Controls.Add(uxExcludePageSourceComboBox, 0, 1);
        uxExcludeTableLayoutPanel.Controls.Add(uxExcludeLabel, 0, 0);
        uxExcludeTableLayoutPanel.Name = "uxExcludeTableLayoutPanel";
        // 
        // uxExcludeDocumentTextControl
        // 
        resources.ApplyResources(uxExcludeDocumentTextControl, "uxExcludeDocumentTextControl");
        uxExcludeDocumentTextControl.SetTextToContain("");
        uxExcludeDocumentTextControl.SetTextNotToContain("");
        uxExcludeDocumentTextControl.Name = "uxExcludeDocumentTextControl";
        uxExcludeDocumentTextControl.SetChangedHandler(null);
        // 
        // uxExcludeTextNumberGtLt
        // 
        resources.ApplyResources(uxExcludeTextNumberGtLt, "uxExcludeTextNumberGtLt");
        uxExcludeTextNumberGtLt.BackColor = System.Drawing.SystemColors.Window;
        PDFShared.Classes._Data.DataIndex excludeTextNumberIndex = new PDFShared.Classes._Data.DataIndex();
        excludeTextNumberIndex.Number = 1;
        excludeTextNumberIndex.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        excludeTextNumberIndex.UseOccurrence = true;
        uxExcludeTextNumberGtLt.SetDataIndex(excludeTextNumberIndex);
        uxExcludeTextNumberGtLt.SetDisplayText("<\"0\">");
        uxExcludeTextNumberGtLt.Name = "uxExcludeTextNumberGtLt";
        uxExcludeTextNumberGtLt.SetDataChangedHandler(null);
        // 
        // uxExcludePageNumberGtLt
        // 
        resources.ApplyResources(uxExcludePageNumberGtLt, "uxExcludePageNumberGtLt");
        uxExcludePageNumberGtLt.BackColor = System.Drawing.SystemColors.Window;
        PDFShared.Classes._Data.DataIndex excludePageNumberIndex = new PDFShared.Classes._Data.DataIndex();
        excludePageNumberIndex.Number = 1;
        excludePageNumberIndex.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        excludePageNumberIndex.UseOccurrence = true;
        uxExcludePageNumberGtLt.SetDataIndex(excludePageNumberIndex);
        uxExcludePageNumberGtLt.SetDisplayText("<'1'>");
        uxExcludePageNumberGtLt.Name = "uxExcludePageNumberGtLt";
        uxExcludePageNumberGtLt.SetDataChangedHandler(null);
        // 
        // uxExcludePageSourceComboBox
        // 
        resources.ApplyResources(uxExcludePageSourceComboBox, "uxExcludePageSourceComboBox");
        uxExcludePageSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        uxExcludePageSourceComboBox.FormattingEnabled = true;
        uxExcludePageSourceComboBox.Name = "uxExcludePageSourceComboBox";
        uxExcludePageSourceComboBox.SelectedIndexChanged += new System.EventHandler(uxExcludePageSourceComboBox_SelectedIndexChanged);
        // 
        // uxExcludeLabel
        // 
        resources.ApplyResources(uxExcludeLabel, "uxExcludeLabel");
        uxExcludeLabel.Name = "uxExcludeLabel";
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(uxMainTableLayoutPanel, "tableLayoutPanel1");
        uxMainTableLayoutPanel.Controls.Add(uxIncludeTableLayoutPanel, 0, 0);
        uxMainTableLayoutPanel.Controls.Add(uxExcludeTableLayoutPanel, 2, 0);
        uxMainTableLayoutPanel.Name = "tableLayoutPanel1";
        // 
        // PageRangeUserControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(uxMainTableLayoutPanel);
        this.Name = "PageRangeUserControl";
        this.Load += new System.EventHandler(PageRangeEditor_Load);
        uxIncludeTableLayoutPanel.ResumeLayout(false);
        uxIncludeTableLayoutPanel.PerformLayout();
        uxExcludeTableLayoutPanel.ResumeLayout(false);
        uxExcludeTableLayoutPanel.PerformLayout();
        uxMainTableLayoutPanel.ResumeLayout(false);
        uxMainTableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private DataIndexEditor2 uxIncludePageNumberGtLt;
    private DataIndexEditor2 uxIncludeTextNumberGtLt;
    private System.Windows.Forms.ComboBox uxIncludePageSourceComboBox;
    private System.Windows.Forms.Label uxIncludeLabel;
    private TextFilterBox uxIncludeDocumentTextControl;
    private System.Windows.Forms.TableLayoutPanel uxExcludeTableLayoutPanel;
    private TextFilterBox uxExcludeDocumentTextControl;
    private DataIndexEditor2 uxExcludeTextNumberGtLt;
    private DataIndexEditor2 uxExcludePageNumberGtLt;
    private System.Windows.Forms.ComboBox uxExcludePageSourceComboBox;
    private System.Windows.Forms.Label uxExcludeLabel;
    private System.Windows.Forms.TableLayoutPanel uxMainTableLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel uxIncludeTableLayoutPanel;
}
