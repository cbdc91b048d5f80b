// The drafts window asks for a PDF's password through this form (it is the password request form) by another name.
global using PasswordPromptForm = InputForm;

public sealed partial class InputForm
{
		public string GetPassword() { return GetValue(); }
}
