/*
 * Finds pages whose whole content is a small stream that places one form XObject with a
 * scale-and-offset matrix, and folds that scale into the XObject itself.
 * RemovePageBackedFormXObjectMatrixWithClip walks every page dictionary, asks
 * GetSafePageBackedFormXObject for a match, and records the object numbers of streams on pages
 * that do not match. Rewriting happens only after every match has been checked against those
 * numbers and against the other matches, so either all matched pages change or none do. The
 * remaining helpers read the page tree, a page's content streams and its resources, which may be
 * inherited.
 */
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Patagames.Pdf;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.BasicTypes;

namespace PDFShared.Core.Services;

internal static class PdfJavaScriptRemoverService
{
    /// <summary>
    /// Shared, culture-invariant pattern matched against a page's joined content text. Its named
    /// groups supply the width, height, offsets and resource name read in
    /// GetSafePageBackedFormXObject.
    /// </summary>
    private static readonly Regex FormXObjectMatrixRegex = new Regex(
        ZStringGlobalVariables.Global135,
        RegexOptions.CultureInvariant);

    public static int RemovePageBackedFormXObjectMatrixWithClip(PdfDocument pdf)
    {
        // Candidates are collected first and applied later, so a conflict found on any page
        // cancels every rewrite.
        var matches = new List<FormXObjectMatrixMatch>();
        var pageObjectNumbers = new HashSet<int>();

        foreach (var pageDictionary in EnumeratePageDictionaries(pdf))
        {
            // A matched page skips the object-number collection below, so pageObjectNumbers holds
            // only streams reachable from pages that will not be rewritten.
            var pageMatch = GetSafePageBackedFormXObject(pageDictionary);
            if (pageMatch != null)
            {
                matches.Add(pageMatch);
                continue;
            }

            foreach (var pageObjectNumber in EnumeratePageLinkedObjectNumbers(pageDictionary))
            {
                pageObjectNumbers.Add(pageObjectNumber);
            }

            foreach (var contentStream in GetPageContentStreams(pageDictionary))
            {
                pageObjectNumbers.Add(contentStream.ObjectNumber);
            }
        }

        if (matches.Count == 0)
        {
            return 0;
        }

        // Gives up with 0 if a matched resource or content stream is also used by a non-matching
        // page, if one resource was matched with different width/height texts, or if one content
        // stream was matched with a different resource or signature. For example, a resource
        // matched at 612 by 792 on one page and 595 by 842 on another could not carry both scales.
        if (matches.Any(match => pageObjectNumbers.Contains(match.Resource.ObjectNumber) ||
                match.NestedXObjectChain.Any(stream => pageObjectNumbers.Contains(stream.ObjectNumber))) ||
            matches.GroupBy(match => match.Resource.ObjectNumber)
                .Any(group => group.Select(match =>
                        match.WidthText + ZStringGlobalVariables.Global1 + match.HeightText)
                    .Distinct()
                    .Count() > 1) ||
            matches.SelectMany(match => match.NestedXObjectChain.Select(stream => (
                    StreamNumber: stream.ObjectNumber,
                    ResourceNumber: match.Resource.ObjectNumber,
                    Signature: match.WidthText + ZStringGlobalVariables.Global1 + match.HeightText +
                        ZStringGlobalVariables.Global1 + match.OffsetX + ZStringGlobalVariables.Global1 +
                        match.OffsetY + ZStringGlobalVariables.Global1 + match.ResourceName)))
                .GroupBy(entry => entry.StreamNumber)
                .Any(group => group.Select(entry => entry.ResourceNumber.ToString() + ZStringGlobalVariables.Global1 + entry.Signature)
                    .Distinct()
                    .Count() > 1))
        {
            return 0;
        }

        // A resource or stream shared by several matched pages is rewritten only once; the checks
        // above make every such share carry the same values.
        var changedResources = new HashSet<int>();
        var changedStreams = new HashSet<int>();

        foreach (var match in matches)
        {
            // The matrix text goes in front of the existing decoded data, so the scale now runs
            // inside the XObject. The rectangle under the Global120 key is scaled by the parsed
            // floats to match: left 0, top 1, right 1, bottom 0 with width 612 and height 792
            // becomes 0, 792, 612, 0.
            if (changedResources.Add(match.Resource.ObjectNumber))
            {
                var dictionary = match.Resource.Dictionary;
                var originalRect = dictionary.GetRectBy(ZStringGlobalVariables.Global120);
                var matrixPrefix = Encoding.ASCII.GetBytes(match.WidthText + ZStringGlobalVariables.Global121 + match.HeightText + ZStringGlobalVariables.Global122);
                var existingData = match.Resource.DecodedData;
                var newData = new byte[matrixPrefix.Length + existingData.Length];
                Buffer.BlockCopy(matrixPrefix, 0, newData, 0, matrixPrefix.Length);
                Buffer.BlockCopy(existingData, 0, newData, matrixPrefix.Length, existingData.Length);
                match.Resource.SetContent(newData, false);
                dictionary.SetRectAt(ZStringGlobalVariables.Global120, new FS_RECTF(originalRect.left * match.Width, originalRect.top * match.Height, originalRect.right * match.Width, originalRect.bottom * match.Height));
            }
            for (int streamIndex = 0; streamIndex < match.NestedXObjectChain.Count; streamIndex++)
            {
                if (changedStreams.Add(match.NestedXObjectChain[streamIndex].ObjectNumber))
                {
                    // The first content stream is replaced by text built from fixed pieces,
                    // OffsetX, OffsetY and ResourceName, so the resource is still placed at the
                    // same offset. Any later streams on the page get one fixed text.
                    var resourceNameIndex = streamIndex == 0 ? ZStringGlobalVariables.Global125 + match.OffsetX + ZStringGlobalVariables.Global12 + match.OffsetY + ZStringGlobalVariables.Global16 + match.ResourceName + ZStringGlobalVariables.Global124 : ZStringGlobalVariables.Global136;
                    match.NestedXObjectChain[streamIndex].SetContent(Encoding.ASCII.GetBytes(resourceNameIndex), false);
                }
            }
        }

        // Counts matched pages, not distinct resources; two pages sharing one rewritten resource
        // give 2.
        return matches.Count;
    }

