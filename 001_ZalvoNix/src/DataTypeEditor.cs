/*
 * A WinForms control for choosing a data type and editing its date, query or query-list settings,
 * using get/set methods instead of properties and events. SetData fills the type list and loads
 * each sub-editor while isLoading is raised, and GetData reads them back into a new DataType. On
 * Load the control appends its own handlers to each sub-editor, so date, query and list edits
 * invoke the data-changed and query-changed handlers. A user's type choice invokes the
 * list-changed and data-changed handlers, and example-file selection is forwarded. SetSource
 * controls visibility and the query filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed partial class DataTypeEditor : UserControl {
    private EventHandler dataChangedHandler;
    private EventHandler queryChangedHandler;
    private EventHandler listChangedHandler;
    private EventHandler<StringEventArgs> exampleFileSelectedHandler;
    private DataDetermination.Sources source;
    /// <summary>
    /// Starts true, so no handler runs until SetData first completes.
    /// </summary>
    private bool isLoading = true;

    public DataTypeEditor() {
        InitializeComponent();
    }

    /// <summary>
    /// In the designer an empty DataType is returned without touching the sub-editors. Otherwise
    /// the unboxing cast needs a selected type, so the list must already be filled, as SetData
    /// does.
    /// </summary>
    public DataType GetData() {
        if (this.DesignMode) {
            return new DataType();
        }
        return new DataType() {
            Type = (DataType.Types)cboType.SelectedValue,
            DateData = dudDate.GetDateData(),
            QueryData = qdQuery.BuildQuery(),
            QueryListData = qudQueryList.BuildQueryList(),
            SelectedExampleFile = qdPdf.GetSelectedExampleFile()
        };
    }

    public void SetData(DataType data) {
        // Keeps the selection change from refilling and setting the combo, and any change events
        // from the loads, from invoking the list-changed, data-changed or query-changed handlers.
        isLoading = true;
        FillTypeList();
        cboType.SelectedValue = data.Type;
        dudDate.SetDateData(data.DateData);
        qdQuery.LoadQuery(data.QueryData);
        qudQueryList.LoadQueryList(data.QueryListData);
        isLoading = false;
    }

    public EventHandler GetDataChangedHandler() {
        return dataChangedHandler;
    }

    public void SetDataChangedHandler(EventHandler handler) {
        dataChangedHandler = handler;
    }

    public EventHandler GetQueryChangedHandler() {
        return queryChangedHandler;
    }

    public void SetQueryChangedHandler(EventHandler handler) {
        queryChangedHandler = handler;
    }

    public EventHandler GetListChangedHandler() {
        return listChangedHandler;
    }

    public void SetListChangedHandler(EventHandler handler) {
        listChangedHandler = handler;
    }

    public EventHandler<StringEventArgs> GetExampleFileSelectedHandler() {
        return exampleFileSelectedHandler;
    }

    public void SetExampleFileSelectedHandler(EventHandler<StringEventArgs> handler) {
        exampleFileSelectedHandler = handler;
    }

    private void DataTypeEditor_Load(object sender, EventArgs e) {
        if (this.DesignMode) {
            return;
        }
        // Delegate.Combine appends each handler to whatever the sub-editor already holds, so
        // earlier subscribers still fire. Date, query and list changes all end in
        // RaiseQueryChanged.
        dudDate.SetOnDateSettingsChanged((EventHandler)Delegate.Combine(dudDate.GetChangedHandler(), new EventHandler(dudDate_ValueChanged)));
        qdQuery.SetChangedHandler((EventHandler)Delegate.Combine(qdQuery.GetChangedHandler(), new EventHandler(qddQuery_ValueChanged)));
        qudQueryList.SetChangedHandler((EventHandler)Delegate.Combine(qudQueryList.GetChangedHandler(), new EventHandler(qudQueryList_ValueChanged)));
        qdPdf.SetCaption(ResourceStrings.ExampleFileCaption);
        qdPdf.SetFileSelectedHandler((EventHandler<StringEventArgs>)Delegate.Combine(qdPdf.GetFileSelectedHandler(), new EventHandler<StringEventArgs>(dddPdf_ValueChanged)));
    }

    public void SetExampleFiles(List<string> exampleFiles) {
        qdPdf.SetExampleFiles(exampleFiles);
    }

    public void SelectExampleFile(string fileName) {
        qdPdf.SelectExampleFile(fileName);
    }

    /// <summary>
    /// The source is used only for visibility and the query filter, and the type list is not
    /// refilled. UpdateVisibility needs a selected type.
    /// </summary>
    public void SetSource(DataDetermination.Sources value) {
        source = value;
        UpdateVisibility();
        qdQuery.SetFilterOnDataSource(value);
    }

    public string GetSelectedExampleFile() {
        return qdPdf.GetSelectedExampleFile();
    }

    private void FillTypeList() {
        cboType.DisplayMember = "Text";
        cboType.ValueMember = "Value";
        // Lists every enum value whatever the source, bound through each item's Value and Text.
        cboType.DataSource = Enum.GetValues(typeof(DataType.Types))
            .Cast<DataType.Types>()
            .Select(type => new DisplayItem<DataType.Types, string>(type, DataType.GetTypesDescription(type)))
            .ToList();
    }

    private void cboType_SelectedIndexChanged(object sender, EventArgs e) {
        if (!isLoading) {
            // The list-changed handler runs only for user selections, but visibility is updated in
            // every case.
            GetListChangedHandler()?.Invoke(this, EventArgs.Empty);
        }
        UpdateVisibility();
        RaiseDataChanged();
    }

    private void UpdateVisibility() {
        DataType.Types type = (DataType.Types)cboType.SelectedValue;
        // The picker and its label appear for Query or QueryWithList unless the source is
        // FileProperty. For example, Date hides the picker and shows only dudDate.
        lblType.Visible = qdPdf.Visible = (type == DataType.Types.Query || type == DataType.Types.QueryWithList) && source != DataDetermination.Sources.FileProperty;
        dudDate.Visible = type == DataType.Types.Date;
        qdQuery.Visible = type == DataType.Types.Query;
        qudQueryList.Visible = type == DataType.Types.QueryWithList;
    }

    /// <summary>
    /// Invokes the data-changed handler, then the query-changed handler; neither runs while
    /// isLoading.
    /// </summary>
    private void RaiseQueryChanged() {
        if (!isLoading) {
            GetDataChangedHandler()?.Invoke(this, EventArgs.Empty);
            GetQueryChangedHandler()?.Invoke(this, EventArgs.Empty);
        }
    }

    private void RaiseDataChanged() {
        if (!isLoading) {
            GetDataChangedHandler()?.Invoke(this, EventArgs.Empty);
        }
    }

    private void dudDate_ValueChanged(object sender, EventArgs e) {
        RaiseQueryChanged();
    }

    private void qddQuery_ValueChanged(object sender, EventArgs e) {
        RaiseQueryChanged();
    }

    private void qudQueryList_ValueChanged(object sender, EventArgs e) {
        RaiseQueryChanged();
    }

    /// <summary>
    /// Forwards the picker's arguments with this control as sender, without checking isLoading.
    /// </summary>
    private void dddPdf_ValueChanged(object sender, StringEventArgs e) {
        GetExampleFileSelectedHandler()?.Invoke(this, e);
    }
}
