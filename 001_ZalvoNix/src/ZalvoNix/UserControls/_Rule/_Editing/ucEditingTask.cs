/*
 * Shows one editing task as a row of WinForms controls and turns those controls into an
 * EditingTask and back. Setting the EditingTask property binds the two combo boxes on first use
 * and fills every input. UpdateControlVisibility then shows only the inputs that the chosen
 * primary task and secondary part use, and it rebinds the secondary list whenever the primary task
 * needs a different kind of secondary part. Each input change goes through ValueChanged, which
 * raises OnChange unless a load is running. The remove and move buttons only forward their clicks
 * to the owner's delegates.
 */
using PDFShared.Classes._Data._Editing;
using PDFShared.Helper;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static PDFShared.Classes._Data._Editing.EditingTask;

namespace ZalvoNix.UserControls._Rule._Editing
{
  public partial class ucEditingTask : UserControl
   {
    /// <summary>
    /// Records which list of secondary parts is bound to cbSecondaryTasks, so
    /// UpdateSecondaryTaskType can skip rebinding when the list would be the same; None means no
    /// type-specific list has been bound yet.
    /// </summary>
    private SecondaryTaskTypes _secondaryTaskType = SecondaryTaskTypes.None;
    /// <summary>
    /// Reads and writes the whole task at once. Both accessors depend on the combo boxes being
    /// bound by SetupControls.
    /// </summary>
    [Browsable(false)]
    public EditingTask EditingTask
    {
      get
      {
        // Before any value has been set the combos have no data source and SelectedValue would not
        // hold an enum, so a default EditingTask is returned instead.
        if (cbPrimaryTasks.DataSource == null) { return new EditingTask(); }
        // Occurrence1 comes from whichever of the two occurrence views is currently shown, because
        // some primary tasks use the optional variant instead.
        return new EditingTask()
        {
          PrimaryTaskPart = (PrimaryTaskParts)cbPrimaryTasks.SelectedValue,
          Text1 = tbTaskValue.Text,
          CaseSensitive = chkCaseSensitive.Checked,
          Occurrence1 = vwOccurrence1.Visible ? vwOccurrence1.Index : vwOptionalOccurrence1.Index,
          OccurrenceTo = vwOccurrenceTo.Index,
          SecondaryTaskPart = (SecondaryTaskParts)cbSecondaryTasks.SelectedValue,
          Text2 = tbTaskValue2.Text,
          Occurrence2 = vwOccurrence2.Index,
          Numeric2 = (int)udTask2.Value
        };
      }
      set
      {
        // Blocks OnChange while the fields are filled, so that loading a task does not report
        // edits back to the owner.
        _loading = true;
        // Binds the combos only on the first assignment; later assignments reuse the existing
        // bindings.
        if (cbPrimaryTasks.DataSource == null) { SetupControls(); }
        cbPrimaryTasks.SelectedValue = value.PrimaryTaskPart;
        tbTaskValue.Text = value.Text1;
        chkCaseSensitive.Checked = value.CaseSensitive;
        //Occurrence
        vwOptionalOccurrence1.Index = value.Occurrence1;
        // Both occurrence views get the same value, so whichever one the visibility update leaves
        // shown already holds Occurrence1.
        vwOccurrence1.Index = value.Occurrence1;
        vwOccurrenceTo.Index = value.OccurrenceTo;
        UpdateControlVisibility(); // "CaseSensitive" and "Occurrence" are only visible for certain tasks, to avoid losing values they're filled first and the controls are adjusted afterwards
        // Assigned only after the first visibility update has rebound the secondary list for this
        // primary task, so the value can be found in the list. For example, a MoveRange task first
        // gets the move list, and then its secondary part is selected from it.
        cbSecondaryTasks.SelectedValue = value.SecondaryTaskPart;
        tbTaskValue2.Text = value.Text2;
        vwOccurrence2.Index = value.Occurrence2;
        udTask2.Value = value.Numeric2;
        // Runs again because the secondary selection decides which inputs are shown, for example
        // RowBreak versus ReplaceWithTheText under RemoveBetween.
        UpdateControlVisibility();
        _loading = false;
      }
    }

