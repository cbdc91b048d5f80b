/*
 * Shows a profile's splitting options and copies them to and from a SplittingSettings object. The
 * combo box lists every SplittingTypes value, and its selection picks which of four option panels
 * is visible; the skip-pages group stays visible for every type. SetControlValues loads values
 * while _loading is set, then shows the matching panel once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Controls;

namespace ZalvoNix.UserControls._Profile
{
	public partial class ucProfileSplitSettings : UserControl
	{
		[Browsable(false)]
		public EventHandler OnSplittingTypeChanged { get; set; }

		/// <summary>
		/// While true, cbSplittingTypes_SelectedIndexChanged returns early, so selection changes
		/// made in code neither switch panels nor raise OnSplittingTypeChanged.
		/// </summary>
		private bool _loading;

		public ucProfileSplitSettings()
		{
			this.InitializeComponent();
			// Binding the DataSource selects the first item and raises SelectedIndexChanged; the
			// flag keeps that from switching panels.
			this._loading = true;
			this.FillCbSplittingTypes();
			this._loading = false;
		}

		private void ucProfileSplitSettings_Load(object sender, EventArgs e)
		{
			this.AutoSize = true;
		}

		private void FillCbSplittingTypes()
		{
			List<KeyValuePair<string, SplittingSettings.SplittingTypes>> splittingTypes = new List<KeyValuePair<string, SplittingSettings.SplittingTypes>>();
			foreach (SplittingSettings.SplittingTypes splittingType in Enum.GetValues(typeof(SplittingSettings.SplittingTypes)))
			{
				splittingTypes.Add(new KeyValuePair<string, SplittingSettings.SplittingTypes>(SplittingSettings.GetDescription(splittingType), splittingType));
			}

			// Items display the description text, while SelectedValue yields the enum value that
			// the casts elsewhere rely on.
			this.cbSplittingTypes.DisplayMember = "Key";
			this.cbSplittingTypes.ValueMember = "Value";
			this.cbSplittingTypes.DataSource = splittingTypes;
		}

		private void cbSplittingTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._loading)
			{
				return;
			}

			this.ShowSelectedSplittingTypeTable((SplittingSettings.SplittingTypes)this.cbSplittingTypes.SelectedValue);
		}

		private void ShowSelectedSplittingTypeTable(SplittingSettings.SplittingTypes splittingType)
		{
			// A type matching none of these four hides all four panels.
			this.tpnlSplitByNumberOfPages.Visible = splittingType == SplittingSettings.SplittingTypes.NumberOfPages;
			this.tpnlSplitByFileSize.Visible = splittingType == SplittingSettings.SplittingTypes.FileSize;
			this.tpnlSplitByBookmarks.Visible = splittingType == SplittingSettings.SplittingTypes.Bookmarks;
			this.tpnlSplitByKeywords.Visible = splittingType == SplittingSettings.SplittingTypes.Keywords;

			this.OnSplittingTypeChanged?.Invoke(this, EventArgs.Empty);
		}

		public void GetControlValues(SplittingSettings settings)
		{
			settings.SplittingType = (SplittingSettings.SplittingTypes)this.cbSplittingTypes.SelectedValue;
			settings.NumberOfPages = (int)this.udPages.Value;
			settings.FileSizeInMB = (float)this.udMegabytes.Value;
			settings.FromPagesContaining = this.vwFromPage.FilterTextC;
			settings.FromPagesNotContaining = this.vwFromPage.FilterTextDNC;
			settings.ToPagesContaining = this.vwToPage.FilterTextC;
			settings.ToPagesNotContaining = this.vwToPage.FilterTextDNC;
			settings.Exclusions.ExcludePagesWithLessThanXCharacters = this.chkLessThanXCharacters.Checked;
			settings.Exclusions.ExcludePagesContaining = this.vwExcludeByContent.FilterTextC;
			settings.Exclusions.ExcludePagesNotContaining = this.vwExcludeByContent.FilterTextDNC;
		}

		public void SetControlValues(SplittingSettings settings)
		{
			this._loading = true;
			this.cbSplittingTypes.SelectedValue = settings.SplittingType;
			// NumericUpDown throws when a value lies outside Minimum and Maximum, so page counts
			// must lie in 0 to 100000 and sizes in 0 to 2000.
			this.udPages.Value = settings.NumberOfPages;
			this.udMegabytes.Value = (decimal)settings.FileSizeInMB;
			this.vwFromPage.FilterTextC = settings.FromPagesContaining;
			this.vwFromPage.FilterTextDNC = settings.FromPagesNotContaining;
			this.vwToPage.FilterTextC = settings.ToPagesContaining;
			this.vwToPage.FilterTextDNC = settings.ToPagesNotContaining;
			this.chkLessThanXCharacters.Checked = settings.Exclusions.ExcludePagesWithLessThanXCharacters;
			this.vwExcludeByContent.FilterTextC = settings.Exclusions.ExcludePagesContaining;
			this.vwExcludeByContent.FilterTextDNC = settings.Exclusions.ExcludePagesNotContaining;
			// Setting Checked raises CheckedChanged only when the value changes, so the numeric
			// box's enablement is refreshed explicitly.
			this.UpdateControlEnablement();
			this._loading = false;

			// Runs after the flag is cleared, so the panel switch and the notification happen once
			// for the loaded type.
			this.ShowSelectedSplittingTypeTable((SplittingSettings.SplittingTypes)this.cbSplittingTypes.SelectedValue);
		}

		public bool IsValid()
		{
			return true;
		}

		private void chkLessThanXCharacters_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlEnablement();
		}

		private void UpdateControlEnablement()
		{
			this.udLessThanXCharacters.Enabled = this.chkLessThanXCharacters.Checked;
		}
	}
}
