using System;
using System.ComponentModel;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

public partial class FilterEditor2 {
  private global::System.EventHandler filterChanged;

  public global::System.EventHandler GetFilterChanged() => filterChanged;

  public void SetFilterChanged(EventHandler handler) {
    filterChanged = handler;
  }

  public string GetFilterText() => filterTextBox.Text;

  public void SetFilterText(string text) {
    filterTextBox.Text = text;
  }

  public Filter.Scopes GetScope() {
    if (scopeComboBox.DataSource == null) {
      return new Filter().FILE_Name_ScopeC;
    }

    return (Filter.Scopes)scopeComboBox.SelectedValue;
  }

  public void SetScope(Filter.Scopes scope) {
    if (scopeComboBox.DataSource == null) {
      InitializeScopes();
    }

    scopeComboBox.SelectedValue =
      scope;
  }

  public string GetDescription() => descriptionLabel.Text;

  [Localizable(isLocalizable: true)]
  public string FilterDescription {
    set => descriptionLabel.Text = value;
  }

  private void InitializeScopes() {
    _ = scopeComboBox.Items.Add(item: new System.Collections.Generic.KeyValuePair<
                                  string, Filter.Scopes>(
      ResourceStrings.FileNameScope(),
      Filter.Scopes.OnlyInitial));
    _ = scopeComboBox.Items.Add(item: new System.Collections.Generic.KeyValuePair<
                                  string, Filter.Scopes>(
      ResourceStrings.FileContentScope(),
      Filter.Scopes.AlsoAfterRenaming));

    scopeComboBox.DisplayMember = "Key";
    scopeComboBox.ValueMember = "Value";
    scopeComboBox.DataSource = scopeComboBox.Items.Cast<object>().ToList();
  }

  private void InsertLinkLabel_LinkClicked(
    object sender, LinkLabelLinkClickedEventArgs e) {
    insertMenu.Show(insertLinkLabel, 0, insertLinkLabel.Height + 1);
  }

  private void FirstFunctionMenuItem_Click(object sender, EventArgs e) =>
    InsertText(ResourceStrings2.Lookup(-734789876) +
      ResourceStrings.FirstFunctionName() +
      ResourceStrings2.Lookup(-734789868));

  private void SecondFunctionMenuItem_Click(object sender, EventArgs e) =>
    InsertText(ResourceStrings2.Lookup(-734789876) +
      ResourceStrings.SecondFunctionName() +
      ResourceStrings2.Lookup(-734789868));

  private void ValuePlaceholderMenuItem_Click(object sender, EventArgs e) =>
    InsertText(string.Format(
      format: ResourceStrings2.Lookup(-734823663),
      arg0: Filter.Placeholders.Value,
      arg1: Filter.Placeholders.Format));

  private void DatePlaceholderMenuItem_Click(object sender, EventArgs e) =>
    InsertText(string.Format(
      ResourceStrings2.Lookup(-734823648),
      Filter.Placeholders.Date));

  private void InsertText(string insertion) {
    var text = insertion;
    var position = filterTextBox.SelectionStart;
    if (position == 0) {
      position = filterTextBox.Text.Length;
    }

    var openIndex =
      filterTextBox.Text.IndexOf(ResourceStrings2.Lookup(-734789876)
      , position);
    var closeIndex = filterTextBox.Text.IndexOf(
      ResourceStrings2.Lookup(-734789868),
      position);
    if (closeIndex > -1) {
      if (openIndex != -1 &&
          closeIndex < openIndex) {
        position = openIndex;
      } else {
        if (openIndex ==
            -1) {
          position = closeIndex + 1;
        }
      }
    }

    filterTextBox.Text =
      filterTextBox.Text.Insert(startIndex: position, value: text);
    if (insertion.Contains(value: Filter.Placeholders.Value.ToString()))
    {
      filterTextBox.SelectionStart = position + string.Format(
                                       ResourceStrings2.Lookup(
                                         -734823621),
                                       Filter.Placeholders
                                         .Value).Length;
    } else {
      filterTextBox.SelectionStart = position + text.Length;
    }
  }

  private void InsertLinkLabel_MouseUp(object sender, MouseEventArgs e) =>
    filterTextBox.Focus();

  private void FilterTextBox_TextChanged(object sender, EventArgs e) =>
    GetFilterChanged()?.Invoke(this, EventArgs.Empty);

