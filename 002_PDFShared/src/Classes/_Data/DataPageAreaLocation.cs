/*
 * Holds where a search hit on a page was found: the search mode and the kind of content searched,
 * page and character indices, the phrase, barcode details, a timestamp and annotation info. It has
 * no logic. Until a value is set, indices are -1, strings are empty, the rectangle is empty, the
 * date is DateTime.MinValue and the annotation info is null.
 */
using System;
using System.Drawing;
using Patagames.Pdf.Net;

namespace PDFShared.Classes._Data
{
    public class DataPageAreaLocation
    {
        #region enumerations

        public enum SearchModes
        {
            /// <summary>
            /// Text is the first member, so a new instance uses this mode.
            /// </summary>
            Text,
            Regex
        }

        public enum SearchLocations
        {
            /// <summary>
            /// PageText is the first member, so a new instance searches the page text.
            /// </summary>
            PageText,
            PageAnnotations,
            PageBarcodes
        }

        #endregion enumerations

        #region dataObjects

        private SearchModes _searchMode;
        private SearchLocations _searchLocation;
        /// <summary>
        /// -1 marks that no page has been recorded yet.
        /// </summary>
        private int _pageIndex = -1;
        /// <summary>
        /// -1 marks that no character position has been recorded yet.
        /// </summary>
        private int _charIndex = -1;
        private string _searchPhrase = string.Empty;
        /// <summary>
        /// -1 marks that no barcode has been recorded yet; the barcode text and rectangle below
        /// start empty.
        /// </summary>
        private int _barcodeIndex = -1;
        private string _barcodeText = string.Empty;
        private Rectangle _barcodeRect = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// DateTime.MinValue stands for no recorded time.
        /// </summary>
        private DateTime _dateTime = DateTime.MinValue;
        /// <summary>
        /// Stays null until it is assigned.
        /// </summary>
        private PDFAnnotationInfo _annotationInfo;

        #endregion dataObjects

        #region constructors

        public DataPageAreaLocation()
        {
        }

        #endregion constructors

        #region properties

        public SearchModes SearchMode
        {
            get { return _searchMode; }
            set { _searchMode = value; }
        }

        public SearchLocations SearchLocation
        {
            get { return _searchLocation; }
            set { _searchLocation = value; }
        }

        public int PageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }

        public int CharIndex
        {
            get { return _charIndex; }
            set { _charIndex = value; }
        }

        public string SearchPhrase
        {
            get { return _searchPhrase; }
            set { _searchPhrase = value; }
        }

        public int BarcodeIndex
        {
            get { return _barcodeIndex; }
            set { _barcodeIndex = value; }
        }

        public string BarcodeText
        {
            get { return _barcodeText; }
            set { _barcodeText = value; }
        }

        public Rectangle BarcodeRect
        {
            get { return _barcodeRect; }
            set { _barcodeRect = value; }
        }

        public DateTime DateTime
        {
            get { return _dateTime; }
            set { _dateTime = value; }
        }

        public PDFAnnotationInfo AnnotationInfo
        {
            get { return _annotationInfo; }
            set { _annotationInfo = value; }
        }

        #endregion properties
    }
}
