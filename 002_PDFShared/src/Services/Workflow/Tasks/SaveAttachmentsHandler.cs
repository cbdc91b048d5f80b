/*
 * Reads the files embedded in the current PDF, from its catalog and from its annotations, and runs
 * the shared task once for each file whose name the task's attachment manager accepts, passing the
 * name and bytes as task data.
 */
using Patagames.Pdf.Net;
using PDFShared.Classes;
using PDFShared.Classes._Service;
using PDFShared.Services.Workflow.Context;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Services.Workflow.Tasks;

internal sealed class SaveAttachmentsHandler(ProcessData processData)
    : TaskHandlerBase(processData, TaskSettings.Types.SaveAttachments)
{
    public override void Perform(TaskObjects taskObjects)
    {
        var attachments = GetValidAttachments(taskObjects);

        var saveAttachmentsSettings = taskObjects.Task as TaskSettingsSaveAttachments;

        // The filter is lazy, so GetIsValid runs as the loop reaches each attachment.
        var validAttachments = attachments.Where(a => saveAttachmentsSettings.AttachmentManager.GetIsValid(a.fileName));
        foreach (var attachment in validAttachments)
        {
            var taskData = new TaskDataSaveAttachments
            {
                AttachmentName = attachment.fileName,
                Content = attachment.content
            };
            PerformTask(taskObjects, taskData);
        }
    }

    private List<(string fileName, byte[] content)> GetValidAttachments(TaskObjects taskObjects)
    {
        string pdfPath = taskObjects.PDFInfo.CurrentPath.GetFullPath();
        PdfDocument doc = PDFDataProvider.Instance.GetDocument(pdfPath, out string error);
        try
        {
            // A null document is turned into an exception carrying the provider's error, or a
            // fixed message when that error is empty.
            if (doc == null)
            {
                if (string.IsNullOrEmpty(error))
                    throw new Exception(SharedGlobalStrings.DokumentKonnteNichtZumExtrahierenDerAnhängeGeöffnetWerden);
                else
                    throw new Exception(error);
            }

            // ToList forces DecodedData to be read here, before the finally block disposes the
            // document.
            var fileList = EmbeddedFilesEnumerator.FromCatalog(doc).Select(f => (f.FileName, f.Stream.DecodedData)).ToList();
            fileList.AddRange(EmbeddedFilesEnumerator.FromAnnotations(doc));
            return fileList;
        }
        finally
        {
            doc?.Dispose();
        }
    }
}
