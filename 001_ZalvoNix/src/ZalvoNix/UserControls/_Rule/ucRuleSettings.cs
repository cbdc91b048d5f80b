/*
 * Hosts a tab control with one page for each rule settings view, and moves a DataExtractionRule
 * between those views. LoadRule pushes the rule into every view; SaveChanges pulls the values back
 * into the same rule object and then validates each view. Changes in the General view decide which
 * tabs are shown and set off a preview refresh. That preview flows from the active determination
 * source through the clean-up view and on to the verification and format views. A timer refreshes
 * the tab captions, and _loading, _lastSelectedPage and _previewText are shared across all of
 * these handlers.
 */
using ZalvoNix.Classes;
using ZalvoNix.Classes.API;
using static ZalvoNix.Classes.RuleSettings;
using ZalvoNix.Forms.Debugger;
using ZalvoNix.Helpers;
using ZalvoNix.Interfaces;
using ZalvoNix.UserControls._DataExtraction;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using PDFShared.Classes;

namespace ZalvoNix.UserControls._Rule
{
    public partial class ucRuleSettings : UserControl
    {
        #region Properties

        /// <summary>
        /// Null when no rule is loaded; the views are then filled from a fresh default
        /// DataExtractionRule instead.
        /// </summary>
        private DataExtractionRule _currentRule;
        /// <summary>
        /// Remembered across rule loads so that LoadRule can reopen the same tab, or its
        /// counterpart, for the next rule.
        /// </summary>
        private Pages _lastSelectedPage = Pages.General;

        /// <summary>
        /// Starts true, so OnChange events raised before the first LoadRule finishes, including
        /// those from Initialize, do not call SaveChanges.
        /// </summary>
        private bool _loading = true;

        /// <summary>
        /// Holds the raw preview text before clean-up; OnPreviewTextChanged() derives everything
        /// else from it.
        /// </summary>
        private string _previewText = "";
        /// <summary>
        /// Set while tab pages are inserted or removed, so the SelectedIndexChanged events this
        /// causes do not overwrite _lastSelectedPage.
        /// </summary>
        private bool _isUpdatingTabPageVisibility = false;

        /// <summary>
        /// Must be assigned before Initialize, which reads PasswordManager and ExampleFiles from
        /// it; VerifyThatRulesWithSameNameHaveSameDataType also reads ExtractionRules from it.
        /// </summary>
        [Browsable(false)]
        public Data Data { get; set; }

        /// <summary>
        /// Set to false when a view fails validation in SaveChanges, and back to true on a
        /// successful save or on LoadRule(null).
        /// </summary>
        [Browsable(false)]
        public bool SuccessfullySaved { get; private set; } = true;

        /// <summary>
        /// Initialize combines the delegate value held at that moment into vwGeneral, so a handler
        /// assigned afterwards is never forwarded.
        /// </summary>
        [Browsable(false)]
        public EventHandler<ucRuleGeneral.NameChangedEventArgs> OnNameChanged { get; set; }

        /// <summary>
        /// Maps each page to its view so that get, set and OnChange wiring can loop over all ten
        /// views instead of naming each one.
        /// </summary>
        private Dictionary<Pages, IRuleSettingsView> _categorySettings;

        #endregion

        public ucRuleSettings()
        {
            InitializeComponent();
            // vwDeterminationByQuery shares its type with the keyword view, but has its own entry
            // and its own Pages key.
            _categorySettings = new Dictionary<Pages, IRuleSettingsView>()
            {
                { Pages.General, vwGeneral },
                { Pages.DeterminationByPosition, vwDeterminationByPosition },
                { Pages.DeterminationByKeyword, vwDeterminationByKeyword },
                { Pages.DeterminationByQuery, vwDeterminationByQuery },
                { Pages.CleanUp, vwCleanUp },
                { Pages.VerificationForText, vwVerificationForText },
                { Pages.VerificationForDate, vwVerificationForDate },
                { Pages.VerificationForNumber, vwVerificationForNumber },
                { Pages.VerificationForQuery, vwVerificationForQuery },
                { Pages.Format, vwFormat }
            };
            // Tags map a tab page back to its Pages value in LoadRule and
            // tcSettings_SelectedIndexChanged; those casts unbox the Tag, so a page without a Tag
            // would throw.
            tpgGeneral.Tag = Pages.General;
            tpgDeterminationByPosition.Tag = Pages.DeterminationByPosition;
            tpgDeterminationByKeyword.Tag = Pages.DeterminationByKeyword;
            tpgDeterminationByQuery.Tag = Pages.DeterminationByQuery;
            tpgCleanUp.Tag = Pages.CleanUp;
            tpgVerificationForText.Tag = Pages.VerificationForText;
            tpgVerificationForDate.Tag = Pages.VerificationForDate;
            tpgVerificationForNumber.Tag = Pages.VerificationForNumber;
            tpgVerificationForQuery.Tag = Pages.VerificationForQuery;
            tpgFormat.Tag = Pages.Format;


            // The designer sets both ucRuleEditing instances to Pages.General; these assignments
            // make them act as the clean-up view and the format view.
            vwCleanUp.Page = Pages.CleanUp;
            vwFormat.Page = Pages.Format;
        }

