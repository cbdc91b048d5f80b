/*
 * Two password storage modes: encrypted in config, or Windows Credential Manager.
 */
namespace PDFShared.Classes._Options
{
    public enum PasswordStorageModes
    {
        EncryptedInConfig,
        WindowsCredentialManager,
    }
}