    /// <summary>
    /// Prefers walking the page tree from the catalog, falling back to the library's page list if
    /// the walk throws or yields a different number of leaves than pdf.Pages.Count. Either way the
    /// result has exactly expectedCount entries.
    /// </summary>
    private static List<PdfTypeDictionary> EnumeratePageDictionaries(PdfDocument pdf)
    {
        var result = new List<PdfTypeDictionary>();
        var expectedCount = pdf.Pages.Count;

        try
        {
            var catalog = pdf.Root;
            if (catalog != null && catalog.ContainsKey(ZStringGlobalVariables.Global126))
            {
                var pageNode = catalog[ZStringGlobalVariables.Global126].As<PdfTypeDictionary>(false);
                if (pageNode != null)
                {
                    CollectPageDictionaries(pageNode, result, 0, expectedCount);
                }
            }
        }
        catch
        {
            result.Clear();
        }

        if (result.Count != expectedCount)
        {
            result.Clear();
            for (int pageIndex = 0; pageIndex < expectedCount; pageIndex++)
            {
                result.Add(pdf.Pages[pageIndex].Dictionary);
            }
        }

        return result;
    }

    /// <summary>
    /// Nodes with an array under the Global127 key are treated as interior and only recursed into.
    /// Any other node is added as a page, so a tree with children [A, B], where A has children [p1,
    /// p2], gives p1, p2, B. The depth limit of 64 stops cyclic or very deep trees. Because the
    /// count check runs before adding, the list can reach expectedCount + 1, which makes the caller
    /// fall back.
    /// </summary>
    private static void CollectPageDictionaries(PdfTypeDictionary node, List<PdfTypeDictionary> pages,
        int depth, int expectedCount)
    {
        if (depth > 64 || pages.Count > expectedCount)
        {
            return;
        }

        if (node.ContainsKey(ZStringGlobalVariables.Global127))
        {
            var kids = node[ZStringGlobalVariables.Global127].As<PdfTypeArray>(false);
            if (kids != null)
            {
                for (int kidIndex = 0; kidIndex < kids.Count; kidIndex++)
                {
                    var child = kids[kidIndex].As<PdfTypeDictionary>(false);
                    if (child != null)
                    {
                        CollectPageDictionaries(child, pages, depth + 1, expectedCount);
                    }
                }
                return;
            }
        }

        pages.Add(node);
    }

