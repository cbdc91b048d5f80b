/*
 * A WinForms control for choosing a data type in a combo box and editing its settings in the one
 * sub-editor (date, number, query or query list) that matches the choice. The SelectedDataType
 * setter and SetDataSource refill the type list with IsPainting raised, so the combo's
 * selection-change handler still switches visibility but raises no events. After Load, edits in
 * the sub-editors go through ValueChanged_Trigger to DataChanged and ContentChanged, and a user's
 * type choice raises TypeChanged and DataChanged. Example-file selection is forwarded as
 * FileSelected. An Automatic data source limits the type list to String and hides the example-file
 * picker.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static PDFShared.Classes._Data.DataDetermination;

public sealed class DataTypeEditor : UserControl
{
    #region Fields
    /// <summary>
    /// Backing fields for the public delegate properties. Callers assign each one rather than
    /// subscribe to it, and the triggers below invoke them.
    /// </summary>
    EventHandler dataChanged;
    EventHandler contentChanged;
    EventHandler typeChanged;
    EventHandler<StringEventArgs> fileSelected;
    /// <summary>
    /// Holds the enum's default value until SetDataSource stores a source. FillCB_Type and
    /// ControlVisibility_Switch both read it.
    /// </summary>
    DataDetermination.Sources dataSource_Type;
    /// <summary>
    /// Starts true, so no event is raised until the SelectedDataType setter or SetDataSource first
    /// finishes and clears it.
    /// </summary>
    bool IsPainting = true;
    #endregion

    #region Constructor
    public DataTypeEditor()
    {
        InitializeComponent();
    }
    #endregion

    #region Properties
    /// <summary>
    /// Sets or gets the value of the control
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DataType SelectedDataType
    {
        get
        {
            // In the designer no sub-editor is read and an empty DataType is returned.
            if (DesignMode) return new DataType();

            // With no selection, or a value that is not a DataType.Types, the type falls back to
            // String. The example file is read from the picker, which the setter does not write;
            // AddExampleFile selects it.
            DataType result = new DataType
            {
                Type = cb_Typ.SelectedValue is DataType.Types selectedType ? selectedType : DataType.Types.String,
                DateData = dTP_Date.DateSettings,
                NumberData = nMU_Num.Settings,
                QueryData = cQU_Query.Query,
                QueryListData = cQLU_QueryList.QueryData,
                SelectedExampleFile = cEF_ExampleFile.SelectedPage,
            };
            return result;
        }
        set
        {
            // The flag stays raised across the refill and every assignment, so the selection and
            // sub-editor changes they cause raise no DataChanged, ContentChanged or TypeChanged.
            IsPainting = true;
            FillCB_Type();
            cb_Typ.SelectedValue = value.Type; //Item
            dTP_Date.DateSettings = value.DateData;
            nMU_Num.Settings = value.NumberData;
            cQU_Query.Query = value.QueryData;
            cQLU_QueryList.QueryData = value.QueryListData;
            IsPainting = false;
        }
    }
    /// <summary>
    /// Data changed event
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler DataChanged { get { return dataChanged; } set { dataChanged = value; } }
    /// <summary>
    /// Content changed event
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler ContentChanged { get { return contentChanged; } set { contentChanged = value; } }
    /// <summary>
    /// Type changed event
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler TypeChanged { get { return typeChanged; } set { typeChanged = value; } }
    /// <summary>
    /// Example file selected event
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler<StringEventArgs> FileSelected { get { return fileSelected; } set { fileSelected = value; } }
    #endregion

    #region Event eventHandler
    /// <summary>
    /// Loads the UserControl
    /// </summary>
    void DataTypeEditor_Load(object sender, EventArgs e)
    {
        // Skipping this in the designer keeps the lambdas from being attached there. The designer
        // code set these handlers to null, so the lambdas are added onto empty ones.
        if (DesignMode) return;

        dTP_Date.FormatChanged += (s, args) => ValueChanged_Trigger();
        nMU_Num.ChangedHandler += (s, args) => ValueChanged_Trigger();
        cQU_Query.QueryChanged += (s, args) => ValueChanged_Trigger();
        cQLU_QueryList.QueryChanged += (s, args) => ValueChanged_Trigger();

        // Replaces the fixed caption set in InitializeComponent with the localized text.
        cEF_ExampleFile.SetDisplayedText(LocalizedStrings.ExampleFileText());
        // Forwards the picker's arguments unchanged, with this control as sender, and is not gated
        // by IsPainting.
        cEF_ExampleFile.SelectedPageChanged += (s, args) => FileSelected?.Invoke(this, args);
    }
    #endregion

    #region Public functions

    /// <summary>
    /// Filling the example file picker
    /// </summary>
    public void SetExampleFiles(List<string> fileList)
    {
        cEF_ExampleFile.Pages = fileList;
    }
    /// <summary>
    /// Selects the example file in the picker
    /// </summary>
    public void AddExampleFile(string file)
    {
        cEF_ExampleFile.SelectPage(file);
    }
    /// <summary>
    /// Data source setting for control visibility.
    /// Significance of some control values.
    /// </summary>
    public void SetDataSource(DataDetermination.Sources dataSource)
    {
        dataSource_Type = dataSource;

        // Refilling the combo changes its selection, which calls cb_Typ_SelectedIndexChanged. The
        // raised flag keeps that call from raising TypeChanged or DataChanged, and visibility is
        // then switched explicitly for the new source.
        IsPainting = true;
        FillCB_Type();
        IsPainting = false;
        ControlVisibility_Switch();
        cQU_Query.SetFilterSource(dataSource);
    }
    /// <summary>
    /// Returns a file name with path
    /// </summary>
    /// <returns></returns>
    public string GetSelectedExampleFile()
    {
        return cEF_ExampleFile.SelectedPage;
    }
    #endregion

    #region Internal functions

    void FillCB_Type()
    {
        // Item1 is bound as the value and Item2 as the label, so SelectedValue yields a
        // DataType.Types.
        cb_Typ.DisplayMember = "Item2"; //Text
        cb_Typ.ValueMember = "Item1"; //Item

        IEnumerable<DataType.Types> selectableTypes = Enum.GetValues(typeof(DataType.Types)).Cast<DataType.Types>();
        // For an Automatic source the list holds the single String entry; any other source lists
        // every enum value.
        if (dataSource_Type == DataDetermination.Sources.Automatic)
            selectableTypes = selectableTypes.Where(type => type == DataType.Types.String);
        cb_Typ.DataSource = selectableTypes.Select(type => new IdLabelPair<DataType.Types, string>(type, DataType.GetTypesDescription(type))).ToList();
    }
    #endregion

    #region Events UI
    /// <summary>
    /// Changes the visiblity controls
    /// </summary>
    void cb_Typ_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!IsPainting)
        {
            // Choosing Number in the UI resets the number editor to its defaults before
            // TypeChanged is raised. A selection made by code under IsPainting keeps the loaded
            // settings.
            if (cb_Typ.SelectedValue is DataType.Types selectedType && selectedType == DataType.Types.Number) nMU_Num.ResetDefaults();
            TypeChanged?.Invoke(this, EventArgs.Empty);
        }

        // Runs even while painting, so the visible sub-editor follows a type set by code.
        ControlVisibility_Switch();

        DataChanged_Trigger();
    }
    /// <summary>
    /// Control visiblity
    /// </summary>
    void ControlVisibility_Switch()
    {
        // There is no selection until FillCB_Type first binds a list.
        if (cb_Typ.SelectedValue == null) return;
        var dataType_Type = (DataType.Types)cb_Typ.SelectedValue;

        // The picker and its label appear only for Query or QueryList and a non-Automatic source.
        // For example, Query with a non-Automatic source shows the picker and cQU_Query and hides
        // the date, number and list editors.
        l_Example.Visible = cEF_ExampleFile.Visible = (dataType_Type == DataType.Types.Query || dataType_Type == DataType.Types.QueryList) && dataSource_Type != Sources.Automatic;
        dTP_Date.Visible = dataType_Type == DataType.Types.Date;
        nMU_Num.Visible = dataType_Type == DataType.Types.Number;
        cQU_Query.Visible = dataType_Type == DataType.Types.Query;
        cQLU_QueryList.Visible = dataType_Type == DataType.Types.QueryList;
    }
    #endregion

    #region Events value changed
    /// <summary>
    /// Event only when the control has been filled from the UI
    /// </summary>
    void ValueChanged_Trigger()
    {
        // Sub-editor edits raise both DataChanged and ContentChanged, whereas a type change raises
        // only DataChanged through DataChanged_Trigger.
        if (!IsPainting)
        {
            DataChanged?.Invoke(this, EventArgs.Empty);
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }
    }
    /// <summary>
    /// Event only when the data has been changed from the UI
    /// </summary>
    void DataChanged_Trigger()
    {
        if (!IsPainting)
        {
            DataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
    #endregion

    #region Designer
    IContainer components;
    TableLayoutPanel mainLayout;
    ComboBox cb_Typ;
    Label l_Example;
    TableLayoutPanel typeLayout;
    PageSelector2 cEF_ExampleFile;
    QueryPanel cQU_Query;
    QueryListEditor cQLU_QueryList;
    DateFormatEditor2 dTP_Date;
    SearchOptionsControl nMU_Num;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The combo and example label sit in the first column of typeLayout, with the picker spanning
    /// both rows beside them. typeLayout and the date, query, query-list and number editors fill
    /// mainLayout rows 0 to 4. Sub-editor change handlers are nulled here and wired in Load.
    /// </summary>
    void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DataTypeEditor));
        DateData dateData = new DateData();
        mainLayout = new TableLayoutPanel();
        typeLayout = new TableLayoutPanel();
        cb_Typ = new ComboBox();
        l_Example = new Label();
        cEF_ExampleFile = new PageSelector2();
        cQU_Query = new QueryPanel();
        cQLU_QueryList = new QueryListEditor();
        dTP_Date = new DateFormatEditor2();
        nMU_Num = new SearchOptionsControl();
        mainLayout.SuspendLayout();
        typeLayout.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "mainLayout");
        mainLayout.Controls.Add(typeLayout, 0, 0);
        mainLayout.Controls.Add(cQU_Query, 0, 2);
        mainLayout.Controls.Add(cQLU_QueryList, 0, 3);
        mainLayout.Controls.Add(dTP_Date, 0, 1);
        mainLayout.Controls.Add(nMU_Num, 0, 4);
        mainLayout.Name = "mainLayout";
        // 
        // typeLayout
        // 
        resources.ApplyResources(typeLayout, "typeLayout");
        typeLayout.Controls.Add(cb_Typ, 0, 1);
        typeLayout.Controls.Add(l_Example, 0, 0);
        typeLayout.Controls.Add(cEF_ExampleFile, 1, 0);
        typeLayout.Name = "typeLayout";
        // 
        // cb_Typ
        // 
        cb_Typ.DropDownStyle = ComboBoxStyle.DropDownList;
        cb_Typ.FormattingEnabled = true;
        resources.ApplyResources(cb_Typ, "cb_Typ");
        cb_Typ.Name = "cb_Typ";
        cb_Typ.SelectedIndexChanged += new EventHandler(cb_Typ_SelectedIndexChanged);
        // 
        // l_Example
        // 
        resources.ApplyResources(l_Example, "l_Example");
        l_Example.Name = "l_Example";
        // 
        // cEF_ExampleFile
        // 
        resources.ApplyResources(cEF_ExampleFile, "cEF_ExampleFile");
        cEF_ExampleFile.BackColor = SystemColors.Window;
        cEF_ExampleFile.SetDisplayedText("Example file");
        cEF_ExampleFile.Name = "cEF_ExampleFile";
        cEF_ExampleFile.SelectedPageChanged = null;
        typeLayout.SetRowSpan(cEF_ExampleFile, 2);
        cEF_ExampleFile.SelectedPage = string.Empty;
        // 
        // cQU_Query
        // 
        resources.ApplyResources(cQU_Query, "cQU_Query");
        cQU_Query.BackColor = SystemColors.Window;
        cQU_Query.Name = "cQU_Query";
        cQU_Query.QueryChanged = null;
        // 
        // cQLU_QueryList
        // 
        resources.ApplyResources(cQLU_QueryList, "cQLU_QueryList");
        cQLU_QueryList.BackColor = SystemColors.Window;
        cQLU_QueryList.Name = "cQLU_QueryList";
        cQLU_QueryList.QueryChanged = null;
        // 
        // dTP_Date
        // 
        dTP_Date.BackColor = SystemColors.Window;
        dateData.FormatListId = new Guid("00000000-0000-0000-0000-000000000000");
        dateData.SearchForAnyDateFormat = false;
        dateData.SearchForCustomDateFormat = false;
        dateData.SearchForLocaleDateFormat = true;
        dTP_Date.DateSettings = dateData;
        resources.ApplyResources(dTP_Date, "dTP_Date");
        dTP_Date.Name = "dTP_Date";
        dTP_Date.FormatChanged = null;
        // 
        // nMU_Num
        // 
        nMU_Num.BackColor = SystemColors.Window;
        resources.ApplyResources(nMU_Num, "nMU_Num");
        nMU_Num.Name = "nMU_Num";
        nMU_Num.ChangedHandler = null;
        // 
        // DataTypeEditor
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(mainLayout);
        DoubleBuffered = true;
        Name = "DataTypeEditor";
        Load += new EventHandler(DataTypeEditor_Load);
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        typeLayout.ResumeLayout(false);
        typeLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
}
