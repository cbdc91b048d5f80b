/*
 * Turns a PDF into a searchable PDF with IronOCR and then post-processes the result with the
 * PdfDocument API. PerformOCR applies the text-layer policy to decide whether to skip, copy or OCR
 * the file, then hands off to PerformIronOCR. The core path moves shifted page boxes to the origin
 * in a temp copy, loads pages into an OcrInput, reads with retries and saves the searchable PDF.
 * It then rebuilds that PDF with the source metadata, can deskew its pages, and can correct page
 * orientation afterwards. One IronTesseract engine is cached in static fields keyed by its
 * creation settings, and two static one-shot flags limit diagnostic logging, so all calls share
 * this state. Temp files go to the system temp folder and are removed in finally blocks.
 */
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._CustomExceptions;
using PDFShared.Classes._Service;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

using IronOCR = IronOcr;

internal static partial class OCRProcess
{
	/// <summary>
	/// Engine reused across calls; it is replaced when GetTesseractCacheKey yields a different key,
	/// or by RecreateTesseract after an initialization failure.
	/// </summary>
	private static IronOCR.IronTesseract cachedTesseract;
	/// <summary>
	/// The key that cachedTesseract was built with; GetTesseract compares it against the key for
	/// the current settings.
	/// </summary>
	private static string cachedTesseractKey;
	/// <summary>
	/// Set by the first diagnostics report and never reset, so LogTesseractDiagnostics writes at
	/// most one report.
	/// </summary>
	private static bool tesseractDiagnosticsLogged;
	/// <summary>
	/// Same one-shot guard, used by LogBaseLanguageWarning.
	/// </summary>
	private static bool baseLanguageWarningLogged;

	/// <summary>
	/// Raised from the progress handler wired in CreateTesseract, after the heartbeat tick, for
	/// whichever engine is currently in use.
	/// </summary>
	public static event Action<IronOCR.Events.OcrProgressEventsArgs> OcrProgress;

