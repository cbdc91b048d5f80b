/*
 * Edits a DataPosition through two drop-down lists, one listing every Positions value and one
 * every Areas value, each shown by its description. Assigning Position fills both lists and
 * selects the given values with change notification held back. After that, each user selection
 * raises OnChange, and reading Position builds a fresh DataPosition from the current selections.
 */
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule.DeterminationByKeyword {
  public partial class ucDataPosition : UserControl {

    /// <summary>
    /// Starts true so that the SelectedIndexChanged events raised during designer setup and list
    /// binding never reach OnChange; only the Position setter clears it.
    /// </summary>
    private bool _loading = true;

    public ucDataPosition() {
      InitializeComponent();
    }

    [Browsable(false)]
    public DataPosition Position {
      get {
        if (DesignMode) return new DataPosition();

        // Both casts expect the setter to have run already, so that each list is bound and has a
        // selected item.
        return new DataPosition() {
          Position = (DataPosition.Positions)cbPositions.SelectedValue,
          Area = (DataPosition.Areas)cbAreas.SelectedValue
        };
      }
      set {
        _loading = true;
        // Rebinds both lists on every assignment; binding changes the selection and fires
        // SelectedIndexChanged, which the flag swallows until the values below are in place.
        FillLists();

        cbPositions.SelectedValue = value.Position;
        cbAreas.SelectedValue = value.Area;

        _loading = false;
      }
    }

    [Browsable(false)]
    public EventHandler OnChange {
      get;set;
    }

    private void FillLists() {
      cbPositions.DisplayMember = "Label";
      cbPositions.ValueMember = "Id";
      cbPositions.DataSource = Enum.GetValues(typeof(DataPosition.Positions))
        .Cast<DataPosition.Positions>()
        .Select(p => new { Id = p, Label = DataPosition.GetPositionDescription(p) })
        .ToList();

      cbAreas.DisplayMember = "Label";
      cbAreas.ValueMember = "Id";
      cbAreas.DataSource = Enum.GetValues(typeof(DataPosition.Areas))
        .Cast<DataPosition.Areas>()
        .Select(p => new { Id = p, Label = DataPosition.GetAreaDescription(p) })
        .ToList();
    }

    private void cbPositions_SelectedIndexChanged(object sender, EventArgs e) {
      ValuesChanged();
    }

    private void cbAreas_SelectedIndexChanged(object sender, EventArgs e) {
      ValuesChanged();
    }

    private void ValuesChanged() {
      if (!_loading) {
        OnChange?.Invoke(this, EventArgs.Empty);
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
