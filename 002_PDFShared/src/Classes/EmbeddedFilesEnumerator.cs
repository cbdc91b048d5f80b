/*
 * Collects files embedded in a PDF in two ways: from the name tree under the catalog's
 * Names/EmbeddedFiles entry, and from FileAttachment annotations on the pages. FromCatalog hands
 * the tree root to CollectNamePairs, which flattens every leaf into key/value pairs. It then picks
 * a display name for each pair and keeps the still-encoded EF/F stream object. FromAnnotations
 * instead returns decoded bytes and disposes each page after scanning it.
 */
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Annotations;
using Patagames.Pdf.Net.BasicTypes;
using Patagames.Pdf.Net.Wrappers;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    public static class EmbeddedFilesEnumerator
    {
        /// <summary>
        /// die eingebundenen Dateien werden im Catalog als "EmbeddedFiles" referenziert. In "Names" befinden sich Referenzen (PdfString),
        /// und zugehörige "EmbeddedFile"-Streams,
        /// deren Dekodierung eingebettete Dateien liefern.
        /// </summary>
        public static List<(string FileName, PdfTypeStream Stream)> FromCatalog(PdfDocument pdfDocument)
        {
            // Every early return hands back this empty list, so callers get an empty result rather
            // than null for a missing catalog, Names or EmbeddedFiles entry.
            List<(string FileName, PdfTypeStream Stream)> embeddedFiles = [];

            if (pdfDocument?.Root == null || !pdfDocument.Root.ContainsKey(SharedGlobalStrings.Names))
                return embeddedFiles;

            // "Names" enthält weitere Namensbäume für EmbeddedFiles
            PdfTypeDictionary namesDict = pdfDocument.Root[SharedGlobalStrings.Names].As<PdfTypeDictionary>(true);
            if (namesDict == null || !namesDict.ContainsKey(SharedGlobalStrings.EmbeddedFiles))
                return embeddedFiles;

            PdfTypeDictionary rootNameDict = namesDict[SharedGlobalStrings.EmbeddedFiles].As<PdfTypeDictionary>(true);
            if (rootNameDict == null)
                return embeddedFiles;

            // >>>>> Eine einfache Liste? < - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

            // All leaves of the name tree are read, through Kids at every depth.
            List<(PdfTypeBase Key, PdfTypeBase Value)> namePairs = [];
            CollectNamePairs(rootNameDict, namePairs);

            foreach ((PdfTypeBase key, PdfTypeBase value) in namePairs)
            {
                // A key that is not a string yields null here, and the name then starts as an
                // empty string.
                PdfTypeString nameItem = key.As<PdfTypeString>(true);
                PdfTypeDictionary fileDict = value.As<PdfTypeDictionary>(true);
                // Pairs whose value is not a dictionary are skipped entirely.
                if (fileDict == null) continue;

                string nameValue = nameItem?.UnicodeString ?? string.Empty;
                bool hasUF = false;

                // Name priority is a non-blank UF, then F (its Unicode form, then its Ansi form),
                // then the tree key; e.g. a blank UF with F "a.txt" gives "a.txt".
                if (fileDict.ContainsKey(SharedGlobalStrings.UF))
                {
                    PdfTypeString ufString = fileDict[SharedGlobalStrings.UF].As<PdfTypeString>(true);
                    if (ufString != null && !string.IsNullOrWhiteSpace(ufString.UnicodeString))
                    {
                        nameValue = ufString.UnicodeString;
                        hasUF = true;
                    }
                }

                if (!hasUF && fileDict.ContainsKey(SharedGlobalStrings.F))
                {
                    PdfTypeString fString = fileDict[SharedGlobalStrings.F].As<PdfTypeString>(true);
                    if (fString != null)
                    {
                        if (!string.IsNullOrWhiteSpace(fString.UnicodeString))
                        {
                            nameValue = fString.UnicodeString;
                        }
                        else if (!string.IsNullOrWhiteSpace(fString.AnsiString))
                        {
                            nameValue = fString.AnsiString;
                        }
                    }
                }

                // Only specifications that carry an EF dictionary with an F stream are added; a
                // name alone produces no entry.
                if (fileDict.ContainsKey(SharedGlobalStrings.EF))
                {
                    PdfTypeDictionary efDict = fileDict[SharedGlobalStrings.EF].As<PdfTypeDictionary>(true);
                    if (efDict != null && efDict.ContainsKey(SharedGlobalStrings.F))
                    {
                        PdfTypeStream stream = efDict[SharedGlobalStrings.F].As<PdfTypeStream>(true);
                        if (stream != null)
                        {
                            // The stream object is added without decoding, so the caller must
                            // decode it.
                            embeddedFiles.Add((nameValue, stream));
                        }
                    }
                }
            }

            return embeddedFiles;
        }

        /// <summary>
        /// Recursively walks a name tree node. A node with a Names array is read as a leaf and any
        /// Kids it also has are ignored; otherwise Kids are descended in array order, so pairs keep
        /// tree order.
        /// </summary>
        private static void CollectNamePairs(PdfTypeDictionary node, List<(PdfTypeBase Key, PdfTypeBase Value)> pairs)
        {
            if (node == null)
                return;

            if (node.ContainsKey(SharedGlobalStrings.Names))
            {
                PdfTypeArray names = node[SharedGlobalStrings.Names].As<PdfTypeArray>(true);
                // Names alternates key and value; the i + 1 bound drops an unpaired trailing key,
                // e.g. a count of 5 gives pairs (0,1) and (2,3) and ignores index 4.
                if (names != null)
                    for (int i = 0; i + 1 < names.Count; i += 2)
                        pairs.Add((names[i], names[i + 1]));
            }
            else if (node.ContainsKey(SharedGlobalStrings.Kids))
            {
                PdfTypeArray kids = node[SharedGlobalStrings.Kids].As<PdfTypeArray>(true);
                if (kids != null)
                    foreach (PdfTypeBase kid in kids)
                        CollectNamePairs(kid?.As<PdfTypeDictionary>(true), pairs);
            }
        }

        /// <summary>
        /// Für Einbettungen, die auf einer oder mehreren Seiten als FileAttachment-Annotationen auftreten
        /// </summary>
        public static List<(string FileName, byte[] Data)> FromAnnotations(PdfDocument pdfDocument)
        {
            List<(string FileName, byte[] Data)> annotationFiles = [];
            if (pdfDocument is null)
                return annotationFiles;

            foreach (PdfPage page in pdfDocument.Pages)
            {
                try
                {
                    PdfAnnotationCollection? annotations = page?.Annots;
                    if (annotations is not null)
                    {
                        foreach (PdfAnnotation annotation in annotations)
                        {
                            if (annotation is PdfFileAttachmentAnnotation fileAnnotation)
                            {
                                PdfFileSpecification? fileSpec = fileAnnotation.FileSpecification;
                                PdfFile? embeddedFile = fileSpec?.EmbeddedFile;
                                if (embeddedFile?.Stream != null)
                                {
                                    // The bytes are decoded here while the page is still open; the
                                    // annotation's FileName is used as is, with no UF/F fallback
                                    // as in FromCatalog.
                                    annotationFiles.Add((fileSpec.FileName, embeddedFile.Stream.DecodedData));
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even when reading annotations throws, so each page is released before
                    // the exception propagates or the loop moves on.
                    page?.Dispose();
                }

            }

            return annotationFiles;
        }
    }
}
