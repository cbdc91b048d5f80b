/*
 * Hosts an editor for one data extraction rule. The location control picks an example file, the
 * parameter control previews the rule's field from that file, and a read-only text box shows
 * preview text. BindFileList must run to wire both child controls' events to this editor, which
 * forwards them to its own handlers. Previews on file selection stay off until AddRule finds
 * non-blank file text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PDFShared.Classes._Data;
using PDFShared.Classes;
using System.Windows.Forms;

public sealed partial class DataRuleEditor : UserControl, IDataExtractionRuleParameter {
	private EventHandler _onUpdated;
	private EventHandler<StringEventArgs> _onExamplePDFLocationChanged;
	private EventHandler<StringEventArgs> _onExampleFileSelected;

	/// <summary>
	/// While true, example-file selections are ignored; it starts true and only AddRule sets it to
	/// false.
	/// </summary>
	private bool _isSelectedLocationLoaded = true;

	/// <summary>
	/// Replaced by AddRule, LoadFromExampleFile and IComponentReset; every ShowFieldPreview call
	/// here passes this rule.
	/// </summary>
	DataExtractionRule _editedRule = new DataExtractionRule();

	public DataRuleEditor() {
		InitializeComponent();
	}

	public EventHandler GetDataChangedHandler() {
		return _onUpdated;
	}

	public void SetDataChangedHandler(EventHandler value) {
		_onUpdated = value;
	}

	/// <summary>
	/// Returns the handler stored in _onExamplePDFLocationChanged, which receives the parameter
	/// control's value changes.
	/// </summary>
	public EventHandler<StringEventArgs> Submitted() {
		return _onExamplePDFLocationChanged;
	}

	public void set_Submitted(EventHandler<StringEventArgs> value) {
		_onExamplePDFLocationChanged = value;
	}

	public EventHandler<StringEventArgs> GetOnExampleFileSelected() {
		return _onExampleFileSelected;
	}

	public void SetOnExampleFileSelected(EventHandler<StringEventArgs> value) {
		_onExampleFileSelected = value;
	}


	private void BaseQuestionControl_Load(object sender, EventArgs e) {
		// In the designer the location set by InitializeComponent stays; at run time it is
		// replaced by ResourceStrings.SelectedLocation.
		if(DesignMode)
			return;
		
		exampleFileLocationDisplayControl1.setSelectedLocation
			(ResourceStrings.SelectedLocation);
	}

	public void BindFileList(List<string> choices) {
		var paramControl = exampleFileBasedParamControl1;
		// Delegate combination adds to any existing subscribers, so calling BindFileList twice
		// makes each handler run twice per event.
		paramControl.SetValueChanged(paramControl.GetValueChanged() + exampleFileBasedParamControl1_ValueChanged);

		exampleFileLocationDisplayControl1.setPresetChoices(choices);

		var fct = exampleFileLocationDisplayControl1;
		fct.SetOnExampleFileSelected(fct.GetOnExampleFileSelected() + exampleFileLocationDisplayControl1_OnExampleFileSelected);
	}

	private void exampleFileBasedParamControl1_OnSelectedExampleFileChanged
		(string param) {
		// Until AddRule has seen non-blank file text, selections are neither forwarded nor
		// previewed.
		if(_isSelectedLocationLoaded)
			return;

		GetOnExampleFileSelected()?.Invoke(this, new StringEventArgs { Text = param });

		exampleFileBasedParamControl1.ShowFieldPreview(_editedRule, param);

	}

	public void ShowPreviewText(string text) {
		richTextBox1.Text = text;
		// Selecting all text and setting SelectionBackColor shades it grey; Select(0, 0) then
		// removes the highlight while the shading stays.
		richTextBox1.Select(0, text.Length);
		richTextBox1.SelectionBackColor = Color.FromArgb(232, 232, 232);
		richTextBox1.Select(0, 0);
	}

	public void SetInitialData(DataExtractionRule r) {
		if(r.General.DataType.Type == DataType.Types.Text
			|| r.General.DataType.Type == DataType.Types.Text) {

			r.DeterminationByKeyword.ExampleFilePath =
				exampleFileLocationDisplayControl1.getText();
		}
	}

	public void AddRule(DataExtractionRule rule) {
		_editedRule = rule;

		// With blank file text nothing is previewed and the selection gate stays closed.
		if(!string.IsNullOrWhiteSpace(
			   exampleFileLocationDisplayControl1.getText())) {

			exampleFileBasedParamControl1.ShowFieldPreview
				(_editedRule, exampleFileLocationDisplayControl1.getText());
			_isSelectedLocationLoaded = false;
		}
	}

	public void SetFilePath(string newValue) {
		exampleFileLocationDisplayControl1.SetFilePath(newValue);
	}

	public bool ContainsRule(DataExtractionRule dataExtractionRule) {
		// Reports every rule as contained, whatever is passed.
		return true;
	}

	public string Translate(string value) {
		return value;
	}

	public void LoadFromExampleFile(DataExtractionRule cleanRule) {
		_editedRule = cleanRule;
		exampleFileBasedParamControl1.ShowFieldPreview
			(_editedRule, _editedRule.General.DataType.SelectedExampleFile);
	}

	public void IComponentReset(DataExtractionRule dataExtractionRule) {
		_editedRule = dataExtractionRule;
	}

	private void exampleFileBasedParamControl1_ValueChanged(object sender, ExampleFileBasedParamControl.FieldValueEventArgs e) {
		// Forwards the parameter control's new value as text through the Submitted handler.
		Submitted()?.Invoke(this, new StringEventArgs { Text = e.GetValue() });
	}

	private void exampleFileLocationDisplayControl1_OnExampleFileSelected(object sender, StringEventArgs e) {
		exampleFileBasedParamControl1_OnSelectedExampleFileChanged(e.Text);
	}
}
