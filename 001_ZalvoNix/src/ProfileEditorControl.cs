using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using ZalvoNix.Interfaces;

public sealed partial class ProfileEditorControl : UserControl, IProfileProcessor
{
    #region Member Variables
    // Number of General Settings that may require validation
    private int generalWarningCount = 0;
    // Number of Matching Settings that may require validation
    private int matchingWarningCount = 0;
    // Number of Extraction Settings that may require validation
    private int extractionWarningCount = 0;
    // Member Variable that holds a reference to the Profile
    private PDFShared.Classes.Profile currentProfile;
    // Member Variable that holds local copies of the Profile's ExampleFiles and ExtractionRules
    private PDFShared.Classes._Data.Data profileData = new PDFShared.Classes._Data.Data();
    #endregion

    #region Constructor
    /// <summary>
    /// Constructor
    /// </summary>
    public ProfileEditorControl()
    {
        // Kept hidden until a profile has been applied, so half-built child controls never flash
        // on screen.
        Visible = false;//Don't show uninitialized controls
        InitializeComponent();
    }
    #endregion

    #region Member Functions

    /// <summary>
    /// Update the Profile
    /// </summary>
    public void ResetProfile(PDFShared.Classes.Profile profile)
    {
        //Update the page settings of the Profile
        userControl_Settings_Profiles_General_PageSettings.ResetProfile(profile);

        //Update the page matching settings of the Profile
        userControl_Settings_Profiles_General_MatchingSettings.ResetProfile(profile);

        //Update the user control DataExtractionRules TreeView with the Profile's DataExtractionRules structure
        userControl_Settings_Profiles_General_ExtractionSettings.ResetProfile(profile);
    }//end function: Update

    /// <summary>
    /// Load Profile Settings from the passed-in Profile object
    /// </summary>
    /// <param name="profile">The Profile object with which to populate this control</param>
    public void ApplyProfile(PDFShared.Classes.Profile profile)
    {
        //Store the reference
        currentProfile = profile;

        //Create local copies of the ExampleFiles and ExtractionRules
        profileData.ExampleFiles = PDFShared.Classes.Serializer.GetObjectCopy(profile.ExampleFiles);
        // Copies keep preview edits to example files and extraction rules off the profile until it
        // is saved; the child panels below share the profile itself instead.
        profileData.ExtractionRules = PDFShared.Classes.Serializer.GetObjectCopy(profile.ExtractionRules);

        //Create references to shared objects on the Profile (these objects should not
        //be created as copies)
        userControl_Settings_Profiles_General_PageSettings.ApplyProfile(profile);
        // Each panel keeps a reference to the same profile, so what one panel writes is what the
        // others see.
        userControl_Settings_Profiles_General_MatchingSettings.ApplyProfile(profile);
        userControl_Settings_Profiles_General_ExtractionSettings.ApplyProfile(profile);

        //Make sure the Update Controls are updated according to the current Tab
        RefreshProfilePane();
    }//end function: Load

    /// <summary>
    /// Check for Validation
    /// </summary>
    public bool IsProfileValid(PDFShared.Classes.Profile profile)
    {
        // Short-circuits: once a panel reports invalid, the panels after it are not checked.
        return userControl_Settings_Profiles_General_PageSettings.IsProfileValid(profile) && userControl_Settings_Profiles_General_MatchingSettings.IsProfileValid(profile) && userControl_Settings_Profiles_General_ExtractionSettings.IsProfileValid(profile);
    }//end function: Validation

