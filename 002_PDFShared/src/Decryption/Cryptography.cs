// Part of the licence library the program calls (its maker's, not in the tree), written from its
// callers. The engines' licence keys it decrypted are not part of this project; the engines run
// without one, so nothing is decrypted and no key is handed on.
using System;
using System.Globalization;

namespace Decryption
{
    public static class ClientData
    {
        public const string BarCodeLicenseKey = "";
        public const string ProductDecryptionKey = "";
    }

    public static class Cryptography
    {
        /// <summary>
        /// Two hex digits a byte; text that is not hex gives no bytes.
        /// </summary>
        public static byte[] GetBytesFromHexString(string hex)
        {
            hex = hex ?? string.Empty;
            if (hex.Length % 2 != 0)
                return new byte[0];
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                if (!byte.TryParse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                    return new byte[0];
            return bytes;
        }

        /// <summary>
        /// Gives no key: the encrypted keys and their passwords are not part of this project.
        /// </summary>
        public static string DecryptFromByteArray(byte[] data, string password)
        {
            return string.Empty;
        }
    }
}
