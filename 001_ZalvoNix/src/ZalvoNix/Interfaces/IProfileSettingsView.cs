/*
 * Contract for a profile settings page: loading values into controls, reading them back,
 * validating them and formatting the page caption.
 */
using PDFShared.Classes;

namespace ZalvoNix.Interfaces
{
    public interface IProfileSettingsView
    {
        void SetControlValues(Profile profile);
        void GetControlValues(Profile profile);
        bool IsValid(Profile profile);
        string GetFormattedCaption(string caption);
    }
}
