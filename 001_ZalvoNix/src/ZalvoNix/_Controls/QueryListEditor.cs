/*
 * Edits the settings of one query list. The QueryData setter fills a toolbar, two text boxes,
 * three check boxes and two counters from a QueryListData, and the getter reads them back into a
 * new instance. Every edit goes through OnQueryChanged, which raises the QueryChanged callback
 * unless suppressChanges is set. That flag starts true and the setter holds it true while loading,
 * so callers hear only the user's edits made after data was first assigned. The list-type choice
 * switches between the static-list controls and the dynamic-list controls, and dynamic lists are
 * read from the global Options instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using PDFShared.Classes._Data;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using static PDFShared.Classes.Filter;

namespace ZalvoNix._Controls
{
    public sealed class QueryListEditor : UserControl
    {
        public QueryListEditor()
        {
            // The designer controls must exist first: the next call places the counters into rows
            // 8 and 9 of tableLayoutPanel, takes margins from chkAllowEmptyQueryResult and
            // registers a tooltip in components.
            InitializeComponent();
            InitializeIgnoredCharsControls();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public QueryListData QueryData
        {
            get
            {
                // In the designer the setter never runs, so the combos hold no bound values to
                // cast; an empty default avoids that.
                if (DesignMode)
                    return new QueryListData();

                // ListName falls back to an empty string when no query list is selected, because
                // the as-cast then yields null.
                var result = new QueryListData
                {
                    ListType = (QueryListData.ListTypes)cmbListType.ComboBox.SelectedValue,
                    ListName = (cmbQueryList.ComboBox.SelectedValue as DynamicQueryList)?.Name ?? string.Empty,
                    Delimiter = txtDelimiter.Text,
                    ListText = txtListText.Text,
                    ListTextIfNoMatch = txtListTextIfNoMatch.Text,
                    AllowEmptyQueryResult = chkAllowEmptyQueryResult.Checked,
                    SearchWholeWords = chkSearchWholeWords.Checked,
                    UseLongestMatch = chkUseLongestMatch.Checked,
                    MaxIgnoredLeadingChars = (int)numLeadingChars.Value,
                    MaxIgnoredTrailingChars = (int)numTrailingChars.Value
                };

                return result;
            }
            set
            {
                // Mutes QueryChanged while the controls are filled, since each assignment below
                // fires that control's change handler.
                suppressChanges = true;

                // The list types are bound before the type is selected, so the selected value
                // exists. Selecting it runs cmbListType_SelectedIndexChanged, which updates
                // visibility while events stay muted. The query lists are rebound from Options on
                // every assignment.
                LoadListTypes();
                cmbListType.ComboBox.SelectedValue = value.ListType;
                LoadQueryLists();

                // A named list is looked up by exact text, so an unknown name gives -1 and leaves
                // nothing selected. A blank name picks the first list if there is one, otherwise
                // -1.
                cmbQueryList.ComboBox.SelectedIndex = !string.IsNullOrWhiteSpace(value.ListName) ? cmbQueryList.ComboBox.FindStringExact(value.ListName) : (cmbQueryList.ComboBox.Items.Count > 0 ? 0 : -1);
                txtDelimiter.Text = value.Delimiter;
                txtListText.Text = value.ListText;
                txtListTextIfNoMatch.Text = value.ListTextIfNoMatch;
                chkAllowEmptyQueryResult.Checked = value.AllowEmptyQueryResult;
                chkSearchWholeWords.Checked = value.SearchWholeWords;
                chkUseLongestMatch.Checked = value.UseLongestMatch;
                // Clamps into 0..Maximum (99), because NumericUpDown rejects values outside its
                // range; for example -3 becomes 0 and 150 becomes 99.
                numLeadingChars.Value = Math.Min(numLeadingChars.Maximum, Math.Max(0, value.MaxIgnoredLeadingChars));
                numTrailingChars.Value = Math.Min(numTrailingChars.Maximum, Math.Max(0, value.MaxIgnoredTrailingChars));

                // From here on every control change is passed on to QueryChanged.
                suppressChanges = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EventHandler QueryChanged { get => queryChanged; set => queryChanged = value; }

        /// <summary>
        /// Builds the two ignored-character counters in code and appends them as rows 8 and 9 below
        /// the designer's rows 0 to 7.
        /// </summary>
        private void InitializeIgnoredCharsControls()
        {
            numLeadingChars = CreateCountBox();
            numTrailingChars = CreateCountBox();

            // Created in components so it is disposed with the control; AutoPopDelay is in
            // milliseconds, keeping the tip up for 30 seconds.
            var tooltip = new ToolTip(components)
            {
                AutoPopDelay = 30000
            };
            tooltip.SetToolTip(numLeadingChars, LocalizedStrings.IgnoredCharsToolTip());
            tooltip.SetToolTip(numTrailingChars, LocalizedStrings.IgnoredCharsToolTip());

            // Ensure the table layout uses AutoSize rows
            while (tableLayoutPanel.RowStyles.Count < 10)
            {
                tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            // Rows 8 and 9 may already exist with another size type, so they are forced to
            // AutoSize as well.
            tableLayoutPanel.RowStyles[8].SizeType = SizeType.AutoSize;
            tableLayoutPanel.RowStyles[9].SizeType = SizeType.AutoSize;
            // Without raising RowCount the table would not reserve rows 8 and 9 for the counter
            // panels.
            tableLayoutPanel.RowCount = Math.Max(tableLayoutPanel.RowCount, 10);

            // The spacing follows the check box above. With a top margin of 3, extraPadding is 6,
            // so the leading row gets 16 above it and the trailing row gets 6 below it.
            var verticalMargin = chkAllowEmptyQueryResult.Margin;
            int extraPadding = verticalMargin.Top * 2;

            // Row 8: leading
            tableLayoutPanel.Controls.Add(
                CreateCountRow(
                    new Padding(0, extraPadding + 10, verticalMargin.Right, 0),
                    LocalizedStrings.IgnoreLeadingCharsLabel(),
                    numLeadingChars,
                    LocalizedStrings.LeadingCharsUnitLabel()
                ),
                0, // column
                8  // row
            );

            // Row 9: trailing
            tableLayoutPanel.Controls.Add(
                CreateCountRow(
                    new Padding(0, 0, verticalMargin.Right, extraPadding),
                    LocalizedStrings.IgnoreTrailingCharsLabel(),
                    numTrailingChars,
                    LocalizedStrings.TrailingCharsUnitLabel()
                ),
                0, // column
                9  // row
            );
        }

        private NumericUpDown CreateCountBox()
        {
            // This range also bounds the clamping in the QueryData setter.
            var numeric = new NumericUpDown { Minimum = 0, Maximum = 99 };
            numeric.TextAlign = HorizontalAlignment.Center;
            // The setter also triggers this handler, but OnQueryChanged ignores it while
            // suppressChanges is set.
            numeric.ValueChanged += (sender, e) => OnQueryChanged();
            return numeric;
        }

        /// <summary>
        /// Returns an auto-sized panel holding a label, the counter and a second label on one line,
        /// with its children positioned by hand in its Layout event.
        /// </summary>
        private Panel CreateCountRow(Padding margin, string leadingText, NumericUpDown countBox, string trailingText)
        {
            // Uniform layout for label - numeric up/down - label
            var container = new Panel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = margin };
            var leadingLabel = new Label { AutoSize = true, Text = leadingText };
            var trailingLabel = new Label { AutoSize = true, Text = trailingText };

            container.Controls.Add(leadingLabel);
            container.Controls.Add(countBox);
            container.Controls.Add(trailingLabel);

            // Moving or resizing the children raises Layout on the container again. This per-panel
            // flag turns those nested calls into no-ops instead of recursing.
            bool isResizing = false;
            container.Layout += (sender, e) =>
            {
                if (isResizing) return;
                isResizing = true;
                try
                {
                    // Spacing and padding are scaled from logical pixels to the container's DPI.
                    int spacing = DpiScaling.LogicalToDeviceUnits(container, 4);
                    // The box is sized to a measured sample text plus a scroll bar width plus 8
                    // logical pixels, leaving room for the spin buttons.
                    countBox.Width = TextRenderer.MeasureText(Strings.Get(25169059), countBox.Font).Width + DpiScaling.LogicalToDeviceUnits(countBox, SystemInformation.VerticalScrollBarWidth) + DpiScaling.LogicalToDeviceUnits(container, 8);
                    // Centres the labels vertically on the box: with a box height of 23 and a
                    // label height of 15, labelTop is 4. It stays 0 when the label is taller.
                    int labelTop = Math.Max(0, (countBox.Height - leadingLabel.PreferredSize.Height) / 2);

                    leadingLabel.Location = new Point(0, labelTop);
                    countBox.Location = new Point(leadingLabel.PreferredSize.Width + spacing, 0);
                    trailingLabel.Location = new Point(countBox.Right + spacing, labelTop);
                }
                finally
                {
                    isResizing = false;
                }
            };

            return container;
        }

        private void LoadListTypes()
        {
            var comboBox = cmbListType.ComboBox;
            comboBox.DisplayMember = "Label";
            // DisplayMember and ValueMember are set before DataSource so the binding picks them
            // up; SelectedValue is then the ListTypes enum value.
            comboBox.ValueMember = "Id";
            comboBox.DataSource = QueryListData.GetListTypesOrdered().Select(listType => new IdLabelPair<QueryListData.ListTypes, string>(listType, QueryListData.GetTypesDescription(listType))).ToList();
        }

        private void LoadQueryLists()
        {
            var comboBox = cmbQueryList.ComboBox;

            // Clears existing query lists
            comboBox.DataSource = null;
            // WinForms refuses to change Items while a DataSource is set, so the binding is
            // cleared on the line above first.
            comboBox.Items.Clear();

            // Adds query lists 
            comboBox.DisplayMember = "Label";
            comboBox.ValueMember = "Id";
            // Lists are sorted by name. Each Id is the DynamicQueryList object itself, which is
            // why SelectedValue elsewhere is cast back with as.
            comboBox.DataSource = Options.Instance.DynamicQueryLists.Items.OrderBy(list => list.Name).Select(list => new IdLabelPair<DynamicQueryList, string>(list, list.Name)).ToList();
            // Widens the drop-down to the longest list name, but never narrower than the combo
            // itself.
            comboBox.DropDownWidth = MeasureDropDownWidth(Options.Instance.DynamicQueryLists.Items.Select(list => list.Name), comboBox.Font, comboBox.Width);

            // With no lists defined there is nothing to open or refresh, so both buttons are
            // disabled.
            btnOpenList.Enabled = btnRefresh.Enabled = Options.Instance.DynamicQueryLists.Items.Count > 0;
        }

        private void cmbListType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateVisibility();
            OnQueryChanged();
        }

        private void UpdateVisibility()
        {
            var listType = (QueryListData.ListTypes)cmbListType.ComboBox.SelectedValue;

            bool visible;
            // The chained assignments reuse visible. Static shows insert, list text and delimiter;
            // Dynamic shows open, refresh, options and the list picker; any other type shows
            // neither group.
            btnInsert.Visible = txtListText.Visible = visible = listType == QueryListData.ListTypes.Static;
            lblDelimiter.Visible = txtDelimiter.Visible = visible;
            btnOpenList.Visible = btnRefresh.Visible = visible = listType == QueryListData.ListTypes.Dynamic;
            lblQueryList.Visible = cmbQueryList.Visible = visible;
            btnOptions.Visible = visible;
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            using (var frm = new OptionsForm())
            {
                frm.SelectPage(OptionsForm.OptionsPage.DynamicQueryLists);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The name is captured before LoadQueryLists rebinds the combo and replaces
                    // its items.
                    var selectedName = (cmbQueryList.ComboBox.SelectedValue as DynamicQueryList)?.Name;
                    // Refreshes editor to account for any changes.
                    LoadQueryLists();
                    // The list selected before is selected again if it still exists.
                    var selectedIndex = string.IsNullOrEmpty(selectedName) ? -1 : cmbQueryList.ComboBox.FindStringExact(selectedName);
                    // If the list was removed or renamed, the selection stays wherever the
                    // rebinding left it.
                    if (selectedIndex >= 0)
                        cmbQueryList.ComboBox.SelectedIndex = selectedIndex;
                    // Raised after every OK, even if no list changed; the rebinding above may
                    // already have raised it too.
                    OnQueryChanged();
                }
            }
        }

        private void btnOpenList_Click(object sender, EventArgs e)
        {
            var listName = (cmbQueryList.ComboBox.SelectedValue as DynamicQueryList)?.Name ?? string.Empty;

            // Tries to open list in external program
            var queryList = Options.Instance.DynamicQueryLists.Items.FirstOrDefault(list => list.Name == listName);

            try
            {
                // Opens only a path that exists; exceptions from opening are caught below and the
                // editor stays as it was.
                if (queryList != null && System.IO.File.Exists(queryList.Path))
                    FileHelper.OpenFile(queryList.Path);
            }
            catch (Exception)
            {
                // Could not open file
            }
        }

        private void mnuExample1_Click(object sender, EventArgs e)
        {
            // Wraps the localized example between the same two Strings entries that enclose the
            // other inserted items.
            ReportTextHelper.InsertPlaceholderText(txtListText, Strings.Get(25299446) + LocalizedStrings.ListTextExample1() + Strings.Get(25299841));
        }

        private void mnuExample2_Click(object sender, EventArgs e)
        {
            ReportTextHelper.InsertPlaceholderText(txtListText, Strings.Get(25299446) + LocalizedStrings.ListTextExample2() + Strings.Get(25299841));
        }

        private void mnuPlaceholder_Click(object sender, EventArgs e)
        {
            // Inserts the placeholder together with its name, joined by another Strings entry.
            ReportTextHelper.InsertPlaceholderText(txtListText, $"{Strings.Get(25299446)}{Placeholders.Placeholder}{Strings.Get(25418395)}{Placeholders.PlaceholderName}{Strings.Get(25299841)}");
        }

        private void mnuAutoMatch_Click(object sender, EventArgs e)
        {
            ReportTextHelper.InsertPlaceholderText(txtListText, $"{Strings.Get(25299446)}{Placeholders.AutoMatch}{Strings.Get(25418386)}");
        }

        private void insertMenu_Opening(object sender, CancelEventArgs e)
        {
            // Rebuilt on each opening so the submenu matches the current lists in Options,
            // including any changed through the options dialog.
            mnuQueryLists.DropDownItems.Clear();
            Options.Instance.DynamicQueryLists.Items.ForEach(list =>
            {
                var item = this.mnuQueryLists.DropDownItems.Add(list.Name);
                item.Tag = list.Name;
                // The closure captures this list, so each item inserts a query-list placeholder
                // carrying its own name.
                item.Click += (itemSender, itemArgs) =>
                    ReportTextHelper.InsertPlaceholderText(txtListText, Strings.Get(25299446) + Placeholders.QueryList + Strings.Get(25299772) + list.Name + Strings.Get(25299764));
            });
        }

        private void OnQueryChanged()
        {
            // Stays false until the QueryData setter has run once, because the field starts true.
            if (!suppressChanges)
            {
                QueryChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void cmbQueryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tooltip shows the full list name, which a narrow toolbar combo may cut off.
            cmbQueryList.ToolTipText = cmbQueryList.Text;
            OnQueryChanged();
        }

        /// <summary>
        /// Returns the larger of minimumWidth and each non-empty item's text width plus a scroll
        /// bar width plus 8. For example, with a minimum of 120, an item 150 wide and a 17-pixel
        /// scroll bar, the result is 175. A null sequence yields minimumWidth.
        /// </summary>
        public static int MeasureDropDownWidth(IEnumerable<string> items, Font font, int minimumWidth)
        {
            int width = minimumWidth;

            foreach (string cbItem in items ?? Enumerable.Empty<string>())
            {
                if (!string.IsNullOrEmpty(cbItem))
                {
                    width = Math.Max(width, TextRenderer.MeasureText(cbItem, font).Width + SystemInformation.VerticalScrollBarWidth + 8);
                }
            }

            return width;
        }

        private void txtDelimiter_TextChanged(object sender, EventArgs e)
        {
            OnQueryChanged();
        }

        private void txtListText_TextChanged(object sender, EventArgs e)
        {
            OnQueryChanged();
        }

        private void txtListTextIfNoMatch_TextChanged(object sender, EventArgs e)
        {
            OnQueryChanged();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The settings are unchanged; raising QueryChanged lets the listener re-run the query
            // against the list's current contents.
            OnQueryChanged();
        }

        private void chkAllowEmptyQueryResult_CheckedChanged(object sender, EventArgs e)
        {
            OnQueryChanged();
        }

        private void chkSearchWholeWords_CheckedChanged(object sender, EventArgs e)
        {
            OnQueryChanged();
        }

        private void chkUseLongestMatch_CheckedChanged(object sender, EventArgs e)
        {
            OnQueryChanged();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip and the insert menu, so both are released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the designer controls and places them in table rows 0 to 7, with layout
        /// suspended until all properties are applied. It wires each control's change event to the
        /// handlers above and makes insertMenu the drop-down of btnInsert.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryListEditor));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkUseLongestMatch = new System.Windows.Forms.CheckBox();
            this.lblListTextIfNoMatch = new System.Windows.Forms.Label();
            this.toolStrip = new ScalableToolStrip();
            this.lblListType = new System.Windows.Forms.ToolStripLabel();
            this.cmbListType = new System.Windows.Forms.ToolStripComboBox();
            this.lblDelimiter = new System.Windows.Forms.ToolStripLabel();
            this.txtDelimiter = new System.Windows.Forms.ToolStripTextBox();
            this.btnInsert = new System.Windows.Forms.ToolStripDropDownButton();
            this.insertMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPlaceholders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlaceholder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQueryLists = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExamples = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExample1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExample2 = new System.Windows.Forms.ToolStripMenuItem();
            this.lblQueryList = new System.Windows.Forms.ToolStripLabel();
            this.cmbQueryList = new System.Windows.Forms.ToolStripComboBox();
            this.btnOptions = new System.Windows.Forms.ToolStripButton();
            this.btnOpenList = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.txtListText = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtListTextIfNoMatch = new System.Windows.Forms.TextBox();
            this.chkSearchWholeWords = new System.Windows.Forms.CheckBox();
            this.chkAllowEmptyQueryResult = new System.Windows.Forms.CheckBox();

            this.tableLayoutPanel.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.insertMenu.SuspendLayout();
            this.SuspendLayout();

            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, Strings.Get(25169049));
            this.tableLayoutPanel.Controls.Add(this.chkUseLongestMatch, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.lblListTextIfNoMatch, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.toolStrip, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.txtListText, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.lblDescription, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.txtListTextIfNoMatch, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.chkSearchWholeWords, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.chkAllowEmptyQueryResult, 0, 7);
            this.tableLayoutPanel.Name = Strings.Get(25169049);
            // 
            // chkUseLongestMatch
            // 
            resources.ApplyResources(this.chkUseLongestMatch, Strings.Get(25169025));
            this.chkUseLongestMatch.Name = Strings.Get(25169025);
            this.chkUseLongestMatch.UseVisualStyleBackColor = true;
            this.chkUseLongestMatch.CheckedChanged += this.chkUseLongestMatch_CheckedChanged;
            // 
            // lblListTextIfNoMatch
            // 
            resources.ApplyResources(this.lblListTextIfNoMatch, Strings.Get(25171919));
            this.lblListTextIfNoMatch.Name = Strings.Get(25171919);
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, Strings.Get(25356097));
            this.toolStrip.SetClickActivation(true);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblListType,
            this.cmbListType,
            this.lblDelimiter,
            this.txtDelimiter,
            this.btnInsert,
            this.lblQueryList,
            this.cmbQueryList,
            this.btnOptions,
            this.btnOpenList,
            this.btnRefresh});
            this.toolStrip.Name = Strings.Get(25356097);
            // 
            // lblListType
            // 
            resources.ApplyResources(this.lblListType, Strings.Get(25169128));
            this.lblListType.Name = Strings.Get(25169128);
            // 
            // cmbListType
            // 
            resources.ApplyResources(this.cmbListType, Strings.Get(25169106));
            this.cmbListType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbListType.Name = Strings.Get(25169106);
            this.cmbListType.SelectedIndexChanged += this.cmbListType_SelectedIndexChanged;
            // 
            // lblDelimiter
            // 
            resources.ApplyResources(this.lblDelimiter, Strings.Get(25169088));
            this.lblDelimiter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDelimiter.Name = Strings.Get(25169088);
            this.lblDelimiter.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            // 
            // txtDelimiter
            // 
            resources.ApplyResources(this.txtDelimiter, Strings.Get(25168941));
            this.txtDelimiter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelimiter.Name = Strings.Get(25168941);
            this.txtDelimiter.TextChanged += this.txtDelimiter_TextChanged;
            // 
            // btnInsert
            // 
            resources.ApplyResources(this.btnInsert, Strings.Get(25168914));
            this.btnInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnInsert.DropDown = this.insertMenu;
            this.btnInsert.Margin = new System.Windows.Forms.Padding(7, 1, 0, 2);
            this.btnInsert.Name = Strings.Get(25168914);
            // 
            // insertMenu
            // 
            resources.ApplyResources(this.insertMenu, Strings.Get(25169023));
            this.insertMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.insertMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPlaceholders,
            this.mnuExamples});
            this.insertMenu.Name = Strings.Get(25426234);
            this.insertMenu.OwnerItem = this.btnInsert;
            this.insertMenu.Opening += this.insertMenu_Opening;
            // 
            // mnuPlaceholders
            // 
            resources.ApplyResources(this.mnuPlaceholders, Strings.Get(25418943));
            this.mnuPlaceholders.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPlaceholder,
            this.mnuAutoMatch,
            this.mnuQueryLists});
            this.mnuPlaceholders.Name = Strings.Get(25418943);
            // 
            // mnuPlaceholder
            // 
            resources.ApplyResources(this.mnuPlaceholder, Strings.Get(25302665));
            this.mnuPlaceholder.Name = Strings.Get(25302665);
            this.mnuPlaceholder.Click += this.mnuPlaceholder_Click;
            // 
            // mnuAutoMatch
            // 
            resources.ApplyResources(this.mnuAutoMatch, Strings.Get(25418908));
            this.mnuAutoMatch.Name = Strings.Get(25418908);
            this.mnuAutoMatch.Click += this.mnuAutoMatch_Click;
            // 
            // mnuQueryLists
            // 
            resources.ApplyResources(this.mnuQueryLists, Strings.Get(25418887));
            this.mnuQueryLists.Name = Strings.Get(25418887);
            // 
            // mnuExamples
            // 
            resources.ApplyResources(this.mnuExamples, Strings.Get(25419001));
            this.mnuExamples.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExample1,
            this.mnuExample2});
            this.mnuExamples.Name = Strings.Get(25419001);
            // 
            // mnuExample1
            // 
            resources.ApplyResources(this.mnuExample1, Strings.Get(25418959));
            this.mnuExample1.Name = Strings.Get(25418959);
            this.mnuExample1.Click += this.mnuExample1_Click;
            // 
            // mnuExample2
            // 
            resources.ApplyResources(this.mnuExample2, Strings.Get(25418806));
            this.mnuExample2.Name = Strings.Get(25418806);
            this.mnuExample2.Click += this.mnuExample2_Click;
            // 
            // lblQueryList
            // 
            resources.ApplyResources(this.lblQueryList, Strings.Get(25169001));
            this.lblQueryList.Margin = new System.Windows.Forms.Padding(7, 1, 0, 2);
            this.lblQueryList.Name = Strings.Get(25169001);
            // 
            // cmbQueryList
            // 
            resources.ApplyResources(this.cmbQueryList, Strings.Get(25168977));
            this.cmbQueryList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQueryList.Name = Strings.Get(25168977);
            this.cmbQueryList.SelectedIndexChanged += this.cmbQueryList_SelectedIndexChanged;
            // 
            // btnOptions
            // 
            resources.ApplyResources(this.btnOptions, Strings.Get(25168161));
            this.btnOptions.Image = ImageResources.GetBitmap25398220();
            this.btnOptions.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.btnOptions.Name = Strings.Get(25168161);
            this.btnOptions.Click += this.btnOptions_Click;
            // 
            // btnOpenList
            // 
            resources.ApplyResources(this.btnOpenList, Strings.Get(25414007));
            this.btnOpenList.Image = ImageResources.GetBitmap25397308();
            this.btnOpenList.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.btnOpenList.Name = Strings.Get(25414007);
            this.btnOpenList.Click += this.btnOpenList_Click;
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, Strings.Get(25169338));
            this.btnRefresh.Image = ImageResources.GetBitmap25397851();
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.btnRefresh.Name = Strings.Get(25169338);
            this.btnRefresh.Click += this.btnRefresh_Click;
            // 
            // txtListText
            // 
            resources.ApplyResources(this.txtListText, Strings.Get(25169315));
            this.txtListText.Name = Strings.Get(25169315);
            this.txtListText.TextChanged += this.txtListText_TextChanged;
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, Strings.Get(25171933));
            this.lblDescription.ForeColor = System.Drawing.Color.DimGray;
            this.lblDescription.Name = Strings.Get(25171933);
            // 
            // txtListTextIfNoMatch
            // 
            resources.ApplyResources(this.txtListTextIfNoMatch, Strings.Get(25169297));
            this.txtListTextIfNoMatch.Name = Strings.Get(25169297);
            this.txtListTextIfNoMatch.TextChanged += this.txtListTextIfNoMatch_TextChanged;
            // 
            // chkSearchWholeWords
            // 
            resources.ApplyResources(this.chkSearchWholeWords, Strings.Get(25168727));
            this.chkSearchWholeWords.Name = Strings.Get(25168727);
            this.chkSearchWholeWords.UseVisualStyleBackColor = true;
            this.chkSearchWholeWords.CheckedChanged += this.chkSearchWholeWords_CheckedChanged;
            // 
            // chkAllowEmptyQueryResult
            // 
            resources.ApplyResources(this.chkAllowEmptyQueryResult, Strings.Get(25168841));
            this.chkAllowEmptyQueryResult.Name = Strings.Get(25168841);
            this.chkAllowEmptyQueryResult.UseVisualStyleBackColor = true;
            this.chkAllowEmptyQueryResult.CheckedChanged += this.chkAllowEmptyQueryResult_CheckedChanged;
            // 
            // QueryListEditor
            // 
            resources.ApplyResources(this, Strings.Get(25354493));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = Strings.Get(25169400);

            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.insertMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Backing delegate for QueryChanged; null means no listener.
        /// </summary>
        private System.EventHandler queryChanged;
        private System.Windows.Forms.NumericUpDown numLeadingChars;
        private System.Windows.Forms.NumericUpDown numTrailingChars;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lblListTextIfNoMatch;
        private ScalableToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel lblDelimiter;
        private System.Windows.Forms.ToolStripTextBox txtDelimiter;
        private System.Windows.Forms.TextBox txtListText;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtListTextIfNoMatch;
        private System.Windows.Forms.ToolStripLabel lblListType;
        private System.Windows.Forms.ToolStripComboBox cmbListType;
        private System.Windows.Forms.ToolStripLabel lblQueryList;
        private System.Windows.Forms.ToolStripComboBox cmbQueryList;
        private System.Windows.Forms.ToolStripButton btnOpenList;
        private System.Windows.Forms.ToolStripButton btnOptions;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripDropDownButton btnInsert;
        private System.Windows.Forms.ContextMenuStrip insertMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuPlaceholders;
        private System.Windows.Forms.ToolStripMenuItem mnuPlaceholder;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoMatch;
        private System.Windows.Forms.ToolStripMenuItem mnuQueryLists;
        private System.Windows.Forms.ToolStripMenuItem mnuExamples;
        private System.Windows.Forms.ToolStripMenuItem mnuExample1;
        private System.Windows.Forms.ToolStripMenuItem mnuExample2;
        private System.Windows.Forms.CheckBox chkSearchWholeWords;
        private System.Windows.Forms.CheckBox chkUseLongestMatch;
        private System.Windows.Forms.CheckBox chkAllowEmptyQueryResult;
        /// <summary>
        /// Starts true so events fired during construction and initial binding are ignored until
        /// QueryData is first assigned.
        /// </summary>
        private bool suppressChanges = true;
    }
}