	/// <summary>
	/// Runs one OCR task: loads PDF data for the current file, applies the text-layer policy, OCRs
	/// the file to the destination, restores embedded files, stamps the file date and optionally
	/// reduces file size. A skipped file is signalled by throwing IgnoreFileException rather than
	/// by a return value, and tasks whose settings are not TaskSettingsOCR return without doing
	/// anything.
	/// </summary>
	public static void PerformOCR(TaskObjects task, IGetTaskDestination destinationProvider)
	{
		if (!(task.Task is TaskSettingsOCR ocrTask))
		{
			return;
		}

		var ocrSettings = ocrTask.OCRSettings;

		// A null result carries its reason in error, which becomes the exception message.
		PDFData pdfData = PDFDataProvider.GetNewPDFDataForOutOfProcessOCR(task.PDFInfo.CurrentPath.GetFullPath(), out var error);
		if (pdfData == null)
		{
			throw new Exception(error);
		}

		// The policy applies only when the document already has non-whitespace text; files without
		// text go straight to OCR.
		if (!string.IsNullOrWhiteSpace(pdfData.DocumentText))
		{
			switch (ocrSettings.HandlingOfFilesWithText)
			{
				case OCRSettings.HandlingsOfFilesWithText.Ignore:
					throw new IgnoreFileException();
				// Only a text layer judged Usable causes a skip; files with little or poor text
				// fall through to OCR.
				case OCRSettings.HandlingsOfFilesWithText.ProcessFilesWithHardlyAnyText:
					if (OcrRecommendationHelper.GetTextLayerState(pdfData) == OcrRecommendationHelper.TextLayerStates.Usable)
					{
						throw new IgnoreFileException();
					}
					break;
				// CopyOnly writes the unchanged file to the destination and returns, so OCR,
				// embedded-file restoration and SetFileDate do not run.
				case OCRSettings.HandlingsOfFilesWithText.CopyOnly:
					FileHelper.CopyFile(task.PDFInfo.CurrentPath.GetFullPath(), destinationProvider.Destination, ocrTask.DateManager, task);
					ProcessHelper.OptimizeFileSizeIfRequiredAndPossible(destinationProvider.Destination, task.Profile);
					return;
				default:
					break;
			}
		}

		// HasEmbeddedFiles is nullable. Only a definite false gets an empty handler; true or null
		// captures the source's embedded files with PdfMarkerRestore before OCR.
		// RebuildWithMetadata builds a new document from imported pages only, so without this
		// capture those files would be missing from the output.
		bool? hasEmbeddedFiles = pdfData.HasEmbeddedFiles;
		EmbeddedFileHandling embeddedFileHandling = (hasEmbeddedFiles == false) ? EmbeddedFileHandling.CreateNew() : EmbeddedFileHandling.PdfMarkerRestore(task.PDFInfo.CurrentPath.GetFullPath());

		PerformIronOCR(task.PDFInfo.CurrentPath.GetFullPath(), destinationProvider.Destination, ocrSettings, pdfData);

		try
		{
			// A failure here is logged, then rethrown with the method name in the message, so the
			// task fails even though the OCR output already exists at the destination.
			embeddedFileHandling.CopyTo(destinationProvider.Destination);
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, ProcessHelper.GetThisMethodsName(0)));
			throw new Exception(SharedGlobalStrings.EingebetteteDateienNichtÜbernommen + ProcessHelper.GetThisMethodsName(0) + ">" + ExceptionMessageHelper.GetTaskErrorMessage(ex), ex);
		}

		// The task's process date is passed for both date arguments.
		FileHelper.SetFileDate(destinationProvider.Destination, task.ProcessDate, task.ProcessDate, ocrTask.DateManager, task);
		ProcessHelper.OptimizeFileSizeIfRequiredAndPossible(destinationProvider.Destination, task.Profile);
	}
	/// <summary>
	/// Runs the core OCR, and when DetectPageOrientation is on, afterwards checks the output for
	/// pages that need rotating.
	/// </summary>
	public static void PerformIronOCR(string source, string destination, OCRSettings ocrSettings, PDFData pdfData)
	{
		if (!ocrSettings.DetectPageOrientation)
		{
			PerformIronOCRCore(source, destination, ocrSettings, pdfData);
			return;
		}

		string sourceForOcr = source;
		string stagedPath = null;

		// When source and destination resolve to the same file (compared case-insensitively), the
		// OCR pass overwrites the source, so a copy is staged in temp for the rotation step. If
		// the copy fails, sourceForOcr becomes null and the rotation step falls back to rotating
		// the OCR output itself.
		if (string.Equals(Path.GetFullPath(source), Path.GetFullPath(destination), StringComparison.OrdinalIgnoreCase))
		{
			stagedPath = Path.Combine(Path.GetTempPath(), $"mtask_ocr_stage_{Guid.NewGuid():N}.pdf");
			try
			{
				File.Copy(source, stagedPath);
				sourceForOcr = stagedPath;
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, ProcessHelper.GetThisMethodsName(0)));
				sourceForOcr = null;
			}
		}

		try
		{
			// The OCR pass reads from source; sourceForOcr is used only by the rotation step.
			PerformIronOCRCore(source, destination, ocrSettings, pdfData);
			DetectRotationAndResaveIfRequired(sourceForOcr, destination, ocrSettings);
		}
		finally
		{
			// The staged copy is deleted even when OCR or rotation throws.
			if (stagedPath != null)
			{
				FileHelper.TryDeleteFile(stagedPath);
			}
		}
	}

	/// <summary>
	/// A null pdfData counts as unknown, so baking is attempted; a known HasShiftedPageBox of false
	/// skips it. BakeShiftedPageBoxes returns null when nothing was written, and then the original
	/// source is OCRed directly.
	/// </summary>
	private static void PerformIronOCRCore(string source, string destination, OCRSettings ocrSettings, PDFData pdfData)
	{
		string pageBoxBakedSource = (pdfData != null && pdfData.HasShiftedPageBox == false)
			? null
			: BakeShiftedPageBoxes(source);

		if (pageBoxBakedSource == null)
		{
			PerformIronOCRWithRetries(source, destination, ocrSettings, pdfData);
			return;
		}

		try
		{
			PerformIronOCRWithRetries(pageBoxBakedSource, destination, ocrSettings, pdfData);
		}
		finally
		{
			// The baked temp copy belongs to this method and is deleted after OCR, whether OCR
			// succeeds or throws.
			FileHelper.TryDeleteFile(pageBoxBakedSource);
		}
	}

	/// <summary>
	/// Moves the visible box of every page whose box does not start at (0,0) so that it does.
	/// Content and annotations are translated by (-left, -bottom), and MediaBox and CropBox are set
	/// to the same size at the origin. Example: a box from (50,30) to (650,830) becomes (0,0) to
	/// (600,800), with the content shifted 50 left and 30 down. Returns the temp path, or null when
	/// the file cannot be opened or no page needed a change.
	/// </summary>
	private static string BakeShiftedPageBoxes(string source)
	{
		using (Stream stream = PDFDataProvider.OpenContentStreamMemorySafe(source, out _))
		using (PdfDocument doc = stream == null ? null : PdfDocument.Load(stream, null, null, true))
		{
			if (doc == null) return null;

			bool changed = false;
			for (int i = 0; i < doc.Pages.Count; i++)
			{
				using (PdfPage page = doc.Pages[i])
				{
					FS_RECTF box = PdfPageGeometry.GetVisibleBox(page);
					// Offsets below 0.01 on both left and bottom count as already at the origin.
					if (Math.Abs(box.left) < 0.01f && Math.Abs(box.bottom) < 0.01f)
						continue;

					var finalBox = new FS_RECTF(0, box.top - box.bottom, box.right - box.left, 0);
					var transform = new FS_MATRIX(1, 0, 0, 1, -box.left, -box.bottom);

					// One failed transform aborts the whole bake with an exception instead of
					// leaving a partly shifted file.
					if (!page.TransformWithClip(transform, finalBox))
						throw new Exception($"Could not bake the shifted page box for page {i + 1}");
					page.TransformAnnots(transform);
					page.MediaBox = finalBox;
					page.CropBox = finalBox;
					changed = true;
				}
			}
			if (!changed) return null;

			string baked = Path.Combine(Path.GetTempPath(), $"mtask_ocr_boxbaked{Guid.NewGuid():N}.pdf");
			PdfLibraryMark.SaveWithoutLibraryMark(doc, baked, SaveFlags.NoIncremental);
			return baked;
		}
	}

	/// <summary>
	/// Loads the source into a fresh OcrInput on every attempt, reads it, saves a searchable PDF
	/// and rebuilds it with metadata. An attempt whose text length exactly equals the existing text
	/// length waits 3 seconds and retries; after the second such attempt multithreading is also
	/// turned off on the engine. The third attempt is saved regardless of its result. A page count
	/// mismatch switches once to image-based loading and restarts the count.
	/// </summary>
	private static void PerformIronOCRWithRetries(string source, string destination, OCRSettings ocrSettings, PDFData pdfData)
	{
		IronOCR.IronTesseract tesseract = GetTesseract(ocrSettings);

		// pdfData is null when this is called from the rotation pass. The file is then inspected
		// here, because the DPI, text length, page count and metadata all come from pdfData.
		if (pdfData == null)
		{
			PDFData loadedPdfData = PDFDataProvider.GetNewPDFDataForOutOfProcessOCR(source, out string loadError);
			if (loadedPdfData == null)
			{
				throw new Exception(loadError);
			}
			pdfData = loadedPdfData;
		}

		// Example: a source without text gives 0, so an attempt that returns no text at all counts
		// as unproductive.
		int existingTextLength = string.IsNullOrEmpty(pdfData.DocumentText) ? 0 : pdfData.DocumentText.Length;
		bool convertToImages = false;

		for (int attempt = 1; attempt <= 3; attempt++)
		{
			using (Stream stream = PDFDataProvider.OpenContentStreamMemorySafe(source, out string error))
			using (IronOCR.OcrInput ocrInput = new IronOCR.OcrInput())
			{
				if (stream == null)
				{
					throw new Exception(error);
				}

				// Must run before LoadPdfIntoOcrInput, which reads ocrInput.TargetDPI when a
				// target was applied.
				bool targetDpiApplied = ApplyTargetDPI(ocrInput, ocrSettings, pdfData);
				List<string> tempFiles = null;
				try
				{
					tempFiles = LoadPdfIntoOcrInput(ocrInput, stream, ocrSettings, targetDpiApplied, convertToImages, out error);
					if (!string.IsNullOrEmpty(error))
					{
						throw new Exception(error);
					}

					ApplyPreprocessing(ocrInput, ocrSettings, true);
					// tesseract is passed by ref because ReadWithRetry may replace the engine;
					// later attempts and SaveAsSearchablePdf then use the replacement.
					IronOCR.OcrResult ocrResult = ReadWithRetry(ocrInput, ocrSettings, ref tesseract);

					if ((string.IsNullOrEmpty(ocrResult.Text) ? 0 : ocrResult.Text.Length) == existingTextLength)
					{
						Thread.Sleep(3000);
						if (attempt == 2)
						{
							// This changes the cached engine itself, and the cache key does not
							// change, so the engine stays single-threaded for later calls until
							// the cache is rebuilt.
							tesseract.MultiThreaded = false;
						}
						if (attempt < 3)
						{
							continue;
						}
					}

					FileLockWait.WaitUntilWritable(destination);
					IronOCR.OcrResult savedResult = SaveAsSearchablePdf(ocrResult, ocrInput, tesseract, destination);
					try
					{
						// RebuildWithMetadata runs through FileLockWait with the destination as
						// the watched file. It throws OCRPageCountMismatchException when the OCR
						// output's page count differs from the source's.
						FileLockWait.Run(() => RebuildWithMetadata(destination, pdfData.Metadata.PageCount, pdfData.Metadata), new[] { destination });
					}
					catch (OCRPageCountMismatchException) when (!convertToImages && !ocrSettings.ConvertPDFContentToImagesBeforehand)
					{
						// Handled only when image-based loading is not yet in use. Setting attempt
						// to 0 makes the loop increment restart it at 1, giving three fresh
						// attempts; otherwise the mismatch propagates.
						convertToImages = true;
						attempt = 0;
						continue;
					}

					if (ocrSettings.Deskew && ocrSettings.DeskewOutputPages)
					{
						// The page rotations reported by the saved result serve as skew angles;
						// NormalizeSkewAngle folds them.
						DeskewOutputPages(destination, savedResult.Pages.Select(page => page.Rotation).ToList());
					}
					break;
				}
				finally
				{
					// Each rendered image path also has a converted "<path>.pdf" beside it, and
					// both files are deleted.
					if (tempFiles != null)
					{
						tempFiles.ForEach(path => FileHelper.TryDeleteFile(path + ".pdf"));
						tempFiles.ForEach(path => FileHelper.TryDeleteFile(path));
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the cached engine, creating one when none exists or when the settings key has
	/// changed.
	/// </summary>
	internal static IronOCR.IronTesseract GetTesseract(OCRSettings ocrSettings)
	{
		WindowsVersionSupport.EnsureTextRecognitionAvailable();
		string key = GetTesseractCacheKey(ocrSettings);
		if (cachedTesseract == null || cachedTesseractKey != key)
		{
			cachedTesseract = CreateTesseract(ocrSettings);
			cachedTesseractKey = key;
		}
		return cachedTesseract;
	}

	/// <summary>
	/// Only settings applied when the engine is created make up the key; contrast, sharpen, deskew
	/// and DPI are applied per input and do not force a new engine.
	/// </summary>
	private static string GetTesseractCacheKey(OCRSettings settings)
	{
		return $"{settings.PrimaryLanguage}|{settings.Multithreaded}|{settings.RestrictCharacters}|{settings.CharacterRestriction}|{settings.RestrictedCharacters}|{settings.UseSecondaryLanguage}|{settings.SecondaryLanguage}";
	}

	/// <summary>
	/// Builds an engine from the primary language file; OcrLanguagePackInstaller receives the
	/// heartbeat tick as a callback. A character whitelist or blacklist is applied only when
	/// RestrictCharacters is on. A secondary language is added only when enabled and different from
	/// the primary.
	/// </summary>
	private static IronOCR.IronTesseract CreateTesseract(OCRSettings ocrSettings)
	{
		WindowsVersionSupport.EnsureTextRecognitionAvailable();
		string primaryLanguageFile = OcrLanguagePackInstaller.GetLanguageFile(ocrSettings.PrimaryLanguage, ProcessingHeartbeat.Tick);

		IronOCR.IronTesseract tesseract = new IronOCR.IronTesseract();
		tesseract.UseCustomTesseractLanguageFile(primaryLanguageFile);
		tesseract.MultiThreaded = ocrSettings.Multithreaded;
		// Each progress event ticks the processing heartbeat before it is forwarded to
		// OcrProgress.
		tesseract.OcrProgress += (sender, e) =>
		{
			ProcessingHeartbeat.Tick();
			OcrProgress?.Invoke(e);
		};

		if (ocrSettings.RestrictCharacters)
		{
			if (ocrSettings.CharacterRestriction == OCRSettings.CharacterRestrictions.UseWhitelist)
			{
				tesseract.Configuration.WhiteListCharacters = ocrSettings.RestrictedCharacters;
			}
			else
			{
				tesseract.Configuration.BlackListCharacters = ocrSettings.RestrictedCharacters;
			}
		}

		if (ocrSettings.UseSecondaryLanguage && ocrSettings.SecondaryLanguage != ocrSettings.PrimaryLanguage)
		{
			string secondaryLanguageFile = OcrLanguagePackInstaller.GetLanguageFile(ocrSettings.SecondaryLanguage, ProcessingHeartbeat.Tick);
			tesseract.AddSecondaryLanguage(secondaryLanguageFile);
		}

		return tesseract;
	}

	/// <summary>
	/// Reads with up to four attempts and retries only errors that IsTesseractInitializationError
	/// recognises. Before each retry it logs diagnostics once, tries to provision the base
	/// language, and repairs the OCR data if files are missing. It then waits 750 ms and replaces
	/// both the caller's engine and the cached one. Other exceptions, and an initialization error
	/// on the fourth attempt, propagate unchanged.
	/// </summary>
	internal static IronOCR.OcrResult ReadWithRetry(IronOCR.OcrInput ocrInput, OCRSettings ocrSettings, ref IronOCR.IronTesseract tesseract)
	{
		const int maxAttempts = 4;
		int attempt = 1;

		while (true)
		{
			try
			{
				return tesseract.Read(ocrInput);
			}
			catch (Exception ex) when (attempt < maxAttempts && IsTesseractInitializationError(ex))
			{
				LogTesseractDiagnostics(ocrSettings);

				// A warning is logged only when provisioning fails and reports a message.
				if (!OCRLanguageHelper.EnsureBaseLanguageProvisioned(out string provisioningError) && !string.IsNullOrEmpty(provisioningError))
				{
					LogBaseLanguageWarning(provisioningError);
				}

				List<string> missingFiles = OCRLanguageHelper.GetMissingOcrDataFiles();
				if (missingFiles.Count > 0)
				{
					string message = $"Tesseract could not be initialized: {missingFiles.Count} OCR data file(s) are missing "
						+ $"({string.Join(", ", missingFiles.Take(3))}). "
						+ $"OCR data path: {OCRLanguageHelper.GetOcrDataPath()}. "
						+ "Trying to repair the OCR data.";
					HealthLogger.Warn(message);
					ErrorLog.Instance.Add(new ErrorLogItem(new Exception(message), string.Empty));
					OCRLanguageHelper.VerifyAndRepairOcrData(false, out _);
				}
				else
				{
					HealthLogger.Warn($"Tesseract could not be initialized (attempt {attempt} of {maxAttempts}). " + "Recreating the OCR engine.");
				}

				Thread.Sleep(750);
				tesseract = RecreateTesseract(ocrSettings);
			}

			// Reached only after a handled failure, because a successful read returns.
			attempt++;
		}
	}

	/// <summary>
	/// Also refreshes the cache, so later GetTesseract calls reuse the replacement engine.
	/// </summary>
	private static IronOCR.IronTesseract RecreateTesseract(OCRSettings ocrSettings)
	{
		cachedTesseract = CreateTesseract(ocrSettings);
		cachedTesseractKey = GetTesseractCacheKey(ocrSettings);
		return cachedTesseract;
	}

	/// <summary>
	/// Matches by message text. It returns true when the exception, or any exception in its
	/// InnerException chain, has a message containing both "tesseract" and "initiali", ignoring
	/// case. An AggregateException is flattened and each inner exception is checked; null gives
	/// false.
	/// </summary>
	public static bool IsTesseractInitializationError(Exception exception)
	{
		if (exception == null)
		{
			return false;
		}

		if (exception is AggregateException aggregateException)
		{
			return aggregateException.Flatten().InnerExceptions.Any(IsTesseractInitializationError);
		}

		for (Exception current = exception; current != null; current = current.InnerException)
		{
			string message = current.Message;
			if (!string.IsNullOrEmpty(message)
				&& message.IndexOf("tesseract", StringComparison.OrdinalIgnoreCase) >= 0
				&& message.IndexOf("initiali", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Writes one report to both logs covering the application version, the language files, missing
	/// OCR data, TESSDATA_PREFIX and the loaded native modules. Any error while gathering it is
	/// swallowed, so the report cannot replace the read failure being handled.
	/// </summary>
	private static void LogTesseractDiagnostics(OCRSettings ocrSettings)
	{
		if (tesseractDiagnosticsLogged)
		{
			return;
		}
		// The flag is set before the work starts, so a report that throws partway is not attempted
		// again.
		tesseractDiagnosticsLogged = true;

		try
		{
			StringBuilder builder = new StringBuilder("Tesseract initialization diagnostics:");
			builder.AppendLine();

			AssemblyName entryAssemblyName = Assembly.GetEntryAssembly()?.GetName();
			builder.AppendLine($"Application: {entryAssemblyName?.Name} {entryAssemblyName?.Version}");

			string primaryLanguagePath = OCRLanguageHelper.GetPathByOcrLanguage(ocrSettings.PrimaryLanguage);
			FileInfo primaryLanguageFile = new FileInfo(primaryLanguagePath);
			builder.AppendLine($"Primary language file: {primaryLanguagePath}");
			builder.AppendLine($"  File exists: {primaryLanguageFile.Exists}"
				+ (primaryLanguageFile.Exists ? $", size: {primaryLanguageFile.Length} bytes" : string.Empty));

			if (ocrSettings.UseSecondaryLanguage)
			{
				string secondaryLanguagePath = OCRLanguageHelper.GetPathByOcrLanguage(ocrSettings.SecondaryLanguage);
				builder.AppendLine($"Secondary language file: {secondaryLanguagePath} (file exists: {File.Exists(secondaryLanguagePath)})");
			}

			List<string> missingFiles = OCRLanguageHelper.GetMissingOcrDataFiles();
			builder.AppendLine($"OCR data path: {OCRLanguageHelper.GetOcrDataPath()}");
			builder.AppendLine($"Missing OCR data files: {missingFiles.Count}"
				+ (missingFiles.Count > 0 ? " (" + string.Join(", ", missingFiles.Take(5)) + ")" : string.Empty));

			string tessdataPrefix = Environment.GetEnvironmentVariable("TESSDATA_PREFIX");
			builder.AppendLine($"TESSDATA_PREFIX: {(string.IsNullOrEmpty(tessdataPrefix) ? "(not set)" : tessdataPrefix)}");

			builder.AppendLine("Loaded native modules:");
			foreach (string moduleName in new[] { "IronOcr.dll", "IronOcrInterop.dll", "tesseract.dll", "leptonica.dll", "IronSoftware.Drawing.Common.dll", "libSkiaSharp.dll" })
			{
				builder.AppendLine($"  {moduleName}: {GetLoadedModulePath(moduleName)}");
			}

			string diagnostics = builder.ToString();
			HealthLogger.Warn(diagnostics);
			ErrorLog.Instance.Add(new ErrorLogItem(new Exception(diagnostics), ProcessHelper.GetThisMethodsName(0)));
		}
		catch
		{
		}
	}

	/// <summary>
	/// Logs the provisioning message once; later calls return at once and logging errors are
	/// swallowed.
	/// </summary>
	private static void LogBaseLanguageWarning(string message)
	{
		if (baseLanguageWarningLogged)
		{
			return;
		}
		baseLanguageWarningLogged = true;

		try
		{
			HealthLogger.Warn(message);
			ErrorLog.Instance.Add(new ErrorLogItem(new Exception(message), ProcessHelper.GetThisMethodsName(0)));
		}
		catch
		{
		}
	}

	/// <summary>
	/// Searches the current process's loaded modules by file name, ignoring case. Returns "(not
	/// loaded)" when no module matches and "(unavailable)" when the module list cannot be read.
	/// </summary>
	private static string GetLoadedModulePath(string moduleName)
	{
		try
		{
			foreach (ProcessModule module in Process.GetCurrentProcess().Modules)
			{
				if (string.Equals(module.ModuleName, moduleName, StringComparison.OrdinalIgnoreCase))
				{
					return module.FileName;
				}
			}
			return "(not loaded)";
		}
		catch
		{
			return "(unavailable)";
		}
	}

	/// <summary>
	/// Sets TargetDPI only when GetTargetDPI returns a value. The return value tells
	/// LoadPdfIntoOcrInput whether to use ocrInput.TargetDPI or fall back to 200.
	/// </summary>
	internal static bool ApplyTargetDPI(IronOCR.OcrInput ocrInput, OCRSettings ocrSettings, PDFData pdfData)
	{
		int? targetDpi = GetTargetDPI(ocrSettings, pdfData);
		if (targetDpi.HasValue)
		{
			ocrInput.TargetDPI = targetDpi.Value;
		}
		return targetDpi.HasValue;
	}

	/// <summary>
	/// BasedOnImages uses 300 when the image DPI is 0, and keeps the image DPI when it is at least
	/// 150 or upscaling is off. Low-resolution images with upscaling on give null. Custom uses the
	/// configured value, and Optimized gives null. A chosen value is capped by PageWithInMM: 600
	/// from 100 mm, 300 above 175 mm. Example: a 210 mm page with 400 DPI images gets 300; a 90 mm
	/// page keeps 400.
	/// </summary>
	internal static int? GetTargetDPI(OCRSettings ocrSettings, PDFData pdfData)
	{
		int? targetDpi = null;

		switch (ocrSettings.OutputDPIOption)
		{
			case OCRSettings.OutputDPIOptions.BasedOnImages:
				if (pdfData.DPI == 0)
				{
					targetDpi = 300;
				}
				else if (pdfData.DPI >= 150 || !ocrSettings.UpscaleLowResolutionScans)
				{
					targetDpi = pdfData.DPI;
				}
				break;
			case OCRSettings.OutputDPIOptions.Custom:
				targetDpi = ocrSettings.CustomOutputDPI;
				break;
			case OCRSettings.OutputDPIOptions.Optimized:
				break;
		}

		if (targetDpi.HasValue)
		{
			if (pdfData.Metadata.PageWithInMM >= 100d)
			{
				targetDpi = Math.Min(targetDpi.Value, 600);
			}
			if (pdfData.Metadata.PageWithInMM > 175d)
			{
				targetDpi = Math.Min(targetDpi.Value, 300);
			}
		}

		return targetDpi;
	}

	/// <summary>
	/// Reads the OCR output to find pages that need rotating. It first tries to rotate the original
	/// pages and OCR them again, and otherwise rotates the OCR output pages directly. Every failure
	/// is logged and not rethrown.
	/// </summary>
	private static void DetectRotationAndResaveIfRequired(string source, string destination, OCRSettings ocrSettings)
	{
		Dictionary<int, int> correctedPagesRequired;
		try
		{
			correctedPagesRequired = GetCorrectedRotations(destination);
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, ProcessHelper.GetThisMethodsName(0)));
			return;
		}

		if (correctedPagesRequired.Count == 0)
		{
			return;
		}

		string ocrTempPath = Path.Combine(Path.GetTempPath(), $"mtask_ocr_final{Guid.NewGuid():N}.pdf");
		string rotatedTempPath = Path.Combine(Path.GetTempPath(), $"mtask_ocr_rotated{Guid.NewGuid():N}.pdf");

		try
		{
			// source is null when staging the original copy failed, so only the fallback is
			// possible.
			if (source != null && TryApplyRotationsBeforeOcr(source, destination, ocrTempPath, rotatedTempPath, correctedPagesRequired, ocrSettings))
			{
				return;
			}

			ApplyCorrectionsAfterOcr(destination, rotatedTempPath, correctedPagesRequired);
			FileHelper.CopyReplacing(rotatedTempPath, destination);
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, ProcessHelper.GetThisMethodsName(0)));
		}
		finally
		{
			FileHelper.TryDeleteFile(ocrTempPath);
			FileHelper.TryDeleteFile(rotatedTempPath);
		}
	}

	/// <summary>
	/// Rotates the source pages into ocrTempPath, OCRs that copy into rotatedTempPath and replaces
	/// the destination. It uses a copy of the settings with DetectPageOrientation off, so the
	/// caller's settings object is not changed. Passing null pdfData makes the OCR step read the
	/// data from the rotated file. Any exception is logged and returns false, so the caller can
	/// fall back.
	/// </summary>
	private static bool TryApplyRotationsBeforeOcr(string source, string destination, string ocrTempPath, string rotatedTempPath, Dictionary<int, int> correctedPagesRequired, OCRSettings ocrSettings)
	{
		try
		{
			ApplyCorrectionsAfterOcr(source, ocrTempPath, correctedPagesRequired);

			OCRSettings settingsWithoutDetection = (OCRSettings)Serializer.GetObjectCopy(ocrSettings);
			settingsWithoutDetection.DetectPageOrientation = false;
			PerformIronOCRCore(ocrTempPath, rotatedTempPath, settingsWithoutDetection, null);

			FileHelper.CopyReplacing(rotatedTempPath, destination);

			return true;
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, ProcessHelper.GetThisMethodsName(0)));
			return false;
		}
	}

	/// <summary>
	/// Maps page index to the degrees needed, checking only pages that have text and Normal
	/// rotation. A detected value d becomes (360 - d) % 360: for example 90 becomes 270, while 0
	/// stays 0 and is left out. A file that cannot be opened gives an empty map, which means no
	/// change.
	/// </summary>
	private static Dictionary<int, int> GetCorrectedRotations(string filePath)
	{
		Dictionary<int, int> corrections = [];

		using (Stream stream = PDFDataProvider.OpenContentStreamMemorySafe(filePath, out _))
		using (PdfDocument doc = stream == null ? null : PdfDocument.Load(stream, null, null, true))
		{
			if (doc == null)
			{
				return corrections;
			}

			for (int pageNo = 0; pageNo < doc.Pages.Count; pageNo++)
			{
				using (PdfPage pdfPage = doc.Pages[pageNo])
				{
					if (pdfPage.Text.CountChars == 0 || pdfPage.Rotation != PageRotate.Normal)
						continue;

					int requiredRotation = (360 - PageOrientationDetector.DetectRequiredRotation(pdfPage, 0.33f)) % 360;
					if ((requiredRotation != 0))
					{
						corrections[pageNo] = requiredRotation;
					}
				}
			}
		}
		return corrections;
	}

	/// <summary>
	/// Applies each correction to pages still at Normal rotation and skips indices past the last
	/// page. The result is saved to destination with unused objects removed, and the source file is
	/// not changed. It is used both on the original before re-OCR and on the OCR output.
	/// </summary>
	private static void ApplyCorrectionsAfterOcr(string source, string destination, Dictionary<int, int> corrections)
	{
		using (Stream stream = PDFDataProvider.OpenContentStreamMemorySafe(source, out string error))
		{
			if (stream == null) throw new Exception(error);

			using PdfDocument doc = PdfDocument.Load(stream, null, null, true);

			foreach (var correction in corrections)
			{
				if (correction.Key >= doc.Pages.Count) continue;

				using PdfPage page = doc.Pages[correction.Key];

				if (page.Rotation == PageRotate.Normal)
				{
					PdfPageRotationHelper.ApplyHorizontalRotation(page, correction.Value);
				}
			}

			PdfLibraryMark.SaveWithoutLibraryMark(doc, destination, SaveFlags.NoIncremental | SaveFlags.RemoveUnusedObjects);
		}
	}

	/// <summary>
	/// Either loads the PDF stream directly, or renders each page to an image file at TargetDPI,
	/// wraps each image in a one-page PDF and loads those. Rendering happens when settings force it
	/// or after a page count mismatch. Returns the image paths for cleanup; on a render failure it
	/// returns them with error set, and the caller throws.
	/// </summary>
	private static List<string> LoadPdfIntoOcrInput(IronOCR.OcrInput ocrInput, Stream stream, OCRSettings ocrSettings, bool targetDpiApplied, bool convertToImages, out string error)
	{
		error = null;
		List<string> pageImagePaths = new List<string>();

		if (!ocrSettings.ConvertPDFContentToImagesBeforehand && !convertToImages)
		{
			int dpi = targetDpiApplied ? ocrInput.TargetDPI : 200;
			ocrInput.LoadPdf(stream, dpi, false, null, null);
		}
		else
		{
			// Renders at ocrInput.TargetDPI whether or not ApplyTargetDPI set it.
			if (!PdfPageImageRenderer.TryRenderPagesToImageFiles(stream, ocrInput.TargetDPI, out pageImagePaths, out error))
			{
				return pageImagePaths;
			}

			foreach (string pageImagePath in pageImagePaths)
			{
				ProcessingHeartbeat.Tick();
				string pagePdfPath = pageImagePath + ".pdf";
				PDFImageConverter.ConvertImage(pageImagePath, pagePdfPath, false);

				int dpi = targetDpiApplied ? ocrInput.TargetDPI : 200;
				byte[] pagePdfBytes = PDFDataProvider.GetPDFFileBytes(pagePdfPath, out string bytesError);
				if (pagePdfBytes == null)
				{
					throw new Exception(bytesError);
				}

				ocrInput.LoadPdf(ref pagePdfBytes, dpi, false, null, null);
			}
		}

		return pageImagePaths;
	}

	/// <summary>
	/// Contrast and sharpen follow the settings, and deskew requires both the setting and
	/// allowDeskew. The steps run in the order contrast, sharpen, deskew.
	/// </summary>
	internal static void ApplyPreprocessing(IronOCR.OcrInput ocrInput, OCRSettings ocrSettings, bool allowDeskew)
	{
		if (ocrSettings.Contrast)
		{
			ocrInput.Contrast(1.1f);
		}
		if (ocrSettings.Sharpen)
		{
			ocrInput.Sharpen();
		}
		if (ocrSettings.Deskew && allowDeskew)
		{
			ocrInput.Deskew(45);
		}
	}

	/// <summary>
	/// Saves the searchable PDF. If saving throws with a message containing "orientation"
	/// (case-sensitive), it rotates the input back by the first non-zero detected angle, deskews,
	/// reads again and saves. If that recovery also throws, the original result is saved again, and
	/// as a last resort its bytes are written directly. Returns the result that was saved; other
	/// exceptions propagate.
	/// </summary>
	private static IronOCR.OcrResult SaveAsSearchablePdf(IronOCR.OcrResult ocrResult, IronOCR.OcrInput ocrInput, IronOCR.IronTesseract tesseract, string filePath)
	{
		try
		{
			ocrResult.SaveAsSearchablePdf(filePath, false, null, null);
			return ocrResult;
		}
		catch (Exception ex) when (ex.Message.Contains("orientation"))
		{
			try
			{
				IronOCR.OcrPageOrientationResult orientation = ocrInput.DetectPageOrientation(IronOCR.OrientationDetectionMode.Fast)
					.FirstOrDefault(result => result.RotationAngle != 0);
				if (orientation != null)
				{
					// One angle, taken from the first page reporting a rotation, is applied to
					// every page; for example, 90 detected gives Rotate(270).
					ocrInput.Rotate(360 - orientation.RotationAngle);
				}
				ocrInput.Deskew(45);

				ocrResult = tesseract.Read(ocrInput);
				ocrResult.SaveAsSearchablePdf(filePath, false, null, null);
				return ocrResult;
			}
			catch
			{
				try
				{
					ocrResult.SaveAsSearchablePdf(filePath, false, null, null);
				}
				catch
				{
					byte[] pdfBytes = ocrResult.SaveAsSearchablePdfBytes(false, null, null);
					File.WriteAllBytes(filePath, pdfBytes);
				}
				return ocrResult;
			}
		}
	}

	/// <summary>
	/// Copies every page of the OCR output into a new document and sets title, author, subject,
	/// keywords and creator from the metadata when they are non-empty. Producer falls back to "PDF
	/// OCR", and the file is overwritten. A positive expectedPageCount that differs from the actual
	/// count throws OCRPageCountMismatchException; 0 or less disables the check.
	/// </summary>
	private static void RebuildWithMetadata(string filePath, int expectedPageCount, PDFMetadata metadata)
	{
		PdfiumRuntime.EnsureInitialized();

		using (PdfDocument rebuiltDocument = PdfDocument.CreateNew(null))
		{
			using (Stream stream = PDFDataProvider.OpenContentStreamMemorySafe(filePath, out string error))
			{
				if (stream == null)
				{
					throw new Exception(error);
				}

				using (PdfDocument ocrDocument = PdfDocument.Load(stream, null, null, true))
				{
					if (expectedPageCount > 0 && ocrDocument.Pages.Count != expectedPageCount)
					{
						throw new OCRPageCountMismatchException(string.Format(SharedGlobalStrings.OCRSeitenanzahlWeichtAb, ocrDocument.Pages.Count, expectedPageCount));
					}

					// The range covers all pages, for example "1-12", inserted after the pages
					// already in the new document.
					rebuiltDocument.Pages.ImportPages(ocrDocument, string.Format("1-{0}", ocrDocument.Pages.Count), rebuiltDocument.Pages.Count);
				}
			}

			if (metadata != null)
			{
				if (!string.IsNullOrEmpty(metadata.Title))
				{
					rebuiltDocument.Title = metadata.Title;
				}
				if (!string.IsNullOrEmpty(metadata.Author))
				{
					rebuiltDocument.Author = metadata.Author;
				}
				if (!string.IsNullOrEmpty(metadata.Subject))
				{
					rebuiltDocument.Subject = metadata.Subject;
				}
				if (!string.IsNullOrEmpty(metadata.Keywords))
				{
					rebuiltDocument.Keywords = metadata.Keywords;
				}
				if (!string.IsNullOrEmpty(metadata.Creator))
				{
					rebuiltDocument.Creator = metadata.Creator;
				}
			}

			rebuiltDocument.Producer = !string.IsNullOrWhiteSpace(metadata?.Producer) ? metadata.Producer : "PDF OCR";
			PdfLibraryMark.SaveWithoutLibraryMark(rebuiltDocument, filePath, SaveFlags.NoIncremental);
		}
	}

	/// <summary>
	/// Rotates each page's content by its normalized skew angle, skipping angles below 0.1 degrees.
	/// It writes a temp file and copies it over the original only when some page changed. Failures
	/// are logged and not rethrown.
	/// </summary>
	private static void DeskewOutputPages(string filePath, List<double> pageRotations)
	{
		string deskewedTempPath = Path.Combine(Path.GetTempPath(), $"mtask_ocr_deskew{Guid.NewGuid():N}.pdf");

		try
		{
			bool changed = false;

			using (Stream stream = PDFDataProvider.OpenContentStreamMemorySafe(filePath, out _))
			using (PdfDocument doc = stream == null ? null : PdfDocument.Load(stream, null, null, true))
			{
				if (doc == null)
				{
					return;
				}

				// Pages beyond either the document or the rotation list are left as they are; for
				// example, 5 pages with 3 rotations process only the first 3.
				int pageCount = Math.Min(doc.Pages.Count, pageRotations.Count);
				for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
				{
					double skewAngle = NormalizeSkewAngle(pageRotations[pageIndex]);
					if (Math.Abs(skewAngle) < 0.1)
					{
						continue;
					}

					using (PdfPage page = doc.Pages[pageIndex])
					{
						RotatePageContent(page, skewAngle, pageIndex + 1);
						changed = true;
					}
				}

				if (!changed)
				{
					return;
				}

				PdfLibraryMark.SaveWithoutLibraryMark(doc, deskewedTempPath, SaveFlags.NoIncremental | SaveFlags.RemoveUnusedObjects);
			}

			FileHelper.CopyReplacing(deskewedTempPath, filePath);
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, ProcessHelper.GetThisMethodsName(0)));
		}
		finally
		{
			FileHelper.TryDeleteFile(deskewedTempPath);
		}
	}

	/// <summary>
	/// Folds an angle into [-45, 45] by taking it modulo 90; NaN and infinities give 0. Examples:
	/// 92 becomes 2, 88 becomes -2, -50 becomes 40, and 270 becomes 0.
	/// </summary>
	internal static double NormalizeSkewAngle(double angle)
	{
		if (double.IsNaN(angle) || double.IsInfinity(angle))
		{
			return 0d;
		}

		double normalized = angle % 90d;
		if (normalized > 45d)
		{
			normalized -= 90d;
		}
		else if (normalized < -45d)
		{
			normalized += 90d;
		}
		return normalized;
	}

	/// <summary>
	/// Rotates the content by the negated angle, converted to radians, about the centre of the page
	/// box and clips it to that box. A failed transform throws with the page number and the angle.
	/// </summary>
	private static void RotatePageContent(PdfPage page, double angle, int pageNumber)
	{
		FS_RECTF box = GetPageBox(page);
		float centerX = (box.left + box.right) / 2f;
		float centerY = (box.top + box.bottom) / 2f;

		FS_MATRIX matrix = new FS_MATRIX();
		matrix.SetIdentity();
		matrix.Rotate((float)(-angle * Math.PI / 180d), centerX, centerY, true);

		if (!page.TransformWithClip(matrix, box))
		{
			throw new Exception($"Could not deskew page {pageNumber}, {angle:0.00} degrees");
		}
	}

	/// <summary>
	/// Prefers CropBox, then MediaBox, taking the first whose getter does not throw and whose width
	/// and height both exceed 1. Otherwise it builds a box at the origin from the page's width and
	/// height.
	/// </summary>
	private static FS_RECTF GetPageBox(PdfPage page)
	{
		foreach (Func<FS_RECTF> getBox in new Func<FS_RECTF>[] { () => page.CropBox, () => page.MediaBox })
		{
			try
			{
				FS_RECTF box = getBox();
				if (Math.Abs(box.right - box.left) > 1f && Math.Abs(box.top - box.bottom) > 1f)
				{
					return box;
				}
			}
			catch
			{
			}
		}

		return new FS_RECTF(0f, page.Height, page.Width, 0f);
	}
}