  private void InsertMenu_Opening(object sender, CancelEventArgs e) {
    queryListsMenuItem.DropDownItems.Clear();
    Options.Instance.DynamicQueryLists.Items.ForEach(
      action: AddQueryListMenuItem);
    _ = queryListsMenuItem.DropDownItems.Add(ResourceStrings2.Lookup(-734790143));
    queryListsMenuItem.DropDownItems.Add(ResourceStrings.EditQueryLists() +
                                         ResourceStrings2.Lookup(
                                           -734789748)).Click +=
      delegate(object clickSender, EventArgs clickArgs) {
        var dialog = new DynamicQueryListsDialog();
        dialog.SetDynamicQueryLists(DynamicQueryListsDialog.CurrentOptions.DynamicQueryLists);
        using (dialog) {
          _ = dialog.ShowDialog();
        }
      };
  }

  private void AddQueryListMenuItem(DynamicQueryList queryList) {
    var item = queryListsMenuItem.DropDownItems.Add(queryList.Name);
    item.Tag = queryList.Name;
    item.Click += delegate(object clickSender, EventArgs clickArgs) {
      InsertText(string.Format(
        ResourceStrings2.Lookup(-734791461),
        Filter.Placeholders.EntryFromList,
        queryList.Name));
    };
  }

  private void ScopeComboBox_SelectedIndexChanged(object sender, EventArgs e) =>
    GetFilterChanged()?.Invoke(this, EventArgs.Empty);