    public ucEditingTask()
    {
      InitializeComponent();
      // Marks the mouse wheel event as handled, so that scrolling over a closed combo box does not
      // change the task selection.
      cbPrimaryTasks.MouseWheel += (object o, MouseEventArgs e) => ((HandledMouseEventArgs)e).Handled |= true;
      cbSecondaryTasks.MouseWheel += (object o, MouseEventArgs e) => ((HandledMouseEventArgs)e).Handled |= true;
    }

    private void ucEditingTask_Load(object sender, EventArgs e)
    {
      // Label placement and change subscriptions for the occurrence views are done at Load rather
      // than in the constructor. Each OnChange is routed through ValueChanged, so it is also
      // suppressed while _loading is set.
      vwOccurrence1.MoveLabelToFront();
      vwOccurrence1.OnChange += (se, ea) => ValueChanged();
      vwOptionalOccurrence1.OnChange += (se, ea) => ValueChanged();
      vwOccurrenceTo.MoveLabelToFront();
      vwOccurrenceTo.OnChange += (se, ea) => ValueChanged();
      vwOccurrence2.MoveLabelToFront();
      vwOccurrence2.OnChange += (se, ea) => ValueChanged();
    }

    /// <summary>
    /// Binds each combo to one anonymous {Id, Label} item for every value of its enum. With
    /// ValueMember set to Id, SelectedValue is the enum value itself, which is what the EditingTask
    /// getter casts and the setter assigns.
    /// </summary>
    private void SetupControls()
    {

      cbPrimaryTasks.DisplayMember = "Label";
      cbPrimaryTasks.ValueMember = "Id";
      cbPrimaryTasks.DataSource = Enum.GetValues(typeof(PrimaryTaskParts))
     .Cast<PrimaryTaskParts>()
     .Select(p => new { Id = p, Label = GetPrimaryTaskPartsDescription(p) })
     .ToList();

      cbSecondaryTasks.DisplayMember = "Label";
      cbSecondaryTasks.ValueMember = "Id";
      cbSecondaryTasks.DataSource = Enum.GetValues(typeof(SecondaryTaskParts))
      .Cast<SecondaryTaskParts>()
      .Select(p => new { Id = p, Label = GetSecondaryTaskPartsDescription(p) })
      .ToList();

    }

    /// <summary>
    /// Rebinds the secondary combo to the list of parts that fits the given kind of task, but only
    /// when that kind differs from the one currently bound. This keeps the user's secondary
    /// selection while switching between primary tasks of the same kind.
    /// </summary>
    private void UpdateSecondaryTaskType(SecondaryTaskTypes secondaryTask)
    {
      // Setting DataSource can raise SelectedIndexChanged, which calls UpdateControlVisibility
      // again. Because the new type is already stored, that nested call finds the type unchanged
      // and does not rebind a second time.
      SecondaryTaskTypes previousTaskType = _secondaryTaskType;
      // Recorded before rebinding, and also for None, which rebinds nothing.
      _secondaryTaskType = secondaryTask;

      switch (secondaryTask)
      {
        case SecondaryTaskTypes.Replace:
          if (previousTaskType != SecondaryTaskTypes.Replace)
          {
            cbSecondaryTasks.DataSource = GetTaskPartsForReplace()
            .Select(p => new { Id = p, Label = GetSecondaryTaskPartsDescription(p) })
            .ToList();

          }
          break;
        case SecondaryTaskTypes.Insert:
          if (previousTaskType != SecondaryTaskTypes.Insert)
          {
            cbSecondaryTasks.DataSource = GetTaskPartsForInsert()
            .Select(p => new { Id = p, Label = GetSecondaryTaskPartsDescription(p) })
            .ToList();

          }
          break;
        case SecondaryTaskTypes.Move:
          if (previousTaskType != SecondaryTaskTypes.Move)
          {
            cbSecondaryTasks.DataSource = GetTaskPartsForMove()
            .Select(p => new { Id = p, Label = GetSecondaryTaskPartsDescription(p) })
            .ToList();
          }
          break;
      }
    }

