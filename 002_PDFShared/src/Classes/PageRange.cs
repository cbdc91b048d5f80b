/*
 * Describes which pages of a document to use: all of them, a from/to span whose two ends each
 * count from the first or the last page, or the pages of given formats. Once the page count is
 * known, GetPageRange resolves the span to 1-based page numbers through CalculatePage, puts the
 * two ends in order and checks them against the count. GetLine1 and GetLine2 render the settings
 * as two display lines.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
	public class PageRange
	{
		public enum Ranges
		{
			AllPages,
			SomePages,
			PagesOfFormats
		}

		public enum Relations
		{
			RelativeToTheBeginning,
			RelativeToTheEnd,

			// The main program's editors and menus list these names.
			LessThanOrEqualTo,
			LessThan
		}

		private Ranges _range;

		private Relations _fromPageRelation;

		private int _fromPage = 1;

		/// <summary>
		/// With the defaults, page 1 from the beginning up to page 1 from the end, a new range
		/// covers every page, for example 1 to 10 for a 10-page document.
		/// </summary>
		private Relations _toPageRelation = Relations.RelativeToTheEnd;

		private int _toPage = 1;

		private int _minNumberOfPages = 1;

		private List<PageFormat> _formats = new List<PageFormat>();

		public Ranges Range
		{
			get
			{
				return _range;
			}
			set
			{
				_range = value;
			}
		}
		public Relations FromPageRelation
		{
			get
			{
				return _fromPageRelation;
			}
			set
			{
				_fromPageRelation = value;
			}
		}
		public int FromPage
		{
			get
			{
				return _fromPage;
			}
			set
			{
				_fromPage = value;
			}
		}
		public Relations ToPageRelation
		{
			get
			{
				return _toPageRelation;
			}
			set
			{
				_toPageRelation = value;
			}
		}
		public int ToPage
		{
			get
			{
				return _toPage;
			}
			set
			{
				_toPage = value;
			}
		}
		public int MinNumberOfPages
		{
			get
			{
				return _minNumberOfPages;
			}
			set
			{
				_minNumberOfPages = value;
			}
		}
		public List<PageFormat> Formats
		{
			get
			{
				return _formats;
			}
			set
			{
				_formats = value;
			}
		}
		public PageRange()
		{
		}

		/// <summary>
		/// The list is new, so adding or removing formats on the copy leaves this instance's list
		/// alone, though both lists hold the same elements; a null Formats becomes an empty list.
		/// </summary>
		public PageRange GetCopy()
		{
			return new PageRange
			{
				Range = Range,
				FromPageRelation = FromPageRelation,
				FromPage = FromPage,
				ToPageRelation = ToPageRelation,
				ToPage = ToPage,
				MinNumberOfPages = MinNumberOfPages,
				Formats = new List<PageFormat>(Formats ?? new List<PageFormat>())
			};
		}

		/// <summary>
		/// Returns false with both outputs 0 when pageCount is below MinNumberOfPages. Otherwise
		/// the ends are resolved and swapped if reversed: for 10 pages, page 3 from the end gives 8
		/// and page 5 from the beginning gives 5, so the result is 5 to 8. A page setting of 0 or
		/// less lands outside 1..pageCount, so the method returns false.
		/// </summary>
		public bool GetPageRange(int pageCount, out int fromPageNumber, out int toPageNumber)
		{
			fromPageNumber = 0;
			toPageNumber = 0;
			if (pageCount < MinNumberOfPages)
			{
				return false;
			}
			fromPageNumber = CalculatePage(FromPageRelation, FromPage, pageCount);
			toPageNumber = CalculatePage(ToPageRelation, ToPage, pageCount);
			if (toPageNumber < fromPageNumber)
			{
				int num = fromPageNumber;
				fromPageNumber = toPageNumber;
				toPageNumber = num;
			}
			return fromPageNumber > 0 && fromPageNumber <= pageCount && toPageNumber > 0 && toPageNumber <= pageCount;
		}

		/// <summary>
		/// Turns a matched count from the end into a page number: 3 with 10 pages gives 8, and 15
		/// is capped to 10 and gives 1. int.Parse throws if the match does not hold digits it
		/// accepts.
		/// </summary>
		public string EnsureRange(Match match, int pageCount)
		{
			int num = Math.Min(int.Parse(match.Value), pageCount);
			return (pageCount - num + 1).ToString();
		}
		public string GetLine1()
		{
			if (Range == Ranges.AllPages)
			{
				return SharedGlobalStrings.AlleSeiten;
			}
			if (Range == Ranges.PagesOfFormats)
			{
				return string.Format(SharedGlobalStrings.FormatX, PageFormats.GetCompactText(Formats));
			}
			return $"{SharedGlobalStrings.VonSeite} {FromPage} {((FromPageRelation == Relations.RelativeToTheBeginning) ? SharedGlobalStrings.RelativZumAnfang : SharedGlobalStrings.RelativZumEnde)}";
		}
		public string GetLine2()
		{
			if (Range != Ranges.SomePages)
			{
				return string.Empty;
			}
			return $"{SharedGlobalStrings.BisSeite} {ToPage} {((ToPageRelation == Relations.RelativeToTheBeginning) ? SharedGlobalStrings.RelativZumAnfang : SharedGlobalStrings.RelativZumEnde)}";
		}
		/// <summary>
		/// Clamps page to pageCount, then mirrors it for RelativeToTheEnd, where page p from the
		/// end becomes pageCount - p + 1. Every other relation, LessThanOrEqualTo and LessThan
		/// included, counts from the beginning.
		/// </summary>
		private static int CalculatePage(Relations relation, int page, int pageCount)
		{
			if (page > pageCount)
			{
				page = pageCount;
			}
			if (relation == Relations.RelativeToTheEnd)
			{
				return pageCount - (page - 1);
			}
			return page;
		}
	}
}
