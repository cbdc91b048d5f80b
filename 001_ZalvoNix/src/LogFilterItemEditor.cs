/*
 * Edits a single LogFilterItem as a row of controls: a criterion list, an operator list that
 * depends on the chosen criterion, a sub-editor hosted in editorPanel, and process and reset
 * buttons. The parameterless constructor fills both lists, and RemoveFilterItem then loads an
 * existing item by selecting its criterion and operator, rebuilding the sub-editor and passing the
 * item on to it. AddFilterItem goes the other way, writing the selections into an item and letting
 * the sub-editor add its own part. The isLoading flag is shared by these steps and the selection
 * handlers, so that itemProcessor.Apply runs only for changes made by the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Classes;
using ZalvoNix.Interfaces;

public sealed class LogFilterItemEditor : UserControl, ILogFilterEditor
{
    /// <summary>
    /// Receives Apply, Process and Reset calls; it is set only by the two-argument constructor.
    /// </summary>
    private IItemProcessor itemProcessor;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.ComboBox operatorComboBox;
    private System.Windows.Forms.ComboBox criterionComboBox;
    private System.Windows.Forms.Panel editorPanel;
    private System.Windows.Forms.TableLayoutPanel buttonsTableLayoutPanel;
    private System.Windows.Forms.Button resetButton;
    private System.Windows.Forms.Button processButton;

    public LogFilterItemEditor(LogFilterItem filterItem, IItemProcessor processor)
        : this()
    {
        itemProcessor = processor;

        RemoveFilterItem(filterItem);
    }

    /// <summary>
    /// True while the lists are changed from code, which keeps the selection handlers from calling
    /// Apply.
    /// </summary>
    private bool isLoading = true;

    public LogFilterItemEditor()
    {
        InitializeComponent();

        // In the designer the lists are left empty.
        if (DesignMode) return;

        isLoading = true;
        // Criteria must be filled first, because FillOperators reads
        // criterionComboBox.SelectedValue to choose its operators.
        FillCriteria();
        FillOperators();
        isLoading = false;
    }

    private void FillCriteria()
    {
        foreach (LogFilterItem.FilterCriterion criterion in Enum.GetValues(typeof(LogFilterItem.FilterCriterion)))
        {
            // Each pair shows its caption through Key and yields the enum value through Value.
            criterionComboBox.Items.Add(new KeyValuePair<string, LogFilterItem.FilterCriterion>(LogFilterItem.GetCriteriaCaption(criterion), criterion));
        }

        criterionComboBox.DisplayMember = "Key";
        criterionComboBox.ValueMember = "Value";
        // Binding a copy of the items makes SelectedValue return the enum value through
        // ValueMember.
        criterionComboBox.DataSource = criterionComboBox.Items.Cast<object>().ToList();
    }

    private void FillOperators()
    {
        // Unbinding first lets Items be added to again.
        operatorComboBox.DataSource = null;

        foreach (LogFilterItem.FilterOperator filterOperator in LogFilterItem.GetComparisonOperators((LogFilterItem.FilterCriterion)criterionComboBox.SelectedValue))
            operatorComboBox.Items.Add(new KeyValuePair<string, LogFilterItem.FilterOperator>(LogFilterItem.GetOperatorCaption(filterOperator), filterOperator));

        operatorComboBox.DisplayMember = "Key";
        operatorComboBox.ValueMember = "Value";
        operatorComboBox.DataSource = operatorComboBox.Items.Cast<object>().ToList();
    }

    public void AddFilterItem(LogFilterItem item)
    {
        // With nothing selected, the criterion falls back to enum value 0; the operator below does
        // the same.
        item.Criterion = (LogFilterItem.FilterCriterion)(criterionComboBox.SelectedValue is LogFilterItem.FilterCriterion ? (LogFilterItem.FilterCriterion)criterionComboBox.SelectedValue : 0);
        item.Operator = (LogFilterItem.FilterOperator)(operatorComboBox.SelectedValue is LogFilterItem.FilterOperator ? (LogFilterItem.FilterOperator)operatorComboBox.SelectedValue : 0);

        // The hosted sub-editor fills in the value part of the item.
        if (editorPanel.Controls.Count > 0)
        {
            (editorPanel.Controls[0] as ILogFilterEditor).AddFilterItem(item);
        }
    }

    public void RemoveFilterItem(LogFilterItem item)
    {
        isLoading = true;
        criterionComboBox.SelectedValue = item.Criterion;
        operatorComboBox.SelectedValue = item.Operator;

        // The sub-editor is rebuilt for the loaded operator before it receives the item.
        UpdateEditor();

        (editorPanel.Controls[0] as ILogFilterEditor).RemoveFilterItem(item);

        // The row height is one combo height plus three top margins, so a 21-pixel combo with a
        // 3-pixel margin gives 30.
        Height = criterionComboBox.Height + criterionComboBox.Margin.Top * 3;
        DpiScaling.ScaleControlsRecursively(this);
        isLoading = false;
    }

    private void CriterionComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        FillOperators();

        // The operator list is refilled even while loading so it always matches the criterion, but
        // Apply runs only for user changes.
        if (!isLoading) itemProcessor.Apply(this);
    }

    private void OperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!isLoading) 
            UpdateEditor();
    }

    private void UpdateEditor()
    {
        // Any earlier sub-editor is removed, so at most one is hosted.
        editorPanel.Controls.Clear();

        if (operatorComboBox.SelectedValue == null)
            return;

        LogFilterItem.FilterOperator filterOperator = (LogFilterItem.FilterOperator)operatorComboBox.SelectedValue;
        LogFilterItem.FilterCriterion criterion = (LogFilterItem.FilterCriterion)criterionComboBox.SelectedValue;

        // The operator decides first: ContainsAny and the two date comparisons get their own
        // editors, and every other operator falls through to a choice by criterion.
        if (filterOperator == LogFilterItem.FilterOperator.ContainsAny)
            editorPanel.Controls.Add(new LogDateFilterPanel(itemProcessor, this));
        else if (new [] { LogFilterItem.FilterOperator.DateIsEarlierThan, LogFilterItem.FilterOperator.DateIsLaterThan }.Contains(filterOperator))
            editorPanel.Controls.Add(new LogFilterItemEditor2(itemProcessor, this));
        else
        {
            switch (criterion)
            {
                case LogFilterItem.FilterCriterion.OriginalPath:
                case LogFilterItem.FilterCriterion.CurrentPath:
                case LogFilterItem.FilterCriterion.OriginalFileName:
                case LogFilterItem.FilterCriterion.CurrentFileName:
                case LogFilterItem.FilterCriterion.ProfileName: editorPanel.Controls.Add(new LogFilterControl(itemProcessor, this)); break;
                case LogFilterItem.FilterCriterion.ProcessingType: editorPanel.Controls.Add(new LogLevelFilter(itemProcessor, this)); break;
            }
        }

        // The sub-editor just added fills the whole panel.
        editorPanel.Controls[editorPanel.Controls.Count - 1].Dock = DockStyle.Fill;

        if (!isLoading) itemProcessor.Apply(this);

        DpiScaling.ScaleControlsRecursively(this);
    }

    private void ProcessButton_Click(object sender, EventArgs e)
    {
        itemProcessor.Process();
    }

    private void ResetButton_Click(object sender, EventArgs e)
    {
        itemProcessor.Reset(this);
    }

    private void TableLayoutPanel_SizeChanged(object sender, EventArgs e)
    {
        // Both buttons are kept square, with sides equal to the criterion combo's height.
        processButton.Width = criterionComboBox.Height;
        processButton.Height = criterionComboBox.Height;

        resetButton.Width = criterionComboBox.Height;
        resetButton.Height = criterionComboBox.Height;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(LogFilterItemEditor));
        tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        operatorComboBox = new System.Windows.Forms.ComboBox();
        criterionComboBox = new System.Windows.Forms.ComboBox();
        editorPanel = new System.Windows.Forms.Panel();
        buttonsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        resetButton = new System.Windows.Forms.Button();
        processButton = new System.Windows.Forms.Button();
        tableLayoutPanel.SuspendLayout();
        buttonsTableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(tableLayoutPanel, "dje_zGHZ2L8GQ2MV2Z2Q_ejd");
        tableLayoutPanel.Controls.Add(operatorComboBox, 1, 0);
        tableLayoutPanel.Controls.Add(criterionComboBox, 0, 0);
        tableLayoutPanel.Controls.Add(editorPanel, 2, 0);
        tableLayoutPanel.Controls.Add(buttonsTableLayoutPanel, 3, 0);
        tableLayoutPanel.Name = "dje_zGHZ2L8GQ2MV2Z2Q_ejd";
        tableLayoutPanel.SizeChanged += new System.EventHandler(this.TableLayoutPanel_SizeChanged);
        // 
        // operatorComboBox
        // 
        resources.ApplyResources(operatorComboBox, "dje_zRL4255RTFUYV6AQ_ejd");
        operatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        operatorComboBox.FormattingEnabled = true;
        operatorComboBox.Name = "dje_zRL4255RTFUYV6AQ_ejd";
        operatorComboBox.SelectedIndexChanged += new System.EventHandler(this.OperatorComboBox_SelectedIndexChanged);
        // 
        // criterionComboBox
        // 
        resources.ApplyResources(criterionComboBox, "dje_zEQ8MTDB96J3LUZZ_ejd");
        criterionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        criterionComboBox.FormattingEnabled = true;
        criterionComboBox.Name = "dje_zEQ8MTDB96J3LUZZ_ejd";
        criterionComboBox.SelectedIndexChanged += new System.EventHandler(this.CriterionComboBox_SelectedIndexChanged);
        // 
        // editorPanel
        // 
        resources.ApplyResources(editorPanel, "dje_zPAXK2GB9A49263Z_ejd");
        editorPanel.Name = "dje_zPAXK2GB9A49263Z_ejd";
        // 
        // buttonsTableLayoutPanel
        // 
        resources.ApplyResources(buttonsTableLayoutPanel, "dje_zT4TLR4WGTLJBRD2_ejd");
        buttonsTableLayoutPanel.Controls.Add(resetButton, 1, 0);
        buttonsTableLayoutPanel.Controls.Add(processButton, 0, 0);
        buttonsTableLayoutPanel.Name = "dje_zT4TLR4WGTLJBRD2_ejd";
        // 
        // resetButton
        // 
        resources.ApplyResources(resetButton, "dje_zDY3J5K82RY8GUKZ_ejd");
        resetButton.Name = "dje_zDY3J5K82RY8GUKZ_ejd";
        resetButton.UseVisualStyleBackColor = true;
        resetButton.Click += new System.EventHandler(this.ResetButton_Click);
        // 
        // processButton
        // 
        resources.ApplyResources(processButton, "dje_z5VQSVWA5JH6N9PA_ejd");
        processButton.Name = "dje_z5VQSVWA5JH6N9PA_ejd";
        processButton.UseVisualStyleBackColor = true;
        processButton.Click += new System.EventHandler(this.ProcessButton_Click);
        // 
        // LogFilterItemEditor
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.ControlLight;
        Controls.Add(tableLayoutPanel);
        Name = "dje_zG2X5BZ4UPXK2B9KN7P752UYYSR9573TM4MVFE3BB_ejd";
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        buttonsTableLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
