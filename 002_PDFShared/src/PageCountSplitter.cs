/*
 * Splits a PDF's page indexes into consecutive groups, each to become its own document. The
 * constructor queues every index from 0 to the page count minus one. GetIndexLists drains that
 * queue, so a second call on the same instance returns no groups. Each group starts with one page
 * and grows while CheckDocIndexes accepts the enlarged list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared
{
    // Splits the pages of a PDF document into consecutive groups of at most the configured number of pages.
    internal sealed class PageCountSplitter
    {
        private Patagames.Pdf.Net.PdfDocument pdfDocument;
        private Queue<Int32> pageIndexes;
        private PDFShared.Classes.SplittingSettings splittingSettings;

        public PageCountSplitter(Patagames.Pdf.Net.PdfDocument document, PDFShared.Classes.SplittingSettings settings)
        {
            this.pdfDocument = document;
            this.pageIndexes = new Queue<Int32>(Enumerable.Range(0, this.pdfDocument.Pages.Count));
            this.splittingSettings = settings;
        }

        public Boolean GetIndexLists(out List<List<Int32>> indexLists, out String errorMessage)
        {
            errorMessage = String.Empty;
            indexLists = new List<List<Int32>>();

            while (this.pageIndexes.Any())
            {
                List<Int32> nextNewDocIndexes = new List<Int32> { this.pageIndexes.Dequeue() };
                List<Int32> workingDocIndexes = new List<Int32>(nextNewDocIndexes);

                Boolean checkNextIndex = true;

                while (checkNextIndex && this.pageIndexes.Any())
                {
                    // A rejected index is only peeked, so it stays queued and starts the next
                    // group; with NumberOfPages 2 and five pages the groups are [0,1], [2,3], [4].
                    Int32 NextIndex = this.pageIndexes.Peek();
                    nextNewDocIndexes = workingDocIndexes.ToList();
                    workingDocIndexes.Add(NextIndex);
                    checkNextIndex = CheckDocIndexes(workingDocIndexes);

                    if (checkNextIndex)
                    {
                        nextNewDocIndexes = workingDocIndexes.ToList();
                        this.pageIndexes.Dequeue();
                    }
                }

                if (nextNewDocIndexes.Any())
                {
                    indexLists.Add(nextNewDocIndexes);
                }
            }

            return String.IsNullOrEmpty(errorMessage);
        } // #END# GetIndexLists

        private Boolean CheckDocIndexes(List<Int32> docIndexes)
        {
            // A setting of zero or less still gives one page per group, because a group's first
            // page is taken without this check.
            if (docIndexes.Count <= this.splittingSettings.NumberOfPages)
            {
                return true;
            }

            return false;
        } // #END# CheckDocIndexes
    }
}
