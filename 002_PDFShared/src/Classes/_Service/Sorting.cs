/*
 * Sorts a sequence of strings such as file names in a natural order, where number runs compare by
 * value and not character by character. GetFileListSorted copies the input and scans the whole
 * list to set two flags about how '.' and ',' appear. It then picks a split pattern according to
 * whether any item matches a first pattern, and sorts with a comparison that splits upper-cased
 * copies of both strings and hands the pieces to OnDelegate. OnDelegate walks the pieces in step
 * until the first difference and decides the order by number, by text, or by piece count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Globalization;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace PDFShared.Classes._Service
{
	public class Sorting
	{
		// https://stackoverflow.com/questions/4568744/how-to-sort-filenames-properly-in-c/4568757
		// https://stackoverflow.com/questions/248603/natural-sort-order-in-c-sharp/248613
		// https://stackoverflow.com/questions/6439418/explain-the-following-c-sharp-junctiontextinfo-textinfo-cultureinfo-currentc
		public Sorting()
		{
		}
		/// <summary>
		/// Returns a new sorted list and leaves the caller's sequence unchanged; an empty input
		/// gives an empty list.
		/// </summary>
		public static List<string> GetFileListSorted(IEnumerable<string> enumerable)
		{
			bool isTextsNumbersCommas = false;
			bool isTextsNumbers = false;

			List<string> list = new(enumerable);

			// Because && binds tighter than ||, any item with two or more dots sets this flag
			// alone, as with "1.2.3". Otherwise it needs at least one dot, and every item holding
			// both marks must have '.' before ','.
			isTextsNumbersCommas = list.Any(x => x.Count(y => y == '.') > 1) || list.Any(x => x.Count(y => y == '.') > 0) && list.Where(x => x.Contains('.') && x.Contains(',')).All(x => x.IndexOf('.') < x.IndexOf(','));
			if (isTextsNumbersCommas)
			{
				// All-digit items must be under four characters, so "1234" clears the flag; if
				// there are no such items the check passes.
				isTextsNumbersCommas = list.Where(x => x.All(y => char.IsDigit(y))).All(x => x.Count() < 4);
			}
			if (isTextsNumbersCommas)
			{
				// Every item containing this table string must be longer than four characters.
				isTextsNumbersCommas = list.Where(x => x.Contains(StringTable.Get(-839587665))).All(x => x.Count() > 4);
			}
			if (isTextsNumbersCommas)
			{
				isTextsNumbersCommas = list.All(x => !x.Any(y => y == ' ' || y == '\''));
			}

			// This mirrors the check above with ',' and '.' swapped, so both flags can be true at
			// once, for example for a list holding "1.2.3" and "1,2,3".
			isTextsNumbers = list.Any(x => x.Count(y => y == ',') > 1) || list.Any(x => x.Count(y => y == ',') > 0) && list.Where(x => x.Contains('.') && x.Contains(',')).All(x => x.IndexOf(',') < x.IndexOf('.'));
			if (isTextsNumbers)
			{
				isTextsNumbers = list.Where(x => x.All(y => char.IsDigit(y))).All(x => x.Count() < 4);
			}
			if (isTextsNumbers)
			{
				isTextsNumbers = list.Where(x => x.Contains(StringTable.Get(-839584120))).All(x => x.Count() > 4);
			}
			if (isTextsNumbers)
			{
				isTextsNumbers = list.All(x => !x.Any(y => y == ' ' || y == '\''));
			}

			// The thread's current culture drives the upper-casing, which makes piece equality
			// ignore case.
			CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
			TextInfo textInfo = cultureInfo.TextInfo;
			Regex regex = new(StringTable.Get(-839527948));

			// The pattern is chosen once for the whole list, so every comparison splits the same
			// way.
			if (list.Any(x => regex.Match(x).Success))
			{
				regex = new(StringTable.Get(-839528048));
			}
			else
			{
				regex = new(StringTable.Get(-839528031));
			}

			list.Sort(delegate (string x, string y)
			{
				// Both strings are split again on every comparison, so the cost grows with the
				// number of comparisons.
				return OnDelegate(regex.Split(textInfo.ToUpper(x)), regex.Split(textInfo.ToUpper(y)), x, y, isTextsNumbersCommas, isTextsNumbers);
			});

			return list;
		}
		private static int OnDelegate(IList<string> xParts, IList<string> yParts, string x, string y, bool isTextsNumbersCommas, bool isTextsNumbers)
		{
			string xText;
			string yText;
			int i;
			List<string> xpartsNoEmptyEntries = xParts.ToList();
			// Empty pieces left by the split are removed so that the pieces line up position by
			// position.
			xpartsNoEmptyEntries.RemoveAll(delegate (string x) { return string.IsNullOrEmpty(x); });
			List<string> ypartsNoEmptyEntries = yParts.ToList();
			ypartsNoEmptyEntries.RemoveAll(delegate (string x) { return string.IsNullOrEmpty(x); });

			int count = xpartsNoEmptyEntries.Count < ypartsNoEmptyEntries.Count ? xpartsNoEmptyEntries.Count : ypartsNoEmptyEntries.Count;

			for (i = 0; i < count; i++)
			{
				if (!xpartsNoEmptyEntries[i].Equals(ypartsNoEmptyEntries[i]))
				{
					xText = xpartsNoEmptyEntries[i];
					// When a flag is off, one separator is swapped for a placeholder. The chain
					// that follows strips every other separator and then turns the placeholder
					// back into the second table string, so only that one mark survives parsing.
					if (!isTextsNumbersCommas && xText.Contains(StringTable.Get(-839587665)))
					{
						xText = xText.Replace(StringTable.Get(-839587665), StringTable.Get(-839526906));
					}
					else if (!isTextsNumbers)
					{
						xText = xText.Replace(StringTable.Get(-839584120), StringTable.Get(-839526906));
					}
					xText = xText.Replace(StringTable.Get(-839587665), string.Empty).Replace(StringTable.Get(-839584120), string.Empty).Replace(StringTable.Get(-839586255), string.Empty).Replace(StringTable.Get(-839589042), string.Empty).Replace(StringTable.Get(-839526906), StringTable.Get(-839584120));

					yText = ypartsNoEmptyEntries[i];
					if (!isTextsNumbersCommas && yText.Contains(StringTable.Get(-839587665)))
					{
						yText = yText.Replace(StringTable.Get(-839587665), StringTable.Get(-839526906));
					}
					else if (!isTextsNumbers)
					{
						yText = yText.Replace(StringTable.Get(-839584120), StringTable.Get(-839526906));
					}
					yText = yText.Replace(StringTable.Get(-839587665), string.Empty).Replace(StringTable.Get(-839584120), string.Empty).Replace(StringTable.Get(-839586255), string.Empty).Replace(StringTable.Get(-839589042), string.Empty).Replace(StringTable.Get(-839526906), StringTable.Get(-839584120));

					// Long is tried first so whole numbers compare exactly; double then catches
					// pieces that are not whole numbers.
					bool xLongPointsParts = long.TryParse(xText, out long xLongs);
					bool yLongPointsParts = long.TryParse(yText, out long yLongs);
					bool bothLongPointsParts = xLongPointsParts && yLongPointsParts;
					bool neitherLongPointsPartss = !xLongPointsParts && !yLongPointsParts;

					bool xDoublePointsParts = double.TryParse(xText, out double xDoubles);
					bool yDoublePointsParts = double.TryParse(yText, out double yDoubles);
					bool bothDoublePointsParts = xDoublePointsParts && yDoublePointsParts;
					bool neitherDoublePointsParts = !xDoublePointsParts && !yDoublePointsParts;

					bool neitherPointsParts = neitherLongPointsPartss && neitherDoublePointsParts;

					if (bothLongPointsParts)
					{
						return xLongs.CompareTo(yLongs);
					}

					if (bothDoublePointsParts)
					{
						return xDoubles.CompareTo(yDoubles);
					}

					if (neitherPointsParts)
					{
						// When neither piece is numeric, the comparison falls back to the full
						// original strings. Both lose their last four characters only if both end
						// with this table string.
						if (x.EndsWith(StringTable.Get(-839612165), StringComparison.OrdinalIgnoreCase) && y.EndsWith(StringTable.Get(-839612165), StringComparison.OrdinalIgnoreCase))
						{
							x = x[..^4];
							y = y[..^4];
						}
						return string.Compare(x, y);
					}

					// When only one piece is numeric, the numeric one sorts first.
					if (xLongPointsParts || xDoublePointsParts)
					{
						return -1;
					}

					return 1;
				}
			}

			// When all shared pieces are equal, fewer pieces sort first, so 2 pieces against 3
			// gives -1.
			int countCompare = xpartsNoEmptyEntries.Count;
			return countCompare.CompareTo(ypartsNoEmptyEntries.Count);
		}
	}
}
