public sealed partial class DataExtractionEditor : System.Windows.Forms.UserControl, IDataExtractionRuleEditor, RuleEditorBase {
    /// <summary>
    /// Starts true and is cleared at the end of AddRule. Until then, changes to the file, page or
    /// checkbox do not preview and do not raise DataChanged.
    /// </summary>
    private bool suppressEvents = true;
    /// <summary>
    /// Replaced by AddRule and ApplyRule, and passed to every areaSelection.Preview call;
    /// SaveExtractionRule writes into its argument, not into this field.
    /// </summary>
    private PDFShared.Classes._Data.DataExtractionRule rule = new PDFShared.Classes._Data.DataExtractionRule();
    /// <summary>
    /// Replaced by SetDetermination; AddRule hands it to pageDetermination before the rule's page
    /// settings are loaded.
    /// </summary>
    private PDFShared.Classes._Data.DataDetermination determination = new PDFShared.Classes._Data.DataDetermination();

    public DataExtractionEditor() {
        InitializeComponent();
    }

    #region Events

    /// <summary>
    /// Raised after a file or page change, and from ShowPreview, but in each case only once
    /// suppressEvents is cleared.
    /// </summary>
    private System.EventHandler dataChangedHandler;

    [System.Runtime.CompilerServices.SpecialName()]
    public System.EventHandler GetDataChangedHandler() {
        return dataChangedHandler;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    public void SetDataChangedHandler(System.EventHandler handler) {
        dataChangedHandler = handler;
    }

    /// <summary>
    /// Invoked by ShowPreview with the previewed text, before the suppressEvents check, so it fires
    /// even while AddRule is still running.
    /// </summary>
    private System.EventHandler<PDFShared.Classes.StringEventArgs> pathSelectedHandler;

    public System.EventHandler<PDFShared.Classes.StringEventArgs> GetPathSelectedHandler() {
        return pathSelectedHandler;
    }

    public void SetPathSelectedHandler(System.EventHandler<PDFShared.Classes.StringEventArgs> handler) {
        pathSelectedHandler = handler;
    }

    #endregion

    #region Form

    /// <summary>
    /// In the designer only the resource description from InitializeComponent shows; at run time it
    /// is replaced with the localized one.
    /// </summary>
    private void DataExtractionEditor_Load(object sender, System.EventArgs e) {
        if (DesignMode) {
            return;
        }

        // load defaults
        exampleFileSelector.SetDescription(ResourceStrings.ExampleFileDescription());
    }

    #endregion

    #region Method - Methods of keywords

    /// <summary>
    /// Wires the child controls to this editor; until it runs, file and page changes reach no
    /// handler here. Each handler is combined with any already set rather than replacing it.
    /// </summary>
    public void BindKeywords(System.Collections.Generic.List<System.String> keywords) {

        pageDetermination.SetTextDetermination(PDFShared.Classes._Data.DataDetermination.TextDeterminations.Text);

        // register events
        areaSelection.SetAreaSelectedHandler(areaSelection.GetAreaSelectedHandler() + this.areaSelection_AreaSelected);
        pageDetermination.SetChangedHandler(pageDetermination.GetChangedHandler() + this.pageDetermination_Changed);
        exampleFileSelector.SetKeywords(keywords);
        exampleFileSelector.SetFileSelectedHandler(exampleFileSelector.GetFileSelectedHandler() + this.exampleFileSelector_FileSelected);
    }

    /// <summary>
    /// The path goes into the area selection's determination first so that Preview reads the newly
    /// chosen file.
    /// </summary>
    private void OnExampleFileChanged(string path) {

        if (suppressEvents) {
            return;
        }
        areaSelection.GetDetermination().ExampleFilePath = path;
        areaSelection.Preview(rule);
        GetDataChangedHandler()?.Invoke(this, System.EventArgs.Empty);
    }

    #endregion

    #region Method extraction rule preview

    /// <summary>
    /// On success the extracted text is shown on a light gray background (232,232,232); otherwise
    /// the no-text message gets a reddish tint (243,232,232). Select(0,0) collapses the selection
    /// after colouring so nothing stays highlighted.
    /// </summary>
    private void ShowPreview(string text) {

        GetPathSelectedHandler()?.Invoke(this, new PDFShared.Classes.StringEventArgs { Text = text });

        if (areaSelection.IsExtractionSuccessful()) {

            // indicate success
            richTextBoxPreview.Text = text;
            richTextBoxPreview.Select(0, text.Length);
            richTextBoxPreview.SelectionBackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            richTextBoxPreview.Select(0, 0);
        }
        else
        {
            // indicate error
            richTextBoxPreview.Text = ResourceStrings.NoTextFound();
            richTextBoxPreview.Select(0, richTextBoxPreview.Text.Length);
            richTextBoxPreview.SelectionBackColor = System.Drawing.Color.FromArgb(243, 232, 232);
            richTextBoxPreview.Select(0, 0);
        }

        // Only the display update happens during AddRule; DataChanged waits until loading has
        // finished.
        if (suppressEvents) {
            return;
        }
        GetDataChangedHandler()?.Invoke(this, System.EventArgs.Empty);
    }

    #endregion

    #region Method - Methods of data extraction rule

    private void OnPageDeterminationChanged() {
        if (suppressEvents) {
            return;
        }
        // The page settings are rebuilt from the control and stored before Preview, so the preview
        // uses the new page choice.
        areaSelection.GetDetermination().PageDetermination = pageDetermination.BuildPageDetermination();
        areaSelection.Preview(rule);
        GetDataChangedHandler()?.Invoke(this, System.EventArgs.Empty);
    }

    /// <summary>
    /// Copies the file path and page settings into the given rule; the area is copied only when one
    /// is selected, otherwise the rule keeps its previous area.
    /// </summary>
    public void SaveExtractionRule(PDFShared.Classes._Data.DataExtractionRule extractionRule) {
        extractionRule.DeterminationByPosition.ExampleFilePath = exampleFileSelector.GetFilePath();
        extractionRule.DeterminationByPosition.PageDetermination = pageDetermination.BuildPageDetermination();
        if (areaSelection.IsAreaSelected()) {
            extractionRule.DeterminationByPosition.AreaDetermination = areaSelection.GetDetermination().AreaDetermination;
        }
    }

    public void SaveRule(PDFShared.Classes._Data.DataExtractionRule extractionRule) => SaveExtractionRule(extractionRule);

    public void AddRule(PDFShared.Classes._Data.DataExtractionRule extractionRule) {

        // use current data
        rule = extractionRule;

        // The current determination is handed over before the page settings load, and
        // ApplyDetermination pushes it again after the area is loaded.
        pageDetermination.SetDetermination(determination);
        pageDetermination.LoadPageDetermination(extractionRule.DeterminationByPosition.PageDetermination);
        areaSelection.LoadDetermination(extractionRule.DeterminationByPosition);
        // The selector's path overrides whatever path LoadDetermination brought in, so the preview
        // below uses the file shown in the selector.
        areaSelection.GetDetermination().ExampleFilePath = exampleFileSelector.GetFilePath();
        ApplyDetermination();
        areaSelection.SetShowAllText(false);
        // If the box was checked, this raises CheckedChanged, but with suppressEvents still true
        // only the icon and caption change and no preview runs.
        checkBoxShowText.Checked = false;

        // preview rule when example document is available, but don't invoke SaveExtractionRule
        if (!string.IsNullOrWhiteSpace(areaSelection.GetDetermination().ExampleFilePath)) {
            areaSelection.Preview(rule);
        }
        // Cleared only after the preview, so a preview reported during this call does not raise
        // DataChanged; with a blank path too, so later changes preview and are reported.
        suppressEvents = false;
    }

    /// <summary>
    /// Reports every rule as handled by this editor.
    /// </summary>
    public bool ContainsRule(PDFShared.Classes._Data.DataExtractionRule extractionRule) {
        return true;
    }

    /// <summary>
    /// Returns the text unchanged.
    /// </summary>
    public string Translate(string text) {
        return text;
    }

    /// <summary>
    /// Unlike AddRule, this previews immediately, without checking suppressEvents or whether an
    /// example path is set.
    /// </summary>
    public void ApplyRule(PDFShared.Classes._Data.DataExtractionRule extractionRule) {
        // use current data
        rule = extractionRule;
        areaSelection.Preview(rule);
    }

    #endregion

    #region Method - Methods of text display

    private void checkBoxShowText_CheckedChanged(object sender, System.EventArgs e) {
        // Bitmap55 marks the checked state and Bitmap56 the unchecked one, matching the image set
        // in InitializeComponent.
        checkBoxShowText.Image = checkBoxShowText.Checked ? ImageResources.GetBitmap55() : ImageResources.GetBitmap56();
        checkBoxShowText.Text = checkBoxShowText.Checked ? ResourceStrings.HideText() : ResourceStrings.ShowText();

        if (suppressEvents) {
            return;
        }
        // The show-all setting must be set before Preview so that the refreshed preview reflects
        // it.
        areaSelection.SetShowAllText(checkBoxShowText.Checked);
        areaSelection.Preview(rule);
    }

    #endregion

    #region Method - Methods of data determination

    public void SetDetermination(PDFShared.Classes._Data.DataDetermination dataDetermination) {
        determination = dataDetermination;
        // Re-applies at once so the page control matches the new determination without waiting for
        // AddRule.
        ApplyDetermination();
    }

    private void ApplyDetermination() {
        pageDetermination.UpdateDetermination(determination);
    }

    #endregion

    #region Events

    private void areaSelection_AreaSelected(object sender, AreaSelectionControl.AreaSelectedEventArgs e) {
        // Every area selection result, successful or not, is routed through ShowPreview.
        ShowPreview(e.GetText());
    }

    private void pageDetermination_Changed(object sender, System.EventArgs e) {
        OnPageDeterminationChanged();
    }

    private void exampleFileSelector_FileSelected(object sender, PDFShared.Classes.StringEventArgs e) {
        OnExampleFileChanged(e.Text);
    }

    #endregion
}
