/*
 * Edits one data extraction rule in a tabbed control: each ProcessingRules.RuleType maps to one
 * editor control and, through the tab page Tag, to one tab page. LoadRule pushes the rule into
 * every editor via ShowRule, and UpdateTabs then inserts or removes tab pages using a snapshot
 * built from the General and date-verification editors, while _tabPage remembers which tab to
 * reselect. Editor events lead into EvaluateExampleFile and DetectionTextChanged, which run the
 * current settings against example files and feed the text through the clean-up, verification and
 * formatting editors as a live preview. ValidateRule saves every editor back into the loaded rule
 * and stops at the first editor that rejects it. SetData and SetGeneralRuleChanged must be called
 * before WireEditors, which reads both at that moment.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public sealed partial class RuleEditorControl : UserControl
{
    #region Declarations
    /// <summary>
    /// Rule set and example files; WireEditors and EvaluateExampleFile dereference it, so it must
    /// be set first.
    /// </summary>
    private Data _data;
    /// <summary>
    /// Combined into the General editor's name-changed handler by WireEditors, so it only counts if
    /// set before that call.
    /// </summary>
    private EventHandler<DataExtractionRuleEditor2.NameChangedEventArgs> _generalRuleChanged;
    /// <summary>
    /// Read at event time by _tabPageGeneral_SelectFormFields, so it may be set or replaced at any
    /// point.
    /// </summary>
    private EventHandler<MultipleFormFieldsSelectionEventArgs> _selectFormFields;
    /// <summary>
    /// The rule being edited; null means no rule is loaded. ValidateRule and
    /// EvaluateAndMarkRulesWithDisambiguityIssues write the editors' values into this same object.
    /// </summary>
    private DataExtractionRule _dataExtractionRule;
    /// <summary>
    /// Rule type of the tab the user last chose; LoadRule uses it to reselect an equivalent tab
    /// after the visible tabs are rebuilt.
    /// </summary>
    private ProcessingRules.RuleType _tabPage;
    /// <summary>
    /// True only while ShowTab is adding or removing a page, so the SelectedIndexChanged events
    /// that raises do not overwrite _tabPage.
    /// </summary>
    private bool _initialLoad;
    private Dictionary<ProcessingRules.RuleType, RuleEditorBase> _tabPagesDict;
    /// <summary>
    /// Starts true; cleared by a failed ValidateRule and set again by a later successful one or by
    /// LoadRule(null).
    /// </summary>
    private bool _isValid = true;
    /// <summary>
    /// True while LoadRule runs so data-changed events raised by loading editors skip ValidateRule.
    /// </summary>
    private bool _initialLoad2 = true;
    /// <summary>
    /// Raw text last taken from an example file or editor selection; DetectionTextChanged previews
    /// it.
    /// </summary>
    private string _newValue = string.Empty;
    private string _defaultValue = string.Empty;
    #endregion

    #region Construction
    /// <summary>
    /// The designer sets SetMode(General) on both RuleEditorPanel instances, so the corrections at
    /// the end of this constructor must run after InitializeComponent.
    /// </summary>
    public RuleEditorControl()
    {
        InitializeComponent();

        // One editor per rule type; ValidateRule, ShowRule and the Load handler iterate this map,
        // and the snapshot methods read the General and VerificationForDate entries by key.
        _tabPagesDict = new Dictionary<ProcessingRules.RuleType, RuleEditorBase>
        {
            { ProcessingRules.RuleType.General, _userControlDataExtractionRuleGeneralTab },
            { ProcessingRules.RuleType.DeterminationByPosition, _userControlDataExtractionRuleDeterminationByPositionStepAbstract },
            { ProcessingRules.RuleType.DeterminationByKeyword, _userControlDataExtractionRuleDeterminationByKeywordStepAbstract },
            { ProcessingRules.RuleType.DeterminationByQuery, _userControlDataExtractionRuleDeterminationByQueryStepAbstract },
            { ProcessingRules.RuleType.DeterminationByFormField, _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract },
            { ProcessingRules.RuleType.CleanUp, _userControlDataExtractionRuleLastStepAbstract },
            { ProcessingRules.RuleType.VerificationForText, _userControlDataExtractionRuleVerificationForTextTabPageAbstract },
            { ProcessingRules.RuleType.VerificationForDate, _userControlDataExtractionRuleVerificationForDateTabPage },
            { ProcessingRules.RuleType.VerificationForNumber, _userControlDataExtractionRuleVerificationForNumberTabPageAbstract },
            { ProcessingRules.RuleType.VerificationForQuery, _userControlDataExtractionRuleKeywordPositionStepAbstract },
            { ProcessingRules.RuleType.Format, _userControlDataExtractionRuleFormatting },
        };

        // Each tab page Tag holds its rule type; tpWithRelevantTag_equals and the
        // SelectedIndexChanged handler cast Tag, so every page added to the TabControl needs one.
        _tabPageGeneral.Tag = ProcessingRules.RuleType.General;
        _tabPageDeterminationByPosition.Tag = ProcessingRules.RuleType.DeterminationByPosition;
        _tabPageDeterminationByKeyword.Tag = ProcessingRules.RuleType.DeterminationByKeyword;
        _tabPageDeterminationByQuery.Tag = ProcessingRules.RuleType.DeterminationByQuery;
        _tabPageDeterminationByFormField.Tag = ProcessingRules.RuleType.DeterminationByFormField;
        _tabPageCleanUp.Tag = ProcessingRules.RuleType.CleanUp;
        _tabPageVerificationForText.Tag = ProcessingRules.RuleType.VerificationForText;
        _tabPageVerificationForDate.Tag = ProcessingRules.RuleType.VerificationForDate;
        _tabPageVerificationForNumber.Tag = ProcessingRules.RuleType.VerificationForNumber;
        _tabPageVerificationForQuery.Tag = ProcessingRules.RuleType.VerificationForQuery;
        _tabPageFormat.Tag = ProcessingRules.RuleType.Format;
        // Both panels share the RuleEditorPanel type; these modes distinguish the clean-up panel
        // from the formatting panel.
        _userControlDataExtractionRuleLastStepAbstract.SetMode(ProcessingRules.RuleType.CleanUp);
        _userControlDataExtractionRuleFormatting.SetMode(ProcessingRules.RuleType.Format);
    }
    #endregion

    #region Methods public
    public Data GetData()
    {
        return _data;
    }
    /// <summary>
    /// Must be called before WireEditors, which hands _data.ExampleFiles to the determination
    /// editors.
    /// </summary>
    public void SetData(Data Data)
    {
        _data = Data;
    }
    public EventHandler<DataExtractionRuleEditor2.NameChangedEventArgs> GetGeneralRuleChanged()
    {
        return _generalRuleChanged;
    }
    public void SetGeneralRuleChanged(EventHandler<DataExtractionRuleEditor2.NameChangedEventArgs> value)
    {
        _generalRuleChanged = value;
    }
    public EventHandler<MultipleFormFieldsSelectionEventArgs> GetFormFieldsSelection()
    {
        return _selectFormFields;
    }
    public void SetFormFieldsSelection(EventHandler<MultipleFormFieldsSelectionEventArgs> value)
    {
        _selectFormFields = value;
    }

    /// <summary>
    /// Reflects the last validation outcome only; it is not recomputed here.
    /// </summary>
    public bool GetIsValid()
    {
        return _isValid;
    }
    private void SetIsValid(bool Value)
    {
        _isValid = Value;
    }

    /// <summary>
    /// _tabPage is set too so a later LoadRule keeps the General tab selected.
    /// </summary>
    public void ShowGeneralPage()
    {
        _tabPage = ProcessingRules.RuleType.General;
        _tabControlDataExtraction.SelectedTab = _tabPageGeneral;
    }

    /// <summary>
    /// Order matters: ShowRule first distributes the rule and rebuilds the visible tabs, then the
    /// remembered tab type is mapped onto a tab that still exists, and only then is it selected.
    /// </summary>
    public void LoadRule(DataExtractionRule DataExtractionRule)
    {
        // Suppresses ValidateRule in RuleEditor_DataChanged while editors fire change events
        // during loading.
        _initialLoad2 = true;

        // A non-null rule leaves _isValid at its previous value.
        if (DataExtractionRule == null) { SetIsValid(true); }

        _dataExtractionRule = DataExtractionRule;

        ShowRule();
        if (_dataExtractionRule != null)
        {
            // The position and keyword tabs are alternatives; if the user was on one and the new
            // rule uses the other text determination, the other is chosen instead. Example:
            // keyword tab last selected, rule uses Position on document text, so the position tab
            // is selected.
            if (_tabPage == ProcessingRules.RuleType.DeterminationByKeyword && _dataExtractionRule.General.DataDetermination.GetSourceIsDocumentText() && _dataExtractionRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Position)
            {
                _tabPage = ProcessingRules.RuleType.DeterminationByPosition;
            }
            else if (_tabPage == ProcessingRules.RuleType.DeterminationByPosition && _dataExtractionRule.General.DataDetermination.GetSourceIsDocumentText() && _dataExtractionRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword)
            {
                _tabPage = ProcessingRules.RuleType.DeterminationByKeyword;
            }
            else if (_tabPage == ProcessingRules.RuleType.VerificationForDate || _tabPage == ProcessingRules.RuleType.VerificationForNumber || _tabPage == ProcessingRules.RuleType.VerificationForQuery || _tabPage == ProcessingRules.RuleType.VerificationForText)
            {
                foreach (var TabPage in new[]
                {
                    _tabPageVerificationForDate,
                    _tabPageVerificationForNumber,
                    _tabPageVerificationForQuery,
                    _tabPageVerificationForText,
                })
                {
                    // UpdateTabs shows at most one verification tab because each depends on a
                    // different data type; if several were present, the last in this list would
                    // win.
                    if (_tabControlDataExtraction.TabPages.Contains(TabPage))
                    {
                        _tabPage = (ProcessingRules.RuleType)TabPage.Tag;
                    }
                }
            }

            // Finds the visible page whose Tag equals _tabPage; if that page was removed by
            // UpdateTabs, the current selection stays.
            var selectedTab = _tabControlDataExtraction.TabPages.Cast<TabPage>().FirstOrDefault(tpWithRelevantTag_equals);
            if (selectedTab != null)
            {
                _tabControlDataExtraction.SelectedTab = selectedTab;
            }
        }
        else { _tabControlDataExtraction.SelectedTab = _tabPageGeneral; }

        // Reset at the end so data changes made by the user from now on trigger validation.
        _initialLoad2 = false;
    }

    /// <summary>
    /// Writes every editor, including those on hidden tabs, into the loaded rule before checking,
    /// so the rule is modified even when validation fails.
    /// </summary>
    public bool ValidateRule()
    {
        // No loaded rule counts as invalid but leaves _isValid unchanged.
        if (_dataExtractionRule == null) { return false; }

        foreach (var ruleType in _tabPagesDict.Keys) { _tabPagesDict[ruleType].SaveRule(_dataExtractionRule); }

        // The || chain stops at the first editor whose ContainsRule rejects the rule; that tab is
        // selected and later editors are not checked. Example: if the keyword editor fails,
        // General and Position have passed and Query onwards are skipped.
        if (!CheckDataExtractionRuleTabs(_userControlDataExtractionRuleGeneralTab, _tabPageGeneral)
            || !CheckDataExtractionRuleTabs(_userControlDataExtractionRuleDeterminationByPositionStepAbstract, _tabPageDeterminationByPosition)
            || !CheckDataExtractionRuleTabs(_userControlDataExtractionRuleDeterminationByKeywordStepAbstract, _tabPageDeterminationByKeyword)
            || !CheckDataExtractionRuleTabs(_userControlDataExtractionRuleDeterminationByQueryStepAbstract, _tabPageDeterminationByQuery)
            || !CheckDataExtractionRuleTabs(_userControlDataExtractionRuleDeterminationByFormFieldStepAbstract, _tabPageDeterminationByFormField)
            || !CheckDataExtractionRuleTabs(_userControlDataExtractionRuleLastStepAbstract, _tabPageCleanUp)
            || !CheckDataExtractionRuleTabs(_userControlDataExtractionRuleVerificationForTextTabPageAbstract, _tabPageVerificationForText)
            || !CheckDataExtractionRuleTabs(_userControlDataExtractionRuleVerificationForDateTabPage, _tabPageVerificationForDate)
            || !CheckDataExtractionRuleTabs(_userControlDataExtractionRuleVerificationForNumberTabPageAbstract, _tabPageVerificationForNumber)
            || !CheckDataExtractionRuleTabs(_userControlDataExtractionRuleKeywordPositionStepAbstract, _tabPageVerificationForQuery)
            || !CheckDataExtractionRuleTabs(_userControlDataExtractionRuleFormatting, _tabPageFormat))
        {
            return false;
        }

        SetIsValid(true);
        return true;
    }

    /// <summary>
    /// Each call combines another copy of every handler, so calling it twice makes each handler run
    /// twice. It requires _data to be set and reads GetGeneralRuleChanged only here.
    /// </summary>
    public void WireEditors()
    {
        var queryEditor = _userControlDataExtractionRuleDeterminationByQueryStepAbstract;
        // Text reported by the query editor is copied into the General editor via
        // OnQueryExampleFileChanged.
        queryEditor.SetRegexTextChangedHandler(queryEditor.GetRegexTextChangedHandler() + new EventHandler<StringEventArgs>(OnQueryExampleFileChanged));
        var formFieldEditor = _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract;
        formFieldEditor.SetExampleFileChangedHandler(formFieldEditor.GetExampleFileChangedHandler() + new EventHandler<StringEventArgs>(OnFormFieldExampleFileChanged));

        var generalEditor = _userControlDataExtractionRuleGeneralTab;
        // The General editor gets the whole data set, which
        // EvaluateAndMarkRulesWithDisambiguityIssues and EvaluateExampleFile also read.
        generalEditor.SetRuleData(_data);
        generalEditor.SetNameChangedHandler(generalEditor.GetNameChangedHandler() + GetGeneralRuleChanged());
        generalEditor.SetDataChangedHandler2(generalEditor.GetDataChangedHandler2() + new EventHandler(OnGeneralDataChanged));
        generalEditor.SetSelectionChangedHandler(generalEditor.GetSelectionChangedHandler() + new EventHandler<MultipleFormFieldsSelectionEventArgs>(_tabPageGeneral_SelectFormFields));
        generalEditor.SetApplyHandler(generalEditor.GetApplyHandler() + new EventHandler(OnGeneralApply));
        generalEditor.SetDataTypeChangedHandler(generalEditor.GetDataTypeChangedHandler() + new EventHandler(OnGeneralDataTypeChanged));
        // Two handlers are combined on the same event, so a changed example file in the General
        // editor updates both the query and form-field editors' paths and runs EvaluateExampleFile
        // twice.
        generalEditor.SetExampleFileChangedHandler(generalEditor.GetExampleFileChangedHandler() + new EventHandler<StringEventArgs>(OnGeneralExampleFileChanged));
        generalEditor.SetExampleFileChangedHandler(generalEditor.GetExampleFileChangedHandler() + new EventHandler<StringEventArgs>(OnFormFieldExampleFileChanged));
        generalEditor.SetListChangedHandler(generalEditor.GetListChangedHandler() + new EventHandler(OnExampleDataChanged));

        var dateEditor = _userControlDataExtractionRuleVerificationForDateTabPage;
        dateEditor.SetDataChangedHandler(dateEditor.GetDataChangedHandler() + new EventHandler(OnExampleDataChanged));

        // The four determination editors receive the same example file list from _data.
        _userControlDataExtractionRuleDeterminationByPositionStepAbstract.BindKeywords(_data.ExampleFiles);
        _userControlDataExtractionRuleDeterminationByKeywordStepAbstract.Initialize(_data.ExampleFiles);
        _userControlDataExtractionRuleDeterminationByQueryStepAbstract.WireControls(_data.ExampleFiles);
        _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract.BindFileList(_data.ExampleFiles);

        // Re-shows the current rule now that the editors have their handlers and example files.
        ShowRule();

        // Starts the one-second tick that refreshes the tab titles.
        _timer1.Enabled = true;
    }
    #endregion
    #region Methods private
    #region Methods private Events
    /// <summary>
    /// Skipped in the designer, where _tabPagesDict editors have no meaningful handlers to attach.
    /// </summary>
    private void RuleEditorControl_Load(object sender, EventArgs e)
    {
        if (DesignMode) { return; }

        // Every editor's data change routes through RuleEditor_DataChanged, which validates and
        // refreshes the preview.
        foreach (RuleEditorBase ruleEditor in _tabPagesDict.Values)
        {
            ruleEditor.SetDataChangedHandler(ruleEditor.GetDataChangedHandler() + new EventHandler(RuleEditor_DataChanged));
        }
    }

    private void OnGeneralDataChanged(object sender, EventArgs e)
    {
        EvaluateExampleFile();
    }
    private void OnExampleDataChanged(object sender, EventArgs e)
    {
        EvaluateExampleFile();
    }
    /// <summary>
    /// Handles the query editor's regex-text-changed event; the text goes to the General editor's
    /// data type text.
    /// </summary>
    private void OnQueryExampleFileChanged(object sender, StringEventArgs e)
    {
        _userControlDataExtractionRuleGeneralTab.SetDataTypeText(e.Text);
    }
    /// <summary>
    /// Also subscribed to the General editor's example file event, so the form-field editor follows
    /// the example file chosen there.
    /// </summary>
    private void OnFormFieldExampleFileChanged(object sender, StringEventArgs e)
    {
        _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract.SetFilePath(e.Text);
        EvaluateExampleFile();
    }
    private void OnGeneralExampleFileChanged(object sender, StringEventArgs e)
    {
        _userControlDataExtractionRuleDeterminationByQueryStepAbstract.SetExamplePath(e.Text);
        EvaluateExampleFile();
    }
    /// <summary>
    /// Apply and data type changes can alter which tabs apply, so tabs are rebuilt before the
    /// preview and example evaluation.
    /// </summary>
    private void OnGeneralApply(object sender, EventArgs e)
    {
        UpdateTabs();
        UpdateDeterminationPreview();
        EvaluateExampleFile();
    }
    private void OnGeneralDataTypeChanged(object sender, EventArgs e)
    {
        UpdateTabs();
        UpdateDeterminationPreview();
        EvaluateExampleFile();
        // Only a data type change also checks for rule names that now mix data types.
        EvaluateAndMarkRulesWithDisambiguityIssues();
    }

    /// <summary>
    /// Forwards the General editor's form-field selection to whoever set SetFormFieldsSelection;
    /// nothing happens if none is set.
    /// </summary>
    private void _tabPageGeneral_SelectFormFields(object sender, MultipleFormFieldsSelectionEventArgs e)
    {
        GetFormFieldsSelection()?.Invoke(this, e);
    }

    /// <summary>
    /// During LoadRule only the preview is refreshed; afterwards every change also revalidates and
    /// may move the selection to a failing tab.
    /// </summary>
    private void RuleEditor_DataChanged(object sender, EventArgs e)
    {
        if (!_initialLoad2) { ValidateRule(); }
        DetectionTextChanged();
    }

    /// <summary>
    /// The four selection handlers are subscribed in ShowRule only when a rule is loaded.
    /// </summary>
    private void OnPositionTextSelected(object sender, StringEventArgs e)
    {
        EvaluateFormula(e.Text);
    }
    private void OnKeywordTextSelected(object sender, StringEventArgs e)
    {
        EvaluateFormulaForText(e.Text);
    }
    private void OnQueryTextSelected(object sender, StringEventArgs e)
    {
        EvaluateFormulaForQuery(e.Text);
    }
    private void OnFormFieldTextSelected(object sender, StringEventArgs e)
    {
        EvaluateFormulaForFormField(e.Text);
    }

    /// <summary>
    /// Stores the text and refreshes the preview unconditionally, unlike the EvaluateFormula
    /// variants.
    /// </summary>
    private void DetectionTextChanged(string text)
    {
        _newValue = text;
        DetectionTextChanged();
    }
    /// <summary>
    /// Reads the loaded rule, not the editors' current state, so a determination changed in the
    /// General editor counts only once it has been saved into _dataExtractionRule. With no rule
    /// loaded, the defaults of a new DataExtractionRule decide.
    /// </summary>
    private void EvaluateFormula(string text)
    {
        var general = _dataExtractionRule ?? new DataExtractionRule();
        if (general.General.DataDetermination.GetSourceIsDocumentText() && general.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Position)
        {
            _newValue = text;
            DetectionTextChanged();
        }
    }
    /// <summary>
    /// Same check as EvaluateFormula but accepts only keyword text determination.
    /// </summary>
    private void EvaluateFormulaForText(string text)
    {
        var general = _dataExtractionRule ?? new DataExtractionRule();
        if (general.General.DataDetermination.GetSourceIsDocumentText() && general.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword)
        {
            _newValue = text;
            DetectionTextChanged();
        }
    }
    /// <summary>
    /// Accepts query text only for document text sources whose data type is an HTML or CSV table.
    /// </summary>
    private void EvaluateFormulaForQuery(string text)
    {
        var general = _dataExtractionRule ?? new DataExtractionRule();
        if (general.General.DataDetermination.GetSourceIsDocumentText())
        {
            if (general.General.DataType.Type == DataType.Types.HTMLTable || general.General.DataType.Type == DataType.Types.CSVTable)
            {
                _newValue = text;
                DetectionTextChanged();
            }
        }
    }
    /// <summary>
    /// Form-field selections need no source check and are always previewed.
    /// </summary>
    private void EvaluateFormulaForFormField(string text)
    {
        _newValue = text;
        DetectionTextChanged();
    }
    /// <summary>
    /// Runs _newValue through the clean-up editor, then picks the verification editor by the data
    /// type currently entered in the editors.
    /// </summary>
    private void DetectionTextChanged()
    {
        string result;
        // result is the cleaned-up text used by the text, date and number previews; tables use the
        // raw _newValue instead.
        _userControlDataExtractionRuleLastStepAbstract.LayoutText(_newValue, out result);

        // A fresh rule filled only from the General and date-verification editors, so the preview
        // reflects unsaved edits without altering _dataExtractionRule; the Id is kept when a rule
        // is loaded.
        var dataExtractionRuleInitializedAndChanged = new DataExtractionRule();
        if (_dataExtractionRule != null)
        {
            dataExtractionRuleInitializedAndChanged.General.Id = _dataExtractionRule.General.Id;
        }
        _tabPagesDict[ProcessingRules.RuleType.General].SaveRule(dataExtractionRuleInitializedAndChanged);
        _tabPagesDict[ProcessingRules.RuleType.VerificationForDate].SaveRule(dataExtractionRuleInitializedAndChanged);

        if (dataExtractionRuleInitializedAndChanged.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue)
        {
            // For form-field sources the form-field editor shows the raw value before clean-up.
            _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract.ShowPreviewText(_newValue);
        }

        var dataType = dataExtractionRuleInitializedAndChanged.General.DataType.Type;
        switch (dataType)
        {
            case DataType.Types.Text:
                _userControlDataExtractionRuleVerificationForTextTabPageAbstract.VerifyText(result, dataExtractionRuleInitializedAndChanged);

                // The formatted text returned here is not used further in this method.
                string Formatted;
                _userControlDataExtractionRuleFormatting.LayoutText(result, out Formatted);
                break;
            case DataType.Types.Date:
                _userControlDataExtractionRuleVerificationForDateTabPage.EvaluateText(result, dataExtractionRuleInitializedAndChanged);
                break;
            case DataType.Types.Number:
                _userControlDataExtractionRuleVerificationForNumberTabPageAbstract.UpdateDisplay(result, dataExtractionRuleInitializedAndChanged);
                break;
            // Table types skip clean-up and verify the raw text, matching UpdateTabs, which hides
            // the clean-up tab for tables.
            case DataType.Types.HTMLTable:
            case DataType.Types.CSVTable:
                _userControlDataExtractionRuleKeywordPositionStepAbstract.UpdateValue(_newValue, dataExtractionRuleInitializedAndChanged);
                break;
        }
    }

    /// <summary>
    /// Without a loaded rule only the General editor gets a blank rule; tabs, handlers and previews
    /// are left unchanged.
    /// </summary>
    private void ShowRule()
    {
        if (_dataExtractionRule == null)
        {
            _tabPagesDict[ProcessingRules.RuleType.General].AddRule(new DataExtractionRule());
            return;
        }

        var inititalized = _dataExtractionRule != null;
        var dataExtractionRuleInitializedAndChanged = _dataExtractionRule ?? new DataExtractionRule();

        // Each selection handler is first cleared and then added once, so repeated ShowRule calls
        // do not stack subscriptions; any other handler on these events is dropped too.
        var positionEditor = _userControlDataExtractionRuleDeterminationByPositionStepAbstract;
        positionEditor.SetPathSelectedHandler(null);
        if (inititalized) { positionEditor.SetPathSelectedHandler(positionEditor.GetPathSelectedHandler() + new EventHandler<StringEventArgs>(OnPositionTextSelected)); }
        var keywordEditor = _userControlDataExtractionRuleDeterminationByKeywordStepAbstract;
        keywordEditor.SetTextSelected(null);
        if (inititalized) { keywordEditor.SetTextSelected(keywordEditor.GetTextSelected() + new EventHandler<StringEventArgs>(OnKeywordTextSelected)); }
        var queryEditor = _userControlDataExtractionRuleDeterminationByQueryStepAbstract;
        queryEditor.SetPreviewTextHandler(null);
        if (inititalized) { queryEditor.SetPreviewTextHandler(queryEditor.GetPreviewTextHandler() + new EventHandler<StringEventArgs>(OnQueryTextSelected)); }
        var formFieldEditor = _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract;
        formFieldEditor.set_Submitted(null);
        if (inititalized) { formFieldEditor.set_Submitted(formFieldEditor.Submitted() + new EventHandler<StringEventArgs>(OnFormFieldTextSelected)); }

        // Every editor except the four determination editors gets the rule first, including
        // General.
        foreach (var ruleType in _tabPagesDict.Keys.Except(new[]
        {
            ProcessingRules.RuleType.DeterminationByPosition,
            ProcessingRules.RuleType.DeterminationByKeyword,
            ProcessingRules.RuleType.DeterminationByQuery,
            ProcessingRules.RuleType.DeterminationByFormField,
        }))
        {
            _tabPagesDict[ruleType].AddRule(dataExtractionRuleInitializedAndChanged);
        }

        // Determination editors follow; General gets the rule a second time after them.
        _tabPagesDict[ProcessingRules.RuleType.DeterminationByKeyword].AddRule(dataExtractionRuleInitializedAndChanged);
        _tabPagesDict[ProcessingRules.RuleType.DeterminationByQuery].AddRule(dataExtractionRuleInitializedAndChanged);
        _tabPagesDict[ProcessingRules.RuleType.DeterminationByFormField].AddRule(dataExtractionRuleInitializedAndChanged);
        _tabPagesDict[ProcessingRules.RuleType.General].AddRule(dataExtractionRuleInitializedAndChanged);

        // The position editor gets the rule last, while parented directly to this control instead
        // of its tab page, which UpdateTabs may have removed from the TabControl; it is moved back
        // afterwards so the tab page owns it again.
        var temporaryEditor = _userControlDataExtractionRuleDeterminationByPositionStepAbstract;
        _tabPageDeterminationByPosition.Controls.Remove(temporaryEditor);
        Controls.Add(temporaryEditor);
        _tabPagesDict[ProcessingRules.RuleType.DeterminationByPosition].AddRule(dataExtractionRuleInitializedAndChanged);
        Controls.Remove(temporaryEditor);
        _tabPageDeterminationByPosition.Controls.Add(temporaryEditor);

        // With every editor loaded, the visible tabs, determination preview, example evaluation
        // and data type check are recomputed from them.
        UpdateTabs();
        UpdateDeterminationPreview();
        EvaluateExampleFile();
        EvaluateAndMarkRulesWithDisambiguityIssues();
    }

    /// <summary>
    /// Builds a snapshot from the General and date-verification editors and sends its determination
    /// to one editor: query for tables, keyword for keyword determination, otherwise position.
    /// Non-document-text sources update no editor.
    /// </summary>
    private void UpdateDeterminationPreview()
    {
        var general = new DataExtractionRule();
        _tabPagesDict[ProcessingRules.RuleType.General].SaveRule(general);
        _tabPagesDict[ProcessingRules.RuleType.VerificationForDate].SaveRule(general);
        var dataDetermination = general.General.DataDetermination;
        if (dataDetermination.GetSourceIsDocumentText())
        {
            if (general.General.DataType.Type == DataType.Types.HTMLTable || general.General.DataType.Type == DataType.Types.CSVTable)
            {
                _userControlDataExtractionRuleDeterminationByQueryStepAbstract.ShowSelectedExample(general);
                return;
            }
            if (dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword)
            {
                _userControlDataExtractionRuleDeterminationByKeywordStepAbstract.SetDataDetermination(general.General.DataDetermination);
                return;
            }
            _userControlDataExtractionRuleDeterminationByPositionStepAbstract.SetDetermination(general.General.DataDetermination);
        }
    }

    /// <summary>
    /// Evaluates the current editor settings against example data, chosen by the snapshot's source;
    /// sources not listed below do nothing.
    /// </summary>
    private void EvaluateExampleFile()
    {
        var general = new DataExtractionRule();
        _tabPagesDict[ProcessingRules.RuleType.General].SaveRule(general);
        _tabPagesDict[ProcessingRules.RuleType.VerificationForDate].SaveRule(general);
        var dataDetermination = general.General.DataDetermination;
        string pathOfExampleFile;
        string valueActualSelectedInExampleFile;
        switch (dataDetermination.Source)
        {
            case DataDetermination.Sources.DocumentText:
            case DataDetermination.Sources.OcrText:
                // For document and OCR text the determination editors do the evaluation
                // themselves, with the same priority as UpdateDeterminationPreview: tables, then
                // keyword, then position.
                if (general.General.DataType.Type == DataType.Types.HTMLTable || general.General.DataType.Type == DataType.Types.CSVTable)
                {
                    _userControlDataExtractionRuleDeterminationByQueryStepAbstract.ShowSelectedExample(general);
                }
                else if (dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword)
                {
                    _userControlDataExtractionRuleDeterminationByKeywordStepAbstract.UpdateRule(general);
                }
                else { _userControlDataExtractionRuleDeterminationByPositionStepAbstract.ApplyRule(general); }
                break;
            case DataDetermination.Sources.PDFProperty:
                // Success previews the property value; on failure whatever pathOfExampleFile holds
                // is previewed instead.
                if (dataDetermination.TryGetPDFPropertyValue(out pathOfExampleFile, out valueActualSelectedInExampleFile))
                {
                    DetectionTextChanged(valueActualSelectedInExampleFile);
                }
                else { DetectionTextChanged(pathOfExampleFile); }
                break;
            case DataDetermination.Sources.FileProperty:
                if (dataDetermination.TryGetFilePropertyValue(out pathOfExampleFile, out valueActualSelectedInExampleFile))
                {
                    DetectionTextChanged(valueActualSelectedInExampleFile);
                }
                else { DetectionTextChanged(pathOfExampleFile); }
                break;
            case DataDetermination.Sources.PdfDocument_Attachment:
                // Reads the first example file with every rule in _data, not the file selected in
                // the General editor, and does not allow failed extractions.
                if (_data.ExampleFiles.Any())
                {
                    List<DataExtractionResult> dataExtractionResults;
                    string message;
                    if (DataReader.TryGetDocumentData(new DataReaderConfig { Rules = _data.ExtractionRules, Path = _data.ExampleFiles.First(), ReadFirstOfGroupOnly = false, AllowFailedExtractions = false }, out dataExtractionResults, out message))
                    {
                        // Uses the result whose rule Id matches the edited rule, if any. Tables preview
                        // the text the query runs on rather than the final value.
                        var match = _dataExtractionRule == null ? null : dataExtractionResults.FirstOrDefault(g => g.Rule.General.Id == _dataExtractionRule.General.Id);
                        // No result for the loaded rule, or no rule loaded, leaves the preview
                        // unchanged.
                        if (match == null) { break; }
                        var value = match.Value;
                        if (_dataExtractionRule.General.DataType.Type == DataType.Types.HTMLTable || _dataExtractionRule.General.DataType.Type == DataType.Types.CSVTable)
                        {
                            var td = match.TextForQueryEvaluation;
                            DetectionTextChanged(td);
                        }
                        else
                        {
                            DetectionTextChanged(value);
                        }
                    }
                    else if (!string.IsNullOrEmpty(message))
                    {
                        // A failed read with an empty message leaves the preview unchanged.
                        DetectionTextChanged(message);
                    }
                }
                break;
            case DataDetermination.Sources.PlaceholderValue:
                if (_data.ExampleFiles.Any())
                {
                    List<DataExtractionResult> dataExtractionResults2;
                    string message;
                    // Placeholders can refer to other rules' results, so all rules run against the
                    // General editor's selected file; failed extractions are allowed so one
                    // failing rule does not abort the read.
                    if (!DataReader.TryGetDocumentData(new DataReaderConfig { Rules = _data.ExtractionRules, Path = _userControlDataExtractionRuleGeneralTab.GetSelectedExampleFile(), ReadFirstOfGroupOnly = false, AllowFailedExtractions = true }, out dataExtractionResults2, out message))
                    {
                        DetectionTextChanged(message);
                        return;
                    }

                    string value2 = null;
                    // Any failure message is shown as preview text in place of a value.
                    if (!dataDetermination.TryGetPlaceholderValue(dataExtractionResults2, out message, out value2))
                    {
                        DetectionTextChanged(message);
                        return;
                    }
                    DetectionTextChanged(value2);
                }
                break;
            case DataDetermination.Sources.FormFieldValue:
                if (_data.ExampleFiles.Any())
                {
                    // Only the snapshot rule is read, as a check that the selected file can be
                    // processed; the results themselves are not used.
                    var dataExtractionRules = new DataExtractionRules { Items = new List<DataExtractionRule> { general } };
                    List<DataExtractionResult> dataExtractionResults2;
                    string message;
                    if (!DataReader.TryGetDocumentData(new DataReaderConfig { Rules = dataExtractionRules, Path = _userControlDataExtractionRuleGeneralTab.GetSelectedExampleFile(), ReadFirstOfGroupOnly = false, AllowFailedExtractions = true }, out dataExtractionResults2, out message))
                    {
                        DetectionTextChanged(message);
                        return;
                    }
                    // On a successful read the form-field editor loads its fields from the
                    // selected example file.
                    general.General.DataType.SelectedExampleFile = _userControlDataExtractionRuleGeneralTab.GetSelectedExampleFile();
                    _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract.LoadFromExampleFile(general);
                }
                break;
        }
    }

    /// <summary>
    /// Saves every editor into the loaded rule and compares the data type before and after; only a
    /// changed type continues to the check.
    /// </summary>
    private void EvaluateAndMarkRulesWithDisambiguityIssues()
    {
        if (_dataExtractionRule == null) { return; }
        var dataType = _dataExtractionRule.General.DataType.Type;
        foreach (var ruleType in _tabPagesDict.Keys) { _tabPagesDict[ruleType].SaveRule(_dataExtractionRule); }
        if (dataType == _dataExtractionRule.General.DataType.Type) { return; }

        // Groups the non-table rules in _data by name and keeps names used with more than one data
        // type. Example: two rules named Total, one Number and one Text, give a distinct count of
        // 2, so Total is listed.
        var Name_are_mixed = _data
                            .ExtractionRules
                            .Items
                            .Where(g => g.General.DataType.Type != DataType.Types.HTMLTable && g.General.DataType.Type != DataType.Types.CSVTable)
                            .GroupBy(g => g.General.Name, (name, rules) => new { Name = name, Count = rules.Select(s => s.General.DataType.Type).Distinct().Count() })
                            .Where(gG => gG.Count > 1)
                            .Select(s => s.Name);
        // Any such name produces one informational message; nothing is changed or blocked.
        if (Name_are_mixed.Any())
        {
            MessageBox.Show(ResourceStrings.GetMixedDataTypesText(), ResourceStrings.GetValidationCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
    #endregion
    #region Methods private Calculations
    /// <summary>
    /// Runs every second once WireEditors enables the timer, refreshing each tab title through its
    /// editor's Translate.
    /// </summary>
    private void _timer1_Tick(object sender, EventArgs e)
    {
        try
        {
            SetTabTextIfChanged(_tabPageGeneral, _userControlDataExtractionRuleGeneralTab.Translate(ResourceStrings.GetTabGeneral()));
            SetTabTextIfChanged(_tabPageDeterminationByPosition, _userControlDataExtractionRuleDeterminationByPositionStepAbstract.Translate(ResourceStrings.GetTabDeterminationByPosition()));
            SetTabTextIfChanged(_tabPageDeterminationByKeyword, _userControlDataExtractionRuleDeterminationByKeywordStepAbstract.Translate(ResourceStrings.GetTabDeterminationByKeyword()));
            SetTabTextIfChanged(_tabPageDeterminationByQuery, _userControlDataExtractionRuleDeterminationByKeywordStepAbstract.Translate(ResourceStrings.GetTabDeterminationByQuery()));
            SetTabTextIfChanged(_tabPageDeterminationByFormField, _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract.Translate(ResourceStrings.GetTabDeterminationByFormField()));
            SetTabTextIfChanged(_tabPageCleanUp, _userControlDataExtractionRuleLastStepAbstract.Translate(ResourceStrings.GetTabCleanUp()));
            SetTabTextIfChanged(_tabPageVerificationForText, _userControlDataExtractionRuleVerificationForTextTabPageAbstract.Translate(ResourceStrings.GetTabVerification()));
            SetTabTextIfChanged(_tabPageVerificationForDate, _userControlDataExtractionRuleVerificationForDateTabPage.Translate(ResourceStrings.GetTabVerification()));
            SetTabTextIfChanged(_tabPageVerificationForNumber, _userControlDataExtractionRuleVerificationForNumberTabPageAbstract.Translate(ResourceStrings.GetTabVerification()));
            SetTabTextIfChanged(_tabPageVerificationForQuery, _userControlDataExtractionRuleKeywordPositionStepAbstract.Translate(ResourceStrings.GetTabVerification()));
            SetTabTextIfChanged(_tabPageFormat, _userControlDataExtractionRuleFormatting.Translate(ResourceStrings.GetTabFormat()));
        }
        catch { }
    }
    /// <summary>
    /// Records the user's tab choice as a rule type; selection changes caused by ShowTab inserting
    /// or removing pages are ignored.
    /// </summary>
    private void _tabControlDataExtraction_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!_initialLoad) { _tabPage = (ProcessingRules.RuleType)(_tabControlDataExtraction.SelectedTab.Tag); }
    }
    #endregion
    #region Methods private Configuration - Helpers
    /// <summary>
    /// Rebuilds the tab set from the editors' current data type and determination source. Example:
    /// Text with document text by position gives General, Position, CleanUp, text verification and
    /// Format; an HTML table from document text gives General, Query and query verification.
    /// </summary>
    private void UpdateTabs()
    {
        var general = new DataExtractionRule();
        _tabPagesDict[ProcessingRules.RuleType.General].SaveRule(general);
        _tabPagesDict[ProcessingRules.RuleType.VerificationForDate].SaveRule(general);
        var dataType = general.General.DataType;
        var dataDetermination = general.General.DataDetermination;

        // Target indexes assume the earlier tabs are present; calls run in this order, so a page
        // is inserted relative to those already placed.
        ShowTab(_tabPageDeterminationByPosition, 1, dataDetermination.GetSourceIsDocumentText() && dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Position && dataType.Type != DataType.Types.HTMLTable && dataType.Type != DataType.Types.CSVTable);
        ShowTab(_tabPageDeterminationByKeyword, 1, dataDetermination.GetSourceIsDocumentText() && dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword && dataType.Type != DataType.Types.HTMLTable && dataType.Type != DataType.Types.CSVTable);
        ShowTab(_tabPageDeterminationByQuery, 1, dataDetermination.GetSourceIsDocumentText() && (dataType.Type == DataType.Types.HTMLTable || dataType.Type == DataType.Types.CSVTable));
        ShowTab(_tabPageDeterminationByFormField, 1, dataDetermination.Source == DataDetermination.Sources.FormFieldValue);
        // Clean-up is hidden for tables and attachments; verification tabs also depend on data
        // type, and attachments hide all except query verification.
        ShowTab(_tabPageCleanUp, 2, dataType.Type != DataType.Types.HTMLTable && dataType.Type != DataType.Types.CSVTable && dataDetermination.Source != DataDetermination.Sources.PdfDocument_Attachment);
        ShowTab(_tabPageVerificationForText, 3, dataType.Type == DataType.Types.Text && dataDetermination.Source != DataDetermination.Sources.PdfDocument_Attachment);
        ShowTab(_tabPageVerificationForDate, 3, dataType.Type == DataType.Types.Date && dataDetermination.Source != DataDetermination.Sources.PdfDocument_Attachment);
        ShowTab(_tabPageVerificationForNumber, 3, dataType.Type == DataType.Types.Number && dataDetermination.Source != DataDetermination.Sources.PdfDocument_Attachment);
        ShowTab(_tabPageVerificationForQuery, 2, dataType.Type == DataType.Types.HTMLTable || dataType.Type == DataType.Types.CSVTable);
        ShowTab(_tabPageFormat, 4, dataType.Type == DataType.Types.Text && dataDetermination.Source != DataDetermination.Sources.PdfDocument_Attachment);
    }

    /// <summary>
    /// Adds or removes one page; _currentTabIndex is the preferred position and Setify decides
    /// between showing and hiding.
    /// </summary>
    private void ShowTab(TabPage TabPage, int _currentTabIndex, bool Setify)
    {
        // Flag keeps the SelectedIndexChanged handler from overwriting _tabPage while pages move.
        _initialLoad = true;
        if (Setify)
        {
            // A page already shown keeps its position; only a missing page is inserted.
            if (!_tabControlDataExtraction.TabPages.Contains(TabPage))
            {
                // Lowers the index until it is within Count so Insert cannot go out of range.
                // Example: index 4 with 3 pages becomes 3, appending the page at the end.
                for (; _currentTabIndex > _tabControlDataExtraction.TabPages.Count; --_currentTabIndex) { /* Nothing */ }
                _tabControlDataExtraction.TabPages.Insert(_currentTabIndex, TabPage);
            }
        }
        else
        {
            if (_tabControlDataExtraction.TabPages.Contains(TabPage)) { _tabControlDataExtraction.TabPages.Remove(TabPage); }
        }
        _initialLoad = false;
    }

    /// <summary>
    /// A rejected rule selects that editor's tab and clears _isValid.
    /// </summary>
    private bool CheckDataExtractionRuleTabs(RuleEditorBase typeAbstractForTab, TabPage TabPageWithTag)
    {
        if (!typeAbstractForTab.ContainsRule(_dataExtractionRule))
        {
            _tabControlDataExtraction.SelectedTab = TabPageWithTag;
            SetIsValid(false);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Predicate for LoadRule; the cast assumes every page's Tag holds a rule type, as the
    /// constructor sets.
    /// </summary>
    private bool tpWithRelevantTag_equals(TabPage g)
    {
        return (ProcessingRules.RuleType)(g.Tag) == _tabPage;
    }

    /// <summary>
    /// Assigns only when the text differs, so the one-second timer does not reset unchanged tab
    /// titles.
    /// </summary>
    internal static void SetTabTextIfChanged(TabPage TabPage, string text)
    {
        if (TabPage.Text != text)
        {
            TabPage.Text = text;
        }
    }
    #endregion
    #endregion
}
