using PDFShared.Classes._Data;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public sealed partial class DynamicQueryListsControl : UserControl, ISaveable
{
    public DynamicQueryListsControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// This autosize needs to be set to true so that when the component loads
    /// the items added in the admin settings will show properly due to the resizing
    /// </summary>
    private void DynamicQueryListsControl_Load(object sender, EventArgs e)
    {
        AutoSize = true;
    }

    /// <summary>
    /// Implemented from `ISaveable`, used to save an instance of 
    /// the current component to an `Options` instance
    /// </summary>
    /// <param name="options">The instance to save this components data to</param>
    public void Save(Options options)
    {
        // The order saved is the visual order, which GetDynamicQueryLists derives from the
        // reversed control collection.
        options.DynamicQueryLists.Items = GetDynamicQueryLists();
    }

    /// <summary>
    /// Implemented from `ISaveable`, used to load data from an `Options`
    /// instance and set the form components to the persisted values
    /// </summary>
    /// <param name="options">The instance to load data from</param>
    public new void Load(Options options)
    {
        /* Clone the list and reverse it so that the entry at index 0 is built first
         * and then addded to the controls collection. The last one added is always above the previous,
         * in our case causing the visual list to be in reverse order of the already persisted one
         * so this just corrects that. */
        var queries = new List<DynamicQueryList>(options.DynamicQueryLists.Items);
        queries.Reverse();

        // Existing entries are dropped first so a repeated load replaces the list instead of
        // appending to it.
        pnlInner.Controls.Clear();
        // Layout is suspended while every entry docks, so the panel lays out once at ResumeLayout
        // rather than after each add.
        pnlInner.SuspendLayout();

        foreach (var query in queries)
        {
            AddEntry(query);
        }

        pnlInner.ResumeLayout();
    }

    public bool IsValid()
    {
        // Local variable mutates with each check, becomes a master result
        bool result = GetDynamicQueryLists().All(query => !string.IsNullOrWhiteSpace(query.Path));

        if (!result)
        {
            MessageBox.Show
                (
                    LocalizedStrings.DynamicQueryPathRequired(),
                    LocalizedStrings.LocalizedText67(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );

            return false;
        }

        // We need to make sure the entries are all distinct based on their names
        result &= GetDynamicQueryLists().Count() == GetDynamicQueryLists().Select(query => query.Name).Distinct().Count();

        if (!result)
        {
            MessageBox.Show
                (
                    LocalizedStrings.DynamicQueryNamesNotUnique(),
                    LocalizedStrings.LocalizedText67(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );

            return false;
        }

        // Now we need to ensure that all the paths are valid and that they exist on the disk
        IEnumerable<string> missingPaths = GetDynamicQueryLists()
            .Where(query => !File.Exists(query.Path))
            .Select(query => StringTable.Get(25302787) + query.Path + StringTable.Get(25302787));

        /* No more error handling here to check for null paths, this will also catch those. */
        if (missingPaths.Any())
        {
            MessageBox.Show(
                    LocalizedStrings.DynamicQueryFilesNotFound()
                    + StringTable.Get(25302264)
                    + Environment.NewLine
                    + Environment.NewLine
                    + string.Join(Environment.NewLine, missingPaths),
                    LocalizedStrings.LocalizedText67(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            return false;
        }

        return result;
    }
    /// <summary>
    /// Converts all the entry controls into a list to be saved
    /// </summary>
    private List<DynamicQueryList> GetDynamicQueryLists()
    {
        // Entries are added to the top of the panel with Dock Top, so the control collection is
        // newest-first; reversing restores the visual top-to-bottom order, which matches the
        // persisted order.
        return pnlInner.Controls
                .Cast<DynamicQueryEntryControl>()
                .Reverse()
                .Select(entry => entry.QueryData)
                .ToList();
    }

    /// <summary>
    /// Action is performed when the Add is pressed, add a blank entry box
    /// to the list of Dynamic Query entry panels
    /// </summary>
    private void tsbAdd_Click(object sender, EventArgs e)
    {
        AddEntry(new DynamicQueryList());
    }

    /// <summary>
    /// Adds a Dynamic Query entry to the user interface panel,
    /// it can be preceeded by any number of other panels.
    /// </summary>
    private void AddEntry(DynamicQueryList query)
    {
        var entry = new DynamicQueryEntryControl();

        // The entry is added before Dock is set; with Dock Top each new entry sits above the ones
        // already in the panel.
        pnlInner.Controls.Add(entry);
        entry.Parent = pnlInner;
        entry.Dock = DockStyle.Top;
        entry.Tag = query;
        // Tag and QueryData hold the same object, so edits made through the entry reach the list
        // that was passed in.
        entry.QueryData = query;
        entry.HelpRequested = Entry_HelpRequested;
    }

    /// <summary>
    /// Called when a query entry box requests deletion. Removes it
    /// from the user interface panel, and as such also from the final list
    /// when it is saved and interpreted from said controls
    /// </summary>
    private void RemoveEntry(DynamicQueryEntryControl entry)
    {
        pnlInner.Controls.Remove(entry);
    }

    private void Entry_HelpRequested(object sender, EventArgs e)
    {
        // The handler assumes the sender is always a DynamicQueryEntryControl; any other sender
        // throws InvalidCastException.
        RemoveEntry((DynamicQueryEntryControl)sender);
    }
}
