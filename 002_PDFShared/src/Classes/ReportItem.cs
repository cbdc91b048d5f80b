/*
 * Builds a per-document processing report from a processed item. ReadFrom copies the document
 * info, profile, processing type and date, then turns each of the item's task lists into one text
 * property. Each list getter walks its tasks and passes each task, with a result text it computes,
 * to AppendOptionalResult. That method joins the entries and uses the task's status and error
 * message to decide whether the result text, the error text or both are shown. GetFormattedSummary
 * then lays the filled properties out as labelled blocks, so ReadFrom has to run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes
{
    /// <summary>
    /// The parameterless constructor sets nothing, so every string property stays null and PDFInfo
    /// stays unset until ReadFrom fills them; ReadFrom returns the same instance so creation and
    /// filling can be chained.
    /// </summary>
    public class ReportItem
    {
		/// <summary>
		/// The item whose task lists every private getter walks; ReadFrom assigns it before calling
		/// any of them.
		/// </summary>
		private ProcessedItem processedItem;

		/// <summary>
		/// Set by ReadFrom from its third argument; the per-task text below reads each task's own
		/// ProcessStatus instead.
		/// </summary>
		private TaskData.TaskProcessStatus processStatus;

		public ReportItem()
		{
		}

		/// <summary>
		/// Supplies the original and current paths, the attachment names and the file size used in
		/// the summary.
		/// </summary>
		public PDFInfo PDFInfo { get; set; }

		public DateTime ProcessedDate { get; set; }

		public string ProfileName { get; set; }

		public string ProcessingType { get; set; }

		public string OriginalFullPath { get; set; }

		/// <summary>
		/// This and the other string properties below hold one getter result each, with one entry
		/// per task of that kind; an empty string means the item had no tasks of that kind.
		/// </summary>
		public string PartialDocuments_Split { get; set; }

		public string StoredAttachments { get; set; }

		public string StoredExtracts { get; set; }

		public string PrintedFiles { get; set; }

		public string CopiedFiles { get; set; }

		public string MovedFiles { get; set; }

		public string OCRedFiles { get; set; }

		public string MergedFiles { get; set; }

		public string CompressedFiles { get; set; }

		public string EmbeddedAttachments { get; set; }

		public string ZugferdFiles { get; set; }

		public string RemovedPagesFiles { get; set; }

		public string FlattenedPagesFiles { get; set; }

		public string AutoRotatedPagesFiles { get; set; }

		public string RedactedTextFiles { get; set; }

		public string DatabaseEntries { get; set; }

		public string AnnotatedFiles { get; set; }

		public string InsertedBarcodes { get; set; }

		public string ReplacedContent { get; set; }

		public string RenamedFiles { get; set; }

		public string FileRecipients { get; set; }

		public string DeletedFiles { get; set; }

		public string ChangedFileProtections { get; set; }

		public string TemplatesUsed { get; set; }

		public string ConvertedToPdfA { get; set; }

		public string FurtherProcessedFiles { get; set; }

		public string Notifications { get; set; }

		private string CombineResults(
			bool directionSource,
			string pathPart,
			string profileName)
		{
			// With directionSource true the result is profileName, then a StringTable entry, then
			// pathPart, so callers pass the leading part as the third argument. For example,
			// printing passes (FileName, PrinterName) and gets the printer name first. With false,
			// only pathPart is used.
			string t1 = directionSource ? profileName + StringTable.Get(-839587830) + pathPart : pathPart;
			// Only the false branch can yield null here, because concatenation turns a null part
			// into an empty one.
			if (t1 == null)
				t1 = string.Empty;
			// Dashes and spaces are stripped only at the two ends, never inside the text.
			return t1.Trim(new char[] { '-', ' ' });
		}

		public ReportItem ReadFrom(PDFInfo pdfInfo, ProcessedItem processedItem, TaskData.TaskProcessStatus processStatus)
		{
			this.PDFInfo = pdfInfo;
			// Must be assigned before the getter calls below, since every private getter reads
			// this field.
			this.processedItem = processedItem;
			this.processStatus = processStatus;
			// Regular and Retry map to their own strings; any other ProcessType value falls
			// through to SharedGlobalStrings.Nachgeholt.
			this.ProcessingType = this.processedItem.ProcessType == ProcessedItem.ItemProcessType.Regular ? SharedGlobalStrings.Regulär : (this.processedItem.ProcessType == ProcessedItem.ItemProcessType.Retry ? SharedGlobalStrings.Wiederholt : SharedGlobalStrings.Nachgeholt);
			this.ProcessedDate = processedItem.ProcessedDate;
			this.ProfileName = processedItem.ProfileName;
			// Dereferences pdfInfo and its OriginalPath, so both must be non-null.
			this.OriginalFullPath = this.PDFInfo.OriginalPath.GetFullPath();
			// The getters are independent of each other and only read processedItem, so their
			// order here need not match the order of the summary.
			this.PartialDocuments_Split = this.GetPartialDocuments_Split();
			this.StoredAttachments = this.GetStoredAttachments();
			this.StoredExtracts = this.GetStoredExtracts();
			this.PrintedFiles = this.GetPrintedFiles();
			this.CopiedFiles = this.GetCopiedFiles();
			this.OCRedFiles = this.GetOCRedFiles();
			this.MergedFiles = this.GetMergedFiles();
			this.CompressedFiles = this.GetCompressedFiles();
			this.EmbeddedAttachments = this.GetEmbeddedAttachments();
			this.ZugferdFiles = this.GetZugferdFiles();
			this.RemovedPagesFiles = this.GetRemovedPagesFiles();
			this.FlattenedPagesFiles = this.GetFlattenedPagesFiles();
			this.AutoRotatedPagesFiles = this.GetAutoRotatedPagesFiles();
			this.RedactedTextFiles = this.GetRedactedTextFiles();
			this.DatabaseEntries = this.GetDatabaseEntries();
			this.AnnotatedFiles = this.GetAnnotatedFiles();
			this.InsertedBarcodes = this.GetInsertedBarcodes();
			this.ReplacedContent = this.GetReplacedContent();
			this.MovedFiles = this.GetMovedFiles();
			this.RenamedFiles = this.GetRenamedFiles();
			this.FileRecipients = this.GetFileRecipients();
			this.DeletedFiles = this.GetDeletedFiles();
			this.ChangedFileProtections = this.GetChangedFileProtections();
			this.ConvertedToPdfA = this.GetConvertedToPdfA();
			this.FurtherProcessedFiles = this.GetFurtherProcessedFiles();
			this.TemplatesUsed = this.GetTemplatesUsed();
			this.Notifications = this.GetNotifications();
			return this;
		}

		/// <summary>
		/// Appends one task's entry to destination in place. For an empty destination the joining
		/// entry is skipped, so the first task gets no leading separator.
		/// </summary>
		private void AppendOptionalResult(
			ref string destination,
			TaskData taskData,
			string calculatedResultString)
		{
			if (!string.IsNullOrEmpty(destination))
				destination += StringTable.Get(-839583147);
			// A successful task that still carries an error message is treated as a success with a
			// note. Its message is shown after the result text, or on its own when the result text
			// is blank.
			if (taskData.ProcessStatus == TaskData.TaskProcessStatus.Success && !string.IsNullOrWhiteSpace(taskData.ErrorMessage))
			{
				// Pipe characters and spaces are removed only from the ends of the message.
				string str = taskData.ErrorMessage.Trim(new char[] { '|', ' ' });
				destination = destination + taskData.GetReportDataProcessStatusPrefix() + StringTable.Get(-839587830) + (string.IsNullOrWhiteSpace(calculatedResultString) ? str : calculatedResultString + StringTable.Get(-839584336) + str);
			}
			else
			{
				// For every other case, including a failed task, the result text is kept only when
				// there is no error message. The error text itself comes from
				// GetReportDataErrorMessage after the prefix.
				string str = string.IsNullOrWhiteSpace(taskData.ErrorMessage) ? calculatedResultString : string.Empty;
				destination = destination + taskData.GetReportDataProcessStatusPrefix() + StringTable.Get(-839587830) + str + taskData.GetReportDataErrorMessage();
			}
		}

		/// <summary>
		/// Joins the metadata attachment names with a StringTable entry between them and returns an
		/// empty string when there are none. ReadFrom does not call it.
		/// </summary>
		public string GetAttachmentNames()
		{
			string empty = string.Empty;
			foreach (string attachmentName in this.PDFInfo.Metadata.AttachmentNames)
			{
				if (!string.IsNullOrEmpty(empty))
					empty += StringTable.Get(-839583147);
				empty += attachmentName;
			}
			return empty;
		}

		private string GetPartialDocuments_Split()
		{
			string destination = string.Empty;
			foreach (TaskDataSplit dataSplit in this.processedItem.DataListSplit)
				this.AppendOptionalResult(ref destination, (TaskData) dataSplit, dataSplit.GetDestinationForDisplay());
			return destination;
		}

		public string GetStoredAttachments()
		{
			string destination = string.Empty;
			foreach (TaskDataSaveAttachments dataListSaveAttachment in this.processedItem.DataListSaveAttachments)
				this.AppendOptionalResult(ref destination, (TaskData) dataListSaveAttachment, dataListSaveAttachment.Destination);
			return destination;
		}

		public string GetStoredExtracts()
		{
			string destination = string.Empty;
			foreach (TaskDataSaveExtract dataListSaveExtract in this.processedItem.DataListSaveExtract)
				this.AppendOptionalResult(ref destination, (TaskData) dataListSaveExtract, dataListSaveExtract.Destination);
			return destination;
		}

		private string GetPrintedFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataPrint dataListPrint in this.processedItem.DataListPrint)
			{
				// A non-empty print-to-file destination wins. Otherwise the printer name and file
				// name are paired through CombineResults, with the printer name first.
				string pathPart = !string.IsNullOrEmpty(dataListPrint.PrintToFileDestination) ? dataListPrint.PrintToFileDestination : this.CombineResults(true, dataListPrint.FileName, dataListPrint.PrinterName);
				this.AppendOptionalResult(ref destination, (TaskData) dataListPrint, pathPart);
			}
			return destination;
		}

		private string GetCopiedFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataCopy dataListCopy in this.processedItem.DataListCopy)
			{
				// The suffix exists only when there are extra file names. It is built from
				// StringTable entries around SharedGlobalStrings.inkl and the names joined by
				// another entry, and it is appended directly to Destination. With no extra names,
				// only Destination is passed.
				string calculatedResultString = dataListCopy.AdditionalFileNames.Any<string>() ? StringTable.Get(-839587984) + SharedGlobalStrings.inkl + StringTable.Get(-839589042) + string.Join(StringTable.Get(-839585955), (IEnumerable<string>) dataListCopy.AdditionalFileNames) + StringTable.Get(-839588054) : string.Empty;
				this.AppendOptionalResult(ref destination, (TaskData) dataListCopy, dataListCopy.Destination + calculatedResultString);
			}
			return destination;
		}

		private string GetMovedFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataMove dataListMove in this.processedItem.DataListMove)
			{
				// Same suffix rule as for copies: extra file names are listed after the
				// destination only when there is at least one.
				string calculatedResultString = dataListMove.AdditionalFileNames.Any<string>() ? StringTable.Get(-839587984) + SharedGlobalStrings.inkl + StringTable.Get(-839589042) + string.Join(StringTable.Get(-839585955), (IEnumerable<string>) dataListMove.AdditionalFileNames) + StringTable.Get(-839588054) : string.Empty;
				this.AppendOptionalResult(ref destination, (TaskData) dataListMove, dataListMove.Destination + calculatedResultString);
			}
			return destination;
		}

		private string GetOCRedFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataOCR dataListOcr in this.processedItem.DataListOCR)
				this.AppendOptionalResult(ref destination, (TaskData) dataListOcr, dataListOcr.Destination);
			return destination;
		}

		private string GetMergedFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataMerge dataListMerge in this.processedItem.DataListMerge)
				this.AppendOptionalResult(ref destination, (TaskData) dataListMerge, dataListMerge.Destination);
			return destination;
		}

		private string GetCompressedFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataCompress dataListCompress in this.processedItem.DataListCompress)
				this.AppendOptionalResult(ref destination, (TaskData) dataListCompress, dataListCompress.Destination);
			return destination;
		}

		private string GetEmbeddedAttachments()
		{
			string destination = string.Empty;
			foreach (TaskDataEmbedAttachments dataListEmbedAttachment in this.processedItem.DataListEmbedAttachments)
				this.AppendOptionalResult(ref destination, (TaskData) dataListEmbedAttachment, dataListEmbedAttachment.Destination);
			return destination;
		}

		private string GetZugferdFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataCreateZugferd dataListCreateZugferd in this.processedItem.DataListCreateZugferd)
				this.AppendOptionalResult(ref destination, (TaskData) dataListCreateZugferd, dataListCreateZugferd.Destination);
			return destination;
		}

		private string GetRemovedPagesFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataRemovePages dataListRemovePages in this.processedItem.DataListRemovePages)
				this.AppendOptionalResult(ref destination, (TaskData) dataListRemovePages, dataListRemovePages.Destination);
			return destination;
		}

		private string GetFlattenedPagesFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataFlattenPages dataListFlattenPages in this.processedItem.DataListFlattenPages)
				this.AppendOptionalResult(ref destination, (TaskData) dataListFlattenPages, dataListFlattenPages.Destination);
			return destination;
		}

		private string GetAutoRotatedPagesFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataAutoRotatePages dataListAutoRotatePage in this.processedItem.DataListAutoRotatePages)
				this.AppendOptionalResult(ref destination, (TaskData) dataListAutoRotatePage, dataListAutoRotatePage.Destination);
			return destination;
		}

		private string GetRedactedTextFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataRedactText dataListRedactText in this.processedItem.DataListRedactText)
				this.AppendOptionalResult(ref destination, (TaskData) dataListRedactText, dataListRedactText.Destination);
			return destination;
		}

		private string GetDatabaseEntries()
		{
			string destination = string.Empty;
			foreach (TaskDataSaveToDatabase dataListSaveToDatabase in this.processedItem.DataListSaveToDatabase)
				this.AppendOptionalResult(ref destination, (TaskData) dataListSaveToDatabase, dataListSaveToDatabase.Destination);
			return destination;
		}

		private string GetAnnotatedFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataAddAnnotations dataListAddAnnotation in this.processedItem.DataListAddAnnotations)
			{
				// The annotation text is followed by the page text wrapped in two StringTable
				// entries. CombineResults then puts this block before the destination, because it
				// is passed as the third argument.
				string pathPart = dataListAddAnnotation.AnnotationText + StringTable.Get(-839587984) + dataListAddAnnotation.GetAnnotatedPagesText() + StringTable.Get(-839588054);
				this.AppendOptionalResult(ref destination, (TaskData) dataListAddAnnotation, this.CombineResults(true, dataListAddAnnotation.Destination, pathPart));
			}
			return destination;
		}

		private string GetInsertedBarcodes()
		{
			string destination = string.Empty;
			foreach (TaskDataInsertBarcode dataListInsertBarcode in this.processedItem.DataListInsertBarcode)
			{
				// Same layout as annotations: the barcode content and the page text come first,
				// then the destination.
				string pathPart = dataListInsertBarcode.BarcodeContent + StringTable.Get(-839587984) + dataListInsertBarcode.GetInsertedPagesText() + StringTable.Get(-839588054);
				this.AppendOptionalResult(ref destination, (TaskData) dataListInsertBarcode, this.CombineResults(true, dataListInsertBarcode.Destination, pathPart));
			}
			return destination;
		}

		private string GetReplacedContent()
		{
			string destination = string.Empty;
			foreach (TaskDataReplaceContent dataListReplaceContent in this.processedItem.DataListReplaceContent)
			{
				// Starts from the task's replacement summary. The separator before the image count
				// is added only when that summary is non-empty, so a count of 3 with an empty
				// summary gives just 3, an entry and SharedGlobalStrings.BilderErsetzt.
				string resultsText = dataListReplaceContent.GetReplacementSummary();
				if (dataListReplaceContent.ReplacedImageCount > 0)
					resultsText = resultsText + (resultsText.Length > 0 ? StringTable.Get(-839585955) : string.Empty) + dataListReplaceContent.ReplacedImageCount.ToString() + StringTable.Get(-839589042) + SharedGlobalStrings.BilderErsetzt;
				// The summary-plus-count text leads and the destination follows.
				this.AppendOptionalResult(ref destination, (TaskData) dataListReplaceContent, this.CombineResults(true, dataListReplaceContent.Destination, resultsText));
			}
			return destination;
		}

		private string GetRenamedFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataRename dataListRename in this.processedItem.DataListRename)
				this.AppendOptionalResult(ref destination, (TaskData) dataListRename, dataListRename.NewName);
			return destination;
		}

		private string GetFileRecipients()
		{
			string destination = string.Empty;
			foreach (TaskDataSendEmail dataListSendEmail in this.processedItem.DataListSendEmail)
			{
				// Attachment paths are reduced to file names with Path.GetFileName, so C:\x\y.pdf
				// is listed as y.pdf. The list is built once for the emptiness test and again for
				// the join, and is appended to the recipient address only when non-empty.
				string calculatedResultString = dataListSendEmail.AdditionalAttachmentFilePaths.Select<string, string>((Func<string, string>) (additionalAttachmentFilePath => Path.GetFileName(additionalAttachmentFilePath))).ToList<string>().Any<string>() ? StringTable.Get(-839587984) + SharedGlobalStrings.inkl + StringTable.Get(-839589042) + string.Join(StringTable.Get(-839585955), (IEnumerable<string>) dataListSendEmail.AdditionalAttachmentFilePaths.Select<string, string>((Func<string, string>) (additionalAttachmentFilePath => Path.GetFileName(additionalAttachmentFilePath))).ToList<string>()) + StringTable.Get(-839588054) : string.Empty;
				this.AppendOptionalResult(ref destination, (TaskData) dataListSendEmail, dataListSendEmail.RecipientEmailAddress + calculatedResultString);
			}
			return destination;
		}

		private string GetDeletedFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataDelete dataListDelete in this.processedItem.DataListDelete)
				this.AppendOptionalResult(ref destination, (TaskData) dataListDelete, SharedGlobalStrings.InDenPapierkorbVerschoben);
			return destination;
		}

		private string GetChangedFileProtections()
		{
			string destination = string.Empty;
			foreach (TaskDataChangeFileProtection dataListChangeFileProtection in this.processedItem.DataListChangeFileProtection)
				this.AppendOptionalResult(ref destination, (TaskData) dataListChangeFileProtection, dataListChangeFileProtection.GetDescriptionOfAdjustments());
			return destination;
		}

		private string GetTemplatesUsed()
		{
			string destination = string.Empty;
			foreach (TaskDataUseTemplate dataListUseTemplate in this.processedItem.DataListUseTemplate)
				this.AppendOptionalResult(ref destination, (TaskData) dataListUseTemplate, dataListUseTemplate.Destination);
			return destination;
		}

		private string GetConvertedToPdfA()
		{
			string destination = string.Empty;
			foreach (TaskDataConvertToPdfA dataListConvertToPdfA in this.processedItem.DataListConvertToPdfA)
				this.AppendOptionalResult(ref destination, (TaskData) dataListConvertToPdfA, dataListConvertToPdfA.GetPdfAResultText() + (string.IsNullOrEmpty(dataListConvertToPdfA.Destination) ? string.Empty : StringTable.Get(-839582157) + dataListConvertToPdfA.Destination));
			return destination;
		}

		private string GetFurtherProcessedFiles()
		{
			string destination = string.Empty;
			foreach (TaskDataFurtherProcess dataListFurtherProcess in this.processedItem.DataListFurtherProcess)
				this.AppendOptionalResult(ref destination, (TaskData) dataListFurtherProcess, dataListFurtherProcess.Destination);
			return destination;
		}

		private string GetNotifications()
		{
			string destination = string.Empty;
			// Only notifications of type Notify are reported; entries of any other type are
			// skipped. The description leads and the recipients, joined by a StringTable entry,
			// follow it.
			foreach (TaskDataNotify dataListNotify in this.processedItem.DataListNotify.Where<TaskDataNotify>((Func<TaskDataNotify, bool>) (item => item.Type == TaskDataNotify.Types.Notify)))
				this.AppendOptionalResult(ref destination, (TaskData) dataListNotify, this.CombineResults(true, string.Join(StringTable.Get(-839585955), (IEnumerable<string>) dataListNotify.Recipients), dataListNotify.GetNotificationDescription()));
			return destination;
		}

		/// <summary>
		/// Expects ReadFrom to have run. DeletedFiles is tested with Any, which throws on null, and
		/// PDFInfo is dereferenced for paths, attachments and size.
		/// </summary>
		public string GetFormattedSummary()
		{
			// Labels, index-aligned with the values array below. Both arrays hold 33 entries, so a
			// new section must be inserted at the same position in each.
			string[] strArray1 = new string[33]
			{
				SharedGlobalStrings.Profil,
				SharedGlobalStrings.Verarbeitungstyp,
				SharedGlobalStrings.Verarbeitet,
				SharedGlobalStrings.UrsprünglicherPfad,
				SharedGlobalStrings.AktuellerPfad,
				SharedGlobalStrings.Anhänge,
				SharedGlobalStrings.Dateigröße,
				SharedGlobalStrings.TeildokumenteAufteilung,
				SharedGlobalStrings.GespeicherteAnhänge,
				SharedGlobalStrings.GespeicherteExtrakte,
				SharedGlobalStrings.GedruckteDateien,
				SharedGlobalStrings.DurchsuchbarGemachteDateien,
				SharedGlobalStrings.ZusammengefügteDateien,
				SharedGlobalStrings.KomprimierteDateien,
				SharedGlobalStrings.EingebetteteAnhänge,
				SharedGlobalStrings.ZUGFeRDDateien,
				SharedGlobalStrings.DateienMitEntferntenSeiten,
				SharedGlobalStrings.GeglätteteDateien,
				SharedGlobalStrings.AutomatischGedrehteDateien,
				SharedGlobalStrings.GeschwärzteDateien,
				SharedGlobalStrings.DatenbankEinträge,
				SharedGlobalStrings.AnnotierteDateien,
				SharedGlobalStrings.EingefügteBarcodes,
				SharedGlobalStrings.ErsetzteInhalte,
				SharedGlobalStrings.ErstellteKopien,
				SharedGlobalStrings.VerschobeneDateien,
				SharedGlobalStrings.UmbenannteDateien,
				SharedGlobalStrings.WeiterverarbeiteteDateien,
				SharedGlobalStrings.EmailEmpfänger,
				SharedGlobalStrings.GelöschteDateien,
				SharedGlobalStrings.Dateischutzänderungen,
				SharedGlobalStrings.VorlagenVerwendet,
				SharedGlobalStrings.Benachrichtigungen
			};
			// Values for the labels above, in the same order. This order differs from the one
			// ReadFrom fills them in.
			string[] strArray2 = new string[33]
			{
				this.ProfileName,
				this.ProcessingType,
				this.ProcessedDate.ToString((IFormatProvider) AppData.OriginalCulture),
				this.PDFInfo.OriginalPath.GetFullPath(),
				this.DeletedFiles.Any<char>() ? StringTable.Get(-839587830) : this.PDFInfo.CurrentPath.GetFullPath(),
				this.PDFInfo.Metadata.AttachmentNames.Any<string>() ? string.Join(Environment.NewLine, (IEnumerable<string>) this.PDFInfo.Metadata.AttachmentNames) : StringTable.Get(-839588747),
				Math.Round((Decimal) this.PDFInfo.FileSize / new Decimal(1024)).ToString(StringTable.Get(-839628500), (IFormatProvider) AppData.OriginalCulture) + StringTable.Get(-839628509),
				this.PartialDocuments_Split,
				this.StoredAttachments,
				this.StoredExtracts,
				this.PrintedFiles,
				this.OCRedFiles,
				this.MergedFiles,
				this.CompressedFiles,
				this.EmbeddedAttachments,
				this.ZugferdFiles,
				this.RemovedPagesFiles,
				this.FlattenedPagesFiles,
				this.AutoRotatedPagesFiles,
				this.RedactedTextFiles,
				this.DatabaseEntries,
				this.AnnotatedFiles,
				this.InsertedBarcodes,
				this.ReplacedContent,
				this.CopiedFiles,
				this.MovedFiles,
				this.RenamedFiles,
				this.FurtherProcessedFiles,
				this.FileRecipients,
				this.DeletedFiles,
				this.ChangedFileProtections,
				this.TemplatesUsed,
				this.Notifications
			};
			// Builds the text by adding one block per non-empty value.
			string str = string.Empty;
			for (int index = 0; index < strArray1.Length; ++index)
			{
				// Null or empty values are skipped with their labels. The attachments value always
				// has text, either the names or a StringTable entry, so that block always appears.
				// When DeletedFiles has any text, the current path is replaced by a StringTable
				// entry instead of reading PDFInfo.CurrentPath. File size is bytes divided by 1024
				// and rounded with Math.Round's default to-even rule, so 1536 bytes (1.5) becomes
				// 2 and 2560 bytes (2.5) also becomes 2, then formatted with
				// AppData.OriginalCulture.
				if (!string.IsNullOrEmpty(strArray2[index]))
					str = str + strArray1[index] + StringTable.Get(-839589610) + Environment.NewLine + strArray2[index] + Environment.NewLine + Environment.NewLine;
			}
			return str;
		}
    }
}
