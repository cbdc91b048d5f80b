/*
 * Edits one query through a term selector with two term sources, two value text boxes and two
 * check boxes. BuildQuery reads these controls into a QueryData, and LoadQuery writes one back
 * into them. Every control's change handler calls PassOnChangesOnwards, which notifies the handler
 * stored through SetChangedHandler. SuppressEvents starts true and is only cleared at the end of
 * LoadQuery, so callers must call LoadQuery once before any edits are reported; LoadQuery also
 * attaches the term selector's change handler.
 */
using System;
using System.Windows.Forms;
using PDFShared.Classes._Data;

public sealed partial class Query_UserControl : UserControl {
    #region Fields
    private EventHandler mQueryChanged;
    /// <summary>
    /// Starts true so that control changes made before the first LoadQuery are not passed on.
    /// </summary>
    private bool SuppressEvents = true;
    #endregion

    #region Constructors

    public Query_UserControl() {
        InitializeComponent();
    }
    #endregion

    #region Methods

    public QueryData BuildQuery() {
        // In the designer an empty QueryData is returned without reading the child controls.
        if (DesignMode) return new QueryData();

        return new QueryData {
            SearchTermDC = scbTermData.GetSelectedTermSourceDC(),
            SearchTermDNC = scbTermData.GetSelectedTermSourceDNC(),
            ValueDC = txtDCValue.Text,
            ValueDNC = txtDNCValue.Text,
            AllowEmptyQueryResult = cmnChkAllowEmptyQueryResult.Checked,
            SearchWholeWords = cmnChkSearchWholeWords.Checked
        };
    }

    public void LoadQuery(QueryData value) {
        // Assigning Text and Checked below raises TextChanged and CheckedChanged, and this flag
        // keeps those loaded values from being reported as user edits.
        SuppressEvents = true;
        scbTermData.SetSelectedTermSourceDC(value.SearchTermDC);
        scbTermData.SetSelectedTermSourceDNC(value.SearchTermDNC);
        txtDCValue.Text = value.ValueDC;
        txtDNCValue.Text = value.ValueDNC;
        cmnChkAllowEmptyQueryResult.Checked = value.AllowEmptyQueryResult;
        cmnChkSearchWholeWords.Checked = value.SearchWholeWords;

        // The handler is attached only while the selector has none, so repeated LoadQuery calls
        // add it once; if another handler is already set, this one is not added.
        if (scbTermData.GetSelectedTermChanged() == null) {
            scbTermData.SetSelectedTermChanged(scbTermData.GetSelectedTermChanged()
                                               + new EventHandler(ScbTermData_SelectedTermChanged));
        }

        // From here on, edits to any of the controls reach the changed handler.
        SuppressEvents = false;
    }

    /// <summary>
    /// Returns the <see cref="EventHandler"/> instance.
    /// </summary>
    public EventHandler GetChangedHandler() { return mQueryChanged; }
    /// <summary>
    /// Sets the <see cref="EventHandler"/> returned by <see cref="GetChangedHandler"/>.
    /// </summary>
    /// <param name="value">The <see cref="EventHandler"/> instance.</param>
    public void SetChangedHandler(EventHandler value) { mQueryChanged = value; }

    /// <summary>
    /// Picks the selector's filter description from the data source; a value not listed leaves the
    /// current description unchanged.
    /// </summary>
    public void SetFilterOnDataSource(DataDetermination.Sources value) {
        switch (value) {
            case DataDetermination.Sources.None:
                scbTermData.FilterDescription = ResourceStrings.GetFilterDescriptionNoTermClass();
                break;
            case DataDetermination.Sources.ClaimData:
                scbTermData.FilterDescription = ResourceStrings.GetFilterDescriptionClaimData();
                break;
            case DataDetermination.Sources.PolicyData:
                scbTermData.FilterDescription = ResourceStrings.GetFilterDescriptionPolicyData();
                break;
            case DataDetermination.Sources.SurveyData:
                scbTermData.FilterDescription = ResourceStrings.GetFilterDescriptionSurveyData();
                break;
            case DataDetermination.Sources.FileProperty:
                scbTermData.FilterDescription = ResourceStrings.GetFilterDescriptionFileNameData();
                break;
            case DataDetermination.Sources.MinRange:
                scbTermData.FilterDescription = ResourceStrings.GetFilterDescriptionMinRange();
                break;
            case DataDetermination.Sources.MaxRange:
                scbTermData.FilterDescription = ResourceStrings.GetFilterDescriptionMaxRange();
                break;
            default:
                break;
        }
    }
    #endregion

    #region Events

    private void CmnChkAllowEmptyQueryResult_CheckedChanged(object sender, EventArgs e) {
        PassOnChangesOnwards();
    }

    private void CmnChkSearchWholeWords_CheckedChanged(object sender, EventArgs e) {
        PassOnChangesOnwards();
    }

    private void ScbTermData_SelectedTermChanged(object sender, EventArgs e) {
        PassOnChangesOnwards();
    }

    private void TxtDCValue_TextChanged(object sender, EventArgs e) {
        PassOnChangesOnwards();
    }

    private void TxtDNCValue_TextChanged(object sender, EventArgs e) {
        PassOnChangesOnwards();
    }

    /// <summary>
    /// Informs the <see cref="GetChangedHandler"/> delegate of any changes.
    /// </summary>
    private void PassOnChangesOnwards() {
        // With no handler set, nothing is notified; otherwise this control is passed as sender,
        // with empty event args.
        if (!SuppressEvents) GetChangedHandler()?.Invoke(this, EventArgs.Empty);
    }
    #endregion
}
