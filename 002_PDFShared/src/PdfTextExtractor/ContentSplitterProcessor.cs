using PDFShared.Classes;
using Patagames.Pdf.Net;
using System.Collections.Generic;

namespace PdfTextExtractor
{
	/// <summary>
	/// A splitter processor that handles content-based page splitting with "from" and "to" page conditions.
	/// It picks the splitting strategy based on which conditions are provided.
	/// </summary>
	internal sealed class ContentSplitterProcessor
	{
		// The original document, used for locating "from pages containing/not containing" groups.
		private PdfDocument _originalDocument;

		// The document used for locating "to pages containing/not containing" groups.
		private PdfDocument _targetDocument;

		/// <summary>
		/// Read on every call to GetPageGroups, so later changes to the settings affect which
		/// strategy is picked.
		/// </summary>
		private SplittingSettings _settings;

		/// <summary>
		/// Constructs a new instance of the <see cref="ContentSplitterProcessor"/> class.
		/// </summary>
		/// <param name="originalDocument">The original PDF document, used for locating "from" pages containing/not containing.</param>
		/// <param name="settings">The splitting settings.</param>
		/// <param name="targetDocument">
		/// (Optional) A second PDF document used for locating "to" pages containing/not containing. 
		/// If null, <paramref name="originalDocument"/> is used.
		/// </param>
		public ContentSplitterProcessor(PdfDocument originalDocument, SplittingSettings settings, PdfDocument targetDocument = null)
		{
			_originalDocument = originalDocument;
			// Falling back to the original keeps the "to" lookups on a non-null document. With no
			// second document, both conditions are searched in the same file.
			_targetDocument = targetDocument ?? originalDocument;
			_settings = settings;
		}

		/// <summary>
		/// Returns groups of page numbers based on the defined splitting strategies.
		/// This method uses three strategies depending on which "from" and "to" properties are provided:
		/// 
		/// 1. If the "from" properties are empty but the "to" properties are provided, the fixed-page splitter is used.
		/// 
		/// 2. If the "to" properties are empty while the "from" properties are provided, the default splitter is used.
		/// 
		/// 3. Otherwise the combined "from"/"to" splitter is used.
		/// 
		/// The resulting ranges are returned as a list of lists of page numbers.
		/// </summary>
		public bool GetPageGroups(out List<List<int>> pageGroups, out string errorMessage)
		{
			// Option #1: If "from" properties are empty (i.e. text conditions) but "to" properties have content.
			bool fromEmpty = string.IsNullOrEmpty(_settings.FromPagesContaining) &&
							 string.IsNullOrEmpty(_settings.FromPagesNotContaining);

			// A single non-empty "to" condition is enough to count as provided. Null and empty
			// strings are treated alike, so whitespace-only text still counts as content.
			bool toProvided = !(string.IsNullOrEmpty(_settings.ToPagesContaining) &&
								string.IsNullOrEmpty(_settings.ToPagesNotContaining));

			if (fromEmpty && toProvided)
			{
				// Every splitter receives the same three arguments, so switching strategy changes
				// only how pages are grouped.
				var fixedSplitter = new FixedPageSplitter(_originalDocument, _settings, _targetDocument);
				return fixedSplitter.PerformSplitAction(out pageGroups, out errorMessage);
			}
			// Option #2: If "to" properties are empty but "from" properties are provided, always use the default approach.
			if (!fromEmpty && !toProvided)
			{
				var defaultSplitter = new DefaultPageSplitter(_originalDocument, _settings, _targetDocument);
				return defaultSplitter.TryCreatePreview(out pageGroups, out errorMessage);
			}
			// Option #3: All other combinations use the combined approach.
			var combinedSplitter = new CombinedPageSplitter(_originalDocument, _settings, _targetDocument);
			// This branch also receives the case where all four text conditions are empty, and the
			// case where both sides are filled in. Nothing here rejects an empty configuration.
			return combinedSplitter.PerformSplitAction(out pageGroups, out errorMessage);
		}
	}
}