    /// <summary>
    /// Hides all ten optional inputs and then shows the set that the current primary task needs,
    /// sometimes depending on the secondary part as well. Where no branch applies (for example a
    /// Replace secondary part other than ReplaceWithTheText or RowBreak), the earlier visibility is
    /// left unchanged. Labels are retitled per task.
    /// </summary>
    private void UpdateControlVisibility()
    {
      // The remove and move buttons are not in this list, so they stay visible for every task.
      void SetVisible(bool visible, Control[] controls) => controls.ToList().ForEach(e => e.Visible = visible);
      Control[] GetControls() => new Control[] { lblTaskInfo, tbTaskValue, chkCaseSensitive, vwOccurrence1, vwOptionalOccurrence1, vwOccurrenceTo, cbSecondaryTasks, tbTaskValue2, vwOccurrence2, udTask2 };
      void SetVisibleControls(Control[] controls)
      {
        SetVisible(false, GetControls());
        SetVisible(true, controls);
      }

      // Requires the combo to be bound. Before SetupControls runs, SelectedValue does not hold a
      // PrimaryTaskParts value and the cast fails.
      PrimaryTaskParts primaryTask = (PrimaryTaskParts)cbPrimaryTasks.SelectedValue;
      SecondaryTaskParts secondaryTask;
      switch (primaryTask)
      {
        case PrimaryTaskParts.None:
          SetVisibleControls(new Control[] { });
          break;
        case PrimaryTaskParts.TrimAllLines: //"DenText aller Ergebniszeilen trimmen"
          SetVisibleControls(new Control[] { lblTaskInfo });
          lblTaskInfo.Text = $"({GlobalStrings.DenTextAllerErgebniszeilenTrimmen})";
          break;
        case PrimaryTaskParts.Replace: // "DenText ersetzen"
          UpdateSecondaryTaskType(SecondaryTaskTypes.Replace);
          // Read after UpdateSecondaryTaskType, because a rebind can change the selected item.
          secondaryTask = (SecondaryTaskParts)cbSecondaryTasks.SelectedValue;
          if (secondaryTask == SecondaryTaskParts.ReplaceWithTheText || secondaryTask == SecondaryTaskParts.RowBreak)
          {
            // Replace uses the optional occurrence view, while the removal tasks below use the
            // plain vwOccurrence1. The getter chooses between them by visibility.
            SetVisibleControls(new Control[] { tbTaskValue, chkCaseSensitive, vwOptionalOccurrence1, cbSecondaryTasks, tbTaskValue2 });
          }
          break;
        case PrimaryTaskParts.RemoveTheText:  // "String entfernen"
        case PrimaryTaskParts.RemoveNumbers: //"alle Zahlen entfernen"
        case PrimaryTaskParts.RemoveCharacters: // "alle Buchstaben entfernen"
        case PrimaryTaskParts.RemoveSpecial: // "alle Sonderzeichen entfernen"
          UpdateSecondaryTaskType(SecondaryTaskTypes.Replace);
          secondaryTask = (SecondaryTaskParts)cbSecondaryTasks.SelectedValue;
          if (secondaryTask == SecondaryTaskParts.ReplaceWithTheText || secondaryTask == SecondaryTaskParts.RowBreak)
          {
            SetVisibleControls(new Control[] { tbTaskValue, chkCaseSensitive, vwOccurrence1, cbSecondaryTasks, tbTaskValue2 });
          }
          vwOccurrence1.LabelText = GlobalStrings.VorkommenNr;
          break;
        case PrimaryTaskParts.RemoveRange: //"Zeichen nn bis nn entfernen"
          UpdateSecondaryTaskType(SecondaryTaskTypes.Replace);
          secondaryTask = (SecondaryTaskParts)cbSecondaryTasks.SelectedValue;
          if (secondaryTask == SecondaryTaskParts.ReplaceWithTheText || secondaryTask == SecondaryTaskParts.RowBreak)
          {
            SetVisibleControls(new Control[] { vwOccurrence1, vwOccurrenceTo, cbSecondaryTasks, tbTaskValue2 });
          }
          vwOccurrence1.LabelText = $"{GlobalStrings.VonZeichenNr}";
          vwOccurrenceTo.LabelText = $"{GlobalStrings.BisZeichenNr}";
          break;
        case PrimaryTaskParts.RemoveBetween: // "zwischen xx und yy entfernen"
          UpdateSecondaryTaskType(SecondaryTaskTypes.Replace);
          secondaryTask = (SecondaryTaskParts)cbSecondaryTasks.SelectedValue;
          switch (secondaryTask)
          {
            case SecondaryTaskParts.ReplaceWithTheText:
              // Only RowBreak also shows a second occurrence input; ReplaceWithTheText uses just
              // the first.
              SetVisibleControls(new Control[] { tbTaskValue, vwOccurrence1, cbSecondaryTasks, tbTaskValue2 });
              break;
            case SecondaryTaskParts.RowBreak:
              SetVisibleControls(new Control[] { tbTaskValue, vwOccurrence1, cbSecondaryTasks, tbTaskValue2, vwOccurrence2 });
              break;
          }
          vwOccurrence1.LabelText = GlobalStrings.VorkommenNr;
          vwOccurrence2.LabelText = GlobalStrings.VorkommenNr;
          break;
        case PrimaryTaskParts.ReplaceLineBreaks: // "Zeilenumbrüche entfernen"
          UpdateSecondaryTaskType(SecondaryTaskTypes.Replace);
          secondaryTask = (SecondaryTaskParts)cbSecondaryTasks.SelectedValue;
          if (secondaryTask == SecondaryTaskParts.ReplaceWithTheText || secondaryTask == SecondaryTaskParts.RowBreak)
          {
            SetVisibleControls(new Control[] { lblTaskInfo, cbSecondaryTasks, tbTaskValue2 });
          }
          lblTaskInfo.Text = $"({GlobalStrings.AlleZeilenumbrücheErsetzen})";
          break;
        case PrimaryTaskParts.InsertInFrontOf: // "DenText vor xx einfügen"
        case PrimaryTaskParts.InsertBehind: // "DenText nach xx einfügen"
          UpdateSecondaryTaskType(SecondaryTaskTypes.Insert);
          SetVisibleControls(new Control[] { tbTaskValue, chkCaseSensitive, vwOccurrence1, cbSecondaryTasks, tbTaskValue2 });
          vwOccurrence1.LabelText = GlobalStrings.VorkommenNr;
          break;
        case PrimaryTaskParts.PrefixEachLine: // "zu Start der Zeile einfügen"
        case PrimaryTaskParts.SuffixEachLine: // "zu Ende der Zeile einfügen"
          UpdateSecondaryTaskType(SecondaryTaskTypes.Insert);
          SetVisibleControls(new Control[] { tbTaskValue, vwOccurrence1, cbSecondaryTasks, tbTaskValue2 });
          break;
        case PrimaryTaskParts.InsertAtPosition: // "an Position xx einfügen"
          UpdateSecondaryTaskType(SecondaryTaskTypes.Insert);
          SetVisibleControls(new Control[] { vwOccurrence1, cbSecondaryTasks, tbTaskValue2 });
          vwOccurrence1.LabelText = GlobalStrings.PositionNr;
          break;
        // primary tasks using fields, to cut out text
        case PrimaryTaskParts.StartAt: // "starten ab Vorkommen"
          // Field-based tasks such as StartAt do not call UpdateSecondaryTaskType, so the
          // secondary list and _secondaryTaskType keep whatever the previous task left there,
          // hidden.
          SetVisibleControls(new Control[] { tbTaskValue, chkCaseSensitive, vwOptionalOccurrence1 });
          break;
        case PrimaryTaskParts.StartBehind: // "starten hinter Vorkommen"
        case PrimaryTaskParts.EndAt: // "enden bei Vorkommen"
        case PrimaryTaskParts.EndBefore: // "enden vor Vorkommen"
        case PrimaryTaskParts.EndBehind:
          SetVisibleControls(new Control[] { tbTaskValue, chkCaseSensitive, vwOccurrence1 });
          vwOccurrence1.LabelText = GlobalStrings.VorkommenNr;
          break;
        case PrimaryTaskParts.KeepChars: // "Zeichen nn bis nn belassen"
          SetVisibleControls(new Control[] { vwOccurrence1, vwOccurrenceTo });
          vwOccurrence1.LabelText = GlobalStrings.VonZeichenNr;
          vwOccurrenceTo.LabelText = GlobalStrings.BisZeichenNr;
          break;
        case PrimaryTaskParts.KeepBetween: // "zwischen xx und yy belassen"
          SetVisibleControls(new Control[] { tbTaskValue, vwOccurrence1 });
          break;
        case PrimaryTaskParts.ExtractLinesNumberX: // "Zeile xx belassen"
          SetVisibleControls(new Control[] { vwOccurrence1 });
          vwOccurrence1.LabelText = GlobalStrings.ZeileNr;
          break;
        case PrimaryTaskParts.Uppercase: // "DenText in GROSSBUCHSTABEN umwandeln"
        case PrimaryTaskParts.Lowercase: // "DenText in kleinbuchstaben umwandeln"
          SetVisibleControls(new Control[] { tbTaskValue, chkCaseSensitive });
          break;
        case PrimaryTaskParts.FirstCharacterToUpperCase: // "erstes Zeichen in GROSSBUCHSTABE umwandeln"
        case PrimaryTaskParts.FirstCharacterToLowerCase: // "erstes Zeichen in kleinbuchstabe umwandeln"
          SetVisibleControls(new Control[] { tbTaskValue });
          break;
        case PrimaryTaskParts.RemoveEmptyLines: // "alle Leerzeilen aus dem Ergebnis entfernen"
          SetVisibleControls(new Control[] { lblTaskInfo });
          lblTaskInfo.Text = $"({GlobalStrings.AlleLeerzeilenAusDemErgebnisEntfernen})";
          break;
        case PrimaryTaskParts.RemoveRowsRange: // "Zeile nn bis nn entfernen"
          SetVisibleControls(new Control[] { vwOccurrence1, vwOccurrenceTo });
          vwOccurrence1.LabelText = $"{GlobalStrings.VonZeileNr}";
          vwOccurrenceTo.LabelText = $"{GlobalStrings.BisZeileNr}";
          break;

        case PrimaryTaskParts.MoveRange: //"Zeichen nn bis nn verschieben"
          UpdateSecondaryTaskType(SecondaryTaskTypes.Move);
          // Clears the label of vwOccurrence1 for range moves; the secondary branch then decides
          // whether a numeric offset (udTask2) or a target position (vwOccurrence2) is shown.
          vwOccurrence1.LabelText = "";
          secondaryTask = (SecondaryTaskParts)cbSecondaryTasks.SelectedValue;
          switch (secondaryTask)
          {
            case SecondaryTaskParts.Start:
            case SecondaryTaskParts.End:
              // Start and End show the numeric input udTask2, while MoveToPositionX shows a
              // position view instead.
              SetVisibleControls(new Control[] { vwOccurrence1, cbSecondaryTasks, udTask2 });
              break;
            case SecondaryTaskParts.MoveToPositionX:
              SetVisibleControls(new Control[] { vwOccurrence1, cbSecondaryTasks, vwOccurrence2 });
              vwOccurrence2.LabelText = "";
              break;

          }
          break;
        case PrimaryTaskParts.MoveText: // "den Text verschieben"
        case PrimaryTaskParts.MoveTextAndCut: // "den Text verschieben (mit kürzen)"
          UpdateSecondaryTaskType(SecondaryTaskTypes.Move);
          secondaryTask = (SecondaryTaskParts)cbSecondaryTasks.SelectedValue;
          switch (secondaryTask)
          {
            // The text being moved comes from tbTaskValue; the target is either a position or a
            // numeric value, depending on the secondary part.
            case SecondaryTaskParts.MoveToPositionX:
              SetVisibleControls(new Control[] { tbTaskValue, chkCaseSensitive, cbSecondaryTasks, vwOccurrence2 });
              vwOccurrence1.LabelText = "";
              break;
            case SecondaryTaskParts.Start:
            case SecondaryTaskParts.End:
              SetVisibleControls(new Control[] { tbTaskValue, chkCaseSensitive, cbSecondaryTasks, udTask2 });
              break;
          }
          break;
        case PrimaryTaskParts.MoveLineNumberX: // "Zeile move"
        case PrimaryTaskParts.CopyRow: // "Zeile copy"
          UpdateSecondaryTaskType(SecondaryTaskTypes.Move);
          secondaryTask = (SecondaryTaskParts)cbSecondaryTasks.SelectedValue;
          switch (secondaryTask)
          {
            case SecondaryTaskParts.MoveToPositionX:
              // Line move and copy use the same layout as MoveText but leave out the
              // case-sensitivity toggle.
              SetVisibleControls(new Control[] { tbTaskValue, cbSecondaryTasks, vwOccurrence2 });
              vwOccurrence1.LabelText = "";
              break;
            case SecondaryTaskParts.Start:
            case SecondaryTaskParts.End:
              SetVisibleControls(new Control[] { tbTaskValue, cbSecondaryTasks, udTask2 });
              break;
          }
          break;
      }
    }

