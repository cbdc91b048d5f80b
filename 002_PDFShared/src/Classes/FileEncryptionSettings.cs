/*
 * Holds a task's file encryption options: whether to encrypt, where the password comes from, the
 * stored password and the rule that supplies a dynamic one.
 */
namespace PDFShared.Classes
{
    public class FileEncryptionSettings
    {
        private bool _encrypt;
        private PasswordTypes _passwordType;
        private PasswordManager _passwordManager = new PasswordManager();
        private RuleInfo _ruleInfo = new RuleInfo();

        public FileEncryptionSettings()
        {
        }

        public bool Encrypt { get => _encrypt; set => _encrypt = value; }
        public PasswordTypes PasswordType { get => _passwordType; set => _passwordType = value; }
        public PasswordManager PasswordManager { get => _passwordManager; set => _passwordManager = value; }
        public RuleInfo RuleInfo { get => _ruleInfo; set => _ruleInfo = value; }

        /// <summary>
        /// Static uses the decrypted password from PasswordManager; Dynamic uses the value
        /// extracted by the rule named in RuleInfo.
        /// </summary>
        public enum PasswordTypes
        {
            Static,
            Dynamic
        }
    }
}