    /// <summary>
    /// Append the number of settings that may require validation to the passed-in text
    /// </summary>
    public string FormatLabel(string text)
    {
        //Get the number of settings that may require validation on each tab
        generalWarningCount = userControl_Settings_Profiles_General_PageSettings.GetFilterCount();
        // The counts are stored in fields because UpdateTabNames reads them; they must be set
        // before it runs.
        matchingWarningCount = userControl_Settings_Profiles_General_MatchingSettings.GetTotalMetadataFilterCount();
        // The extraction tab counts active rows rather than filters, so its number means something
        // different from the other two tabs.
        extractionWarningCount = userControl_Settings_Profiles_General_ExtractionSettings.CountActiveRows();

        //Update the extraction tab labels
        UpdateTabNames();

        //Get the total non-fatal count
        int totalWarningCount = generalWarningCount + matchingWarningCount + extractionWarningCount;

        //Check the total non-fatal count
        if (totalWarningCount <= 0)
            //Return no validation warnings or empty string
            return text;
        else
            //Return the combined warning count
            return string.Format(text + "The following Settings for this Profile may require validation: {0}", totalWarningCount);
    }
    #endregion

    #region Helper Functions

    /// <summary>
    /// Updates the Text of the Profile Tab's sub tabs that may need validation
    /// </summary>
    private void UpdateTabNames()
    {
        // The extraction tab title comes from a shared global string, not LocalizedStrings like
        // the other two.
        SetTabText(tabPage_General, FormatTabText(LocalizedStrings.GetGeneralTabText(), generalWarningCount));
        SetTabText(tabPage_Matching, FormatTabText(LocalizedStrings.GetMatchingTabText(), matchingWarningCount));
        SetTabText(tabPage_ExtractionRules, FormatTabText(PDFShared.SharedGlobalStrings.ExtrahierteDaten, extractionWarningCount));
    }//end function: _Private_UpdateTabNames

    /// <summary>
    /// Sets the Text of the Tab Page if it has changed
    /// </summary>
    internal static void SetTabText(TabPage tabPage, string text)
    {
        // Only assigns when the text differs, so calling this on every label refresh leaves
        // unchanged tabs alone.
        if (tabPage.Text != text)
            tabPage.Text = text;
    }

    /// <summary>
    /// Appends the count to the Tab Text when it is greater than zero
    /// </summary>
    internal static string FormatTabText(string text, int count)
    {
        string suffix;
        // Zero or a negative count leaves the title bare; a count of 3 wraps 3 between the two
        // table strings.
        if (count <= 0)
            suffix = string.Empty;
        else
            suffix = StringTable.Get(25303781) + count + StringTable.Get(25303772);
        return text + suffix;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Move to the Data Extraction Tab
    /// </summary>
    public void ShowExtractedData()
    {
        //Select the Extraction Tab
        tabControl_Profiles.SelectedTab = tabPage_ExtractionRules;
    }
    #endregion

    #region Event Handlers

    /// <summary>
    /// Event Handler: Page Selected Index Changed
    /// </summary>
    private void tabControl_Profiles_SelectedIndexChanged(object sender, EventArgs e)
    {
        //Update the Test or Data Extraction Controls
        RefreshProfilePane();
    }//end event: Selected Index Changed

    #endregion

    #region Helper Functions
    /// <summary>
    /// Update the Panel with the active Profile Settings Pane
    /// </summary>
    private void RefreshProfilePane()
    {
        // Only the filename and test-file tabs need a refresh; switching to any other tab does
        // nothing here.
        if (tabControl_Profiles.SelectedTab == tabPage_Filename)
        {
            // Reset the panels first so the preview is built from the profile's current state.
            // This needs ApplyProfile to have run, otherwise currentProfile is null.
            ResetProfile(currentProfile);
            userControl_Settings_Profiles_FilenameExtraction_Output.LoadResults(profileData, currentProfile.Filter, currentProfile);
        }
        else if (tabControl_Profiles.SelectedTab == tabPage_TestFileExtraction)
        {
            ResetProfile(currentProfile);
            userControl_Settings_Profiles_TestFileExtraction_Output.ShowCriteria(profileData, currentProfile.Filter, currentProfile);
        }
    }//end function: _Private_RefreshProfilePane
    #endregion
}//end user control: ProfileEditorControl
