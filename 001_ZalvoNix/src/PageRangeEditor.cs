/*
 * Edits a PageRangeRestriction through an include panel and an exclude panel, each holding a
 * selector combo box, two DataIndex editors and a text filter. LoadRestriction writes a
 * restriction into these controls, and CreateRestriction reads a new one back, so the controls
 * themselves hold the state. Every child change and combo selection goes through OnChanged, which
 * calls the handler stored by SetChangedHandler unless isLoading is true. isLoading starts true
 * and is cleared only at the end of LoadRestriction, so no visibility update or notification
 * happens until a restriction has been loaded once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class PageRangeEditor : UserControl
{
    #region Public Events

    /// <summary>
    /// Only one delegate is stored, and SetChangedHandler replaces it. A caller that wants several
    /// handlers must combine them before setting.
    /// </summary>
    private EventHandler changedHandler;
    public EventHandler GetChangedHandler()
    {
        return this.changedHandler;
    }
    public void SetChangedHandler(EventHandler value)
    {
        this.changedHandler = value;
    }
    #endregion Public Events

    /// <summary>
    /// Gates UpdateControlVisibility and OnChanged. Its initial true value covers the combo box
    /// binding in the constructor and all the time before the first LoadRestriction.
    /// </summary>
    private bool isLoading = true;

    #region Public Properties

    /// <summary>
    /// Returns a new restriction on each call. In both panels FromPage comes from the page-number
    /// editor and ToPage from the text-number editor. The SelectedValue casts expect each combo box
    /// to have an item selected.
    /// </summary>
    public PageRangeRestriction CreateRestriction() => new PageRangeRestriction
    {
        PageSource = (PageRangeRestriction.PageSources)this.uxIncludePageSourceComboBox.SelectedValue,
        SourceRestriction = new PageRangeRestriction.Restriction
        {
            FromPage = this.uxIncludePageNumberGtLt.GetDataIndex(),
            ToPage = this.uxIncludeTextNumberGtLt.GetDataIndex(),
            TextToContain = this.uxIncludeDocumentTextControl.GetTextToContain(),
            TextNotToContain = this.uxIncludeDocumentTextControl.GetTextNotToContain()
        },
        Exclusion = (PageRangeRestriction.PageExclusions)this.uxExcludePageSourceComboBox.SelectedValue,
        ExclusionRestriction = new PageRangeRestriction.Restriction
        {
            FromPage = this.uxExcludePageNumberGtLt.GetDataIndex(),
            ToPage = this.uxExcludeTextNumberGtLt.GetDataIndex(),
            TextToContain = this.uxExcludeDocumentTextControl.GetTextToContain(),
            TextNotToContain = this.uxExcludeDocumentTextControl.GetTextNotToContain()
        }
    };
    public void LoadRestriction(PageRangeRestriction value)
    {
        // Set before any control is touched, so the SelectedValue assignments below, which can
        // raise SelectedIndexChanged, neither re-layout nor notify. Loading never calls the change
        // handler.
        this.isLoading = true;

        this.uxIncludePageSourceComboBox.SelectedValue = value.PageSource;
        this.uxIncludePageNumberGtLt.SetDataIndex(value.SourceRestriction.FromPage);
        this.uxIncludeTextNumberGtLt.SetDataIndex(value.SourceRestriction.ToPage);
        this.uxIncludeDocumentTextControl.SetTextToContain(value.SourceRestriction.TextToContain);
        this.uxIncludeDocumentTextControl.SetTextNotToContain(value.SourceRestriction.TextNotToContain);

        this.uxExcludePageSourceComboBox.SelectedValue = value.Exclusion;
        this.uxExcludePageNumberGtLt.SetDataIndex(value.ExclusionRestriction.FromPage);
        this.uxExcludeTextNumberGtLt.SetDataIndex(value.ExclusionRestriction.ToPage);
        this.uxExcludeDocumentTextControl.SetTextToContain(value.ExclusionRestriction.TextToContain);
        this.uxExcludeDocumentTextControl.SetTextNotToContain(value.ExclusionRestriction.TextNotToContain);

        this.isLoading = false;
        // Called only after the flag is cleared, since it would otherwise return at once. It lays
        // out a single time for the final selections.
        this.UpdateControlVisibility();
    }

    #endregion Public Properties

    #region Initialization

    public PageRangeEditor()
    {
        this.InitializeComponent();

        if (!this.DesignMode)
        {
            // Handling the wheel event keeps scrolling over a closed combo box from changing its
            // selection.
            this.uxIncludePageSourceComboBox.MouseWheel += delegate (object sender, System.Windows.Forms.MouseEventArgs e) { ((HandledMouseEventArgs)e).Handled = true; };
            this.uxExcludePageSourceComboBox.MouseWheel += delegate (object sender, System.Windows.Forms.MouseEventArgs e) { ((HandledMouseEventArgs)e).Handled = true; };

            // Bound while isLoading is still true and before the child handlers are attached, so
            // binding raises no notification.
            this.BindComboBoxes();

            // Getting the current handler, adding the new delegate and setting the result combines
            // it with any handler already present. With the null set by the designer, the result
            // is just this method.
            this.uxIncludePageNumberGtLt.SetDataChangedHandler(this.uxIncludePageNumberGtLt.GetDataChangedHandler() + new EventHandler(this.uxIncludePageNumberGtLt_DataChanged));
            this.uxIncludeTextNumberGtLt.SetDataChangedHandler(this.uxIncludeTextNumberGtLt.GetDataChangedHandler() + new EventHandler(this.uxIncludeTextNumberGtLt_DataChanged));
            this.uxIncludeDocumentTextControl.SetChangedHandler(this.uxIncludeDocumentTextControl.GetChangedHandler() + new EventHandler(this.uxIncludeDocumentTextControl_Changed));

            this.uxExcludePageNumberGtLt.SetDataChangedHandler(this.uxExcludePageNumberGtLt.GetDataChangedHandler() + new EventHandler(this.uxExcludePageNumberGtLt_DataChanged));
            this.uxExcludeTextNumberGtLt.SetDataChangedHandler(this.uxExcludeTextNumberGtLt.GetDataChangedHandler() + new EventHandler(this.uxExcludeTextNumberGtLt_DataChanged));
            this.uxExcludeDocumentTextControl.SetChangedHandler(this.uxExcludeDocumentTextControl.GetChangedHandler() + new EventHandler(this.uxExcludeDocumentTextControl_Changed));
        }
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            createParams.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
            return createParams;
        }
    }

    private void PageRangeEditor_Load(object sender, EventArgs e)
    {
        // Overwrites the display texts set in InitializeComponent with ResourceStrings values when
        // the control loads.
        this.uxIncludePageNumberGtLt.SetDisplayText(ResourceStrings.GetPageNumberText());
        this.uxIncludeTextNumberGtLt.SetDisplayText(ResourceStrings.GetTextNumberText());
        this.uxExcludePageNumberGtLt.SetDisplayText(ResourceStrings.GetPageNumberText());
        this.uxExcludeTextNumberGtLt.SetDisplayText(ResourceStrings.GetTextNumberText());
    }

    private void BindComboBoxes()
    {
        // SelectedValue is later cast to the enum, so the Value member of each DisplayItem must
        // yield the enum element.
        this.uxIncludePageSourceComboBox.DisplayMember = "Key";
        this.uxIncludePageSourceComboBox.ValueMember = "Value";
        // Adds one item per enum member in the order Enum.GetValues returns them, each paired with
        // its description.
        this.uxIncludePageSourceComboBox.DataSource = Enum.GetValues(typeof(PageRangeRestriction.PageSources)).Cast<PageRangeRestriction.PageSources>().Select(source => new DisplayItem<PageRangeRestriction.PageSources, string>(source, PageRangeRestriction.GetPageSourceDescription(source))).ToList();

        this.uxExcludePageSourceComboBox.DisplayMember = "Key";
        this.uxExcludePageSourceComboBox.ValueMember = "Value";
        this.uxExcludePageSourceComboBox.DataSource = Enum.GetValues(typeof(PageRangeRestriction.PageExclusions)).Cast<PageRangeRestriction.PageExclusions>().Select(exclusion => new DisplayItem<PageRangeRestriction.PageExclusions, string>(exclusion, PageRangeRestriction.GetPageExclusionDescription(exclusion))).ToList();
    }

    private void UpdateControlVisibility()
    {
        if (this.isLoading)
        {
            return;
        }

        // The page editors appear only for PageRange and the text filter only for PagesContaining;
        // any other choice hides both.
        this.uxIncludePageNumberGtLt.Visible = this.uxIncludeTextNumberGtLt.Visible = (PageRangeRestriction.PageSources)this.uxIncludePageSourceComboBox.SelectedValue == PageRangeRestriction.PageSources.PageRange;
        this.uxIncludeDocumentTextControl.Visible = (PageRangeRestriction.PageSources)this.uxIncludePageSourceComboBox.SelectedValue == PageRangeRestriction.PageSources.PagesContaining;

        this.uxExcludePageNumberGtLt.Visible = this.uxExcludeTextNumberGtLt.Visible = (PageRangeRestriction.PageExclusions)this.uxExcludePageSourceComboBox.SelectedValue == PageRangeRestriction.PageExclusions.PageRange;
        this.uxExcludeDocumentTextControl.Visible = (PageRangeRestriction.PageExclusions)this.uxExcludePageSourceComboBox.SelectedValue == PageRangeRestriction.PageExclusions.PagesContaining;

        // Both combo boxes share one width: the include filter's width if either filter is
        // visible, otherwise the include page editor's width less the combo's left and right
        // margins. For example, 220 with margins of 3 and 3 gives 214.
        if (this.uxIncludeDocumentTextControl.Visible || this.uxExcludeDocumentTextControl.Visible)
        {
            this.uxIncludePageSourceComboBox.Width = this.uxExcludePageSourceComboBox.Width = this.uxIncludeDocumentTextControl.Width;
        }
        else
        {
            this.uxIncludePageSourceComboBox.Width = this.uxExcludePageSourceComboBox.Width = this.uxIncludePageNumberGtLt.Width - this.uxIncludePageSourceComboBox.Margin.Left - this.uxIncludePageSourceComboBox.Margin.Right;
        }
    }

    #endregion Initialization

    #region Child User Control Event Handlers

    /// <summary>
    /// Each combo handler re-lays out and then notifies. During LoadRestriction, isLoading skips
    /// both steps.
    /// </summary>
    private void uxIncludePageSourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.UpdateControlVisibility();
        this.OnChanged();
    }
    private void uxExcludePageSourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.UpdateControlVisibility();
        this.OnChanged();
    }

    /// <summary>
    /// Each child handler only forwards to OnChanged, so the isLoading gate applies to all six
    /// editors alike.
    /// </summary>
    private void uxIncludePageNumberGtLt_DataChanged(object sender, EventArgs e)
    {
        this.OnChanged();
    }
    private void uxIncludeTextNumberGtLt_DataChanged(object sender, EventArgs e)
    {
        this.OnChanged();
    }
    private void uxIncludeDocumentTextControl_Changed(object sender, EventArgs e)
    {
        this.OnChanged();
    }
    private void uxExcludePageNumberGtLt_DataChanged(object sender, EventArgs e)
    {
        this.OnChanged();
    }
    private void uxExcludeTextNumberGtLt_DataChanged(object sender, EventArgs e)
    {
        this.OnChanged();
    }
    private void uxExcludeDocumentTextControl_Changed(object sender, EventArgs e)
    {
        this.OnChanged();
    }

    private void OnChanged()
    {
        if (!this.isLoading)
        {
            // EventArgs.Empty carries no data, so a handler must call CreateRestriction to get the
            // current values.
            this.GetChangedHandler()?.Invoke(this, EventArgs.Empty);
        }
    }

    #endregion Child User Control Event Handlers
}
