/*
 * Extends a data area rectangle on each side according to that side's DataAreaExtension, in page
 * coordinates where top lies above bottom. TryGetExtendedArea computes left, top, right and bottom
 * in that order through one helper per side. Each helper shifts its edge by a fixed amount, moves
 * it just before or behind the first match of a keyword, or snaps it 10 units inside the visible
 * page edge, using the rotated page when one is given and the original page otherwise.
 */
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using System.Linq;
namespace PDFShared.Classes
{
    namespace _Data
    {
			public class DataAreaExtensions
		{
			private DataAreaExtension _Left = new();
			private DataAreaExtension _Right = new();
			private DataAreaExtension _Upwards = new();
			private DataAreaExtension _Downwards = new();

			public DataAreaExtension Left
			{
				get { return this._Left; }

				set { this._Left = value; }
			}

			public DataAreaExtension Right
			{
				get { return this._Right; }

				set { this._Right = value; }
			}

			public DataAreaExtension Upwards
			{
				get { return this._Upwards; }

				set { this._Upwards = value; }
			}

			public DataAreaExtension Downwards
			{
				get { return this._Downwards; }

				set { this._Downwards = value; }
			}

			/// <summary>
			/// Succeeds only if all four sides succeed; the || chain stops at the first failing
			/// side and rectOut is then rectIn unchanged, so a partial extension is never returned.
			/// </summary>
			public bool TryGetExtendedArea(PdfPage originalPage, PdfPage rotatedPage, FS_RECTF rectIn, out FS_RECTF rectOut)
			{
				bool ok = false;
				if (!TryGetExtendedX1(originalPage, rotatedPage, rectIn.left, out var x1) || !TryGetExtendedY1(originalPage, rotatedPage, rectIn.top, out var y1) || !TryGetExtendedX2(originalPage, rotatedPage, rectIn.right, out var x2) || !TryGetExtendedY2(originalPage, rotatedPage, rectIn.bottom, out var y2))
				{
					rectOut = rectIn;
					return ok;
				}
				rectOut = new FS_RECTF(x1, y1, x2, y2);
				return true;
			}

			private bool TryGetExtendedX1(PdfPage pageOriginal, PdfPage pageRotated, float x1In, out float x1Out)
			{
				// Starting from the input keeps the edge in place for a By amount of 0 or an
				// unlisted kind; only the keyword kinds can set ok to false.
				x1Out = x1In;
				bool ok = true;
				switch (Left.Type)
				{
					case DataAreaExtension.Types.By:
						{
							x1Out = GetAdjustedValueBy(Left.ExtensionBy, x1In);
							break;
						}

					case DataAreaExtension.Types.UpToBeforeKeyword:
						{
							ok = TryGetKeywordAreaOnPage(pageOriginal, pageRotated, Left.ExtensionUntil, out var rectKeyword);
							if (ok)
								x1Out = rectKeyword.left - 0.01f;
							break;
						}

					case DataAreaExtension.Types.UpToBehindKeyword:
						{
							ok = TryGetKeywordAreaOnPage(pageOriginal, pageRotated, Left.ExtensionUntil, out var rectKeyword);
							if (ok)
								x1Out = rectKeyword.right + 0.01f;
							break;
						}

					case DataAreaExtension.Types.UpToPageMargin:
						{
							// Snaps to 10 units right of the visible origin of the rotated page,
							// or of the original page when no rotated page is given.
							x1Out = PdfPageGeometry.GetVisibleOrigin(pageRotated ?? pageOriginal).X + 10f;
							break;
						}
				}

				return ok;
			}

			private bool TryGetExtendedY1(PdfPage pageOriginal, PdfPage rotatedPage, float y1In, out float y1Out)
			{
				y1Out = y1In;
				bool ok = true;
				switch (Upwards.Type)
				{
					case DataAreaExtension.Types.By:
						{
							// upwards: true adds the amount to top, e.g. Millimeter with Number 3
							// raises top by 3 / 0.6 = 5 units.
							y1Out = GetAdjustedValueBy(Upwards.ExtensionBy, y1In, upwards: true);
							break;
						}
					case DataAreaExtension.Types.UpToBeforeKeyword:
						{
							ok = TryGetKeywordAreaOnPage(pageOriginal, rotatedPage, Upwards.ExtensionUntil, out var rectKeyword);
							if (ok)
								y1Out = rectKeyword.top - 0.01f;
							break;
						}
					case DataAreaExtension.Types.UpToBehindKeyword:
						{
							ok = TryGetKeywordAreaOnPage(pageOriginal, rotatedPage, Upwards.ExtensionUntil, out var rectKeyword);
							if (ok)
								y1Out = rectKeyword.bottom + 0.01f;
							break;
						}
					case DataAreaExtension.Types.UpToPageMargin:
						{
							// Snaps to 10 units below the top of the visible area: origin Y plus
							// page height minus 10.
							y1Out = PdfPageGeometry.GetVisibleOrigin(rotatedPage ?? pageOriginal).Y + (rotatedPage ?? pageOriginal).Height - 10f;
							break;
						}
				}

				return ok;
			}

