/*
 * Maps an EditingTask to a set of input controls and back, showing only the inputs the chosen
 * primary and secondary task parts use. Assigning Task fills the combo boxes and inputs, rebuilds
 * visibility and then turns on change reporting. Reading Task builds a new EditingTask from
 * whatever the controls hold. Control events lead to UpdateControlVisibility, UpdateExcelControls
 * or UpdateToolTip and then to RaiseChanged, which the isLoading flag keeps quiet while Task is
 * being assigned. The add, edit and remove buttons only pass their clicks to the host through the
 * request delegates.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data._Editing;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public sealed partial class EditingTaskEditor : UserControl
{
  /// <summary>
  /// Starts true, so no Changed notification and no UpdateExcelControls work happens until the
  /// first Task assignment finishes and clears it.
  /// </summary>
  private bool isLoading = true;  
  /// <summary>
  /// One tooltip instance serves both text boxes; UpdateToolTip sets or clears its text per box.
  /// </summary>
  readonly ToolTip toolTip = new ToolTip();
  /// <summary>
  /// Backing fields for the public delegate properties below; a null field means nobody is
  /// notified.
  /// </summary>
  private EventHandler changed;
  private EventHandler addRequested;
  private EventHandler editRequested;
  private EventHandler removeRequested;

  public EditingTaskEditor()
  {
    // Builds the designer layout before the wheel handlers are attached to the combo boxes it
    // creates.
    InitializeComponent();
    
    // Prevent the ComboBox from reacting to mouse wheel
    primaryComboBox.MouseWheel += (sender, c) => { ((HandledMouseEventArgs)c).Handled = true; };
    secondaryComboBox.MouseWheel += (sender, c) => { ((HandledMouseEventArgs)c).Handled = true; };
  }

  /// <summary>
  ///   The editing task defined by the current GUI
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public EditingTask Task
  {
    // A null primary DataSource means Task has never been assigned, because only the setter calls
    // InitializeDataSources.
    get
    {
      if (primaryComboBox.DataSource == null)
      {
        // Before the first assignment the caller gets a new EditingTask with its own defaults, not
        // one read from the controls.
        return new EditingTask();
      }

      // Occurrence1 comes from the first visible editor, checked in the order occurrence1Editor,
      // rangeFromEditor, occurrenceFromEditor. For example RemoveRange shows only the range
      // editors, so Occurrence1 is rangeFromEditor.Index. When SelectedValue does not hold the
      // enum type, the task part falls back to default, and Numeric2 takes the NumericUpDown's
      // decimal value truncated to int.
      var result = new EditingTask
      {
        PrimaryTaskPart = primaryComboBox.SelectedValue is EditingTask.PrimaryTaskParts val ? val : default,
        Text1           = text1TextBox.Text,
        CaseSensitive   = caseSensitiveCheckBox.Checked,
        Occurrence1     = occurrence1Editor.Visible ? occurrence1Editor.Index : rangeFromEditor.Visible ? rangeFromEditor.Index : occurrenceFromEditor.Index,
        OccurrenceTo = rangeToEditor.Index,
        ReplaceUsingAnExcelFile = new EditingTask.ReplaceUsingAnExcelFileSettings
        {
          Path            = excelFileTextBox.Text, 
          CaseSensitive   = excelCaseSensitiveCheckBox.Checked, 
          WholeWord       = wholeWordCheckBox.Checked, 
          EvaluateAsRegex = regexCheckBox.Checked, 
        },
        SecondaryTaskPart = secondaryComboBox.SelectedValue is EditingTask.SecondaryTaskParts val2 ? val2 : default,
        Text2             = text2TextBox.Text,
        Occurrence2       = occurrence2Editor.Index,
        Numeric2          = (int)numberUpDown.Value
      };
      // Each read builds a new object, so changing the result does not change the controls.
      return result;
    }
    set
    {
      // Every control write below raises its own change event; this flag keeps all of them from
      // reaching Changed.
      isLoading = true;
      
      if (primaryComboBox.DataSource == null)
      {
        // Binds the combo boxes only once; later assignments reuse the lists that are already
        // bound.
        InitializeDataSources();
      }

      primaryComboBox.SelectedValue = value.PrimaryTaskPart;
      text1TextBox.Text          = value.Text1;
      caseSensitiveCheckBox.Checked        = value.CaseSensitive;
      // The one Occurrence1 value goes into all three editors, so whichever one the primary part
      // shows already holds it, and the getter reads it back from that editor.
      occurrenceFromEditor.Index = occurrence1Editor.Index = rangeFromEditor.Index = value.Occurrence1;
      rangeToEditor.Index = value.OccurrenceTo;
      excelFileTextBox.Text                      = value.ReplaceUsingAnExcelFile.Path;
      excelCaseSensitiveCheckBox.Checked            = value.ReplaceUsingAnExcelFile.CaseSensitive;
      wholeWordCheckBox.Checked     = value.ReplaceUsingAnExcelFile.WholeWord;
      regexCheckBox.Checked          = value.ReplaceUsingAnExcelFile.EvaluateAsRegex;
      // This first pass runs ReloadSecondaryItems for the new primary part, so the secondary list
      // has the right items before SecondaryTaskPart is selected from it.
      UpdateControlVisibility();
      secondaryComboBox.SelectedValue   = value.SecondaryTaskPart;
      text2TextBox.Text            = value.Text2;
      occurrence2Editor.Index = value.Occurrence2;
      numberUpDown.Value            = value.Numeric2;
      // The second pass sets visibility for the secondary part that was just selected.
      UpdateControlVisibility();

      // Cleared before UpdateExcelControls, because that method does nothing while loading.
      isLoading = false;
      UpdateExcelControls();
      UpdateToolTip(text1TextBox);
      UpdateToolTip(text2TextBox);

      // The two single-line text boxes take the height of excelFileTextBox.
      text1TextBox.Height = text2TextBox.Height = excelFileTextBox.Height;
    }
  }

  /// <summary>
  /// These are delegate-valued properties, not events, so a host can assign a handler directly;
  /// assigning replaces any handler already stored. Changed is raised by RaiseChanged.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public EventHandler Changed
  {
    get => changed;
    set => changed = value;
  }

  /// <summary>
  /// Raised by addButton with EventArgs.Empty; the editor itself adds nothing.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public EventHandler AddRequested
  {
    get => addRequested;
    set => addRequested = value;
  }

  /// <summary>
  /// Raised by editButton; EditEnabled controls whether the button can be clicked.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public EventHandler EditRequested
  {
    get => editRequested;
    set => editRequested = value;
  }

  /// <summary>
  /// Raised by removeButton; RemoveEnabled controls whether the button can be clicked.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public EventHandler RemoveRequested
  {
    get => removeRequested;
    set => removeRequested = value;
  }
  
  /// <summary>
  /// Write-only switch that lets the host enable or disable editButton.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool EditEnabled
  {
    set => editButton.Enabled = value;
  }
  
  /// <summary>
  /// Write-only switch that lets the host enable or disable removeButton.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool RemoveEnabled
  {
    set => removeButton.Enabled = value;
  }

  /// <summary>
  /// Attaches the index editors' change callbacks when the control loads; each callback only
  /// forwards to RaiseChanged.
  /// </summary>
  private void EditingTaskEditor_Load(object sender, EventArgs e)
  {
    #region Primary task part

    occurrence1Editor.ShowValue();
    occurrence1Editor.ChangedHandler += Occurrence1_Changed;

    // occurrenceFromEditor is a DataIndexEditor, not a DataIndexEditor2, and gets no ShowValue
    // call, only the change hookup.
    occurrenceFromEditor.ChangedHandler += OccurrenceFrom_Changed;

    rangeFromEditor.ShowValue();
    rangeFromEditor.ChangedHandler += RangeFrom_Changed;
    
    rangeToEditor.ShowValue();
    rangeToEditor.ChangedHandler += RangeTo_Changed;

    #endregion

    #region Secondary task part

    occurrence2Editor.ShowValue();
    occurrence2Editor.ChangedHandler += Occurrence2_Changed;

    #endregion
  }

  /// <summary>
  /// DisplayMember and ValueMember are set before DataSource, so the new binding shows Label and
  /// returns the enum Id through SelectedValue from the start.
  /// </summary>
  private void InitializeDataSources()
  {
    primaryComboBox.DisplayMember = "Label";
    primaryComboBox.ValueMember = "Id";
    primaryComboBox.DataSource = Enum.GetValues(typeof(EditingTask.PrimaryTaskParts)).Cast<EditingTask.PrimaryTaskParts>().Select(part => new IdLabelPair<EditingTask.PrimaryTaskParts, string>(part, EditingTask.GetPrimaryTaskPartsDescription(part))).ToList();
    
    secondaryComboBox.DisplayMember = "Label";
    secondaryComboBox.ValueMember = "Id";
    // The secondary list starts with every SecondaryTaskParts value; ReloadSecondaryItems later
    // swaps in narrower lists for each mode.
    secondaryComboBox.DataSource = Enum.GetValues(typeof(EditingTask.SecondaryTaskParts)).Cast<EditingTask.SecondaryTaskParts>().Select(part => new IdLabelPair<EditingTask.SecondaryTaskParts, string>(part, EditingTask.GetSecondaryTaskPartsDescription(part))).ToList();
  }

  /// <summary>
  /// Rebinds secondaryComboBox to the subset of parts for the requested mode, but only when the
  /// mode differs from the previous call. This keeps repeated visibility updates from replacing the
  /// list, and so the selection, each time.
  /// </summary>
  private void ReloadSecondaryItems(SecondaryReloadMode mode)
  {
    SecondaryReloadMode previousMode = lastReloadMode;
    // lastReloadMode starts at the enum's default value. If that value equals one of the modes
    // below, the first request for that mode skips the reload and keeps the full list from
    // InitializeDataSources. It is recorded before rebinding, so that the SelectedIndexChanged
    // the rebinding raises does not rebind again.
    lastReloadMode = mode;

    // A mode that none of the cases below handles records the mode and leaves the bound list
    // unchanged.
    switch (mode)
    {
      case SecondaryReloadMode.FromRegexReplace:
        if (previousMode != SecondaryReloadMode.FromRegexReplace)
        {
          secondaryComboBox.DataSource = EditingTask.GetSecondaryTaskPartsForReplace().Select(part => new IdLabelPair<EditingTask.SecondaryTaskParts, string>(part, EditingTask.GetSecondaryTaskPartsDescription(part))).ToList();
        }
        break;
      
      case SecondaryReloadMode.FromRegexInsert:
        if (previousMode != SecondaryReloadMode.FromRegexInsert)
        {
          secondaryComboBox.DataSource = EditingTask.GetSecondaryTaskPartsForInsert().Select(part => new IdLabelPair<EditingTask.SecondaryTaskParts, string>(part, EditingTask.GetSecondaryTaskPartsDescription(part))).ToList();
        }
        break;
      
      case SecondaryReloadMode.FromRegexMove:
        if (previousMode != SecondaryReloadMode.FromRegexMove)
        {
          secondaryComboBox.DataSource = EditingTask.GetSecondaryTaskPartsForMove().Select(part => new IdLabelPair<EditingTask.SecondaryTaskParts, string>(part, EditingTask.GetSecondaryTaskPartsDescription(part))).ToList();
        }
        break;
    }
  }

  /// <summary>
  /// Each branch calls ShowOnly, which first hides every optional control and then shows the ones
  /// the chosen part uses, and afterwards sets that part's editor captions or description text.
  /// Parts that use a secondary value first load the matching secondary list and then branch on the
  /// secondary selection. A secondary value that no inner case lists leaves visibility as it was.
  /// </summary>
  private void UpdateControlVisibility()
  {
    switch ((EditingTask.PrimaryTaskParts)primaryComboBox.SelectedValue!)
    {
      case EditingTask.PrimaryTaskParts.None:
        // Called with no arguments, ShowOnly hides every optional control.
        ShowOnly();
        break;
      
      case EditingTask.PrimaryTaskParts.TranslateUsingDeepL:
        ShowOnly(descriptionLabel);
        // The localized description sits between two fixed strings from StringTable.
        descriptionLabel.Text = StringTable.Get(25299740) + LocalizedStrings.DeepLTranslationDescription() + StringTable.Get(25303772);
        break;

      case EditingTask.PrimaryTaskParts.RegexRedact:
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexReplace);

        switch ((EditingTask.SecondaryTaskParts)secondaryComboBox.SelectedValue!)
        {
          case EditingTask.SecondaryTaskParts.TextBox1Only:
          case EditingTask.SecondaryTaskParts.TextBox2Only:
            // Both secondary choices give the same layout here. Occurrence1 is read from
            // occurrenceFromEditor because neither occurrence1Editor nor the range editors are
            // shown.
            ShowOnly(text1TextBox, caseSensitiveCheckBox, occurrenceFromEditor, secondaryComboBox, text2TextBox);
            break;
        }
        break;

      case EditingTask.PrimaryTaskParts.RegexRepeatingExtract:
      case EditingTask.PrimaryTaskParts.RegexSingleExtract:
      case EditingTask.PrimaryTaskParts.RegexExtractToClipboard:
      case EditingTask.PrimaryTaskParts.RegexExtractToFile:
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexReplace);

        switch ((EditingTask.SecondaryTaskParts)secondaryComboBox.SelectedValue!)
        {
          case EditingTask.SecondaryTaskParts.TextBox1Only:
          case EditingTask.SecondaryTaskParts.TextBox2Only:
            ShowOnly(text1TextBox, caseSensitiveCheckBox, occurrence1Editor, secondaryComboBox, text2TextBox);
            break;
        }

        // The caption is set after ShowOnly, so it applies whichever secondary branch ran.
        occurrence1Editor.SetText(LocalizedStrings.OccurrenceLabel());

        break;

      case EditingTask.PrimaryTaskParts.RegexMove:
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexReplace);

        switch ((EditingTask.SecondaryTaskParts)secondaryComboBox.SelectedValue!)
        {
          case EditingTask.SecondaryTaskParts.TextBox1Only:
            // The plain TextBox1Only layout adds no occurrence editor; only TextBox2Only brings in
            // occurrence2Editor.
            ShowOnly(descriptionLabel, secondaryComboBox, text2TextBox);
            break;
          
          case EditingTask.SecondaryTaskParts.TextBox2Only:
            ShowOnly(descriptionLabel, secondaryComboBox, text2TextBox, occurrence2Editor);
            occurrence2Editor.SetText(LocalizedStrings.OccurrenceLabel());
            break;
        }

        descriptionLabel.Text = StringTable.Get(25299740) + LocalizedStrings.LocalizedText53() + StringTable.Get(25303772);
        break;

      case EditingTask.PrimaryTaskParts.RegexMatchingRange:
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexReplace);

        switch ((EditingTask.SecondaryTaskParts)secondaryComboBox.SelectedValue!)
        {
          case EditingTask.SecondaryTaskParts.TextBox1Only:
          case EditingTask.SecondaryTaskParts.TextBox2Only:
            // With rangeFromEditor visible and occurrence1Editor hidden, the getter takes
            // Occurrence1 from the range start.
            ShowOnly(rangeFromEditor, rangeToEditor, secondaryComboBox, text2TextBox);
            break;
        }

        rangeFromEditor.SetText(LocalizedStrings.FromOccurrenceLabel());
        rangeToEditor.SetText(LocalizedStrings.ToOccurrenceLabel());
        break;
      
      case EditingTask.PrimaryTaskParts.ReplaceTheRegexResult:
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexReplace);

        switch ((EditingTask.SecondaryTaskParts)secondaryComboBox.SelectedValue!)
        {
          case EditingTask.SecondaryTaskParts.TextBox1Only:
            ShowOnly(text1TextBox, occurrence1Editor, secondaryComboBox, text2TextBox);
            break;
          
          case EditingTask.SecondaryTaskParts.TextBox2Only:
            ShowOnly(text1TextBox, occurrence1Editor, secondaryComboBox, text2TextBox, occurrence2Editor);
            break;
        }

        occurrence1Editor.SetText(LocalizedStrings.OccurrenceLabel());
        occurrence2Editor.SetText(LocalizedStrings.OccurrenceLabel());
        break;

      case EditingTask.PrimaryTaskParts.RegexMultipleReplaces:
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexReplace);

        switch ((EditingTask.SecondaryTaskParts)secondaryComboBox.SelectedValue!)
        {
          case EditingTask.SecondaryTaskParts.TextBox1Only:
          case EditingTask.SecondaryTaskParts.TextBox2Only:
            ShowOnly(descriptionLabel, secondaryComboBox, text2TextBox);
            break;
        }

        descriptionLabel.Text = StringTable.Get(25299740) + LocalizedStrings.MultipleReplacesDescription() + StringTable.Get(25303772);

        break;

      case EditingTask.PrimaryTaskParts.ReplaceUsingAnExcelFile:
        // excelFileLayout holds the path box, its buttons and the match options, so one entry
        // shows them all.
        ShowOnly(excelFileLayout);
        break;
      
      case EditingTask.PrimaryTaskParts.RegexToUpperCase:
      case EditingTask.PrimaryTaskParts.RegexToLowerCase:
        // The case conversions load the insert list but show the same inputs as the extract parts.
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexInsert);

        ShowOnly(text1TextBox, caseSensitiveCheckBox, occurrence1Editor, secondaryComboBox, text2TextBox);
        occurrence1Editor.SetText(LocalizedStrings.OccurrenceLabel());
        break;

      case EditingTask.PrimaryTaskParts.InsertInFrontOfRegexResult:
      case EditingTask.PrimaryTaskParts.InsertBehindRegexResult:
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexInsert);

        ShowOnly(text1TextBox, occurrence1Editor, secondaryComboBox, text2TextBox);
        break;

      case EditingTask.PrimaryTaskParts.InsertAtPosition:
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexInsert);

        ShowOnly(occurrence1Editor, secondaryComboBox, text2TextBox);
        occurrence1Editor.SetText(LocalizedStrings.PositionLabel());
        break;
      
      case EditingTask.PrimaryTaskParts.RemoveTextOrRowsContainingText:
        // Leaves the secondary list as it is and hides secondaryComboBox.
        ShowOnly(text1TextBox, caseSensitiveCheckBox, occurrenceFromEditor);
        break;
      
      case EditingTask.PrimaryTaskParts.SortRows:
      case EditingTask.PrimaryTaskParts.SortEntireLines:
      case EditingTask.PrimaryTaskParts.SortBlocks:
      case EditingTask.PrimaryTaskParts.SortBookmarks:
        // The four sort parts share one layout: search text, case flag and an occurrence number.
        ShowOnly(text1TextBox, caseSensitiveCheckBox, occurrence1Editor);
        occurrence1Editor.SetText(LocalizedStrings.OccurrenceLabel());
        break;

      case EditingTask.PrimaryTaskParts.RemoveRange:
        ShowOnly(rangeFromEditor, rangeToEditor);
        rangeFromEditor.SetText(LocalizedStrings.FromOccurrenceLabel());
        rangeToEditor.SetText(LocalizedStrings.ToOccurrenceLabel());
        break;
      
      case EditingTask.PrimaryTaskParts.ExcelLookup:
        // The occurrence editor keeps whatever caption an earlier branch gave it, because this
        // branch sets none.
        ShowOnly(text1TextBox, occurrence1Editor);
        break;

      case EditingTask.PrimaryTaskParts.RemoveLineNumberX:
        ShowOnly(occurrence1Editor);
        occurrence1Editor.SetText(LocalizedStrings.NumberLabel());
        break;
      
      case EditingTask.PrimaryTaskParts.Uppercase:
      case EditingTask.PrimaryTaskParts.Lowercase:
        ShowOnly(text1TextBox, caseSensitiveCheckBox);
        break;

      case EditingTask.PrimaryTaskParts.InsertTextAtTop:
      case EditingTask.PrimaryTaskParts.AppendTextAtBottom:
      case EditingTask.PrimaryTaskParts.PrefixEachLine:
      case EditingTask.PrimaryTaskParts.SuffixEachLine:
      case EditingTask.PrimaryTaskParts.ReplaceTheWholeText:
      case EditingTask.PrimaryTaskParts.SplitAtText:
        ShowOnly(text1TextBox);
        break;

      case EditingTask.PrimaryTaskParts.Delete15LeftCharactersStartingAtPosition:
        ShowOnly(descriptionLabel);
        descriptionLabel.Text = StringTable.Get(25299740) + LocalizedStrings.Delete15LeftCharactersDescription() + StringTable.Get(25303772);
        break;
      
      case EditingTask.PrimaryTaskParts.RegexFormat:
        // The range editors get format captions here instead of occurrence captions.
        ShowOnly(rangeFromEditor, rangeToEditor);
        rangeFromEditor.SetText(LocalizedStrings.FormatFromLabel());
        rangeToEditor.SetText(LocalizedStrings.FormatToLabel());
        break;
      
      case EditingTask.PrimaryTaskParts.BreakIntoScenes:
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexMove);

        // Caption cleared before the secondary branch, so it is blank for every secondary choice.
        occurrence1Editor.SetText(string.Empty);
        
        switch ((EditingTask.SecondaryTaskParts)secondaryComboBox.SelectedValue!)
        {
          case EditingTask.SecondaryTaskParts.EvaluateFromTextBox2:
            ShowOnly(occurrence1Editor, secondaryComboBox, occurrence2Editor);
            occurrence2Editor.SetText(string.Empty);
            break;
          
          case EditingTask.SecondaryTaskParts.EvaluateFromNumeric:
          case EditingTask.SecondaryTaskParts.EvaluateUsingAnExcelFile:
            // Numeric and file-based evaluation both take their value from numberUpDown instead of
            // occurrence2Editor.
            ShowOnly(occurrence1Editor, secondaryComboBox, numberUpDown);
            break;
        }

        break;

      case EditingTask.PrimaryTaskParts.RegexHighlight:
      case EditingTask.PrimaryTaskParts.RegexReplaceHighlight:
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexMove);

        switch ((EditingTask.SecondaryTaskParts)secondaryComboBox.SelectedValue!)
        {
          case EditingTask.SecondaryTaskParts.EvaluateFromTextBox2:
            ShowOnly(text1TextBox, caseSensitiveCheckBox, secondaryComboBox, occurrence2Editor);
            occurrence1Editor.SetText(string.Empty);
            break;
          
          case EditingTask.SecondaryTaskParts.EvaluateFromNumeric:
          case EditingTask.SecondaryTaskParts.EvaluateUsingAnExcelFile:
            ShowOnly(text1TextBox, caseSensitiveCheckBox, secondaryComboBox, numberUpDown);
            break;
        }
        break;

      case EditingTask.PrimaryTaskParts.RegexJoinBrokenLines:
      case EditingTask.PrimaryTaskParts.RegexRepeatLine:
        ReloadSecondaryItems(SecondaryReloadMode.FromRegexMove);

        switch ((EditingTask.SecondaryTaskParts)secondaryComboBox.SelectedValue!)
        {
          case EditingTask.SecondaryTaskParts.EvaluateFromTextBox2:
            ShowOnly(text1TextBox, secondaryComboBox, occurrence2Editor);
            occurrence1Editor.SetText(string.Empty);
            break;

          case EditingTask.SecondaryTaskParts.EvaluateFromNumeric:
          case EditingTask.SecondaryTaskParts.EvaluateUsingAnExcelFile:
            ShowOnly(text1TextBox, secondaryComboBox, numberUpDown);
            break;
        }
        break;
    }
  }
  
  

  /// <summary>
  /// Changing the secondary part can change which inputs are shown, so visibility is rebuilt before
  /// the host is told.
  /// </summary>
  private void SecondaryComboBox_SelectedIndexChanged(object sender, EventArgs e)
  {
    UpdateControlVisibility();
    RaiseChanged();
  }

  /// <summary>
  /// The primary change may also load a different secondary list inside UpdateControlVisibility.
  /// </summary>
  private void PrimaryComboBox_SelectedIndexChanged(object sender, EventArgs e)
  {
    UpdateControlVisibility();
    RaiseChanged();
  }

  /// <summary>
  /// Each button only forwards its click to the matching host delegate, if one is assigned.
  /// </summary>
  private void AddButton_Click(object sender, EventArgs e)
  {
    AddRequested?.Invoke(this, EventArgs.Empty);
  }

  private void EditButton_Click(object sender, EventArgs e)
  {
    EditRequested?.Invoke(this, EventArgs.Empty);
  }

  private void RemoveButton_Click(object sender, EventArgs e)
  {
    RemoveRequested?.Invoke(this, EventArgs.Empty);
  }

  private void NumberUpDown_ValueChanged(object sender, EventArgs e)
  {
    RaiseChanged();
  }

  private void CaseSensitiveCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    RaiseChanged();
  }

  private void ExcelCaseSensitiveCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    RaiseChanged();
  }

  private void WholeWordCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    RaiseChanged();
  }

  /// <summary>
  /// Regex mode changes whether whole-word matching is allowed, so the options are refreshed before
  /// reporting the change.
  /// </summary>
  private void RegexCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    UpdateExcelControls();
    RaiseChanged();
  }

  /// <summary>
  /// Keeps only the first line. Pasting "abc" + NewLine + "def" leaves "abc". Setting Lines raises
  /// TextChanged again, and that second pass finds one line and goes straight to the tooltip and
  /// RaiseChanged.
  /// </summary>
  private void Text1TextBox_TextChanged(object sender, EventArgs e)
  {
    if (text1TextBox.Lines.Length > 1)
    {
      text1TextBox.Lines = text1TextBox.Lines.Take(1).ToArray();
    }
    UpdateToolTip(text1TextBox);
    RaiseChanged();
  }

  /// <summary>
  /// Same first-line rule as Text1TextBox_TextChanged, applied to the secondary text.
  /// </summary>
  private void Text2TextBox_TextChanged(object sender, EventArgs e)
  {
    if (text2TextBox.Lines.Length > 1)
    {
      text2TextBox.Lines = text2TextBox.Lines.Take(1).ToArray();
    }
    UpdateToolTip(text2TextBox);
    RaiseChanged();
  }

  /// <summary>
  /// Measures the text in the box's font and shows the full text as a tooltip only when it is wider
  /// than the visible area. For example, 300 pixels of text in a 200 pixel box sets the tooltip;
  /// the empty string clears it again.
  /// </summary>
  private void UpdateToolTip(TextBox       textBox)
  {
    int width = TextRenderer.MeasureText(textBox.Text, textBox.Font).Width;
    toolTip.SetToolTip(textBox, width > textBox.ClientSize.Width ? textBox.Text : string.Empty);
  }

  private void ExcelFileTextBox_TextChanged(object sender, EventArgs e)
  {
    UpdateExcelControls();
    RaiseChanged();
  }

  /// <summary>
  /// The single gate for Changed: during loading nothing is raised, otherwise the host delegate
  /// runs if one is set.
  /// </summary>
  private void RaiseChanged()
  {
    if (!isLoading)
    {
      Changed?.Invoke(this, EventArgs.Empty);
    }
  }

  /// <summary>
  /// The dialog opens on the current path; choosing OK writes the new path into the text box, and
  /// that runs ExcelFileTextBox_TextChanged. Cancel leaves the path unchanged.
  /// </summary>
  private void SelectExcelFileButton_Click(object sender, EventArgs e)
  {
    openFileDialog.Filter = LocalizedStrings.ExcelFileFilter();
    openFileDialog.FileName = excelFileTextBox.Text;

    if (openFileDialog.ShowDialog() == DialogResult.OK)
    {
      excelFileTextBox.Text = openFileDialog.FileName;
    }
  }

  private void OpenExcelFileButton_Click(object sender, EventArgs e)
  {
    // A blank or whitespace-only path is ignored silently; openExcelFileButton is also disabled in
    // that state.
    if (string.IsNullOrWhiteSpace(excelFileTextBox.Text))
    {
      return;
    }

    if (File.Exists(excelFileTextBox.Text))
    {
      FileHelper.OpenFile(excelFileTextBox.Text);
    }
    else
    {
      // A path that is not an existing file is reported in a message box, with the path on its own
      // line.
      System.Windows.Forms.MessageBox.Show(LocalizedStrings.FileMissingMessage() + Environment.NewLine + excelFileTextBox.Text);
    }
  }

  /// <summary>
  /// Skipped during loading; the Task setter calls it once isLoading is false.
  /// </summary>
  private void UpdateExcelControls()
  {
    if (isLoading)
    {
      return;
    }

    openExcelFileButton.Enabled = !string.IsNullOrWhiteSpace(excelFileTextBox.Text);

    // Regex mode and whole-word matching exclude each other: checking regexCheckBox disables
    // wholeWordCheckBox.
    wholeWordCheckBox.Enabled = !regexCheckBox.Checked;

    if (!wholeWordCheckBox.Enabled)
    {
      // Clearing the check raises WholeWordCheckBox_CheckedChanged and so another Changed.
      // Unchecking regex later enables the box again but does not restore the check.
      wholeWordCheckBox.Checked = false;
    }
  }

  /// <summary>
  /// The editor callbacks attached in EditingTaskEditor_Load all end here or in the handlers below,
  /// each forwarding to RaiseChanged.
  /// </summary>
  private void Occurrence1_Changed(object sender, EventArgs e)
  {
    RaiseChanged();
  }

  private void OccurrenceFrom_Changed(object sender, EventArgs e)
  {
    RaiseChanged();
  }

  private void RangeFrom_Changed(object sender, EventArgs e)
  {
    RaiseChanged();
  }

  private void RangeTo_Changed(object sender, EventArgs e)
  {
    RaiseChanged();
  }

  private void Occurrence2_Changed(object sender, EventArgs e)
  {
    RaiseChanged();
  }

  #region Form Editor generated code

  protected override void Dispose(bool disposing)
  {
    // Disposes the designer component container only on an explicit Dispose call, then lets the
    // base class release the control.
    if (disposing && components != null)
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary> 
  /// Required by the Form Designer. 
  /// </summary>
  private System.ComponentModel.IContainer components;

  #endregion

  /// <summary>
  /// Holds the mode of the last ReloadSecondaryItems call, so a request for the same mode does not
  /// rebind the list.
  /// </summary>
  private SecondaryReloadMode lastReloadMode;
  /// <summary>
  /// Applies the same Visible value to every control in the array.
  /// </summary>
  internal static void SetVisibility(bool visible, Control[] controls)
  {
    controls.ToList().ForEach(control => control.Visible = visible);
  }

  /// <summary>
  /// The full set that ShowOnly hides before each layout. Controls not listed here, such as the
  /// buttons and primaryComboBox, are never hidden by it, and a new optional input has to be added
  /// here to be hidden again.
  /// </summary>
  private Control[] GetOptionalControls()
  {
    return new Control[]
    {
      descriptionLabel, text1TextBox, caseSensitiveCheckBox, occurrence1Editor, occurrenceFromEditor, rangeFromEditor, rangeToEditor, excelFileLayout, secondaryComboBox, text2TextBox, occurrence2Editor, numberUpDown
    };
  }

  /// <summary>
  /// Hiding everything first means each call sets the complete visible set, so no control from an
  /// earlier layout stays on screen. A control passed in that is not in GetOptionalControls is
  /// simply shown.
  /// </summary>
  private void ShowOnly(params Control[] controls)
  {
    SetVisibility(false, GetOptionalControls());
    
    SetVisibility(true, controls);
  }
}
