/*
 * Combines a keyword search editor and a data position editor into one
 * DataAreaDeterminationByKeyword value, which can be read or assigned as a whole. Change events
 * from both child views are forwarded through OnChange, except while a value is being assigned or
 * before any value has been assigned. The Load handler subscribes to the children's change events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes._Data;

namespace ZalvoNix.UserControls._Rule.DeterminationByKeyword
{
	public class ucAreaDeterminationByKeyword : UserControl
	{
		private IContainer components;
		private TableLayoutPanel tpnlSearch;
		private ucDataPosition vwDataPosition;
		private ucDataSearch vwDataKeyword;

		[Browsable(false)]
		public DataAreaDeterminationByKeyword AreaDetermination
		{
			get
			{
				// In design mode the child views are not queried and an empty object is returned;
				// otherwise a new object is built from the children's current values.
				return !DesignMode
					? new DataAreaDeterminationByKeyword
					  {
						  Search = vwDataKeyword.Search,
						  DataPosition = vwDataPosition.Position
					  }
					: new DataAreaDeterminationByKeyword();
			}
			set
			{
				// Raising _loading while both children are assigned keeps their change events from
				// reaching OnChange, so assigning a value does not raise OnChange.
				_loading = true;
				vwDataKeyword.Search = value.Search;
				vwDataPosition.Position = value.DataPosition;
				_loading = false;
			}
		}

		[Browsable(false)]
		public EventHandler OnChange { get; set; }

		/// <summary>
		/// Starts true, so ValueChanged stays silent until the setter has run once and cleared it.
		/// </summary>
		private bool _loading = true;

		public ucAreaDeterminationByKeyword()
		{
			InitializeComponent();
		}

		private void ucAreaSearch_Load(object sender, EventArgs e)
		{
			vwDataKeyword.OnChange += ValueChanged;
			vwDataPosition.OnChange += ValueChanged;
		}

		private void cbDataPositions_SelectedIndexChanged(object sender, EventArgs e)
		{
			ValueChanged(sender, e);
		}

		private void chkCaseSensitive_CheckedChanged(object sender, EventArgs e)
		{
			ValueChanged(sender, e);
		}

		private void tbSearchPhrase_TextChanged(object sender, EventArgs e)
		{
			ValueChanged(sender, e);
		}

		private void ValueChanged(object sender, EventArgs e)
		{
			if (_loading) return;

			OnChange?.Invoke(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ucAreaDeterminationByKeyword));
			tpnlSearch = new TableLayoutPanel();
			vwDataPosition = new ucDataPosition();
			vwDataKeyword = new ucDataSearch();
			tpnlSearch.SuspendLayout();
			SuspendLayout();
			//
			// tpnlSearch
			//
			resources.ApplyResources(tpnlSearch, "tpnlSearch");
			tpnlSearch.Controls.Add(vwDataPosition, 2, 0);
			tpnlSearch.Controls.Add(vwDataKeyword, 0, 0);
			tpnlSearch.Name = "tpnlSearch";
			//
			// vwDataPosition
			//
			resources.ApplyResources(vwDataPosition, "vwDataPosition");
			vwDataPosition.BackColor = SystemColors.Window;
			vwDataPosition.Name = "vwDataPosition";
			vwDataPosition.OnChange = null;
			//
			// vwDataKeyword
			//
			resources.ApplyResources(vwDataKeyword, "vwDataKeyword");
			vwDataKeyword.BackColor = SystemColors.Window;
			vwDataKeyword.Name = "vwDataKeyword";
			vwDataKeyword.OnChange = null;
			//
			// ucAreaDeterminationByKeyword
			//
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.Window;
			Controls.Add(tpnlSearch);
			DoubleBuffered = true;
			Name = "ucAreaDeterminationByKeyword";
			Load += ucAreaSearch_Load;
			tpnlSearch.ResumeLayout(false);
			tpnlSearch.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
