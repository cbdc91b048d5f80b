/*
 * Binds a profile's file filter to the panel's child editors for folder path, name, size, dates
 * and the space checkbox. ApplyProfile pushes the profile's filter values into the editors.
 * ResetProfile and GetFilterCount go the other way through LoadFilter, copying the editors'
 * current values into a Filter. Validation and the title label both read the live editor state.
 */
using System.Windows.Forms;
using PDFShared.Classes;
using ZalvoNix.Interfaces;

public sealed partial class FileFilterPanel : UserControl, IProfileProcessor
{
    #region Public Methods

    public FileFilterPanel()
    {
        InitializeComponent();
    }

    /// <summary>
    /// WS_EX_COMPOSITED paints the window and all its children in one double-buffered pass, so the
    /// nested filter editors redraw without flicker.
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
            return cp;
        }
    }

    /// <summary>
    /// Writes the editors' current values into the profile's existing Filter, overwriting its file
    /// fields in place.
    /// </summary>
    public void ResetProfile(Profile mProfile)
    {
        LoadFilter(mProfile.Filter);
    }

    public void ApplyProfile(Profile mProfile)
    {
        ucFileFolderPathFilter.PrimaryFilter = mProfile.Filter.FILE_Path;
        ucFileFolderPathFilter.SecondaryFilter = mProfile.Filter.FILE_PathDNC;

        ucFileNameFilter.PrimaryFilter = mProfile.Filter.FILE_Name;
        ucFileNameFilter.PrimaryScopes = mProfile.Filter.FILE_Name_ScopeC;
        ucFileNameFilter.SecondaryFilter = mProfile.Filter.FILE_NameDNC;
        ucFileNameFilter.SecondaryScopes = mProfile.Filter.FILE_Name_ScopeDNC;

        ucFileSizeFilter.SetFilter(mProfile.Filter.FILE_Size);
        ucFileDateCreatedFilter.ApplyFilter(mProfile.Filter.FILE_DateCreated);
        ucFileDateModifiedFilter.ApplyFilter(mProfile.Filter.FILE_DateModified);

        chkSpaces.Checked = mProfile.Filter.FILE_EvaluateLeadingAndTrailingSpaces;
    }

    private void LoadFilter(Filter mFilter)
    {
        mFilter.FILE_Path = ucFileFolderPathFilter.PrimaryFilter;
        mFilter.FILE_PathDNC = ucFileFolderPathFilter.SecondaryFilter;

        mFilter.FILE_Name = ucFileNameFilter.PrimaryFilter;
        mFilter.FILE_Name_ScopeC = ucFileNameFilter.PrimaryScopes;
        mFilter.FILE_NameDNC = ucFileNameFilter.SecondaryFilter;
        mFilter.FILE_Name_ScopeDNC = ucFileNameFilter.SecondaryScopes;

        mFilter.FILE_Size = ucFileSizeFilter.GetFilter();
        mFilter.FILE_DateCreated = ucFileDateCreatedFilter.GetFilter();
        mFilter.FILE_DateModified = ucFileDateModifiedFilter.GetFilter();

        mFilter.FILE_EvaluateLeadingAndTrailingSpaces = chkSpaces.Checked;
    }

    public bool IsProfileValid(Profile mProfile)
    {
        return ucFileFolderPathFilter.ValidatePlaceholders(chkSpaces.Checked) &&
            ucFileNameFilter.ValidatePlaceholders(chkSpaces.Checked);
    }

    /// <summary>
    /// With three active filters, the localized suffix is appended to the title and its placeholder
    /// is filled with 3. With none, the title comes back unchanged.
    /// </summary>
    public string FormatLabel(string mCurrentTitle)
    {
        int tTotalFilters = GetFilterCount();

        if (tTotalFilters > 0)
            return string.Format(mCurrentTitle + Strings.Get(25404420), tTotalFilters);
        else
            return mCurrentTitle;
    }

    /// <summary>
    /// Counts from a fresh Filter filled from the editors, so unsaved edits are included and no
    /// profile is changed.
    /// </summary>
    public int GetFilterCount()
    {
        Filter mFilter = new Filter();
        LoadFilter(mFilter);

        return mFilter.GetTotalFileFilterCount();
    }

    #endregion

}
