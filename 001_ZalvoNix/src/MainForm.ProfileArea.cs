using System;
using System.Diagnostics;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
	private void ToggleProfileSection(object sender, EventArgs e)
	{
		profileAreaPanel.Visible = !profileAreaPanel.Visible;
		refreshButton.Image = (profileAreaPanel.Visible ? ImageResources.GetBitmap47() : ImageResources.GetBitmap41());
		refreshButton.Text = (profileAreaPanel.Visible ? ResourceStrings.HideFromToSettings() : ResourceStrings.ShowFromToSettings());
		splitContainer.SplitterMoved -= MainSplitterMoved;
		splitContainer.SplitterDistance = (profileAreaPanel.Visible ? AppSettingsHost.ProfileStore.GetOptions().ProfileAreaHeight : splitContainer.ClientRectangle.Height - duplicateFilter.Height - splitContainer.SplitterWidth * 2);
		splitContainer.SplitterMoved += MainSplitterMoved;
	}

	private void OnPanelRefresh(object sender, EventArgs e)
	{
		RefreshProfileList();
	}

	private void OnLayoutRefresh(object sender, EventArgs e)
	{
		RefreshProfileList();
	}

	private void OnSplitterRefresh(object sender, EventArgs e)
	{
		RefreshProfileList();
	}

	private void OpenDataFolder(object sender, EventArgs e)
	{
		Process.Start(ResourceStrings2.Lookup(-734790056), string.Format(ResourceStrings2.Lookup(-734790027), PDFShared.Classes.AppData.GetAppDataDirectory()));
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
