/*
 * Hosts a set of tabbed editors for one data extraction rule: a general page plus determination,
 * clean-up, verification and format pages, each shown or hidden to fit the rule's source and data
 * type. The host sets DocumentData and SourceChanged, calls InitializeBindings to bind the editors
 * to the example files, then calls LoadRule for each rule. LoadRule hands the rule to every editor
 * through Add, and editors fill a rule from their state through Update. On each editor change, a
 * scratch rule is filled from the General and VerificationForDate editors; it decides which tabs
 * are visible, feeds the determination editor in use, and recomputes the example text that the
 * clean-up, verification and format previews render. ValidateRule writes every mapped editor into
 * the current rule, carries a rename over to other rules, and selects the first tab whose editor
 * rejects the rule.
 */
using DevExpress.Data;
using DevExpress.Utils;
using Newtonsoft.Json;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using Patagames.Pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RuleEditorKinds = Enumerations;
using Timer = System.Windows.Forms.Timer;

public sealed class ExtractionRuleTabsControl : UserControl
{
	private Data documentData;

	/// <summary>
	/// Only passed on to generalControl.NameChanged when InitializeBindings runs, so it has to be
	/// assigned before that call.
	/// </summary>
	private EventHandler<GeneralRuleControl.NameChangedEventArgs> sourceChanged;

	private EventHandler<MultipleFormFieldsSelectionEventArgs> formFieldsSelected;

	/// <summary>
	/// The rule being edited, or null. ValidateRule and CheckDataTypeConsistency write editor state
	/// into it, while the preview paths only ever fill fresh scratch rules.
	/// </summary>
	private DataExtractionRule currentRule;

	/// <summary>
	/// The category of the tab the user last chose. It outlives LoadRule so the next rule can open
	/// on a matching tab, and UpdateZoomBar uses it to pick the editor that gets the zoom bar.
	/// </summary>
	private RuleEditorKinds.RuleCategory selectedCategory;

	/// <summary>
	/// Set while UpdateTab inserts or removes pages, so that the SelectedIndexChanged events this
	/// raises do not overwrite selectedCategory.
	/// </summary>
	private bool updatingTabs;

	/// <summary>
	/// Maps each category to the editor that loads and writes that part of a rule; the constructor
	/// fills it with thirteen entries.
	/// </summary>
	private Dictionary<RuleEditorKinds.RuleCategory, IExtractionRuleStore> editors;

	private ZoomBar zoomBar;

	private IContainer components;

	private TabControl tabControl;

	private TabPage tabGeneral;

	private TabPage tabPosition;

	private TabPage tabKeyword;

	private TabPage tabCleanUp;

	private TabPage tabVerificationText;

	private TabPage tabFormat;

	private GeneralRuleControl generalControl;

	private DataExtractionControl positionControl;

	private KeywordDeterminationControl keywordControl;

	private TabPage tabTextOfPages;

	private ExtractionRuleEditor textOfPagesControl;

	/// <summary>
	/// Started by InitializeBindings and ticks every 1000 ms (interval set in InitializeComponent)
	/// to refresh the tab titles.
	/// </summary>
	private Timer translationTimer;

	private RuleEditorPanel cleanUpControl;

	private TextVerificationControl textVerificationControl;

	private RuleEditorPanel formatControl;

	private TabPage tabVerificationDate;

	private DateRuleEditor dateVerificationControl;

	private TabPage tabVerificationNumber;

	private NumberVerificationEditor2 numberVerificationControl;

	private TabPage tabVerificationQuery;

	private RuleValueControl queryVerificationControl;

	private TabPage tabQuery;

	private DataRuleEditorControl queryControl;

	private TabPage tabFormField;

	private DataRuleEditor formFieldControl;

	private TabPage tabFormatDate;

	private DateFormatEditor dateFormatControl;

	private TabPage tabFormatNumber;

	private NumberFormatEditor numberFormatControl;

	/// <summary>
	/// False once ValidateRule finds an editor that rejects the rule; reset to true by a successful
	/// ValidateRule or by LoadRule(null).
	/// </summary>
	private bool isValid = true;

	/// <summary>
	/// The rule name as of the last load or validation, used by PropagateNameChange to detect a
	/// rename and find the references to replace.
	/// </summary>
	private string previousRuleName = string.Empty;

	/// <summary>
	/// Starts true so that editor changes raised before the first LoadRule completes do not run
	/// ValidateRule; LoadRule sets it for the duration of the load.
	/// </summary>
	private bool loading = true;

	/// <summary>
	/// The raw example value last produced for the current determination; UpdatePreviews runs it
	/// through clean-up before the verification and format previews.
	/// </summary>
	private string exampleText = string.Empty;

	private string formattedText = string.Empty;

