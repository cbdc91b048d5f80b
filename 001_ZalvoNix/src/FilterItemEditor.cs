/*
 * A WinForms row control that edits one LogFilterItem through a criterion combo, an operator combo
 * limited to that criterion, and a value editor chosen from both. RemoveFilter copies a filter
 * into the row, and AddFilter copies the row back out, passing the value part to the hosted editor
 * through ILogFilter. The updating flag keeps ruleCommands from being notified while selections
 * are set from code. The + and x buttons forward to ruleCommands.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Classes;

#endregion

public sealed class FilterItemEditor : UserControl, ILogFilter
{
    /// <summary>
    /// Receives Add, AddNew and Update calls for this row. It stays null when the parameterless
    /// constructor is used alone.
    /// </summary>
    private IRuleCommands                         ruleCommands;
    private System.ComponentModel.IContainer      components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.ComboBox         operatorComboBox;
    private System.Windows.Forms.ComboBox         criteriaComboBox;
    private System.Windows.Forms.Panel            valuePanel;
    private System.Windows.Forms.TableLayoutPanel buttonsTable;
    private System.Windows.Forms.Button           removeButton;
    private System.Windows.Forms.Button           addButton;
    /// <summary>
    /// Starts true so that combo events raised while the control is being built do not reach
    /// ruleCommands.
    /// </summary>
    private bool                                  updating = true;

    public FilterItemEditor(LogFilterItem filter, IRuleCommands flowPanel)
        : this()
    {
        // Must be set before RemoveFilter, because building the value editors passes ruleCommands
        // to them.
        ruleCommands = flowPanel;
        RemoveFilter(filter);
    }

    public FilterItemEditor()
    {
        InitializeComponent();

        if (DesignMode)
            return;

        updating = true;
        // Criteria must load first, because LoadOperators reads the selected criterion.
        LoadCriteria();
        LoadOperators();
        updating = false;
    }

    private void LoadCriteria()
    {
        foreach (LogFilterItem.Criteria criterion in Enum.GetValues(typeof(LogFilterItem.Criteria)))
            criteriaComboBox.Items.Add(new KeyValuePair<string, LogFilterItem.Criteria>(
                                                   LogFilterItem.GetCriteriaCaption(criterion), criterion));

        criteriaComboBox.DisplayMember = "Key";
        criteriaComboBox.ValueMember   = "Value";
        criteriaComboBox.DataSource    = criteriaComboBox.Items;
    }

    private void LoadOperators()
    {
        // Clearing the data source is what allows the Items collection to be changed; WinForms
        // rejects edits while it is bound.
        operatorComboBox.DataSource = null;

        foreach (LogFilterItem.FilterOperator comparisonOperator in LogFilterItem
                    .GetComparisonOperators((LogFilterItem.Criteria)criteriaComboBox.SelectedValue))
            operatorComboBox.Items.Add(new KeyValuePair<string, LogFilterItem.FilterOperator>(
                                                   LogFilterItem.GetOperatorCaption(comparisonOperator),
                                                   comparisonOperator));

        operatorComboBox.DisplayMember = "Key";
        operatorComboBox.ValueMember   = "Value";
        operatorComboBox.DataSource    = operatorComboBox.Items;
    }

    public void AddFilter(LogFilterItem filter)
    {
        // Writes the row's current selections into the filter. The value editor then fills in its
        // own part, but only if one is hosted.
        filter.Criterion = (LogFilterItem.Criteria)criteriaComboBox.SelectedValue;
        filter.Operator = (LogFilterItem.FilterOperator)operatorComboBox.SelectedValue;

        if (valuePanel.Controls.Count > 0)
            (valuePanel.Controls[0] as ILogFilter)
                   .AddFilter(filter);
    }

    public void RemoveFilter(LogFilterItem filter)
    {
        // Setting the criterion below reloads the operator list through its change handler. This
        // makes the operator picked on the next line come from the matching list.
        updating = true;

        criteriaComboBox.SelectedValue = filter.Criterion;
        operatorComboBox.SelectedValue = filter.Operator;

        // Called directly because the operator handler skips rebuilding while updating is true.
        UpdateValueControl();

        (valuePanel.Controls[0] as ILogFilter)
               .RemoveFilter(filter);
        // With a combo height of 23 and a top margin of 3, the row height is 23 + 9 = 32, which
        // matches the designed size.
        Height = criteriaComboBox.Height + criteriaComboBox.Margin.Top * 3;
        DpiScaler.Scale(this);

        updating = false;
    }

    private void CriteriaComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadOperators();

        // The operator list is rebuilt on every criterion change, but only user-driven changes
        // notify ruleCommands.
        if (!updating)
            ruleCommands.Add(this);
    }

    private void OperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!updating)
            UpdateValueControl();
    }

    private void UpdateValueControl()
    {
        valuePanel.Controls.Clear();

        // With no operator selected, the panel stays empty.
        if (operatorComboBox.SelectedValue == null)
            return;

        // Holds the selected operator. IsEmpty wins over every criterion, and the two date
        // operators come next; only the remaining operators pick an editor by criterion. For
        // example, ProfileName with a non-date operator gets a TextValueEditor.
        var criterion = (LogFilterItem.FilterOperator)operatorComboBox.SelectedValue;

        var criteria = (LogFilterItem.Criteria)criteriaComboBox.SelectedValue;

        if (criterion == LogFilterItem.FilterOperator.IsEmpty)
            valuePanel.Controls.Add(new CriteriaValueEditor(ruleCommands,
                                                                    this));
        else if (new[] { LogFilterItem.FilterOperator.DateIsEarlierThan,
                         LogFilterItem.FilterOperator.DateIsLaterThan
                       }.Contains(criterion))
            valuePanel.Controls.Add(new DateControl(ruleCommands,
                                                               this));
        else
            switch (criteria)
            {
                case LogFilterItem.Criteria.OriginalPath:
                case LogFilterItem.Criteria.CurrentPath:
                case LogFilterItem.Criteria.OriginalFileName:
                case LogFilterItem.Criteria.CurrentFileName:
                case LogFilterItem.Criteria.ProfileName:
                    valuePanel.Controls.Add(new TextValueEditor(ruleCommands,
                                                                              this));

                    break;
                case LogFilterItem.Criteria.ProcessingType:
                    valuePanel.Controls.Add(new ProcessingTypeEditor(ruleCommands,
                               this));

                    break;
            }

        // The editor just added is the last child, so it is the one docked to fill the panel.
        valuePanel.Controls[valuePanel.Controls.Count - 1].Dock = DockStyle.Fill;

        if (!updating)
            ruleCommands.Add(this);

        DpiScaler.Scale(this);
    }

    private void AddButton_Click(object    sender,
                                   EventArgs e) =>
        ruleCommands.AddNew();

    private void RemoveButton_Click(object    sender,
                                   EventArgs e) =>
        ruleCommands.Update(this);

    private void TableLayoutPanel_SizeChanged(object sender, EventArgs e)
    {
        // Keeps both buttons square at the combo's height, for example 23 by 23.
        addButton.Width  = criteriaComboBox.Height;
        addButton.Height = criteriaComboBox.Height;

        removeButton.Width  = criteriaComboBox.Height;
        removeButton.Height = criteriaComboBox.Height;
    }

    protected override void Dispose(bool disposing)
    {
        // components is never assigned in this control, so the null check skips disposing it.
        if (disposing && components != null) components.Dispose();

        base.Dispose(disposing);
    }

    #region Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        tableLayoutPanel  = new System.Windows.Forms.TableLayoutPanel();
        operatorComboBox      = new System.Windows.Forms.ComboBox();
        criteriaComboBox = new System.Windows.Forms.ComboBox();
        valuePanel   = new System.Windows.Forms.Panel();
        buttonsTable    = new System.Windows.Forms.TableLayoutPanel();
        removeButton       = new System.Windows.Forms.Button();
        addButton       = new System.Windows.Forms.Button();
        tableLayoutPanel.SuspendLayout();
        buttonsTable.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.AutoSize = true;
        tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        tableLayoutPanel.ColumnCount = 4;
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                                     100F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        tableLayoutPanel.Controls.Add(operatorComboBox,      1, 0);
        tableLayoutPanel.Controls.Add(criteriaComboBox, 0, 0);
        tableLayoutPanel.Controls.Add(valuePanel,   2, 0);
        tableLayoutPanel.Controls.Add(buttonsTable,    3, 0);
        tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel.Name                                 = "_TableLayoutPanel";
        tableLayoutPanel.RowCount = 1;
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel.Size = new System.Drawing.Size(947, 32);
        tableLayoutPanel.TabIndex = 2;
        tableLayoutPanel.SizeChanged += TableLayoutPanel_SizeChanged;
        // 
        // operatorComboBox
        // 
        operatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        operatorComboBox.FormattingEnabled = true;
        operatorComboBox.Location = new System.Drawing.Point(214, 3);
        operatorComboBox.Name = "_OperatorComboBox";
        operatorComboBox.Size = new System.Drawing.Size(202, 23);
        operatorComboBox.TabIndex = 1;
        operatorComboBox.SelectedIndexChanged += OperatorComboBox_SelectedIndexChanged;
        // 
        // criteriaComboBox
        // 
        criteriaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        criteriaComboBox.FormattingEnabled = true;
        criteriaComboBox.Location = new System.Drawing.Point(3, 3);
        criteriaComboBox.Name = "_CriteriaComboBox";
        criteriaComboBox.Size = new System.Drawing.Size(205, 23);
        criteriaComboBox.TabIndex = 0;
        criteriaComboBox.SelectedIndexChanged += CriteriaComboBox_SelectedIndexChanged;
        // 
        // valuePanel
        // 
        valuePanel.AutoSize = true;
        valuePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        valuePanel.Dock = System.Windows.Forms.DockStyle.Fill;
        valuePanel.Location = new System.Drawing.Point(419, 0);
        valuePanel.Margin = new System.Windows.Forms.Padding(0);
        valuePanel.Name = "_ValuePanel";
        valuePanel.Size = new System.Drawing.Size(470, 33);
        valuePanel.TabIndex = 2;
        // 
        // buttonsTable
        // 
        buttonsTable.AutoSize = true;
        buttonsTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        buttonsTable.ColumnCount = 2;
        buttonsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        buttonsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        buttonsTable.Controls.Add(removeButton, 1, 0);
        buttonsTable.Controls.Add(addButton,    0, 0);
        buttonsTable.Dock = System.Windows.Forms.DockStyle.Right;
        buttonsTable.Location = new System.Drawing.Point(889, 0);
        buttonsTable.Margin = new System.Windows.Forms.Padding(0);
        buttonsTable.Name = "_ButtonsTable";
        buttonsTable.RowCount = 1;
        buttonsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent,
                                                                               100F));
        buttonsTable.Size = new System.Drawing.Size(58, 33);
        buttonsTable.TabIndex = 3;
        // 
        // removeButton
        // 
        removeButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        removeButton.Location = new System.Drawing.Point(32, 3);
        removeButton.Name = "_RemoveButton";
        removeButton.Size = new System.Drawing.Size(23, 27);
        removeButton.TabIndex = 2;
        removeButton.Text = "x";
        removeButton.UseVisualStyleBackColor = true;
        removeButton.Click += RemoveButton_Click;
        // 
        // addButton
        // 
        addButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        addButton.Location = new System.Drawing.Point(3, 3);
        addButton.Name = "_AddButton";
        addButton.Size = new System.Drawing.Size(23, 27);
        addButton.TabIndex = 1;
        addButton.Text = "+";
        addButton.UseVisualStyleBackColor = true;
        addButton.Click += AddButton_Click;
        // 
        // FilterItemEditor
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.ControlLight;
        Controls.Add(tableLayoutPanel);
        Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
        Name = "LogFilterButton";
        Size = new System.Drawing.Size(947, 32);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        buttonsTable.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
}
