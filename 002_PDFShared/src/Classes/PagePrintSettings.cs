/*
 * Holds one print job's choices: the printer and page values that System.Drawing.Printing's
 * PrinterSettings and PageSettings carry, plus options those classes lack, such as auto-rotate,
 * auto-center, size mode, scaling, a PageRange and batch thresholds. AssignFromPageSettings copies
 * values in from a PrinterSettings and its DefaultPageSettings. AssignToPrinterSettings and
 * AssignToPageSettings push a subset back out, the job-level and page-level halves through
 * separate calls. The two static methods turn a size mode into display text from
 * SharedGlobalStrings.
 */
using System.Drawing.Printing;

namespace PDFShared.Classes
{
	public class PagePrintSettings
	{
		public enum AutoRotateOptions
		{
			DoAutoRotate,
			DoNotAutoRotate,
			UseDefault
		}

		public enum AutoCenterOptions
		{
			DoAutoCenter,
			DoNotAutoCenter,
			UseDefault
		}

		public enum PrintSizeModeOptions
		{
			Fit,
			ActualSize,
			CustomScale,
			UseDefault,

			// The main program's editors and menus list these names.
			Legacy,
			FitPDFToPrinterMargins,
			ManualScaling
		}

		private short _copies;

		private bool _collate;

		private Duplex _duplex;

		private int _fromPage;

		private int _maximumPage;

		private int _minimumPage;

		private PrintRange _printRange;

		private bool _printToFile;

		/// <summary>
		/// Starts empty rather than null, and AssignFromPageSettings keeps it that way by replacing
		/// a null file name with an empty string.
		/// </summary>
		private string _printFileName = string.Empty;

		private string _printerName;

		private bool _useDefaultPrinter;

		private int _toPage;

		private bool _color;

		private bool _landscape;

		private Margins _margins;

		private PaperSize _paperSize;

		private PaperSource _paperSource;

		private PrinterResolution _printerResolution;

		/// <summary>
		/// Backs the PageRange property; the constructor gives it a fresh PageRange, which starts
		/// with that class's own defaults.
		/// </summary>
		private PageRange _rangesPageRange;

		private AutoRotateOptions _autoRotateOption = AutoRotateOptions.DoAutoRotate;

		/// <summary>
		/// Starts at DoNotAutoCenter, not at DoAutoCenter, the enum's zero value that an
		/// uninitialized field would hold.
		/// </summary>
		private AutoCenterOptions _autoCenterOption = AutoCenterOptions.DoNotAutoCenter;

		/// <summary>
		/// Left at its zero value, so a new instance has Fit.
		/// </summary>
		private PrintSizeModeOptions _printSizeModeOption;

		private int _scalingInPercent = 100;

		private bool _usePrintersDefaultPrintSettings;

		/// <summary>
		/// Starts false; the batch page count and minimum page count below start at 100 and 200,
		/// and this class only stores them.
		/// </summary>
		private bool _enableBatchSplitting;

		private int _batchPageCount = 100;

		private int _minPagesForBatching = 200;

		/// <summary>
		/// Created up front so PrintToFileStorage is non-null on a new instance, though the setter
		/// can replace it with anything, null included.
		/// </summary>
		private StorageManager _printToFileStorage = new StorageManager();

		public short Copies
		{
			get
			{
				return _copies;
			}
			set
			{
				_copies = value;
			}
		}

		public bool Collate
		{
			get
			{
				return _collate;
			}
			set
			{
				_collate = value;
			}
		}

		public Duplex Duplex
		{
			get
			{
				return _duplex;
			}
			set
			{
				_duplex = value;
			}
		}

		public int FromPage
		{
			get
			{
				return _fromPage;
			}
			set
			{
				_fromPage = value;
			}
		}

		public int MaximumPage
		{
			get
			{
				return _maximumPage;
			}
			set
			{
				_maximumPage = value;
			}
		}

		public int MinimumPage
		{
			get
			{
				return _minimumPage;
			}
			set
			{
				_minimumPage = value;
			}
		}

		public PrintRange PrintRange
		{
			get
			{
				return _printRange;
			}
			set
			{
				_printRange = value;
			}
		}

		public bool PrintToFile
		{
			get
			{
				return _printToFile;
			}
			set
			{
				_printToFile = value;
			}
		}

