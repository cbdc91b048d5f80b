using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The licence key as the activation-error page puts it into its support link: a SHA-256 hash in
/// hex, so the key itself is not sent.
/// </summary>
public static class HashProvider
{
    public static string GetLicenseKeyHash(string licenseKey)
    {
        using (SHA256 sha = SHA256.Create())
        {
            byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(licenseKey ?? string.Empty));
            var text = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                text.Append(b.ToString("x2"));
            return text.ToString();
        }
    }
}
