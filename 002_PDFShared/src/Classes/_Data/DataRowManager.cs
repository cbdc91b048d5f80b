using System;
using System.Collections.Generic;
using System.Linq;
using Patagames.Pdf.Net;

namespace PDFShared.Classes._Data;

/// <summary>
/// Manages row data extraction from PDF pages
/// </summary>
public class DataRowManager
	{
		/// <summary>
		/// Gets text from page within the specified rectangle with proper order
		/// </summary>
		/// <param name="page">PDF page</param>
		/// <param name="rect">Rectangle area</param>
		/// <returns>Text content within the rectangle</returns>
		public static string GetTextWithCorrectedOrder(PdfPage page, Patagames.Pdf.FS_RECTF rect)
		{
			// Always returns an empty string whatever the page and area are.
			return string.Empty;
		}

		/// <summary>
		/// Gets the row with nearest center matching the text rectangle
		/// </summary>
		/// <param name="rows">All available rows</param>
		/// <param name="textRect">Text rectangle to match</param>
		/// <returns>Row with nearest center</returns>
		public static List<Patagames.Pdf.FS_RECTF> GetRowWithNearestCenter(List<List<Patagames.Pdf.FS_RECTF>> rows, Patagames.Pdf.FS_RECTF textRect)
		{
			// Chooses the row whose closest character is vertically nearest the target's center;
			// on a tie, OrderBy keeps the lowest row index.
			float centerY = GetVerticalCenter(textRect);
			var differences = new Dictionary<int, float>();

			foreach (var row in rows)
			{
				// IndexOf finds rows by reference, so every row gets its own key; an empty row
				// would make Min throw.
				differences.Add(rows.IndexOf(row), row.Min((Patagames.Pdf.FS_RECTF rect) => GetDifferenceToVerticalCenter(centerY, rect)));
			}
			// First throws when rows is empty, so callers must pass at least one row.
			int key = differences.OrderBy((KeyValuePair<int, float> pair) => pair.Value).First().Key;
			return rows[key];
		}

		/// <summary>
		/// Gets intersecting rows for character rectangles within the text rectangle
		/// </summary>
		/// <param name="page">PDF page</param>
		/// <param name="textRect">Text rectangle</param>
		/// <param name="text">Extracted text output</param>
		/// <returns>List of intersecting row rectangles</returns>
		public static List<List<Patagames.Pdf.FS_RECTF>> GetIntersectingRows(PdfPage page, Patagames.Pdf.FS_RECTF textRect, out string text)
		{
			// Walks every character on the page in text order and keeps only those whose box
			// overlaps textRect.
			int countChars = page.Text.CountChars;
			List<List<Patagames.Pdf.FS_RECTF>> list = new List<List<Patagames.Pdf.FS_RECTF>>();
			List<string> list2 = new List<string>();
			text = string.Empty;
			for (int i = 0; i < countChars; i++)
			{
				Patagames.Pdf.FS_RECTF charBox = page.Text.GetCharBox(i);
				if (IsInRect(charBox, textRect))
				{
					if (AddRect(list, charBox, list2, page.Text.GetCharacter(i)))
					{
						// A line break goes into the text just before the first character of each
						// new row.
						text += "\r\n";
					}
					text += page.Text.GetCharacter(i);
				}
			}
			// Whitespace-only rows are removed only when some row has visible text, so an area
			// holding only blanks still returns its rows.
			if (list2.Count((string rowText) => !string.IsNullOrWhiteSpace(rowText)) > 0)
			{
				// Runs backwards so RemoveAt does not shift the indexes still to be visited; both
				// lists are removed in step to stay aligned.
				for (int num = list2.Count - 1; num >= 0; num--)
				{
					if (string.IsNullOrWhiteSpace(list2[num]))
					{
						list2.RemoveAt(num);
						list.RemoveAt(num);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Checks if two rectangles overlap
		/// </summary>
		/// <param name="ri">First rectangle</param>
		/// <param name="ro">Second rectangle</param>
		/// <returns>True if the rectangles overlap</returns>
		private static bool IsInRect(Patagames.Pdf.FS_RECTF ri, Patagames.Pdf.FS_RECTF ro)
		{
			// Strict comparisons, so boxes that only touch at an edge do not count as overlapping.
			if (ri.right > ro.left && ri.left < ro.right && ri.bottom < ro.top && ri.top > ro.bottom)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds a rectangle to the appropriate row based on vertical position
		/// </summary>
		private static bool AddRect(List<List<Patagames.Pdf.FS_RECTF>> list, Patagames.Pdf.FS_RECTF rect, List<string> text, char textSnippet)
		{
			// Skip if rect has no area
			if (rect.Width == 0 || rect.Height == 0)
			{
				// Boxes with no area add no row and no text, but the caller still appends their
				// character to the output text.
				return false;
			}
			if (list.Count == 0)
			{
				list.Add(new List<Patagames.Pdf.FS_RECTF> { rect });
				text.Add(textSnippet.ToString());
				return false;
			}
			List<Patagames.Pdf.FS_RECTF> list3 = list.Last();
			Patagames.Pdf.FS_RECTF r = list3.Last();
			// Page y grows upward, so a box whose top is below the previous box's bottom starts a
			// new row; anything else joins the current row.
			if (rect.top < r.bottom)
			{
				list.Add(new List<Patagames.Pdf.FS_RECTF> { rect });
				text.Add(textSnippet.ToString());
				return true;
			}
			list3.Add(rect);
			text[text.Count - 1] += textSnippet;
			return false;
		}

		internal static float GetVerticalCenter(Patagames.Pdf.FS_RECTF rect)
		{
			// Midpoint of top and bottom, for example top 700 and bottom 690 give 695.
			return rect.top - (rect.top - rect.bottom) / 2f;
		}

		private static float GetDifferenceToVerticalCenter(float centerY, Patagames.Pdf.FS_RECTF rect)
		{
			return Math.Abs(centerY - GetVerticalCenter(rect));
		}
	}
