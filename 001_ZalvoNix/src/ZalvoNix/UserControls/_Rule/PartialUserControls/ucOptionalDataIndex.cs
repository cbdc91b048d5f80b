/*
 * Edits a DataIndex as a choice between one numbered occurrence and all occurrences, a number from
 * 1 to 1000, and a relation from DataIndex.Relations. Assigning Index fills the lists and loads
 * the values without raising OnChange, then shows or hides the number and relation controls. User
 * edits made afterwards raise OnChange, and reading Index builds a new DataIndex from the
 * controls.
 */
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule.PartialUserControls {
  public partial class ucOptionalDataIndex : UserControl {

    /// <summary>
    /// Suppresses OnChange and the visibility update in the selection handler until the Index
    /// setter has completed.
    /// </summary>
    private bool _loading = true;

    public ucOptionalDataIndex() {
      InitializeComponent();
    }

    [Browsable(false)]
    public DataIndex Index {
      get { 
        if(DesignMode) return new DataIndex();

        // Number and Relation are read even while hidden. For example, with the number at 3 and
        // "all occurrences" chosen, the result is UseOccurrence false with Number still 3.
        return new DataIndex() {
          UseOccurrence = ((Occurrences)cbOccurrences.SelectedValue) == Occurrences.Active,
          Number = (int)udOccurrenceNumber.Value,
          Relation = ((DataIndex.Relations)cbRelations.SelectedValue),
        };
      }
      set {
        _loading = true;
        FillLists();

        cbOccurrences.SelectedValue = value.UseOccurrence ? Occurrences.Active : Occurrences.Inactive;
        // The designer limits the NumericUpDown to 1 through 1000; a Number outside that range
        // makes this assignment throw.
        udOccurrenceNumber.Value = value.Number;
        cbRelations.SelectedValue = value.Relation;

        _loading = false;
        // Runs after the flag is cleared, so that visibility matches the occurrence mode just
        // loaded.
        UpdateControlEnablement();
      }
    }

    [Browsable(false)]
    public EventHandler OnChange {
      get;set;
    }

    /// <summary>
    /// Maps the boolean UseOccurrence onto a list entry: Active stands for true and Inactive for
    /// false.
    /// </summary>
    private enum Occurrences {
      Active,
      Inactive
    }

    private void FillLists() {
      cbRelations.DisplayMember = "Label";
      cbRelations.ValueMember = "Id";
      cbRelations.DataSource = Enum.GetValues(typeof(DataIndex.Relations))
        .Cast<DataIndex.Relations>()
        .Select(s => new { Id = s, Label = DataIndex.GetRelationDescription(s) })
        .ToList();

      cbOccurrences.DisplayMember = "Label";
      cbOccurrences.ValueMember = "Id";
      cbOccurrences.DataSource = Enum.GetValues(typeof(Occurrences))
        .Cast<Occurrences>()
        .Select(s => new { Id = s, Label = GetOccurrenceDescription(s) })
        .ToList();
    }

    /// <summary>
    /// Supplies the display text for each Occurrences entry; the default branch covers only values
    /// outside the two members.
    /// </summary>
    private object GetOccurrenceDescription(Occurrences occurrence) {
      switch(occurrence) {
        case Occurrences.Active: return GlobalStrings.VorkommenNr;
        case Occurrences.Inactive: return GlobalStrings.AlleVorkommen;
        default: return "";
      }
    }

    private void cbOccurrences_SelectedIndexChanged(object sender, EventArgs e) {
      if(!_loading) {
        // Shows or hides the number and relation controls before listeners are notified.
        UpdateControlEnablement();
        OnChange?.Invoke(this, EventArgs.Empty);
      }
    }

    private void udOccurrenceNumber_ValueChanged(object sender, EventArgs e) {
      if(!_loading) {
        OnChange?.Invoke(this, EventArgs.Empty);
      }
    }

    private void cbRelations_SelectedIndexChanged(object sender, EventArgs e) {
      if (!_loading) {
        OnChange?.Invoke(this, EventArgs.Empty);
      }
    }

    private void UpdateControlEnablement() {
      // "alle Vorkommen" entfernt die Steuerelemente für Nummer und Vorkommensbezug

      Occurrences occ = (Occurrences)cbOccurrences.SelectedValue;

      udOccurrenceNumber.Visible = cbRelations.Visible = occ == Occurrences.Active;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