			private bool TryGetExtendedX2(PdfPage pageOriginal, PdfPage pageRotated, float x1In, out float x2Out)
			{
				x2Out = x1In;
				bool ok = true;
				switch (Right.Type)
				{
					case DataAreaExtension.Types.By:
						{
							x2Out = GetAdjustedValueBy(Right.ExtensionBy, x1In, upwards: true);
							break;
						}
					case DataAreaExtension.Types.UpToBeforeKeyword:
						{
							ok = TryGetKeywordAreaOnPage(pageOriginal, pageRotated, Right.ExtensionUntil, out var rectKeyword);
							if (ok)
								x2Out = rectKeyword.left - 0.01f;
							break;
						}
					case DataAreaExtension.Types.UpToBehindKeyword:
						{
							ok = TryGetKeywordAreaOnPage(pageOriginal, pageRotated, Right.ExtensionUntil, out var rectKeyword);
							if (ok)
								x2Out = rectKeyword.right + 0.01f;
							break;
						}
					case DataAreaExtension.Types.UpToPageMargin:
						{
							// Snaps to 10 units left of the visible right edge: origin X plus page
							// width minus 10.
							x2Out = PdfPageGeometry.GetVisibleOrigin(pageRotated ?? pageOriginal).X + (pageRotated ?? pageOriginal).Width - 10f;
							break;
						}
				}

				return ok;
			}

			private bool TryGetExtendedY2(PdfPage pageOriginal, PdfPage pageRotated, float x1In, out float x2Out)
			{
				x2Out = x1In;
				bool ok = true;
				switch (Downwards.Type)
				{
					case DataAreaExtension.Types.By:
						{
							x2Out = GetAdjustedValueBy(Downwards.ExtensionBy, x1In);
							break;
						}
					case DataAreaExtension.Types.UpToBeforeKeyword:
						{
							ok = TryGetKeywordAreaOnPage(pageOriginal, pageRotated, Downwards.ExtensionUntil, out var rectKeyword);
							if (ok)
								x2Out = rectKeyword.top - 0.01f;
							break;
						}
					case DataAreaExtension.Types.UpToBehindKeyword:
						{
							ok = TryGetKeywordAreaOnPage(pageOriginal, pageRotated, Downwards.ExtensionUntil, out var rectKeyword);
							if (ok)
								x2Out = rectKeyword.bottom + 0.01f;
							break;
						}
					case DataAreaExtension.Types.UpToPageMargin:
						{
							// Snaps to 10 units above the visible origin's Y.
							x2Out = PdfPageGeometry.GetVisibleOrigin(pageRotated ?? pageOriginal).Y + 10f;
							break;
						}
				}

				return ok;
			}

			/// <summary>
			/// Looks up the first match of the phrase on the rotated page, or the original page
			/// when none is given; an empty phrase or no match leaves the default all-zero
			/// rectangle.
			/// </summary>
			private bool TryGetKeywordAreaOnPage(PdfPage pageOriginal, PdfPage pageRotated, DataSearch dataSearch, out FS_RECTF rectKeyword)
			{
				rectKeyword = default;
				if (!string.IsNullOrEmpty(dataSearch.Phrase))
				{
					FindFlags findFlags = (dataSearch.CaseSensitive ? FindFlags.MatchCase : ((FindFlags)0));
					// The phrase is first passed through PdfiumPageText.GetSearchPhraseAsOnPage
					// for the same page, and the search starts at character index 0.
					PdfTextInfo keywordOnPage = (pageRotated ?? pageOriginal).Text.Find(PdfiumPageText.GetSearchPhraseAsOnPage(pageRotated ?? pageOriginal, dataSearch.Phrase, findFlags), findFlags, 0)?.FoundText;
					if (keywordOnPage is not null)
					{
						rectKeyword = DataExtraction.GetKeywordAreaFromPdfTextInfo(keywordOnPage);
					}
				}

				// Found is judged by the four coordinates summing to more than 0, so the all-zero
				// default means not found.
				return rectKeyword.left + rectKeyword.right + rectKeyword.top + rectKeyword.bottom > 0f;
			}

			/// <summary>
			/// Subtracts the amount by default and adds it when upwards is true, so Left and
			/// Downwards grow outward by subtraction; an amount of 0 or a unit outside the enum
			/// returns the value unchanged.
			/// </summary>
			private float GetAdjustedValueBy(DataAreaExtensionBy extensionBy, float valueIn, bool upwards = false)
			{
				if (extensionBy.Number == 0)
				{
					return valueIn;
				}
				switch (extensionBy.Unit)
				{
					case DataAreaExtensionBy.Units.Millimeter:
						{
							if (!upwards)
							{
								return valueIn - (float)extensionBy.Number / 0.6f;
							}
							return valueIn + (float)extensionBy.Number / 0.6f;
						}
					case DataAreaExtensionBy.Units.Point:
						{
							if (!upwards)
							{
								// Point amounts are divided by 0.6 and then scaled by 0.35277778,
								// e.g. Number 3 gives 3 / 0.6 * 0.35277778 ≈ 1.764.
								return valueIn - (float)extensionBy.Number / 0.6f * 0.35277778f;
							}
							return valueIn + (float)extensionBy.Number / 0.6f * 0.35277778f;
						}
				}
				return valueIn;
			}

			public bool GetIsActive()
			{
				// True as soon as any of the four sides is active.
				return (new DataAreaExtension[] { Left, Upwards, Right, Downwards }).Any((DataAreaExtension dataAreaExtension) => dataAreaExtension.GetIsActive());
			}
		}
	}
}
