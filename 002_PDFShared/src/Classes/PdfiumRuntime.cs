/*
 * Initializes the PDF library once per process with a license value decrypted from a hex string.
 * The lock makes concurrent first calls wait, so only one of them runs PdfCommon.Initialize.
 */
using Decryption;
using Patagames.Pdf.Net;

namespace PDFShared.Classes;

public static class PdfiumRuntime
{
    private static bool mInitliaized;
    private static readonly object mSyncRoot = new();

    public static void EnsureInitialized()
    {
        lock (mSyncRoot)
        {
            if (mInitliaized)
            {
                return;
            }

            PdfCommon.Initialize(Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString("ENCRYPTED_LICENSE_KEY_HEX_PLACEHOLDER"), "DECRYPTION_KEY_PLACEHOLDER"), null, null);
            mInitliaized = true;
        }
    }
}
