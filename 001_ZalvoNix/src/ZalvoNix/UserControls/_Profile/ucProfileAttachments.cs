/*
 * Edits a profile's attachment-name filter through the embedded filter group. SetControlValues
 * pushes an AttachmentManager's two name texts into the filter, GetControlValues copies them back,
 * and user edits are relayed through the OnChange callback. Changes are not reported while
 * _loading is true, which lasts from construction until the first SetControlValues finishes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

namespace ZalvoNix.UserControls._Profile
{
	public partial class ucProfileAttachments : UserControl
	{
		#region Constructors

		public ucProfileAttachments()
		{
			InitializeComponent();
		}

		#endregion

		#region Properties

		[Browsable(false)]
		public EventHandler OnChange { get; set; }

		/// <summary>
		/// Starts true, so nothing is reported before SetControlValues has run at least once.
		/// </summary>
		private bool _loading = true;

		#endregion

		#region Methods

		#region ucProfileAttachments_Load - Hooks the filter change notification.
		private void ucProfileAttachments_Load(object sender, EventArgs e)
		{
			if (this.DesignMode)
				return;

			// Skipped in design mode, so the designer surface never subscribes to the filter.
			vwFilter.OnChange += (se, ea) => ValuesChanged();
		}
		#endregion

		#region GetControlValues - Gets Controls values and place them into the provided AttachmentManager.
		public void GetControlValues(AttachmentManager attachmentManager)
		{
			attachmentManager.AttachmentName = vwFilter.FilterTextC;
			attachmentManager.AttachmentNameDNC = vwFilter.FilterTextDNC;
		}
		#endregion

		#region SetControlValues - Sets Controls values from the provided AttachmentManager.
		public void SetControlValues(AttachmentManager attachmentManager)
		{
			// Keeps the filter's own OnChange, raised while the texts are assigned, from being
			// reported as a user edit.
			_loading = true;
			vwFilter.FilterTextC = attachmentManager.AttachmentName;
			vwFilter.FilterTextDNC = attachmentManager.AttachmentNameDNC;
			_loading = false;
		}
		#endregion

		#region IsValid - Determines whether the User Control data is valid.
		public bool IsValid()
		{
			return true;
		}
		#endregion

		#region GetFormattedCaption
		public string GetFormattedCaption(string caption)
		{
			return caption;
		}
		#endregion

		#endregion

		#region Events

		#region chkOverrideFilter_CheckedChanged
		private void chkOverrideFilter_CheckedChanged(object sender, EventArgs e)
		{
			ValuesChanged();
		}
		#endregion

		#region ValuesChanged
		/// <summary>
		/// Called when any of the values of the User Control changes.
		/// </summary>
		private void ValuesChanged()
		{
			if (!_loading)
				OnChange?.Invoke(this, EventArgs.Empty);
		}
		#endregion

		#endregion
	}
}
