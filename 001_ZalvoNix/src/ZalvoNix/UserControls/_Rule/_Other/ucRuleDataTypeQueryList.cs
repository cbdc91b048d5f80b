/*
 * Edits a list query rule whose list is either typed in as static text or chosen by name from the
 * dynamic query lists held in Options. ListData builds a QueryListData from the toolbar and text
 * boxes, and its setter fills both combo boxes before selecting values. UpdateControlVisibility
 * shows the static or the dynamic controls by list type, a toolbar menu inserts operator and
 * placeholder tags into the list text, and every edit reaches OnQueryChanged through QueryChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

namespace ZalvoNix.UserControls._Rule._Other
{
  public partial class ucRuleDataTypeQueryList : UserControl
  {
    /// <summary>
    /// True until the ListData setter finishes, which keeps the change events fired while filling
    /// the controls from reaching OnQueryChanged.
    /// </summary>
    private bool _loading = true;

    public ucRuleDataTypeQueryList()
    {
      this.InitializeComponent();
    }

    [Browsable(false)]
    public QueryListData ListData
    {
      get
      {
        if (this.DesignMode)
          return new QueryListData();

        QueryListData queryListData = new QueryListData()
        {
          ListType = (QueryListData.ListTypes) this.cbListTypes.ComboBox.SelectedValue
        };
        DynamicQueryList selectedValue = this.cbAvailableLists.ComboBox.SelectedValue as DynamicQueryList;
        queryListData.ListName = selectedValue != null ? selectedValue.Name : "";
        queryListData.Delimiter = this.tbQueryListSeparator.Text;
        queryListData.ListText = this.tbQueryList.Text;
        queryListData.ListTextIfNoMatch = this.tbQueryListNoMatch.Text;
        queryListData.AllowEmptyQueryResult = this.chkAllowEmptyQueryResult.Checked;
        return queryListData;
      }
      set
      {
        this._loading = true;
        // List types are bound before SelectedValue is set, since selecting by value needs the
        // bound items.
        this.SetDataSourceForListTypes();
        this.cbListTypes.ComboBox.SelectedValue = (object) value.ListType;
        this.SetDataSourceForAvailableLists();
        // A stored name is matched against the display text, which is the list name; an unknown
        // name yields -1 and leaves nothing selected. With no name the first list is chosen, or
        // none when there are no lists.
        this.cbAvailableLists.ComboBox.SelectedIndex = !string.IsNullOrWhiteSpace(value.ListName) ? this.cbAvailableLists.ComboBox.FindStringExact(value.ListName) : (this.cbAvailableLists.ComboBox.Items.Count > 0 ? 0 : -1);
        this.tbQueryListSeparator.Text = value.Delimiter;
        this.tbQueryList.Text = value.ListText;
        this.tbQueryListNoMatch.Text = value.ListTextIfNoMatch;
        this.chkAllowEmptyQueryResult.Checked = value.AllowEmptyQueryResult;
        this._loading = false;
      }
    }

    [Browsable(false)]
    public EventHandler OnQueryChanged { get; set; }

    private void tbQueryListSeparator_TextChanged(object sender, EventArgs e)
    {
      this.QueryChanged();
    }

    private void tbQueryList_TextChanged(object sender, EventArgs e)
    {
      this.QueryChanged();
    }

    private void tbQueryListNoMatch_TextChanged(object sender, EventArgs e)
    {
      this.QueryChanged();
    }

    private void QueryChanged()
    {
      if (this._loading)
        return;
      this.OnQueryChanged?.Invoke((object) this, EventArgs.Empty);
    }

    private void SetDataSourceForListTypes()
    {
      ComboBox comboBox = this.cbListTypes.ComboBox;
      comboBox.DisplayMember = "Label";
      comboBox.ValueMember = "Id";
      comboBox.DataSource = (object) QueryListData.GetListTypesOrdered().Select(t => new
      {
        Id = t,
        Label = QueryListData.GetTypesDescription(t)
      }).ToList();
    }

    private void SetDataSourceForAvailableLists()
    {
      ComboBox comboBox = this.cbAvailableLists.ComboBox;
      // The data source is detached before Items.Clear, because a bound combo box does not allow
      // its items to be changed.
      comboBox.DataSource = (object) null;
      comboBox.Items.Clear();
      comboBox.DisplayMember = "Label";
      comboBox.ValueMember = "Id";
      comboBox.DataSource = (object) Options.Instance.DynamicQueryLists.Items.OrderBy(i => i.Name).Select(i => new
      {
        Id = i,
        Label = i.Name
      }).ToList();
      // Opening and refreshing need a list to act on, so both buttons are disabled while no
      // dynamic list exists.
      this.btnOpenFile.Enabled = this.btnUpdatePreview.Enabled = Options.Instance.DynamicQueryLists.Items.Count > 0;
    }

    private void cbListTypes_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.UpdateControlVisibility();
      this.QueryChanged();
    }

    private void cbAvailableLists_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.QueryChanged();
    }

    private void UpdateControlVisibility()
    {
      QueryListData.ListTypes selectedValue = (QueryListData.ListTypes) this.cbListTypes.ComboBox.SelectedValue;
      // Only the static type shows the separator, operator menu and list text; only the dynamic
      // type shows the list chooser and its buttons.
      this.lblSeparator.Visible = this.tbQueryListSeparator.Visible = this.tmiOperators.Visible = this.tbQueryList.Visible = selectedValue == QueryListData.ListTypes.Static;
      this.btnManageLists.Visible = this.btnOpenFile.Visible = this.btnUpdatePreview.Visible = this.lblAvailableLists.Visible = this.cbAvailableLists.Visible = selectedValue == QueryListData.ListTypes.Dynamic;
    }

    private void btnManageLists_Click(object sender, EventArgs e)
    {
      using (frmOptions frmOptions = new frmOptions()
      {
        SelectedPage = frmOptions.Pages.DynamicQueryLists
      })
      {
        // Lists are reloaded and a change is reported only when the options dialog closes with OK.
        if (frmOptions.ShowDialog() != DialogResult.OK)
          return;
        this.SetDataSourceForAvailableLists();
        this.QueryChanged();
      }
    }

    private void btnOpenFile_Click(object sender, EventArgs e)
    {
      DynamicQueryList selectedValue = this.cbAvailableLists.ComboBox.SelectedValue as DynamicQueryList;
      string listName = selectedValue != null ? selectedValue.Name : "";
      // The selected list is looked up again by name in Options; a missing entry or file returns
      // without action, and errors from starting the file are ignored.
      DynamicQueryList dynamicQueryList = Options.Instance.DynamicQueryLists.Items.FirstOrDefault<DynamicQueryList>((Func<DynamicQueryList, bool>) (i => i.Name == listName));
      try
      {
        if (dynamicQueryList == null || !System.IO.File.Exists(dynamicQueryList.Path))
          return;
        Process.Start(dynamicQueryList.Path);
      }
      catch (Exception)
      {
      }
    }

    private void btnUpdatePreview_Click(object sender, EventArgs e)
    {
      this.QueryChanged();
    }

    private void chkAllowEmptyQueryResult_CheckedChanged(object sender, EventArgs e)
    {
      this.QueryChanged();
    }

    private void tmiLogOperatorsAnd_Click(object sender, EventArgs e)
    {
      this.AddLogOperatorAsText("<" + GlobalStrings.UND + ">");
    }

    private void tmiLogOperatorsOr_Click(object sender, EventArgs e)
    {
      this.AddLogOperatorAsText("<" + GlobalStrings.ODER + ">");
    }

    private void tmiRegex_Click(object sender, EventArgs e)
    {
      this.AddLogOperatorAsText(string.Format("<{0}><{1}>", (object) Filter.Placeholders.BeginOfRegex, (object) Filter.Placeholders.EndOfRegex));
    }

    private void tmiNumberRange_Click(object sender, EventArgs e)
    {
      // The doubled braces emit literal braces around the fixed bounds 1960,2100 inside the
      // number-range tag.
      this.AddLogOperatorAsText(string.Format("<{0}{{1960,2100}}>", (object) Filter.Placeholders.NumberRange));
    }

    /// <summary>
    /// Inserts a tag without splitting an existing one. A caret at position 0 appends at the end.
    /// If the next '&gt;' after the caret comes before the next '&lt;', the caret is inside a tag:
    /// with a later '&lt;' the insertion moves to that '&lt;', otherwise just past the '&gt;'.
    /// Example: text a&lt;x&gt;b with caret 2 finds no '&lt;' and '&gt;' at 3, so the tag goes in
    /// at 4, before b.
    /// </summary>
    private void AddLogOperatorAsText(string op)
    {
      string str = op;
      int startIndex = this.tbQueryList.SelectionStart;
      if (startIndex == 0)
        startIndex = this.tbQueryList.Text.Length;
      int num1 = this.tbQueryList.Text.IndexOf("<", startIndex);
      int num2 = this.tbQueryList.Text.IndexOf(">", startIndex);
      if (num2 > -1)
      {
        if (num1 != -1 && num2 < num1)
          startIndex = num1;
        else if (num1 == -1)
          startIndex = num2 + 1;
      }
      this.tbQueryList.Text = this.tbQueryList.Text.Insert(startIndex, str);
      // For the regex pair the caret is left between the opening and closing tag; otherwise it
      // goes after the inserted text.
      if (op.Contains(Filter.Placeholders.BeginOfRegex.ToString()))
        this.tbQueryList.SelectionStart = startIndex + string.Format("<{0}>", (object) Filter.Placeholders.BeginOfRegex).Length;
      else
        this.tbQueryList.SelectionStart = startIndex + str.Length;
    }

    private void cmsLogOperators_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The submenu is rebuilt on each opening so it lists the dynamic lists currently in Options;
      // each item inserts a dynamic-file tag with that list's name in literal braces.
      this.tmiList.DropDownItems.Clear();
      Options.Instance.DynamicQueryLists.Items.ForEach((Action<DynamicQueryList>) (list =>
      {
        ToolStripItem toolStripItem = this.tmiList.DropDownItems.Add(list.Name);
        toolStripItem.Tag = (object) list.Name;
        toolStripItem.Click += (EventHandler) ((se, ea) => this.AddLogOperatorAsText(string.Format("<{0}{{{1}}}>", (object) Filter.Placeholders.DynamicQueryFile, (object) list.Name)));
      }));
    }
  }
}
