/*
 * Edits one query rule: two filter texts in the embedded filter group, a result text for when the
 * query matches, one for when it does not, and a flag that allows an empty query result. Data
 * reads and writes these values as a QueryData, and every edit raises OnQueryChanged once Data has
 * been assigned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PDFShared.Classes._Data;

namespace ZalvoNix.UserControls._Rule._Other
{
  public partial class ucRuleDataTypeQuery : UserControl
  {
    /// <summary>
    /// Starts true so edits made while the controls are built or filled raise nothing; only the end
    /// of the Data setter clears it.
    /// </summary>
    private bool _loading = true;

    public ucRuleDataTypeQuery()
    {
      this.InitializeComponent();
    }

    [Browsable(false)]
    public QueryData Data
    {
      get
      {
        // In the designer an empty QueryData is returned without reading the child controls.
        return this.DesignMode ? new QueryData() : new QueryData()
        {
          SearchTermDC = this.vwQueryFilter.FilterTextC,
          SearchTermDNC = this.vwQueryFilter.FilterTextDNC,
          ValueDC = this.tbResultIfContainsQuery.Text,
          ValueDNC = this.tbResultIfNotContainsQuery.Text,
          AllowEmptyQueryResult = this.chkAllowEmptyQueryResult.Checked
        };
      }
      set
      {
        this._loading = true;
        this.vwQueryFilter.FilterTextC = value.SearchTermDC;
        this.vwQueryFilter.FilterTextDNC = value.SearchTermDNC;
        this.tbResultIfContainsQuery.Text = value.ValueDC;
        this.tbResultIfNotContainsQuery.Text = value.ValueDNC;
        this.chkAllowEmptyQueryResult.Checked = value.AllowEmptyQueryResult;
        // The filter group's OnChange is hooked only while it is null, so assigning Data
        // repeatedly still leaves a single forwarding handler.
        if (this.vwQueryFilter.OnChange == null)
          this.vwQueryFilter.OnChange += (EventHandler) ((se, ea) => this.QueryChanged());
        this._loading = false;
      }
    }

    [Browsable(false)]
    public EventHandler OnQueryChanged { get; set; }

    private void ucRuleDataType_Load(object sender, EventArgs e)
    {
    }

    private void tbResultIfContainsQuery_TextChanged(object sender, EventArgs e)
    {
      this.QueryChanged();
    }

    private void tbResultIfNotContainsQuery_TextChanged(object sender, EventArgs e)
    {
      this.QueryChanged();
    }

    private void chkAllowEmptyQueryResult_CheckedChanged(object sender, EventArgs e)
    {
      this.QueryChanged();
    }

    private void QueryChanged()
    {
      if (this._loading)
        return;
      this.OnQueryChanged?.Invoke((object) this, EventArgs.Empty);
    }
  }
}
