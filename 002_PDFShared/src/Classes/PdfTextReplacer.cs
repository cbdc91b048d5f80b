using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using DevExpress.Pdf;
using Patagames.Pdf.Net;
using Patagames.Pdf;
using Patagames.Pdf.Enums;

namespace PDFShared.Classes;

/// <summary>
/// Handles text replacement in PDF documents using a redact-and-replace approach.
/// 1. Reads the original font, size and position of the text
/// 2. Applies a white, blank redaction to erase the original text
/// 3. Places new text in the same location with the same formatting
/// </summary>
public class PdfTextReplacer
{
    [Obsolete("No longer used. Font size detection now uses GetFontSize() from Pdfium.")]
    public bool UseOverlayMethod { get; set; } = false;

    /// <summary>
    /// PDF font name to GDI+ font name mapping. Used when the embedded font name from a PDF
    /// needs translation to an installed GDI font (e.g. PostScript name to family name).
    /// Do NOT add entries for Google fonts whose PDF name already matches the GDI family name;
    /// the installed-font fallback logic handles those automatically.
    /// </summary>
    private static readonly Dictionary<string, string> PdfFontNameToGdiName = new(StringComparer.OrdinalIgnoreCase)
    {
        // PostScript name mappings
        {"ArialMT", "Arial"},
        {"Arial-BoldMT", "Arial"},
        {"Arial-ItalicMT", "Arial"},
        {"Arial-BoldItalicMT", "Arial"},
        {"TimesNewRomanPSMT", "Times New Roman"},
        {"TimesNewRomanPS-BoldMT", "Times New Roman"},
        {"TimesNewRomanPS-ItalicMT", "Times New Roman"},
        {"TimesNewRomanPS-BoldItalicMT", "Times New Roman"},
        {"CourierNewPSMT", "Courier New"},
        {"CourierNewPS-BoldMT", "Courier New"},
        {"CourierNewPS-ItalicMT", "Courier New"},
        {"CourierNewPS-BoldItalicMT", "Courier New"},

        // Standard font name mappings
        {"Helvetica", "Arial"},
        {"Helvetica-Bold", "Arial"},
        {"Helvetica-Oblique", "Arial"},
        {"Helvetica-BoldOblique", "Arial"},
        {"Times-Roman", "Times New Roman"},
        {"Times-Bold", "Times New Roman"},
        {"Times-Italic", "Times New Roman"},
        {"Times-BoldItalic", "Times New Roman"},
        {"Courier", "Courier New"},
        {"Courier-Bold", "Courier New"},
        {"Courier-Oblique", "Courier New"},
        {"Courier-BoldOblique", "Courier New"}
    };

    /// <summary>
    /// Replaces text in a PDF at a specific location.
    /// </summary>
    /// <param name="sourcePath">Path to the source PDF file.</param>
    /// <param name="destinationPath">Path for the saved PDF file.</param>
    /// <param name="pageNumber">1-based page number containing the text.</param>
    /// <param name="rect">Bounding rectangle of the text to replace (in PDF coordinates).</param>
    /// <param name="originalText">The original text (used for font size estimation and fallback).</param>
    /// <param name="replacementText">The new text to insert.</param>
    /// <param name="redactRect">Rectangle to redact/erase. If null, uses rect.</param>
    /// <returns></returns>
    public TextReplacementResult ReplaceText(
        string sourcePath,
        string destinationPath,
        int pageNumber,
        RectangleF rect,
        string originalText,
        string replacementText,
        RectangleF? redactRect = null)
    {
        var request = new TextReplacementRequest
        {
            PageNumber = pageNumber,
            Rect = rect,
            RedactRect = redactRect,
            OriginalText = originalText,
            ReplacementText = replacementText
        };

        return ReplaceMultiple(sourcePath, destinationPath, [request])
            .FirstOrDefault() ?? TextReplacementResult.CreateFailure("Unknown error", 0);
    }

