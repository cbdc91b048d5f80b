/*
 * A WinForms user control edits one EditingTask: the primary-part combo box picks the operation,
 * and the secondary-part combo box, text boxes, occurrence editors, an Excel file section and a
 * number box hold its parameters. SetTask binds the combo boxes on first use, loads every input
 * and calls UpdateVisibleControls, which shows only the inputs the chosen parts need and rebinds
 * the secondary list through SetSecondaryPartSource. GetTask reads the inputs back into a new
 * task. The isUpdating flag, true from construction until SetTask finishes, keeps input events
 * from reaching the owner's changed handler, and the owner supplies each handler through a setter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using PDFShared;
using PDFShared.Classes._Data._Editing;

public sealed partial class EditingTaskControl : UserControl {
	//	Eventhandlers
	private EventHandler						changedHandler;
	/// <summary>
	/// Each request handler is a single delegate that the owner replaces through its setter; the
	/// button click methods raise it with this control as sender and do nothing when it is null.
	/// </summary>
	private EventHandler						deleteRequestedHandler;
	private EventHandler						moveUpRequestedHandler;
	private EventHandler						moveDownRequestedHandler;

	/// <summary>
	/// Last source passed to SetSecondaryPartSource. It starts at the enum's default value, so the
	/// first request for any other source rebinds the secondary combo box.
	/// </summary>
	private SecondaryPartSource								currentSecondaryPartSource;

	//	Other variables
	//	----------------
	private bool								isUpdating = true;

	/// <summary>
	/// The combo boxes stay unbound until the first SetTask, so before then GetTask returns an
	/// empty EditingTask.
	/// </summary>
	public EditingTaskControl() {
		InitializeComponent();

		// Marking the wheel event handled keeps wheel scrolling over either combo box from
		// changing its selected part, and with it the task.
		primaryPartComboBox.MouseWheel += (_, args) => ((HandledMouseEventArgs) args).Handled = true;
		secondaryPartComboBox.MouseWheel += (_, args) => ((HandledMouseEventArgs) args).Handled = true;
	}

	/// <summary>
	/// Builds a new EditingTask from all inputs, hidden ones included; while primaryPartComboBox
	/// has no DataSource (SetTask never ran) it returns a default EditingTask instead. The enum
	/// parts come back through SelectedValue because ValueMember is Id. Occurrence1 comes from
	/// occurrence1Editor if visible, else occurrenceFromEditor if visible, else
	/// simpleOccurrenceEditor; since Visible reads false while any parent is hidden, a control not
	/// yet on screen falls through to simpleOccurrenceEditor. Numeric2 is cast from decimal, so any
	/// fraction is dropped.
	/// </summary>
	public EditingTask GetTask() {
		return
			primaryPartComboBox.DataSource != null
				? new EditingTask {
					PrimaryTaskPart			= (EditingTask.PrimaryTaskParts) primaryPartComboBox.SelectedValue,

					Text1					= text1TextBox.Text,
					CaseSensitive			= caseSensitiveCheckBox.Checked,

					Occurrence1				=	(	occurrence1Editor	.Visible	?	occurrence1Editor	.GetDataIndex ()
													:	occurrenceFromEditor	.Visible	?	occurrenceFromEditor	.GetDataIndex ()
																							:	simpleOccurrenceEditor	.CreateIndex ()
												),
					OccurrenceTo			= occurrenceToEditor	.GetDataIndex (),

					ReplaceUsingAnExcelFile = new EditingTask.ReplaceUsingAnExcelFileSettings {
						Path				= excelPathTextBox.Text,
						CaseSensitive		= excelCaseSensitiveCheckBox.Checked,
						WholeWord			= excelWholeWordCheckBox.Checked,
						EvaluateAsRegex		= excelRegexCheckBox.Checked
					},

					SecondaryTaskPart		= (EditingTask.SecondaryTaskParts) secondaryPartComboBox.SelectedValue,
					Text2					= text2TextBox.Text,
					Occurrence2				= occurrence2Editor.GetDataIndex (),
					Numeric2				= (int) numeric2UpDown.Value
				}
				: new EditingTask ();
	}

	/// <summary>
	/// Loads a task into every input with change reports suppressed. The order of steps matters
	/// because the secondary list that a secondary part is looked up in depends on the primary
	/// part.
	/// </summary>
	public void SetTask (EditingTask task) {
		// Set first so that the SelectedIndexChanged, TextChanged and CheckedChanged events raised
		// by the assignments below do not reach the changed handler, and so that
		// UpdateExcelControls waits until the end.
		isUpdating = true;

		// Binding happens once; later calls reuse the bound lists.
		if (primaryPartComboBox.DataSource == null)
			FillComboBoxes ();

		// Setting SelectedValue finds the item whose Id equals the enum value, because ValueMember
		// is Id.
		primaryPartComboBox	.SelectedValue		= task.PrimaryTaskPart;

		text1TextBox	.Text				= task.Text1;
		caseSensitiveCheckBox	.Checked			= task.CaseSensitive;
									  
		// The same Occurrence1 goes into all three editors because GetTask later reads whichever
		// of them is visible for the chosen primary part.
		simpleOccurrenceEditor	.LoadIndex			(task.Occurrence1);
		occurrence1Editor	.SetDataIndex		(task.Occurrence1);
		occurrenceFromEditor	.SetDataIndex		(task.Occurrence1);
									  
		occurrenceToEditor	.SetDataIndex		(task.OccurrenceTo);
									  
		// Assigning the path raises ExcelPathTextBox_TextChanged, whose UpdateExcelControls call
		// returns at once while isUpdating is set.
		excelPathTextBox	.Text				= task.ReplaceUsingAnExcelFile.Path;
		excelCaseSensitiveCheckBox	.Checked	= task.ReplaceUsingAnExcelFile.CaseSensitive;
		excelWholeWordCheckBox	.Checked	= task.ReplaceUsingAnExcelFile.WholeWord;
		excelRegexCheckBox	.Checked			= task.ReplaceUsingAnExcelFile.EvaluateAsRegex;

		// Runs before the secondary value is assigned: for primary parts that call
		// SetSecondaryPartSource, this first binds the subset list in which the task's secondary
		// part is then looked up.
		UpdateVisibleControls ();

		secondaryPartComboBox	.SelectedValue		= task.SecondaryTaskPart;

		text2TextBox	.Text				= task.Text2;

		occurrence2Editor	.SetDataIndex		(task.Occurrence2);
		// The NumericUpDown setter throws if task.Numeric2 lies outside the control's
		// Minimum..Maximum range.
		numeric2UpDown	.Value				= task.Numeric2;

		// Second pass chooses the visible set for the secondary part just selected, since many
		// primary cases branch on it.
		UpdateVisibleControls ();

		// From here on, user edits reach the changed handler.
		isUpdating = false;
		// Called only after clearing isUpdating because it does nothing while the flag is set. If
		// the loaded task has both EvaluateAsRegex and WholeWord set, this unchecks whole word,
		// and with isUpdating already false the changed handler runs once.
		UpdateExcelControls ();

		//	Set the height: Excel-textbox + [indicator-textbox] + <input-textbox>
		text1TextBox	.Height				= 
		text2TextBox	.Height				= 
		excelPathTextBox	.Height				; 
	}

	/// <summary>
	/// These getter and setter pairs serve as events. Each setter replaces the stored delegate
	/// outright, so adding a handler means combining it with the getter's result, as
	/// EditingTaskControl_Load does for the child editors.
	/// </summary>
	public EventHandler GetChangedHandler ()				{ return changedHandler; }
	public void SetChangedHandler (EventHandler handler)		{ changedHandler = handler; }

	public EventHandler GetDeleteRequestedHandler ()				{ return deleteRequestedHandler; }
	public void SetDeleteRequestedHandler (EventHandler handler)		{ deleteRequestedHandler = handler; }

	public EventHandler GetMoveUpRequestedHandler ()				{ return moveUpRequestedHandler; }
	public void SetMoveUpRequestedHandler (EventHandler handler)		{ moveUpRequestedHandler = handler; }

	public EventHandler GetMoveDownRequestedHandler ()				{ return moveDownRequestedHandler; }
	public void SetMoveDownRequestedHandler (EventHandler handler)		{ moveDownRequestedHandler = handler; }

	/// <summary>
	/// Only the owner sets the move buttons' enabled state; nothing in this control changes it.
	/// </summary>
	public void SetMoveUpEnabled (bool enabled) {
		moveUpButton.Enabled = enabled;
	}

	public void SetMoveDownEnabled (bool enabled) {
		moveDownButton.Enabled = enabled;
	}

	/// <summary>
	/// Runs when the control loads, after InitializeComponent set each child editor's handler to
	/// null. Each registration combines the editor's current handler with this control's method, so
	/// with the designer's null the editor ends up holding only the forwarding method, which calls
	/// NotifyChanged.
	/// </summary>
	private void EditingTaskControl_Load (object sender, EventArgs e) {
		occurrence1Editor	.ShowPrimaryLabel () ;
		occurrence1Editor	.SetDataChangedHandler (occurrence1Editor.GetDataChangedHandler () + new EventHandler (Occurrence1Editor_Changed));
		simpleOccurrenceEditor	.SetChangedHandler (simpleOccurrenceEditor.GetChangedHandler () + new EventHandler (SimpleOccurrenceEditor_Changed));
		occurrenceFromEditor	.ShowPrimaryLabel ();
		occurrenceFromEditor	.SetDataChangedHandler (occurrenceFromEditor.GetDataChangedHandler () + new EventHandler (OccurrenceFromEditor_Changed));
		occurrenceToEditor	.ShowPrimaryLabel () ;
		occurrenceToEditor	.SetDataChangedHandler (occurrenceToEditor.GetDataChangedHandler () + new EventHandler (OccurrenceToEditor_Changed));
		occurrence2Editor	.ShowPrimaryLabel () ;
		occurrence2Editor	.SetDataChangedHandler (occurrence2Editor.GetDataChangedHandler () + new EventHandler (Occurrence2Editor_Changed));
	}

	/// <summary>
	/// Binds both combo boxes to lists of anonymous Id/DisplayName items, one per enum value in the
	/// order Enum.GetValues returns them, with text from the EditingTask description helpers.
	/// </summary>
	private void FillComboBoxes () {
		// DisplayMember and ValueMember are set before DataSource, so the first binding already
		// shows DisplayName and makes SelectedValue return the enum held in Id.
		primaryPartComboBox.DisplayMember = "DisplayName";
		primaryPartComboBox.ValueMember = "Id";

		primaryPartComboBox.DataSource =
			Enum.GetValues (typeof (EditingTask.PrimaryTaskParts))
				.Cast <EditingTask.PrimaryTaskParts> ()
				.Select (part => new {
					Id				= part,
					DisplayName		= EditingTask.GetPrimaryTaskPartsDescription (part)
				})
				.ToList ();

		secondaryPartComboBox.DisplayMember = "DisplayName";
		secondaryPartComboBox.ValueMember = "Id";

		// The full list of secondary parts is bound here; SetSecondaryPartSource later swaps in a
		// subset list for the primary parts that call it.
		secondaryPartComboBox.DataSource =
			Enum.GetValues (typeof (EditingTask.SecondaryTaskParts))
				.Cast <EditingTask.SecondaryTaskParts> ()
				.Select (part => new {
					Id				= part,
					DisplayName		= EditingTask.GetSecondaryTaskPartsDescription (part)
				})
				.ToList ();
	}

	/// <summary>
	/// Rebinds the secondary combo box to the subset of parts for the given source, but only when
	/// the source differs from the last request, so repeated calls from UpdateVisibleControls keep
	/// the user's secondary selection. A rebind replaces the list, and the selection with it.
	/// </summary>
	private void SetSecondaryPartSource (SecondaryPartSource source) {
		// Kept so that each case below can tell a real change of source from a repeated call.
		SecondaryPartSource previousSource = currentSecondaryPartSource;

		// Recorded before rebinding, and even for sources not handled below, so that a later call
		// compares against the latest request.
		currentSecondaryPartSource = source;

		// Source values other than these three are recorded but leave the bound list as it is.
		switch (source) {
			case SecondaryPartSource.Replace:
				// Example: Replace after Insert rebinds with GetSecondaryTaskPartsForReplace; a
				// second Replace in a row finds previousSource equal and keeps both list and
				// selection.
				if (previousSource != SecondaryPartSource.Replace)
					secondaryPartComboBox.DataSource = EditingTask.GetSecondaryTaskPartsForReplace ()
						.Select (part => new {
							Id				= part,
							DisplayName		= EditingTask.GetSecondaryTaskPartsDescription (part)
						})
						.ToList ();
				break;
			case SecondaryPartSource.Insert:
				if (previousSource != SecondaryPartSource.Insert)
					secondaryPartComboBox.DataSource = EditingTask.GetSecondaryTaskPartsForInsert ()
						.Select (part => new {
							Id				= part,
							DisplayName		= EditingTask.GetSecondaryTaskPartsDescription (part)
						})
						.ToList ();
				break;
			case SecondaryPartSource.Move:
				if (previousSource != SecondaryPartSource.Move)
					secondaryPartComboBox.DataSource = EditingTask.GetSecondaryTaskPartsForMove ()
						.Select (part => new {
							Id				= part,
							DisplayName		= EditingTask.GetSecondaryTaskPartsDescription (part)
						})
						.ToList ();
				break;
		}
	}

	/// <summary>
	/// Chooses the visible inputs from the primary part and, for many parts, from the secondary
	/// part as well. Each branch that changes visibility does so through ShowOnly, which first
	/// hides all toggled controls. A primary or secondary value that matches no case below leaves
	/// visibility as it was. Some branches also set occurrence editor captions or the hint label
	/// text. Called from both combo boxes' SelectedIndexChanged handlers and twice from SetTask.
	/// </summary>
	private void UpdateVisibleControls () {
		// SelectedValue is the enum Id of the bound anonymous item, so the cast needs the combo
		// box to be bound and to have a selection.
		switch ((EditingTask.PrimaryTaskParts) primaryPartComboBox.SelectedValue) {
			case EditingTask.PrimaryTaskParts.AddUpto10PageNumbers:
				// With no controls passed, ShowOnly hides every toggled input, the secondary combo
				// box included.
				ShowOnly ();
				break;
			case EditingTask.PrimaryTaskParts.AddPageNumberFromTheText:
				ShowOnly (hintLabel);

				// The hint joins fixed text with the page-number hint from ResourceStrings; the
				// sub-file and menu cases below build their hints the same way.
				hintLabel.Text =
					  "IfAddIn" + ResourceStrings.GetPageNumberTextHint ()
					+ "TextBetween10And20Chars";
				break;
			case EditingTask.PrimaryTaskParts.Replace:
				// Every part from Replace through SplitIntoTwoSubFiles binds the Replace subset,
				// so switching among them keeps the secondary selection.
				SetSecondaryPartSource (SecondaryPartSource.Replace);

				// Only the two text-occurrence secondary parts change visibility here; any other
				// secondary value keeps the previous layout.
				switch ((EditingTask.SecondaryTaskParts) secondaryPartComboBox.SelectedValue) {
					case EditingTask.SecondaryTaskParts.TextWithUnlimitedOccurrences:
					case EditingTask.SecondaryTaskParts.TextWithLimitedOccurrences:
						// simpleOccurrenceEditor is shown instead of occurrence1Editor, so GetTask
						// reads Occurrence1 from it.
						ShowOnly (text1TextBox, caseSensitiveCheckBox, simpleOccurrenceEditor, secondaryPartComboBox, text2TextBox);
						break;
				}
				break;
			case EditingTask.PrimaryTaskParts.Insert:
			case EditingTask.PrimaryTaskParts.AppendUptoCount:
			case EditingTask.PrimaryTaskParts.PrefixUptoCount:
			case EditingTask.PrimaryTaskParts.RepeatUpto:
				SetSecondaryPartSource (SecondaryPartSource.Replace);

				switch ((EditingTask.SecondaryTaskParts) secondaryPartComboBox.SelectedValue) {
					case EditingTask.SecondaryTaskParts.TextWithUnlimitedOccurrences:
					case EditingTask.SecondaryTaskParts.TextWithLimitedOccurrences:
						// occurrence1Editor is shown here, so GetTask takes Occurrence1 from it;
						// its caption is set after the inner switch whatever the secondary part.
						ShowOnly (text1TextBox, caseSensitiveCheckBox, occurrence1Editor, secondaryPartComboBox, text2TextBox);
						break;
				}

				occurrence1Editor	.SetDisplayText (ResourceStrings.GetOccurrenceCaption ());
				break;
			case EditingTask.PrimaryTaskParts.Move:
				SetSecondaryPartSource (SecondaryPartSource.Replace);

				switch ((EditingTask.SecondaryTaskParts) secondaryPartComboBox.SelectedValue) {
					case EditingTask.SecondaryTaskParts.TextWithUnlimitedOccurrences:
					case EditingTask.SecondaryTaskParts.TextWithLimitedOccurrences:
						// No text1 input for this part: occurrenceFromEditor supplies Occurrence1
						// in GetTask and occurrenceToEditor supplies OccurrenceTo.
						ShowOnly (occurrenceFromEditor, occurrenceToEditor, secondaryPartComboBox, text2TextBox);
						break;
				}

				occurrenceFromEditor	.SetDisplayText (ResourceStrings.GetFromOccurrenceCaption ());
				occurrenceToEditor	.SetDisplayText (ResourceStrings.GetToOccurrenceCaption ());
				break;
			case EditingTask.PrimaryTaskParts.SplitInto:
				SetSecondaryPartSource (SecondaryPartSource.Replace);

				switch ((EditingTask.SecondaryTaskParts) secondaryPartComboBox.SelectedValue) {
					case EditingTask.SecondaryTaskParts.TextWithUnlimitedOccurrences:
						ShowOnly (text1TextBox, occurrence1Editor, secondaryPartComboBox, text2TextBox);
						break;
					// Only the limited-occurrence choice adds occurrence2Editor, whose value
					// GetTask stores as Occurrence2.
					case EditingTask.SecondaryTaskParts.TextWithLimitedOccurrences:
						ShowOnly (text1TextBox, occurrence1Editor, secondaryPartComboBox, text2TextBox, occurrence2Editor);
						break;
				}

				occurrence1Editor	.SetDisplayText (ResourceStrings.GetOccurrenceCaption ());
				occurrence2Editor	.SetDisplayText (ResourceStrings.GetOccurrenceCaption ());
				break;
			case EditingTask.PrimaryTaskParts.SplitIntoTwoSubFiles:
				SetSecondaryPartSource (SecondaryPartSource.Replace);

				switch ((EditingTask.SecondaryTaskParts) secondaryPartComboBox.SelectedValue) {
					case EditingTask.SecondaryTaskParts.TextWithUnlimitedOccurrences:
					case EditingTask.SecondaryTaskParts.TextWithLimitedOccurrences:
						ShowOnly (hintLabel, secondaryPartComboBox, text2TextBox);
						break;
				}

				hintLabel.Text =
					  "IfAddIn" + ResourceStrings.GetSubFileTextHint ()
					+ "TextBetween10And20Chars";
				break;
			case EditingTask.PrimaryTaskParts.UseBoldFonts:
				// excelLayout is a single toggled entry, so the path box, browse and open buttons
				// and the three Excel options appear together.
				ShowOnly (excelLayout);
				break;
			case EditingTask.PrimaryTaskParts.RemoveLastCharacter:
			case EditingTask.PrimaryTaskParts.RemoveLastLinesUpto:
				// These parts and the Delete cases below bind the Insert subset; moving among them
				// keeps the secondary selection, while moving to a part that binds the Replace
				// subset rebinds.
				SetSecondaryPartSource (SecondaryPartSource.Insert);

				// Unlike the Replace-subset cases, visibility here does not depend on the
				// secondary part.
				ShowOnly (text1TextBox, caseSensitiveCheckBox, occurrence1Editor, secondaryPartComboBox, text2TextBox);

				occurrence1Editor .SetDisplayText (ResourceStrings.GetOccurrenceCaption ());
				break;
			case EditingTask.PrimaryTaskParts.Delete:
			case EditingTask.PrimaryTaskParts.DeleteAllWithSameText:
				SetSecondaryPartSource (SecondaryPartSource.Insert);

				ShowOnly (text1TextBox, occurrence1Editor, secondaryPartComboBox, text2TextBox);
				break;
			case EditingTask.PrimaryTaskParts.DeleteAllInTheTextOfTheSelectedOccur:
				SetSecondaryPartSource (SecondaryPartSource.Insert);

				ShowOnly (occurrence1Editor, secondaryPartComboBox, text2TextBox);

				occurrence1Editor .SetDisplayText (ResourceStrings.GetSelectedOccurrenceCaption ());
				break;
			case EditingTask.PrimaryTaskParts.DeleteDuplicatedTexts:
				// No SetSecondaryPartSource call: the secondary combo box is hidden and keeps
				// whatever list the last source left it.
				ShowOnly (text1TextBox, caseSensitiveCheckBox, simpleOccurrenceEditor);
				break;
			case EditingTask.PrimaryTaskParts.DeleteWithinCount:
			case EditingTask.PrimaryTaskParts.DeleteAfterCount:
			case EditingTask.PrimaryTaskParts.DeleteAllExceptWithinCount:
			case EditingTask.PrimaryTaskParts.DeleteAllExceptAfterCount:
				ShowOnly (text1TextBox, caseSensitiveCheckBox, occurrence1Editor);

				occurrence1Editor .SetDisplayText (ResourceStrings.GetOccurrenceCaption ());
				break;
			case EditingTask.PrimaryTaskParts.DeleteLines:
				// DeleteLines and RemoveMenus show the same two range editors and differ only in
				// their captions.
				ShowOnly (occurrenceFromEditor, occurrenceToEditor);

				occurrenceFromEditor.SetDisplayText (ResourceStrings.GetFromOccurrenceCaption ());
				occurrenceToEditor.SetDisplayText (ResourceStrings.GetToOccurrenceCaption ());
				break;
			case EditingTask.PrimaryTaskParts.AddWaterMarkText:
				ShowOnly (text1TextBox, occurrence1Editor);
				break;
			case EditingTask.PrimaryTaskParts.AddWaterMarkTextAngular:
				// Only the occurrence editor is shown, captioned as an angle; GetTask still stores
				// its value as Occurrence1.
				ShowOnly (occurrence1Editor);

				occurrence1Editor .SetDisplayText (ResourceStrings.GetAngleCaption ());
				break;
			case EditingTask.PrimaryTaskParts.AddWaterMarkTextCentered:
			case EditingTask.PrimaryTaskParts.AddWaterMarkTextCenteredLarge:
				ShowOnly (text1TextBox, caseSensitiveCheckBox);
				break;
			case EditingTask.PrimaryTaskParts.AddMenusFromTheText:
				ShowOnly (hintLabel);

				hintLabel.Text =
						"IfAddIn" + ResourceStrings.GetMenuTextHint ()
					+ "TextBetween10And20Chars";
				break;
			case EditingTask.PrimaryTaskParts.AddLeftMenu:
			case EditingTask.PrimaryTaskParts.AddRightMenu:
			case EditingTask.PrimaryTaskParts.AddInnerHeaderText:
			case EditingTask.PrimaryTaskParts.AddInnerFooterText:
			case EditingTask.PrimaryTaskParts.AddOuterHeaderText:
			case EditingTask.PrimaryTaskParts.AddOuterFooterText:
				ShowOnly (text1TextBox);
				break;
			case EditingTask.PrimaryTaskParts.RemoveMenus:
				ShowOnly (occurrenceFromEditor, occurrenceToEditor);

				occurrenceFromEditor.SetDisplayText (ResourceStrings.GetFromMenuCaption ());
				occurrenceToEditor.SetDisplayText (ResourceStrings.GetToMenuCaption ());
				break;
			case EditingTask.PrimaryTaskParts.InsertHtmlTexts:
				// These parts bind the Move subset, as do the full-page, header and footer cases
				// below.
				SetSecondaryPartSource (SecondaryPartSource.Move);

				// Cleared before the inner switch, so the caption is empty for every secondary
				// choice.
				occurrence1Editor .SetDisplayText (string.Empty);

				switch ((EditingTask.SecondaryTaskParts) secondaryPartComboBox.SelectedValue) {
					case EditingTask.SecondaryTaskParts.UsingTheGrammarTool:
						// UsingTheGrammarTool shows occurrence2Editor, while the HTML-file and
						// clipboard choices show numeric2UpDown instead; these feed Occurrence2 or
						// Numeric2 in GetTask.
						ShowOnly (occurrence1Editor, secondaryPartComboBox, occurrence2Editor);
						occurrence2Editor .SetDisplayText (string.Empty);
						break;
					case EditingTask.SecondaryTaskParts.FromAHtmlFile:
					case EditingTask.SecondaryTaskParts.FromTheClipboard:
						ShowOnly (occurrence1Editor, secondaryPartComboBox, numeric2UpDown);
						break;
				}
				break;
			case EditingTask.PrimaryTaskParts.AddUpto10FullPageTexts:
			case EditingTask.PrimaryTaskParts.AddUpto10FullPageTextsRemove:
				SetSecondaryPartSource (SecondaryPartSource.Move);

				switch ((EditingTask.SecondaryTaskParts) secondaryPartComboBox.SelectedValue) {
					case EditingTask.SecondaryTaskParts.UsingTheGrammarTool:
						// With neither occurrence1Editor nor occurrenceFromEditor visible, GetTask
						// takes Occurrence1 from simpleOccurrenceEditor for these parts.
						ShowOnly (text1TextBox, caseSensitiveCheckBox, secondaryPartComboBox, occurrence2Editor);
						occurrence1Editor .SetDisplayText (string.Empty);
						break;
					case EditingTask.SecondaryTaskParts.FromAHtmlFile:
					case EditingTask.SecondaryTaskParts.FromTheClipboard:
						ShowOnly (text1TextBox, caseSensitiveCheckBox, secondaryPartComboBox, numeric2UpDown);
						break;
				}
				break;
			case EditingTask.PrimaryTaskParts.AddUpto10PageHeaderTexts:
			case EditingTask.PrimaryTaskParts.AddUpto10PageFooterTexts:
				SetSecondaryPartSource (SecondaryPartSource.Move);

				switch ((EditingTask.SecondaryTaskParts) secondaryPartComboBox.SelectedValue) {
					case EditingTask.SecondaryTaskParts.UsingTheGrammarTool:
						ShowOnly (text1TextBox, secondaryPartComboBox, occurrence2Editor);
						occurrence1Editor .SetDisplayText (string.Empty);
						break;
					case EditingTask.SecondaryTaskParts.FromAHtmlFile:
					case EditingTask.SecondaryTaskParts.FromTheClipboard:
						ShowOnly (text1TextBox, secondaryPartComboBox, numeric2UpDown);
						break;
				}
				break;
		}
	}

	/// <summary>
	/// Both combo box handlers recompute visibility and then report a change; during SetTask the
	/// report is suppressed by isUpdating.
	/// </summary>
	private void SecondaryPartComboBox_SelectedIndexChanged (object sender, EventArgs e) {
		UpdateVisibleControls ();
		NotifyChanged ();
	}

	private void PrimaryPartComboBox_SelectedIndexChanged (object sender, EventArgs e) {
		UpdateVisibleControls ();
		NotifyChanged ();
	}

	/// <summary>
	/// The delete and move buttons only raise the owner's request handlers; this control neither
	/// removes nor moves itself.
	/// </summary>
	private void DeleteButton_Click (object sender, EventArgs e) {
		GetDeleteRequestedHandler ()?.Invoke (this, EventArgs.Empty);
	}

	private void MoveUpButton_Click (object sender, EventArgs e) {
		GetMoveUpRequestedHandler ()?.Invoke (this, EventArgs.Empty);
	}

	private void MoveDownButton_Click (object sender, EventArgs e) {
		GetMoveDownRequestedHandler ()?.Invoke (this, EventArgs.Empty);
	}

	/// <summary>
	/// Plain value changes only report; they need no layout update.
	/// </summary>
	private void Numeric2UpDown_ValueChanged (object sender, EventArgs e) {
		NotifyChanged ();
	}

	private void CaseSensitiveCheckBox_CheckedChanged (object sender, EventArgs e) {
		NotifyChanged ();
	}

	private void ExcelCaseSensitiveCheckBox_CheckedChanged (object sender, EventArgs e) {
		NotifyChanged();
	}

	private void ExcelWholeWordCheckBox_CheckedChanged (object sender, EventArgs e) {
		NotifyChanged();
	}

	/// <summary>
	/// A regex toggle also refreshes the Excel controls because regex mode disables whole-word
	/// matching.
	/// </summary>
	private void ExcelRegexCheckBox_CheckedChanged (object sender, EventArgs e) {
		UpdateExcelControls ();
		NotifyChanged ();
	}

	/// <summary>
	/// Keeps only the first line. Assigning Lines raises TextChanged again, and that nested call
	/// sees one line and reports. Example: pasting "a" and "b" on two lines leaves "a", and the
	/// changed handler runs from the nested call and again from this one.
	/// </summary>
	private void Text1TextBox_TextChanged (object sender, EventArgs e) {
		//	Excel has no line-breaks
		if (text1TextBox.Lines.Length > 1)
			text1TextBox.Lines = text1TextBox.Lines.Take (1).ToArray ();

		NotifyChanged ();
	}

	/// <summary>
	/// Same single-line trimming as text1TextBox.
	/// </summary>
	private void Text2TextBox_TextChanged (object sender, EventArgs e) {
		//	Excel has no line-breaks
		if (text2TextBox.Lines.Length > 1)
			text2TextBox.Lines = text2TextBox.Lines.Take (1).ToArray ();

		NotifyChanged ();
	}

	/// <summary>
	/// Path edits enable or disable the Open button through UpdateExcelControls.
	/// </summary>
	private void ExcelPathTextBox_TextChanged (object sender, EventArgs e) {
		UpdateExcelControls ();
		NotifyChanged ();
	}

	/// <summary>
	/// The one gate for change reports: isUpdating starts true, so nothing is reported before the
	/// first SetTask completes, nor during any later SetTask.
	/// </summary>
	private void NotifyChanged () {
		if (!isUpdating)
			GetChangedHandler ()?.Invoke (this, EventArgs.Empty);
	}

	/// <summary>
	/// The dialog starts from the current path; choosing a file writes it into excelPathTextBox,
	/// whose TextChanged handler refreshes the Open button and reports the change. Cancel leaves
	/// the path untouched.
	/// </summary>
	private void BrowseExcelButton_Click (object sender, EventArgs e) {
		openFileDialog.Filter = ResourceStrings.GetExcelFileFilter ();
		openFileDialog.FileName = excelPathTextBox.Text;

		if (openFileDialog.ShowDialog () == DialogResult.OK)
			excelPathTextBox.Text = openFileDialog.FileName;
	}

	/// <summary>
	/// A blank or whitespace path does nothing; an existing file is passed to Process.Start, and
	/// otherwise a message shows the not-found text with the path on the next line.
	/// </summary>
	private void OpenExcelButton_Click (object sender, EventArgs e) {
		if (string.IsNullOrWhiteSpace (excelPathTextBox.Text)) {
			return;
		}

		if (File.Exists (excelPathTextBox.Text))
			System.Diagnostics.Process.Start (excelPathTextBox.Text);
		else
			MessageBox.Show (ResourceStrings.GetFileNotFoundMessage () + Environment.NewLine + excelPathTextBox.Text);
	}

	//	Functions
	//	---------

	private void UpdateExcelControls () {
		// Open is enabled only for a non-blank path, and regex mode disables and clears whole-word
		// matching. The method returns at once while isUpdating is set, and SetTask calls it once
		// after clearing the flag.
		if (isUpdating)
			return;

		openExcelButton.Enabled = !string.IsNullOrWhiteSpace (excelPathTextBox.Text);

		excelWholeWordCheckBox.Enabled = !excelRegexCheckBox.Checked;

		// Clearing it raises ExcelWholeWordCheckBox_CheckedChanged. Example: checking regex while
		// whole word is checked disables and unchecks whole word, and the owner hears two changes,
		// first the uncheck and then the regex box's own report.
		if (!excelWholeWordCheckBox.Enabled)
			excelWholeWordCheckBox.Checked = false;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">
	/// true if managed resources should be disposed; otherwise, false.
	/// </param>
	protected override void Dispose (bool disposing) {
		// Disposes the designer component container when it is present, then lets the base class
		// release the child controls.
		if (disposing && components != null)
			components.Dispose ();
		
		base.Dispose (disposing);
	}

#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent () {
		// The resource manager supplies the layout, text and size properties for each control
		// through the ApplyResources keys.
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditingTaskControl));
		this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
		this.buttonsLayout = new System.Windows.Forms.TableLayoutPanel();
		this.deleteButton = new System.Windows.Forms.Button();
		this.moveUpButton = new System.Windows.Forms.Button();
		this.moveDownButton = new System.Windows.Forms.Button();
		this.separatorPanel = new System.Windows.Forms.Panel();
		this.primaryLayout = new System.Windows.Forms.TableLayoutPanel();
		this.primaryDetailsLayout = new System.Windows.Forms.TableLayoutPanel();
		this.hintLabel = new System.Windows.Forms.Label();
		this.text1Layout = new System.Windows.Forms.TableLayoutPanel();
		this.occurrence1Editor = new DataIndexEditor2();
		this.caseSensitiveCheckBox = new System.Windows.Forms.CheckBox();
		this.text1TextBox = new System.Windows.Forms.TextBox();
		this.simpleOccurrenceEditor = new DataIndexEditor();
		this.rangeLayout = new System.Windows.Forms.TableLayoutPanel();
		this.occurrenceToEditor = new DataIndexEditor2();
		this.occurrenceFromEditor = new DataIndexEditor2();
		this.excelLayout = new System.Windows.Forms.TableLayoutPanel();
		this.excelPathTextBox = new System.Windows.Forms.TextBox();
		this.openExcelButton = new System.Windows.Forms.Button();
		this.browseExcelButton = new System.Windows.Forms.Button();
		this.excelTitleFlow = new System.Windows.Forms.FlowLayoutPanel();
		this.excelTitleLabel = new System.Windows.Forms.Label();
		this.excelNoteLabel = new System.Windows.Forms.Label();
		this.excelOptionsLayout = new System.Windows.Forms.TableLayoutPanel();
		this.excelCaseSensitiveCheckBox = new System.Windows.Forms.CheckBox();
		this.excelWholeWordCheckBox = new System.Windows.Forms.CheckBox();
		this.excelRegexCheckBox = new System.Windows.Forms.CheckBox();
		this.primaryPartComboBox = new System.Windows.Forms.ComboBox();
		this.secondaryLayout = new System.Windows.Forms.TableLayoutPanel();
		this.secondaryPartComboBox = new System.Windows.Forms.ComboBox();
		this.text2TextBox = new System.Windows.Forms.TextBox();
		this.occurrence2Editor = new DataIndexEditor2();
		this.numeric2UpDown = new System.Windows.Forms.NumericUpDown();
		this.bottomPanel = new System.Windows.Forms.Panel();
		this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
		// Layout is suspended on every container before configuration and resumed at the end, so
		// positions are computed once and not after each property.
		this.mainLayout.SuspendLayout();
		this.buttonsLayout.SuspendLayout();
		this.primaryLayout.SuspendLayout();
		this.primaryDetailsLayout.SuspendLayout();
		this.text1Layout.SuspendLayout();
		this.rangeLayout.SuspendLayout();
		this.excelLayout.SuspendLayout();
		this.excelTitleFlow.SuspendLayout();
		this.excelOptionsLayout.SuspendLayout();
		this.secondaryLayout.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.numeric2UpDown)).BeginInit();
		this.SuspendLayout();
		// 
		// mainLayout
		// 
		resources.ApplyResources(this.mainLayout, "_1");
		// mainLayout puts primaryLayout in row 0 and secondaryLayout in row 1, with buttonsLayout
		// in column 1 spanning both rows.
		this.mainLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
		this.mainLayout.Controls.Add(this.buttonsLayout, 1, 0);
		this.mainLayout.Controls.Add(this.primaryLayout, 0, 0);
		this.mainLayout.Controls.Add(this.secondaryLayout, 0, 1);
		this.mainLayout.Name = "_1";
		// 
		// buttonsLayout
		// 
		resources.ApplyResources(this.buttonsLayout, "_2");
		this.buttonsLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
		// The delete, move-up and move-down buttons sit in row 1 of the buttons column, beside
		// separatorPanel in column 0, which spans three rows.
		this.buttonsLayout.Controls.Add(this.deleteButton, 3, 1);
		this.buttonsLayout.Controls.Add(this.moveUpButton, 1, 1);
		this.buttonsLayout.Controls.Add(this.moveDownButton, 2, 1);
		this.buttonsLayout.Controls.Add(this.separatorPanel, 0, 0);
		this.buttonsLayout.Name = "_2";
		this.mainLayout.SetRowSpan(this.buttonsLayout, 2);
		// 
		// deleteButton
		// 
		resources.ApplyResources(this.deleteButton, "_3");
		// Button images come from ImageResources; their text and size come from the resource keys.
		this.deleteButton.Image = ImageResources.GetBitmap21();
		this.deleteButton.Name = "_3";
		this.deleteButton.UseVisualStyleBackColor = true;
		this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
		// 
		// moveUpButton
		// 
		resources.ApplyResources(this.moveUpButton, "_4");
		this.moveUpButton.Image = ImageResources.GetBitmap08();
		this.moveUpButton.Name = "_4";
		this.moveUpButton.UseVisualStyleBackColor = true;
		this.moveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
		// 
		// moveDownButton
		// 
		resources.ApplyResources(this.moveDownButton, "_5");
		this.moveDownButton.Image = ImageResources.GetBitmap05();
		this.moveDownButton.Name = "_5";
		this.moveDownButton.UseVisualStyleBackColor = true;
		this.moveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
		// 
		// separatorPanel
		// 
		resources.ApplyResources(this.separatorPanel, "_6");
		this.separatorPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
		this.separatorPanel.Name = "_6";
		this.buttonsLayout.SetRowSpan(this.separatorPanel, 3);
		// 
		// primaryLayout
		// 
		resources.ApplyResources(this.primaryLayout, "_7");
		this.primaryLayout.Controls.Add(this.primaryDetailsLayout, 1, 0);
		this.primaryLayout.Controls.Add(this.primaryPartComboBox, 0, 0);
		this.primaryLayout.Name = "_7";
		// 
		// primaryDetailsLayout
		// 
		resources.ApplyResources(this.primaryDetailsLayout, "_8");
		// primaryDetailsLayout stacks the hint, the text1 row, the range row and the Excel section
		// in rows 0 to 3, to the right of primaryPartComboBox.
		this.primaryDetailsLayout.Controls.Add(this.hintLabel, 0, 0);
		this.primaryDetailsLayout.Controls.Add(this.text1Layout, 0, 1);
		this.primaryDetailsLayout.Controls.Add(this.rangeLayout, 0, 2);
		this.primaryDetailsLayout.Controls.Add(this.excelLayout, 0, 3);
		this.primaryDetailsLayout.Name = "_8";
		// 
		// hintLabel
		// 
		resources.ApplyResources(this.hintLabel, "_9");
		this.hintLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
		this.hintLabel.Name = "_9";
		// 
		// text1Layout
		// 
		resources.ApplyResources(this.text1Layout, "_10");
		// text1Layout holds text1TextBox, caseSensitiveCheckBox, occurrence1Editor and
		// simpleOccurrenceEditor in columns 0 to 3; no ShowOnly call in UpdateVisibleControls
		// shows both occurrence editors at once.
		this.text1Layout.Controls.Add(this.occurrence1Editor, 2, 0);
		this.text1Layout.Controls.Add(this.caseSensitiveCheckBox, 1, 0);
		this.text1Layout.Controls.Add(this.text1TextBox, 0, 0);
		this.text1Layout.Controls.Add(this.simpleOccurrenceEditor, 3, 0);
		this.text1Layout.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
		this.text1Layout.Name = "_10";
		// 
		// occurrence1Editor
		// 
		resources.ApplyResources(this.occurrence1Editor, "_11");
		this.occurrence1Editor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
		// Each occurrence editor starts at number 1, Begin relation, occurrence on, until SetTask
		// loads the task's values.
		this.occurrence1Editor.SetDataIndex(new PDFShared.Classes._Data.DataIndex() {
        Number = 1,
        Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin,
        UseOccurrence = true
    });
		this.occurrence1Editor.SetDisplayText("_117_ejd");
		this.occurrence1Editor.Name = "_11";
		// Set to null here; EditingTaskControl_Load later attaches the forwarding handler.
		this.occurrence1Editor.SetDataChangedHandler(null);
		// 
		// caseSensitiveCheckBox
		// 
		resources.ApplyResources(this.caseSensitiveCheckBox, "_12");
		this.caseSensitiveCheckBox.Image = ImageResources.GetBitmap13();
		this.caseSensitiveCheckBox.Name = "_12";
		this.caseSensitiveCheckBox.UseVisualStyleBackColor = true;
		this.caseSensitiveCheckBox.CheckedChanged += new System.EventHandler(this.CaseSensitiveCheckBox_CheckedChanged);
		// 
		// text1TextBox
		// 
		this.text1TextBox.AcceptsTab = true;
		this.text1TextBox.AllowDrop = true;
		resources.ApplyResources(this.text1TextBox, "_13");
		this.text1TextBox.Name = "_13";
		this.text1TextBox.TextChanged += new System.EventHandler(this.Text1TextBox_TextChanged);
		// 
		// simpleOccurrenceEditor
		// 
		resources.ApplyResources(this.simpleOccurrenceEditor, "_14");
		this.simpleOccurrenceEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
		this.simpleOccurrenceEditor.LoadIndex(new PDFShared.Classes._Data.DataIndex() {
        Number = 1,
        Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin,
        UseOccurrence = true
    });
		this.simpleOccurrenceEditor.Name = "_14";
		this.simpleOccurrenceEditor.SetChangedHandler(null);
		// 
		// rangeLayout
		// 
		resources.ApplyResources(this.rangeLayout, "_15");
		// rangeLayout puts the from editor in column 0 and the to editor in column 1.
		this.rangeLayout.Controls.Add(this.occurrenceToEditor, 1, 0);
		this.rangeLayout.Controls.Add(this.occurrenceFromEditor, 0, 0);
		this.rangeLayout.Name = "_15";
		// 
		// occurrenceToEditor
		// 
		resources.ApplyResources(this.occurrenceToEditor, "_16");
		this.occurrenceToEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
		this.occurrenceToEditor.SetDataIndex(new PDFShared.Classes._Data.DataIndex() {
        Number = 1,
        Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin,
        UseOccurrence = true
    });
		this.occurrenceToEditor.SetDisplayText("_117_ejd");
		this.occurrenceToEditor.Name = "_16";
		this.occurrenceToEditor.SetDataChangedHandler(null);
		// 
		// occurrenceFromEditor
		// 
		resources.ApplyResources(this.occurrenceFromEditor, "_17");
		this.occurrenceFromEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
		this.occurrenceFromEditor.SetDataIndex(new PDFShared.Classes._Data.DataIndex() {
        Number = 1,
        Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin,
        UseOccurrence = true
    });
		this.occurrenceFromEditor.SetDisplayText("_117_ejd");
		this.occurrenceFromEditor.Name = "_17";
		this.occurrenceFromEditor.SetDataChangedHandler(null);
		// 
		// excelLayout
		// 
		resources.ApplyResources(this.excelLayout, "_18");
		// The Excel section has the title row on top, then the path box with the browse and open
		// buttons, then the options.
		this.excelLayout.Controls.Add(this.excelPathTextBox, 0, 1);
		this.excelLayout.Controls.Add(this.openExcelButton, 2, 1);
		this.excelLayout.Controls.Add(this.browseExcelButton, 1, 1);
		this.excelLayout.Controls.Add(this.excelTitleFlow, 0, 0);
		this.excelLayout.Controls.Add(this.excelOptionsLayout, 0, 2);
		this.excelLayout.Name = "_18";
		// 
		// excelPathTextBox
		// 
		resources.ApplyResources(this.excelPathTextBox, "_19");
		this.excelPathTextBox.Name = "_19";
		this.excelPathTextBox.TextChanged += new System.EventHandler(this.ExcelPathTextBox_TextChanged);
		// 
		// openExcelButton
		// 
		resources.ApplyResources(this.openExcelButton, "_20");
		this.openExcelButton.Name = "_20";
		this.openExcelButton.UseVisualStyleBackColor = true;
		this.openExcelButton.Click += new System.EventHandler(this.OpenExcelButton_Click);
		// 
		// browseExcelButton
		// 
		resources.ApplyResources(this.browseExcelButton, "_21");
		this.browseExcelButton.Name = "_21";
		this.browseExcelButton.UseVisualStyleBackColor = true;
		this.browseExcelButton.Click += new System.EventHandler(this.BrowseExcelButton_Click);
		// 
		// excelTitleFlow
		// 
		resources.ApplyResources(this.excelTitleFlow, "_22");
		this.excelTitleFlow.Controls.Add(this.excelTitleLabel);
		this.excelTitleFlow.Controls.Add(this.excelNoteLabel);
		this.excelTitleFlow.Name = "_22";
		// 
		// excelTitleLabel
		// 
		resources.ApplyResources(this.excelTitleLabel, "_23");
		this.excelTitleLabel.Name = "_23";
		// 
		// excelNoteLabel
		// 
		resources.ApplyResources(this.excelNoteLabel, "_24");
		this.excelNoteLabel.ForeColor = System.Drawing.Color.DimGray;
		this.excelNoteLabel.Name = "_24";
		// 
		// excelOptionsLayout
		// 
		resources.ApplyResources(this.excelOptionsLayout, "_25");
		// Case sensitivity and whole word share row 0 of the options; regex sits alone in row 1.
		this.excelOptionsLayout.Controls.Add(this.excelCaseSensitiveCheckBox, 0, 0);
		this.excelOptionsLayout.Controls.Add(this.excelWholeWordCheckBox, 1, 0);
		this.excelOptionsLayout.Controls.Add(this.excelRegexCheckBox, 0, 1);
		this.excelOptionsLayout.Name = "_25";
		// 
		// excelCaseSensitiveCheckBox
		// 
		resources.ApplyResources(this.excelCaseSensitiveCheckBox, "_26");
		this.excelCaseSensitiveCheckBox.Name = "_26";
		this.excelCaseSensitiveCheckBox.UseVisualStyleBackColor = true;
		this.excelCaseSensitiveCheckBox.CheckedChanged += new System.EventHandler(this.ExcelCaseSensitiveCheckBox_CheckedChanged);
		// 
		// excelWholeWordCheckBox
		// 
		resources.ApplyResources(this.excelWholeWordCheckBox, "_27");
		this.excelWholeWordCheckBox.Name = "_27";
		this.excelWholeWordCheckBox.UseVisualStyleBackColor = true;
		this.excelWholeWordCheckBox.CheckedChanged += new System.EventHandler(this.ExcelWholeWordCheckBox_CheckedChanged);
		// 
		// excelRegexCheckBox
		// 
		resources.ApplyResources(this.excelRegexCheckBox, "_28");
		this.excelRegexCheckBox.Name = "_28";
		this.excelRegexCheckBox.UseVisualStyleBackColor = true;
		this.excelRegexCheckBox.CheckedChanged += new System.EventHandler(this.ExcelRegexCheckBox_CheckedChanged);
		// 
		// primaryPartComboBox
		// 
		this.primaryPartComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		// The drop-down list style set just above allows only listed parts; the open list is 400
		// pixels wide whatever the box's width.
		this.primaryPartComboBox.DropDownWidth = 400;
		this.primaryPartComboBox.FormattingEnabled = true;
		resources.ApplyResources(this.primaryPartComboBox, "_29");
		this.primaryPartComboBox.Name = "_29";
		this.primaryPartComboBox.SelectedIndexChanged += new System.EventHandler(this.PrimaryPartComboBox_SelectedIndexChanged);
		// 
		// secondaryLayout
		// 
		resources.ApplyResources(this.secondaryLayout, "_30");
		// The secondary row puts the part combo box, text2TextBox, occurrence2Editor and
		// numeric2UpDown in columns 0 to 3.
		this.secondaryLayout.Controls.Add(this.secondaryPartComboBox, 0, 0);
		this.secondaryLayout.Controls.Add(this.text2TextBox, 1, 0);
		this.secondaryLayout.Controls.Add(this.occurrence2Editor, 2, 0);
		this.secondaryLayout.Controls.Add(this.numeric2UpDown, 3, 0);
		this.secondaryLayout.Name = "_30";
		// 
		// secondaryPartComboBox
		// 
		this.secondaryPartComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.secondaryPartComboBox.FormattingEnabled = true;
		resources.ApplyResources(this.secondaryPartComboBox, "_31");
		this.secondaryPartComboBox.Name = "_31";
		this.secondaryPartComboBox.SelectedIndexChanged += new System.EventHandler(this.SecondaryPartComboBox_SelectedIndexChanged);
		// 
		// text2TextBox
		// 
		this.text2TextBox.AcceptsTab = true;
		this.text2TextBox.AllowDrop = true;
		resources.ApplyResources(this.text2TextBox, "_32");
		this.text2TextBox.Name = "_32";
		this.text2TextBox.TextChanged += new System.EventHandler(this.Text2TextBox_TextChanged);
		// 
		// occurrence2Editor
		// 
		resources.ApplyResources(this.occurrence2Editor, "_33");
		this.occurrence2Editor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
		this.occurrence2Editor.SetDataIndex(new PDFShared.Classes._Data.DataIndex() {
        Number = 1,
        Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin,
        UseOccurrence = true
    });
		this.occurrence2Editor.SetDisplayText("_117_ejd");
		this.occurrence2Editor.Name = "_33";
		this.occurrence2Editor.SetDataChangedHandler(null);
		// 
		// numeric2UpDown
		// 
		resources.ApplyResources(this.numeric2UpDown, "_34");
		this.numeric2UpDown.Name = "_34";
		this.numeric2UpDown.ValueChanged += new System.EventHandler(this.Numeric2UpDown_ValueChanged);
		// 
		// bottomPanel
		// 
		this.bottomPanel.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(this.bottomPanel, "_35");
		this.bottomPanel.Name = "_35";
		// 
		// EditingTaskControl
		// 
		resources.ApplyResources(this, "$this");
		// Font scaling sizes the children to the font; DoubleBuffered paints this control through
		// an off-screen buffer.
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
		this.Controls.Add(this.bottomPanel);
		this.Controls.Add(this.mainLayout);
		this.DoubleBuffered = true;
		this.Name = "ControlForEditMode";
		// Load is where the child editors' change handlers are attached.
		this.Load += new System.EventHandler(this.EditingTaskControl_Load);
		this.mainLayout.ResumeLayout(false);
		this.mainLayout.PerformLayout();
		this.buttonsLayout.ResumeLayout(false);
		this.buttonsLayout.PerformLayout();
		this.primaryLayout.ResumeLayout(false);
		this.primaryLayout.PerformLayout();
		this.primaryDetailsLayout.ResumeLayout(false);
		this.primaryDetailsLayout.PerformLayout();
		this.text1Layout.ResumeLayout(false);
		this.text1Layout.PerformLayout();
		this.rangeLayout.ResumeLayout(false);
		this.rangeLayout.PerformLayout();
		this.excelLayout.ResumeLayout(false);
		this.excelLayout.PerformLayout();
		this.excelTitleFlow.ResumeLayout(false);
		this.excelTitleFlow.PerformLayout();
		this.excelOptionsLayout.ResumeLayout(false);
		this.excelOptionsLayout.PerformLayout();
		this.secondaryLayout.ResumeLayout(false);
		this.secondaryLayout.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.numeric2UpDown)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	/// <summary>
	/// Dispose disposes it when it is not null.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TableLayoutPanel mainLayout;
	private System.Windows.Forms.ComboBox primaryPartComboBox;
	private System.Windows.Forms.Label hintLabel;
	private System.Windows.Forms.TextBox text1TextBox;
	/// <summary>
	/// occurrence1Editor, occurrenceFromEditor and simpleOccurrenceEditor all receive Occurrence1
	/// in SetTask; GetTask reads back just one of them.
	/// </summary>
	private DataIndexEditor2 occurrence1Editor;
	private System.Windows.Forms.ComboBox secondaryPartComboBox;
	private System.Windows.Forms.TextBox text2TextBox;
	private DataIndexEditor2 occurrence2Editor;
	private System.Windows.Forms.NumericUpDown numeric2UpDown;
	private System.Windows.Forms.Button deleteButton;
	private System.Windows.Forms.TableLayoutPanel buttonsLayout;
	private System.Windows.Forms.TableLayoutPanel text1Layout;
	private System.Windows.Forms.TableLayoutPanel secondaryLayout;
	private System.Windows.Forms.Panel bottomPanel;
	private System.Windows.Forms.CheckBox caseSensitiveCheckBox;
	private System.Windows.Forms.Button moveUpButton;
	private System.Windows.Forms.Button moveDownButton;
	private System.Windows.Forms.Panel separatorPanel;
	private DataIndexEditor2 occurrenceToEditor;
	/// <summary>
	/// simpleOccurrenceEditor is a DataIndexEditor, not a DataIndexEditor2, so it is driven through
	/// LoadIndex, CreateIndex and SetChangedHandler.
	/// </summary>
	private DataIndexEditor simpleOccurrenceEditor;
	private System.Windows.Forms.TableLayoutPanel primaryLayout;
	private System.Windows.Forms.TableLayoutPanel primaryDetailsLayout;
	private System.Windows.Forms.TableLayoutPanel rangeLayout;
	private DataIndexEditor2 occurrenceFromEditor;
	private System.Windows.Forms.TableLayoutPanel excelLayout;
	private System.Windows.Forms.Label excelTitleLabel;
	private System.Windows.Forms.TextBox excelPathTextBox;
	private System.Windows.Forms.Button openExcelButton;
	private System.Windows.Forms.CheckBox excelCaseSensitiveCheckBox;
	private System.Windows.Forms.Button browseExcelButton;
	private System.Windows.Forms.FlowLayoutPanel excelTitleFlow;
	private System.Windows.Forms.Label excelNoteLabel;
	private System.Windows.Forms.OpenFileDialog openFileDialog;
	private System.Windows.Forms.TableLayoutPanel excelOptionsLayout;
	private System.Windows.Forms.CheckBox excelRegexCheckBox;
	private System.Windows.Forms.CheckBox excelWholeWordCheckBox;
#endregion

	/// <summary>
	/// Forwarding methods attached in EditingTaskControl_Load; each turns an editor change into
	/// NotifyChanged, so changes made during SetTask stay unreported.
	/// </summary>
	private void Occurrence1Editor_Changed(object sender, System.EventArgs e)
	{
		NotifyChanged();
	}
	private void SimpleOccurrenceEditor_Changed(object sender, System.EventArgs e)
	{
		NotifyChanged();
	}
	private void OccurrenceFromEditor_Changed(object sender, System.EventArgs e)
	{
		NotifyChanged();
	}
	private void OccurrenceToEditor_Changed(object sender, System.EventArgs e)
	{
		NotifyChanged();
	}
	private void Occurrence2Editor_Changed(object sender, System.EventArgs e)
	{
		NotifyChanged();
	}

	/// <summary>
	/// Sets Visible on each control in the array; internal and static, so other code in the
	/// assembly can toggle control groups the same way.
	/// </summary>
	internal static void SetVisible(
		bool					isVisible,
		Control[]				controls
	) {
		controls.ToList ().ForEach (control => control.Visible = isVisible);
	}

	/// <summary>
	/// The full set ShowOnly hides. Containers such as text1Layout, rangeLayout and secondaryLayout
	/// stay visible, as do primaryPartComboBox and the buttons. An input that UpdateVisibleControls
	/// should switch must be listed here, or ShowOnly never hides it.
	/// </summary>
	private Control[] GetToggledControls () {
		return new Control[] {
			hintLabel,
			text1TextBox,
			caseSensitiveCheckBox,
			occurrence1Editor,
			simpleOccurrenceEditor,
			occurrenceFromEditor,
			occurrenceToEditor,
			excelLayout,
			secondaryPartComboBox,
			text2TextBox,
			occurrence2Editor,
			numeric2UpDown
		};
	}

	/// <summary>
	/// Hides every toggled control and then shows those given; the order matters, since the reverse
	/// would hide what was just shown. Example: ShowOnly(text1TextBox) leaves text1TextBox as the
	/// only visible one of the twelve toggled controls, and ShowOnly() hides all twelve.
	/// </summary>
	private void ShowOnly (params Control[] controls) {
		SetVisible (false	, GetToggledControls ());
		SetVisible (true		, controls);
	}
}
