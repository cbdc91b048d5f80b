/*
 * Keeps one password either AES-encrypted in Password or in the Windows Credential Manager under
 * CredentialTarget, with Password then holding a marker constant. IsStoredInCredentialManager
 * tells the two forms apart, and the read paths (TryGetPasswordDecrypted, HasPassword) branch on
 * it. SetPassword picks the form from the configured storage mode and falls back to encryption if
 * the credential cannot be saved. MigrateToCredentialManager and MigrateToConfig move an existing
 * password between the two forms.
 */
using PDFShared.Classes;
using System;

namespace PDFShared.Classes
{
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class PasswordManager
    {
        private string _password;
        private string _credentialTarget;

        public PasswordManager()
        {
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string CredentialTarget
        {
            get { return _credentialTarget; }
            set { _credentialTarget = value; }
        }

        /// <summary>
        /// Static so callers can encrypt without an instance; the fixed key from AppConstants is
        /// the same one decryption uses.
        /// </summary>
        public static string GetPasswordEncrypted(string password)
        {
            return AESEncryption.Encrypt(password, AppConstants.AES256_ENCRYPTION_KEY);
        }

        /// <summary>
        /// Discards the success flag and returns whatever the out value holds.
        /// </summary>
        public string GetPasswordDecrypted()
        {
            string result;
            TryGetPasswordDecrypted(out result);
            return result;
        }

        public bool TryGetPasswordDecrypted(out string password)
        {
            // Credential-store path: the value comes from PasswordMigrationHelper, and its error
            // text is dropped.
            if (IsStoredInCredentialManager())
            {
                string error;
                return PasswordMigrationHelper.TryReadStoredPassword(CredentialTarget, out password, out error);
            }

            // Empty is the result for an unset password, so Password "" yields "" and true; if
            // decryption throws, the exception is logged and the result stays empty.
            password = string.Empty;

            if (string.IsNullOrEmpty(Password))
            {
                return true;
            }

            try
            {
                password = AESEncryption.Decrypt(Password, AppConstants.AES256_ENCRYPTION_KEY);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

                return true;
            }

            return true;
        }

        public void SetPassword(string plainPassword, string credentialTarget = null)
        {
            var storageMode = GetPasswordStorageMode();

            // The credential store is used only when the mode is WindowsCredentialManager and a
            // target is given; otherwise the password is encrypted into Password and
            // CredentialTarget is cleared.
            if (storageMode == _Options.PasswordStorageModes.WindowsCredentialManager && !string.IsNullOrEmpty(credentialTarget))
            {
                CredentialTarget = credentialTarget;

                if (!string.IsNullOrEmpty(plainPassword))
                {
                    if (CredentialManagerHelper.SaveCredential(credentialTarget, plainPassword, null))
                    {
                        Password = AppConstants.PASSWORD_STORED_IN_CRED_MGR;
                    }
                    else
                    {
                        // Saving failed, so this falls back to config storage and clears the
                        // target so IsStoredInCredentialManager reports false.
                        Password = GetPasswordEncrypted(plainPassword);
                        CredentialTarget = null;
                    }
                }
                else
                {
                    // An empty password removes any stored credential, but the target is kept.
                    CredentialManagerHelper.DeleteCredential(credentialTarget);
                    Password = string.Empty;
                }
            }
            else
            {
                Password = string.IsNullOrEmpty(plainPassword) ? string.Empty : GetPasswordEncrypted(plainPassword);
                CredentialTarget = null;
            }
        }

        /// <summary>
        /// Computed and may query the credential store, so it is kept out of JSON.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool HasPassword
        {
            get
            {
                if (IsStoredInCredentialManager())
                {
                    return CredentialManagerHelper.CredentialExists(CredentialTarget);
                }
                return !string.IsNullOrEmpty(Password);
            }
        }

        public bool IsStoredInCredentialManager()
        {
            // Both parts are required: the marker without a target counts as config storage.
            return Password == AppConstants.PASSWORD_STORED_IN_CRED_MGR && !string.IsNullOrEmpty(CredentialTarget);
        }

        public bool MigrateToCredentialManager(string credentialTarget)
        {
            if (string.IsNullOrEmpty(credentialTarget)) return false;

            // Already in the store: only the target name changes, and the credential is not copied
            // to the new target.
            if (IsStoredInCredentialManager())
            {
                CredentialTarget = credentialTarget;
                return true;
            }

            var plainPassword = GetPasswordDecrypted();

            if (!string.IsNullOrEmpty(plainPassword))
            {
                if (CredentialManagerHelper.SaveCredential(credentialTarget, plainPassword, null))
                {
                    Password = AppConstants.PASSWORD_STORED_IN_CRED_MGR;
                    CredentialTarget = credentialTarget;
                    return true;
                }
            }
            else
            {
                // Nothing to move: the target is recorded with an empty Password, which
                // IsStoredInCredentialManager treats as not stored because Password is not the
                // marker.
                CredentialTarget = credentialTarget;
                Password = string.Empty;
                return true;
            }

            // Reached only when saving the credential failed, leaving Password and
            // CredentialTarget unchanged.
            return false;
        }

        public bool MigrateToConfig()
        {
            if (!IsStoredInCredentialManager())
                return true;

            // The credential is read, deleted, then re-encrypted into Password; if the read fails,
            // the password is cleared instead, so the method returns true in every case.
            if (CredentialManagerHelper.TryGetPassword(CredentialTarget, out var plainPassword))
            {
                CredentialManagerHelper.DeleteCredential(CredentialTarget);
                Password = string.IsNullOrEmpty(plainPassword) ? string.Empty : GetPasswordEncrypted(plainPassword);
                CredentialTarget = null;
                return true;
            }

            Password = string.Empty;
            CredentialTarget = null;
            return true;
        }

        public void DeleteFromCredentialManager()
        {
            if (!string.IsNullOrEmpty(CredentialTarget))
            {
                CredentialManagerHelper.DeleteCredential(CredentialTarget);
            }
        }

        private static _Options.PasswordStorageModes GetPasswordStorageMode()
        {
            try
            {
                // Missing options or General yield the enum's default value, while an exception
                // yields EncryptedInConfig.
                return _Options.Options.Instance?.General?.PasswordStorageMode ?? default(_Options.PasswordStorageModes);
            }
            catch
            {
                return _Options.PasswordStorageModes.EncryptedInConfig;
            }
        }
    }
}
