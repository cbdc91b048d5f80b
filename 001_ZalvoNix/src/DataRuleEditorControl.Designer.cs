using System;

#pragma warning disable IDE0090
#pragma warning disable CS0108
#pragma warning disable CS0219
#pragma warning disable CS8625

public sealed partial class DataRuleEditorControl
{
    /// <summary>
    /// required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataRuleEditorControl));
        this.pageTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.pageSelector = new PageSelector2();
        this.resultLabel = new System.Windows.Forms.Label();
        this.spacerPanel = new System.Windows.Forms.Panel();
        this.separatorPanel = new System.Windows.Forms.Panel();
        this.pageTabControl = new System.Windows.Forms.TabControl();
        this.pageTabPage = new System.Windows.Forms.TabPage();
        this.resultTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.resultTextBox = new System.Windows.Forms.RichTextBox();
        this.pdfPreview = new PdfPreviewControl2();
        this.pageTableLayoutPanel.SuspendLayout();
        this.pageTabControl.SuspendLayout();
        this.pageTabPage.SuspendLayout();
        this.resultTableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // pageTableLayoutPanel
        // 
        resources.ApplyResources(this.pageTableLayoutPanel, EncodedStrings.Get(25166657));
        this.pageTableLayoutPanel.Controls.Add(this.pageSelector, 0, 0);
        this.pageTableLayoutPanel.Name = EncodedStrings.Get(25166657);
        // 
        // pageSelector
        // 
        resources.ApplyResources(this.pageSelector, EncodedStrings.Get(25168096));
        this.pageSelector.BackColor = System.Drawing.SystemColors.Window;
        this.pageSelector.SetDisplayedText(EncodedStrings.Get(25168067));
        this.pageSelector.Name = EncodedStrings.Get(25168096);
        this.pageSelector.SelectedPageChanged = null;
        this.pageSelector.SelectedPage = string.Empty;
        // 
        // resultLabel
        // 
        resources.ApplyResources(this.resultLabel, EncodedStrings.Get(25356151));
        this.resultLabel.Name = EncodedStrings.Get(25356151);
        // 
        // spacerPanel
        // 
        resources.ApplyResources(this.spacerPanel, EncodedStrings.Get(25167023));
        this.spacerPanel.Name = EncodedStrings.Get(25167023);
        // 
        // separatorPanel
        // 
        this.separatorPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        resources.ApplyResources(this.separatorPanel, EncodedStrings.Get(25368975));
        this.separatorPanel.Name = EncodedStrings.Get(25368975);
        // 
        // pageTabControl
        // 
        this.pageTabControl.Controls.Add(this.pageTabPage);
        resources.ApplyResources(this.pageTabControl, EncodedStrings.Get(25406864));
        this.pageTabControl.Name = EncodedStrings.Get(25406864);
        this.pageTabControl.SelectedIndex = 0;
        // 
        // pageTabPage
        // 
        this.pageTabPage.BackColor = System.Drawing.SystemColors.Window;
        this.pageTabPage.Controls.Add(this.pageTableLayoutPanel);
        resources.ApplyResources(this.pageTabPage, EncodedStrings.Get(25167010));
        this.pageTabPage.Name = EncodedStrings.Get(25167010);
        // 
        // resultTableLayoutPanel
        // 
        resources.ApplyResources(this.resultTableLayoutPanel, EncodedStrings.Get(25370320));
        this.resultTableLayoutPanel.Controls.Add(this.resultTextBox, 0, 0);
        this.resultTableLayoutPanel.Controls.Add(this.resultLabel, 0, 0);
        this.resultTableLayoutPanel.Name = EncodedStrings.Get(25370320);
        // 
        // resultTextBox
        // 
        this.resultTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.resultTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(this.resultTextBox, EncodedStrings.Get(25168336));
        this.resultTextBox.Name = EncodedStrings.Get(25168336);
        this.resultTextBox.ReadOnly = true;
        // 
        // pdfPreview
        // 
        resources.ApplyResources(this.pdfPreview, EncodedStrings.Get(25167104));
        this.pdfPreview.Name = EncodedStrings.Get(25167104);
        this.pdfPreview.KeywordMatched = null;
        this.pdfPreview.TextExtracted = null;
        // 
        // DataRuleEditorControl
        // 
        resources.ApplyResources(this, EncodedStrings.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.pdfPreview);
        this.Controls.Add(this.spacerPanel);
        this.Controls.Add(this.separatorPanel);
        this.Controls.Add(this.resultTableLayoutPanel);
        this.Controls.Add(this.pageTabControl);
        this.DoubleBuffered = true;
        this.Name = EncodedStrings.Get(25167203);
        this.Load += new System.EventHandler(this.DataRuleEditorControl_Load);
        this.pageTableLayoutPanel.ResumeLayout(false);
        this.pageTableLayoutPanel.PerformLayout();
        this.pageTabControl.ResumeLayout(false);
        this.pageTabPage.ResumeLayout(false);
        this.pageTabPage.PerformLayout();
        this.resultTableLayoutPanel.ResumeLayout(false);
        this.resultTableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.TableLayoutPanel pageTableLayoutPanel;
    private System.Windows.Forms.Label resultLabel;
    private System.Windows.Forms.Panel spacerPanel;
    private System.Windows.Forms.Panel separatorPanel;
    private System.Windows.Forms.TabControl pageTabControl;
    private System.Windows.Forms.TabPage pageTabPage;
    private System.Windows.Forms.TableLayoutPanel resultTableLayoutPanel;
    private System.Windows.Forms.RichTextBox resultTextBox;
    private PageSelector2 pageSelector;
    private PdfPreviewControl2 pdfPreview;
}
#pragma warning restore CS0108
#pragma warning restore CS0219
