using System;
using System.Collections.Generic;
using System.Drawing;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed class DataExtractionRuleEditor : System.Windows.Forms.UserControl, IExtractionRuleEditor, RuleEditorBase
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private EventHandler dataChangedHandler;
    private EventHandler<StringEventArgs> textSelectedHandler;
    private bool isLoading = true;
    private DataExtractionRule currentRule = new DataExtractionRule();
    private DataDetermination dataDetermination = new DataDetermination();

    public DataExtractionRuleEditor()
    {
        InitializeComponent();
    }

    public EventHandler GetDataChangedHandler()
    {
        return dataChangedHandler;
    }

    public void SetDataChangedHandler(EventHandler handler)
    {
        dataChangedHandler = handler;
    }

    public EventHandler<StringEventArgs> GetTextSelected()
    {
        return textSelectedHandler;
    }

    public void SetTextSelected(EventHandler<StringEventArgs> handler)
    {
        textSelectedHandler = handler;
    }

    private void UcDetermination_Load(object sender, EventArgs e)
    {
        if (this.DesignMode)
            return;

        ucExampleFile.SetTitle(ResourceStrings.ExampleFileTitle);
    }

    public void Initialize(List<string> exampleFiles)
    {
        ucPreview.SetExtractedTextHandler(ucPreview.GetExtractedTextHandler() + new EventHandler<PdfPreviewControl.ExtractedTextEventArgs>(UcPreview_ExtractedText));
        ucPageDetermination.SetChangedHandler(ucPageDetermination.GetChangedHandler() + new EventHandler(UcPageDefinition_TypeChanged));
        ucAreaDetermination.SetChangeHandler(ucAreaDetermination.GetChangeHandler() + new EventHandler(UcAreaDetermination_ucTypeChanged));
        ucPageDetermination.SetTextDetermination(DataDetermination.TextDeterminations.Keyword);
        ucDetermination_AreaExtensions.SetChangedHandler(ucDetermination_AreaExtensions.GetChangedHandler() + new EventHandler(UcDetermination_AreaExtensions_ucTypeChanged));
        ucDetermination_AreaExtensions1.SetChangedHandler(ucDetermination_AreaExtensions1.GetChangedHandler() + new EventHandler(UcDetermination_AreaExtensions1_ucTypeChanged));
        ucExampleFile.SetFiles(exampleFiles);
        ucExampleFile.SetFileSelectedHandler(ucExampleFile.GetFileSelectedHandler() + new EventHandler<StringEventArgs>(UcExampleFile_FileSelected));
    }

    private void OnExampleFileChanged(string filePath)
    {
        if (isLoading)
            return;

        ucPreview.GetDetermination().ExampleFilePath = filePath;
        ucPreview.LoadRule(currentRule);
        GetDataChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void OnPageDeterminationChanged()
    {
        if (isLoading)
            return;

        ucPreview.GetDetermination().PageDetermination = ucPageDetermination.BuildPageDetermination();
        ucPreview.LoadRule(currentRule);
        GetDataChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void OnAreaDeterminationChanged()
    {
        if (isLoading)
            return;

        ucPreview.GetDetermination().AreaDetermination = ucAreaDetermination.GetDetermination();
        ucPreview.LoadRule(currentRule);
        GetDataChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void OnAreaExtensionsChanged()
    {
        if (isLoading)
            return;

        ucPreview.GetDetermination().AreaExtensions1 = ucDetermination_AreaExtensions.GetExtensions();
        ucPreview.GetDetermination().AreaExtensions2 = ucDetermination_AreaExtensions1.GetExtensions();
        ucPreview.LoadRule(currentRule);
        UpdateExtensionTabTitles();
        GetDataChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void UpdateExtensionTabTitles()
    {
        tabExtensions1.Text = ucDetermination_AreaExtensions.GetExtensions().GetIsActive()
            ? ResourceStrings.AreaExtensions1Title + " (" + ResourceStrings.Active() + ")"
            : ResourceStrings.AreaExtensions1Title ?? string.Empty;

        tabExtensions2.Text = ucDetermination_AreaExtensions1.GetExtensions().GetIsActive()
            ? ResourceStrings.AreaExtensions2Title + " (" + ResourceStrings.Active() + ")"
            : ResourceStrings.AreaExtensions2Title ?? string.Empty;
    }

    private void ShowExtractedText(string text)
    {
        GetTextSelected()?.Invoke(this, new StringEventArgs { Text = text });

        if (ucPreview.IsPageLocated())
        {
            rtbHighlighted.Text = text;
            rtbHighlighted.Select(0, text.Length);
            rtbHighlighted.SelectionBackColor = Color.FromArgb(232, 232, 232);
            rtbHighlighted.Select(0, 0);
        }
        else
        {
            rtbHighlighted.Text = ucPreview.GetDetermination().PageDetermination.Type == DataPageDetermination.Types.Index
                ? ResourceStrings.PageNotFoundByNumber
                : ResourceStrings.PageNotFoundByKeyword;
            rtbHighlighted.Select(0, rtbHighlighted.Text.Length);
            rtbHighlighted.SelectionBackColor = Color.FromArgb(243, 232, 232);
            rtbHighlighted.Select(0, 0);
        }

        if (isLoading)
            return;

        GetDataChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    public void ApplyToRule(DataExtractionRule rule)
    {
        rule.DeterminationByKeyword.ExampleFilePath = ucExampleFile.GetSelectedFile();
        rule.DeterminationByKeyword.PageDetermination = ucPageDetermination.BuildPageDetermination();
        rule.DeterminationByKeyword.AreaDetermination = ucAreaDetermination.GetDetermination();
        rule.DeterminationByKeyword.AreaExtensions1 = ucDetermination_AreaExtensions.GetExtensions();
        rule.DeterminationByKeyword.AreaExtensions2 = ucDetermination_AreaExtensions1.GetExtensions();
    }

    public void SaveRule(DataExtractionRule rule) => ApplyToRule(rule);

    public void AddRule(DataExtractionRule rule)
    {
        currentRule = rule;
        dataDetermination = rule.General.DataDetermination;
        ucPageDetermination.SetDetermination(dataDetermination);
        ucPageDetermination.LoadPageDetermination(rule.DeterminationByKeyword.PageDetermination);
        ucAreaDetermination.SetDetermination(rule.DeterminationByKeyword.AreaDetermination);
        UpdateDataDetermination();
        ucDetermination_AreaExtensions.SetExtensions(rule.DeterminationByKeyword.AreaExtensions1);
        ucDetermination_AreaExtensions1.SetExtensions(rule.DeterminationByKeyword.AreaExtensions2);
        UpdateExtensionTabTitles();
        ucPreview.SetDetermination(rule.DeterminationByKeyword);
        rule.DeterminationByKeyword.ExampleFilePath = ucExampleFile.GetSelectedFile();

        if (rule.General.DataDetermination.TextDetermination != DataDetermination.TextDeterminations.None
            && !string.IsNullOrWhiteSpace(ucPreview.GetDetermination().ExampleFilePath))
        {
            ucPreview.LoadRule(currentRule);
        }

        isLoading = false;
    }

    public bool ContainsRule(DataExtractionRule rule)
    {
        return true;
    }

    public string Translate(string text)
    {
        return text;
    }

    public void UpdateRule(DataExtractionRule rule)
    {
        currentRule = rule;
        ucPreview.LoadRule(currentRule);
    }

    public void SetDataDetermination(DataDetermination determination)
    {
        dataDetermination = determination;
        UpdateDataDetermination();
    }

    private void UpdateDataDetermination()
    {
        ucPageDetermination.UpdateDetermination(dataDetermination);
        ucAreaDetermination.VisibleDataFields(dataDetermination);
    }

    private void UcPreview_ExtractedText(object sender, PdfPreviewControl.ExtractedTextEventArgs e)
    {
        ShowExtractedText(e.GetText());
    }

    private void UcPageDefinition_TypeChanged(object sender, EventArgs e)
    {
        OnPageDeterminationChanged();
    }

    private void UcAreaDetermination_ucTypeChanged(object sender, EventArgs e)
    {
        OnAreaDeterminationChanged();
    }

    private void UcDetermination_AreaExtensions_ucTypeChanged(object sender, EventArgs e)
    {
        OnAreaExtensionsChanged();
    }

    private void UcDetermination_AreaExtensions1_ucTypeChanged(object sender, EventArgs e)
    {
        OnAreaExtensionsChanged();
    }

    private void UcExampleFile_FileSelected(object sender, StringEventArgs e)
    {
        OnExampleFileChanged(e.Text);
    }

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExtractionRuleEditor));
        this.tlpExample = new System.Windows.Forms.TableLayoutPanel();
        this.ucExampleFile = new ExampleFileSelector();
        this.lblPreview = new System.Windows.Forms.Label();
        this.plcTitel = new System.Windows.Forms.Panel();
        this.plcPreview = new System.Windows.Forms.Panel();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tabDetermination = new System.Windows.Forms.TabPage();
        this.tabPage = new System.Windows.Forms.TabPage();
        this.ucPageDetermination = new PageDeterminationControl();
        this.tabArea = new System.Windows.Forms.TabPage();
        this.ucAreaDetermination = new DataAreaDeterminationControl();
        this.tabExtensions1 = new System.Windows.Forms.TabPage();
        this.ucDetermination_AreaExtensions = new DirectionExtensionsPanel();
        this.tabExtensions2 = new System.Windows.Forms.TabPage();
        this.ucDetermination_AreaExtensions1 = new DirectionExtensionsPanel();
        this.tlpPreview = new System.Windows.Forms.TableLayoutPanel();
        this.rtbHighlighted = new System.Windows.Forms.RichTextBox();
        this.ucPreview = new PdfPreviewControl();
        this.tlpExample.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.tabDetermination.SuspendLayout();
        this.tabPage.SuspendLayout();
        this.tabArea.SuspendLayout();
        this.tabExtensions1.SuspendLayout();
        this.tabExtensions2.SuspendLayout();
        this.tlpPreview.SuspendLayout();
        this.SuspendLayout();
        // 
        // tlpExample
        // 
        resources.ApplyResources(this.tlpExample, "tlpExample");
        this.tlpExample.Controls.Add(this.ucExampleFile, 0, 0);
        this.tlpExample.Name = "tlpExample";
        // 
        // ucExampleFile
        // 
        resources.ApplyResources(this.ucExampleFile, "ucExampleFile");
        this.ucExampleFile.BackColor = System.Drawing.SystemColors.Window;
        this.ucExampleFile.SetFiles((System.Collections.Generic.List<string>)resources.GetObject("ucExampleFile.Files"));
        this.ucExampleFile.SetTitle("Example file");
        this.ucExampleFile.Name = "ucExampleFile";
        this.ucExampleFile.SetFileSelectedHandler(null);
        this.ucExampleFile.SetSelectedFile(string.Empty);
        // 
        // lblPreview
        // 
        resources.ApplyResources(this.lblPreview, "lblPreview");
        this.lblPreview.Name = "lblPreview";
        // 
        // plcTitel
        // 
        resources.ApplyResources(this.plcTitel, "plcTitel");
        this.plcTitel.Name = "plcTitel";
        // 
        // plcPreview
        // 
        this.plcPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.plcPreview, "plcPreview");
        this.plcPreview.Name = "plcPreview";
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabDetermination);
        this.tabControl.Controls.Add(this.tabPage);
        this.tabControl.Controls.Add(this.tabArea);
        this.tabControl.Controls.Add(this.tabExtensions1);
        this.tabControl.Controls.Add(this.tabExtensions2);
        resources.ApplyResources(this.tabControl, "tabControl");
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        // 
        // tabDetermination
        // 
        this.tabDetermination.Controls.Add(this.tlpExample);
        resources.ApplyResources(this.tabDetermination, "tabDetermination");
        this.tabDetermination.Name = "tabDetermination";
        this.tabDetermination.UseVisualStyleBackColor = true;
        // 
        // tabPage
        // 
        this.tabPage.Controls.Add(this.ucPageDetermination);
        resources.ApplyResources(this.tabPage, "tabPage");
        this.tabPage.Name = "tabPage";
        this.tabPage.UseVisualStyleBackColor = true;
        // 
        // ucPageDetermination
        // 
        resources.ApplyResources(this.ucPageDetermination, "ucPageDetermination");
        this.ucPageDetermination.BackColor = System.Drawing.SystemColors.Window;
        this.ucPageDetermination.Name = "ucPageDetermination";
        this.ucPageDetermination.SetChangedHandler(null);
        this.ucPageDetermination.SetTextDetermination(PDFShared.Classes._Data.DataDetermination.TextDeterminations.Keyword);
        // 
        // tabArea
        // 
        this.tabArea.Controls.Add(this.ucAreaDetermination);
        resources.ApplyResources(this.tabArea, "tabArea");
        this.tabArea.Name = "tabArea";
        this.tabArea.UseVisualStyleBackColor = true;
        // 
        // ucAreaDetermination
        // 
        resources.ApplyResources(this.ucAreaDetermination, "ucAreaDetermination");
        this.ucAreaDetermination.BackColor = System.Drawing.SystemColors.Window;
        this.ucAreaDetermination.Name = "ucAreaDetermination";
        this.ucAreaDetermination.SetChangeHandler(null);
        // 
        // tabExtensions1
        // 
        this.tabExtensions1.Controls.Add(this.ucDetermination_AreaExtensions);
        resources.ApplyResources(this.tabExtensions1, "tabExtensions1");
        this.tabExtensions1.Name = "tabExtensions1";
        this.tabExtensions1.UseVisualStyleBackColor = true;
        // 
        // ucDetermination_AreaExtensions
        // 
        resources.ApplyResources(this.ucDetermination_AreaExtensions, "ucDetermination_AreaExtensions");
        this.ucDetermination_AreaExtensions.BackColor = System.Drawing.SystemColors.Window;
        this.ucDetermination_AreaExtensions.Name = "ucDetermination_AreaExtensions";
        this.ucDetermination_AreaExtensions.SetChangedHandler(null);
        // 
        // tabExtensions2
        // 
        this.tabExtensions2.Controls.Add(this.ucDetermination_AreaExtensions1);
        resources.ApplyResources(this.tabExtensions2, "tabExtensions2");
        this.tabExtensions2.Name = "tabExtensions2";
        this.tabExtensions2.UseVisualStyleBackColor = true;
        // 
        // ucDetermination_AreaExtensions1
        // 
        resources.ApplyResources(this.ucDetermination_AreaExtensions1, "ucDetermination_AreaExtensions1");
        this.ucDetermination_AreaExtensions1.BackColor = System.Drawing.SystemColors.Window;
        this.ucDetermination_AreaExtensions1.Name = "ucDetermination_AreaExtensions1";
        this.ucDetermination_AreaExtensions1.SetChangedHandler(null);
        // 
        // tlpPreview
        // 
        resources.ApplyResources(this.tlpPreview, "tlpPreview");
        this.tlpPreview.Controls.Add(this.rtbHighlighted, 0, 0);
        this.tlpPreview.Controls.Add(this.lblPreview, 0, 0);
        this.tlpPreview.Name = "tlpPreview";
        // 
        // rtbHighlighted
        // 
        this.rtbHighlighted.BackColor = System.Drawing.SystemColors.Window;
        this.rtbHighlighted.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(this.rtbHighlighted, "rtbHighlighted");
        this.rtbHighlighted.Name = "rtbHighlighted";
        this.rtbHighlighted.ReadOnly = true;
        // 
        // ucPreview
        // 
        resources.ApplyResources(this.ucPreview, "ucPreview");
        this.ucPreview.Name = "ucPreview";
        this.ucPreview.SetExtractedTextHandler(null);
        // 
        // ucDetermination
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.ucPreview);
        this.Controls.Add(this.plcTitel);
        this.Controls.Add(this.plcPreview);
        this.Controls.Add(this.tlpPreview);
        this.Controls.Add(this.tabControl);
        this.DoubleBuffered = true;
        this.Name = "ucDetermination";
        this.Load += new System.EventHandler(this.UcDetermination_Load);
        this.tlpExample.ResumeLayout(false);
        this.tlpExample.PerformLayout();
        this.tabControl.ResumeLayout(false);
        this.tabDetermination.ResumeLayout(false);
        this.tabDetermination.PerformLayout();
        this.tabPage.ResumeLayout(false);
        this.tabPage.PerformLayout();
        this.tabArea.ResumeLayout(false);
        this.tabArea.PerformLayout();
        this.tabExtensions1.ResumeLayout(false);
        this.tabExtensions1.PerformLayout();
        this.tabExtensions2.ResumeLayout(false);
        this.tabExtensions2.PerformLayout();
        this.tlpPreview.ResumeLayout(false);
        this.tlpPreview.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpExample;
    private ExampleFileSelector ucExampleFile;
    private System.Windows.Forms.Label lblPreview;
    private System.Windows.Forms.Panel plcTitel;
    private System.Windows.Forms.Panel plcPreview;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabExtensions1;
    private System.Windows.Forms.TabPage tabArea;
    private DataAreaDeterminationControl ucAreaDetermination;
    private System.Windows.Forms.TabPage tabPage;
    private PageDeterminationControl ucPageDetermination;
    private System.Windows.Forms.TabPage tabExtensions2;
    private DirectionExtensionsPanel ucDetermination_AreaExtensions;
    private DirectionExtensionsPanel ucDetermination_AreaExtensions1;
    private System.Windows.Forms.TabPage tabDetermination;
    private System.Windows.Forms.TableLayoutPanel tlpPreview;
    private System.Windows.Forms.RichTextBox rtbHighlighted;
    private PdfPreviewControl ucPreview;
}
