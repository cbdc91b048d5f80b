/*
 * Builds one stable, opaque identifier per installation. A random install ID is stored in the
 * registry under a key tied to the app name, joined with the machine's registry-held GUID, hashed
 * with SHA-256 and returned as URL-safe Base64. GetOrCreate computes it once under a lock and then
 * serves the cached value.
 */
using Microsoft.Win32;
using System;
using System.Security.Cryptography;
using System.Text;

namespace PDFShared.Classes; //PDFP-6387 & PDFP-6576

public static class ClientUsageIdentifier
{
    private static string s_Identifier;
    /// <summary>
    /// Set after the first computation even when it produced null, so a failed registry access is
    /// not retried, and later calls return the cached value whatever appName they pass.
    /// </summary>
    private static bool s_IsCreated;
    private static readonly object s_SyncRoot = new();
    public static string GetOrCreate(string appName)
    {
        if (string.IsNullOrWhiteSpace(appName))
        {
            return null;
        }

        lock (s_SyncRoot)
        {
            if (s_IsCreated)
            {
                return s_Identifier;
            }

            s_Identifier = CreateIdentifier(appName);
            s_IsCreated = true;
            return s_Identifier;
        }
    }

    private static string CreateIdentifier(string appName) //escapes PDFP-6576 if machine guid is null
    {
        if (string.IsNullOrWhiteSpace(appName))
        {
            return null;
        }

        var installId = GetOrCreateInstallId(appName);
        if (string.IsNullOrEmpty(installId)) //PDFP-6576
        {
            return null;
        }

        // A null machine GUID is tolerated: string concatenation treats null as empty, so the hash
        // then depends only on the install ID and separator.
        var machineGuid = GetMachineGuid();

        var source = installId + PDFUnlockerConstants.GetString(-839589610) + machineGuid;

        using var sha256 = SHA256.Create();
        var hashBytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(source));

        // The 32 hash bytes give 44 Base64 chars with one '=' pad; swapping '+' and '/' and
        // trimming leaves 43 URL- and file-safe chars.
        return Convert.ToBase64String(hashBytes).Replace('+', '-').Replace('/', '_').TrimEnd('=');
    }

    private static string GetOrCreateInstallId(string appName)
    {
        var keyName = PDFUnlockerConstants.GetString(-839588360) + appName;
        try
        {
            var existingId = Registry.GetValue(keyName, PDFUnlockerConstants.GetString(-839588447), null) as string;
            if (!string.IsNullOrWhiteSpace(existingId))
            {
                return existingId;
            }

            var newId = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
            Registry.SetValue(keyName, PDFUnlockerConstants.GetString(-839588447), newId, RegistryValueKind.String);
            return newId;
        }
        catch
        {
            return null;
        }
    }

    private static string GetMachineGuid()
    {
        try
        {
            return Registry.GetValue(PDFUnlockerConstants.GetString(-839587255), PDFUnlockerConstants.GetString(-839587216), null) as string;
        }
        catch
        {
            return null;
        }
    }
}
