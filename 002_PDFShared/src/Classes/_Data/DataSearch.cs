using System.ComponentModel;

namespace PDFShared.Classes._Data;

/// <summary>
/// Configuration object for searching data within PDF files
/// </summary>
[Browsable(browsable: false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public class DataSearch
	{
		/// <summary>
		/// Page annotations are not searched by default, while page text is.
		/// </summary>
		private bool dje_zQUR3FKC4M56ZTVH736A2EZDBXJRQ_ejd;

		private string dje_zYTJ2AW74WXWDD8CP9DFXC_ejd = string.Empty;

		/// <summary>
		/// Searches are case sensitive unless this is switched off.
		/// </summary>
		private bool dje_zKM46XW2ZVH9L9EHP66VKRWDXBTYQ_ejd = true;

		/// <summary>
		/// Starts with a fresh DataIndex, so Occurrence is never null unless a caller assigns null.
		/// </summary>
		private DataIndex dje_zHJ8HJW7PJYJXAASQ8HDB4_ejd = new DataIndex();

		private bool dje_zQ5RJSXYYMGFL77TH4EMR9HBEC9BA_ejd = true;

		/// <summary>
		/// Gets or sets the search phrase
		/// </summary>
		public string Phrase
		{
			get
			{
				return dje_zYTJ2AW74WXWDD8CP9DFXC_ejd;
			}
			set
			{
				dje_zYTJ2AW74WXWDD8CP9DFXC_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the search is case sensitive
		/// </summary>
		public bool CaseSensitive
		{
			get
			{
				return dje_zKM46XW2ZVH9L9EHP66VKRWDXBTYQ_ejd;
			}
			set
			{
				dje_zKM46XW2ZVH9L9EHP66VKRWDXBTYQ_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets the occurrence index to search for
		/// </summary>
		public DataIndex Occurrence
		{
			get
			{
				return dje_zHJ8HJW7PJYJXAASQ8HDB4_ejd;
			}
			set
			{
				dje_zHJ8HJW7PJYJXAASQ8HDB4_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets whether to search in page text
		/// </summary>
		public bool SearchInPageText
		{
			get
			{
				return dje_zQ5RJSXYYMGFL77TH4EMR9HBEC9BA_ejd;
			}
			set
			{
				dje_zQ5RJSXYYMGFL77TH4EMR9HBEC9BA_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets whether to search in page annotations
		/// </summary>
		public bool SearchInPageAnnotations
		{
			get
			{
				return dje_zQUR3FKC4M56ZTVH736A2EZDBXJRQ_ejd;
			}
			set
			{
				dje_zQUR3FKC4M56ZTVH736A2EZDBXJRQ_ejd = value;
			}
		}
	}
