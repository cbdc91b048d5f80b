using ZalvoNix.Interfaces;

/// <summary>
/// The licence dialog's key-entry page (LicenseDialog calls it AlphanumericFilterPanel): its status
/// is the key entered, letters and digits only.
/// </summary>
public sealed partial class AlphanumericTextBox : IStatusToggle
{
    public string GetStatus()
    {
        return GetName();
    }
}
