/*
 * Edits a PageRangeRestriction through two matching panels, one choosing which pages are taken as
 * the source and one choosing which are excluded. Each panel has a mode combo box, a from/to page
 * pair and a contains/does-not-contain text filter. The getter builds a new object from the
 * current control values. The setter writes a value into the controls while _loading mutes events,
 * then shows only the inputs the chosen modes use. Edits in any child view or combo box go through
 * ValuesChanged to raise OnChange.
 */
using ZalvoNix.UserControls._Rule.PartialUserControls;
using PDFShared.Classes;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls
{
	public partial class ucPageRangeRestriction : UserControl
	{
		#region Properties

		[Browsable(false)]
		public EventHandler OnChange { get; set; }

		[Browsable(false)]
		public PageRangeRestriction PageRangeRestriction
		{
			get
			{
				// Each read returns a new object, so changing it does not change the control.
				// SelectedValue holds an enum value only after FillLists has bound the lists, and
				// the constructor skips that step in design mode.
				return new PageRangeRestriction
				{
					PageSource = (PageRangeRestriction.PageSources)cbPageSources.SelectedValue,
					SourceRestriction = new PageRangeRestriction.Restriction
					{
						FromPage = vwSourceFromPage.Index,
						ToPage = vwSourceToPage.Index,
						TextToContain = vwSourceTextFilter.FilterTextC,
						TextNotToContain = vwSourceTextFilter.FilterTextDNC
					},
					Exclusion = (PageRangeRestriction.PageExclusions)cbPageExclusions.SelectedValue,
					ExclusionRestriction = new PageRangeRestriction.Restriction
					{
						FromPage = vwExclusionFromPage.Index,
						ToPage = vwExclusionToPage.Index,
						TextToContain = vwExclusionTextFilter.FilterTextC,
						TextNotToContain = vwExclusionTextFilter.FilterTextDNC
					}
				};
			}
			set
			{
				// While set, the SelectedIndexChanged and child OnChange handlers raised by the
				// assignments below neither raise OnChange nor resize controls.
				_loading = true;

				cbPageSources.SelectedValue = value.PageSource;
				vwSourceFromPage.Index = value.SourceRestriction.FromPage;
				vwSourceToPage.Index = value.SourceRestriction.ToPage;
				vwSourceTextFilter.FilterTextC = value.SourceRestriction.TextToContain;
				vwSourceTextFilter.FilterTextDNC = value.SourceRestriction.TextNotToContain;
				cbPageExclusions.SelectedValue = value.Exclusion;
				vwExclusionFromPage.Index = value.ExclusionRestriction.FromPage;
				vwExclusionToPage.Index = value.ExclusionRestriction.ToPage;
				vwExclusionTextFilter.FilterTextC = value.ExclusionRestriction.TextToContain;
				vwExclusionTextFilter.FilterTextDNC = value.ExclusionRestriction.TextNotToContain;
				
				_loading = false;

				// Called after the flag is cleared because the calls made by combo box events
				// during loading returned early.
				UpdateControlVisibility();
			}
		}

		#endregion Properties

		/// <summary>
		/// Starts true, so events raised while the constructor binds the lists are ignored. The
		/// control stays silent and unsized until the PageRangeRestriction setter runs once.
		/// </summary>
		private bool _loading = true;

		#region Constructors

		public ucPageRangeRestriction()
		{
			InitializeComponent();

			if (!DesignMode)
			{
				// Marking the wheel event handled stops scrolling over a closed combo box from
				// switching the mode. The cast relies on WinForms passing HandledMouseEventArgs
				// for MouseWheel.
				this.cbPageSources.MouseWheel += new MouseEventHandler((object o, MouseEventArgs e) => 
				{ 
					((HandledMouseEventArgs)e).Handled = true;
				});

				this.cbPageExclusions.MouseWheel += new MouseEventHandler((object o, MouseEventArgs e) => 
				{ 
					((HandledMouseEventArgs)e).Handled = true;
				});

				// Binding happens before the child OnChange handlers are attached.
				FillLists();

				vwSourceFromPage.OnChange += new EventHandler((object se, EventArgs ea) => { ValuesChanged(); });
				vwSourceToPage.OnChange += new EventHandler((object se, EventArgs ea) => { ValuesChanged(); });
				vwSourceTextFilter.OnChange += new EventHandler((object se, EventArgs ea) => { ValuesChanged(); });
				
				vwExclusionFromPage.OnChange += new EventHandler((object se, EventArgs ea) => { ValuesChanged(); });
				vwExclusionToPage.OnChange += new EventHandler((object se, EventArgs ea) => { ValuesChanged(); });
				vwExclusionTextFilter.OnChange += new EventHandler((object se, EventArgs ea) => { ValuesChanged(); });
			}
		}

		#endregion Constructors

		#region Overridden Properties

		protected override CreateParams CreateParams
		{
			get
			{
				//Typical double buffering fix
				var p = base.CreateParams;
				// Compositing paints this control and its children in one buffered pass, which
				// reduces flicker when UpdateControlVisibility shows and hides panels.
				p.ExStyle |= 0x02000000;  // WS_EX_COMPOSITED    
				return p;
			}
		}

		#endregion Overridden Properties

		#region Methods

		/// <summary>
		/// Replaces the literal label texts set in InitializeComponent with the GlobalStrings
		/// values.
		/// </summary>
		private void ucPageRangeRestriction_Load(object sender, System.EventArgs e)
		{
			vwSourceFromPage.LabelText = GlobalStrings.VonSeiteNr;
			vwSourceToPage.LabelText = GlobalStrings.BisSeiteNr;
			vwExclusionFromPage.LabelText = GlobalStrings.VonSeiteNr;
			vwExclusionToPage.LabelText = GlobalStrings.BisSeiteNr;
		}

		/// <summary>
		/// Every enum value becomes an anonymous Id/Label item. With ValueMember "Id",
		/// SelectedValue is the enum value itself, so the setter can assign enums directly and the
		/// getter can cast them back.
		/// </summary>
		private void FillLists()
		{
			cbPageSources.DisplayMember = "Label";
			cbPageSources.ValueMember = "Id";
			cbPageSources.DataSource = Enum.GetValues(typeof(PageRangeRestriction.PageSources)).Cast<PageRangeRestriction.PageSources>()
				.Select(e => new { Id = e, Label = PageRangeRestriction.GetPageSourceDescription(e) })
				.ToList();

			cbPageExclusions.DisplayMember = "Label";
			cbPageExclusions.ValueMember = "Id";
			cbPageExclusions.DataSource = Enum.GetValues(typeof(PageRangeRestriction.PageExclusions)).Cast<PageRangeRestriction.PageExclusions>()
				.Select(e => new { Id = e, Label = PageRangeRestriction.GetPageExclusionDescription(e) })
				.ToList();
		}

		private void UpdateControlVisibility()
		{
			if (_loading) return;

			// PageRange shows only the from/to pickers and PagesContaining shows only the text
			// filter. Any other mode hides both, leaving just the combo box.
			vwSourceFromPage.Visible = vwSourceToPage.Visible = (PageRangeRestriction.PageSources)cbPageSources.SelectedValue == PageRangeRestriction.PageSources.PageRange;
			vwSourceTextFilter.Visible = (PageRangeRestriction.PageSources)cbPageSources.SelectedValue == PageRangeRestriction.PageSources.PagesContaining;
			
			vwExclusionFromPage.Visible = vwExclusionToPage.Visible = (PageRangeRestriction.PageExclusions)cbPageExclusions.SelectedValue == PageRangeRestriction.PageExclusions.PageRange;
			vwExclusionTextFilter.Visible = (PageRangeRestriction.PageExclusions)cbPageExclusions.SelectedValue == PageRangeRestriction.PageExclusions.PagesContaining;

			// Both combo boxes get the same width so the two sides line up. Example: with both
			// filters hidden, a picker 200 wide and margins of 3 and 3 give combo boxes 194 wide.
			if (vwSourceTextFilter.Visible || vwExclusionTextFilter.Visible)
			{
				cbPageSources.Width = cbPageExclusions.Width = vwSourceTextFilter.Width;
			}
			else
			{
				cbPageSources.Width = cbPageExclusions.Width = vwSourceFromPage.Width - cbPageSources.Margin.Left - cbPageSources.Margin.Right;
			}
		}

		private void cbPageSources_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControlVisibility();
			ValuesChanged();
		}

		private void cbPageExclusions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControlVisibility();
			ValuesChanged();
		}

		/// <summary>
		/// This is the single place that raises OnChange, and it stays silent while _loading is
		/// true.
		/// </summary>
		private void ValuesChanged()
		{
			if (!_loading)
				OnChange?.Invoke(this, EventArgs.Empty);
		}
		
		#endregion Methods
	}
}