		public string PrintFileName
		{
			get
			{
				return _printFileName;
			}
			set
			{
				_printFileName = value;
			}
		}

		public string PrinterName
		{
			get
			{
				return _printerName;
			}
			set
			{
				_printerName = value;
			}
		}

		public bool UseDefaultPrinter
		{
			get
			{
				return _useDefaultPrinter;
			}
			set
			{
				_useDefaultPrinter = value;
			}
		}

		public int ToPage
		{
			get
			{
				return _toPage;
			}
			set
			{
				_toPage = value;
			}
		}

		public bool Color
		{
			get
			{
				return _color;
			}
			set
			{
				_color = value;
			}
		}

		public bool Landscape
		{
			get
			{
				return _landscape;
			}
			set
			{
				_landscape = value;
			}
		}

		public Margins Margins
		{
			get
			{
				return _margins;
			}
			set
			{
				_margins = value;
			}
		}

		public PaperSize PaperSize
		{
			get
			{
				return _paperSize;
			}
			set
			{
				_paperSize = value;
			}
		}

		public PaperSource PaperSource
		{
			get
			{
				return _paperSource;
			}
			set
			{
				_paperSource = value;
			}
		}

		public PrinterResolution PrinterResolution
		{
			get
			{
				return _printerResolution;
			}
			set
			{
				_printerResolution = value;
			}
		}

		public PageRange PageRange
		{
			get
			{
				return _rangesPageRange;
			}
			set
			{
				_rangesPageRange = value;
			}
		}

		public AutoRotateOptions AutoRotateOption
		{
			get
			{
				return _autoRotateOption;
			}
			set
			{
				_autoRotateOption = value;
			}
		}

		public AutoCenterOptions AutoCenterOption
		{
			get
			{
				return _autoCenterOption;
			}
			set
			{
				_autoCenterOption = value;
			}
		}

		public PrintSizeModeOptions PrintSizeModeOption
		{
			get
			{
				return _printSizeModeOption;
			}
			set
			{
				_printSizeModeOption = value;
			}
		}

		public int ScalingInPercent
		{
			get
			{
				return _scalingInPercent;
			}
			set
			{
				_scalingInPercent = value;
			}
		}

		public bool UsePrintersDefaultPrintSettings
		{
			get
			{
				return _usePrintersDefaultPrintSettings;
			}
			set
			{
				_usePrintersDefaultPrintSettings = value;
			}
		}

		public bool EnableBatchSplitting
		{
			get
			{
				return _enableBatchSplitting;
			}
			set
			{
				_enableBatchSplitting = value;
			}
		}

		public int BatchPageCount
		{
			get
			{
				return _batchPageCount;
			}
			set
			{
				_batchPageCount = value;
			}
		}

		public int MinPagesForBatching
		{
			get
			{
				return _minPagesForBatching;
			}
			set
			{
				_minPagesForBatching = value;
			}
		}

		public StorageManager PrintToFileStorage
		{
			get
			{
				return _printToFileStorage;
			}
			set
			{
				_printToFileStorage = value;
			}
		}

		/// <summary>
		/// Gives the five reference-typed settings fresh default objects so that readers see
		/// non-null values before any Assign call; AssignFromPageSettings later replaces all of
		/// them except PageRange.
		/// </summary>
		public PagePrintSettings()
		{
			Margins = new Margins();
			PaperSize = new PaperSize();
			PaperSource = new PaperSource();
			PrinterResolution = new PrinterResolution();
			PageRange = new PageRange();
		}

		/// <summary>
		/// Reads job values from printerSettings and page values from its DefaultPageSettings. The
		/// auto-rotate, auto-center, size mode, scaling, batch, PageRange and storage members are
		/// left as they were, since PrinterSettings has nothing to fill them from.
		/// </summary>
		public void AssignFromPageSettings(PrinterSettings printerSettings)
		{
			Copies = printerSettings.Copies;
			Collate = printerSettings.Collate;
			Duplex = printerSettings.Duplex;
			FromPage = printerSettings.FromPage;
			MaximumPage = printerSettings.MaximumPage;
			MinimumPage = printerSettings.MinimumPage;
			PrintRange = printerSettings.PrintRange;
			PrintToFile = printerSettings.PrintToFile;
			// PrinterSettings.PrintFileName can be null, and the coalesce keeps this field's
			// non-null rule.
			PrintFileName = printerSettings.PrintFileName ?? string.Empty;
			PrinterName = printerSettings.PrinterName;
			ToPage = printerSettings.ToPage;
			PageSettings defaultPageSettings = printerSettings.DefaultPageSettings;
			Color = defaultPageSettings.Color;
			Landscape = defaultPageSettings.Landscape;
			Margins = defaultPageSettings.Margins;
			PaperSize = defaultPageSettings.PaperSize;
			PaperSource = defaultPageSettings.PaperSource;
			PrinterResolution = defaultPageSettings.PrinterResolution;
		}

