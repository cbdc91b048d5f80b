/*
 * Edits a profile's extraction rules across four tabs. Add keeps the profile, copies its example
 * files and rules into private data, and loads both editing panels. Switching to the binding or
 * fill-forms tab saves the panels into the profile, then runs that tab's check on the copied data.
 * Translate recounts the filters into the tab titles and into the caller's text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed partial class ExtractionRulesControl : UserControl, IProfileTab
{
    private int _filterCount;
    private int _reviewCount;
    private Profile _profile;
    private Data _data = new Data();

    public ExtractionRulesControl()
    {
        this.Visible = false;
        InitializeComponent();
    }

    public void Save(Profile profile)
    {
        _FilteringInclude.Save(profile);
        _ReviewInclude.ResetProfile(profile);
    }

    public void Add(Profile profile)
    {
        // RefreshSelectedTab reads _profile.Filter, so Add must run before the binding or
        // fill-forms tab is selected.
        _profile = profile;
        _data.ExampleFiles = Serializer.GetObjectCopy<List<string>>(profile.ExampleFiles);
        _data.ExtractionRules = Serializer.GetObjectCopy<DataExtractionRules>(profile.ExtractionRules);
        _FilteringInclude.Add(profile);
        _ReviewInclude.ApplyProfile(profile);
        RefreshSelectedTab();
    }

    public bool Contains(Profile profile)
    {
        return _FilteringInclude.Contains(profile) && _ReviewInclude.IsProfileValid(profile);
    }

    public string Translate(string text)
    {
        _filterCount = _FilteringInclude.GetFilterCount();
        _reviewCount = _ReviewInclude.GetTotalMetadataFilterCount();
        UpdateTabTitles();

        int total = _filterCount + _reviewCount;
        // With no filters the text comes back unchanged; otherwise the total, such as 2 + 1 = 3,
        // is formatted into the appended suffix.
        if (total <= 0)
        {
            return text;
        }
        return string.Format(text + ResourceStrings2.Lookup(-734812382), total);
    }

    private void UpdateTabTitles()
    {
        SetTabText(tabPageFilter, AppendCount(ResourceStrings.FilteringTabTitle(), _filterCount));
        SetTabText(tabPageReview, AppendCount(ResourceStrings.ReviewTabTitle(), _reviewCount));
    }

    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        RefreshSelectedTab();
    }

    private void RefreshSelectedTab()
    {
        if (tabControl.SelectedTab == tabPageBinding)
        {
            Save(_profile);
            _BindingInclude.TestFilter(_data, _profile.Filter, _profile);
            return;
        }
        if (tabControl.SelectedTab == tabPageFillForms)
        {
            Save(_profile);
            _FillFormsInclude.BeginCheck(_data, _profile.Filter, _profile);
        }
    }

    internal static void SetTabText(TabPage page, string text)
    {
        // Assigns only when the title differs from the current one.
        if (page.Text != text)
        {
            page.Text = text;
        }
    }

    internal static string AppendCount(string text, int count)
    {
        // A zero or negative count leaves the title bare, so a tab shows a count only when it has
        // filters.
        return text + (count > 0 ? string.Format(ResourceStrings2.Lookup(-734812382), count) : string.Empty);
    }
}
