/*
 * Holds the dialog's state: the caller sets the host and profile ids before showing it, then reads
 * the CatchUpSettings object that the OK handler fills in.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class CatchUpSettingsForm : Form
{
	private readonly CatchUpSettings catchUpSettings = new();
	private SettingsHost settingsHost;
	private List<int> profileIds;

	public CatchUpSettingsForm() => InitializeComponent();

	public SettingsHost GetSettingsHost() => settingsHost;

	public void SetSettingsHost(SettingsHost value) => settingsHost = value;

	public CatchUpSettings GetCatchUpSettings() => catchUpSettings;

	public List<int> GetProfileIds() => profileIds;

	/// <summary>
	/// Set before OK is clicked, because the OK handler searches these ids and copies them into the
	/// settings.
	/// </summary>
	public void SetProfileIds(List<int> value) => profileIds = value;
}
