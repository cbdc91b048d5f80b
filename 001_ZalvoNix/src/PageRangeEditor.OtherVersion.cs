/*
 * Edits a PageRangeRestriction through two matching panels: one picks the pages to take and one
 * picks the pages to exclude, each with a selector combo box, from/to page editors and a text
 * filter. The PageRange setter pushes a restriction into these child controls, and the getter
 * builds a new one from them, so the controls are the only store of the values. Every child change
 * and combo selection goes through OnRangeChanged, which invokes RangeChanged unless isUpdating is
 * set. isUpdating starts true and is cleared only at the end of the PageRange setter, so the
 * control stays silent and keeps its layout until a restriction is assigned.
 */
using PDFShared.Classes;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static PDFShared.Classes.PageRangeRestriction;

public sealed partial class PageRangeEditor : UserControl
{
    /// <summary>
    /// Holds the single delegate behind RangeChanged. It is a plain property rather than an event,
    /// so assigning it replaces any earlier handler.
    /// </summary>
    private EventHandler rangeChanged;
    /// <summary>
    /// Suppresses both UpdateVisibility and RangeChanged while true. Starting as true covers the
    /// combo box binding in the constructor and everything before the first PageRange assignment.
    /// </summary>
    private bool isUpdating = true;

    public PageRangeEditor()
    {
        InitializeComponent();

        if (!DesignMode)
        {
            // Marking the wheel event handled stops scrolling over a closed combo box from quietly
            // changing its selection.
            sourceComboBox.MouseWheel += (s, e) => ((HandledMouseEventArgs)e).Handled = true;
            exclusionComboBox.MouseWheel += (s, e) => ((HandledMouseEventArgs)e).Handled = true;

            // Binding runs while isUpdating is still true and before the child handlers are
            // attached, so selection changes raised by binding notify no one.
            BindComboBoxes();

            sourceFromPage.ChangedHandler += SourceFromPage_Changed;
            sourceToPage.ChangedHandler += SourceToPage_Changed;
            sourceFilter.ChangedHandler += SourceFilter_Changed;
            exclusionFromPage.ChangedHandler += ExclusionFromPage_Changed;
            exclusionToPage.ChangedHandler += ExclusionToPage_Changed;
            exclusionFilter.ChangedHandler += ExclusionFilter_Changed;
        }
    }

    // Public interface
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler RangeChanged
    {
        get
        {
            return rangeChanged;
        }

        set
        {
            rangeChanged = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PageRangeRestriction PageRange
    {
        get
        {
            // Builds a new restriction from the current control state on every read. Each
            // SelectedValue is cast straight to its enum, so both combo boxes need a selected item
            // when this is read.
            return new PageRangeRestriction()
            {
                PageSource = (PageSources)sourceComboBox.SelectedValue,
                SourceRestriction = new Restriction()
                {
                    FromPage = sourceFromPage.Index, 
                    ToPage = sourceToPage.Index,
                    TextToContain = sourceFilter.TextToContain,
                    TextNotToContain = sourceFilter.TextNotToContain,
                },
                Exclusion = (PageExclusions)exclusionComboBox.SelectedValue,
                ExclusionRestriction = new Restriction()
                {
                    FromPage = exclusionFromPage.Index,
                    ToPage = exclusionToPage.Index,
                    TextToContain = exclusionFilter.TextToContain,
                    TextNotToContain = exclusionFilter.TextNotToContain,
                }
            };
        }

        set
        {
            // Raising the flag first means the SelectedValue assignments below, which can fire
            // SelectedIndexChanged, neither resize controls nor raise RangeChanged. The setter
            // itself never raises RangeChanged.
            isUpdating = true;

            sourceComboBox.SelectedValue = value.PageSource;
            sourceFromPage.Index = value.SourceRestriction.FromPage;
            sourceToPage.Index = value.SourceRestriction.ToPage;
            sourceFilter.TextToContain = value.SourceRestriction.TextToContain;
            sourceFilter.TextNotToContain = value.SourceRestriction.TextNotToContain;
            exclusionComboBox.SelectedValue = value.Exclusion;
            exclusionFromPage.Index = value.ExclusionRestriction.FromPage;
            exclusionToPage.Index = value.ExclusionRestriction.ToPage;
            exclusionFilter.TextToContain = value.ExclusionRestriction.TextToContain;
            exclusionFilter.TextNotToContain = value.ExclusionRestriction.TextNotToContain;

            isUpdating = false;

            // Runs once after the flag is cleared, so the layout matches the final combo
            // selections rather than each intermediate one.
            UpdateVisibility();
        }
    }
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // WS_EX_COMPOSITED paints the control and its children together with double buffering,
            // which cuts flicker when editors are shown or hidden.
            cp.ExStyle |= 0x2000000;
            return cp;
        }
    }

