// TempOCRProvider calls the OCR process OcrEngine, with OnProgress and RecognizeToSearchablePdf
// for its OcrProgress event and PerformIronOCR.
global using OcrEngine = global::OCRProcess;

using PDFShared.Classes;

internal static partial class OCRProcess
{
	public static event Action<IronOcr.Events.OcrProgressEventsArgs> OnProgress
	{
		add { OcrProgress += value; }
		remove { OcrProgress -= value; }
	}

	/// <summary>
	/// Recognizes the source and writes a searchable PDF to the destination; pdfData may be null,
	/// it is then read from the source.
	/// </summary>
	public static void RecognizeToSearchablePdf(string source, string destination, OCRSettings ocrSettings, PDFData pdfData)
	{
		PerformIronOCR(source, destination, ocrSettings, pdfData);
	}
}