  /// <summary>
  ///   Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if (disposing && components != null) {
      components.Dispose();
    }

    base.Dispose(disposing);
  }

  private void InitializeComponent() {
    this.components = new System.ComponentModel.Container();
    var resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterEditor2));
    this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
    this.filterTextBox = new System.Windows.Forms.TextBox();
    this.descriptionLabel = new System.Windows.Forms.Label();
    this.insertLinkLabel = new System.Windows.Forms.LinkLabel();
    this.scopeLabel = new System.Windows.Forms.Label();
    this.scopeComboBox = new System.Windows.Forms.ComboBox();
    this.insertMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
    this.placeholdersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.valuePlaceholderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.datePlaceholderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.queryListsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.functionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.firstFunctionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.secondFunctionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.tableLayoutPanel.SuspendLayout();
    this.insertMenu.SuspendLayout();
    this.SuspendLayout();
    //
    // tableLayoutPanel
    //
    resources.ApplyResources(this.tableLayoutPanel, ResourceStrings2.Lookup(-734791046));
    this.tableLayoutPanel.Controls.Add(this.filterTextBox, 0, 1);
    this.tableLayoutPanel.Controls.Add(this.descriptionLabel, 0, 0);
    this.tableLayoutPanel.Controls.Add(this.insertLinkLabel, 1, 0);
    this.tableLayoutPanel.Controls.Add(this.scopeLabel, 2, 0);
    this.tableLayoutPanel.Controls.Add(this.scopeComboBox, 2, 1);
    this.tableLayoutPanel.Name = ResourceStrings2.Lookup(-734791046);
    //
    // filterTextBox
    //
    resources.ApplyResources(this.filterTextBox, ResourceStrings2.Lookup(-734829285));
    this.tableLayoutPanel.SetColumnSpan(this.filterTextBox, 2);
    this.filterTextBox.Name = ResourceStrings2.Lookup(-734829285);
    this.filterTextBox.TextChanged += new System.EventHandler(this.FilterTextBox_TextChanged);
    //
    // descriptionLabel
    //
    resources.ApplyResources(this.descriptionLabel, ResourceStrings2.Lookup(-734829272));
    this.descriptionLabel.Name = ResourceStrings2.Lookup(-734829272);
    //
    // insertLinkLabel
    //
    resources.ApplyResources(this.insertLinkLabel, ResourceStrings2.Lookup(-734828851));
    this.insertLinkLabel.Name = ResourceStrings2.Lookup(-734828851);
    this.insertLinkLabel.TabStop = true;
    this.insertLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InsertLinkLabel_LinkClicked);
    this.insertLinkLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.InsertLinkLabel_MouseUp);
    //
    // scopeLabel
    //
    resources.ApplyResources(this.scopeLabel, ResourceStrings2.Lookup(-734791424));
    this.scopeLabel.Name = ResourceStrings2.Lookup(-734791424);
    //
    // scopeComboBox
    //
    this.scopeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.scopeComboBox.FormattingEnabled = true;
    resources.ApplyResources(this.scopeComboBox, ResourceStrings2.Lookup(-734828818));
    this.scopeComboBox.Name = ResourceStrings2.Lookup(-734828818);
    this.scopeComboBox.SelectedIndexChanged += new System.EventHandler(this.ScopeComboBox_SelectedIndexChanged);
    //
    // insertMenu
    //
    this.insertMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
    this.insertMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.placeholdersMenuItem,
      this.functionsMenuItem});
    this.insertMenu.Name = ResourceStrings2.Lookup(-734817551);
    resources.ApplyResources(this.insertMenu, ResourceStrings2.Lookup(-734825380));
    this.insertMenu.Opening += new System.ComponentModel.CancelEventHandler(this.InsertMenu_Opening);
    //
    // placeholdersMenuItem
    //
    this.placeholdersMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.valuePlaceholderMenuItem,
      this.datePlaceholderMenuItem,
      this.queryListsMenuItem});
    this.placeholdersMenuItem.Name = ResourceStrings2.Lookup(-734825366);
    resources.ApplyResources(this.placeholdersMenuItem, ResourceStrings2.Lookup(-734825366));
    //
    // valuePlaceholderMenuItem
    //
    this.valuePlaceholderMenuItem.Name = ResourceStrings2.Lookup(-734789795);
    resources.ApplyResources(this.valuePlaceholderMenuItem, ResourceStrings2.Lookup(-734789795));
    this.valuePlaceholderMenuItem.Click += new System.EventHandler(this.ValuePlaceholderMenuItem_Click);
    //
    // datePlaceholderMenuItem
    //
    this.datePlaceholderMenuItem.Name = ResourceStrings2.Lookup(-734825449);
    resources.ApplyResources(this.datePlaceholderMenuItem, ResourceStrings2.Lookup(-734825449));
    this.datePlaceholderMenuItem.Click += new System.EventHandler(this.DatePlaceholderMenuItem_Click);
    //
    // queryListsMenuItem
    //
    this.queryListsMenuItem.Name = ResourceStrings2.Lookup(-734825438);
    resources.ApplyResources(this.queryListsMenuItem, ResourceStrings2.Lookup(-734825438));
    //
    // functionsMenuItem
    //
    this.functionsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.firstFunctionMenuItem,
      this.secondFunctionMenuItem});
    this.functionsMenuItem.Name = ResourceStrings2.Lookup(-734810311);
    resources.ApplyResources(this.functionsMenuItem, ResourceStrings2.Lookup(-734810311));
    //
    // firstFunctionMenuItem
    //
    this.firstFunctionMenuItem.Name = ResourceStrings2.Lookup(-734811933);
    resources.ApplyResources(this.firstFunctionMenuItem, ResourceStrings2.Lookup(-734811933));
    this.firstFunctionMenuItem.Click += new System.EventHandler(this.FirstFunctionMenuItem_Click);
    //
    // secondFunctionMenuItem
    //
    this.secondFunctionMenuItem.Name = ResourceStrings2.Lookup(-734811910);
    resources.ApplyResources(this.secondFunctionMenuItem, ResourceStrings2.Lookup(-734811910));
    this.secondFunctionMenuItem.Click += new System.EventHandler(this.SecondFunctionMenuItem_Click);
    //
    // FilterEditor2
    //
    resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.tableLayoutPanel);
    this.DoubleBuffered = true;
    this.Name = ResourceStrings2.Lookup(-734828801);
    this.tableLayoutPanel.ResumeLayout(false);
    this.tableLayoutPanel.PerformLayout();
    this.insertMenu.ResumeLayout(false);
    this.ResumeLayout(false);
  }

  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
  private System.Windows.Forms.Label descriptionLabel;
  private System.Windows.Forms.ContextMenuStrip insertMenu;
  private System.Windows.Forms.LinkLabel insertLinkLabel;
  private System.Windows.Forms.TextBox filterTextBox;
  private System.Windows.Forms.ToolStripMenuItem placeholdersMenuItem;
  private System.Windows.Forms.ToolStripMenuItem functionsMenuItem;
  private System.Windows.Forms.ToolStripMenuItem firstFunctionMenuItem;
  private System.Windows.Forms.ToolStripMenuItem secondFunctionMenuItem;
  private System.Windows.Forms.ToolStripMenuItem valuePlaceholderMenuItem;
  private System.Windows.Forms.ToolStripMenuItem datePlaceholderMenuItem;
  private System.Windows.Forms.ToolStripMenuItem queryListsMenuItem;
  private System.Windows.Forms.Label scopeLabel;
  private System.Windows.Forms.ComboBox scopeComboBox;
}
