/*
 * Holds a list of per-rule result filters and reports whether any of them, and how many, count as
 * active by their own GetIsActive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static PDFShared.Classes.ExtractionResultFilterItem;

namespace PDFShared.Classes
{
    public class ExtractionResultFilter
    {
        public ExtractionResultFilter()
        {

        }

        public List<ExtractionResultFilterItem> Items { get; set; } = new List<ExtractionResultFilterItem>();

        /// <summary>
        /// Liefert true, wenn mindestens ein Item aktiv ist
        /// </summary>
        public bool GetIsActive()
        {
            return Items.Any(f => f.GetIsActive());
        }

        public int GetActiveCount()
        {
            // Uses the same test as GetIsActive, so an empty Items list gives 0 and GetIsActive is
            // false exactly when this is 0.
            return Items.Count(f => f.GetIsActive());
        }
    }
}
