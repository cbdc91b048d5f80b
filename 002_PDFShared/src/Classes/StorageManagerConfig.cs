/*
 * Carries the per-document inputs that StorageManager uses to resolve placeholders and pick
 * extensions: the PDF being processed, data extraction results, the processed date, the attachment
 * name, the extract format and the split values. Split values default to 1 and to shared resource
 * strings, so split placeholders resolve to text even when no split is running.
 */
using System;
using System.Collections.Generic;

namespace PDFShared.Classes
{
    public class StorageManagerConfig
    {
        public PDFInfo PDFInfo
        {
            get => mPDFInfo;
            set => mPDFInfo = value;
        }
        private PDFInfo mPDFInfo;
        public List<Classes._Data.DataExtractionResult> DataExtractionResults
        {
            get => mDataExtractionResults;
            set => mDataExtractionResults = value;
        }
        private List<Classes._Data.DataExtractionResult> mDataExtractionResults;
        /// <summary>
        /// Used when the preview is shown because otherwise the path is different (then again)
        /// </summary>
        public DateTime ProcessedDate
        {
            get => mProcessedDate;
            set => mProcessedDate = value;
        }
        private DateTime mProcessedDate;

        /// <summary>
        /// Only read for attachment tasks, where it supplies the extension and the fallback file
        /// name.
        /// </summary>
        public string AttachmentName
        {
            get => mAttachmentName;
            set => mAttachmentName = value;
        }
        private string mAttachmentName;

        /// <summary>
        /// Only read for extract tasks, to choose the target extension.
        /// </summary>
        public ExtractManager.FileFormats ExtractFileFormat
        {
            get => mExtractFileFormat;
            set => mExtractFileFormat = value;
        }
        private ExtractManager.FileFormats mExtractFileFormat;

        public int SplitBatchIndex
        {
            get => mSplitBatchIndex;
            set => mSplitBatchIndex = value;
        }
        private int mSplitBatchIndex = 1;

        public string SplitBookmarkTitle
        {
            get => mSplitBookmarkTitle;
            set => mSplitBookmarkTitle = value;
        }
        private string mSplitBookmarkTitle = SharedGlobalStrings.Beispieltitel;

        public string SplitValue
        {
            get => mSplitValue;
            set => mSplitValue = value;
        }
        private string mSplitValue = SharedGlobalStrings.Beispielwert;
    }
}
