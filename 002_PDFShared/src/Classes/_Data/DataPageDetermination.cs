/*
 * Describes how a rule picks its page: a Type, plus a DataIndex, a barcode format and DataSearch
 * settings that the kinds of choice draw on. A new instance uses Keyword and QRCode and creates
 * its own index and search objects, so these start out non-null. GetTypeDescription turns a type
 * into display text, and for Keyword the text depends on the data source.
 */
using System.ComponentModel;

namespace PDFShared.Classes._Data
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DataPageDetermination
    {
        #region enumerations

        public enum Types
        { UseDataAreaKeyword, Index, Keyword, BarcodeKeyword,
            // The main program's editors and menus list these names.
            All, OnePage }

        #endregion enumerations

        #region dataObjects

        /// <summary>
        /// The default is set to Keyword on purpose; without it the enum's first member,
        /// UseDataAreaKeyword, would apply.
        /// </summary>
        private Types _type = Types.Keyword;
        /// <summary>
        /// Built here so that callers can set Number, Relation and the search settings on a new
        /// instance without a null check.
        /// </summary>
        private DataIndex _index = new DataIndex();
        private Barcode.Formats _barcodeFormat = Barcode.Formats.QRCode;
        private DataSearch _search = new DataSearch();

        #endregion dataObjects

        #region constructors

        public DataPageDetermination()
        {
        }

        #endregion constructors

        #region properties

        public Types Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public DataIndex Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public Barcode.Formats BarcodeFormat
        {
            get { return _barcodeFormat; }
            set { _barcodeFormat = value; }
        }

        public DataSearch Search
        {
            get { return _search; }
            set { _search = value; }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// All and OnePage get an empty string; every other type gets one of the shared resource
        /// strings.
        /// </summary>
        public static string GetTypeDescription(DataDetermination.Sources dataSource, Types type)
        {
            switch (type)
            {
                case Types.UseDataAreaKeyword:
                    return SharedGlobalStrings.KeineBestimmungNotwendig;
                case Types.Index:
                    return SharedGlobalStrings.SeitennummerAngeben;
                case Types.Keyword:
                    // DocumentText gets its own text, and every other source falls back to the
                    // second keyword text.
                    switch (dataSource)
                    {
                        case DataDetermination.Sources.DocumentText:
                            return SharedGlobalStrings.SeiteMitSchlüsselwort;
                        default:
                            return SharedGlobalStrings.SeiteMitSchlüsselwortText;
                    }
                case Types.BarcodeKeyword:
                    return SharedGlobalStrings.SeiteMitSchlüsselwortBarcode;
                default:
                    return string.Empty;
            }
        }

        #endregion methods
    }
}
