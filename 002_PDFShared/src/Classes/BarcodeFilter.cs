/*
 * Holds the settings of one barcode condition for a document: whether a barcode must or must not
 * be present, the format and preprocessing to use, two value strings, and a page range. It also
 * maps each operator to its display text.
 */
namespace PDFShared.Classes
{
	public class BarcodeFilter
	{
		public enum ComparisonOperators
		{
			None = 0,
			MustContainBarcode = 1,
			MustNotContainBarcode = 2,
		}

		/// <summary>
		/// Starts at None, the enum's zero value, until a caller sets it.
		/// </summary>
		private ComparisonOperators _operator;
		private PDFShared.Classes._Data.Barcode.Formats _barcodeFormat = PDFShared.Classes._Data.Barcode.Formats.QRCode;
		private PDFShared.Classes._Data.Barcode.Preprocessings _barcodePreprocessing = PDFShared.Classes._Data.Barcode.Preprocessings.Balanced;
		/// <summary>
		/// Both value strings start empty rather than null.
		/// </summary>
		private string _barcodeValue = string.Empty;
		private string _barcodeValueDnc = string.Empty;
		/// <summary>
		/// Each filter gets its own PageRangeRestriction instance, so changing one filter's range
		/// never affects another's.
		/// </summary>
		private PageRangeRestriction _pageRestriction = new PageRangeRestriction();

		public ComparisonOperators Operator { get => _operator; set => _operator = value; }
		public PDFShared.Classes._Data.Barcode.Formats BarcodeFormat { get => _barcodeFormat; set => _barcodeFormat = value; }
		public PDFShared.Classes._Data.Barcode.Preprocessings BarcodePreprocessing { get => _barcodePreprocessing; set => _barcodePreprocessing = value; }
		public string BarcodeValue { get => _barcodeValue; set => _barcodeValue = value; }
		public string BarcodeValueDNC { get => _barcodeValueDnc; set => _barcodeValueDnc = value; }
		public PageRangeRestriction PageRestriction { get => _pageRestriction; set => _pageRestriction = value; }

		/// <summary>
		/// Text comes from SharedGlobalStrings; an integer cast to an undefined operator value
		/// returns an empty string instead of throwing.
		/// </summary>
		public static string GetOperatorName(ComparisonOperators compOperator)
		{
			switch (compOperator)
			{
				case ComparisonOperators.None:
					return SharedGlobalStrings.NichtAusgewertet;
				case ComparisonOperators.MustContainBarcode:
					return SharedGlobalStrings.DokumentMussEinenBarcodeEnthalten;
				case ComparisonOperators.MustNotContainBarcode:
					return SharedGlobalStrings.DokumentDarfKeinenBarcodeEnthalten;
				default:
					return string.Empty;
			}
		}
	}
}