    /// <summary>
    /// Returns null unless every condition holds. The page must have at least one content stream,
    /// and each stream must be an indirect object, since tracking and de-duplication go by object
    /// number. Total declared length must be at most 2048 and each decoded stream at most 512
    /// bytes.
    /// </summary>
    private static FormXObjectMatrixMatch? GetSafePageBackedFormXObject(PdfTypeDictionary pageDictionary)
    {
        var contentStreams = GetPageContentStreams(pageDictionary);
        if (contentStreams.Count == 0 ||
            contentStreams.Any(stream => stream.ObjectNumber <= 0) ||
            contentStreams.Sum(stream => (long)stream.Length) > 2048)
        {
            return null;
        }

        var contentText = new StringBuilder();
        foreach (var stream in contentStreams)
        {
            var data = stream.DecodedData;
            if (data == null || data.Length > 512)
            {
                return null;
            }

            // Latin1 maps each byte to one char, so the regex sees the raw operator bytes. The
            // newline keeps tokens from adjacent streams apart.
            contentText.Append(Encoding.Latin1.GetString(data)).Append('\n');
        }

        var match = FormXObjectMatrixRegex.Match(contentText.ToString());
        // The larger side must be at least 50: a 10 by 60 scale passes, 10 by 40 is rejected, and
        // a zero or negative side is rejected.
        if (!match.Success ||
            !float.TryParse(match.Groups[ZStringGlobalVariables.Global138].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float width) ||
            !float.TryParse(match.Groups[ZStringGlobalVariables.Global139].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float height) ||
            width <= 0 || height <= 0 || MathF.Max(width, height) < 50)
        {
            return null;
        }

        var resourceName = match.Groups[ZStringGlobalVariables.Global140].Value;
        var resources = GetPageXObjectResourceDictionary(pageDictionary);
        if (resources == null ||
            !resources.ContainsKey(resourceName) ||
            resources[resourceName].As<PdfTypeStream>(false) is not { ObjectNumber: > 0 } resource)
        {
            return null;
        }

        // The resource's Global123 name must equal the Global128 name, the Global120 rectangle
        // must be present, and any Global129 matrix must be the identity. Otherwise the folded
        // scale would combine with a transform it does not account for.
        var dictionary = resource.Dictionary;
        if (dictionary == null ||
            !dictionary.ContainsKey(ZStringGlobalVariables.Global123) ||
            !string.Equals(dictionary[ZStringGlobalVariables.Global123].As<PdfTypeName>(false)?.Value, ZStringGlobalVariables.Global128, StringComparison.Ordinal) ||
            !dictionary.ContainsKey(ZStringGlobalVariables.Global120) ||
            dictionary.ContainsKey(ZStringGlobalVariables.Global129) && !IsIdentityMatrix(dictionary.GetMatrixBy(ZStringGlobalVariables.Global129)))
        {
            return null;
        }

        var decodedData = resource.DecodedData;
        if (decodedData == null || decodedData.Length == 0)
        {
            return null;
        }

        // The texts are kept exactly as captured, so the rewritten streams and the conflict
        // signatures reuse the original number spelling.
        return new FormXObjectMatrixMatch
        {
            NestedXObjectChain = contentStreams,
            Resource = resource,
            ResourceName = resourceName,
            WidthText = match.Groups[ZStringGlobalVariables.Global138].Value,
            HeightText = match.Groups[ZStringGlobalVariables.Global139].Value,
            OffsetX = match.Groups[ZStringGlobalVariables.Global141].Value,
            OffsetY = match.Groups[ZStringGlobalVariables.Global142].Value,
            Width = width,
            Height = height
        };
    }

