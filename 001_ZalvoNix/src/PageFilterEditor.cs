/*
 * Groups two text filters and a page-range editor inside a captioned group box, forwarding its
 * getters and setters to those child controls. Once loaded outside the designer, it chains its own
 * handlers onto each child's change handler, so an edit in any child invokes the one handler
 * stored through SetChangedHandler. ValidateFilters checks both filter strings for placeholders
 * and shows a warning, returning false, when they fail.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PDFShared.Classes;
using PDFShared.Factories;
using PDFShared.Instances;

public sealed partial class PageFilterEditor : UserControl
{
    /// <summary>
    /// Single handler rather than an event; SetChangedHandler replaces it, and null means changes
    /// notify nobody.
    /// </summary>
    private EventHandler _filterChanged;

    public PageFilterEditor()
    {
        InitializeComponent();
    }

    public bool IsDescriptionBold()
    {
        return groupBox1.Font.Bold;
    }

    public void SetDescriptionBold(bool value)
    {
        // The new Font keeps family and size but sets the whole style, so any italic or underline
        // on the caption is dropped.
        groupBox1.Font = new System.Drawing.Font(groupBox1.Font, value ? FontStyle.Bold : FontStyle.Regular);
    }

    public EventHandler GetChangedHandler()
    {
        return _filterChanged;
    }

    public void SetChangedHandler(EventHandler value)
    {
        _filterChanged = value;
    }

    /// <summary>
    /// Filter A is backed by filter3 and filter B by filter1; the description members follow the
    /// same pairing.
    /// </summary>
    public string GetFilterA()
    {
        return filter3.GetFilter();
    }

    public void SetFilterA(string value)
    {
        filter3.SetFilter(value);
    }

    public string GetFilterB()
    {
        return filter1.GetFilter();
    }

    public void SetFilterB(string value)
    {
        filter1.SetFilter(value);
    }

    public PageRangeRestriction CreateRestriction()
    {
        return pageRangeSelectionControl1.CreateRestriction();
    }

    public void LoadRestriction(PageRangeRestriction value)
    {
        pageRangeSelectionControl1.LoadRestriction(value);
    }

    public string GetFilterDescription()
    {
        return groupBox1.Text;
    }

    /// <summary>
    /// Write-only; the caption is read back through GetFilterDescription.
    /// </summary>
    [Localizable(true)]
    public string FilterDescription
    {
        set { groupBox1.Text = value; }
    }

    public string GetFilterDescriptionA()
    {
        return filter3.GetFilterDescription();
    }

    [Localizable(true)]
    public string FilterDescriptionC
    {
        set { filter3.FilterDescription = value; }
    }

    public string GetFilterDescriptionB()
    {
        return filter1.GetFilterDescription();
    }

    [Localizable(true)]
    public string FilterDescriptionDNC
    {
        set { filter1.FilterDescription = value; }
    }

    private void PageFilterEditor_Load(object sender, EventArgs e)
    {
        // In the designer no child handlers are attached, so design-time edits raise nothing.
        if (DesignMode)
        {
            return;
        }

        // Delegate.Combine keeps whatever handler the child already has and appends this one after
        // it.
        filter3.SetChangedHandler((EventHandler)Delegate.Combine(filter3.GetChangedHandler(), new EventHandler(filter3_FilterChanged)));
        filter1.SetChangedHandler((EventHandler)Delegate.Combine(filter1.GetChangedHandler(), new EventHandler(filter1_FilterChanged)));
        pageRangeSelectionControl1.SetChangedHandler((EventHandler)Delegate.Combine(pageRangeSelectionControl1.GetChangedHandler(), new EventHandler(pageRangeSelectionControl1_FilterChanged)));
    }

    public void SetFilterDescription(string filterDescriptionA, string filterDescriptionB)
    {
        filter3.FilterDescription = filterDescriptionA;
        filter1.FilterDescription = filterDescriptionB;
    }

    public bool ValidateFilters(bool joinAWithB)
    {
        // Both filters must pass the same check with the same joinAWithB flag; the warning names
        // the group-box caption.
        if (!Filter.GetContainsValidPlaceHolders(GetFilterA(), joinAWithB) || !Filter.GetContainsValidPlaceHolders(GetFilterB(), joinAWithB))
        {
            MessageBox.Show(Localizer.Message("Filter") + GetFilterDescription() + Localizer.Message("ContainsIllegalPlaceHolders") + Environment.NewLine + Environment.NewLine + ResourceStrings.GetAllPlaceholdersDescription(), Localizer.Message("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return false;
        }

        // Contains is a plain substring test, so a filter such as "Page" matches "P" and is
        // rejected.
        string[] placeHolders = { "P", "IMG" };
        if (AppSettingsHost.ProfileStore.GetDefault().MessageDisplayedPlaceholdersNotSupported == false)
        {
            if (placeHolders.Any(GetFilterA().Contains) || placeHolders.Any(GetFilterB().Contains))
            {
                MessageBox.Show(Localizer.Message("Filter") + GetFilterDescription() + Localizer.Message("ContainsIllegalPlaceHolders") + Environment.NewLine + Environment.NewLine + ResourceStrings.GetSupportedPlaceholdersDescription(), Localizer.Message("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The flag is saved on the default profile, so this warning fires once; later
                // calls skip the check and return true.
                AppSettingsHost.ProfileStore.GetDefault().MessageDisplayedPlaceholdersNotSupported = true;
                AppSettingsHost.ProfileStore.GetDefault().Save();

                return false;
            }
        }

        return true;
    }

    private void filterChanged()
    {
        // The sender is this control rather than the child that changed.
        _filterChanged?.Invoke(this, EventArgs.Empty);
    }

    private void filter3_FilterChanged(object sender, EventArgs e)
    {
        filterChanged();
    }

    private void filter1_FilterChanged(object sender, EventArgs e)
    {
        filterChanged();
    }

    private void pageRangeSelectionControl1_FilterChanged(object sender, EventArgs e)
    {
        filterChanged();
    }
}
