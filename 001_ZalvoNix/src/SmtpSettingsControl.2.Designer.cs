using PDFShared.Classes;
using PDFShared.Classes._Options;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

public sealed partial class SmtpSettingsControl
{
	private IContainer components;
	private ColorDialog colorDialog;
	private TableLayoutPanel tableLayoutPanelMain;
	private Button buttonSendTest;
	private Label labelPassword;
	private TextBox textBoxUserName;
	private Label labelUserName;
	private Label labelPort;
	private Label labelHost;
	private TextBox textBoxHost;
	private NumericUpDown numericUpDownPort;
	private TextBox textBoxPassword;
	private TextBox textBoxSenderEmailAddress;
	private Label labelSenderName;
	private Label labelSenderEmailAddress;
	private TextBox textBoxSenderName;
	private CheckBox checkBoxPauseAfterSending;
	private TableLayoutPanel tableLayoutPanelPause;
	private NumericUpDown numericUpDownPauseSeconds;
	private Label labelSeconds;
	private Label labelTitle;
	private Label labelEncryption;
	private ComboBox comboBoxSMTPEncryption;
	private CheckBox checkBoxCheckCertificateRevocation;
	private string lastTestEmailAddress = string.Empty;
}
