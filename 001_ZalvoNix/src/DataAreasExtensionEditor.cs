/*
 * Edits a DataAreaExtension through a type combo box plus two parameter controls, a word text box
 * and a search panel, and only the one that fits the chosen type is shown. Assigning Extension
 * refills the combo box and loads the controls while NoEvent is true. Afterwards, type changes and
 * edits in either child control raise ValueChanged. Reading Extension builds a fresh object from
 * the current control state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes._Data;

public sealed partial class DataAreasExtensionEditor: UserControl {

  public DataAreasExtensionEditor() {
    InitializeComponent();
  }
  #region Properties

  #region Extension

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public DataAreaExtension Extension {
    get {
      if(DesignMode)
        return new DataAreaExtension();
      var value = new DataAreaExtension();
      // With no selection, or a value that is not a Types member, the type falls back to By.
      value.Type = cbType.SelectedValue is DataAreaExtension.Types? (DataAreaExtension.Types) cbType.SelectedValue : DataAreaExtension.Types.By;
      value.ExtensionBy = tbExtension.DataArea;
      value.ExtensionUntil = tbExtensionUntil.Search;
      return value;
    }
    set {
      // Rebinding the combo box and setting SelectedValue fire SelectedIndexChanged, and this flag
      // keeps ValueChanged silent during the load.
      NoEvent = true;
      FillComboBox(value);
      cbType.SelectedValue = value.Type;
      tbExtension.DataArea = value.ExtensionBy;
      tbExtensionUntil.Search = value.ExtensionUntil;
      NoEvent = false;
    }
  }

  #endregion

  #region ValueChanged

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public EventHandler ValueChanged {
    get {
      return valueChanged;
    }
    set {
      valueChanged = value;
    }
  }

  #endregion

  #endregion
  #region Event handlers

  void DataAreasExtensionEditor_Load(object sender, EventArgs e) {
    if(DesignMode)
      return;
    // These subscriptions are made only at run time.
    tbExtension.ValueChanged += DataAreasExtensionEditor_ValueChanged;
    tbExtensionUntil.SearchChanged += DataAreasExtensionEditor_ValueChanged;

    DpiScaling.ScaleControlsRecursively(this);
  }

  void FillComboBox(DataAreaExtension extension) {
    cbType.DisplayMember = "Label";
    cbType.ValueMember = "Id";
    cbType.DataSource = Enum.GetValues(typeof(DataAreaExtension.Types)).Cast<DataAreaExtension.Types>().Select(type => new IdLabelPair<DataAreaExtension.Types, string>(
      type,
      DataAreaExtension.GetTypeDescription(type)
    )).ToList();
  }


  void cbType_SelectedIndexChanged(object sender, EventArgs e) {
    var type = (DataAreaExtension.Types) cbType.SelectedValue;
    tbExtension.Visible = type == DataAreaExtension.Types.By;
    // For example, UpToBehindKeyword shows only the search panel, while any type other than By and
    // the two keyword types hides both controls.
    tbExtensionUntil.Visible = type == DataAreaExtension.Types.UpToBeforeKeyword || type == DataAreaExtension.Types.UpToBehindKeyword;
    DataAreasExtensionEditor_ValueChanged(this, EventArgs.Empty);
  }

  void DataAreasExtensionEditor_ValueChanged(object sender, EventArgs e) {
    // NoEvent starts true, so nothing is forwarded until the first Extension assignment completes.
    if(!NoEvent)
      ValueChanged?.Invoke(this, EventArgs.Empty);
  }

  #endregion
}