		/// <summary>
		/// Writes job-level values only. FromPage, ToPage, MinimumPage and MaximumPage are read in
		/// by AssignFromPageSettings but are not written here, and the page values go out through
		/// AssignToPageSettings.
		/// </summary>
		public void AssignToPrinterSettings(PrinterSettings printerSettings)
		{
			printerSettings.Copies = Copies;
			printerSettings.Collate = Collate;
			printerSettings.Duplex = Duplex;
			printerSettings.PrintRange = PrintRange;
			printerSettings.PrintToFile = PrintToFile;
			// An empty name is skipped so the target keeps whatever file name it already had, for
			// example when PrintFileName is still the empty string it starts with.
			if (!string.IsNullOrEmpty(PrintFileName))
			{
				printerSettings.PrintFileName = PrintFileName;
			}
			printerSettings.PrinterName = PrinterName;
		}

		/// <summary>
		/// Writes the six page-level values, the counterpart of the DefaultPageSettings half of
		/// AssignFromPageSettings.
		/// </summary>
		public void AssignToPageSettings(PageSettings pageSettings)
		{
			pageSettings.Color = Color;
			pageSettings.Landscape = Landscape;
			pageSettings.Margins = Margins;
			pageSettings.PaperSize = PaperSize;
			pageSettings.PaperSource = PaperSource;
			pageSettings.PrinterResolution = PrinterResolution;
		}
		/// <summary>
		/// Gives the bare name of a size mode, so Fit yields SharedGlobalStrings.SeiteAusfüllen.
		/// UseDefault and the three listed-only members fall to the default branch and give an
		/// empty string, and a null resource also becomes empty.
		/// </summary>
		public static string GetPrintSizeModeDescription(PrintSizeModeOptions printSizeMode)
		{
			switch (printSizeMode)
			{
				case PrintSizeModeOptions.Fit:
					return SharedGlobalStrings.SeiteAusfüllen ?? string.Empty;
				case PrintSizeModeOptions.ActualSize:
					return SharedGlobalStrings.TatsächlicheGröße ?? string.Empty;
				case PrintSizeModeOptions.CustomScale:
					return SharedGlobalStrings.BenutzerdefinierterMaßstab ?? string.Empty;
				default:
					return string.Empty;
			}
		}
		/// <summary>
		/// Builds a labelled line: the Größe text, a colon and three spaces, then the mode's name,
		/// so Fit gives Größe, then ":   ", then SeiteAusfüllen. Unlike GetPrintSizeModeDescription
		/// it also covers UseDefault, with the Vorgabe text, while the listed-only members still
		/// give empty. Concatenation treats a null resource as empty, so the label part still
		/// appears.
		/// </summary>
		public static string GetPrintSizeModeOptionsDescription(PrintSizeModeOptions printSizeMode)
		{
			switch (printSizeMode)
			{
				case PrintSizeModeOptions.Fit:
					return SharedGlobalStrings.Größe + ":" + "   " + SharedGlobalStrings.SeiteAusfüllen;
				case PrintSizeModeOptions.ActualSize:
					return SharedGlobalStrings.Größe + ":" + "   " + SharedGlobalStrings.TatsächlicheGröße;
				case PrintSizeModeOptions.CustomScale:
					return SharedGlobalStrings.Größe + ":" + "   " + SharedGlobalStrings.BenutzerdefinierterMaßstab;
				case PrintSizeModeOptions.UseDefault:
					return SharedGlobalStrings.Größe + ":" + "   " + SharedGlobalStrings.Vorgabe;
				default:
					return string.Empty;
			}
		}
	}
}
