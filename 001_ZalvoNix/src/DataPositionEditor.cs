/*
 * A Windows Forms control that lets the user pick a data position and an area from two drop-down
 * lists. SetPosition refills both lists from the enums and selects the given values while the
 * loading flag holds back notifications. After that, a change in either list calls the handler
 * stored through SetSelectionChanged. GetPosition reads both selections back into a new
 * DataPosition.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed class DataPositionEditor : UserControl
{
    // Events
    private EventHandler selectionChanged;

    // Controls
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel;
    private Label lblPosition;
    private ComboBox cmbPosition;
    private ComboBox cmbArea;
    private Label lblArea;

    // State
    private bool isLoading = true;

    // Constructors
    public DataPositionEditor()
    {
        InitializeComponent();
    }

    // Methods
    public DataPosition GetPosition()
    {
        // In the designer a default DataPosition is returned instead of reading the lists, which
        // may have no selection there.
        if (DesignMode)
        {
            return new DataPosition();
        }
        else
        {
            return new DataPosition()
            {
                Position = (DataPosition.Positions)cmbPosition.SelectedValue,
                Area = (DataPosition.Areas)cmbArea.SelectedValue
            };
        }
    }
    public void SetPosition(DataPosition value)
    {
        // Setting the data sources and selected values raises SelectedIndexChanged, and this flag
        // keeps those events from reaching the handler.
        isLoading = true;

        // Position/Area
        FillComboBoxes();
        cmbPosition.SelectedValue = value.Position;
        cmbArea.SelectedValue = value.Area;

        // The flag starts true, so no change is reported before the first SetPosition call.
        isLoading = false;
    }
    public EventHandler GetSelectionChanged()
    {
        return selectionChanged;
    }
    public void SetSelectionChanged(EventHandler value)
    {
        selectionChanged = value;
    }

    private void FillComboBoxes()
    {
        cmbPosition.DisplayMember = "Description";
        cmbPosition.ValueMember = "Position";
        // Each enum value becomes an item whose Position is the selected value and whose
        // Description is the displayed text.
        cmbPosition.DataSource = Enum.GetValues(typeof(DataPosition.Positions)).Cast<DataPosition.Positions>().Select((p) => new { Position = p, Description = DataPosition.GetPositionDescription(p) }).ToList();

        cmbArea.DisplayMember = "Description";
        cmbArea.ValueMember = "Position";
        cmbArea.DataSource = Enum.GetValues(typeof(DataPosition.Areas)).Cast<DataPosition.Areas>().Select((p) => new { Position = p, Description = DataPosition.GetAreaDescription(p) }).ToList();
    }

    private void cmbPosition_SelectedIndexChanged(object sender, EventArgs e)
    {
        OnSelectionChanged();
    }
    private void cmbArea_SelectedIndexChanged(object sender, EventArgs e)
    {
        OnSelectionChanged();
    }

    private void OnSelectionChanged()
    {
        if (!isLoading)
        {
            // No handler may be set, so the null-conditional call skips the invocation.
            GetSelectionChanged()?.Invoke(this, EventArgs.Empty);
        }
    }

    // Clean Up
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    // Layout
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DataPositionEditor));
        tableLayoutPanel = new TableLayoutPanel();
        lblPosition = new Label();
        cmbPosition = new ComboBox();
        lblArea = new Label();
        cmbArea = new ComboBox();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();

        // tableLayoutPanel
        resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
        tableLayoutPanel.Controls.Add(cmbArea, 0, 3);
        tableLayoutPanel.Controls.Add(lblArea, 0, 2);
        tableLayoutPanel.Controls.Add(lblPosition, 0, 0);
        tableLayoutPanel.Controls.Add(cmbPosition, 0, 1);
        tableLayoutPanel.Name = "tableLayoutPanel";

        // lblPosition
        resources.ApplyResources(lblPosition, "lblPosition");
        lblPosition.Name = "lblPosition";

        // cmbPosition
        cmbPosition.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbPosition.FormattingEnabled = true;
        resources.ApplyResources(cmbPosition, "cmbPosition");
        cmbPosition.Name = "cmbPosition";
        cmbPosition.SelectedIndexChanged += new EventHandler(cmbPosition_SelectedIndexChanged);

        // lblArea
        resources.ApplyResources(lblArea, "lblArea");
        lblArea.Name = "lblArea";

        // cmbArea
        cmbArea.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbArea.FormattingEnabled = true;
        resources.ApplyResources(cmbArea, "cmbArea");
        cmbArea.Name = "cmbArea";
        cmbArea.SelectedIndexChanged += new EventHandler(cmbArea_SelectedIndexChanged);

        // DataPositionEditor
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(tableLayoutPanel);
        DoubleBuffered = true;
        Name = "DataPositionEditor";
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
