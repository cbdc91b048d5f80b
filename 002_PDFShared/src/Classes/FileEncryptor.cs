/*
 * Password-protects PDF files and writes each protected copy into the e-mail attachment temp
 * folder, keeping the original file name. TryEncryptFiles calls TryEncryptFile for each path in
 * order and stops at the first failure, passing that file's error text back. TryEncryptFile reads
 * the encryption settings from the task when it is a send-email task and opens the PDF through the
 * shared data provider. It then applies either the stored password or a value that a data
 * extraction rule produced for this task, and saves a complete copy.
 */
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;

namespace PDFShared.Classes
{
    public class FileEncryptor
    {
        /// <summary>
        /// On failure, tmpPathsOfEncryptedFiles is not cleared and still holds the paths of files
        /// already written. An empty filePaths list returns true with an empty errorMsg.
        /// </summary>
        public static bool TryEncryptFiles(TaskObjects taskObjects, List<string> filePaths, out List<string> tmpPathsOfEncryptedFiles, out string errorMsg)
        {
            tmpPathsOfEncryptedFiles = new List<string>();
            errorMsg = string.Empty;

            foreach (string filePath in filePaths)
            {
                if (TryEncryptFile(filePath, taskObjects, out string tmpPathOfEncryptedFile, out errorMsg))
                {
                    tmpPathsOfEncryptedFiles.Add(tmpPathOfEncryptedFile);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        public static bool TryEncryptFile(string filePath, TaskObjects taskObjects, out string tmpPathOfEncryptedFile, out string errorMsg)
        {
            tmpPathOfEncryptedFile = string.Empty;

            FileEncryptionSettings settings = (taskObjects.Task as TaskSettingsSendEmail)?.FileEncryptionSettings;

            try
            {
                // Get attachment temp folder and create the folder
                string attachmentTempFolderPath = EmailHelper.GetAttachmentTempFolderPath();
                // Creating the folder is needed because the save below writes into it directly.
                Directory.CreateDirectory(attachmentTempFolderPath);

                // Compose path
                string fileName = Path.GetFileName(filePath);
                // Only the file name is kept, e.g. C:\in\a.pdf becomes <attachment temp
                // folder>\a.pdf.
                tmpPathOfEncryptedFile = Path.Combine(attachmentTempFolderPath, fileName);

                // Encrypt the PDF file
                using (var document = PDFDataProvider.Instance.GetDocument(filePath, out errorMsg))
                {
                    // A null document is turned into an exception so the catch below reports it.
                    // The provider's own message is used when it gave one; otherwise the generic
                    // text is used.
                    if (document == null)
                    {
                        if (string.IsNullOrEmpty(errorMsg))
                        {
                            throw new Exception(SharedGlobalStrings.DokumentKonnteNichtZumVerschlüsselnGeöffnetWerden);
                        }
                        else
                        {
                            throw new Exception(errorMsg);
                        }
                    }

                    switch (settings.PasswordType)
                    {
                        case FileEncryptionSettings.PasswordTypes.Static:
                            {
                                document.SetPasswordProtection(settings.PasswordManager.GetPasswordDecrypted(), null, Patagames.Pdf.Enums.PdfUserAccessPermission.PermitAll, true);
                                break;
                            }
                        case FileEncryptionSettings.PasswordTypes.Dynamic:
                            {
                                // The password comes from this task's extraction results. The
                                // first result whose rule Id or rule Name equals the configured
                                // rule is used. With no match, the error reports the placeholder
                                // as orphaned.
                                DataExtractionResult extractionResult = taskObjects.ExtractionResults.FirstOrDefault(x => x.Rule.General.Id == settings.RuleInfo.ID || x.Rule.General.Name == settings.RuleInfo.Name);

                                if (extractionResult == null)
                                {
                                    throw new Exception(SharedGlobalStrings.PlatzhalterFürPDFVerschlüsselungIstVerwaist);
                                }

                                document.SetPasswordProtection(extractionResult.Value, null, Patagames.Pdf.Enums.PdfUserAccessPermission.PermitAll, true);
                                break;
                            }
                    }

                    // NoIncremental writes the whole document anew rather than appending the
                    // changes to the original.
                    PdfLibraryMark.SaveWithoutLibraryMark(document, tmpPathOfEncryptedFile, Patagames.Pdf.Enums.SaveFlags.NoIncremental);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred so wrapped errors show their
                // underlying text. This assignment replaces any message left by GetDocument.
                Exception innerException = ex.InnerException ?? ex;
                errorMsg = innerException.Message;
            }

            // Reached only through the catch; success returns inside the using block.
            return false;
        }
    }
}
