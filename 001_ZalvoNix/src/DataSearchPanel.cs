/*
 * Edits a search definition (phrase, case sensitivity and an occurrence condition) and converts it
 * to and from a DataSearch. SetSearch fills the controls while a flag suppresses notifications.
 * After that, edits in the text box, the toggle button or the occurrence editor all reach
 * OnChanged, which calls the host's stored handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PDFShared.Classes;
using PDFShared.Classes._Data;

using static ResourceStrings2;

public sealed class DataSearchPanel : UserControl
{
    #region  Properties 
    private EventHandler _changed;
    private IContainer components;
    /// <summary>
    /// Starts true, so no change notification is raised until SetSearch has completed at least
    /// once.
    /// </summary>
    private bool _InitilizeControl = true;
    #endregion

    #region  Constructors 
    public DataSearchPanel()
    {
        InitializeComponent();
    }
    #endregion

    #region  Methods 

    public DataSearch GetSearch()
    {
        // In the designer only a default DataSearch is returned and the child controls are not
        // read.
        if (DesignMode)
            return new ();

        var search = new DataSearch 
        {
            Phrase = txtSearchPhrase.Text,
            CaseSensitive = chkMatchCase.Checked,
            Occurrence = cmboOccurrence.GetDataIndex(),
        };

        return search;
    }

    public void SetSearch(DataSearch search)
    {
        // Assigning the controls below fires their change events; the flag keeps those
        // programmatic updates from reaching the host.
        _InitilizeControl = true;

        txtSearchPhrase.Text = search.Phrase;
        chkMatchCase.Checked = search.CaseSensitive;
        cmboOccurrence.SetDataIndex(search.Occurrence);
        // Replaces the display text set in InitializeComponent with the resource label after the
        // new index is applied.
        cmboOccurrence.SetDisplayText(ResourceStrings.GetOccurrenceLabel());

        _InitilizeControl = false;
    }

    public EventHandler GetChangedHandler() => _changed;
    public void SetChangedHandler(EventHandler value) => _changed = value;

    //--------------------------------------------------------------------

    private void DataSearchPanel_Load(object sender, EventArgs e)
    {
        cmboOccurrence.ShowPrimaryLabel();

        if (DesignMode) return;

        // This runs at Load, after InitializeComponent has cleared the editor's handler, and
        // combines any existing handler with OnChanged instead of replacing it.
        cmboOccurrence.SetDataChangedHandler(cmboOccurrence.GetDataChangedHandler() + new EventHandler(OnChanged));
    }

    private void txtSearchPhrase_TextChanged(object sender, EventArgs e)
    {
        OnChanged(sender, e);
    }

    private void chkMatchCase_CheckedChanged(object sender, EventArgs e)
    {
        OnChanged(sender, e);
    }

    private void OnChanged(object sender, EventArgs e)
    {
        // The host always receives this panel as sender with empty event args, whichever child
        // control changed.
        if (!_InitilizeControl)
            GetChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool Dispose2)
    {
        if (Dispose2 && (components != null)) 
            components.Dispose();
      
        base.Dispose(Dispose2);
    }

    #endregion

    #region  Component Designer generated code 
    private void InitializeComponent()
    {
        tblLayout = new TableLayoutPanel();
        chkMatchCase = new CheckBox();
        txtSearchPhrase = new TextBox();
        cmboOccurrence = new DataIndexEditor2();
        tblLayout.SuspendLayout();
        SuspendLayout();
        
        // tblLayout
        tblLayout.AutoSize = true;
        tblLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tblLayout.ColumnCount = 3;
        tblLayout.ColumnStyles.Add(new ColumnStyle());
        tblLayout.ColumnStyles.Add(new ColumnStyle());
        tblLayout.ColumnStyles.Add(new ColumnStyle());
        tblLayout.Controls.Add(chkMatchCase, 0, 0);
        tblLayout.Controls.Add(txtSearchPhrase, 0, 0);
        tblLayout.Controls.Add(cmboOccurrence, 2, 0);
        tblLayout.Dock = DockStyle.Fill;
        tblLayout.Location = new (0, 0);
        tblLayout.Name = Lookup(-734791046);
        tblLayout.RowCount = 1;
        tblLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tblLayout.Size = new (414, 44);
        tblLayout.TabIndex = 0;
        
        // chkMatchCase
        chkMatchCase.Appearance = Appearance.Button;
        chkMatchCase.AutoSize = true;
        chkMatchCase.CheckAlign = ContentAlignment.MiddleCenter;
        chkMatchCase.Image = (Image)ImageResources.GetBitmap13();
        chkMatchCase.ImeMode = ImeMode.NoControl;
        chkMatchCase.Location = new (182, 2);
        chkMatchCase.Margin = new (0, 2, 9, 2);
        chkMatchCase.Name = Lookup(-734821617);
        chkMatchCase.Size = new (26, 25);
        chkMatchCase.TabIndex = 50;
        chkMatchCase.Text = Lookup(-734824944);
        chkMatchCase.TextAlign = ContentAlignment.MiddleCenter;
        chkMatchCase.UseVisualStyleBackColor = true;
        chkMatchCase.CheckedChanged += new (chkMatchCase_CheckedChanged);
        
        // txtSearchPhrase
        txtSearchPhrase.Location = new (3, 3);
        txtSearchPhrase.Name = Lookup(-734821520);
        txtSearchPhrase.Size = new (176, 23);
        txtSearchPhrase.TabIndex = 0;
        txtSearchPhrase.TextChanged += new (txtSearchPhrase_TextChanged);
        
        // cmboOccurrence
        cmboOccurrence.AutoSize = true;
        cmboOccurrence.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        cmboOccurrence.BackColor = SystemColors.Window;
        cmboOccurrence.Font = new (Lookup(-734790369), 9F);
        DataIndex dataIndex = new DataIndex();
        dataIndex.Number = 1;
        dataIndex.Relation = DataIndex.Relations.GreaterThan;
        cmboOccurrence.SetDataIndex(dataIndex);
        cmboOccurrence.SetDisplayText(Lookup(-734823204));
        cmboOccurrence.Location = new (217, 0);
        cmboOccurrence.Margin = new (0);
        cmboOccurrence.Name = Lookup(-734824696);
        cmboOccurrence.SetDataChangedHandler(null);
        cmboOccurrence.Size = new (197, 44);
        cmboOccurrence.TabIndex = 51;
        
        AutoScaleDimensions = new (7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        BackColor = SystemColors.Window;
        Controls.Add(tblLayout);
        DoubleBuffered = true;
        Font = new (Lookup(-734790369), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Margin = new (0);
        Name = Lookup(-734824678);
        Size = new (414, 44);
        Load += new (DataSearchPanel_Load);
        tblLayout.ResumeLayout(false);
        tblLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
        
    }
    #endregion
    #region  Other 
    private TableLayoutPanel tblLayout;
    private TextBox txtSearchPhrase;
    private CheckBox chkMatchCase;
    private DataIndexEditor2 cmboOccurrence;
    #endregion
}
