/*
 * Edits one text condition, which it exposes as a TextVerification built from the text box. The
 * link label opens a menu that inserts localized AND/OR operator tokens into the text. Text edits
 * raise OnChange, except while the setter writes the text.
 */
using ZalvoNix.Properties;
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalvoNix.UserControls
{
	public partial class ucVerificationText : UserControl
	{
		#region Properties

		/// <summary>
		/// In design mode this returns an empty TextVerification instead of reading the text box.
		/// </summary>
		public TextVerification TextVerification
		{
			get
			{
				if (!DesignMode)
				{
					return new TextVerification { Text = tbFilter.Text };
				}
				
				return new TextVerification();
			}
			set
			{
				_loading = true;
				tbFilter.Text = value.Text;
				_loading = false;
			}
		}

		[Localizable(true)]
		public string FilterDescription
		{
			get { return lblFilterDescription.Text; }
			set { lblFilterDescription.Text = value; }
		}
		
		[Browsable(false)]
		public EventHandler OnChange { get; set; }

		#endregion Properties

		/// <summary>
		/// Starts true, so typing raises no OnChange until TextVerification has been assigned once.
		/// </summary>
		private bool _loading = true;

		#region Constructors

		public ucVerificationText()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Methods

		private void lblOp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			cmsLogOperators.Show(lblOp, 0, lblOp.Height + 1);
		}

		private void tmiLogOperatorsAnd_Click(object sender, EventArgs e)
		{
			AddLogOperatorAsText("<" + GlobalStrings.UND + ">");
		}

		private void tmiLogOperatorsOr_Click(object sender, EventArgs e)
		{
			AddLogOperatorAsText("<" + GlobalStrings.ODER + ">");
		}

		/// <summary>
		/// A caret at 0 means append at the end. If a "&gt;" comes before the next "&lt;", or no
		/// "&lt;" follows, the insert point moves to that "&lt;" or past the "&gt;", so a token is
		/// never split. Example: "a&lt;AND&gt;b" with the caret at 3 gives minpos -1 and maxpos 5,
		/// so the insert happens at 6. Replacing Text raises TextChanged and therefore OnChange.
		/// </summary>
		private void AddLogOperatorAsText(string op)
		{
			string sText = op;
			int curpos = this.tbFilter.SelectionStart;
			if (curpos == 0)
				curpos = this.tbFilter.Text.Length;

			int minpos = this.tbFilter.Text.IndexOf("<", curpos);
			int maxpos = this.tbFilter.Text.IndexOf(">", curpos);

			if (maxpos > -1)
			{
				if ((minpos != -1) && (maxpos < minpos))
					curpos = minpos;
				else if (minpos == -1)
					curpos = maxpos + 1;
			}

			this.tbFilter.Text = this.tbFilter.Text.Insert(curpos, sText);
			this.tbFilter.SelectionStart = curpos + sText.Length;
		}

		private void lblOp_MouseUp(object sender, MouseEventArgs e)
		{
			tbFilter.Focus();
		}

		private void tbFilter_TextChanged(object sender, EventArgs e)
		{
			if (!_loading)
				OnChange?.Invoke(this, EventArgs.Empty);
		}

		#endregion Methods
	}
}
