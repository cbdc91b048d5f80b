/*
 * Moves the passwords held in the options between encrypted text inside the options and entries in
 * the credential vault, following the selected storage mode, and reports what happened.
 * ApplyStorageMode gathers the passwords of the two send settings (when present) and of the
 * password list as delegate-based entries. It rewrites each one in place through
 * DispatchPasswordField and collects counts, owner labels and no-longer-needed vault targets into
 * a StorageResult. That pass deletes no vault entry; DeleteObsoleteCredentials does that
 * afterwards from the result. The remaining helpers check, read and label vault-backed values, and
 * PasswordField holds either a readable password or the raw stored value whose vault entry could
 * not be read.
 */
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    public static class PasswordMigrationHelper
    {
        /// <summary>
        /// Kept apart from ApplyStorageMode so the caller chooses when the collected targets are
        /// removed. A null result or an empty list deletes nothing.
        /// </summary>
        public static void DeleteObsoleteCredentials(StorageResult result)
        {
            foreach (string target in result?.ObsoleteCredentialTargets ?? new List<string>())
                CredentialManagerHelper.DeleteCredential(target);
        }

        public static StorageResult ApplyStorageMode(Options options)
        {
            StorageResult result = new StorageResult();
            // A missing General section counts as not using the vault, so every field is then
            // written back as encrypted text.
            bool usesVault = options.General?.PasswordStorageMode == PasswordStorageModes.WindowsCredentialManager;

            List<PasswordEntry> fields = CollectPasswordFields(options);

            // Each dispatch writes straight into the options objects through the entry's
            // delegates, so the options are changed once this loop ends.
            foreach (PasswordEntry field in fields)
                DispatchPasswordField(field, usesVault, result);

            // These are the fixed legacy targets that predate the install-scoped names built by
            // InstallScopedTarget.
            string[] knownGenericPasswordTargets = { CredentialManagerHelper.LegacySMTPPasswordTarget, CredentialManagerHelper.LegacySMIMEPasswordTarget, CredentialManagerHelper.LegacyPasswordListTarget };
            for (int i = 0; i < knownGenericPasswordTargets.Length; i++)
            {
                string knownGenericPasswordTarget = knownGenericPasswordTargets[i];
                // This runs after the dispatch loop, so ResolvePreviousTarget sees the rewritten
                // fields. A field moved to its scoped target no longer points at the legacy one,
                // which then becomes obsolete. A field left untouched because its legacy entry
                // could not be read still points there, which keeps that entry alive.
                if (!fields.Any(f => ResolvePreviousTarget(f) == knownGenericPasswordTarget))
                    result.ObsoleteCredentialTargets.Add(knownGenericPasswordTarget);
            }

            return result;
        }

        public static int GetPasswordsInVaultCount(Options options)
        {
            // Counts only fields whose stored value is the vault marker and whose resolved target
            // exists in the vault. A marker with no recorded target and no legacy target resolves
            // to null and is not counted.
            return CollectPasswordFields(options).Count(f =>
            {
                string target = ResolvePreviousTarget(f);
                return target != null && CredentialManagerHelper.CredentialExists(target);
            });
        }

        internal static bool IsMissingInVault(string storedPassword, string credentialTarget, string defaultTarget)
        {
            // Only the marker value refers to the vault; any other text, including empty, is never
            // reported as missing here. An empty credentialTarget falls back to defaultTarget
            // before the lookup.
            if (storedPassword == SendSettings.cCredentialManagerPlaceholder)
                return !CredentialManagerHelper.CredentialExists(string.IsNullOrEmpty(credentialTarget) ? defaultTarget : credentialTarget);
            return false;
        }

        /// <summary>
        /// True when the stored value cannot be used as it is: empty, or the vault marker with no
        /// vault entry behind it.
        /// </summary>
        internal static bool IsLegacyOrEmptyValue(string storedPassword, string credentialTarget, string defaultTarget)
        {
            return string.IsNullOrEmpty(storedPassword) || IsMissingInVault(storedPassword, credentialTarget, defaultTarget);
        }

        internal static bool TryReadStoredPassword(string credentialTarget, out string password, out string userText)
        {
            // Both out values are set on every path: on success password is never null and
            // userText stays null; on failure password is empty and userText holds the message
            // that was also logged.
            userText = null;
            // A null or empty target skips the vault lookup entirely and goes straight to the
            // failure path.
            if (!string.IsNullOrEmpty(credentialTarget)
                && CredentialManagerHelper.TryGetPassword(credentialTarget, out password))
            {
                if (password == null)
                    password = string.Empty;
                return true;
            }

            password = string.Empty;
            // The message names the owning password through CredentialOwner and the current
            // account name.
            userText = string.Format(SharedGlobalStrings.KennwortNichtImWindowsTresor, CredentialOwner(credentialTarget), ServiceDriveLetters.GetCurrentAccountName());
            ErrorLog.Instance.Add(new ErrorLogItem(new Exception(userText), "ReadCredentialManagerGeneric"));
            return false;
        }

        /// <summary>
        /// Turns a target into a display label. An install-scoped name such as PasswordListTarget +
        /// "-" + key is first cut back to PasswordListTarget, then matched to the password-list
        /// label. Legacy targets match directly. Anything unknown is returned unchanged, with null
        /// becoming empty.
        /// </summary>
        internal static string CredentialOwner(string credentialTarget)
        {
            string t = credentialTarget ?? string.Empty;
            string[] targets = {
                CredentialManagerHelper.FreefaxSMTPPasswordTarget,
                CredentialManagerHelper.FreefaxSMIMEPasswordTarget,
                CredentialManagerHelper.FreefaxSMTPCertificatePasswordTarget,
                CredentialManagerHelper.FreefaxSMIMECertificatePasswordTarget,
                CredentialManagerHelper.PasswordListTarget,
            };
            // Only the current base targets are checked for the "-" suffix, and the first prefix
            // that matches wins.
            foreach (var target in targets)
                if (t.StartsWith(target + "-", StringComparison.Ordinal))
                {
                    t = target;
                    break;
                }
            switch (t)
            {
                case CredentialManagerHelper.FreefaxSMTPPasswordTarget: return SharedGlobalStrings.KennwortEMailKontoBenachrichtigungen;
                case CredentialManagerHelper.FreefaxSMIMEPasswordTarget: return SharedGlobalStrings.KennwortSMIMEBenachrichtigungen;
                case CredentialManagerHelper.FreefaxSMTPCertificatePasswordTarget:
                case CredentialManagerHelper.LegacySMTPPasswordTarget: return SharedGlobalStrings.KennwortEMailKontoDateiversand;
                case CredentialManagerHelper.FreefaxSMIMECertificatePasswordTarget:
                case CredentialManagerHelper.LegacySMIMEPasswordTarget: return SharedGlobalStrings.KennwortSMIMEDateiversand;
                case CredentialManagerHelper.PasswordListTarget:
                case CredentialManagerHelper.LegacyPasswordListTarget: return SharedGlobalStrings.KennwortGlobalePasswortliste;
                default: return credentialTarget ?? string.Empty;
            }
        }

        /// <summary>
        /// Appends "-" and the key returned for the app data directory. The same base target
        /// therefore maps to a different vault entry for each data directory key.
        /// </summary>
        internal static string InstallScopedTarget(string target)
        {
            return target + "-" + ProcessingSingleInstanceLock.GetDataDirectoryKey(AppData.GetAppDataDirectory());
        }

        private static void DispatchPasswordField(PasswordEntry passwordField, bool vaultEnabled, StorageResult result)
        {
            // A null stored value is treated like an empty one for the rest of the dispatch.
            string passwordText = passwordField.ReadPassword();
            if (passwordText == null)
                passwordText = string.Empty;
            string vaultPassword;
            // Non-null only when the field currently holds the vault marker; otherwise the field
            // text is the encrypted password itself.
            string previousTarget = ResolvePreviousTarget(passwordField);
            string newTarget = InstallScopedTarget(passwordField.TargetName);

            if (previousTarget != null)
            {
                // Fast path: the vault is wanted and the value already sits under this install's
                // scoped target, so nothing is rewritten. A legacy or otherwise different target
                // falls through, is read, and is saved again under newTarget below.
                if (vaultEnabled && previousTarget == newTarget && CredentialManagerHelper.CredentialExists(newTarget))
                {
                    result.SetInVault(result.InVault + 1);
                    return;
                }
                // The field is left exactly as it was, marker and target included, and only its
                // owner label is reported. The value therefore stays recoverable on a later run.
                if (!CredentialManagerHelper.TryGetPassword(previousTarget, out vaultPassword))
                {
                    result.Missing.Add(CredentialOwner(passwordField.TargetName));
                    return;
                }

                if (vaultPassword == null)
                    vaultPassword = string.Empty;
            }
            else
                vaultPassword = passwordField.DecryptPassword(passwordText) ?? string.Empty;

            // An empty password is never put into the vault. In vault mode it falls through to the
            // plain branch and is stored as empty text.
            if (vaultEnabled && vaultPassword != string.Empty)
            {
                // Success replaces the field text with the marker and records the scoped target.
                // Failure keeps the password usable by writing it back encrypted and clearing the
                // target.
                if (CredentialManagerHelper.SaveCredential(newTarget, vaultPassword, passwordField.UserName))
                {
                    passwordField.WritePassword(SendSettings.cCredentialManagerPlaceholder);
                    passwordField.WriteTargetName(newTarget);
                    result.SetInVault(result.InVault + 1);
                }
                else
                {
                    result.NotStored.Add(CredentialOwner(passwordField.TargetName));
                    passwordField.WritePassword(passwordField.ProtectPassword(vaultPassword));
                    passwordField.WriteTargetName(null);
                }
                return;
            }

            // Empty stays empty rather than being encrypted. The scoped target is queued for
            // deletion because the field no longer refers to it.
            passwordField.WritePassword(vaultPassword == string.Empty ? string.Empty : passwordField.ProtectPassword(vaultPassword));
            passwordField.WriteTargetName(null);
            result.ObsoleteCredentialTargets.Add(newTarget);
        }

        private static string ResolvePreviousTarget(PasswordEntry passwordField)
        {
            // Any value other than the marker means the field has no vault entry behind it.
            if (passwordField.ReadPassword() != SendSettings.cCredentialManagerPlaceholder)
                return null;
            string inputTarget = passwordField.InputTargetName();
            if (!string.IsNullOrEmpty(inputTarget))
                return inputTarget;
            // Used when the marker is present but no target was recorded; this is null for the
            // notification fields, which have no legacy target.
            return passwordField.LegacyTargetName;
        }

        private static List<PasswordEntry> CollectPasswordFields(Options options)
        {
            PasswordManagerField passwordManagerField = new PasswordManagerField();
            List<PasswordEntry> fields = new List<PasswordEntry>();
            // Notifications have no legacy targets, so a marker there without a recorded target
            // cannot be resolved.
            CollectSendSettingFields(fields, options.Notifications, CredentialManagerHelper.FreefaxSMTPPasswordTarget, CredentialManagerHelper.FreefaxSMIMEPasswordTarget, null, null);
            CollectSendSettingFields(fields, options.Transmissions, CredentialManagerHelper.FreefaxSMTPCertificatePasswordTarget, CredentialManagerHelper.FreefaxSMIMECertificatePasswordTarget, CredentialManagerHelper.LegacySMTPPasswordTarget, CredentialManagerHelper.LegacySMIMEPasswordTarget);
            // The password list is added only when the options hold a password manager; the
            // wrapper then reads and writes that same object.
            passwordManagerField.PasswordManager = options.PasswordList?.PasswordManager;
            if (passwordManagerField.PasswordManager != null)
                fields.Add(new PasswordEntry
                {
                    TargetName = CredentialManagerHelper.PasswordListTarget,
                    LegacyTargetName = CredentialManagerHelper.LegacyPasswordListTarget,
                    ReadPassword = passwordManagerField.ReadPassword,
                    WritePassword = passwordManagerField.WritePassword,
                    InputTargetName = passwordManagerField.ReadCredentialTarget,
                    WriteTargetName = passwordManagerField.WriteCredentialTarget,
                    DecryptPassword = stored => new PasswordManager { Password = stored }.GetPasswordDecrypted(),
                    ProtectPassword = PasswordManager.GetPasswordEncrypted
                });
            return fields;
        }

        /// <summary>
        /// Adds two entries per send settings object, one for the account password and one for the
        /// S/MIME certificate password, or none when settings is null. Only the account-password
        /// entry carries a user name for the vault.
        /// </summary>
        private static void CollectSendSettingFields(List<PasswordEntry> fields, SendSettings settings, string passwordTarget, string certificateTarget, string fallbackPasswordTarget, string fallbackCertificateTarget)
        {
            SendSettingField sendSettingField = new SendSettingField();
            sendSettingField.SendSettings = settings;
            if (sendSettingField.SendSettings == null)
                return;
            fields.Add(new PasswordEntry
            {
                TargetName = passwordTarget,
                LegacyTargetName = fallbackPasswordTarget,
                UserName = sendSettingField.SendSettings.UserName,
                ReadPassword = sendSettingField.ReadPassword,
                WritePassword = sendSettingField.WritePassword,
                InputTargetName = sendSettingField.ReadCredentialTarget,
                WriteTargetName = sendSettingField.WriteCredentialTarget,
                DecryptPassword = stored => SendSettings.GetPasswordDecrypted(stored),
                ProtectPassword = SendSettings.GetPasswordEncrypted
            });
            fields.Add(new PasswordEntry
            {
                TargetName = certificateTarget,
                LegacyTargetName = fallbackCertificateTarget,
                ReadPassword = sendSettingField.ReadCertificatePassword,
                WritePassword = sendSettingField.WriteCertificatePassword,
                InputTargetName = sendSettingField.ReadCertificateCredentialTarget,
                WriteTargetName = sendSettingField.WriteCertificateCredentialTarget,
                DecryptPassword = stored => SendSettings.GetPasswordDecrypted(stored),
                ProtectPassword = SendSettings.GetPasswordEncrypted
            });
        }

        /// <summary>
        /// Outcome of one ApplyStorageMode pass. NotStored and Missing hold owner labels from
        /// CredentialOwner, not raw targets, while ObsoleteCredentialTargets holds vault target
        /// names for DeleteObsoleteCredentials.
        /// </summary>
        public sealed class StorageResult
        {
            private int inVault;
            private readonly List<string> notStored = new List<string>();
            private readonly List<string> missing = new List<string>();
            private readonly List<string> obsoleteCredentialTargets = new List<string>();

            public StorageResult()
            {
            }

            public int InVault
            {
                get { return inVault; }
            }

            /// <summary>
            /// Only this assembly changes the count; ApplyStorageMode raises it by one per field
            /// that ends up in the vault.
            /// </summary>
            internal void SetInVault(int value)
            {
                inVault = value;
            }

            public List<string> NotStored
            {
                get { return notStored; }
            }

            public List<string> Missing
            {
                get { return missing; }
            }

            internal List<string> ObsoleteCredentialTargets
            {
                get { return obsoleteCredentialTargets; }
            }
        }

        /// <summary>
        /// Lets DispatchPasswordField treat all password kinds the same way: TargetName is the
        /// unscoped base target, and the delegates read and write the live options values and
        /// convert between stored and plain text.
        /// </summary>
        private sealed class PasswordEntry
        {
            public string TargetName;
            public string LegacyTargetName;
            public string UserName;
            public Func<string> ReadPassword;
            public Action<string> WritePassword;
            public Func<string> InputTargetName;
            public Action<string> WriteTargetName;
            public Func<string, string> DecryptPassword;
            public Func<string, string> ProtectPassword;
        }

        /// <summary>
        /// Holds the options' password manager so the delegate methods bound to it always act on
        /// that live object.
        /// </summary>
        private sealed class PasswordManagerField
        {
            public PasswordManager PasswordManager;

            public string ReadPassword()
            {
                return PasswordManager.Password;
            }

            public void WritePassword(string value)
            {
                PasswordManager.Password = value;
            }

            public string ReadCredentialTarget()
            {
                return PasswordManager.CredentialTarget;
            }

            public void WriteCredentialTarget(string value)
            {
                PasswordManager.CredentialTarget = value;
            }
        }

        /// <summary>
        /// Holds the send settings so the account and certificate delegates of both entries act on
        /// the same live object.
        /// </summary>
        private sealed class SendSettingField
        {
            public SendSettings SendSettings;

            public string ReadPassword()
            {
                return SendSettings.Password;
            }

            public void WritePassword(string value)
            {
                SendSettings.Password = value;
            }

            public string ReadCredentialTarget()
            {
                return SendSettings.CredentialTarget;
            }

            public void WriteCredentialTarget(string value)
            {
                SendSettings.CredentialTarget = value;
            }

            public string ReadCertificatePassword()
            {
                return SendSettings.SMIMECertificatePassword;
            }

            public void WriteCertificatePassword(string value)
            {
                SendSettings.SMIMECertificatePassword = value;
            }

            public string ReadCertificateCredentialTarget()
            {
                return SendSettings.SMIMECredentialTarget;
            }

            public void WriteCertificateCredentialTarget(string value)
            {
                SendSettings.SMIMECredentialTarget = value;
            }
        }

        /// <summary>
        /// Either a readable password in Text, or, when IsMissing is set, an empty Text plus the
        /// raw stored value and target that could not be resolved.
        /// </summary>
        public sealed class PasswordField
        {
            private readonly string text;
            private readonly bool isMissing;
            private readonly string stored;
            private readonly string target;

            private PasswordField(string value)
            {
                text = value ?? string.Empty;
            }

            /// <summary>
            /// Used only when reading failed; the original stored value and target are kept
            /// unchanged for the caller.
            /// </summary>
            private PasswordField(string stored, string target)
            {
                text = string.Empty;
                this.isMissing = true;
                this.stored = stored;
                this.target = target;
            }

            /// <summary>
            /// Empty, not missing, and carrying no stored value or target.
            /// </summary>
            public static readonly PasswordField None = new PasswordField(string.Empty);

            public string Text
            {
                get { return text; }
            }

            public bool IsMissing
            {
                get { return isMissing; }
            }

            public string Stored
            {
                get { return stored; }
            }

            public string Target
            {
                get { return target; }
            }

            public static PasswordField ForPassword(SendSettings settings)
            {
                // When the vault read fails, the settings' own stored password and target are kept
                // instead of the unreadable result.
                if (!settings.TryGetPassword(out string password, out string credentialTarget))
                    return new PasswordField(settings.Password, settings.CredentialTarget);
                return new PasswordField(password);
            }

            public static PasswordField ForSMIMECertificatePassword(SendSettings settings)
            {
                if (!settings.TryGetSMIMECertificatePassword(out string password, out string credentialTarget))
                    return new PasswordField(settings.SMIMECertificatePassword, settings.SMIMECredentialTarget);
                return new PasswordField(password);
            }

            public static PasswordField ForPasswordList(PasswordManager passwordManager)
            {
                // The password list follows the same rule, keeping its raw stored password and
                // target when decryption fails.
                if (!passwordManager.TryGetPasswordDecrypted(out string password))
                    return new PasswordField(passwordManager.Password, passwordManager.CredentialTarget);
                return new PasswordField(password);
            }

            /// <summary>
            /// True only for a missing field whose new text is null or empty; a non-empty text or a
            /// field that was read successfully gives false.
            /// </summary>
            public bool KeepsReference(string text)
            {
                return IsMissing && string.IsNullOrEmpty(text);
            }
        }
    }
}