    /// <summary>
    /// A change of secondary part can change which inputs are shown, so visibility is refreshed
    /// before the change is reported.
    /// </summary>
    private void cbSecondaryTasks_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateControlVisibility();
      ValueChanged();
    }

    /// <summary>
    /// Also triggered when the setter assigns the primary task, where ValueChanged stays silent
    /// because _loading is set.
    /// </summary>
    private void cbPrimaryTasks_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateControlVisibility();
      ValueChanged();
    }

    /// <summary>
    /// A delegate property rather than an event; it is invoked with this control as the sender.
    /// </summary>
    [Browsable(false)]
    public EventHandler OnChange { get; set; }

    #region Move / Remove Button
    /// <summary>
    /// The owner of the task list handles removal and reordering; this control only forwards button
    /// clicks through these delegates.
    /// </summary>
    [Browsable(false)]
    public EventHandler OnRemoveClicked { get; set; }
    [Browsable(false)]
    public EventHandler OnMoveUpClicked { get; set; }
    [Browsable(false)]
    public EventHandler OnMoveDownClicked { get; set; }
    /// <summary>
    /// Write-only. The owner sets it, for instance to disable moving up on the first row.
    /// </summary>
    [Browsable(false)]
    public bool CanMoveUp { set { btnMoveUp.Enabled = value; } }
    [Browsable(false)]
    public bool CanMoveDown { set { btnMoveDown.Enabled = value; } }

    private void btnRemove_Click(object sender, EventArgs e)
    {
      // Does nothing if no handler has been assigned.
      OnRemoveClicked?.Invoke(this, EventArgs.Empty);
    }
    private void btnMoveUp_Click(object sender, EventArgs e)
    {
      OnMoveUpClicked?.Invoke(this, EventArgs.Empty);
    }
    private void btnMoveDown_Click(object sender, EventArgs e)
    {
      OnMoveDownClicked?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Selects which list UpdateSecondaryTaskType binds: Replace, Insert and Move each have their
    /// own set of secondary parts; None binds nothing.
    /// </summary>
    private enum SecondaryTaskTypes
    {
      None,
      Replace,
      Move,
      Insert
    }
    #endregion

    /// <summary>
    /// Each input handler below reports through ValueChanged, so the _loading check applies to all
    /// of them.
    /// </summary>
    private void tbTaskValue_TextChanged(object sender, EventArgs e)
    {
      ValueChanged();
    }

   

    private void tbTaskValue2_TextChanged(object sender, EventArgs e)
    {
      ValueChanged();
    }

    private void udTask2_ValueChanged(object sender, EventArgs e)
    {
      ValueChanged();
    }

    private void chkCaseSensitive_CheckedChanged(object sender, EventArgs e)
    {
      ValueChanged();
    }

    /// <summary>
    /// Starts as true, so OnChange stays silent until the EditingTask setter has run once and reset
    /// it to false.
    /// </summary>
    private bool _loading = true;
    /// <summary>
    /// Single point through which every user edit is reported to the owner.
    /// </summary>
    private void ValueChanged()
    {
      if (!_loading)
      {
        OnChange?.Invoke(this, EventArgs.Empty);
      }
    }
  }
}
