/*
 * Wraps one PasswordManager, created with the object, so the property is never null unless a
 * caller sets it to null.
 */
namespace PDFShared.Classes._Options
{
    public class OptionsPasswordList
    {
        private PasswordManager _PasswordManager = new PasswordManager();

        public OptionsPasswordList()
        {
        }

        public PasswordManager PasswordManager
        {
            get { return _PasswordManager; }
            set { _PasswordManager = value; }
        }
    }
}
