/*
 * Combines a search control and a position selector into one DataAreaDeterminationByKeyword,
 * reading and writing both through the DataArea property. Edits in either child raise DataChanged,
 * but only while the Loading flag is false, so values pushed in by the setter stay silent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PDFShared.Classes._Data;

public partial class DataAreaControl : UserControl
{
    #region Fields

    private EventHandler _DataChanged;
    /// <summary>
    /// Starts true, so DataChanged is not raised until the DataArea setter has run at least once.
    /// </summary>
    private bool Loading = true;

    #endregion

    #region Constructor

    public DataAreaControl()
    {
        InitializeComponent();
    }

    #endregion

    #region Properties

    [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
    ]
    public DataAreaDeterminationByKeyword DataArea
    {
        get
        {
            // In the designer, an empty object is returned instead of reading the child controls.
            if (DesignMode)
                return new DataAreaDeterminationByKeyword();

            return new DataAreaDeterminationByKeyword
            {
                Search = ctrDataSourceFromDocument.Search,
                DataPosition = ctrDataPosition.DataPosition
            };
        }
        set
        {
            // Set first so the children's change events fired by these assignments do not raise
            // DataChanged.
            Loading = true;

            ctrDataSourceFromDocument.Search = value.Search;
            ctrDataPosition.DataPosition = value.DataPosition;

            Loading = false;
        }
    }

    [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
    ]
    public EventHandler DataChanged { get => _DataChanged; set => _DataChanged = value; }

    #endregion

    #region Private Methods

    #region Events

    private void ctrDataAreaDeterminationByKeyword_Load(object sender, EventArgs e)
    {
        // Both child events go through OnSearchChanged, so either edit raises the same
        // DataChanged.
        ctrDataSourceFromDocument.SearchChanged += (a, b) => OnSearchChanged();
        ctrDataPosition.SelectionChanged += (a, b) => OnSearchChanged();
    }

    #endregion

    #region General

    public void SetDetermination(DataDetermination determination)
    {
        ctrDataSourceFromDocument.ApplySource(determination.Source);

        ctrDataPosition.Visible = determination.Source != DataDetermination.Sources.CustomData;
    }

    private void OnSearchChanged()
    {
        if (Loading) return;

        DataChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #endregion
}