    /// <summary>
    /// Replaces multiple text segments in a PDF in a single operation.
    /// </summary>
    public List<TextReplacementResult> ReplaceMultiple(
        string sourcePath,
        string destinationPath,
        List<TextReplacementRequest> requests)
    {
        var results = new List<TextReplacementResult>();

        if (requests == null || requests.Count == 0)
        {
            return results;
        }

        if (!File.Exists(sourcePath))
        {
            foreach (var request in requests)
            {
                results.Add(TextReplacementResult.CreateFailure($"Source file not found: {sourcePath}", request.PageNumber));
            }
            return results;
        }

        // Get font info for all targets BEFORE modifying the document
        Dictionary<int, FontInfo> fontInfos = [];
        try
        {
            fontInfos = GetOriginalFontInfos(sourcePath, requests);
        }
        catch (Exception ex)
        {
            // If we can't get font info, continue anyway
            ErrorLog.Instance.Add(new ErrorLogItem(ex, "Failed to pre-extract font info"));
        }

        var tempDir = Path.GetTempPath();
        // Each file gets its own GUID so concurrent calls never share temp files. Both are deleted
        // in the finally block, whatever the outcome.
        var workingDocPath = Path.Combine(tempDir, $"~pdfjs_{Guid.NewGuid()}_redact.pdf");
        var tempSavePath = Path.Combine(tempDir, $"~pdfjs_{Guid.NewGuid()}_temp.pdf");

        try
        {
            // Step 1: Load document via DevExpress and apply all redaction marks in one save pass.
            using (var contentStream = PDFDataProvider.OpenContentStreamMemorySafe(sourcePath, out var defaultStreamFilterError))
            using (var processor = new PdfDocumentProcessor())
            {
                if (contentStream == null)
                {
                    throw new Exception(defaultStreamFilterError);
                }

                processor.LoadDocument(contentStream);

                var facade = processor.DocumentFacade;

                // All marks go into one DevExpress document so a single save covers every request.
                for (var i = 0; i < requests.Count; i++)
                {
                    var request = requests[i];

                    ApplyRedactionMark(facade, request);
                }

                // Single save persists all redaction marks to the disk file.
                processor.SaveDocument(workingDocPath);
            }

            // Step 2: Load redacted PDF via Pdfium and add replacement text
            using (var pdfiumDoc = PdfDocument.Load(workingDocPath))
            {
                for (var i = 0; i < requests.Count; i++)
                {
                    var request = requests[i];
                    // Results are keyed by request index. A missing entry, for example when
                    // pre-extraction threw, falls back to the default font info.
                    var fontInfo = fontInfos.GetValueOrDefault(i) ?? FontInfo.Default;

                    var result = AddTextWithPdfium(pdfiumDoc, request, fontInfo);
                    results.Add(result);
                }

                // Full save so the replacement content stream lands in the temp file.
                PdfLibraryMark.SaveWithoutLibraryMark(pdfiumDoc, tempSavePath, SaveFlags.NoIncremental);
            }

            // Step 3: Write the final output
            var destDir = Path.GetDirectoryName(destinationPath);
            if (!string.IsNullOrEmpty(destDir))
            {
                Directory.CreateDirectory(destDir);
            }

            // File.Move without the overwrite flag throws if the target exists, so any existing
            // output is removed first.
            if (File.Exists(destinationPath))
            {
                File.Delete(destinationPath);
            }

            File.Move(tempSavePath, destinationPath);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, "Failed to replace text with font info"));
            // Any failure in the pipeline discards per-request successes, and every request
            // reports the same message.
            results.Clear();
            foreach (var request in requests)
            {
                results.Add(TextReplacementResult.CreateFailure(ex.Message, request.PageNumber));
            }
        }
        finally
        {
            FileHelper.TryDeleteFile(workingDocPath, out _);
            FileHelper.TryDeleteFile(tempSavePath, out _);
        }

        return results;
    }

    /// <summary>
    /// Extracts font information for the target text areas BEFORE modifying them.
    /// </summary>
    private Dictionary<int, FontInfo> GetOriginalFontInfos(string sourcePath, List<TextReplacementRequest> requests)
    {
        var fontInfos = new Dictionary<int, FontInfo>();

        using var contentStream = PDFDataProvider.OpenContentStreamMemorySafe(sourcePath, out var fallbackStreamError);
        if (contentStream == null)
        {
            throw new Exception(fallbackStreamError);
        }

        using var doc = PdfDocument.Load(contentStream, null, null, true);

        for (var i = 0; i < requests.Count; i++)
        {
            var request = requests[i];
            var fontInfo = GetOriginalFontInfoForTarget(doc, request);

            // If font size was estimated, optimize it based on the new replacement text
            if (fontInfo != null && fontInfo.SizeWasEstimated)
            {
                // A page number outside the document skips the transform and measures the raw
                // rectangle.
                var pageIndex = request.PageNumber - 1;
                var displayRect = pageIndex >= 0 && pageIndex < doc.Pages.Count
                    ? DisplayRect(doc.Pages[pageIndex], request.Rect)
                    : request.Rect;

                var originalWidth = Math.Abs(displayRect.Width);
                var originalHeight = Math.Abs(displayRect.Height);
                
                // The original text is measured against the original area, because that area is
                // what the size must fit.
                var bestFontSize = GetOptimalFontSizeForText(
                    originalWidth, originalHeight,
                    request.OriginalText,
                    fontInfo.Name, fontInfo.Size, fontInfo.IsBold);
                
                fontInfo.Size = bestFontSize;
            }

            fontInfos[i] = fontInfo;
        }

        return fontInfos;
    }

    /// <summary>
    /// Gets font info for content inside the target RectF from the CURRENT document state.
    /// Scans the page's characters for those whose bounding box falls within the target area.
    /// This is called BEFORE any document modification so it captures the original font.
    /// Collects metrics from all matching characters and uses the dominant baseline,
    /// dominant left edge, and most common font size as a representative sample.
    /// </summary>
    private FontInfo GetOriginalFontInfoForTarget(PdfDocument doc, TextReplacementRequest request)
    {
        var fontInfo = FontInfo.Default;

        try
        {
            var pageIndex = request.PageNumber - 1;
            if (pageIndex < 0 || pageIndex >= doc.Pages.Count) return fontInfo;

            var page = doc.Pages[pageIndex];
            var textHelper = page.Text;
            var charCount = textHelper.CountChars;
            var displayRect = DisplayRect(page, request.Rect);

            var displayMatrix = PdfPageGeometry.GetPageToDisplayMatrix(page);
            var needsDisplayTransform = !displayMatrix.IsIdentity();

            var fontSizes = new List<float>();
            var baselines = new List<float>();
            var letterBaselines = new List<float>();
            var charMetrics = new List<(float Left, float Right, float Bottom)>();
            var firstCharIndex = -1;

            for (var i = 0; i < charCount; i++)
            {
                var box = textHelper.GetCharBox(i);
                if (needsDisplayTransform)
                {
                    box = PdfPageGeometry.TransformRect(displayMatrix, box);
                }

                // Check if this character lies within the target area (1 unit tolerance).
                var overlapsRect = box.left >= displayRect.Left - 1f &&
                                   box.right <= displayRect.Right + 1f &&
                                   box.bottom >= displayRect.Top - 1f &&
                                   box.top <= displayRect.Bottom + 1f;

                if (overlapsRect)
                {
                    var ch = textHelper.GetCharacter(i);
                    if (!char.IsWhiteSpace(ch))
                    {
                        var fontSize = textHelper.GetFontSize(i);
                        if (fontSize > 0)
                        {
                            fontSizes.Add((float)fontSize);
                            baselines.Add(box.bottom);
                            charMetrics.Add((box.left, box.right, box.bottom));

                            // Letter and digit baselines are kept apart so that punctuation, whose
                            // boxes can sit lower or higher, does not pull the baseline when any
                            // letters are present.
                            if (char.IsLetterOrDigit(ch))
                            {
                                letterBaselines.Add(box.bottom);
                            }

                            // Used only as a "found at least one sized glyph" flag. Its value as
                            // an index is not read.
                            if (firstCharIndex < 0) firstCharIndex = i;
                        }
                    }
                }
            }

            if (firstCharIndex >= 0)
            {
                // Get font info from the first text object intersecting the target area
                var fontDetails = this.GetDetailedFontInfo(page, request.Rect);
                if (fontDetails != null)
                {
                    fontInfo.Name = fontDetails.Value.NormalizedName;
                    fontInfo.IsBold = fontDetails.Value.IsBold;
                    fontInfo.IsItalic = fontDetails.Value.IsItalic;
                    fontInfo.Weight = fontDetails.Value.Weight;
                    fontInfo.OriginalBaseFontName = fontDetails.Value.RawName;
                    fontInfo.OriginalPdfFont = fontDetails.Value.PdfFont;
                }
                else
                {
                    // Without font details, Name keeps its default value and only the style is
                    // reset to regular weight 400.
                    fontInfo.IsBold = false;
                    fontInfo.IsItalic = false;
                    fontInfo.Weight = 400;
                }
            }
            else
            {
                fontInfo.IsBold = false;
                fontInfo.IsItalic = false;
                fontInfo.Weight = 400;
            }

            // Calculate the dominant horizontal line baseline.
            var allBaselines = letterBaselines.Count > 0 ? letterBaselines : baselines;
            if (allBaselines.Count > 0)
            {
                // Sort descending to group similar lines
                var quantized = allBaselines
                    .OrderByDescending(b => b)
                    .ToList();

                var lineGroups = new List<List<float>>();
                var currentGroup = new List<float> { quantized[0] };
                for (var i = 1; i < quantized.Count; i++)
                {
                    // If this baseline is within 8 units, it belongs to the same line
                    if (Math.Abs(quantized[i] - currentGroup[0]) <= 8f)
                    {
                        currentGroup.Add(quantized[i]);
                    }
                    else
                    {
                        lineGroups.Add(currentGroup);
                        currentGroup = new List<float> { quantized[i] };
                    }
                }
                lineGroups.Add(currentGroup);

                if (lineGroups.Count > 1)
                {
                    // Multi-line range: use the highest baseline value.
                    fontInfo.OriginalBaseline = allBaselines.Max();
                }
                else
                {
                    // If there's only one line, use the most common baseline.
                    var mostCommonLine = allBaselines
                        .GroupBy(b => Math.Round(b, 1))
                        .OrderByDescending(g => g.Count())
                        .First();
                    fontInfo.OriginalBaseline = (float)mostCommonLine.Key;
                }
            }

            // Calculate the dominant left margin (X) from the left edge of each text line.
            if (charMetrics.Count > 0)
            {
                var sortedMetrics = charMetrics.OrderByDescending(m => m.Bottom).ToList();

                var lineGroupsX = new List<List<(float Left, float Right, float Bottom)>>();
                var currentGroupX = new List<(float Left, float Right, float Bottom)> { sortedMetrics[0] };

                for (var i = 1; i < sortedMetrics.Count; i++)
                {
                    // This uses the same 8-unit grouping against the group's first entry as the
                    // baseline pass, so both passes split the lines the same way.
                    if (Math.Abs(sortedMetrics[i].Bottom - currentGroupX[0].Bottom) <= 8f)
                    {
                        currentGroupX.Add(sortedMetrics[i]);
                    }
                    else
                    {
                        lineGroupsX.Add(currentGroupX);
                        currentGroupX = new List<(float Left, float Right, float Bottom)> { sortedMetrics[i] };
                    }
                }
                lineGroupsX.Add(currentGroupX);

                // For each line, the smallest left edge and the largest right edge of its
                // characters become that line's left and right edges.
                var lefts = lineGroupsX.Select(g => g.Min(m => m.Left)).ToList();
                var rights = lineGroupsX.Select(g => g.Max(m => m.Right)).ToList();

                // For multiple lines, check how much the line edges vary:
                // - If the left edges vary little (<= 3.0), use their average.
                // - If they vary somewhat (<= 4.0), or only the right edges are stable, use the minimum.
                // - Otherwise fall back to the average.
                if (lefts.Count > 1)
                {
                    var leftVariance = StdDev(lefts);
                    var rightVariance = StdDev(rights);
                    
                    var hasStableLeft = leftVariance <= 4.0; 
                    var hasStableRight = rightVariance <= 4.0; 
                    
                    // The third branch is reached only when the left edges vary by more than 4.0
                    // and the right edges by 4.0 or less. The last branch is reached only when
                    // both vary by more than 4.0.
                    if (hasStableLeft && leftVariance <= 3.0)
                    {
                        fontInfo.OriginalLeftX = lefts.Average();
                    }
                    else if (hasStableLeft)
                    {
                        fontInfo.OriginalLeftX = lefts.Min();
                    }
                    else if (hasStableRight && !hasStableLeft)
                    {
                        fontInfo.OriginalLeftX = lefts.Min();
                    }
                    else
                    {
                        fontInfo.OriginalLeftX = lefts.Average();
                    }
                }
                else
                {
                    fontInfo.OriginalLeftX = lefts[0];
                }
            }

            //Calculate the original font size
            if (fontSizes.Count > 0)
            {
                // Get the most common font size (mode) among matching characters
                fontInfo.Size = (float)fontSizes
                    .GroupBy(s => Math.Round(s, 1))
                    .OrderByDescending(g => g.Count())
                    .First().Key;
                fontInfo.SizeWasEstimated = false;
            }
            else
            {
                // Fallback: estimate from bounding box height
                fontInfo.Size = EstimateFontSize(displayRect, request.OriginalText);
                fontInfo.SizeWasEstimated = true;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, "GetOriginalFontInfoForTarget failed"));
        }

        return fontInfo;
    }

    /// <summary>
    /// Estimates font size from bounding box height (fallback when character matching fails).
    /// </summary>
    private float EstimateFontSize(RectangleF boundingBox, string text)
    {
        // Empty or null text returns 12 whatever the box size.
        if (string.IsNullOrEmpty(text))
        {
            return 12f;
        }

        var height = Math.Abs(boundingBox.Height);
        // This assumes a line height of 1.2 times the font size. For example, a 24-unit-tall box
        // gives 20, and the result is clamped to the range 6 to 72.
        var estimatedSize = height / 1.2f;

        return Math.Max(6f, Math.Min(72f, estimatedSize));
    }

    /// <summary>
    /// Measures the exact baseline-to-top ascent of a font using GDI+.
    /// Formula applied in design units: Ascent = CellAscent / EmHeight.
    /// </summary>
    private float GetBaselineFromTop(RectangleF rect, string fontName, float fontSize, bool isBold)
    {
        try
        {
            var fallback = GetFallbackFont(fontName);
            var fontStyle = isBold ? FontStyle.Bold : FontStyle.Regular;

            using (var font = new Font(fallback, fontSize, fontStyle, GraphicsUnit.Point))
            {
                FontFamily family = font.FontFamily;
                int emHeight = family.GetEmHeight(fontStyle);
                int cellAscent = family.GetCellAscent(fontStyle);

                // Absolute baseline: starting Top minus the exact height above the baseline
                return rect.Bottom - (fontSize * cellAscent / emHeight);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, "GetBaselineFromTop failed"));
            // Fallback: approximation
            return rect.Bottom - (Math.Abs(rect.Height) * 0.8f);
        }
    }

    /// <summary>
    /// Gets the exact PdfFont already used on the page for the given BaseFontName so the
    /// replacement text's glyphs match the rest of the document.
    ///
    /// Matching order:
    ///   1. Exact BaseFontName match.
    ///   2. Match on the name with any subset prefix stripped.
    ///   3. Null - caller falls back to PdfFont.CreateFont().
    /// </summary>
    private PdfFont? GetEmbeddedPdfFont(PdfPage page, string? baseFontName)
    {
        if (string.IsNullOrEmpty(baseFontName))
        {
            return null;
        }

        // Subset-prefixed names (e.g. "ABCDEF+Arial") are unique to the page they came from;
        // reusing the embedded font object would glue glyphs from another subset.
        if (baseFontName.Contains('+'))
        {
            return null;
        }

        try
        {
            foreach (var pageObject in page.PageObjects)
            {
                if (pageObject is not PdfTextObject textObj)
                {
                    continue;
                }

                var font = textObj.Font;
                if (font == null)
                {
                    continue;
                }

                var pdfiumBaseFont = font.BaseFontName ?? string.Empty;
                // Subset fonts on the page are skipped for the same reason: they may lack the
                // replacement's glyphs.
                if (pdfiumBaseFont.Contains('+'))
                {
                    continue;
                }

                if (pdfiumBaseFont.Equals(baseFontName, StringComparison.OrdinalIgnoreCase))
                {
                    return font;
                }

                var normalized = StripSubsetPrefix(baseFontName);
                if (!string.IsNullOrEmpty(normalized)
                    && pdfiumBaseFont.Equals(normalized, StringComparison.OrdinalIgnoreCase))
                {
                    return font;
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, "GetEmbeddedPdfFont enumeration failed"));
        }

        return null;
    }

    /// <summary>
    /// Strips the subset prefix (e.g. "ABCDEF+Arial" becomes "Arial") so callers can
    /// compare by real font name.
    /// </summary>
    private static string StripSubsetPrefix(string fontName)
    {
        if (string.IsNullOrEmpty(fontName)) return fontName;

        var plusIndex = fontName.IndexOf('+');
        // A '+' in the last position leaves the name unchanged, because nothing follows it.
        if (plusIndex >= 0 && plusIndex < fontName.Length - 1)
        {
            return fontName.Substring(plusIndex + 1);
        }

        return fontName;
    }

    /// <summary>
    /// Gets detailed font information for a region on a page (name, boldness, and italicization).
    /// </summary>
    private (string NormalizedName, bool IsBold, bool IsItalic, int Weight, string RawName, PdfFont? PdfFont)? GetDetailedFontInfo(PdfPage page, RectangleF rect)
    {
        try
        {
            foreach (var pageObject in page.PageObjects)
            {
                if (pageObject is not PdfTextObject textObj) continue;

                var boundingBox = pageObject.BoundingBox;

                // Check if the text object intersects the target rect
                if (!RectsIntersect(rect, boundingBox)) continue;

                var font = textObj.Font;
                if (font == null) continue;

                // A font with no BaseFontName is treated as Arial for naming and for the bold and
                // italic name checks.
                var rawBaseFontName = font.BaseFontName ?? "Arial";
                var normalizedName = NormalizeFontName(rawBaseFontName);
                var fontWeight = font.Weight;
                
                // Bold detection: weight >= 700 or name contains "Bold"
                var isBold = fontWeight >= 700 
                             || rawBaseFontName.Contains("Bold", StringComparison.OrdinalIgnoreCase);

                // Italic detection: Italic flag (64) or name contains "Italic"/"Oblique"
                var isItalic = ((int)font.Flags & 64) == 64 
                               || rawBaseFontName.Contains("Italic", StringComparison.OrdinalIgnoreCase) 
                               || rawBaseFontName.Contains("Oblique", StringComparison.OrdinalIgnoreCase);

                return (normalizedName, isBold, isItalic, fontWeight, rawBaseFontName, font);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, "GetDetailedFontInfo failed"));
        }

        return null;
    }

    private bool RectsIntersect(RectangleF r1, FS_RECTF r2)
    {
        // Normalize r1 so that top is the larger Y value
        float left1 = r1.Left;
        float right1 = r1.Right;
        // r1 may arrive with Top and Bottom in either order. r2 is taken as already having top ≥
        // bottom.
        float top1 = Math.Max(r1.Top, r1.Bottom);
        float bottom1 = Math.Min(r1.Top, r1.Bottom);

        float left2 = r2.left;
        float right2 = r2.right;
        float top2 = r2.top;
        float bottom2 = r2.bottom;

        // Check if rectangles do NOT overlap
        if (right1 < left2 || right2 < left1) return false;
        // Edges that only touch count as intersecting, because the test uses strict less-than.
        if (top1 < bottom2 || top2 < bottom1) return false;

        return true;
    }

    /// <summary>
    /// Returns whether the given font is installed on the system.
    /// </summary>
    /// <param name="fontName">Font name to check.</param>
    /// <returns>True if installed; otherwise false.</returns>
    public static bool IsFontInstalled(string fontName)
    {
        if (string.IsNullOrEmpty(fontName)) return false;

        using var installedFonts = new System.Drawing.Text.InstalledFontCollection();
        return installedFonts.Families.Any(f => f.Name.Equals(fontName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Normalizes a PDF font name so GDI+ can resolve it against installed fonts.
    /// Accepts either a subset-prefixed BaseFontName (e.g. "BCDEFG+Arial-BoldMT")
    /// or a plain name (e.g. "Arial-BoldMT").
    /// Returns the cleaned and PS-mapped name without subset prefix.
    /// </summary>
    public static string NormalizeFontName(string fontName)
    {
        if (string.IsNullOrEmpty(fontName)) return "Arial";

        // Remove subset prefix (e.g., "ABCDEF+Arial" -> "Arial")
        if (fontName.Contains('+'))
        {
            // Unlike StripSubsetPrefix, a name ending in '+' comes back empty here.
            var plusIndex = fontName.IndexOf('+');
            fontName = fontName.Substring(plusIndex + 1);
        }

        // Check for known PS name mappings
        if (PdfFontNameToGdiName.TryGetValue(fontName, out var mappedName))
        {
            return mappedName;
        }

        return fontName;
    }

    /// <summary>
    /// Gets a fallback font name if the requested font is not available.
    /// </summary>
    /// <param name="requestedFont">Requested font family name.</param>
    /// <returns>An installed font name to use as fallback.</returns>
    public static string GetFallbackFont(string requestedFont)
    {
        if (string.IsNullOrEmpty(requestedFont))
            return "Arial";

        requestedFont = NormalizeFontName(requestedFont);

        using var installedFonts = new System.Drawing.Text.InstalledFontCollection();
        // An exact installed family name wins before any of the family guesses below.
        if (installedFonts.Families.Any(f => f.Name.Equals(requestedFont, StringComparison.OrdinalIgnoreCase)))
            return requestedFont;

        // The order of checks matters. A name containing both "Arial" and "TT" resolves to Arial,
        // and any other name containing "TT" resolves to Times New Roman.
        if (requestedFont.Contains("Arial", StringComparison.OrdinalIgnoreCase) ||
            requestedFont.Contains("Helvetica", StringComparison.OrdinalIgnoreCase) ||
            requestedFont.Contains("Helv", StringComparison.OrdinalIgnoreCase))
        {
            return "Arial";
        }

        if (requestedFont.Contains("Times", StringComparison.OrdinalIgnoreCase) ||
            requestedFont.Contains("TimesRoman", StringComparison.OrdinalIgnoreCase) ||
            requestedFont.Contains("TT", StringComparison.OrdinalIgnoreCase))
        {
            return "Times New Roman";
        }

        if (requestedFont.Contains("Courier", StringComparison.OrdinalIgnoreCase) ||
            requestedFont.Contains("Cour", StringComparison.OrdinalIgnoreCase) ||
            requestedFont.Contains("Mono", StringComparison.OrdinalIgnoreCase))
        {
            return "Courier New";
        }

        // Unknown, uninstalled families always end on Arial.
        return "Arial";
    }

    /// <summary>
    /// Calculates the font size whose measured text width AND rough glyph height best match
    /// the original text. Sweeps sizes from 0.7x to 1.3x the current size, measuring the text
    /// with DevExpress PdfGraphics, and scores each size by the larger of the relative width
    /// and height deviations. The size with the lowest score wins.
    /// </summary>
    private float GetOptimalFontSizeForText(
        float targetWidth, float targetHeight,
        string originalText,
        string fontName, float currentFontSize, bool isBold)
    {
        // This guard also prevents the division by targetWidth in the sweep from dividing by zero.
        if (string.IsNullOrEmpty(originalText) || targetWidth <= 0f)
        {
            return currentFontSize;
        }

        DevExpress.Pdf.PdfDocumentProcessor? diagProcessor = null;
        DevExpress.Pdf.PdfGraphics? diagGfx = null;

        try
        {
            var fallbackFont = GetFallbackFont(fontName);
            var currentOptimalSize = currentFontSize;
            var minScore = float.MaxValue;
            // For example, a current size of 10 sweeps about 7.0 to 13.0 in steps of 0.1, which is
            // roughly 61 measurements. The lower end never goes below 4 pt.
            var startPt = Math.Max(4f, currentFontSize * 0.7f);
            var endPt = currentFontSize * 1.3f;
            const float step = 0.1f;
            var fontStyle = isBold ? FontStyle.Bold : FontStyle.Regular;

            // Use DevExpress PdfGraphics for measurement.
            // CreateEmptyDocument() provides a doc/page context; graphics lives for the sweep.
            diagProcessor = new DevExpress.Pdf.PdfDocumentProcessor();
            diagProcessor.CreateEmptyDocument();
            diagGfx = diagProcessor.CreateGraphics();

            for (var ptSize = startPt; ptSize <= endPt; ptSize += step)
            {
                using var font = new Font(fallbackFont, ptSize, fontStyle, GraphicsUnit.Point);
                // Measure at 72 DPI with the default string format.
                var layoutResult = diagGfx.MeasureString(originalText, font, new DevExpress.Pdf.PdfStringFormat(), 72f, 72f);
                var widthDiff = Math.Abs(layoutResult.Width - targetWidth);
                var widthScore = Math.Abs(widthDiff / targetWidth);
                // This treats glyph height as 0.72 times the point size. A non-positive
                // targetHeight drops the height term, so the width alone decides.
                var heightScore = targetHeight > 0f ? Math.Abs((ptSize * 0.72f - targetHeight) / targetHeight) : 0f;
                var score = Math.Max(widthScore, heightScore);
                // The comparison is strict, so on equal scores the smaller size found first is
                // kept.
                if (score < minScore)
                {
                    minScore = score;
                    currentOptimalSize = ptSize;
                }
            }

            // Dispose diagnostic graphics AND processor (graphics holds unmanaged handles).
            diagGfx?.Dispose();
            diagProcessor?.Dispose();
            return currentOptimalSize;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, "GetOptimalFontSizeForText failed"));
            diagGfx?.Dispose();
            diagProcessor?.Dispose();
            return currentFontSize;
        }
    }

    /// <summary>
    /// Calculates the font size whose rendered text best matches the original text's pixels.
    /// Renders the original page area at 300 DPI, then renders the original text over a range
    /// of proposed font sizes and picks the size with the fewest differing ink pixels.
    /// </summary>
    internal float GetOptimalFontSizeForTextFromPdf(
        PdfDocument doc,
        int pageNumber,
        RectangleF displayRect,
        string originalText,
        string fontName, float currentFontSize, bool isBold)
    {
        if (string.IsNullOrEmpty(originalText) || displayRect.Width <= 0f || displayRect.Height <= 0f)
        {
            return currentFontSize;
        }

        try
        {
            var page = doc.Pages[pageNumber];
            
            // Render at 300 DPI.
            float renderScale = 300f / 72f;

            using var originalBitmap = RenderPageArea(page, displayRect, renderScale);
            if (originalBitmap == null) return currentFontSize;

            var fallbackFont = GetFallbackFont(fontName);
            var fontStyle = isBold ? FontStyle.Bold : FontStyle.Regular;
            
            var bestSize = currentFontSize;
            var minScore = int.MaxValue;
            
            // Start slightly below estimate (e.g. 0.8x) and go up to 1.2x, step 0.1
            var startPt = Math.Max(4f, currentFontSize * 0.8f);
            var endPt = currentFontSize * 1.2f;
            const float step = 0.1f;
            
            for (float ptSize = startPt; ptSize <= endPt; ptSize += step)
            {
                using var proposedBitmap = RenderText(originalText, fallbackFont, ptSize, fontStyle, originalBitmap.Width, originalBitmap.Height, renderScale);
                var score = CalculateErasureRetention(originalBitmap, proposedBitmap);
                
                if (score < minScore)
                {
                    minScore = score;
                    bestSize = ptSize;
                }
            }
            
            return bestSize;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, "GetOptimalFontSizeForTextFromPdf failed"));
            return currentFontSize;
        }
    }

    private System.Drawing.Bitmap? RenderPageArea(PdfPage page, RectangleF rect, float renderScale)
    {
        int pageWidthPx = (int)(page.Width * renderScale);
        int pageHeightPx = (int)(page.Height * renderScale);
        
        using var fullBitmap = new Patagames.Pdf.Net.PdfBitmap(pageWidthPx, pageHeightPx, true, false);
        fullBitmap.FillRect(0, 0, pageWidthPx, pageHeightPx, FS_COLOR.White);
        page.Render(fullBitmap, 0, 0, pageWidthPx, pageHeightPx, PageRotate.Normal, RenderFlags.FPDF_ANNOT);
        
        var img = fullBitmap.GetImage() as System.Drawing.Bitmap;
        if (img == null) return null;
        
        var visibleOrigin = PdfPageGeometry.GetVisibleOrigin(page);

        int x = (int)((rect.Left - visibleOrigin.X) * renderScale);
        // PDF y grows upward while bitmap rows grow downward, so the row is counted from the
        // bottom of the page.
        int y = pageHeightPx - (int)((rect.Bottom - visibleOrigin.Y) * renderScale);
        
        // The start point is clamped onto the page, so a rectangle partly off the page is cropped
        // from the nearest edge.
        x = Math.Max(0, Math.Min(x, pageWidthPx - 1));
        y = Math.Max(0, Math.Min(y, pageHeightPx - 1));
        
        // A 4-pixel margin is added to the width and height, then clipped so the crop stays inside
        // the page bitmap.
        int width = Math.Min((int)(rect.Width * renderScale) + 4, pageWidthPx - x);
        int height = Math.Min((int)(rect.Height * renderScale) + 4, pageHeightPx - y);
        
        if (width <= 0 || height <= 0) 
        {
            img.Dispose();
            return null;
        }
        
        var cropRect = new System.Drawing.Rectangle(x, y, width, height);
        var cropped = img.Clone(cropRect, img.PixelFormat);
        img.Dispose();
        return cropped;
    }

    private System.Drawing.Bitmap RenderText(string text, string fontName, float sizePt, FontStyle style, int destWidth, int destHeight, float renderScale)
    {
        var bmp = new System.Drawing.Bitmap(destWidth, destHeight);
        bmp.SetResolution(300, 300);
        using var g = System.Drawing.Graphics.FromImage(bmp);
        g.Clear(System.Drawing.Color.White);
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        
        // The font is given in pixels, so the point size is scaled to the render resolution. For
        // example, 10 pt becomes about 41.7 px.
        var scaledSizePt = sizePt * renderScale;
        using var font = new System.Drawing.Font(fontName, scaledSizePt, style, System.Drawing.GraphicsUnit.Pixel);
        using var brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
        
        // Draw at origin 0,0
        var format = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
        // NoWrap keeps the text on one line to match a single rendered line. MeasureTrailingSpaces
        // keeps trailing blanks in the layout.
        format.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces | System.Drawing.StringFormatFlags.NoWrap;
        g.DrawString(text, font, brush, 0, 0, format);
        
        return bmp;
    }

    /// <summary>
    /// Calculates the minimum 'erasure retention' score over a grid of pixel offsets (-10 to +10 in X and Y).
    /// A low score means the proposed rendering closely matches the original ink at its best offset.
    /// </summary>
    private int CalculateErasureRetention(System.Drawing.Bitmap imgA, System.Drawing.Bitmap imgB)
    {
        int minRetentionGlobal = int.MaxValue;
        
        var rectA = new System.Drawing.Rectangle(0, 0, imgA.Width, imgA.Height);
        var rectB = new System.Drawing.Rectangle(0, 0, imgB.Width, imgB.Height);
        
        var dataA = imgA.LockBits(rectA, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        var dataB = imgB.LockBits(rectB, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        
        try
        {
            int strideA = dataA.Stride;
            int strideB = dataB.Stride;
            
            unsafe
            {
                byte* ptrA = (byte*)dataA.Scan0;
                byte* ptrB = (byte*)dataB.Scan0;
                
                // Pixel offset grid
                for (int yOffset = -10; yOffset <= 10; yOffset++)
                {
                    for (int xOffset = -10; xOffset <= 10; xOffset++)
                    {
                        int retained = 0;
                        
                        for (int y = 0; y < imgA.Height; y++)
                        {
                            int yb = y + yOffset;
                            // Pixels whose shifted position falls outside imgB are skipped rather
                            // than counted.
                            if (yb < 0 || yb >= imgB.Height) continue;
                            
                            byte* rowA = ptrA + (y * strideA);
                            byte* rowB = ptrB + (yb * strideB);
                            
                            for (int x = 0; x < imgA.Width; x++)
                            {
                                int xb = x + xOffset;
                                if (xb < 0 || xb >= imgB.Width) continue;
                                
                                int pxA = x * 4;
                                int pxB = xb * 4;
                                
                                // Compute grayscale
                                int grayA = (rowA[pxA] + rowA[pxA + 1] + rowA[pxA + 2]) / 3;
                                int grayB = (rowB[pxB] + rowB[pxB + 1] + rowB[pxB + 2]) / 3;
                                
                                bool inkA = grayA < 200; // Ink threshold
                                bool inkB = grayB < 200;
                                
                                // Ink present in only one of the two images counts, in either
                                // direction.
                                if (inkA != inkB)
                                {
                                    retained++;
                                }
                            }
                        }
                        
                        if (retained < minRetentionGlobal)
                        {
                            minRetentionGlobal = retained;
                        }
                    }
                }
            }
        }
        finally
        {
            imgA.UnlockBits(dataA);
            imgB.UnlockBits(dataB);
        }
        
        return minRetentionGlobal;
    }

    private void ApplyRedactionMark(DevExpress.Pdf.PdfDocumentFacade facade, TextReplacementRequest request)
    {
        var pageIndex = request.PageNumber - 1;
        if (pageIndex < 0 || pageIndex >= facade.Pages.Count)
        {
            return;
        }

        // Adds a redact annotation with empty overlay text and white fill so it is invisible.
        var markPage = facade.Pages[pageIndex];

        // Falls back to Rect when no separate redaction rectangle was supplied.
        var redactRect = request.EffectiveRedactRect;
        var devRect = new DevExpress.Pdf.PdfRectangle(redactRect.Left, redactRect.Top, redactRect.Right, redactRect.Bottom);

        // Create the mark
        var mark = markPage.AddRedactAnnotation(devRect);

        // Configure it completely blank and white
        mark.OverlayText = string.Empty;
        // An empty overlay and a white fill leave the erased area blank instead of showing a
        // visible box.
        mark.FillColor = new DevExpress.Pdf.PdfRGBColor(1d, 1d, 1d); // Fully White

        // Apply the redaction
        mark.Apply(null);
    }

    /// <summary>
    /// Adds replacement text via Pdfium PdfTextObject. Keeps the matched embedded PdfFont
    /// when available; otherwise creates a new PdfFont from the fallback font name.
    /// </summary>
    private TextReplacementResult AddTextWithPdfium(
        PdfDocument doc,
        TextReplacementRequest request,
        FontInfo? originalFontInfo)
    {
        try
        {
            var targetPageNumber = request.PageNumber - 1;
            if (targetPageNumber < 0 || targetPageNumber >= doc.Pages.Count)
            {
                return TextReplacementResult.CreateFailure($"Page number {request.PageNumber} is out of range", request.PageNumber);
            }

            var page = doc.Pages[targetPageNumber];
            // Cloned so that changing Name below does not alter the shared entry. The result
            // reports both the original and the font actually used.
            var fontInfo = originalFontInfo?.Clone() ?? FontInfo.Default;

            // Prefer the exact PdfFont already used on this page;
            // fall back to an installed font when no match.
            var pdfFont = GetEmbeddedPdfFont(page, fontInfo.OriginalBaseFontName);
            if (pdfFont == null)
            {
                // Name is replaced with the fallback family so the result reports the font that
                // was created.
                fontInfo.Name = GetFallbackFont(fontInfo.Name);
                pdfFont = PdfFont.CreateFont(doc, fontInfo.Name, FontCharSet.DEFAULT_CHARSET, fontInfo.IsBold, fontInfo.IsItalic, false);
            }

            // Display-space target rect (points; top-left origin in displayed page coordinates)
            var displayRect = DisplayRect(page, request.Rect);

            var x = fontInfo.OriginalLeftX ?? displayRect.Left;

            // Use the original baseline as the first line's baseline,
            // then apply a 1.2x font-size leading for subsequent lines.
            float adjY = fontInfo.OriginalBaseline ?? displayRect.Top;

            // "\r\n" is listed first so a CRLF pair splits once and does not leave an empty line.
            var lines = request.ReplacementText.Split(["\r\n", "\r", "\n"], StringSplitOptions.None);
            // Line height: 1.2x font size
            float lineHeight = fontInfo.Size * 1.2f;

            for (int lineIdx = 0; lineIdx < lines.Length; lineIdx++)
            {
                var textToInsert = lines[lineIdx];
                // Empty lines are skipped but still advance lineIdx, so a blank line leaves one
                // line of vertical gap.
                if (string.IsNullOrEmpty(textToInsert))
                {
                    continue;
                }

                // For subsequent lines, move down by lineHeight
                // Note: Pdfium PdfTextObject coordinates are Bottom-Left (PDF space).
                // Displayed coordinates are Top-Left.
                // Lower Y in Pdfium space corresponds to Higher Y (further down) in displayed space.
                float renderY = adjY - (lineIdx * lineHeight);

                var textObj = PdfTextObject.Create(textToInsert, x, renderY, pdfFont, fontInfo.Size);

                // Left-bearing guard: PdfTextObject.Create places the pen at (x, y) but glyph
                // ink may start slightly to the right. Shift the matrix so the ink's left edge
                // lands on the target x.
                try
                {
                    var bbox = textObj.BoundingBox;
                    float deltaLeft = bbox.left - x;
                    // Offsets of 0.1 unit or less are left alone.
                    if (Math.Abs(deltaLeft) > 0.1f)
                    {
                        var m = textObj.Matrix;
                        m.e -= deltaLeft;
                        textObj.Matrix = m;
                    }
                }
                catch
                {
                    // If the bearing adjustment can't be done, keep the unadjusted position.
                }

                // Opaque black fill.
                textObj.FillColor = new FS_COLOR(255, 0, 0, 0);

                page.PageObjects.Add(textObj);
                // The object is added to the page before it is placed on the displayed page.
                PdfPageGeometry.PlaceOnDisplayedPage(page, textObj);
            }

            // This regenerates the page content stream so the added objects are written by the
            // later save.
            page.GenerateContent(false);

            return TextReplacementResult.CreateSuccess(
                request.OriginalText,
                request.ReplacementText,
                request.PageNumber,
                request.Rect,
                originalFontInfo ?? FontInfo.Default,
                fontInfo);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, "Pdfium replacement text insertion failed"));
            return TextReplacementResult.CreateFailure(ex.Message, request.PageNumber);
        }
    }

    private static RectangleF DisplayRect(PdfPage page, RectangleF displayRect)
    {
        var visible = PdfPageGeometry.PageToDisplayedRect(
            page,
            new FS_RECTF(displayRect.Left, displayRect.Bottom, displayRect.Right, displayRect.Top));
        // In display space y grows downward, so the top edge is passed as the rectangle's top.
        return RectangleF.FromLTRB(visible.left, visible.bottom, visible.right, visible.top);
    }

    private static float StdDev(List<float> values)
    {
        // Fewer than two values returns 0. The caller only calls this when there are at least two
        // lines.
        if (values == null || values.Count < 2) return 0f;
        var mean = values.Average();
        // Divides by Count and takes no square root. For example, lefts 100 and 104 give a mean of
        // 102, a squared sum of 8, and a result of 4, which lands in the "min" branch above.
        return values.Sum(v => (v - mean) * (v - mean)) / values.Count;
    }
}
