/*
 * Holds the options for placing a barcode: format, content, an anchor position or custom
 * coordinates, size, margin, and an optional text label with its own placement, font and spacing.
 * The static helpers turn each enum value into its text from SharedGlobalStrings and sort formats
 * into square and one-dimensional groups. GetEffectiveHeight relies on the square test, so the
 * height used for QRCode, DataMatrix and Aztec comes from Width.
 */
#region using...
#endregion

namespace PDFShared.Classes
{
	public class BarcodeSettings
	{
		#region Enums

		public enum BarcodeFormats
		{
			QRCode,
			Code128,
			Code39,
			EAN13,
			EAN8,
			DataMatrix,
			PDF417,
			Aztec,
			UPCA,
			UPCE
		}

		public enum BarcodeLabelPositions
		{
			Above,
			Below,
			Left,
			Right
		}

		public enum PositionTypes
		{
			TopLeft,
			TopCenter,
			TopRight,
			MiddleLeft,
			MiddleCenter,
			MiddleRight,
			BottomLeft,
			BottomCenter,
			BottomRight,
			Custom
		}

		#endregion

		#region fields...
		/// <summary>
		/// With no initializer, the format starts as QRCode, the first enum member, and showLabel
		/// starts as false.
		/// </summary>
		private BarcodeFormats barcodeFormat;
		private bool showLabel;
		private string content = string.Empty;
		/// <summary>
		/// A new instance is placed at BottomRight, sized 100 by 100 with a margin of 20, and its
		/// custom coordinates start at 50, 50.
		/// </summary>
		private PositionTypes position = PositionTypes.BottomRight;
		private float customX = 50;
		private float customY = 50;
		private int width = 100;
		private int height = 100;
		private int margin = 20;
		private string labelText = string.Empty;
		/// <summary>
		/// The label starts below the barcode in 8-size Arial, with a spacing of 4.
		/// </summary>
		private BarcodeLabelPositions labelPosition = BarcodeLabelPositions.Below;
		private float labelFontSize = 8;
		private string labelFontFamily = "Arial";
		private int labelSpacing = 4;
		#endregion
				
		#region properties...
		public BarcodeFormats BarcodeFormat
		{
			get => barcodeFormat;
			set => barcodeFormat = value;
		}

		public string Content
		{
			get => content;
			set => content = value;
		}

		public PositionTypes Position
		{
			get => position;
			set => position = value;
		}

		public float CustomX
		{
			get => customX;
			set => customX = value;
		}

		public float CustomY
		{
			get => customY;
			set => customY = value;
		}

		public int Width
		{
			get => width;
			set => width = value;
		}

		public int Height
		{
			get => height;
			set => height = value;
		}

		public int Margin
		{
			get => margin;
			set => margin = value;
		}

		public bool ShowLabel
		{
			get => showLabel;
			set => showLabel = value;
		}

		public string LabelText
		{
			get => labelText;
			set => labelText = value;
		}

		public BarcodeLabelPositions LabelPosition
		{
			get => labelPosition;
			set => labelPosition = value;
		}

		public float LabelFontSize
		{
			get => labelFontSize;
			set => labelFontSize = value;
		}

		public string LabelFontFamily
		{
			get => labelFontFamily;
			set => labelFontFamily = value;
		}

