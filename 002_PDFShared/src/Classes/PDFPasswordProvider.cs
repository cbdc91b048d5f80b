/*
 * Keeps one shared pool of candidate passwords. Profile passwords stay for the run, while per-file
 * passwords are cleared by ResetPasswords. Entries from the options password list are merged in on
 * each GetPasswordManagers call. Entries are deduplicated by their decrypted text, and empty
 * passwords are never stored.
 */
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    public class PDFPasswordProvider
    {
        /// <summary>
        /// Both sets live on this instance, so passwords added by any caller are seen by every
        /// later GetPasswordManagers call.
        /// </summary>
        public static readonly PDFPasswordProvider Instance = new PDFPasswordProvider();

        /// <summary>
        /// Forgets the passwords a file's tasks gave it, before the next file; the profiles' passwords
        /// are added once for the run and stay.
        /// </summary>
        public void ResetPasswords()
        {
            _passwordManagersFromPdfFile.Clear();
        }

        public void AddProfilePasswordManager(PasswordManager passwordManager)
        {
            passwordManager.GetPasswordDecrypted();

            // Duplicates are judged by decrypted text, not by the set, so two managers holding the
            // same password are kept once.
            if (!string.IsNullOrEmpty(passwordManager.GetPasswordDecrypted()))
                if (!_passwordManagersFromProfile.Any(c => c.GetPasswordDecrypted() == passwordManager.GetPasswordDecrypted()))
                    _passwordManagersFromProfile.Add(passwordManager);
        }

        private HashSet<PasswordManager> _passwordManagersFromProfile = new HashSet<PasswordManager>();

        public void AddFileProtectionPasswordManager(PasswordManager passwordManager)
        {
            passwordManager.GetPasswordDecrypted();

            if (!string.IsNullOrEmpty(passwordManager.GetPasswordDecrypted()))
                if (!_passwordManagersFromPdfFile.Any(c => c.GetPasswordDecrypted() == passwordManager.GetPasswordDecrypted()))
                    _passwordManagersFromPdfFile.Add(passwordManager);
        }

        private HashSet<PasswordManager> _passwordManagersFromPdfFile = new HashSet<PasswordManager>();

        /// <summary>
        /// Builds a new list on each call: profile passwords first, then file passwords, then list
        /// entries whose text is not already present. The stored sets are not changed by editing
        /// the result.
        /// </summary>
        public List<PasswordManager> GetPasswordManagers()
        {
            var result = new List<PasswordManager>(_passwordManagersFromProfile);
            result.AddRange(_passwordManagersFromPdfFile);

            foreach (var password in Classes._Data.ListReader.GetTextAsStringList(Classes._Options.Options.Instance.PasswordList.PasswordManager.GetPasswordDecrypted(), false))
            {
                var passwordManager = new PasswordManager()
                {
                    Password = PasswordManager.GetPasswordEncrypted(password)
                };

                if (!result.Any(c => c.GetPasswordDecrypted() == password))
                    result.Add(passwordManager);
            }

            return result;
        }
    }
}
