// Stand-in for the Patagames Pdfium.Net SDK: the enums the code names. Values are PDFium's own (render, find,
// flatten, fill-mode and bitmap constants) or the PDF specification's (permission P bits), so they pass straight through.
namespace Patagames.Pdf.Enums
{
	public enum ActionTypes { ACTION_GOTO = 1 }

	public enum BitmapFormats { FXDIB_1bppRgb = -1, FXDIB_8bppRgb = 1, FXDIB_Rgb = 2, FXDIB_Rgb32 = 3, FXDIB_Argb = 4 }

	public enum BlendTypes { FXDIB_BLEND_MULTIPLY = 1 }

	// Only the default is used; it encrypts with AES-128 (PDFsharp).
	public enum EncriptionAlgorithm { AES_128 = 0 }

	public enum FillModes { Winding = 2 }

	[Flags]
	public enum FindFlags { None = 0, MatchCase = 1 }

	public enum FlattenFlags { NormalDisplay = 0 }

	public enum FontCharSet { DEFAULT_CHARSET = 1 }

	public enum PageRotate { Normal = 0, Rotate90 = 1, Rotate180 = 2, Rotate270 = 3 }

	// PDF permission bits (P entry); both naming sets the code uses share the values.
	[Flags]
	public enum PdfUserAccessPermission
	{
		PrintDocument = 4, PermitPrint = 4,
		ModifyDocument = 8, PermitModifyDocument = 8,
		AccessContentForExtraction = 16, PermitExtractContent = 16,
		ModifyAnnotations = 32, PermitAnnotations = 32,
		FillForm = 256, PermitFillForm = 256,
		AccessContentForAccessibility = 512, PermitExtractContentForAccessibility = 512,
		AssembleDocument = 1024, PermitAssembleDocument = 1024,
		PrintDocumentHighRes = 2048, PermitPrintHighQuality = 2048,
		PermitAll = -3904, AllowAll = -3904,
	}

	[Flags]
	public enum RenderFlags { FPDF_ANNOT = 0x01, FPDF_LCD_TEXT = 0x02, FPDF_NO_CATCH = 0x100, FPDF_PRINTING = 0x800 }

	// Incremental, NoIncremental and RemoveSecurity are PDFium's FPDF_SaveAsCopy flags; the others have no effect here
	// (PDFium writes a plain file without object streams or reorganisation).
	[Flags]
	public enum SaveFlags
	{
		Incremental = 1, NoIncremental = 2, RemoveSecurity = 3,
		ObjectStream = 0x100, RemoveUnusedObjects = 0x200, RemoveUnused = 0x200, BkReorganization = 0x400, PDFCompliance = 0x800,
	}
}

namespace Patagames.Pdf.Net.Annotations
{
	public enum PdfContentAlignment { MiddleCenter = 4 }
}

namespace Patagames.Pdf.Net.Controls.WinForms
{
	public enum MouseModes { Default = 0 }

	public enum SizeModes { FitToSize = 0, FitToWidth = 1 }

	public enum ViewModes { Vertical = 0 }
}