		public int LabelSpacing
		{
			get => labelSpacing;
			set => labelSpacing = value;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Each enum member maps to its own entry; the default branch returns an empty string for
		/// integer values cast to the enum that match no member.
		/// </summary>
		public static string GetBarcodeFormatDescription(BarcodeFormats format)
		{
			switch (format)
			{
				case BarcodeFormats.QRCode: return SharedGlobalStrings.BarcodeSettings_QRCode;
				case BarcodeFormats.Code128: return SharedGlobalStrings.BarcodeSettings_Code128;
				case BarcodeFormats.Code39: return SharedGlobalStrings.BarcodeSettings_Code39;
				case BarcodeFormats.EAN13: return SharedGlobalStrings.BarcodeSettings_EAN13;
				case BarcodeFormats.EAN8: return SharedGlobalStrings.BarcodeSettings_EAN8;
				case BarcodeFormats.DataMatrix: return SharedGlobalStrings.BarcodeSettings_DataMatrix;
				case BarcodeFormats.PDF417: return SharedGlobalStrings.BarcodeSettings_PDF417;
				case BarcodeFormats.Aztec: return SharedGlobalStrings.BarcodeSettings_Aztec;
				case BarcodeFormats.UPCA: return SharedGlobalStrings.BarcodeSettings_UPCA;
				case BarcodeFormats.UPCE: return SharedGlobalStrings.BarcodeSettings_UPCE;
				default: return string.Empty;
			}
		}

		/// <summary>
		/// The position texts reuse the StampSettings_ entries of SharedGlobalStrings, so editing
		/// those entries also changes what is shown for barcode positions.
		/// </summary>
		public static string GetPositionDescription(PositionTypes position)
		{
			switch (position)
			{
				case PositionTypes.TopLeft: return SharedGlobalStrings.StampSettings_TopLeft;
				case PositionTypes.TopCenter: return SharedGlobalStrings.StampSettings_TopCenter;
				case PositionTypes.TopRight: return SharedGlobalStrings.StampSettings_TopRight;
				case PositionTypes.MiddleLeft: return SharedGlobalStrings.StampSettings_MiddleLeft;
				case PositionTypes.MiddleCenter: return SharedGlobalStrings.StampSettings_MiddleCenter;
				case PositionTypes.MiddleRight: return SharedGlobalStrings.StampSettings_MiddleRight;
				case PositionTypes.BottomLeft: return SharedGlobalStrings.StampSettings_BottomLeft;
				case PositionTypes.BottomCenter: return SharedGlobalStrings.StampSettings_BottomCenter;
				case PositionTypes.BottomRight: return SharedGlobalStrings.StampSettings_BottomRight;
				case PositionTypes.Custom: return SharedGlobalStrings.StampSettings_Custom;
				default: return string.Empty;
			}
		}

		public static string GetLabelPositionDescription(BarcodeLabelPositions position)
		{
			switch (position)
			{
				case BarcodeLabelPositions.Above: return SharedGlobalStrings.BarcodeLabelPosition_Above;
				case BarcodeLabelPositions.Below: return SharedGlobalStrings.BarcodeLabelPosition_Below;
				case BarcodeLabelPositions.Left: return SharedGlobalStrings.BarcodeLabelPosition_Left;
				case BarcodeLabelPositions.Right: return SharedGlobalStrings.BarcodeLabelPosition_Right;
				default: return string.Empty;
			}
		}

		/// <summary>
		/// PDF417 is in neither this group nor the Is1DFormat group, so both tests return false for
		/// it.
		/// </summary>
		public static bool IsSquareFormat(BarcodeFormats format)
		{
			return format == BarcodeFormats.QRCode
				|| format == BarcodeFormats.DataMatrix
				|| format == BarcodeFormats.Aztec;
		}

		public static bool Is1DFormat(BarcodeFormats format)
		{
			return format == BarcodeFormats.Code128
				|| format == BarcodeFormats.Code39
				|| format == BarcodeFormats.EAN13
				|| format == BarcodeFormats.EAN8
				|| format == BarcodeFormats.UPCA
				|| format == BarcodeFormats.UPCE;
		}

		/// <summary>
		/// For a square format, Height is ignored. For example, QRCode with Width 120 and Height 80
		/// gives 120, while Code128 with the same values gives 80.
		/// </summary>
		public int GetEffectiveHeight()
		{
			if (IsSquareFormat(BarcodeFormat))
				return Width;
			return Height;
		}

		#endregion
	}
}
