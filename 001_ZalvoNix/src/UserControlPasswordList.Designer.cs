using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class UserControlPasswordList : UserControl, IOptionsPage
{
	private IContainer components;

	private TableLayoutPanel tableLayoutPanel;

	private Label infoLabel;

	private Label passwordLabel;

	private TextBox passwordTextBox;

	private PDFShared.Classes.PasswordMigrationHelper.PasswordField passwordField = PDFShared.Classes.PasswordMigrationHelper.PasswordField.None;

	public UserControlPasswordList()
	{
		InitializeComponent();
	}

	public void Save(PDFShared.Classes._Options.Options options)
	{
		PDFShared.Classes.PasswordManager passwordManager = options.PasswordList.PasswordManager;
		if (passwordField.KeepsReference(passwordTextBox.Text))
		{
			passwordManager.Password = passwordField.Stored;
			passwordManager.CredentialTarget = passwordField.Target;
		}
		else
		{
			passwordManager.Password = PDFShared.Classes.PasswordManager.GetPasswordEncrypted(passwordTextBox.Text);
		}
	}

	public bool IsValid()
	{
		return true;
	}

	public void Load(PDFShared.Classes._Options.Options options)
	{
		passwordField = PDFShared.Classes.PasswordMigrationHelper.PasswordField.ForPasswordList(options.PasswordList.PasswordManager);
		passwordTextBox.Text = passwordField.Text;
		passwordTextBox.PlaceholderText = (passwordField.IsMissing ? LocalizedStrings.GetPasswordMissingHint() : string.Empty);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(UserControlPasswordList));
		tableLayoutPanel = new TableLayoutPanel();
		passwordLabel = new Label();
		passwordTextBox = new TextBox();
		infoLabel = new Label();
		tableLayoutPanel.SuspendLayout();
		SuspendLayout();
		componentResourceManager.ApplyResources(tableLayoutPanel, StringTable.Get(25368598));
		tableLayoutPanel.Controls.Add(passwordLabel, 0, 0);
		tableLayoutPanel.Controls.Add(passwordTextBox, 0, 1);
		tableLayoutPanel.Name = StringTable.Get(25368598);
		componentResourceManager.ApplyResources(passwordLabel, StringTable.Get(25356110));
		passwordLabel.Name = StringTable.Get(25356110);
		componentResourceManager.ApplyResources(passwordTextBox, StringTable.Get(25407623));
		passwordTextBox.Name = StringTable.Get(25407623);
		infoLabel.BackColor = Color.FromArgb(240, 240, 240);
		componentResourceManager.ApplyResources(infoLabel, StringTable.Get(25409820));
		infoLabel.ForeColor = Color.DimGray;
		infoLabel.Name = StringTable.Get(25409820);
		componentResourceManager.ApplyResources(this, StringTable.Get(25354493));
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.Window;
		Controls.Add(infoLabel);
		Controls.Add(tableLayoutPanel);
		Name = StringTable.Get(25407730);
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		ResumeLayout(false);
	}
}
