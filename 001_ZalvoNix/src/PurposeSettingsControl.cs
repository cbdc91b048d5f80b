/*
 * Hosts two AnnotationSettingsControl children on separate tabs, one for the Notification purpose
 * and one for Transmission, and forwards option handling to both. Add loads both children and then
 * refreshes, while Save writes both into the same Options object. Tab switches and each child's
 * selection changes all route to RefreshView.
 */
using System;
using System.Windows.Forms;

using PDFShared.Classes._Options;

public  sealed partial class PurposeSettingsControl : UserControl, IOptionsCollection
{
    public PurposeSettingsControl()
    {
        InitializeComponent();

        // InitializeComponent sets Notification on both children, so these calls must come after
        // it; the second one moves notesSettings to Transmission.
        editSettings.SetPurpose(SendSettings.Purposes.Notification);
        notesSettings.SetPurpose(SendSettings.Purposes.Transmission);

        // Uses delegate combination, so any handler already set on the child is kept and this one
        // is appended.
        editSettings.SetSelectionChangedHandler(editSettings.GetSelectionChangedHandler() + new EventHandler(OnEditSelectionChanged));
        notesSettings.SetSelectionChangedHandler(notesSettings.GetSelectionChangedHandler() + new EventHandler(OnNotesSelectionChanged));
    }

    public  void Save(Options options)
    {
        editSettings.SaveSettings(options);
        notesSettings.SaveSettings(options);
    }

    public  void Add(Options options)
    {
        editSettings.LoadSettings(options);
        notesSettings.LoadSettings(options);

        RefreshView();
    }

    public  bool Validate()
    {
        return true;
    }

    /// <summary>
    /// Notes and Edit select their own tab; any other purpose leaves the current tab as it is.
    /// </summary>
    public  void SelectPurposeTab(SendSettings.Purposes purpose)
    {
        // Transmission maps to the notes tab and Notification to the edit tab.
        if (purpose == SendSettings.Purposes.Transmission)
        {
            purposeTabControl.SelectedTab = notesTabPage;
        }
        else if (purpose == SendSettings.Purposes.Notification)
        {
            purposeTabControl.SelectedTab = editTabPage;
        }
    }

    private void RefreshView()
    {
    }

    private void OnTabSelectedIndexChanged(object sender, EventArgs e)
    {

        RefreshView();
    }

    private void OnEditSelectionChanged(object sender, EventArgs e)
    {

        RefreshView();
    }

    private void OnNotesSelectionChanged(object sender, EventArgs e)
    {

        RefreshView();
    }
}