        /// <summary>
        /// Makes the next LoadRule open on the General tab instead of the page remembered from the
        /// previous rule.
        /// </summary>
        public void OnRuleAdded()
        {
            _lastSelectedPage = Pages.General;
            tcSettings.SelectedTab = tpgGeneral;
        }

        public void LoadRule(DataExtractionRule newRule)
        {
            _loading = true;
            // With no rule there is nothing left unsaved, so any earlier validation failure is
            // cleared.
            if (newRule == null)
                SuccessfullySaved = true;
            _currentRule = newRule;
            // This also updates tab visibility for the new rule, so the TabPages checks below
            // already reflect it.
            LoadRuleSpecificValues();

            // Keeps the user on the equivalent determination tab when switching between a
            // position-based rule and a keyword-based one, in either direction.
            if (_lastSelectedPage == Pages.DeterminationByKeyword && _currentRule != null && _currentRule.General.DataDetermination.Source == DataDetermination.Sources.DocumentText && _currentRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Position)
            {
                _lastSelectedPage = Pages.DeterminationByPosition;
            }
            else if (_lastSelectedPage == Pages.DeterminationByPosition && _currentRule != null && _currentRule.General.DataDetermination.Source == DataDetermination.Sources.DocumentText && _currentRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword)
            {
                _lastSelectedPage = Pages.DeterminationByKeyword;
            }
            else if (_lastSelectedPage == Pages.VerificationForDate || _lastSelectedPage == Pages.VerificationForNumber || _lastSelectedPage == Pages.VerificationForQuery || _lastSelectedPage == Pages.VerificationForText)
            {
                // Whichever verification tab is present wins; if several were present, the last in
                // the order Date, Number, Query, Text would win. Example: the remembered page is
                // VerificationForText and the new rule is Date-typed, so only
                // tpgVerificationForDate is present and it becomes the remembered page.
                foreach (TabPage tpg in new[] { tpgVerificationForDate, tpgVerificationForNumber, tpgVerificationForQuery, tpgVerificationForText })
                {
                    if (tcSettings.TabPages.Contains(tpg))
                        _lastSelectedPage = (Pages)tpg.Tag;
                }
            }

            // If the remembered page is hidden for this rule, no tab matches and the current
            // selection is left unchanged.
            var tabPage = tcSettings.TabPages.Cast<TabPage>().FirstOrDefault(t => (Pages)t.Tag == _lastSelectedPage);
            if (tabPage != null)
                tcSettings.SelectedTab = tabPage;
            // Cleared only after the tab is selected, so OnChange events raised during loading do
            // not save.
            _loading = false;
        }

