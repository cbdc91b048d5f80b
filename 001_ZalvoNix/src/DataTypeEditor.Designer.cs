partial class DataTypeEditor {
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Alle verwendeten Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataTypeEditor));
        PDFShared.Classes._Data.QueryData QueryData1 = new PDFShared.Classes._Data.QueryData();
        PDFShared.Classes._Data.QueryListData QueryListData1 = new PDFShared.Classes._Data.QueryListData();
        PDFShared.Classes.DateData DateData1 = new PDFShared.Classes.DateData();
        this.tlpDataDeterminationItemMain = new System.Windows.Forms.TableLayoutPanel();
        this.tlpCboType = new System.Windows.Forms.TableLayoutPanel();
        this.cboType = new System.Windows.Forms.ComboBox();
        this.lblType = new System.Windows.Forms.Label();
        this.qdPdf = new ExampleFileSelector();
        this.qdQuery = new QueryEditor();
        this.qudQueryList = new QueryListEditor();
        this.dudDate = new DateFormatOptionsControl();
        this.tlpDataDeterminationItemMain.SuspendLayout();
        this.tlpCboType.SuspendLayout();
        this.SuspendLayout();
        // 
        // tlpDataDeterminationItemMain
        // 
        resources.ApplyResources(this.tlpDataDeterminationItemMain, "tlpDataDeterminationItemMain");
        this.tlpDataDeterminationItemMain.Controls.Add(this.tlpCboType, 0, 0);
        this.tlpDataDeterminationItemMain.Controls.Add(this.qdQuery, 0, 2);
        this.tlpDataDeterminationItemMain.Controls.Add(this.qudQueryList, 0, 3);
        this.tlpDataDeterminationItemMain.Controls.Add(this.dudDate, 0, 1);
        this.tlpDataDeterminationItemMain.Name = "tlpDataDeterminationItemMain";
        // 
        // tlpCboType
        // 
        resources.ApplyResources(this.tlpCboType, "tlpCboType");
        this.tlpCboType.Controls.Add(this.cboType, 0, 1);
        this.tlpCboType.Controls.Add(this.lblType, 0, 0);
        this.tlpCboType.Controls.Add(this.qdPdf, 1, 0);
        this.tlpCboType.Name = "tlpCboType";
        // 
        // cboType
        // 
        this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboType.FormattingEnabled = true;
        resources.ApplyResources(this.cboType, "cboType");
        this.cboType.Name = "cboType";
        this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
        // 
        // lblType
        // 
        resources.ApplyResources(this.lblType, "lblType");
        this.lblType.Name = "lblType";
        // 
        // qdPdf
        // 
        resources.ApplyResources(this.qdPdf, "qdPdf");
        this.qdPdf.BackColor = System.Drawing.SystemColors.Window;
        this.qdPdf.SetExampleFiles((System.Collections.Generic.List<string>)(resources.GetObject("qdPdf.pExampleFile")));
        this.qdPdf.SetCaption(ResourceStrings2.Lookup(-734824008));
        this.qdPdf.Name = "qdPdf";
        this.qdPdf.SetFileSelectedHandler(null);
        this.tlpCboType.SetRowSpan(this.qdPdf, 2);
        this.qdPdf.SetSelectedText("");
        // 
        // qdQuery
        // 
        resources.ApplyResources(this.qdQuery, "qdQuery");
        this.qdQuery.BackColor = System.Drawing.SystemColors.Window;
        QueryData1.AllowEmptyQueryResult = false;
        QueryData1.SearchTermDC = "";
        QueryData1.SearchTermDNC = "";
        QueryData1.SearchWholeWords = false;
        QueryData1.ValueDC = "";
        QueryData1.ValueDNC = "";
        this.qdQuery.LoadQuery(QueryData1);
        this.qdQuery.Name = "qdQuery";
        this.qdQuery.SetChangedHandler(null);
        // 
        // qudQueryList
        // 
        resources.ApplyResources(this.qudQueryList, "qudQueryList");
        this.qudQueryList.BackColor = System.Drawing.SystemColors.Window;
        QueryListData1.AllowEmptyQueryResult = false;
        QueryListData1.Delimiter = "[,;]";
        QueryListData1.ListName = "";
        QueryListData1.ListText = "Priority.txt";
        QueryListData1.ListTextIfNoMatch = "";
        QueryListData1.ListType = PDFShared.Classes._Data.QueryListData.ListTypes.Static;
        QueryListData1.SearchWholeWords = false;
        this.qudQueryList.LoadQueryList(QueryListData1);
        this.qudQueryList.Name = "qudQueryList";
        this.qudQueryList.SetChangedHandler(null);
        // 
        // dudDate
        // 
        this.dudDate.BackColor = System.Drawing.SystemColors.Window;
        DateData1.FormatListId = new System.Guid("8dc937ae-3276-4801-9c35-a0f2cb5b014c");
        DateData1.SearchForAnyDateFormat = false;
        DateData1.SearchForCustomDateFormat = false;
        DateData1.SearchForLocaleDateFormat = true;
        this.dudDate.SetDateData(DateData1);
        resources.ApplyResources(this.dudDate, "dudDate");
        this.dudDate.Name = "dudDate";
        this.dudDate.SetOnDateSettingsChanged(null);
        // 
        // DataTypeEditor
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tlpDataDeterminationItemMain);
        this.DoubleBuffered = true;
        this.Name = "DataTypeEditor";
        this.Load += new System.EventHandler(this.DataTypeEditor_Load);
        this.tlpDataDeterminationItemMain.ResumeLayout(false);
        this.tlpDataDeterminationItemMain.PerformLayout();
        this.tlpCboType.ResumeLayout(false);
        this.tlpCboType.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpDataDeterminationItemMain;
    private System.Windows.Forms.TableLayoutPanel tlpCboType;
    private System.Windows.Forms.ComboBox cboType;
    private System.Windows.Forms.Label lblType;
    private ExampleFileSelector qdPdf;
    private QueryEditor qdQuery;
    private QueryListEditor qudQueryList;
    private DateFormatOptionsControl dudDate;
}
