using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PDFShared.Classes
{
    /// <summary>
    /// Keeps passwords as generic credentials of the current user in the Windows Credential
    /// Manager (advapi32 CredWrite/CredRead/CredDelete). Where the store is missing (not Windows),
    /// IsAvailable is false and every other call fails.
    /// </summary>
    public static class CredentialManagerHelper
    {
        // Target names of the passwords the options keep in the store.
        public const string FreefaxSMTPPasswordTarget = "ZalvoNix/Notifications/SMTP";
        public const string FreefaxSMIMEPasswordTarget = "ZalvoNix/Notifications/SMIME";
        public const string FreefaxSMTPCertificatePasswordTarget = "ZalvoNix/Transmissions/SMTPCertificate";
        public const string FreefaxSMIMECertificatePasswordTarget = "ZalvoNix/Transmissions/SMIMECertificate";
        public const string PasswordListTarget = "ZalvoNix/PasswordList";

        // Targets used before the passwords were kept per settings section.
        public const string LegacySMTPPasswordTarget = "ZalvoNix/SMTP";
        public const string LegacySMIMEPasswordTarget = "ZalvoNix/SMIME";
        public const string LegacyPasswordListTarget = "ZalvoNix/Passwords";

        private const int CRED_TYPE_GENERIC = 1;
        private const int CRED_PERSIST_LOCAL_MACHINE = 2;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct CREDENTIAL
        {
            public int Flags;
            public int Type;
            public string TargetName;
            public string Comment;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
            public int CredentialBlobSize;
            public IntPtr CredentialBlob;
            public int Persist;
            public int AttributeCount;
            public IntPtr Attributes;
            public string TargetAlias;
            public string UserName;
        }

        [DllImport("advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredWrite(ref CREDENTIAL credential, int flags);

        [DllImport("advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredRead(string target, int type, int flags, out IntPtr credential);

        [DllImport("advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredDelete(string target, int type, int flags);

        [DllImport("advapi32.dll")]
        private static extern void CredFree(IntPtr buffer);

        /// <summary>
        /// True when the store answers; reading a target that does not exist is enough to tell.
        /// </summary>
        public static bool IsAvailable()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return false;

            try
            {
                if (CredRead(PasswordListTarget, CRED_TYPE_GENERIC, 0, out IntPtr credential))
                    CredFree(credential);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Saves or replaces the password of the target. False when the store refused it.
        /// </summary>
        public static bool SaveCredential(string target, string password, string userName)
        {
            if (!IsAvailable())
                return false;

            byte[] blob = Encoding.Unicode.GetBytes(password ?? string.Empty);
            IntPtr blobPointer = Marshal.AllocHGlobal(Math.Max(blob.Length, 1));
            try
            {
                Marshal.Copy(blob, 0, blobPointer, blob.Length);
                var credential = new CREDENTIAL
                {
                    Type = CRED_TYPE_GENERIC,
                    TargetName = target,
                    CredentialBlobSize = blob.Length,
                    CredentialBlob = blobPointer,
                    Persist = CRED_PERSIST_LOCAL_MACHINE,
                    UserName = userName ?? Environment.UserName
                };
                return CredWrite(ref credential, 0);
            }
            finally
            {
                Marshal.FreeHGlobal(blobPointer);
            }
        }

        public static bool TryGetPassword(string target, out string password)
        {
            password = null;
            if (string.IsNullOrEmpty(target) || !IsAvailable() || !CredRead(target, CRED_TYPE_GENERIC, 0, out IntPtr pointer))
                return false;

            try
            {
                var credential = (CREDENTIAL)Marshal.PtrToStructure(pointer, typeof(CREDENTIAL));
                password = credential.CredentialBlobSize > 0
                    ? Marshal.PtrToStringUni(credential.CredentialBlob, credential.CredentialBlobSize / 2)
                    : string.Empty;
                return true;
            }
            finally
            {
                CredFree(pointer);
            }
        }

        public static bool CredentialExists(string target)
        {
            return TryGetPassword(target, out _);
        }

        public static bool DeleteCredential(string target)
        {
            return !string.IsNullOrEmpty(target) && IsAvailable() && CredDelete(target, CRED_TYPE_GENERIC, 0);
        }
    }
}
