/*
 * A user control that edits search settings: a phrase, case sensitivity, an occurrence index, and
 * whether to look in page text or annotations. BuildSearch reads the controls into a DataSearch,
 * and LoadSearch writes one back into them. Every control change goes through RaiseChanged to the
 * one handler stored by SetChangedHandler. Nothing is reported until LoadSearch has finished at
 * least once. The occurrence editor's change handler is hooked up in the Load event.
 */
using System;
using System.Windows.Forms;

using PDFShared.Classes._Data;

/// <summary>
/// Represents controls for search options i.e. phrase, case sensitive, occurrence, etc.
/// </summary>
public sealed partial class SearchOptionsPanel : UserControl
{
    #region Event Handlers

    private EventHandler changedHandler;

    #endregion Event Handlers

    #region Fields

    /// <summary>
    /// Starts true, so change notifications stay silent until the first LoadSearch completes.
    /// </summary>
    private bool isLoaded = true;

    #endregion Fields

    #region Constructors

    public SearchOptionsPanel()
    {
        this.InitializeComponent();

        this.m_toolTip.SetToolTip(this.m_chkCaseSensitive, ResourceStrings.GetToolTipMatchCase());
        this.m_toolTip.SetToolTip(this.m_chkSearchText, ResourceStrings.GetToolTipPageText());
        this.m_toolTip.SetToolTip(this.m_chkSearchAnnotations, ResourceStrings.GetToolTipPageAnnotations());
    }

    #endregion Constructors
    #region Methods

    public DataSearch BuildSearch()
    {
        // In the designer, returns an empty DataSearch instead of reading the controls.
        if (DesignMode)
            return new DataSearch();

        return new DataSearch
        {
            Phrase = this.m_txtPhrase.Text,
            CaseSensitive = this.m_chkCaseSensitive.Checked,
            Occurrence = this.m_dtrOccurrence.GetDataIndex(),
            SearchInPageText = this.m_chkSearchText.Checked,
            SearchInPageAnnotations = this.m_chkSearchAnnotations.Checked
        };
    }

    public void LoadSearch(DataSearch data)
    {
        // Each assignment below fires its control's change event, so this flag silences them while
        // loading; clearing it at the end lets later user edits be reported.
        this.isLoaded = true;
        this.m_txtPhrase.Text = data.Phrase;
        this.m_chkCaseSensitive.Checked = data.CaseSensitive;
        this.m_dtrOccurrence.SetDataIndex(data.Occurrence);
        this.m_dtrOccurrence.SetDisplayText(ResourceStrings.GetOccurrencesText());
        this.m_chkSearchText.Checked = data.SearchInPageText;
        this.m_chkSearchAnnotations.Checked = data.SearchInPageAnnotations;
        this.isLoaded = false;
    }

    public EventHandler GetChangedHandler()
    {
        return this.changedHandler;
    }

    public void SetChangedHandler(EventHandler handler)
    {
        this.changedHandler = handler;
    }

    private void SearchOptions_Load(object sender, EventArgs e)
    {
        DataIndexEditor2 editor = this.m_dtrOccurrence;
        // Adds to any handler already set on the editor instead of replacing it.
        editor.SetDataChangedHandler(editor.GetDataChangedHandler() + new EventHandler(this.m_dtrOccurrence_DataChanged));
    }

    public void AttachOccurrence()
    {
        // Moves the occurrence editor out of its own panel into m_panelParent, which spans three
        // rows of the layout.
        this.m_dtrOccurrence.Parent = this.m_panelParent;
    }

    public void SetIsoDescription(DataDetermination.Sources source)
    {
        this.m_lblIsoDescription.Text = (source == DataDetermination.Sources.Current) ? (ResourceStrings.GetIsoDescriptionCurrent() + ResourceStrings2.Lookup(-734821494)) : (ResourceStrings.GetIsoDescription() + ResourceStrings2.Lookup(-734790135));
        // The text and annotation checkboxes are hidden for the Current source and shown for any
        // other.
        m_chkSearchText.Visible = m_chkSearchAnnotations.Visible = (source != DataDetermination.Sources.Current);
    }

    private void m_linkWildcard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // A caret at 0 is taken as no position, so the '?' is appended; for example, "ab" with
        // caret 0 becomes "ab?" with the caret at 3.
        var caretPosition = (this.m_txtPhrase.SelectionStart == 0) ? this.m_txtPhrase.Text.Length : this.m_txtPhrase.SelectionStart;

        this.m_txtPhrase.Text = this.m_txtPhrase.Text.Insert(caretPosition, "?");
        // Reassigning Text resets the caret, so it is put back just after the inserted '?'.
        this.m_txtPhrase.SelectionStart = caretPosition + 1;
        this.m_txtPhrase.Focus();
    }

    private void m_txtPhrase_TextChanged(object sender, EventArgs e)
    {
        this.RaiseChanged();
    }

    private void m_chkCaseSensitive_CheckedChanged(object sender, EventArgs e)
    {
        this.RaiseChanged();
    }

    private void m_chkSearchText_CheckedChanged(object sender, EventArgs e)
    {
        this.RaiseChanged();
    }

    private void m_chkSearchAnnotations_CheckedChanged(object sender, EventArgs e)
    {
        this.RaiseChanged();
    }

    private void m_dtrOccurrence_DataChanged(object sender, EventArgs e)
    {
        this.RaiseChanged();
    }

    private void RaiseChanged()
    {
        // With no handler set, nothing is invoked.
        if (!this.isLoaded) GetChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    #endregion Methods
}