    // Event handlers
    private void PageRangeEditor_Load(object sender, EventArgs e)
    {
        // Replaces the label texts set in InitializeComponent with LocalizedStrings values once
        // the control loads.
        sourceFromPage.SetText(LocalizedStrings.FromPageLabel());
        sourceToPage.SetText(LocalizedStrings.ToPageLabel());
        exclusionFromPage.SetText(LocalizedStrings.FromPageLabel());
        exclusionToPage.SetText(LocalizedStrings.ToPageLabel());
    }

    private void BindComboBoxes()
    {
        // SelectedValue is later cast to PageSources, so the value member named here must resolve
        // to the enum element of each IdLabelPair.
        sourceComboBox.DisplayMember = StringTable.Get(25358288);
        sourceComboBox.ValueMember = StringTable.Get(25358276);
        sourceComboBox.DataSource = ((PageSources[])Enum.GetValues(typeof(PageSources)))
                                 .Cast<PageSources>()
                                 .Select(ps => new IdLabelPair<PageSources, string>(ps, PageRangeRestriction.GetPageSourceDescription(ps)))
                                 .ToList();

        exclusionComboBox.DisplayMember = StringTable.Get(25358288);
        exclusionComboBox.ValueMember = StringTable.Get(25358276);
        exclusionComboBox.DataSource = ((PageExclusions[])Enum.GetValues(typeof(PageExclusions)))
                                       .Cast<PageExclusions>()
                                       .Select(ps => new IdLabelPair<PageExclusions, string>(ps, PageRangeRestriction.GetPageExclusionDescription(ps))).ToList();
    }

    private void UpdateVisibility()
    {
        if (isUpdating)
        {
            return;
        }
        // The page editors show only for SelectedRange and the filter only for Search; any other
        // selection hides both.
        sourceFromPage.Visible = sourceToPage.Visible = (PageSources)sourceComboBox.SelectedValue == PageSources.SelectedRange;
        sourceFilter.Visible = (PageSources)sourceComboBox.SelectedValue == PageSources.Search;
        exclusionFromPage.Visible = exclusionToPage.Visible = (PageExclusions)exclusionComboBox.SelectedValue == PageExclusions.SelectedRange;
        exclusionFilter.Visible = (PageExclusions)exclusionComboBox.SelectedValue == PageExclusions.Search;

        // Both combo boxes share one width: the source filter's width when either filter is
        // visible, otherwise the page editor width minus the combo's horizontal margins. For
        // example, a width of 200 with margins of 3 and 3 gives 194.
        if (sourceFilter.Visible || exclusionFilter.Visible)
        {
            sourceComboBox.Width = exclusionComboBox.Width = sourceFilter.Width;
        }
        else
        {
            sourceComboBox.Width = exclusionComboBox.Width = sourceFromPage.Width - sourceComboBox.Margin.Left - sourceComboBox.Margin.Right;
        }
    }

    private void SourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateVisibility();
        OnRangeChanged();
    }

    private void ExclusionComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateVisibility();
        OnRangeChanged();
    }

    private void OnRangeChanged()
    {
        if (!isUpdating)
        {
            // EventArgs.Empty carries no data, so a handler must read PageRange to get the new
            // values.
            RangeChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TableLayoutPanel sourceLayout;
    private DataIndexEditor2 sourceFromPage;
    private DataIndexEditor2 sourceToPage;
    private System.Windows.Forms.ComboBox sourceComboBox;
    private System.Windows.Forms.Label sourceLabel;
    private FilterEditor sourceFilter;
    private System.Windows.Forms.TableLayoutPanel exclusionLayout;
    private FilterEditor exclusionFilter;
    private DataIndexEditor2 exclusionToPage;
    private DataIndexEditor2 exclusionFromPage;
    private System.Windows.Forms.ComboBox exclusionComboBox;
    private System.Windows.Forms.Label exclusionLabel;
    private System.Windows.Forms.TableLayoutPanel mainLayout;

    #endregion

    /// <summary>
    /// Each child-change handler only forwards to OnRangeChanged, so the isUpdating check applies
    /// to all six editors alike.
    /// </summary>
    private void SourceFromPage_Changed(object sender, EventArgs e)
    {
        OnRangeChanged();
    }

    private void SourceToPage_Changed(object sender, EventArgs e)
    {
        OnRangeChanged();
    }

    private void SourceFilter_Changed(object sender, EventArgs e)
    {
        OnRangeChanged();
    }

    private void ExclusionFromPage_Changed(object sender, EventArgs e)
    {
        OnRangeChanged();
    }

    private void ExclusionToPage_Changed(object sender, EventArgs e)
    {
        OnRangeChanged();
    }

    private void ExclusionFilter_Changed(object sender, EventArgs e)
    {
        OnRangeChanged();
    }
}
