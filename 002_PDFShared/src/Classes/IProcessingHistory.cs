using System;

namespace PDFShared.Classes
{
    // Source of the historical records: can enumerate the records between two dates.
    public interface IProcessingHistory
    {
        /// <summary>
        /// Returns records lazily between startDate and endDate.
        /// </summary>
        System.Collections.Generic.IEnumerable<PDFInfo> GetPDFInfosEnumerated(System.DateTime startDate, System.DateTime endDate);
    }
}
