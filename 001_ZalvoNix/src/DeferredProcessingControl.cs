/*
 * Lists deferred-processing entries in a details ListView, one row per entry and profile pair,
 * either for a single profile or for all profiles. The allProfiles flag and currentProfileId
 * choose which rows appear and whether a profile column is shown. The toolbar and the Delete key
 * remove entries through a fresh DeferredProcessingManager, and every change reloads the list and
 * raises the changed handler. Column widths are read from and saved to the settings list for the
 * current DisplayMode.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;
using ZalvoNix.Interfaces;

public sealed partial class DeferredProcessingControl : UserControl, IProfileProcessor
{
	/// <summary>
	/// When true, a leading profile column is added and rows for every profile are shown; when
	/// false, only rows whose profile id equals currentProfileId are shown.
	/// </summary>
	private bool allProfiles;

	private EventHandler changedHandler;

	private DisplayMode displayMode;

	/// <summary>
	/// Writing a width raises ColumnWidthChanged. Without this guard, SaveColumnWidths would clear
	/// the same stored list that ApplyColumnWidths is still looping over.
	/// </summary>
	private bool applyingColumnWidths;

	private IContainer components;

	private ListView listView;

	private ToolStrip toolStrip;

	private ToolStripButton removeButton;

	private ToolStripSeparator separator1;

	private ToolStripButton removeAllButton;

	private ToolStripSeparator separator2;

	private ToolStripButton configureButton;

	/// <summary>
	/// Stays -1 until ShowProfileItems runs, so a single-profile view before then only matches
	/// entries stored under profile id -1.
	/// </summary>
	private int currentProfileId = -1;

    public DeferredProcessingControl()
    {
        InitializeComponent();
        configureButton.Visible = false;
        listView.ColumnWidthChanged += listView_ColumnWidthChanged;
    }

	public bool GetAllProfiles()
	{
		return allProfiles;
	}

	public void SetAllProfiles(bool value)
	{
		allProfiles = value;
	}

	public bool GetConfigureVisible()
	{
		return configureButton.Visible;
	}

	public void SetConfigureVisible(bool value)
	{
		configureButton.Visible = value;
	}

	public EventHandler GetChangedHandler()
	{
		return changedHandler;
	}

	public void SetChangedHandler(EventHandler value)
	{
		changedHandler = value;
	}

	public DisplayMode GetDisplayMode()
	{
		return displayMode;
	}

	public void SetDisplayMode(DisplayMode value)
	{
		displayMode = value;
	}

	private DeferredProcessingManager CreateManager()
	{
		// Uses the loaded profile list when the store has one, and otherwise loads profiles from
		// disk. Each caller gets a new manager.
		return new DeferredProcessingManager(ProfileStore.Instance?.UserProfiles?.List ?? Profiles.Load().List);
	}

	private void CreateColumns()
	{
		// Columns are rebuilt on every reload because the profile column depends on allProfiles.
		// Their order must match the sub-item order in CreateListItem.
		listView.Columns.Clear();
		if (GetAllProfiles())
		{
			listView.Columns.Add(LocalizedStrings.ProfileCaption(), ScaleWidth(150));
		}
		listView.Columns.Add(LocalizedStrings.FileNameCaption(), ScaleWidth(180));
		listView.Columns.Add(SharedGlobalStrings.Ordner, ScaleWidth(200));
		listView.Columns.Add(SharedGlobalStrings.Erkannt, ScaleWidth(110));
		listView.Columns.Add(SharedGlobalStrings.FruehesteVerarbeitung, ScaleWidth(175));
		ApplyColumnWidths();
	}

	/// <summary>
	/// Returns null when there are no settings or the mode is neither ProfilePage nor List, and
	/// null turns off both applying and saving widths.
	/// </summary>
	private List<int> GetStoredColumnWidths()
	{
		if (ProfileStore.Instance?.GetSettings() == null)
		{
			return null;
		}
		switch (GetDisplayMode())
		{
		case DisplayMode.ProfilePage:
			return ProfileStore.Instance.GetSettings().lvDeferredProfilePageColumns;
		case DisplayMode.List:
			return ProfileStore.Instance.GetSettings().lvDeferredListColumns;
		default:
			return null;
		}
	}

	private void ApplyColumnWidths()
	{
		List<int> list = GetStoredColumnWidths();
		// A stored list whose count differs from the current columns is ignored entirely. For
		// example, five saved widths against four columns after leaving the all-profiles view.
		// Stored widths of zero or less keep the default width.
		if (list == null || list.Count != listView.Columns.Count)
		{
			return;
		}
		applyingColumnWidths = true;
		try
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] > 0)
				{
					listView.Columns[i].Width = list[i];
				}
			}
		}
		finally
		{
			applyingColumnWidths = false;
		}
	}

	private void SaveColumnWidths()
	{
		if (applyingColumnWidths || DesignMode)
		{
			return;
		}
		List<int> list = GetStoredColumnWidths();
		if (list != null)
		{
			// The stored list is replaced with the current widths in column order, then the
			// settings are saved.
			list.Clear();
			foreach (ColumnHeader column in listView.Columns)
			{
				list.Add(column.Width);
			}
			ProfileStore.Instance.GetSettings().Save();
		}
	}

	public void ShowProfileItems(int profileId)
	{
		currentProfileId = profileId;
		SetAllProfiles(value: false);
		ReloadItems();
	}

	public void ShowAllProfiles()
	{
		SetAllProfiles(value: true);
		ReloadItems();
	}

	public void ReloadItems()
	{
		if (DesignMode)
		{
			return;
		}
		CreateColumns();
		// EndUpdate sits outside the try, so drawing resumes even after a caught exception. Rows
		// added before the failure stay in the list.
		listView.BeginUpdate();
		listView.Items.Clear();
		try
		{
			foreach (DeferredProcessingInfo item in CreateManager().GetAll())
			{
				// One entry can carry several profiles, each with its own earliest time. An entry
				// for profiles 3 and 7 gives two rows in the all-profiles view and one row when
				// showing profile 7.
				foreach (KeyValuePair<int, DateTime> item2 in item.EarliestUtcByProfileId)
				{
					if (GetAllProfiles() || item2.Key == currentProfileId)
					{
						listView.Items.Add(CreateListItem(item, item2.Key, item2.Value));
					}
				}
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
		listView.EndUpdate();
		UpdateButtons();
	}

	private ListViewItem CreateListItem(DeferredProcessingInfo info, int profileId, DateTime earliestUtc)
	{
		List<string> list = new List<string>();
		if (GetAllProfiles())
		{
			list.Add(GetProfileName(profileId));
		}
		list.Add(Path.GetFileName(info.OriginalPath));
		list.Add(GetDirectory(info.CurrentPath));
		// The detected date is formatted as stored, while the earliest time is converted from UTC
		// to local time. Both use the same format and culture.
		list.Add(info.DetectedDate.ToString(EncryptedStrings.Get(25299338), AppData.OriginalCulture));
		list.Add(earliestUtc.ToLocalTime().ToString(EncryptedStrings.Get(25299338), AppData.OriginalCulture));
		return new ListViewItem(list.ToArray())
		{
			Tag = new ListItemTag
			{
				info = info,
				profileId = profileId
			}
		};
	}

	private static string GetDirectory(string path)
	{
		try
		{
			// A malformed path yields an empty folder cell instead of an exception.
			return Path.GetDirectoryName(path) ?? string.Empty;
		}
		catch
		{
			return string.Empty;
		}
	}

	private string GetProfileName(int profileId)
	{
		// Falls back to the numeric id as text when no profile has that id.
		return (ProfileStore.Instance?.UserProfiles?.List ?? Profiles.Load().List).FirstOrDefault((Profile profile) => profile.General.Id == profileId)?.General.Name ?? profileId.ToString();
	}

	private void listView_SelectedIndexChanged(object sender, EventArgs e)
	{
		UpdateButtons();
	}

    private void listView_KeyUp(object sender, KeyEventArgs e)
    {
        // Delete removes the selected rows, and Ctrl+A selects every row.
        if (e.KeyCode == Keys.Delete && listView.SelectedItems.Count > 0)
        {
            RemoveSelected();
        }
        if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
        {
            listView.Items.Cast<ListViewItem>().ToList().ForEach(delegate(ListViewItem item)
            {
                item.Selected = true;
            });
        }
    }

	private void removeButton_Click(object sender, EventArgs e)
	{
		RemoveSelected();
	}

	private void RemoveSelected()
	{
		try
		{
			DeferredProcessingManager deferredProcessingManager = CreateManager();
			// Each selected row removes only its own profile from its entry, through one shared
			// manager.
			foreach (ListViewItem selectedItem in listView.SelectedItems)
			{
				ListItemTag tag = selectedItem.Tag as ListItemTag;
				if (tag != null)
				{
					deferredProcessingManager.RemoveProfile(tag.info, tag.profileId);
				}
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
		// The reload and the notification run even when removal threw.
		ReloadItems();
		GetChangedHandler()?.Invoke(this, EventArgs.Empty);
	}

	private void removeAllButton_Click(object sender, EventArgs e)
	{
		// Asks for confirmation only when rows exist; any answer other than Yes does nothing.
		if (listView.Items.Count == 0 || MessageBox.Show(SharedGlobalStrings.VerzoegerungenWirklichEntfernen, LocalizedStrings.LocalizedText67(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		try
		{
			DeferredProcessingManager deferredProcessingManager = CreateManager();
			// The all-profiles view clears every entry; otherwise only the current profile's
			// deferrals are removed.
			if (GetAllProfiles())
			{
				deferredProcessingManager.RemoveAll();
			}
			else
			{
				deferredProcessingManager.RemoveAllForProfile(currentProfileId);
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
		ReloadItems();
		GetChangedHandler()?.Invoke(this, EventArgs.Empty);
	}

	private void configureButton_Click(object sender, EventArgs e)
	{
		using DeferredProcessingForm deferredProcessingForm = new DeferredProcessingForm((!GetAllProfiles()) ? new int?(currentProfileId) : null);
		// The dialog gets the current profile id only in the single-profile view and null
		// otherwise. The list reloads after it closes, whatever its result.
		deferredProcessingForm.ShowDialog(this);
		ReloadItems();
		GetChangedHandler()?.Invoke(this, EventArgs.Empty);
	}

	private void UpdateButtons()
	{
		removeButton.Enabled = listView.SelectedItems.Count > 0;
		removeAllButton.Enabled = listView.Items.Count > 0;
		// Configure is disabled while the list is empty.
		configureButton.Enabled = listView.Items.Count > 0;
	}

	public void ApplyProfile(Profile profile)
	{
		// The display mode must be set before ShowProfileItems, because the reload reads it to
		// pick the stored column widths.
		SetConfigureVisible(value: true);
		SetDisplayMode(DisplayMode.ProfilePage);
		ShowProfileItems(profile.General.Id);
	}

	public void ResetProfile(Profile profile)
	{
	}

	public bool IsProfileValid(Profile profile)
	{
		return true;
	}

	/// <summary>
	/// With format "Deferred ({0})" and 3 rows, this returns "Deferred (3)". With no rows it cuts
	/// at the last space and returns "Deferred". If there is no space after index 0, the format
	/// comes back unchanged.
	/// </summary>
	public string FormatLabel(string format)
	{
		int count = listView.Items.Count;
		if (count > 0)
		{
			return string.Format(format, count);
		}
		int num = format.LastIndexOf(' ');
		if (num <= 0)
		{
			return format;
		}
		return format.Substring(0, num);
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
		components = new Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DeferredProcessingControl));
		listView = new ListView();
		toolStrip = new ToolStrip();
		removeButton = new ToolStripButton();
		separator1 = new ToolStripSeparator();
		removeAllButton = new ToolStripButton();
		separator2 = new ToolStripSeparator();
		configureButton = new ToolStripButton();
		toolStrip.SuspendLayout();
		SuspendLayout();
		listView.Dock = DockStyle.Fill;
		listView.FullRowSelect = true;
		listView.HideSelection = false;
		listView.Location = new Point(0, 25);
		listView.Name = EncryptedStrings.Get(25178621);
		listView.Size = new Size(700, 375);
		listView.TabIndex = 1;
		listView.UseCompatibleStateImageBehavior = false;
		listView.View = View.Details;
		listView.SelectedIndexChanged += listView_SelectedIndexChanged;
		listView.KeyUp += listView_KeyUp;
		toolStrip.GripStyle = ToolStripGripStyle.Hidden;
		toolStrip.Items.AddRange(new ToolStripItem[] { removeButton, separator1, removeAllButton, separator2, configureButton });
		toolStrip.Location = new Point(0, 0);
		toolStrip.Name = EncryptedStrings.Get(25178604);
		toolStrip.Size = new Size(700, 25);
		toolStrip.TabIndex = 0;
		removeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
		removeButton.Name = EncryptedStrings.Get(25178588);
		componentResourceManager.ApplyResources(removeButton, EncryptedStrings.Get(25178588));
		removeButton.Click += removeButton_Click;
		separator1.Name = EncryptedStrings.Get(25178564);
		removeAllButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
		removeAllButton.Name = EncryptedStrings.Get(25178417);
		componentResourceManager.ApplyResources(removeAllButton, EncryptedStrings.Get(25178417));
		removeAllButton.Click += removeAllButton_Click;
		separator2.Name = EncryptedStrings.Get(25178398);
		configureButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
		configureButton.Name = EncryptedStrings.Get(25178379);
		componentResourceManager.ApplyResources(configureButton, EncryptedStrings.Get(25178379));
		configureButton.Click += configureButton_Click;
		base.AutoScaleMode = AutoScaleMode.Dpi;
		base.Controls.Add(listView);
		base.Controls.Add(toolStrip);
		base.Name = EncryptedStrings.Get(25178485);
		base.Size = new Size(700, 400);
		toolStrip.ResumeLayout(false);
		toolStrip.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}

	private void listView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
	{
		SaveColumnWidths();
	}

	/// <summary>
	/// Converts logical widths to device pixels so columns keep their proportions at higher DPI.
	/// </summary>
	private int ScaleWidth(int value)
	{
		return DpiScaling.LogicalToDeviceUnits(listView, value);
	}

	/// <summary>
	/// Attached to each row so removal knows both the entry and the one profile that row stands
	/// for.
	/// </summary>
	private sealed class ListItemTag
	{
		public DeferredProcessingInfo info;

		public int profileId;
	}
}