	public ExtractionRuleTabsControl()
	{
		InitializeComponent();
		// The designer fields must exist before they are put in the map, which is why
		// InitializeComponent runs first.
		editors = new Dictionary<RuleEditorKinds.RuleCategory, IExtractionRuleStore>
		{
			{ RuleEditorKinds.RuleCategory.General, generalControl },
			{ RuleEditorKinds.RuleCategory.DeterminationByPosition, positionControl },
			{ RuleEditorKinds.RuleCategory.DeterminationByKeyword, keywordControl },
			{ RuleEditorKinds.RuleCategory.DeterminationByTextOfPages, textOfPagesControl },
			{ RuleEditorKinds.RuleCategory.DeterminationByQuery, queryControl },
			{ RuleEditorKinds.RuleCategory.DeterminationByFormField, formFieldControl },
			{ RuleEditorKinds.RuleCategory.CleanUp, cleanUpControl },
			{ RuleEditorKinds.RuleCategory.VerificationForText, textVerificationControl },
			{ RuleEditorKinds.RuleCategory.VerificationForDate, dateVerificationControl },
			{ RuleEditorKinds.RuleCategory.VerificationForNumber, numberVerificationControl },
			{ RuleEditorKinds.RuleCategory.VerificationForQuery, queryVerificationControl },
			{ RuleEditorKinds.RuleCategory.Format, formatControl },
			{ RuleEditorKinds.RuleCategory.FormatForDate, dateFormatControl }
			// No editor of this part edits a number format (its tab holds a second number-verification
			// editor), so FormatForNumber has no entry: that copy would overwrite the verification tab's edits.
		};
		// Each tab's Tag holds its category so that SelectKind, LoadRule and
		// TabControl_SelectedIndexChanged can map a page back to a category. Every page added in
		// InitializeComponent gets one here.
		tabGeneral.Tag = RuleEditorKinds.RuleCategory.General;
		tabPosition.Tag = RuleEditorKinds.RuleCategory.DeterminationByPosition;
		tabKeyword.Tag = RuleEditorKinds.RuleCategory.DeterminationByKeyword;
		tabTextOfPages.Tag = RuleEditorKinds.RuleCategory.DeterminationByTextOfPages;
		tabQuery.Tag = RuleEditorKinds.RuleCategory.DeterminationByQuery;
		tabFormField.Tag = RuleEditorKinds.RuleCategory.DeterminationByFormField;
		tabCleanUp.Tag = RuleEditorKinds.RuleCategory.CleanUp;
		tabVerificationText.Tag = RuleEditorKinds.RuleCategory.VerificationForText;
		tabVerificationDate.Tag = RuleEditorKinds.RuleCategory.VerificationForDate;
		tabVerificationNumber.Tag = RuleEditorKinds.RuleCategory.VerificationForNumber;
		tabVerificationQuery.Tag = RuleEditorKinds.RuleCategory.VerificationForQuery;
		tabFormat.Tag = RuleEditorKinds.RuleCategory.Format;
		tabFormatDate.Tag = RuleEditorKinds.RuleCategory.FormatForDate;
		// Both format tabs start with the same localized title; the translation timer later
		// replaces each through its editor's Translate.
		tabFormatDate.Text = LocalizedStrings.LocalizedText482();
		tabFormatNumber.Tag = RuleEditorKinds.RuleCategory.FormatForNumber;
		tabFormatNumber.Text = LocalizedStrings.LocalizedText482();
		// InitializeComponent sets Mode to General on both panels; these lines override it, since
		// the same RuleEditorPanel type serves the clean-up and the format tabs and is told apart
		// only by Mode.
		cleanUpControl.Mode = RuleEditorKinds.RuleCategory.CleanUp;
		formatControl.Mode = RuleEditorKinds.RuleCategory.Format;
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Data DocumentData
	{
		get
		{
			return documentData;
		}
		set
		{
			documentData = value;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public EventHandler<GeneralRuleControl.NameChangedEventArgs> SourceChanged
	{
		get
		{
			return sourceChanged;
		}
		set
		{
			sourceChanged = value;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public EventHandler<MultipleFormFieldsSelectionEventArgs> FormFieldsSelected
	{
		get
		{
			return formFieldsSelected;
		}
		set
		{
			formFieldsSelected = value;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsValid
	{
		get
		{
			return isValid;
		}
		private set
		{
			isValid = value;
		}
	}

	// The rule dialog adds a rule to the list only once the panel is bound to the document data.
	public bool IsInitialized => generalControl.SourceData != null;

	/// <summary>
	/// Sets selectedCategory as well as the tab, so the next LoadRule does not restore a previously
	/// chosen determination or verification tab.
	/// </summary>
	public void ResetToGeneral()
	{
		selectedCategory = RuleEditorKinds.RuleCategory.General;
		tabControl.SelectedTab = tabGeneral;
	}

	/// <summary>
	/// Returns false without changing anything when no visible page carries the requested category,
	/// for example a verification tab that UpdateTabs hid for the current data type.
	/// </summary>
	public bool SelectKind(RuleEditorKinds.RuleCategory kind)
	{
		TabPage tabPage = tabControl.TabPages.Cast<TabPage>().FirstOrDefault(delegate(TabPage page)
		{
			RuleEditorKinds.RuleCategory result;
			object tag = page.Tag;
			if (tag is RuleEditorKinds.RuleCategory)
			{
				result = (RuleEditorKinds.RuleCategory)tag;
				return result == kind;
			}
			return false;
		});
		if (tabPage == null)
		{
			return false;
		}
		tabControl.SelectedTab = tabPage;
		selectedCategory = kind;
		// Processes queued window messages before returning, so the switch to the new page has
		// been handled when the caller continues.
		Application.DoEvents();
		return true;
	}

	/// <summary>
	/// Uses the editor's Contains check against the current rule. On failure it brings that
	/// editor's tab to the front so the user sees the problem, and marks the whole control invalid.
	/// </summary>
	private bool ValidateEditor(IExtractionRuleStore editor, TabPage tabPage)
	{
		if (!editor.Contains(currentRule))
		{
			tabControl.SelectedTab = tabPage;
			IsValid = false;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Loading a null rule counts as valid and leaves only the general editor fed with a blank
	/// rule. The loading flag keeps the change events raised by LoadEditors from triggering
	/// validation.
	/// </summary>
	public void LoadRule(DataExtractionRule rule)
	{
		loading = true;
		if (rule == null)
		{
			IsValid = true;
		}
		currentRule = rule;
		previousRuleName = rule?.General.Name ?? string.Empty;
		LoadEditors();
		if (currentRule != null)
		{
			// When a determination tab was last in use, the new rule opens on the determination
			// tab that fits it. For example, a document-text rule using Keyword selects
			// DeterminationByKeyword even if the position tab was open. If nothing matches, the
			// previous category stays and may have no visible tab.
			if (selectedCategory == RuleEditorKinds.RuleCategory.DeterminationByKeyword || selectedCategory == RuleEditorKinds.RuleCategory.DeterminationByTextOfPages || selectedCategory == RuleEditorKinds.RuleCategory.DeterminationByPosition)
			{
				if (currentRule.General.DataDetermination.GetSourceIsDocumentText() && currentRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Position)
				{
					selectedCategory = RuleEditorKinds.RuleCategory.DeterminationByPosition;
				}
				else if (currentRule.General.DataDetermination.GetSourceIsDocumentTextOnly() && currentRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.TextOfPages)
				{
					selectedCategory = RuleEditorKinds.RuleCategory.DeterminationByTextOfPages;
				}
				else if (currentRule.General.DataDetermination.GetSourceIsDocumentText() && currentRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword)
				{
					selectedCategory = RuleEditorKinds.RuleCategory.DeterminationByKeyword;
				}
			}
			else if (selectedCategory == RuleEditorKinds.RuleCategory.VerificationForDate || selectedCategory == RuleEditorKinds.RuleCategory.VerificationForNumber || selectedCategory == RuleEditorKinds.RuleCategory.VerificationForQuery || selectedCategory == RuleEditorKinds.RuleCategory.VerificationForText)
			{
				// At most one verification tab is visible at a time, since UpdateTabs ties each to
				// a different data type. The loop therefore switches to whichever verification
				// page the new rule shows; if several were present, the last in this array would
				// win.
				TabPage[] array = new TabPage[] { tabVerificationDate, tabVerificationNumber, tabVerificationQuery, tabVerificationText };
				foreach (TabPage tabPage in array)
				{
					if (tabControl.TabPages.Contains(tabPage))
					{
						selectedCategory = (RuleEditorKinds.RuleCategory)tabPage.Tag;
					}
				}
			}
			// The cast is unguarded because every page carries a category Tag. A category whose
			// tab is hidden yields null, and the current selection is left as it is.
			TabPage tabPage2 = tabControl.TabPages.Cast<TabPage>().FirstOrDefault((TabPage page) => (RuleEditorKinds.RuleCategory)page.Tag == selectedCategory);
			if (tabPage2 != null)
			{
				tabControl.SelectedTab = tabPage2;
			}
		}
		else
		{
			tabControl.SelectedTab = tabGeneral;
		}
		loading = false;
	}

	/// <summary>
	/// Returns false with IsValid unchanged when no rule is loaded. Otherwise the rule is first
	/// filled from all mapped editors, including those on hidden tabs, before anything is checked.
	/// </summary>
	public bool ValidateRule()
	{
		if (currentRule == null)
		{
			return false;
		}
		foreach (RuleEditorKinds.RuleCategory key in editors.Keys)
		{
			editors[key].Update(currentRule);
		}
		// Runs after the editors' Update so that currentRule already carries the new name that is
		// compared with previousRuleName.
		PropagateNameChange();
		// The checks run in tab order and stop at the first failure, so only the earliest failing
		// tab is selected and later editors are not checked.
		if (!ValidateEditor(generalControl, tabGeneral) || !ValidateEditor(positionControl, tabPosition) || !ValidateEditor(keywordControl, tabKeyword) || !ValidateEditor(textOfPagesControl, tabTextOfPages) || !ValidateEditor(cleanUpControl, tabCleanUp) || !ValidateEditor(textVerificationControl, tabVerificationText) || !ValidateEditor(dateVerificationControl, tabVerificationDate) || !ValidateEditor(numberVerificationControl, tabVerificationNumber) || !ValidateEditor(queryVerificationControl, tabVerificationQuery) || !ValidateEditor(formatControl, tabFormat) || !ValidateEditor(dateFormatControl, tabFormatDate) || !ValidateEditor(numberFormatControl, tabFormatNumber))
		{
			return false;
		}
		IsValid = true;
		return true;
	}

	/// <summary>
	/// Keeps references to this rule consistent across a rename. For example, after renaming
	/// "Total" to "Sum", another rule whose placeholder group name is "Total" becomes "Sum", and
	/// custom text containing the old name between the two fixed markers has every such occurrence
	/// replaced. The current rule itself is skipped.
	/// </summary>
	private void PropagateNameChange()
	{
		if (currentRule == null || DocumentData?.ExtractionRules?.Items == null)
		{
			return;
		}
		string text = currentRule.General.Name ?? string.Empty;
		// With no earlier name, which is the case for a newly created rule, or an unchanged name,
		// there is nothing to rewrite; only the baseline is updated.
		if (string.IsNullOrEmpty(previousRuleName) || text == previousRuleName)
		{
			previousRuleName = text;
			return;
		}
		// The old and new names are wrapped in the same two fixed markers, so only marked
		// references in custom text are replaced, not every occurrence of the plain name.
		string obj = EncodedStrings.Get(25299446) + previousRuleName + EncodedStrings.Get(25299841);
		string newValue = EncodedStrings.Get(25299446) + text + EncodedStrings.Get(25299841);
		foreach (DataExtractionRule item in DocumentData.ExtractionRules.Items)
		{
			if (item == currentRule)
			{
				continue;
			}
			DataDetermination dataDetermination = item.General.DataDetermination;
			if (dataDetermination.Source == DataDetermination.Sources.PlaceholderValue && dataDetermination.PlacholderGroupName == previousRuleName)
			{
				dataDetermination.PlacholderGroupName = text;
			}
			if (dataDetermination.Source == DataDetermination.Sources.CustomData && !string.IsNullOrEmpty(dataDetermination.CustomText) && dataDetermination.CustomText.Contains(obj))
			{
				dataDetermination.CustomText = dataDetermination.CustomText.Replace(obj, newValue);
			}
		}
		previousRuleName = text;
	}

	/// <summary>
	/// Requires DocumentData to be set, since every determination editor is bound to its example
	/// files here. Assigning generalControl.SourceData is what makes IsInitialized true. Handlers
	/// are added with Delegate.Combine, so calling this twice would subscribe them twice.
	/// </summary>
	public void InitializeBindings()
	{
		queryControl.TextExtracted = (EventHandler<StringEventArgs>)Delegate.Combine(queryControl.TextExtracted, new EventHandler<StringEventArgs>(OnQueryTextExtracted));
		formFieldControl.ExampleTextChanged = (EventHandler<StringEventArgs>)Delegate.Combine(formFieldControl.ExampleTextChanged, new EventHandler<StringEventArgs>(OnFormFieldExampleTextChanged));
		generalControl.SourceData = DocumentData;
		// Delegate.Combine copies the current SourceChanged delegate, so assigning SourceChanged
		// after this call has no effect on generalControl.
		generalControl.NameChanged = (EventHandler<GeneralRuleControl.NameChangedEventArgs>)Delegate.Combine(generalControl.NameChanged, SourceChanged);
		generalControl.DataDeterminationChanged = (EventHandler)Delegate.Combine(generalControl.DataDeterminationChanged, new EventHandler(OnDataDeterminationChanged));
		generalControl.FormFieldsSelected = (EventHandler<MultipleFormFieldsSelectionEventArgs>)Delegate.Combine(generalControl.FormFieldsSelected, new EventHandler<MultipleFormFieldsSelectionEventArgs>(OnFormFieldsSelected));
		generalControl.DeterminationChanged = (EventHandler)Delegate.Combine(generalControl.DeterminationChanged, new EventHandler(OnDeterminationChanged));
		generalControl.DataTypeChanged = (EventHandler)Delegate.Combine(generalControl.DataTypeChanged, new EventHandler(OnDataTypeChanged));
		// ExampleFileChanged gets two handlers, invoked in this order: the query editor receives
		// the new text first, then the form-field editor replaces its text. Each handler refreshes
		// the preview.
		generalControl.ExampleFileChanged = (EventHandler<StringEventArgs>)Delegate.Combine(generalControl.ExampleFileChanged, new EventHandler<StringEventArgs>(OnGeneralExampleFileChanged));
		generalControl.ExampleFileChanged = (EventHandler<StringEventArgs>)Delegate.Combine(generalControl.ExampleFileChanged, new EventHandler<StringEventArgs>(OnFormFieldExampleTextChanged));
		generalControl.ExampleFilesChanged = (EventHandler)Delegate.Combine(generalControl.ExampleFilesChanged, new EventHandler(OnRefreshRequested));
		dateVerificationControl.RuleChanged = (EventHandler)Delegate.Combine(dateVerificationControl.RuleChanged, new EventHandler(OnRefreshRequested));
		dateFormatControl.FormatChanged = (EventHandler)Delegate.Combine(dateFormatControl.FormatChanged, new EventHandler(OnRefreshRequested));
		numberFormatControl.RuleChanged = (EventHandler)Delegate.Combine(numberFormatControl.RuleChanged, new EventHandler(OnRefreshRequested));
		positionControl.SetAvailableTexts(DocumentData.ExampleFiles);
		keywordControl.BindControls(DocumentData.ExampleFiles);
		textOfPagesControl.BindSources(DocumentData.ExampleFiles);
		queryControl.SetCandidates(DocumentData.ExampleFiles);
		formFieldControl.BindFileItems(DocumentData.ExampleFiles);
		LoadEditors();
		// Enabling the timer only here means tab titles are not translated until the control is
		// bound.
		translationTimer.Enabled = true;
	}

	private void OnDataDeterminationChanged(object sender, EventArgs e)
	{
		RefreshPreview();
	}

	private void OnFormFieldsSelected(object sender, MultipleFormFieldsSelectionEventArgs e)
	{
		FormFieldsSelected?.Invoke(this, e);
	}

	/// <summary>
	/// Every editor change refreshes the previews. Validation is skipped while LoadRule is running,
	/// so loading a rule cannot switch tabs or clear IsValid.
	/// </summary>
	private void OnEditorChanged(object sender, EventArgs e)
	{
		if (!loading)
		{
			ValidateRule();
		}
		UpdatePreviews();
	}

	private void OnRefreshRequested(object sender, EventArgs e)
	{
		RefreshPreview();
	}

	private void OnQueryTextExtracted(object sender, StringEventArgs e)
	{
		generalControl.SetExampleFile(e.Text);
	}

	private void OnFormFieldExampleTextChanged(object sender, StringEventArgs e)
	{
		formFieldControl.ReplaceText(e.Text);
		RefreshPreview();
	}

	private void OnGeneralExampleFileChanged(object sender, StringEventArgs e)
	{
		queryControl.SetInputText(e.Text);
		RefreshPreview();
	}

	private void SetExampleText(string text)
	{
		exampleText = text;
		UpdatePreviews();
	}

	/// <summary>
	/// Accepts text from the position editor only while the rule's determination is document text
	/// by position, so a stale event from a hidden editor cannot replace the example. With no rule
	/// loaded, the defaults of a new rule decide.
	/// </summary>
	private void ApplyPositionText(string text)
	{
		DataExtractionRule dataExtractionRule = currentRule ?? new DataExtractionRule();
		if (dataExtractionRule.General.DataDetermination.GetSourceIsDocumentText() && dataExtractionRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Position)
		{
			exampleText = text;
			UpdatePreviews();
		}
	}

	/// <summary>
	/// The same guard as ApplyPositionText, but for the Keyword determination.
	/// </summary>
	private void ApplyKeywordText(string text)
	{
		DataExtractionRule dataExtractionRule = currentRule ?? new DataExtractionRule();
		if (dataExtractionRule.General.DataDetermination.GetSourceIsDocumentText() && dataExtractionRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword)
		{
			exampleText = text;
			UpdatePreviews();
		}
	}

	/// <summary>
	/// Unlike position and keyword, this uses GetSourceIsDocumentTextOnly, matching the condition
	/// under which UpdateTabs shows the text-of-pages tab.
	/// </summary>
	private void ApplyTextOfPagesText(string text)
	{
		DataExtractionRule dataExtractionRule = currentRule ?? new DataExtractionRule();
		if (dataExtractionRule.General.DataDetermination.GetSourceIsDocumentTextOnly() && dataExtractionRule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.TextOfPages)
		{
			exampleText = text;
			UpdatePreviews();
		}
	}

	/// <summary>
	/// Query text is accepted for either query data type as long as the source is document text,
	/// whatever the text determination is set to.
	/// </summary>
	private void ApplyQueryText(string text)
	{
		DataExtractionRule dataExtractionRule = currentRule ?? new DataExtractionRule();
		if (dataExtractionRule.General.DataDetermination.GetSourceIsDocumentText() && (dataExtractionRule.General.DataType.Type == DataType.Types.Query || dataExtractionRule.General.DataType.Type == DataType.Types.QueryWithList))
		{
			exampleText = text;
			UpdatePreviews();
		}
	}

	/// <summary>
	/// Form-field text is taken unconditionally; the form-field editor only raises it while its tab
	/// is in use.
	/// </summary>
	private void ApplyFormFieldText(string text)
	{
		exampleText = text;
		UpdatePreviews();
	}

	/// <summary>
	/// Clean-up is applied first and its output feeds the type-specific verification and format
	/// previews. The scratch rule reflects the editors' unsaved state and only borrows the current
	/// rule's Id. Query previews get the raw example text, not the cleaned one.
	/// </summary>
	private void UpdatePreviews()
	{
		cleanUpControl.RenderText(exampleText, out var renderedText);
		DataExtractionRule dataExtractionRule = new DataExtractionRule();
		if (currentRule != null)
		{
			dataExtractionRule.General.Id = currentRule.General.Id;
		}
		editors[RuleEditorKinds.RuleCategory.General].Update(dataExtractionRule);
		editors[RuleEditorKinds.RuleCategory.VerificationForDate].Update(dataExtractionRule);
		// For form-field sources the editor also displays the raw example text next to its field
		// list.
		if (dataExtractionRule.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue)
		{
			formFieldControl.ShowExampleText(exampleText);
		}
		switch (dataExtractionRule.General.DataType.Type)
		{
		case DataType.Types.Text:
			textVerificationControl.SetSampleText(renderedText, dataExtractionRule);
			formatControl.RenderText(renderedText, out var _);
			break;
		case DataType.Types.Date:
			dateVerificationControl.EvaluateText(renderedText, dataExtractionRule);
			dateFormatControl.SetTestRow(renderedText, dataExtractionRule);
			break;
		case DataType.Types.Number:
			numberVerificationControl.UpdatePreview(renderedText, dataExtractionRule);
			numberFormatControl.UpdatePreview(renderedText, dataExtractionRule);
			break;
		case DataType.Types.Query:
		case DataType.Types.QueryWithList:
			queryVerificationControl.ShowValue(exampleText, dataExtractionRule);
			break;
		}
	}

	/// <summary>
	/// Subscribes OnEditorChanged to every mapped editor's change event. This is skipped in the
	/// designer, where the editors have no rule to validate.
	/// </summary>
	private void ExtractionRuleTabsControl_Load(object sender, EventArgs e)
	{
		if (base.DesignMode)
		{
			return;
		}
		foreach (IExtractionRuleStore value in editors.Values)
		{
			value.SetChanged((EventHandler)Delegate.Combine(value.GetChanged(), new EventHandler(OnEditorChanged)));
		}
	}

	/// <summary>
	/// With no rule, only the general editor is reset to a blank rule and the text handlers from an
	/// earlier load stay wired. That is why the Apply methods fall back to a default rule.
	/// </summary>
	private void LoadEditors()
	{
		if (currentRule == null)
		{
			editors[RuleEditorKinds.RuleCategory.General].Add(new DataExtractionRule());
			return;
		}
		bool flag = currentRule != null;
		DataExtractionRule dataExtractionRule = currentRule ?? new DataExtractionRule();
		// Each text event is first cleared and then set to a single handler, so repeated LoadRule
		// calls do not stack duplicate handlers. flag is always true here because the null case
		// has already returned.
		positionControl.TextChanged = null;
		if (flag)
		{
			positionControl.TextChanged = (EventHandler<StringEventArgs>)Delegate.Combine(positionControl.TextChanged, new EventHandler<StringEventArgs>(HandlePositionTextChanged));
		}
		keywordControl.TextEdited = null;
		if (flag)
		{
			keywordControl.TextEdited = (EventHandler<StringEventArgs>)Delegate.Combine(keywordControl.TextEdited, new EventHandler<StringEventArgs>(HandleKeywordTextChanged));
		}
		textOfPagesControl.TextExtracted = null;
		if (flag)
		{
			textOfPagesControl.TextExtracted = (EventHandler<StringEventArgs>)Delegate.Combine(textOfPagesControl.TextExtracted, new EventHandler<StringEventArgs>(HandleTextOfPagesTextChanged));
		}
		queryControl.SampleSelected = null;
		if (flag)
		{
			queryControl.SampleSelected = (EventHandler<StringEventArgs>)Delegate.Combine(queryControl.SampleSelected, new EventHandler<StringEventArgs>(HandleQueryTextChanged));
		}
		formFieldControl.TextExtracted = null;
		if (flag)
		{
			formFieldControl.TextExtracted = (EventHandler<StringEventArgs>)Delegate.Combine(formFieldControl.TextExtracted, new EventHandler<StringEventArgs>(HandleFormFieldTextChanged));
		}
		// Non-determination editors load first, then the determination editors and General again.
		// General therefore loads twice, the second time after the determination editors have
		// their rule.
		foreach (RuleEditorKinds.RuleCategory item in editors.Keys.Except(new RuleEditorKinds.RuleCategory[5]
		{
			RuleEditorKinds.RuleCategory.DeterminationByPosition,
			RuleEditorKinds.RuleCategory.DeterminationByKeyword,
			RuleEditorKinds.RuleCategory.DeterminationByTextOfPages,
			RuleEditorKinds.RuleCategory.DeterminationByQuery,
			RuleEditorKinds.RuleCategory.DeterminationByFormField
		}))
		{
			editors[item].Add(dataExtractionRule);
		}
		editors[RuleEditorKinds.RuleCategory.DeterminationByKeyword].Add(dataExtractionRule);
		editors[RuleEditorKinds.RuleCategory.DeterminationByTextOfPages].Add(dataExtractionRule);
		editors[RuleEditorKinds.RuleCategory.DeterminationByQuery].Add(dataExtractionRule);
		editors[RuleEditorKinds.RuleCategory.DeterminationByFormField].Add(dataExtractionRule);
		editors[RuleEditorKinds.RuleCategory.General].Add(dataExtractionRule);
		// While the position editor receives the rule it is parented directly to this control
		// rather than to tabPosition, which UpdateTabs may have removed from the tab control. It
		// is put back on its page before the tabs are recomputed.
		DataExtractionControl hostedControl = positionControl;
		tabPosition.Controls.Remove(hostedControl);
		Controls.Add(hostedControl);
		editors[RuleEditorKinds.RuleCategory.DeterminationByPosition].Add(dataExtractionRule);
		Controls.Remove(hostedControl);
		tabPosition.Controls.Add(hostedControl);
		// The order matters: the tabs and the determination editors are derived from the general
		// editor's loaded state, and RefreshPreview then computes the example text for the tabs
		// now shown.
		UpdateTabs();
		UpdateDeterminationEditors();
		RefreshPreview();
		CheckDataTypeConsistency();
	}

	/// <summary>
	/// Unlike OnDataTypeChanged, this does not check data types across rules, because only the
	/// determination changed.
	/// </summary>
	private void OnDeterminationChanged(object sender, EventArgs e)
	{
		UpdateTabs();
		UpdateDeterminationEditors();
		RefreshPreview();
	}

	private void OnDataTypeChanged(object sender, EventArgs e)
	{
		UpdateTabs();
		UpdateDeterminationEditors();
		RefreshPreview();
		CheckDataTypeConsistency();
	}

	/// <summary>
	/// Pushes the current determination settings into the editor that shows it. Query data types
	/// take precedence over keyword or position; text-of-pages determinations are not handled here.
	/// </summary>
	private void UpdateDeterminationEditors()
	{
		DataExtractionRule dataExtractionRule = new DataExtractionRule();
		editors[RuleEditorKinds.RuleCategory.General].Update(dataExtractionRule);
		editors[RuleEditorKinds.RuleCategory.VerificationForDate].Update(dataExtractionRule);
		DataDetermination dataDetermination = dataExtractionRule.General.DataDetermination;
		if (dataDetermination.GetSourceIsDocumentText())
		{
			if (dataExtractionRule.General.DataType.Type == DataType.Types.Query || dataExtractionRule.General.DataType.Type == DataType.Types.QueryWithList)
			{
				queryControl.SetRule(dataExtractionRule);
			}
			else if (dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword)
			{
				keywordControl.SetDetermination(dataExtractionRule.General.DataDetermination);
			}
			else if (dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Position)
			{
				positionControl.SetDetermination(dataExtractionRule.General.DataDetermination);
			}
		}
	}

	/// <summary>
	/// Returns null when this control is not hosted in a RuleSettingsForm.
	/// </summary>
	private string GetDisplayName(string path)
	{
		return (FindForm() as RuleSettingsForm)?.GetDisplayName(path);
	}

	public void RefreshIfLoaded()
	{
		if (currentRule == null)
		{
			return;
		}
		RefreshPreview();
	}

	/// <summary>
	/// Recomputes the example value from a scratch rule filled from the editors, so unsaved changes
	/// are previewed. The data source chooses how. Document and OCR text are delegated to the
	/// active determination editor, which reports text back through the Apply handlers. The other
	/// sources set the example text directly, or leave it unchanged when there are no example
	/// files.
	/// </summary>
	private void RefreshPreview()
	{
		DataExtractionRule dataExtractionRule = new DataExtractionRule();
		editors[RuleEditorKinds.RuleCategory.General].Update(dataExtractionRule);
		editors[RuleEditorKinds.RuleCategory.VerificationForDate].Update(dataExtractionRule);
		DataDetermination dataDetermination = dataExtractionRule.General.DataDetermination;
		switch (dataDetermination.Source)
		{
		case DataDetermination.Sources.DocumentText:
		case DataDetermination.Sources.OcrText:
			// The order matches UpdateTabs: query data types first, then Keyword and TextOfPages;
			// any other text determination goes to the position editor.
			if (dataExtractionRule.General.DataType.Type == DataType.Types.Query || dataExtractionRule.General.DataType.Type == DataType.Types.QueryWithList)
			{
				queryControl.LoadExampleRule(dataExtractionRule);
			}
			else if (dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword)
			{
				keywordControl.ApplyRule(dataExtractionRule);
			}
			else if (dataDetermination.TextDetermination == DataDetermination.TextDeterminations.TextOfPages)
			{
				textOfPagesControl.RefreshRule(dataExtractionRule);
			}
			else
			{
				positionControl.SetRuleAndRefresh(dataExtractionRule);
			}
			break;
		case DataDetermination.Sources.PDFProperty:
			// Shows the formatted property value when retrieval succeeds, and otherwise the plain
			// out value.
			if (dataDetermination.TryGetPDFPropertyValue(out var extractedText, out var extractedTextFormatted))
			{
				SetExampleText(extractedTextFormatted);
			}
			else
			{
				SetExampleText(extractedText);
			}
			break;
		case DataDetermination.Sources.FileProperty:
		{
			if (dataDetermination.TryGetFilePropertyValue(out var extractedText2, out var extractedTextFormatted6))
			{
				string searchResult = null;
				// Only the formatted value is passed through NumberFinder with the rule's data
				// type before display; the separate search result is not used.
				NumberFinder.TryApplySearch(dataExtractionRule.General.DataType, ref extractedTextFormatted6, out searchResult);
				SetExampleText(extractedTextFormatted6);
			}
			else
			{
				SetExampleText(extractedText2);
			}
			break;
		}
		case DataDetermination.Sources.CustomData:
			// Reads every rule of the document against the preferred example file, with failed
			// extractions not allowed. Only the result whose rule Id equals the current rule's Id
			// is used.
			if (DocumentData.ExampleFiles.Any())
			{
				DataReaderConfig config = new()
				{
					Rules = DocumentData.ExtractionRules,
					Path = DocumentData.GetPreferredExampleFile(),
					ContentPath = GetDisplayName(DocumentData.GetPreferredExampleFile()),
					ProfileId = DocumentData.ProfileId,
					ReadFirstOfGroupOnly = false,
					AllowFailedExtractions = false,
					IsPreview = true
				};
				if (DataReader.TryGetDocumentData(config, out var dataExtractionResults, out var failedReason))
				{
					// The result carrying the current rule's Id, if any, gives the example text: its
					// Value, or its TextForQueryEvaluation for query types.
					DataExtractionResult match = dataExtractionResults.FirstOrDefault((DataExtractionResult result) => result.Rule.General.Id == currentRule.General.Id);
					if (match == null)
					{
						// Without a matching result the example text keeps its previous value.
						break;
					}
					string text21 = match.Value;
					if (currentRule.General.DataType.Type == DataType.Types.Query || currentRule.General.DataType.Type == DataType.Types.QueryWithList)
					{
						string text22 = match.TextForQueryEvaluation;
						SetExampleText(text22);
					}
					else
					{
						SetExampleText(text21);
					}
				}
				else if (!string.IsNullOrEmpty(failedReason))
				{
					SetExampleText(failedReason);
				}
			}
			break;
		case DataDetermination.Sources.PlaceholderValue:
			if (DocumentData.ExampleFiles.Any())
			{
				// Unlike custom data, this reads the example file selected in the general editor
				// and allows failed extractions, so the placeholder can still be resolved when
				// other rules fail.
				DataReaderConfig config2 = new()
				{
					Rules = DocumentData.ExtractionRules,
					Path = generalControl.GetSelectedExampleFile(),
					ContentPath = GetDisplayName(generalControl.GetSelectedExampleFile()),
					ProfileId = DocumentData.ProfileId,
					ReadFirstOfGroupOnly = false,
					AllowFailedExtractions = true,
					IsPreview = true
				};
				if (DataReader.TryGetDocumentData(config2, out var dataExtractionResults2, out var failedReason2))
				{
					string formattedValue = null;
					// TryGetPlaceholderValue overwrites failedReason2, so the message shown is the
					// placeholder's own reason rather than the reader's.
					if (!dataDetermination.TryGetPlaceholderValue(dataExtractionResults2, out failedReason2, out formattedValue))
					{
						SetExampleText(failedReason2);
					}
					else
					{
						SetExampleText(formattedValue);
					}
				}
				else
				{
					SetExampleText(failedReason2);
				}
			}
			break;
		case DataDetermination.Sources.SequentialNumber:
		{
			// A positive counter Id selects a shared counter; otherwise the number is kept per
			// profile under the negated rule Id. If the lookup finds no counter, the per-rule path
			// is used as well.
			SequentialCounter sequentialCounter = dataDetermination.SequentialCounterId > 0 ? SequentialCounterStore.Instance.GetById(dataDetermination.SequentialCounterId) : null;
			long? seqNext = sequentialCounter != null
				? SequentialNumberManager.Instance.GetCurrentValueForCounter(sequentialCounter.Id)
				: SequentialNumberManager.Instance.GetCurrentValue(DocumentData.ProfileId, -(currentRule ?? dataExtractionRule).General.Id);
			string format = sequentialCounter != null ? sequentialCounter.Format : dataDetermination.SequentialFormat;
			// Falls back from the manager's current value to the counter's start, then to the
			// rule's own start. For example, with no stored value, no counter, start 100 and
			// format "D6", the preview is "000100".
			long num = seqNext ?? sequentialCounter?.StartValue ?? dataDetermination.SequentialStart;
			try
			{
				string value = string.IsNullOrEmpty(format) ? num.ToString() : num.ToString(format);
				SetExampleText(value);
			}
			catch (FormatException)
			{
				SetExampleText(string.Format(SharedGlobalStrings.UngültigesFormatX, format));
			}
			break;
		}
		case DataDetermination.Sources.FormFieldValue:
			if (DocumentData.ExampleFiles.Any())
			{
				// Reads only the scratch rule, so the preview depends on no other rule. On success
				// the selected example file is recorded on the rule so the form-field editor loads
				// fields from that file.
				DataReaderConfig config3 = new()
				{
					Rules = new DataExtractionRules
					{
						Items = new List<DataExtractionRule> { dataExtractionRule }
					},
					Path = generalControl.GetSelectedExampleFile(),
					ProfileId = DocumentData.ProfileId,
					ReadFirstOfGroupOnly = false,
					AllowFailedExtractions = true,
					IsPreview = true
				};
				if (!DataReader.TryGetDocumentData(config3, out var _, out var failedReason4))
				{
					SetExampleText(failedReason4);
				}
				else
				{
					dataExtractionRule.General.DataType.SelectedExampleFile = generalControl.GetSelectedExampleFile();
					formFieldControl.LoadExampleFile(dataExtractionRule);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Acts only when writing the editors into the current rule changed its data type. In that case
	/// every rule except query types and custom data is grouped by name, and a notice is shown if
	/// any name has more than one data type. For example, two rules named "Amount", one Date and
	/// one Number, give a count of 2.
	/// </summary>
	private void CheckDataTypeConsistency()
	{
		if (currentRule == null)
		{
			return;
		}
		DataType.Types type = currentRule.General.DataType.Type;
		foreach (RuleEditorKinds.RuleCategory key in editors.Keys)
		{
			editors[key].Update(currentRule);
		}
		if (type == currentRule.General.DataType.Type)
		{
			return;
		}
		if (DocumentData.ExtractionRules.Items.Where((DataExtractionRule rule) => rule.General.DataType.Type != DataType.Types.Query && rule.General.DataType.Type != DataType.Types.QueryWithList && rule.General.DataDetermination.Source != DataDetermination.Sources.CustomData)
			.GroupBy((DataExtractionRule rule) => rule.General.Name, (string name, IEnumerable<DataExtractionRule> rules) => new KeyedCount<string, int>(name, rules.Select((DataExtractionRule rule) => rule.General.DataType.Type).Distinct().Count()))
			.Where((KeyedCount<string, int> group) => group.GetCount() > 1)
			.Select((KeyedCount<string, int> group) => group.GetKey())
			.Any())
		{
			MessageBox.Show(LocalizedStrings.DataTypeConflictMessage(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	/// <summary>
	/// Each page's visibility follows from the scratch rule's source and data type. The index is
	/// the wanted position: determination pages 1, right after General; clean-up 2; verification 3;
	/// format 4. Query verification uses 2 because query types have no clean-up page.
	/// </summary>
	private void UpdateTabs()
	{
		DataExtractionRule dataExtractionRule = new DataExtractionRule();
		editors[RuleEditorKinds.RuleCategory.General].Update(dataExtractionRule);
		editors[RuleEditorKinds.RuleCategory.VerificationForDate].Update(dataExtractionRule);
		DataType dataType = dataExtractionRule.General.DataType;
		DataDetermination dataDetermination = dataExtractionRule.General.DataDetermination;
		UpdateTab(tabPosition, 1, dataDetermination.GetSourceIsDocumentText() && dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Position && dataType.Type != DataType.Types.Query && dataType.Type != DataType.Types.QueryWithList);
		UpdateTab(tabKeyword, 1, dataDetermination.GetSourceIsDocumentText() && dataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword && dataType.Type != DataType.Types.Query && dataType.Type != DataType.Types.QueryWithList);
		UpdateTab(tabTextOfPages, 1, dataDetermination.GetSourceIsDocumentTextOnly() && dataDetermination.TextDetermination == DataDetermination.TextDeterminations.TextOfPages && dataType.Type != DataType.Types.Query && dataType.Type != DataType.Types.QueryWithList);
		UpdateTab(tabQuery, 1, dataDetermination.GetSourceIsDocumentText() && (dataType.Type == DataType.Types.Query || dataType.Type == DataType.Types.QueryWithList));
		UpdateTab(tabFormField, 1, dataDetermination.Source == DataDetermination.Sources.FormFieldValue);
		UpdateTab(tabCleanUp, 2, dataType.Type != DataType.Types.Query && dataType.Type != DataType.Types.QueryWithList && dataDetermination.Source != DataDetermination.Sources.CustomData);
		UpdateTab(tabVerificationText, 3, dataType.Type == DataType.Types.Text && dataDetermination.Source != DataDetermination.Sources.CustomData);
		UpdateTab(tabVerificationDate, 3, dataType.Type == DataType.Types.Date && dataDetermination.Source != DataDetermination.Sources.CustomData);
		UpdateTab(tabVerificationNumber, 3, dataType.Type == DataType.Types.Number && dataDetermination.Source != DataDetermination.Sources.CustomData);
		UpdateTab(tabVerificationQuery, 2, dataType.Type == DataType.Types.Query || dataType.Type == DataType.Types.QueryWithList);
		UpdateTab(tabFormat, 4, dataType.Type == DataType.Types.Text && dataDetermination.Source != DataDetermination.Sources.CustomData);
		UpdateTab(tabFormatDate, 4, dataType.Type == DataType.Types.Date && dataDetermination.Source != DataDetermination.Sources.CustomData);
		UpdateTab(tabFormatNumber, 4, dataType.Type == DataType.Types.Number && dataDetermination.Source != DataDetermination.Sources.CustomData);
	}

	/// <summary>
	/// Inserting or removing a page can change the selection; updatingTabs keeps that from being
	/// read as a user choice. The empty loop clamps the index to the page count. For example, with
	/// only General present (count 1), index 4 becomes 1 and the page is appended.
	/// </summary>
	private void UpdateTab(TabPage tabPage, int index, bool visible)
	{
		updatingTabs = true;
		if (visible)
		{
			if (!tabControl.TabPages.Contains(tabPage))
			{
				for (; index > tabControl.TabPages.Count; index--)
				{
				}
				tabControl.TabPages.Insert(index, tabPage);
			}
		}
		else if (tabControl.TabPages.Contains(tabPage))
		{
			tabControl.TabPages.Remove(tabPage);
		}
		updatingTabs = false;
	}

	/// <summary>
	/// Titles are passed through each editor's Translate on every tick. Any exception is swallowed,
	/// so one failing editor stops the remaining titles for that tick only.
	/// </summary>
	private void TranslationTimer_Tick(object sender, EventArgs e)
	{
		try
		{
			SetTabText(tabGeneral, generalControl.Translate(LocalizedStrings.GeneralTabTitle()));
			SetTabText(tabPosition, positionControl.Translate(LocalizedStrings.PositionTabTitle()));
			SetTabText(tabKeyword, keywordControl.Translate(LocalizedStrings.KeywordTabTitle()));
			SetTabText(tabTextOfPages, textOfPagesControl.Translate(LocalizedStrings.TextOfPagesTabTitle()));
			SetTabText(tabQuery, keywordControl.Translate(LocalizedStrings.QueryTabTitle()));
			SetTabText(tabFormField, formFieldControl.Translate(LocalizedStrings.FormFieldTabTitle()));
			SetTabText(tabCleanUp, cleanUpControl.Translate(LocalizedStrings.CleanUpTabTitle()));
			SetTabText(tabVerificationText, textVerificationControl.Translate(LocalizedStrings.VerificationTabTitle()));
			SetTabText(tabVerificationDate, dateVerificationControl.Translate(LocalizedStrings.VerificationTabTitle()));
			SetTabText(tabVerificationNumber, numberVerificationControl.Translate(LocalizedStrings.VerificationTabTitle()));
			SetTabText(tabVerificationQuery, queryVerificationControl.Translate(LocalizedStrings.VerificationTabTitle()));
			SetTabText(tabFormat, formatControl.Translate(LocalizedStrings.LocalizedText482()));
			SetTabText(tabFormatDate, dateFormatControl.Translate(LocalizedStrings.LocalizedText482()));
			SetTabText(tabFormatNumber, numberFormatControl.Translate(LocalizedStrings.LocalizedText482()));
		}
		catch
		{
		}
	}

	/// <summary>
	/// Assigns only when the text differs, so the timer does not reassign unchanged titles every
	/// second.
	/// </summary>
	internal static void SetTabText(TabPage tabPage, string text)
	{
		if (tabPage.Text != text)
		{
			tabPage.Text = text;
		}
	}

	/// <summary>
	/// selectedCategory is updated only for selections made outside UpdateTab. The zoom bar is
	/// re-targeted on every change.
	/// </summary>
	private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!updatingTabs)
		{
			selectedCategory = (RuleEditorKinds.RuleCategory)tabControl.SelectedTab.Tag;
		}
		UpdateZoomBar();
	}

	public void SetTarget(ZoomBar target)
	{
		zoomBar = target;
		UpdateZoomBar();
	}

	/// <summary>
	/// Resets the preview state of the four determination editors that can use the zoom bar, then
	/// attaches it to the one matching selectedCategory. The bar is hidden on every other tab,
	/// including the form-field tab.
	/// </summary>
	private void UpdateZoomBar()
	{
		keywordControl.ResetPreview();
		textOfPagesControl.ResetSelection();
		queryControl.ResetValues();
		positionControl.ResetView();
		if (zoomBar == null)
		{
			return;
		}
		bool flag = false;
		switch (selectedCategory)
		{
		case RuleEditorKinds.RuleCategory.DeterminationByKeyword:
			keywordControl.SetZoomBar(zoomBar);
			flag = true;
			break;
		case RuleEditorKinds.RuleCategory.DeterminationByTextOfPages:
			textOfPagesControl.AttachZoomController(zoomBar);
			flag = true;
			break;
		case RuleEditorKinds.RuleCategory.DeterminationByQuery:
			queryControl.AttachZoomController(zoomBar);
			flag = true;
			break;
		case RuleEditorKinds.RuleCategory.DeterminationByPosition:
			positionControl.SetZoomBar(zoomBar);
			flag = true;
			break;
		}
		zoomBar.Visible = flag;
	}

	private void HandlePositionTextChanged(object sender, StringEventArgs e)
	{
		ApplyPositionText(e.Text);
	}

	private void HandleKeywordTextChanged(object sender, StringEventArgs e)
	{
		ApplyKeywordText(e.Text);
	}

	private void HandleTextOfPagesTextChanged(object sender, StringEventArgs e)
	{
		ApplyTextOfPagesText(e.Text);
	}

	private void HandleQueryTextChanged(object sender, StringEventArgs e)
	{
		ApplyQueryText(e.Text);
	}

	private void HandleFormFieldTextChanged(object sender, StringEventArgs e)
	{
		ApplyFormFieldText(e.Text);
	}

	/// <summary>
	/// Disposes the designer container, which owns the translation timer.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout: builds the fourteen pages in their initial order, sets each editor's events
	/// to null and Mode to General, and sets the timer interval without enabling it. The
	/// constructor, InitializeBindings and the Load handler do the wiring that follows.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractionRuleTabsControl));
		tabControl = new System.Windows.Forms.TabControl();
		tabGeneral = new System.Windows.Forms.TabPage();
		generalControl = new GeneralRuleControl();
		tabPosition = new System.Windows.Forms.TabPage();
		positionControl = new DataExtractionControl();
		tabKeyword = new System.Windows.Forms.TabPage();
		keywordControl = new KeywordDeterminationControl();
		tabTextOfPages = new System.Windows.Forms.TabPage();
		textOfPagesControl = new ExtractionRuleEditor();
		tabQuery = new System.Windows.Forms.TabPage();
		queryControl = new DataRuleEditorControl();
		tabFormField = new System.Windows.Forms.TabPage();
		formFieldControl = new DataRuleEditor();
		tabCleanUp = new System.Windows.Forms.TabPage();
		cleanUpControl = new RuleEditorPanel();
		tabVerificationText = new System.Windows.Forms.TabPage();
		textVerificationControl = new TextVerificationControl();
		tabVerificationDate = new System.Windows.Forms.TabPage();
		dateVerificationControl = new DateRuleEditor();
		tabVerificationNumber = new System.Windows.Forms.TabPage();
		numberVerificationControl = new NumberVerificationEditor2();
		tabVerificationQuery = new System.Windows.Forms.TabPage();
		queryVerificationControl = new RuleValueControl();
		tabFormat = new System.Windows.Forms.TabPage();
		formatControl = new RuleEditorPanel();
		tabFormatDate = new System.Windows.Forms.TabPage();
		dateFormatControl = new DateFormatEditor();
		tabFormatNumber = new System.Windows.Forms.TabPage();
		numberFormatControl = new NumberFormatEditor();
		translationTimer = new System.Windows.Forms.Timer(components);
		tabControl.SuspendLayout();
		tabGeneral.SuspendLayout();
		tabPosition.SuspendLayout();
		tabKeyword.SuspendLayout();
		tabTextOfPages.SuspendLayout();
		tabQuery.SuspendLayout();
		tabFormField.SuspendLayout();
		tabCleanUp.SuspendLayout();
		tabVerificationText.SuspendLayout();
		tabVerificationDate.SuspendLayout();
		tabVerificationNumber.SuspendLayout();
		tabVerificationQuery.SuspendLayout();
		tabFormat.SuspendLayout();
		tabFormatDate.SuspendLayout();
		tabFormatNumber.SuspendLayout();
		base.SuspendLayout();
		tabControl.Controls.Add(tabGeneral);
		tabControl.Controls.Add(tabPosition);
		tabControl.Controls.Add(tabKeyword);
		tabControl.Controls.Add(tabTextOfPages);
		tabControl.Controls.Add(tabQuery);
		tabControl.Controls.Add(tabFormField);
		tabControl.Controls.Add(tabCleanUp);
		tabControl.Controls.Add(tabVerificationText);
		tabControl.Controls.Add(tabVerificationDate);
		tabControl.Controls.Add(tabVerificationNumber);
		tabControl.Controls.Add(tabVerificationQuery);
		tabControl.Controls.Add(tabFormat);
		tabControl.Controls.Add(tabFormatDate);
		tabControl.Controls.Add(tabFormatNumber);
		resources.ApplyResources(tabControl, "dje_zYDVPUHDLFR3Y57Z_ejd");
		tabControl.Name = "dje_zYDVPUHDLFR3Y57Z_ejd";
		tabControl.SelectedIndex = 0;
		tabControl.SelectedIndexChanged += new System.EventHandler(TabControl_SelectedIndexChanged);
		tabGeneral.Controls.Add(generalControl);
		resources.ApplyResources(tabGeneral, "dje_z9ALVUMYS8WYYV2Z_ejd");
		tabGeneral.Name = "dje_z9ALVUMYS8WYYV2Z_ejd";
		tabGeneral.UseVisualStyleBackColor = true;
		resources.ApplyResources(generalControl, "dje_zZSWQE2KBBHZ4JC2_ejd");
		generalControl.BackColor = System.Drawing.SystemColors.Window;
		generalControl.SourceData = null;
		generalControl.Name = "dje_zZSWQE2KBBHZ4JC2_ejd";
		generalControl.Changed = null;
		generalControl.DataTypeChanged = null;
		generalControl.DeterminationChanged = null;
		generalControl.FormFieldsSelected = null;
		generalControl.NameChanged = null;
		generalControl.ExampleFilesChanged = null;
		generalControl.ExampleFileChanged = null;
		generalControl.DataDeterminationChanged = null;
		tabPosition.Controls.Add(positionControl);
		resources.ApplyResources(tabPosition, "dje_zLD93LDRSKAGL3AYVS68FNDRG4KWXR5R382_ejd");
		tabPosition.Name = "dje_zLD93LDRSKAGL3AYVS68FNDRG4KWXR5R382_ejd";
		tabPosition.UseVisualStyleBackColor = true;
		positionControl.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(positionControl, "dje_zC4E5JRUSB8ATKASWGTGCBC8ME4BZMAQ3GA_ejd");
		positionControl.Name = "dje_zC4E5JRUSB8ATKASWGTGCBC8ME4BZMAQ3GA_ejd";
		positionControl.Changed = null;
		positionControl.TextChanged = null;
		tabKeyword.Controls.Add(keywordControl);
		resources.ApplyResources(tabKeyword, "dje_zSD76GPHHEKC8784U648UL2PYDFX6BQHGJQ_ejd");
		tabKeyword.Name = "dje_zSD76GPHHEKC8784U648UL2PYDFX6BQHGJQ_ejd";
		tabKeyword.UseVisualStyleBackColor = true;
		keywordControl.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(keywordControl, "dje_zQB74VVAU4SC7TTJ6RJ7MS7S2XFV55RQ34X_ejd");
		keywordControl.Name = "dje_zQB74VVAU4SC7TTJ6RJ7MS7S2XFV55RQ34X_ejd";
		keywordControl.RuleChanged = null;
		keywordControl.TextEdited = null;
		tabTextOfPages.Controls.Add(textOfPagesControl);
		resources.ApplyResources(tabTextOfPages, "dje_zYH58AYLNPBMDLXN5ALFX95CZELLUCVBL9VQHL2G8_ejd");
		tabTextOfPages.Name = "dje_zYH58AYLNPBMDLXN5ALFX95CZELLUCVBL9VQHL2G8_ejd";
		tabTextOfPages.UseVisualStyleBackColor = true;
		textOfPagesControl.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(textOfPagesControl, "dje_zM7YSMJKZGHMY3UXK4VN5B2RYY3LXKHEMF2R2ZVE4_ejd");
		textOfPagesControl.Name = "dje_zM7YSMJKZGHMY3UXK4VN5B2RYY3LXKHEMF2R2ZVE4_ejd";
		textOfPagesControl.DataChanged = null;
		textOfPagesControl.TextExtracted = null;
		tabQuery.Controls.Add(queryControl);
		resources.ApplyResources(tabQuery, "dje_zF2WJXWMX9SQBDLJ94HY4BJGWQKPBRY3NRX_ejd");
		tabQuery.Name = "dje_zF2WJXWMX9SQBDLJ94HY4BJGWQKPBRY3NRX_ejd";
		tabQuery.UseVisualStyleBackColor = true;
		queryControl.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(queryControl, "dje_zAWL4HS5V3LHZN48C6G6JXZMGP2GBL74BXS_ejd");
		queryControl.Name = "dje_zAWL4HS5V3LHZN48C6G6JXZMGP2GBL74BXS_ejd";
		queryControl.Committed = null;
		queryControl.SampleSelected = null;
		queryControl.TextExtracted = null;
		tabFormField.Controls.Add(formFieldControl);
		resources.ApplyResources(tabFormField, "dje_zRZX8YFKAVQZ8Q9BLRURKF5CR6VYC6KXQ53EP9V6R_ejd");
		tabFormField.Name = "dje_zRZX8YFKAVQZ8Q9BLRURKF5CR6VYC6KXQ53EP9V6R_ejd";
		tabFormField.UseVisualStyleBackColor = true;
		formFieldControl.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(formFieldControl, "dje_zE3N7FS3ST6RNYUQ44JQFJVYEFK63T88782_ejd");
		formFieldControl.Name = "dje_zE3N7FS3ST6RNYUQ44JQFJVYEFK63T88782_ejd";
		formFieldControl.ExtractionChanged = null;
		formFieldControl.TextExtracted = null;
		formFieldControl.ExampleTextChanged = null;
		tabCleanUp.Controls.Add(cleanUpControl);
		resources.ApplyResources(tabCleanUp, "dje_z2ESQGL5QBBNUUEQ_ejd");
		tabCleanUp.Name = "dje_z2ESQGL5QBBNUUEQ_ejd";
		tabCleanUp.UseVisualStyleBackColor = true;
		cleanUpControl.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(cleanUpControl, "dje_zLPAKZMEVRTK3TWZ_ejd");
		cleanUpControl.Name = "dje_zLPAKZMEVRTK3TWZ_ejd";
		cleanUpControl.Changed = null;
		cleanUpControl.Mode = RuleEditorKinds.RuleCategory.General;
		tabVerificationText.Controls.Add(textVerificationControl);
		resources.ApplyResources(tabVerificationText, "dje_z64A44QQ26BA92SZ_ejd");
		tabVerificationText.Name = "dje_z64A44QQ26BA92SZ_ejd";
		tabVerificationText.UseVisualStyleBackColor = true;
		resources.ApplyResources(textVerificationControl, "dje_z76UQN2FPV33YBYA_ejd");
		textVerificationControl.BackColor = System.Drawing.SystemColors.Window;
		textVerificationControl.Name = "dje_z76UQN2FPV33YBYA_ejd";
		textVerificationControl.VerificationChanged = null;
		tabVerificationDate.Controls.Add(dateVerificationControl);
		resources.ApplyResources(tabVerificationDate, "dje_zMSA4HUGJRNT36KK3H6TAD_ejd");
		tabVerificationDate.Name = "dje_zMSA4HUGJRNT36KK3H6TAD_ejd";
		tabVerificationDate.UseVisualStyleBackColor = true;
		resources.ApplyResources(dateVerificationControl, "dje_zDGU8RG4K3LD8HYA_ejd");
		dateVerificationControl.BackColor = System.Drawing.SystemColors.Window;
		dateVerificationControl.Name = "dje_zDGU8RG4K3LD8HYA_ejd";
		dateVerificationControl.RuleChanged = null;
		tabVerificationNumber.Controls.Add(numberVerificationControl);
		resources.ApplyResources(tabVerificationNumber, "dje_zU23JXJXM29GENTBSQAYVZ_ejd");
		tabVerificationNumber.Name = "dje_zU23JXJXM29GENTBSQAYVZ_ejd";
		tabVerificationNumber.UseVisualStyleBackColor = true;
		resources.ApplyResources(numberVerificationControl, "dje_z874VZA34JES2CB2_ejd");
		numberVerificationControl.BackColor = System.Drawing.SystemColors.Window;
		numberVerificationControl.Name = "dje_z874VZA34JES2CB2_ejd";
		numberVerificationControl.RuleChanged = null;
		tabVerificationQuery.Controls.Add(queryVerificationControl);
		resources.ApplyResources(tabVerificationQuery, "dje_zF5FKZTEJAKZ2KS2_ejd");
		tabVerificationQuery.Name = "dje_zF5FKZTEJAKZ2KS2_ejd";
		tabVerificationQuery.UseVisualStyleBackColor = true;
		resources.ApplyResources(queryVerificationControl, "dje_zXXHAKVSGHW4HTE2_ejd");
		queryVerificationControl.BackColor = System.Drawing.SystemColors.Window;
		queryVerificationControl.Name = "dje_zXXHAKVSGHW4HTE2_ejd";
		queryVerificationControl.ChangedHandler = null;
		tabFormat.Controls.Add(formatControl);
		resources.ApplyResources(tabFormat, "dje_zMLKNUSXKVUV56Q2_ejd");
		tabFormat.Name = "dje_zMLKNUSXKVUV56Q2_ejd";
		tabFormat.UseVisualStyleBackColor = true;
		formatControl.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(formatControl, "dje_zQT3AGEF5_ejd");
		formatControl.Name = "dje_zQT3AGEF5_ejd";
		formatControl.Changed = null;
		formatControl.Mode = RuleEditorKinds.RuleCategory.General;
		tabFormatDate.Controls.Add(dateFormatControl);
		tabFormatDate.Name = "dje_zJHWSDK8FWLS8A8A_ejd";
		tabFormatDate.UseVisualStyleBackColor = true;
		dateFormatControl.BackColor = System.Drawing.SystemColors.Window;
		dateFormatControl.Dock = System.Windows.Forms.DockStyle.Fill;
		dateFormatControl.Name = "dje_zL68HZQ5D4KLDNYQ_ejd";
		dateFormatControl.FormatChanged = null;
		tabFormatNumber.Controls.Add(numberFormatControl);
		tabFormatNumber.Name = "dje_zNTKPKYUCTZ5SYDQ_ejd";
		tabFormatNumber.UseVisualStyleBackColor = true;
		numberFormatControl.BackColor = System.Drawing.SystemColors.Window;
		numberFormatControl.Dock = System.Windows.Forms.DockStyle.Fill;
		numberFormatControl.Name = "dje_zAVHAN5ZBLLZG6MQ_ejd";
		numberFormatControl.RuleChanged = null;
		translationTimer.Interval = 1000;
		translationTimer.Tick += new System.EventHandler(TranslationTimer_Tick);
		resources.ApplyResources(this, "$this");
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.Window;
		Controls.Add(tabControl);
		DoubleBuffered = true;
		base.Name = "dje_zKYYUKMLHNQD79M4XREX98LJ7D98MNZT7BXX3D5HE_ejd";
		base.Load += new System.EventHandler(ExtractionRuleTabsControl_Load);
		tabControl.ResumeLayout(false);
		tabGeneral.ResumeLayout(false);
		tabPosition.ResumeLayout(false);
		tabKeyword.ResumeLayout(false);
		tabTextOfPages.ResumeLayout(false);
		tabQuery.ResumeLayout(false);
		tabFormField.ResumeLayout(false);
		tabCleanUp.ResumeLayout(false);
		tabVerificationText.ResumeLayout(false);
		tabVerificationDate.ResumeLayout(false);
		tabVerificationNumber.ResumeLayout(false);
		tabVerificationQuery.ResumeLayout(false);
		tabFormat.ResumeLayout(false);
		tabFormatDate.ResumeLayout(false);
		tabFormatNumber.ResumeLayout(false);
		base.ResumeLayout(false);
	}
}
