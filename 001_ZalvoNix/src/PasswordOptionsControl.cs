/*
 * Edits the password held by the options' password manager. Add shows the value from
 * GetPasswordDecrypted in the text box, and Save stores what GetPasswordEncrypted returns for the
 * box's text.
 */
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Options;

public sealed partial class PasswordOptionsControl : UserControl, IOptionsCollection
{
    #region Constructor
                     
    public PasswordOptionsControl()
    {
        InitializeComponent();
    }

    #endregion

    #region Methods

    public void Save(Options options)
    {
        options.PasswordList.PasswordManager.Password = PasswordManager.GetPasswordEncrypted(passwordTextBox.Text);
    }
    
    public bool Validate()
    {                
        // Any text, including an empty box, is accepted.
        return true;
    }

    public void Add(Options options)
    {
        passwordTextBox.Text = options.PasswordList.PasswordManager.GetPasswordDecrypted();
    }

    #endregion
}
