/*
 * Runs a profile's filter against a list of PDF files and returns one result per path. Each result
 * holds the affirmative string, a negative string with the failed criteria, or an error text.
 * GetFilterResults evaluates the files sequentially when the filter uses barcode, text or
 * extraction data, and in parallel otherwise, with a sequential retry if anything throws.
 * GetResult checks that the file exists, loads its PDF info through GetPDFInfo on a separate STA
 * thread with a bounded wait, and then lets the filter judge it. An OCR provider passed in by the
 * caller is shared across files; otherwise each file creates and disposes its own.
 */
using System.Threading;

namespace PDFShared.Classes
{
    public class FilterResultProvider
    {
        public FilterResultProvider()
        {
        }

        public static List<FilterResult> GetFilterResults(List<string> filePaths, Profile profile, Filter filter, TempOCRProvider? sharedTempOcrProvider = null)
        {
            List<FilterResult> results = new List<FilterResult>();

            try
            {
                // Filters that use barcode, text or extraction data are evaluated one file after
                // another on the calling thread; only filters without such data take the parallel
                // branch.
                if (filter.GetUsesBarcodeData() || filter.GetUsesTextData() || filter.GetUsesExtractionData())
                {
                    results = filePaths.Select(filePath => new FilterResult()
                    {
                        FilePath = filePath,
                        Result = GetResult(filePath, profile, filter, sharedTempOcrProvider)
                    }).ToList();
                }
                else
                {
                    // ForceParallelism makes PLINQ run in parallel even for small inputs, and
                    // GetMaxThreads caps the number of workers. Without AsOrdered, PLINQ does not
                    // guarantee that the list order matches filePaths.
                    results = filePaths.AsParallel().WithExecutionMode(ParallelExecutionMode.ForceParallelism).WithDegreeOfParallelism(PDFBarcodeReader.GetMaxThreads()).Select(filePath => new FilterResult()
                    {
                        FilePath = filePath,
                        Result = GetResult(filePath, profile, filter, sharedTempOcrProvider)
                    }).ToList();
                }
            }
            catch
            {
                // Any exception from either branch recomputes the whole list sequentially, so
                // files that were already evaluated run again; an exception here reaches the
                // caller.
                results = filePaths.Select(filePath => new FilterResult()
                {
                    FilePath = filePath,
                    Result = GetResult(filePath, profile, filter, sharedTempOcrProvider)
                }).ToList();
            }

            return results;
        }

        private static string GetResult(string filePath, Profile? profile, Filter filter, TempOCRProvider? sharedTempOcrProvider)
        {
            // A file that no longer exists gets a fixed message, and no PDF loading is attempted.
            if (!File.Exists(filePath))
            {
                return SharedGlobalStrings.DateiExistiertNichtMehr;
            }

            // The fallback flag is always passed as true; on failure the loader's error text
            // becomes the result itself.
            if (!GetPDFInfo(filePath, true, out PDFInfo pdfInfo, out string errorDescription))
            {
                return errorDescription;
            }

            using TempOCRProvider? tempOcrProviderOwned = sharedTempOcrProvider == null ? new TempOCRProvider() : null;
            // Uses the caller's provider when one is given. Otherwise it uses the one created
            // above, which the using declaration disposes when this method returns.
            var tempOcrProvider = sharedTempOcrProvider ?? tempOcrProviderOwned;
            // Without a profile, the filter receives a null extraction context.
            var extractionContext = profile != null ? new ExtractionFilterContext(profile, new _Service.DataExtractionManager()
            {
                TempOCRProvider = tempOcrProvider
            }) : null;

            if (!filter.IsValidFile(pdfInfo, extractionContext, out string errorMessage, out List<Filter.Criteria> failedCriteria))
            {
                // A filter error message takes precedence over the list of failed criteria.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    return errorMessage;
                }

                // Negative result: the negative string, a space, the description of the failed
                // criteria, then the literal suffix "$SF1_0".
                return SharedGlobalStrings.Nein + " " + Filter.GetCriteriaDescription(failedCriteria) + "$SF1_" + "0";
            }

            return SharedGlobalStrings.Ja;
        }

        /// <summary>
        /// Loads PDF info on a dedicated STA thread and waits at most 10,000 ms (1000 * 10). On a
        /// timeout Join returns false, the worker keeps running, and the method returns false with
        /// whatever description the worker had set by then.
        /// </summary>
        private static bool GetPDFInfo(string filePath, bool forceFallback, out PDFInfo? pdfInfo, out string errorDescription)
        {
            errorDescription = string.Empty;
            pdfInfo = null;
            PDFInfo? loadedPdfInfo = null;
            bool succeeded = false;

            try
            {
                string localErrorDescription = string.Empty;

                var workerThread = new Thread(delegate ()
                {
                    try
                    {
                        loadedPdfInfo = new PDFInfo(filePath, -1, out localErrorDescription, forceFallback);
                        // Success requires both a constructed object and its own report of a
                        // successful read.
                        succeeded = loadedPdfInfo != null && loadedPdfInfo.HasSuccessfullyRead;
                    }
                    catch (Exception thrownException)
                    {
                        // The inner exception's message is preferred when there is one, so wrapped
                        // exceptions surface their cause.
                        localErrorDescription = (thrownException.InnerException ?? thrownException).Message;
                    }
                });

                workerThread.SetApartmentState(ApartmentState.STA);
                workerThread.Start();
                workerThread.Join(1000 * 10);

                pdfInfo = loadedPdfInfo;
                errorDescription = localErrorDescription;
            }
            catch (Exception thrownException)
            {
                errorDescription = (thrownException.InnerException ?? thrownException).Message;
            }

            // Returns true only when the read succeeded, an object is present and no error text
            // was produced.
            return succeeded && pdfInfo != null && string.IsNullOrEmpty(errorDescription);
        }
    }
}
