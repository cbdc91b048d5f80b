/*
 * Hosts two filter editors, one for the subject and one for attachment names, inside a captioned
 * group box and forwards text, scope and description access straight to them. When the control
 * loads outside the designer, a change in either editor is relayed to the single handler held in
 * FilterChanged. ValidatePlaceholders checks both filter texts before they are accepted and
 * reports the first problem in a message box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.HiddenDescriptionClasses;

public sealed partial class EmailFilterControl : UserControl
{
    /// <summary>
    /// A plain delegate field rather than an event: SetFilterChanged replaces whatever handler is
    /// stored, and RaiseFilterChanged reads it back through GetFilterChanged.
    /// </summary>
    private EventHandler FilterChanged;

    public EmailFilterControl()
    {
        InitializeComponent();
    }

    public EventHandler GetFilterChanged()
    {
        return FilterChanged;
    }

    /// <summary>
    /// Assigning overwrites earlier handlers; to add one, combine it with GetFilterChanged() first,
    /// as the Load handler does for the editors.
    /// </summary>
    public void SetFilterChanged(EventHandler value)
    {
        FilterChanged = value;
    }

    public string GetPrimaryDescription()
    {
        return subjectFilterUC.GetFilterText();
    }

    public void SetPrimaryDescription(string value)
    {
        subjectFilterUC.SetFilterText(value);
    }

    public Filter.Scopes GetPrimaryScopes()
    {
        return subjectFilterUC.GetScope();
    }

    public void SetPrimaryScopes(Filter.Scopes value)
    {
        subjectFilterUC.SetScope(value);
    }

    public string GetSecondaryDescription()
    {
        return attachmentNamesFilterUC.GetFilterText();
    }

    public void SetSecondaryDescription(string value)
    {
        attachmentNamesFilterUC.SetFilterText(value);
    }

    public Filter.Scopes GetSecondaryScopes()
    {
        return attachmentNamesFilterUC.GetScope();
    }

    public void SetSecondaryScopes(Filter.Scopes value)
    {
        attachmentNamesFilterUC.SetScope(value);
    }

    /// <summary>
    /// Returns the group box caption set through FilterDescription, which also names this filter in
    /// the validation messages.
    /// </summary>
    public string GetFilterDescription()
    {
        return subjectGroupBox.Text;
    }

    [System.ComponentModel.Localizable(true)]
    public string FilterDescription
    {
        set { subjectGroupBox.Text = value; }
    }

    public string GetPrimaryFilterDescription()
    {
        return subjectFilterUC.GetDescription();
    }

    [System.ComponentModel.Localizable(true)]
    public string FilterDescriptionC
    {
        set { subjectFilterUC.FilterDescription = value; }
    }

    public string GetSecondaryFilterDescription()
    {
        return attachmentNamesFilterUC.GetDescription();
    }

    [System.ComponentModel.Localizable(true)]
    public string FilterDescriptionDNC
    {
        set { attachmentNamesFilterUC.FilterDescription = value; }
    }

    private void EmailFilterControl_Load(object sender, EventArgs e)
    {
        // In design mode no forwarding handlers are attached, so the designer never runs
        // RaiseFilterChanged.
        if (DesignMode)
            return;

        // Combining with the editor's current delegate keeps its existing handlers; each editor
        // change then raises this control's FilterChanged with this control as sender.
        subjectFilterUC.SetFilterChanged(subjectFilterUC.GetFilterChanged() + ((sender2, e2) => RaiseFilterChanged()));
        attachmentNamesFilterUC.SetFilterChanged(attachmentNamesFilterUC.GetFilterChanged() + ((sender2, e2) => RaiseFilterChanged()));
    }

    public void SetFilterDescriptions(string primaryDescription, string secondaryDescription)
    {
        subjectFilterUC.FilterDescription = primaryDescription;
        attachmentNamesFilterUC.FilterDescription = secondaryDescription;
    }

    /// <summary>
    /// Returns false at the first failing check, true otherwise. The unsupported-placeholder check
    /// runs only while the settings flag is unset, so once that warning has been shown, a text
    /// containing those placeholders passes.
    /// </summary>
    public bool ValidatePlaceholders(bool allowAdditional)
    {
        if (!PDFShared.Classes.Filter.GetContainsValidPlaceHolders(GetPrimaryDescription(), allowAdditional) ||
            !PDFShared.Classes.Filter.GetContainsValidPlaceHolders(GetSecondaryDescription(), allowAdditional))
        {
            MessageBox.Show(ResourceStrings2.Lookup(-734829530) + GetFilterDescription() + ResourceStrings2.Lookup(-734829513) + Environment.NewLine + Environment.NewLine + ResourceStrings.GetValidPlaceholdersHint(), ResourceStrings2.Lookup(-734829506), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        string[] RequiredPlacesholders = new string[] { ResourceStrings2.Lookup(-734829112), ResourceStrings2.Lookup(-734829104) };
        if (!AppSettingsHost.ProfileStore.GetSettings().MessageDisplayedPlaceholdersNotSupported)
        {
            if (RequiredPlacesholders.Any(placeholder => GetPrimaryDescription().Contains(placeholder)) ||
                RequiredPlacesholders.Any(placeholder => GetSecondaryDescription().Contains(placeholder)))
            {
                MessageBox.Show(ResourceStrings2.Lookup(-734829530) + GetFilterDescription() + ResourceStrings2.Lookup(-734829513) + Environment.NewLine + Environment.NewLine + ResourceStrings.GetUnsupportedPlaceholdersHint(), ResourceStrings2.Lookup(-734829506), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Saving the flag means this warning is shown once for the stored settings, not on
                // every validation.
                AppSettingsHost.ProfileStore.GetSettings().MessageDisplayedPlaceholdersNotSupported = true;
                AppSettingsHost.ProfileStore.GetSettings().Save();
                return false;
            }
        }

        return true;
    }

    private void RaiseFilterChanged()
    {
        // With no handler stored, the null-conditional call does nothing.
        GetFilterChanged()?.Invoke(this, EventArgs.Empty);
    }
}
