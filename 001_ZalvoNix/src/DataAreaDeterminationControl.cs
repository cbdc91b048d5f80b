/*
 * Combines a search options panel and a data position editor into one keyword-based data area
 * determination. GetDetermination builds a new DataAreaDeterminationByKeyword from the current
 * state of both child controls, and SetDetermination loads such an object back into them. After
 * Load, a change in either child goes through OnChanged to the single handler stored with
 * SetChangeHandler. Changes are forwarded only while _isSettingValues is false, which first
 * happens at the end of a SetDetermination call.
 */
#pragma warning disable CS1591, CS1572, CS1573, CS1570, CS0419

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes._Data;

/// <summary>
/// Die Datenermittlung.
/// </summary>
public sealed class DataAreaDeterminationControl : UserControl
{
    private EventHandler _changedEvent;
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel;
    private DataPositionEditor dataPosition;
    private SearchOptionsPanel textBoxSearch;
    /// <summary>
    /// Starts true so that changes raised during designer setup, and before the first
    /// SetDetermination, are not forwarded; only SetDetermination clears it.
    /// </summary>
    private bool _isSettingValues = true;

    /// <summary>
    /// Erstellt die Datenermittlung.
    /// </summary>
    public DataAreaDeterminationControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Gibt die Datenermittlung zurück.
    /// </summary>
    public DataAreaDeterminationByKeyword GetDetermination()
    {
        // In the designer the child builders are not called and an empty determination is
        // returned.
        return DesignMode ? new DataAreaDeterminationByKeyword() : new DataAreaDeterminationByKeyword { Search = textBoxSearch.BuildSearch(), DataPosition = dataPosition.GetPosition() };
    }

    /// <summary>
    /// Setzt die Datenermittlung.
    /// </summary>
    public void SetDetermination(DataAreaDeterminationByKeyword editedTask)
    {
        // Suppresses OnChanged while the children are filled, so loading stored values is not
        // reported as an edit.
        _isSettingValues = true;
        textBoxSearch.LoadSearch(editedTask.Search);
        dataPosition.SetPosition(editedTask.DataPosition);
        _isSettingValues = false;
    }

    /// <summary>
    /// Die Methode, die aufgerufen wird, wenn sich die Datenermittlung ändert.
    /// </summary>
    public EventHandler GetChangeHandler()
    {
        return _changedEvent;
    }

    /// <summary>
    /// Setzt die Methode, die aufgerufen wird, wenn sich die Datenermittlung ändert.
    /// </summary>
    /// <param name="changedEvent">Die Methode, die aufgerufen wird.</param>
    public void SetChangeHandler(EventHandler changedEvent)
    {
        _changedEvent = changedEvent;
    }

    /// <summary>
    /// Führt als Erstes den Code aus, wenn der Kontrollfluss die Steuerelemente zum ersten Mal mit der Programmzeile zur Initialisierung des Formulars oder der Steuerelemente betritt.
    /// </summary>
    private void HandleLoad(object sender, EventArgs e)
    {
        // Adds OnChanged to any handler already set on each child instead of replacing it;
        // InitializeComponent left both child handlers null before Load runs.
        textBoxSearch.SetChangedHandler(textBoxSearch.GetChangedHandler() + new EventHandler(OnChanged));
        dataPosition.SetSelectionChanged(dataPosition.GetSelectionChanged() + new EventHandler(OnChanged));
    }

    /// <summary>
    /// Zeigt die Datenfelder entsprechend der Einstellung der Datenquelle an.
    /// </summary>
    /// <param name="dataDetermination">Die Datenermittlung mit der Datenquelle.</param>
    public void VisibleDataFields(DataDetermination dataDetermination)
    {
        textBoxSearch.SetIsoDescription(dataDetermination.Source);
        // Only the Image source hides the position editor; every other source shows it.
        dataPosition.Visible = dataDetermination.Source != DataDetermination.Sources.Image;
    }

    private void OnChanged(object sender, EventArgs e)
    {
        if (!_isSettingValues)
            GetChangeHandler()?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(DataAreaDeterminationControl));
        var dataPosition1 = new DataPosition();
        var dataSearch1 = new DataSearch();
        var dataIndex1 = new DataIndex();
        tableLayoutPanel = new TableLayoutPanel();
        dataPosition = new DataPositionEditor();
        textBoxSearch = new SearchOptionsPanel();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        resources.ApplyResources(tableLayoutPanel, ResourceStrings2.Lookup(-734821768));
        tableLayoutPanel.Controls.Add(dataPosition, 2, 0);
        tableLayoutPanel.Controls.Add(textBoxSearch, 0, 0);
        tableLayoutPanel.Name = ResourceStrings2.Lookup(-734821768);
        resources.ApplyResources(dataPosition, ResourceStrings2.Lookup(-734821877));
        dataPosition.BackColor = SystemColors.Window;
        dataPosition.Name = ResourceStrings2.Lookup(-734821877);
        dataPosition.SetSelectionChanged(null);
        dataPosition1.Area = default(DataPosition.Areas);
        dataPosition1.Position = DataPosition.Positions.Right;
        dataPosition.SetPosition(dataPosition1);
        resources.ApplyResources(textBoxSearch, ResourceStrings2.Lookup(-734821850));
        textBoxSearch.BackColor = SystemColors.Window;
        textBoxSearch.Name = ResourceStrings2.Lookup(-734821850);
        textBoxSearch.SetChangedHandler(null);
        dataSearch1.CaseSensitive = true;
        dataIndex1.Number = 1;
        dataIndex1.Relation = default(DataIndex.Relations);
        dataIndex1.UseOccurrence = true;
        dataSearch1.Occurrence = dataIndex1;
        dataSearch1.Phrase = string.Empty;
        dataSearch1.SearchInPageAnnotations = false;
        dataSearch1.SearchInPageText = true;
        textBoxSearch.LoadSearch(dataSearch1);
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(tableLayoutPanel);
        DoubleBuffered = true;
        Name = ResourceStrings2.Lookup(-734821838);
        Load += HandleLoad;
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
#pragma warning restore CS1591, CS1572, CS1573, CS1570, CS0419