    /// <summary>
    /// A missing matrix counts as identity. Each entry may differ from the identity by under
    /// 0.000001, so a = 1.0000005 still passes.
    /// </summary>
    private static bool IsIdentityMatrix(FS_MATRIX? matrix)
    {
        return matrix == null ||
            Math.Abs(matrix.a - 1) < 0.000001 &&
            Math.Abs(matrix.b) < 0.000001 &&
            Math.Abs(matrix.c) < 0.000001 &&
            Math.Abs(matrix.d - 1) < 0.000001 &&
            Math.Abs(matrix.e) < 0.000001 &&
            Math.Abs(matrix.f) < 0.000001;
    }

    /// <summary>
    /// The contents entry may be one stream or an array; array elements that are not streams are
    /// skipped. Any other value gives an empty list, which makes the page ineligible.
    /// </summary>
    internal static List<PdfTypeStream> GetPageContentStreams(PdfTypeDictionary? pageDictionary)
    {
        var streams = new List<PdfTypeStream>();
        if (pageDictionary == null || !pageDictionary.ContainsKey(ZStringGlobalVariables.Global130))
        {
            return streams;
        }

        var contents = pageDictionary[ZStringGlobalVariables.Global130];
        if (contents.As<PdfTypeStream>(false) is { } singleStream)
        {
            streams.Add(singleStream);
        }
        else if (contents.As<PdfTypeArray>(false) is { } arrayStreams)
        {
            for (int index = 0; index < arrayStreams.Count; index++)
            {
                if (arrayStreams[index].As<PdfTypeStream>(false) is { } stream)
                {
                    streams.Add(stream);
                }
            }
        }
        return streams;
    }

    /// <summary>
    /// Follows the Global132 link up to 32 levels, so inherited resources are found. The first
    /// dictionary value found wins, and a non-dictionary value under the key is passed over.
    /// </summary>
    internal static PdfTypeDictionary? GetPageResourceDictionary(PdfTypeDictionary? pageDictionary)
    {
        var current = pageDictionary;
        for (int depth = 0; current != null && depth < 32; depth++)
        {
            if (current.ContainsKey(ZStringGlobalVariables.Global131))
            {
                var resources = current[ZStringGlobalVariables.Global131].As<PdfTypeDictionary>(false);
                if (resources != null)
                {
                    return resources;
                }
            }

            current = current.ContainsKey(ZStringGlobalVariables.Global132) ?
                current[ZStringGlobalVariables.Global132].As<PdfTypeDictionary>(false) : null;
        }

        return null;
    }

    private static PdfTypeDictionary? GetPageXObjectResourceDictionary(PdfTypeDictionary? pageDictionary)
    {
        var resources = GetPageResourceDictionary(pageDictionary);
        if (resources == null || !resources.ContainsKey(ZStringGlobalVariables.Global133))
        {
            return null;
        }

        return resources[ZStringGlobalVariables.Global133].As<PdfTypeDictionary>(false);
    }

    /// <summary>
    /// Only the page's own XObject entries with positive object numbers are yielded; XObjects
    /// nested inside them are not followed. Keys are copied with ToList before the lazy iteration.
    /// </summary>
    private static IEnumerable<int> EnumeratePageLinkedObjectNumbers(PdfTypeDictionary? pageDictionary)
    {
        var resources = GetPageXObjectResourceDictionary(pageDictionary);
        if (resources == null)
        {
            yield break;
        }

        foreach (var name in resources.Keys.ToList())
        {
            if (resources[name].As<PdfTypeStream>(false) is { ObjectNumber: > 0 } stream)
            {
                yield return stream.ObjectNumber;
            }
        }
    }

    /// <summary>
    /// One eligible page: its content streams, the placed resource and the captured matrix parts.
    /// It holds both the raw texts used for rewriting and the parsed floats used to scale the
    /// rectangle.
    /// </summary>
    private sealed class FormXObjectMatrixMatch
    {
        public List<PdfTypeStream> NestedXObjectChain { get; set; } = null!;
        public PdfTypeStream Resource { get; set; } = null!;
        public string ResourceName { get; set; } = null!;
        public string WidthText { get; set; } = null!;
        public string HeightText { get; set; } = null!;
        public string OffsetX { get; set; } = null!;
        public string OffsetY { get; set; } = null!;
        public float Width { get; set; }
        public float Height { get; set; }
    }
}
