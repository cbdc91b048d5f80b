using System;
using System.Collections.Generic;

namespace PDFShared.Classes
{
    /// <summary>
    /// Holds OCR options and cache-relevant settings for PDF/text extraction.
    /// </summary>
    public class OcrSupport
    {
        private bool _active;
        /// <summary>
        /// Enables or disables OCR handling for PDF-based text extraction.
        /// </summary>
        public bool Active
        {
            get
            {
                return _active;
            }

            set
            {
                _active = value;
            }
        }

        private OCRSettings _ocrSettings = new OCRSettings();
        /// <summary>
        /// OCR settings affecting the extracted text result.
        /// </summary>
        public OCRSettings OCRSettings
        {
            get
            {
                return _ocrSettings;
            }

            set
            {
                _ocrSettings = value;
            }
        }

        private Boolean _limitPages = true;
        /// <summary>
        /// Enables only a page prefix plus the last page.
        /// </summary>
        public Boolean LimitPages
        {
            get
            {
                return _limitPages;
            }

            set
            {
                _limitPages = value;
            }
        }

        private Int32 _maxPages = 5;
        /// <summary>
        /// Number of first pages included in limited OCR mode in addition to the last page.
        /// </summary>
        public Int32 MaxPages
        {
            get
            {
                return _maxPages;
            }

            set
            {
                _maxPages = value;
            }
        }

        /// <summary>
        /// Defines how a native PDF text layer is handled when OCR is active.
        /// </summary>
        public enum TextLayerHandlings
        {
            UseAsIs,
            AddTextFromImages,
            RecognizeAll
        }

        private TextLayerHandlings _textLayerHandling = TextLayerHandlings.UseAsIs;
        /// <summary>
        /// Content related setting: changes both the extracted text and its cache key.
        /// </summary>
        public TextLayerHandlings TextLayerHandling
        {
            get
            {
                return _textLayerHandling;
            }

            set
            {
                _textLayerHandling = value;
            }
        }

        /// <summary>
        /// Returns true if the extraction path is expected to handle a native PDF text layer.
        /// </summary>
        public Boolean GetHandlesFilesWithTextLayer()
        {
            TextLayerHandlings handling = TextLayerHandling;
            // UseAsIs keeps the native text layer, so only the two other modes process files that
            // already have text.
            return handling == TextLayerHandlings.AddTextFromImages || handling == TextLayerHandlings.RecognizeAll;
        }

        /// <summary>
        /// Gets the user-visible name of an option declared in OcrSupport.
        /// </summary>
        public static String GetTextLayerHandlingName(TextLayerHandlings handling)
        {
            switch (handling)
            {
                case TextLayerHandlings.AddTextFromImages:
                    return SharedGlobalStrings.TextInBildernZusätzlichErkennen;
                case TextLayerHandlings.RecognizeAll:
                    return SharedGlobalStrings.TextVollständigNeuErkennen;
                default:
                    return SharedGlobalStrings.TextebeneUnverändertVerwenden;
            }
        }

        /// <summary>
        /// Gets the user-visible hint of an option declared in OcrSupport.
        /// </summary>
        public static String GetTextLayerHandlingHint(TextLayerHandlings handling)
        {
            switch (handling)
            {
                case TextLayerHandlings.AddTextFromImages:
                    return SharedGlobalStrings.TextInBildernZusätzlichErkennenHinweis;
                case TextLayerHandlings.RecognizeAll:
                    return SharedGlobalStrings.TextVollständigNeuErkennenHinweis;
                default:
                    return SharedGlobalStrings.TextebeneUnverändertVerwendenHinweis;
            }
        }

        public OCRSettings GetOcrSettings()
        {
            // OCRSettings has a public setter and may be null; an empty settings object then
            // stands in so serialization and OCR calls still get defaults.
            return OCRSettings ?? new OCRSettings();
        }

        public String GetSettingsKey()
        {
            String settingsJson = Newtonsoft.Json.JsonConvert.SerializeObject(GetOcrSettings());
            // Every value that changes the extracted text must appear here, or cached results from
            // other settings would be reused. The enum is written as its number, so reordering its
            // members changes existing keys.
            return $"{settingsJson}|{LimitPages}|{MaxPages}|{(Int32)TextLayerHandling}";
        }

        /// <summary>
        /// Returns page indices to OCR for a document/image with <paramref name="pageCount"/> pages.
        /// </summary>
        public List<Int32> GetPageIndices(Int32 pageCount)
        {
            List<Int32> pageIndices = new List<Int32>();
            // MaxPages below 1 still yields one leading page, and the prefix never exceeds the
            // page count. Without LimitPages all pages are taken.
            Int32 firstPageCount = LimitPages ? Math.Min(pageCount, Math.Max(1, MaxPages)) : pageCount;
            
            // A pageCount of 0 or less produces no indices and no last page.
            for (int i = 0; i < firstPageCount; i++)
            {
                pageIndices.Add(i);
            }
            // Adds the last page only when the prefix missed it. Example: 12 pages with MaxPages 5
            // gives 0,1,2,3,4,11; 5 pages gives 0 to 4 with no duplicate.
            if (pageCount > firstPageCount)
            {
                pageIndices.Add(pageCount - 1);
            }

            return pageIndices;
        }
    }
}
