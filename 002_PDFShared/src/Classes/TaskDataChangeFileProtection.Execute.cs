/*
 * Changes a PDF's protection in place: the file is read into memory, opened through a loader that
 * retries with stored passwords, then optionally saved without security and optionally
 * re-encrypted with a user and/or permissions password taken from fixed settings or from
 * extraction results. Flags on aTaskData record which of these steps ran. After saving, the file
 * dates go through FileHelper and PDFInfo gets the new size and write time. Any exception is
 * logged and appended to the message, and the status becomes Error; the return value mirrors
 * ProcessStatus.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using PDFShared.Classes._Data;

using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Exceptions;
using Patagames.Pdf.Enums;

namespace PDFShared.Classes
{
    public partial class TaskDataChangeFileProtection : TaskData
    {
        #region Fields
        /// <summary>
        /// Runs once before the class is first used, so the Pdfium runtime is ready before
        /// _CrtExecute loads a document.
        /// </summary>
        static TaskDataChangeFileProtection()
        {
            PdfiumRuntime.EnsureInitialized();
        }
        #endregion

        #region Properties
        #endregion

        #region Methods
        internal static bool _CrtExecute(_Service.TaskObjects aTaskObjects, TaskDataChangeFileProtection aTaskData)
        {

            string message = SharedGlobalStrings.FehlerBeimÄndernDesDateischutzes + $"{Environment.NewLine}{Environment.NewLine}";
            bool judgment = false;
            FileProtectionManager fileProtectionManager;
            string newPasswordUser;
            string newPasswordPermissions;
            PdfUserAccessPermission userPermission;
            bool encryptMetadata;
            PdfUserAccessPermission oldPermission;

            string fullPath;

            try
            {
                var task = aTaskObjects.Task as TaskSettingsChangeFileProtection;
                fileProtectionManager = task.FileProtectionManager;
                fullPath = aTaskObjects.PDFInfo.CurrentPath.GetFullPath();

                // The document is loaded from bytes rather than from the path, so the saves below
                // can write back to fullPath. The loader replaces message with its own text: empty
                // when it opened the file, otherwise the reason it failed.
                using (var document = _CrtLoadPdfDocument(File.ReadAllBytes(fullPath), out message))
                {
                    // Captured before any change: it seeds the new permission set and is compared
                    // afterwards to set PermissionsChanged.
                    oldPermission = document.Permission;

                    // Removing the password runs before any new encryption. When both are
                    // configured, the later full save writes over this one.
                    if (fileProtectionManager.RemovePassword)
                    {
                        // Strip the encryption and save.
                        PdfLibraryMark.SaveWithoutLibraryMark(document, fullPath, SaveFlags.RemoveSecurity | SaveFlags.NoIncremental);
                        aTaskData.RemovedPassword = true;
                    }

                    if (fileProtectionManager.UserPasswordEncryptionSettings.Encrypt ||
                        fileProtectionManager.PermissionsPasswordEncryptionSettings.Encrypt)
                    {
                        var userPasswordEncryptionSettings = fileProtectionManager.UserPasswordEncryptionSettings;
                        var permissionsPasswordEncryptionSettings = fileProtectionManager.PermissionsPasswordEncryptionSettings;
                        // Used only when a permissions password is set; the user-only branch below
                        // passes AllowAll instead.
                        userPermission = fileProtectionManager.GetNewPdfUserAccessPermissions(oldPermission);
                        encryptMetadata = !fileProtectionManager.ExcludeMetadataFromEncryption;

                        newPasswordUser = string.Empty;
                        // A disabled setting leaves its password empty, and so does a PasswordType
                        // other than Static or Dynamic.
                        if (userPasswordEncryptionSettings.Encrypt)
                        {
                            switch (userPasswordEncryptionSettings.PasswordType)
                            {
                                case FileEncryptionSettings.PasswordTypes.Static:
                                    newPasswordUser = userPasswordEncryptionSettings.PasswordManager.GetPasswordDecrypted();
                                    break;

                                case FileEncryptionSettings.PasswordTypes.Dynamic:
                                    // The first extraction result whose rule name matches the
                                    // configured rule case-insensitively, with no error message
                                    // and Verification equal to None, supplies the password; if
                                    // none qualifies, the task fails with the orphaned-placeholder
                                    // message.
                                    var dataExtractionUserPassword = aTaskObjects.ExtractionResults.FirstOrDefault(da => string.Equals(da.Rule.General.Name, userPasswordEncryptionSettings.RuleInfo.Name, StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(da.ErrorMessage) && da.Verification == Verifier.Verifications.None);

                                    if (dataExtractionUserPassword == null)
                                        throw new Exception(SharedGlobalStrings.PlatzhalterFürPDFVerschlüsselungIstVerwaist);

                                    newPasswordUser = dataExtractionUserPassword.Value;
                                    break;
                            }
                        }


                        newPasswordPermissions = string.Empty;
                        if (permissionsPasswordEncryptionSettings.Encrypt)
                        {
                            switch (permissionsPasswordEncryptionSettings.PasswordType)
                            {
                                case FileEncryptionSettings.PasswordTypes.Static:
                                    newPasswordPermissions = permissionsPasswordEncryptionSettings.PasswordManager.GetPasswordDecrypted();
                                    break;

                                case FileEncryptionSettings.PasswordTypes.Dynamic:
                                    // Same lookup as for the user password, against the
                                    // permissions rule.
                                    var dataExtractionPermssionsPassword = aTaskObjects.ExtractionResults.FirstOrDefault(da => string.Equals(da.Rule.General.Name, permissionsPasswordEncryptionSettings.RuleInfo.Name, StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(da.ErrorMessage) && da.Verification == Verifier.Verifications.None);

                                    if (dataExtractionPermssionsPassword == null)
                                        throw new Exception(SharedGlobalStrings.PlatzhalterFürPDFVerschlüsselungIstVerwaist);

                                    newPasswordPermissions = dataExtractionPermssionsPassword.Value;
                                    break;
                            }
                        }


                        // Three cases: both passwords; user only, with no owner password and
                        // AllowAll; or owner only, so the file opens without a password but
                        // carries the restricted permissions.
                        if (userPasswordEncryptionSettings.Encrypt && permissionsPasswordEncryptionSettings.Encrypt)
                        {
                            document.SetPasswordProtection(newPasswordUser, newPasswordPermissions, userPermission, encryptMetadata, default(EncriptionAlgorithm));
                            aTaskData.SetUserPassword = true;
                            aTaskData.SetPermissionsPassword = true;
                            aTaskData.PermissionsChanged = userPermission != oldPermission;

                            // Only the user password is registered with PDFPasswordProvider, so
                            // _CrtLoadPdfDocument can later open this file by trying the stored
                            // managers.
                            PDFPasswordProvider.Instance.AddFileProtectionPasswordManager(new PasswordManager() { Password = PasswordManager.GetPasswordEncrypted(newPasswordUser) });
                        }
                        else if (userPasswordEncryptionSettings.Encrypt)
                        {
                            document.SetPasswordProtection(newPasswordUser, null, PdfUserAccessPermission.AllowAll, encryptMetadata, default(EncriptionAlgorithm));
                            aTaskData.SetUserPassword = true;

                            PDFPasswordProvider.Instance.AddFileProtectionPasswordManager(new PasswordManager() { Password = PasswordManager.GetPasswordEncrypted(newPasswordUser) });
                        }
                        else if (permissionsPasswordEncryptionSettings.Encrypt)
                        {
                            document.SetPasswordProtection(null, newPasswordPermissions, userPermission, encryptMetadata, default(EncriptionAlgorithm));
                            aTaskData.SetPermissionsPassword = true;
                            aTaskData.PermissionsChanged = userPermission != oldPermission;
                        }

                        PdfLibraryMark.SaveWithoutLibraryMark(document, fullPath, SaveFlags.NoIncremental);
                    }
                }

                // Read after the document is disposed and every save has finished, then passed
                // with the task's DateManager to FileHelper.SetFileDate.
                var fileCreationDate = File.GetCreationTime(fullPath);
                var fileModificationDate = File.GetLastWriteTime(fullPath);
                FileHelper.SetFileDate(fullPath, fileCreationDate, fileModificationDate, task.DateManager, aTaskObjects);

                // A fresh FileInfo picks up the rewritten size and write time for later tasks.
                var newFileInfo = new FileInfo(fullPath);
                aTaskObjects.PDFInfo.DateModifiedUTC = newFileInfo.LastWriteTimeUtc;
                aTaskObjects.PDFInfo.FileSize = newFileInfo.Length;
                // Reached only after loading, saving and the date update all succeeded.
                judgment = true;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                // The inner exception's message is appended when there is one, otherwise the
                // exception's own.
                message += $"{(ex.InnerException ?? ex).Message}";
            }

            if (judgment)
            {
                aTaskData.ProcessStatus = TaskProcessStatus.Success;
            }
            else
            {
                aTaskData.ProcessStatus = TaskProcessStatus.Error;
                aTaskData.ErrorMessage = message;
            }

            return (aTaskData.ProcessStatus == TaskProcessStatus.Success);
        }

        // Patagames-based load, falling back to the stored passwords.
        static PdfDocument _CrtLoadPdfDocument(byte[] bytes, out string password)
        {
            // password ends empty when a document was opened and otherwise holds why loading
            // failed; loaded stays null on failure.
            PdfDocument loaded = null;
            password = string.Empty;

            try
            {
                // First attempt without a password; only InvalidPasswordException leads to the
                // stored-password retries.
                loaded = PdfDocument.Load(bytes);
            }
            catch (InvalidPasswordException ex)
            {
                password = ex.Message;
                var managers = PDFPasswordProvider.Instance.GetPasswordManagers().Where(pm => pm != null);

                var loadedWithPassword = false;
                // Managers are tried in the provider's order; the first that opens the document
                // wins and clears the text.
                foreach (var pm in managers)
                {
                    try
                    {
                        loaded = PdfDocument.Load(bytes, password: pm.GetPasswordDecrypted());
                        loadedWithPassword = true;
                        password = string.Empty;
                        break;
                    }
                    catch (InvalidPasswordException)
                    {
                        // A wrong stored password moves on to the next manager.
                        continue;
                    }
                    catch (Exception managerEx)
                    {
                        // Any other failure is logged and ends the loop.
                        ErrorLog.Instance.Add(new ErrorLogItem(managerEx));
                        password = (managerEx.InnerException ?? managerEx).Message;
                        break;
                    }
                }

                // Reached whenever no manager opened the file, including after the loop ended on
                // another error, so the text becomes the wrong-password message.
                if (!loadedWithPassword)
                    password = SharedGlobalStrings.FalschesPasswortFürPDFDatei;
            }
            catch (Exception ex)
            {
                // Errors other than a password problem on the first load are logged and skip the
                // retries.
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                password = (ex.InnerException ?? ex).Message;
            }

            return loaded;
        }
        #endregion
    }
}