        /// <summary>
        /// Writes every view's values into _currentRule before any validation, so the rule holds
        /// them even when false is returned. Views are then checked in a fixed order, and the first
        /// invalid one has its tab selected.
        /// </summary>
        public bool SaveChanges()
        {
            if (_currentRule == null)
                return false;

            foreach (var page in _categorySettings.Keys)
            {
                _categorySettings[page].GetControlValues(_currentRule);
            }

            if (!GetIsValidView(vwGeneral, tpgGeneral))
                return false;

            if (!GetIsValidView(vwDeterminationByPosition, tpgDeterminationByPosition))
                return false;

            if (!GetIsValidView(vwDeterminationByKeyword, tpgDeterminationByKeyword))
                return false;

            if (!GetIsValidView(vwCleanUp, tpgCleanUp))
                return false;

            if (!GetIsValidView(vwVerificationForText, tpgVerificationForText))
                return false;

            if (!GetIsValidView(vwVerificationForDate, tpgVerificationForDate))
                return false;

            if (!GetIsValidView(vwVerificationForNumber, tpgVerificationForNumber))
                return false;

            if (!GetIsValidView(vwVerificationForQuery, tpgVerificationForQuery))
                return false;

            if (!GetIsValidView(vwFormat, tpgFormat))
                return false;

            SuccessfullySaved = true;
            return true;

            // Selects the failing view's tab so the user sees the problem, and records the failure
            // in SuccessfullySaved.
            bool GetIsValidView(IRuleSettingsView view, TabPage tpg)
            {
                if (!view.IsValid(_currentRule))
                {
                    tcSettings.SelectedTab = tpg;
                    SuccessfullySaved = false;
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Must run once after Data is set. It hands shared services to the views, subscribes to
        /// the General view's events, fills the views and starts the caption timer.
        /// </summary>
        public void Initialize()
        {
            vwDeterminationByPosition.PasswordManager = Data.PasswordManager;
            vwDeterminationByKeyword.PasswordManager = Data.PasswordManager;
            vwDeterminationByQuery.PasswordManager = Data.PasswordManager;
            // Together with the subscription on vwGeneral below, keeps the example file chosen for
            // queries the same in the General view and the query determination view.
            vwDeterminationByQuery.OnSelectedExampleFileChanged += OnSelectedExampleFileForQueryResultViewerChanged;

            vwGeneral.ExampleFiles = Data.ExampleFiles;
            vwGeneral.PasswordManager = Data.PasswordManager;
            vwGeneral.OnNameChanged += OnNameChanged;
            vwGeneral.OnSourceChanged += OnSourceChanged;
            vwGeneral.OnDeterminationTypeChanged += OnDeterminationTypeChanged;
            vwGeneral.OnDataTypeChanged += OnDataTypeChanged;
            vwGeneral.OnSelectedExampleFileChanged += OnSelectedExampleFileForQueryConfigChanged;
            vwGeneral.OnQueryChanged += OnQueryChanged;

            vwDeterminationByPosition.Initialize(Data.ExampleFiles);
            vwDeterminationByKeyword.Initialize(Data.ExampleFiles);
            vwDeterminationByQuery.Initialize(Data.ExampleFiles);

            // _currentRule may still be null here, in which case the views show default values.
            LoadRuleSpecificValues();
            tmrUpdate.Enabled = true;
        }

        private void OnSourceChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        private void OnQueryChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        /// <summary>
        /// Only mirrors the file into the General view; no preview refresh is started from this
        /// side.
        /// </summary>
        private void OnSelectedExampleFileForQueryResultViewerChanged(object sender, StringEventArgs e)
        {
            vwGeneral.SetSelectedExampleFileForQuery(e.Text);
        }

        /// <summary>
        /// Also refreshes the preview, because the query result depends on the selected example
        /// file.
        /// </summary>
        private void OnSelectedExampleFileForQueryConfigChanged(object sender, StringEventArgs e)
        {
            vwDeterminationByQuery.SetSelectedExampleFileForQuery(e.Text);
            UpdatePreviewText();
        }

        /// <summary>
        /// Used by UpdatePreviewText for the PDF property, file property and custom data sources,
        /// which compute their value directly.
        /// </summary>
        private void OnPreviewTextChanged(string previewText)
        {
            _previewText = previewText;
            OnPreviewTextChanged();
        }

        /// <summary>
        /// Accepts the position view's preview only when the rule uses document text with position
        /// determination, so a view whose tab is hidden cannot overwrite the preview. The check
        /// reads the saved rule, or a default rule if none is loaded, not the unsaved controls.
        /// </summary>
        private void OnPreviewTextByPositionChanged(string previewText)
        {
            var currentRule = _currentRule ?? new DataExtractionRule();

            if (currentRule.General.DataDetermination.Source == DataDetermination.Sources.DocumentText && currentRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Position)
            {
                _previewText = previewText;
                OnPreviewTextChanged();
            }
        }

        private void OnPreviewTextByKeywordChanged(string previewText)
        {
            var currentRule = _currentRule ?? new DataExtractionRule();

            if (currentRule.General.DataDetermination.Source == DataDetermination.Sources.DocumentText && currentRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword)
            {
                _previewText = previewText;
                OnPreviewTextChanged();
            }

        }

        /// <summary>
        /// Unlike the position and keyword handlers, this tests for a Query or ZugferdQuery data
        /// type instead of the text determination mode.
        /// </summary>
        private void OnPreviewTextByQueryChanged(string previewText)
        {
            var currentRule = _currentRule ?? new DataExtractionRule();

            if (currentRule.General.DataDetermination.Source == DataDetermination.Sources.DocumentText
                && (currentRule.General.DataType.Type == DataType.Types.Query || currentRule.General.DataType.Type == DataType.Types.ZugferdQuery))
            {
                _previewText = previewText;
                OnPreviewTextChanged();
            }
        }

        /// <summary>
        /// Runs the raw text through the clean-up view to get the cleaned text, then routes it by
        /// the data type selected in the General controls, unsaved choices included. Text goes to
        /// both text verification and format. Query types receive the uncleaned _previewText, and
        /// any other type updates nothing.
        /// </summary>
        private void OnPreviewTextChanged()
        {
            vwCleanUp.UpdatePreviewText(_previewText, out string previewText);

            var ruleForTemp = new DataExtractionRule();
            _categorySettings[Pages.General].GetControlValues(ruleForTemp);
            var dataType = ruleForTemp.General.DataType;
            switch (dataType.Type)
            {
                case DataType.Types.Text:
                    vwVerificationForText.UpdatePreviewText(previewText, dataType);
                    vwFormat.UpdatePreviewText(previewText, out _);
                    break;
                case DataType.Types.Date:
                    vwVerificationForDate.UpdatePreviewText(previewText, dataType);
                    break;
                case DataType.Types.Number:
                    vwVerificationForNumber.UpdatePreviewText(previewText, dataType);
                    break;
                case DataType.Types.Query:
                case DataType.Types.ZugferdQuery:
                    vwVerificationForQuery.UpdatePreviewText(_previewText, dataType);
                    break;
            }
        }

        /// <summary>
        /// In design mode the views are not wired. At run time, each view's change saves the rule
        /// unless a load is in progress, and then refreshes the downstream previews.
        /// </summary>
        private void ucRulesManagement_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            foreach (var view in _categorySettings.Values)
            {
                view.OnChange += (se, ea) =>
                {
                    if (!_loading)
                        SaveChanges();
                    OnPreviewTextChanged();
                    return;
                };
            }
        }

        /// <summary>
        /// Detaches earlier preview handlers by assigning null, and reattaches them only when a
        /// real rule is loaded, so a default rule never feeds the preview.
        /// </summary>
        private void LoadRuleSpecificValues()
        {
            var isSavedRule = _currentRule != null;
            var ruleForControl = _currentRule ?? new DataExtractionRule();

            vwDeterminationByPosition.OnPreviewTextChanged = null;
            if (isSavedRule)
                vwDeterminationByPosition.OnPreviewTextChanged += (object s, StringEventArgs e) => { OnPreviewTextByPositionChanged(e.Text); };

            vwDeterminationByKeyword.OnPreviewTextChanged = null;
            if (isSavedRule)
                vwDeterminationByKeyword.OnPreviewTextChanged += (object s, StringEventArgs e) => { OnPreviewTextByKeywordChanged(e.Text); };

            vwDeterminationByQuery.OnPreviewTextChanged = null;
            if (isSavedRule)
                vwDeterminationByQuery.OnPreviewTextChanged += (object s, StringEventArgs e) => { OnPreviewTextByQueryChanged(e.Text); };

            // Values are set in this order: all non-determination views, then keyword, query,
            // General a second time, and position last.
            foreach (Pages page in _categorySettings.Keys.Except(new[] { Pages.DeterminationByPosition, Pages.DeterminationByKeyword, Pages.DeterminationByQuery }))
            {
                _categorySettings[page].SetControlValues(ruleForControl);
            }
            _categorySettings[Pages.DeterminationByKeyword].SetControlValues(ruleForControl);
            _categorySettings[Pages.DeterminationByQuery].SetControlValues(ruleForControl);
            _categorySettings[Pages.General].SetControlValues(ruleForControl);
            // The position view is taken out of its tab page and placed on this control while its
            // values are set, then put back into the tab page.
            var vwDeterminationByPositionTpageBackcolor = vwDeterminationByPosition;
            tpgDeterminationByPosition.Controls.Remove(vwDeterminationByPositionTpageBackcolor);
            Controls.Add(vwDeterminationByPositionTpageBackcolor);
            _categorySettings[Pages.DeterminationByPosition].SetControlValues(ruleForControl);
            Controls.Remove(vwDeterminationByPositionTpageBackcolor);
            tpgDeterminationByPosition.Controls.Add(vwDeterminationByPositionTpageBackcolor);

            // Recomputes tab visibility and the preview from the newly set General values; the
            // data type handler also runs the check on names and data types.
            OnDeterminationTypeChanged(null, EventArgs.Empty);
            OnDataTypeChanged(null, EventArgs.Empty);
        }

        private void OnDeterminationTypeChanged(object sender, EventArgs e)
        {
            UpdateTabPageVisibility();
            UpdatePreviewText();
        }

        private void OnDataTypeChanged(object sender, EventArgs e)
        {
            UpdateTabPageVisibility();
            UpdatePreviewText();
            VerifyThatRulesWithSameNameHaveSameDataType();
        }

        /// <summary>
        /// Builds a throwaway rule from the General controls so that unsaved choices count. For
        /// document text, a query data type takes precedence over keyword and position, and the
        /// chosen view recomputes its text and reports back through its preview handler. The other
        /// sources compute their value here.
        /// </summary>
        private void UpdatePreviewText()
        {
            var ruleForTemp = new DataExtractionRule();
            _categorySettings[Pages.General].GetControlValues(ruleForTemp);
            var dataDetermination = ruleForTemp.General.DataDetermination;
            switch (dataDetermination.Source)
            {
                case DataDetermination.Sources.DocumentText:
                    if (ruleForTemp.General.DataType.Type == DataType.Types.Query || ruleForTemp.General.DataType.Type == DataType.Types.ZugferdQuery)
                    {
                        vwDeterminationByQuery.ForceUpdatePreviewText(ruleForTemp.General.DataType);
                    }
                    else if (dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword)
                    {
                        vwDeterminationByKeyword.ForceUpdatePreviewText(ruleForTemp.General.DataType.Type);
                    }
                    else
                    {
                        vwDeterminationByPosition.ForceUpdatePreviewText(ruleForTemp.General.DataType.Type);
                    }
                    break;
                case DataDetermination.Sources.PDFProperty:
                    // If the property can be read, its output value is shown; otherwise the input
                    // text is shown in its place.
                    if (dataDetermination.TryGetPDFPropertyValue(Data.PasswordManager, out string inputText, out string outputText))
                        OnPreviewTextChanged(outputText);
                    else
                        OnPreviewTextChanged(inputText);
                    break;
                case DataDetermination.Sources.FileProperty:
                    if (dataDetermination.TryGetFilePropertyValue(out inputText, out outputText))
                        OnPreviewTextChanged(outputText);
                    else
                        OnPreviewTextChanged(inputText);
                    break;
                case DataDetermination.Sources.CustomData:
                    OnPreviewTextChanged(dataDetermination.CustomText);
                    break;
            }
        }

        /// <summary>
        /// Copies all views into _currentRule, as SaveChanges does but without validation, and
        /// continues only if the data type has changed. It then groups every extraction rule by
        /// name. Example: two rules named "Total", one Number and one Text, give a group with two
        /// distinct types, and the notice is shown.
        /// </summary>
        private void VerifyThatRulesWithSameNameHaveSameDataType()
        {
            if (_currentRule == null)
                return;
            var lastDataType = _currentRule.General.DataType.Type;
            foreach (var page in _categorySettings.Keys)
            {
                _categorySettings[page].GetControlValues(_currentRule);
            }

            if (lastDataType == _currentRule.General.DataType.Type)
                return;

            if (Data.ExtractionRules.Items.GroupBy(r => r.General.Name, (key, values) => new { Name = key, DistinctTypes = values.Select(v => v.General.DataType.Type).Distinct().Count() }).Where(g => g.DistinctTypes > 1).Select(g => g.Name).Any())
            {
                MessageBox.Show(GlobalStrings.RegelnMitGleichenNamenMüssenDenGleichenDatentypHaben, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Indices place each page at its slot: determination 1, clean-up 2, verification 3, format
        /// 4. Query types have no clean-up page, so their verification uses 2. Example: Text with
        /// keyword gives General, Keyword, CleanUp, VerificationForText, Format.
        /// </summary>
        private void UpdateTabPageVisibility()
        {
            var ruleForTemp = new DataExtractionRule();
            _categorySettings[Pages.General].GetControlValues(ruleForTemp);
            var dataType = ruleForTemp.General.DataType;
            var dataDetermination = ruleForTemp.General.DataDetermination;
            // Position is handled before keyword, so when switching between them the new page is
            // inserted at 1 before the old one is removed.
            UpdateTabPageVisibility(tpgDeterminationByPosition, 1, dataDetermination.Source == DataDetermination.Sources.DocumentText && dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Position && dataType.Type != DataType.Types.Query && dataType.Type != DataType.Types.ZugferdQuery);
            UpdateTabPageVisibility(tpgDeterminationByKeyword, 1, dataDetermination.Source == DataDetermination.Sources.DocumentText && dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword && dataType.Type != DataType.Types.Query && dataType.Type != DataType.Types.ZugferdQuery);
            UpdateTabPageVisibility(tpgDeterminationByQuery, 1, dataDetermination.Source == DataDetermination.Sources.DocumentText && (dataType.Type == DataType.Types.Query || dataType.Type == DataType.Types.ZugferdQuery));
            UpdateTabPageVisibility(tpgCleanUp, 2, dataType.Type != DataType.Types.Query && dataType.Type != DataType.Types.ZugferdQuery);
            UpdateTabPageVisibility(tpgVerificationForText, 3, dataType.Type == DataType.Types.Text);
            UpdateTabPageVisibility(tpgVerificationForDate, 3, dataType.Type == DataType.Types.Date);
            UpdateTabPageVisibility(tpgVerificationForNumber, 3, dataType.Type == DataType.Types.Number);
            UpdateTabPageVisibility(tpgVerificationForQuery, 2, dataType.Type == DataType.Types.Query || dataType.Type == DataType.Types.ZugferdQuery);
            UpdateTabPageVisibility(tpgFormat, 4, dataType.Type == DataType.Types.Text);
        }

        /// <summary>
        /// Inserts the page only if it is absent and removes it only if present, so repeated calls
        /// with the same flag change nothing.
        /// </summary>
        private void UpdateTabPageVisibility(TabPage tpg, int index, bool show)
        {
            _isUpdatingTabPageVisibility = true;
            if (show)
            {
                if (!tcSettings.TabPages.Contains(tpg))
                {
                    // Insert needs an index no greater than Count; the index is lowered once.
                    // Example: with 3 pages and index 4, the page is inserted at 3, which is the
                    // end.
                    if (index > tcSettings.TabPages.Count)
                        index--;
                    tcSettings.TabPages.Insert(index, tpg);
                }
            }
            else
            {
                if (tcSettings.TabPages.Contains(tpg))
                    tcSettings.TabPages.Remove(tpg);
            }
            _isUpdatingTabPageVisibility = false;
        }

        /// <summary>
        /// Fired by tmrUpdate once a second, per the designer. It refreshes every tab caption from
        /// its view's formatted caption and assigns the text only when it differs.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            void UpdateText(TabPage tpg, string text)
            {
                if (tpg.Text != text)
                    tpg.Text = text;
            }

            // Any exception is ignored, so one failing tick leaves the captions unchanged and the
            // next tick tries again.
            try
            {
                UpdateText(tpgGeneral, vwGeneral.GetFormattedCaption(GlobalStrings.Allgemein));
                UpdateText(tpgDeterminationByPosition, vwDeterminationByPosition.GetFormattedCaption(GlobalStrings.DatenermittlungTypPosition));
                UpdateText(tpgDeterminationByKeyword, vwDeterminationByKeyword.GetFormattedCaption(GlobalStrings.DatenermittlungTypSchlüsselwort));
                UpdateText(tpgDeterminationByQuery, vwDeterminationByQuery.GetFormattedCaption(GlobalStrings.DatenermittlungTypAbfrage));
                UpdateText(tpgCleanUp, vwCleanUp.GetFormattedCaption(GlobalStrings.Bereinigung));
                UpdateText(tpgVerificationForText, vwVerificationForText.GetFormattedCaption(GlobalStrings.Verifizierung));
                UpdateText(tpgVerificationForDate, vwVerificationForDate.GetFormattedCaption(GlobalStrings.Verifizierung));
                UpdateText(tpgVerificationForNumber, vwVerificationForNumber.GetFormattedCaption(GlobalStrings.Verifizierung));
                UpdateText(tpgVerificationForQuery, vwVerificationForQuery.GetFormattedCaption(GlobalStrings.Verifizierung));
                UpdateText(tpgFormat, vwFormat.GetFormattedCaption(GlobalStrings.Formatierung));
            }
            catch { }
        }

        /// <summary>
        /// Remembers the page the user picks, so LoadRule can restore it for the next rule;
        /// programmatic inserts and removals are skipped.
        /// </summary>
        private void tcSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isUpdatingTabPageVisibility)
                return;
            _lastSelectedPage = (Pages)tcSettings.SelectedTab.Tag;
        }
    }
}
