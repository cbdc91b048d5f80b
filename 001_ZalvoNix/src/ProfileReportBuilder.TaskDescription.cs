/*
 * Turns a profile's task settings into readable summaries and request-specific previews.
 * BuildDescription gathers one line per relevant setting, joins the non-blank lines with newlines,
 * and writes any problems it finds into the caller's errorMessages list. AppendTaskPreview picks a
 * helper by task type and writes lines into an ItemTag list. It then adds placeholder-resolved
 * annotation or barcode text and passes either the storage path from the helper or the request's
 * current PDF path to RunExternalProgram. AppendStorageTarget can move the request's current path
 * forward, and it sets the shared ref flag so its error line is added only once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.SharedCode;

public static partial class ProfileReportBuilder
{
    #region Helper methods

    /// <summary>
    /// Returns the summary text and appends to errorMessages as a side effect, so errorMessages
    /// must not be null. The template file check runs only when checkTemplatePath is true. When a
    /// storage manager is present, profile is dereferenced for its extraction rules.
    /// </summary>
    private static string BuildDescription(TaskSettings taskSettings, Profile profile, List<string> errorMessages, bool checkTemplatePath)
    {
        List<string> list = new();

        // Storage
        if (taskSettings is IStorageManager storageManager && storageManager.StorageManager != null)
        {
            // Overwriting the original adds only a localized notice and no path.
            if (storageManager.StorageManager.OverwriteOriginal)
            {
                list.Add( global::LocalizedStrings.ZielOriginaldateiÜberschreiben() );
            }
            else
            {
                // A print task shows just the filename. Any other task joins folder and filename
                // with the platform separator, after stripping trailing backslashes from the
                // folder and dropping blank parts. For example, folder "C:\Out\" and file "a.pdf"
                // give "C:\Out" + separator + "a.pdf", and an empty folder gives just "a.pdf".
                string filePath = taskSettings.GetTaskType() == TaskSettings.Types.Print ? storageManager.StorageManager.Filename : string.Join( Path.DirectorySeparatorChar, new[] { storageManager.StorageManager.FolderPath.TrimEnd( '\\' ), storageManager.StorageManager.Filename }.Where( x => !string.IsNullOrWhiteSpace( x ) ) );
                // If both folder and filename are blank, the storage part adds no line.
                if (!string.IsNullOrEmpty( filePath ))
                {
                    list.Add( filePath );
                }
            }

            // Find orphaned placeholders
            try
            {
                // Null extraction rules are swapped for a new empty DataExtractionRules so the
                // call always gets an object. Distinct makes each placeholder produce one error
                // message even if it appears several times.
                string[] orphanedPlaceholders = storageManager.StorageManager.GetOrphanedPlaceHolders( profile.ExtractionRules ?? new DataExtractionRules() ).Distinct().ToArray();
                foreach (string placeholder in orphanedPlaceholders)
                {
                    errorMessages.Add( string.Format( global::LocalizedStrings.PlatzhalterNichtGefunden(), placeholder ) );
                }
            }
            catch
            {
                // what can we do?
            }
        }

        // Additional options
        switch (taskSettings)
        {
            // The default-printer label replaces the printer name when UseDefaultPrinter is set. A
            // page-range line appears only when a range exists and is not AllPages.
            case TaskSettingsPrint taskSettingsPrint:
            {
                // Printer name and page range
                var printSettings = taskSettingsPrint.PrintSettings;
                list.Add( printSettings.UseDefaultPrinter ? SharedGlobalStrings.Standarddrucker : printSettings.PrinterName );
                if (printSettings.PageRange != null && printSettings.PageRange.Range != PageRange.Ranges.AllPages)
                {
                    list.Add( printSettings.PageRange.GetLine1() );
                }

                break;
            }
            case TaskSettingsSendEmail taskSettingsSendEmail:
            {
                // Email recipient section
                switch (taskSettingsSendEmail.RecipientType)
                {
                    // The placeholder name is inserted into a localized template rather than shown
                    // raw.
                    case TaskSettingsSendEmail.RecipientTypes.Placeholder:
                        list.Add( string.Format( global::LocalizedStrings.Platzhalter(), taskSettingsSendEmail.RecipientPlaceholder ) );
                        break;

                    case TaskSettingsSendEmail.RecipientTypes.CSV:
                        // Only the file name of the CSV path is shown. A null path is passed as an
                        // empty string.
                        list.Add( string.Format( global::LocalizedStrings.CSVDatei(), Path.GetFileName( taskSettingsSendEmail.RecipientCSVFilePath ?? string.Empty ) ) );
                        break;

                    // Any recipient type other than Placeholder or CSV is handled as a fixed
                    // address. A blank address becomes an error message instead of a description
                    // line.
                    default:
                        // fixed email address
                        if (string.IsNullOrWhiteSpace( taskSettingsSendEmail.RecipientFixedEmailAddress ))
                        {
                            errorMessages.Add( global::LocalizedStrings.EmailEmpfängerNichtDefiniert() );
                        }
                        else
                        {
                            list.Add( string.Format( global::LocalizedStrings.EmailEmpfängerFest(), taskSettingsSendEmail.RecipientFixedEmailAddress.Trim() ) );
                        }

                        break;
                }

                // Email subject
                if (!string.IsNullOrWhiteSpace( taskSettingsSendEmail.Subject ))
                {
                    // The subject is trimmed and shown after the localized label and a colon. A
                    // blank subject adds nothing.
                    list.Add( global::LocalizedStrings.EmailBetreff() + ": " + taskSettingsSendEmail.Subject.Trim() );
                }

                break;
            }
            case TaskSettingsSaveToDatabase taskSettingsSaveToDatabase:
                // FillTable mode shows the table name. Every other mode shows the per-page SQL
                // statement text.
                list.Add( taskSettingsSaveToDatabase.Mode == TaskSettingsSaveToDatabase.Modes.FillTable ? string.Format( global::LocalizedStrings.VerwendeTabelle(), taskSettingsSaveToDatabase.TableName ) : global::LocalizedStrings.ExecuteSQLStatementPerPage() );
                break;

            // Each early break keeps the lines already added, so a split task without exclusions
            // still shows its splitting type.
            case TaskSettingsSplit taskSettingsSplit:
            {
                // Split type
                if (taskSettingsSplit.SplittingSettings == null)
                {
                    break;
                }

                list.Add( SplittingSettings.GetDescription( taskSettingsSplit.SplittingSettings.SplittingType ) );

                // Exlusions
                var exclusions = taskSettingsSplit.SplittingSettings.Exclusions;
                if (exclusions == null)
                {
                    break;
                }

                if (exclusions.ExcludePagesWithLessThanXCharacters)
                {
                    // The minimum character count is inserted into the localized template only
                    // when the exclusion is switched on.
                    list.Add( string.Format( global::LocalizedStrings.SeitendieWenigerAlsXZeichenIhmhaben(), exclusions.MinNumberOfCharacters ) );
                }

                if (!string.IsNullOrWhiteSpace( exclusions.ExcludePagesContaining ))
                {
                    list.Add( string.Format( global::LocalizedStrings.LocalizedString47(), exclusions.ExcludePagesContaining.Trim() ) );
                }

                if (!string.IsNullOrWhiteSpace( exclusions.ExcludePagesNotContaining ))
                {
                    list.Add( string.Format( global::LocalizedStrings.LocalizedString48(), exclusions.ExcludePagesNotContaining.Trim() ) );
                }

                break;
            }
            case TaskSettingsAddAnnotations taskSettingsAddAnnotations:
            {
                // Annotation type
                if (taskSettingsAddAnnotations.Annotation == null)
                {
                    break;
                }

                // The annotation type comes first, then the text or icon description from
                // GetAnnotationText in single quotes.
                list.Add( AnnotationSettings.GetAnnotationTypeDescription( taskSettingsAddAnnotations.Annotation.AnnotationType ) );

                // Text or icon description
                string text = GetAnnotationText( taskSettingsAddAnnotations.Annotation );
                if (!string.IsNullOrWhiteSpace( text ))
                {
                    // FlattenToSingleLine is applied before quoting, the same way barcode content
                    // and exception messages are handled elsewhere here.
                    list.Add( "'" + FlattenToSingleLine( text ) + "'" );
                }

                break;
            }
            case TaskSettingsInsertBarcode taskSettingsInsertBarcode:
            {
                // Barcode format
                if (taskSettingsInsertBarcode.Barcode == null)
                {
                    break;
                }

                // The format line is added even if the content is blank. Only the quoted content
                // line depends on non-blank content.
                list.Add( BarcodeSettings.GetBarcodeFormatDescription( taskSettingsInsertBarcode.Barcode.BarcodeFormat ) );

                // Barcode content
                if (string.IsNullOrWhiteSpace( taskSettingsInsertBarcode.Barcode.Content ))
                {
                    break;
                }

                list.Add( "'" + FlattenToSingleLine( taskSettingsInsertBarcode.Barcode.Content ) + "'" );

                break;
            }
            case TaskSettingsChangeFileProtection taskSettingsChangeFileProtection:
            {
                // File Protection
                if (taskSettingsChangeFileProtection.FileProtectionManager == null)
                {
                    break;
                }

                // Protection lines keep the order that DescribeFileProtection produces.
                list.AddRange( DescribeFileProtection( taskSettingsChangeFileProtection.FileProtectionManager ) );

                break;
            }
            case TaskSettingsUseTemplate taskSettingsUseTemplate:
            {
                if (taskSettingsUseTemplate.TemplateManager != null)
                {
                    // A null template path counts as empty, and empty after trimming is reported
                    // as a missing template.
                    var templatePath = (taskSettingsUseTemplate.TemplateManager.TemplateFilePath ?? string.Empty).Trim();
                    if (templatePath.Length == 0)
                    {
                        errorMessages.Add( SharedGlobalStrings.VorlagendateiNichtGefunden );
                    }
                    else
                    {
                        list.Add( templatePath );
                        // The file-existence check runs only when the caller asks for it, and only
                        // for a non-empty path, which is still listed.
                        if (checkTemplatePath && RunFileExistsCheckWithTimeout( templatePath ) == false)
                        {
                            errorMessages.Add( SharedGlobalStrings.VorlagendateiNichtGefunden );
                        }
                    }

                    // A null Items collection counts as zero, and the count line appears only for
                    // one or more items.
                    var itemCount = taskSettingsUseTemplate.TemplateManager.Items?.Count ?? 0;
                    if (itemCount > 0)
                    {
                        list.Add( string.Format( global::LocalizedStrings.LocalizedString24(), itemCount ) );
                    }
                }

                break;
            }
        }

        // Blank entries are dropped here, such as an empty printer name or a null description. If
        // nothing remains, the result is an empty string.
        return string.Join( Environment.NewLine, list.Where( x => !string.IsNullOrWhiteSpace( x ) ) );
    }

    /// <summary>
    /// For watermarks, returns the watermark text. For any other type, returns the stamp's
    /// standard-icon description or its text. Returns null when the settings or the needed
    /// sub-object is missing. BuildDescription and AppendTaskPreview both use it.
    /// </summary>
    private static string GetAnnotationText(AnnotationSettings annotationSettings)
    {
        if (annotationSettings == null)
        {
            return null;
        }

        if (annotationSettings.AnnotationType == AnnotationSettings.AnnotationTypes.Watermark)
        {
            return annotationSettings.Watermark?.Text;
        }

        if (annotationSettings.Stamp == null)
        {
            return null;
        }

        return annotationSettings.Stamp.UseStandardIcon ? StampSettings.GetStandardIconDescription( annotationSettings.Stamp.StandardIcon ) : annotationSettings.Stamp.Text;
    }

    /// <summary>
    /// Lines come in a fixed order: password removal, user-password encryption,
    /// permissions-password encryption, then each permission that is not LeaveUnchanged.
    /// </summary>
    private static List<string> DescribeFileProtection(FileProtectionManager fileProtectionManager)
    {
        var list = new List<string>();

        if (fileProtectionManager.RemovePassword)
        {
            list.Add( SharedGlobalStrings.PasswortEntfernen );
        }

        // This local function has the same name as the class method it wraps. The call inside is
        // qualified with the class name so it reaches the class method and not this local
        // function. Null settings add nothing.
        void AppendEncryptionDescription(string param, FileEncryptionSettings encryptionSettings)
        {
            if (encryptionSettings == null)
            {
                return;
            }

            // The summary is built over the list that this method returns.
            var summary = new EncryptionSummary { Values = list };
            ProfileReportBuilder.AppendEncryptionDescription( param, encryptionSettings, ref summary );
        }

        AppendEncryptionDescription( global::LocalizedStrings.LocalizedString25(), fileProtectionManager.UserPasswordEncryptionSettings );
        AppendEncryptionDescription( global::LocalizedStrings.LocalizedString26(), fileProtectionManager.PermissionsPasswordEncryptionSettings );

        // The permission key is turned into a label by GetFallbackString. For example, "AllowCopy"
        // with a changed setting gives "<label>: <adjustment description>".
        foreach (var (permissionName, permission) in EnumeratePermissionAdjustments( fileProtectionManager ))
        {
            if (permission != FileProtectionManager.PermissionAdjustments.LeaveUnchanged)
            {
                list.Add( GetFallbackString( permissionName ) + ": " + FileProtectionManager.GetPermissionAdjustmentDescription( permission ) );
            }
        }

        return list;
    }

    /// <summary>
    /// Yields exactly six key and setting pairs. Their order here sets the order of the permission
    /// lines in the description.
    /// </summary>
    private static IEnumerable<(string permissionName, FileProtectionManager.PermissionAdjustments permission)> EnumeratePermissionAdjustments(FileProtectionManager protectionManager)
    {
        yield return ( "AllowChange", protectionManager.PermitModifyDocument );
        yield return ( "AllowCopy", protectionManager.PermitExtractContent );
        yield return ( "AllowCopyForAccessibility", protectionManager.PermitAccessibilityExtractContent );
        yield return ( "AllowFillForm", protectionManager.PermitFormsFill );
        yield return ( "AllowPrintingHighQuality", protectionManager.PermitPrintInFullQuality );
        yield return ( "AllowPrintingLowQuality", protectionManager.PermitPrintInLowQuality );
    }

    /// <summary>
    /// Any exception from any step is replaced by one warning line carrying the inner exception's
    /// message, or the exception's own message if there is no inner one. Lines already added stay
    /// in entries.
    /// </summary>
    private static void AppendTaskPreview(List<ItemTag> entries, TaskSettings taskSettings, Profile profile, Request requestSettings, List<Profile> availableProfiles, ref bool emailMachineLicenseObtainedSet, int taskNumberInQueue)
    {
        try
        {
            // Stays null for print, email, database and file-protection tasks. In that case
            // RunExternalProgram gets the request's current PDF path.
            string storageManagerPreview = null;

            // Generate the preview based on the task type being used.
            switch (taskSettings)
            {
                case TaskSettingsPrint taskSettingsPrint:
                    ProcessPrint( entries, taskSettingsPrint, requestSettings, taskNumberInQueue );
                    break;

                case TaskSettingsSendEmail taskSettingsSendEmail:
                    ProcessSendEmail( entries, taskSettingsSendEmail, profile, requestSettings, taskNumberInQueue );
                    break;

                case TaskSettingsSaveToDatabase taskSettingsSaveToDatabase:
                    AppendDatabasePreview( entries, taskSettingsSaveToDatabase, requestSettings, taskNumberInQueue );
                    break;

                // The when guard sends a file-protection task with a null manager to the default
                // branch, which is AppendStorageTarget.
                case TaskSettingsChangeFileProtection taskSettingsChangeFileProtection when taskSettingsChangeFileProtection.FileProtectionManager != null:
                    ValidateEncryptionRule( entries, global::LocalizedStrings.LocalizedString25(), taskSettingsChangeFileProtection.FileProtectionManager.UserPasswordEncryptionSettings, requestSettings, taskNumberInQueue );
                    ValidateEncryptionRule( entries, global::LocalizedStrings.LocalizedString26(), taskSettingsChangeFileProtection.FileProtectionManager.PermissionsPasswordEncryptionSettings, requestSettings, taskNumberInQueue );
                    break;

                case TaskSettingsSplit taskSettingsSplit:
                    storageManagerPreview = ProcessSplit( entries, taskSettingsSplit, profile, requestSettings, availableProfiles, taskNumberInQueue );
                    break;

                default:
                    storageManagerPreview = AppendStorageTarget( entries, taskSettings, profile, requestSettings, availableProfiles, ref emailMachineLicenseObtainedSet, taskNumberInQueue );
                    break;
            }

            // Despite its name, this also holds annotation text, which may be a watermark text,
            // stamp text or icon description.
            string barcodeContent = taskSettings switch
            {
                TaskSettingsAddAnnotations taskSettingsAddAnnotations => GetAnnotationText( taskSettingsAddAnnotations.Annotation ),
                TaskSettingsInsertBarcode taskSettingsInsertBarcode => taskSettingsInsertBarcode.Barcode?.Content,
                _ => null
            };

            // The resolved text is shown only when placeholder replacement changes it, so literal
            // text is not repeated in the preview.
            if (!string.IsNullOrWhiteSpace( barcodeContent ) && ReplacePlaceholders( barcodeContent, requestSettings ) != barcodeContent)
            {
                AddDetailLine( entries, taskNumberInQueue, string.Format( global::LocalizedStrings.LocalizedString62(), "'" + FlattenToSingleLine( ReplacePlaceholders( barcodeContent, requestSettings ) ) + "'" ) );
            }

            // The storage path from the chosen helper takes priority. Otherwise the request's
            // current PDF path is resolved to a full path.
            RunExternalProgram( entries, taskSettings, requestSettings, storageManagerPreview ?? requestSettings.GetPdfInfo().CurrentPath.GetFullPath(), taskNumberInQueue );
        }
        catch (Exception ex)
        {
            AddWarningLine( entries, taskNumberInQueue, SharedGlobalStrings.VorschauNichtMöglich + ": " + FlattenToSingleLine( (ex.InnerException ?? ex).Message ) );
        }
    }

    /// <summary>
    /// Returns null when the task has no storage manager. Otherwise returns the combined storage
    /// path after adding its detail line and related checks.
    /// </summary>
    private static string AppendStorageTarget(List<ItemTag> entries, TaskSettings taskSettings, Profile profile, Request requestSettings, List<Profile> availableProfiles, ref bool emailMachineLicenseObtainedSet, int taskNumberInQueue)
    {
        if (taskSettings is not IStorageManager { StorageManager: not null } storageManagerTaskSettings)
        {
            // no storage manager set
            return null;
        }

        // The attachment output-format string applies only to SaveAttachments tasks. The extract
        // file format applies only to SaveExtract tasks with a manager; otherwise the enum default
        // is used.
        string fileFormatForAttachments = taskSettings is TaskSettingsSaveAttachments ? global::LocalizedStrings.OutputFormatAttachments() : null;
        ExtractManager.FileFormats fileFormatForExtract = taskSettings is TaskSettingsSaveExtract taskSettingsSaveExtract && taskSettingsSaveExtract.ExtractManager != null ? taskSettingsSaveExtract.ExtractManager.FileFormat : default(ExtractManager.FileFormats);
        var storePath = storageManagerTaskSettings.StorageManager.GetStoragePathCombined( requestSettings.CreateStorageConfig( fileFormatForAttachments, fileFormatForExtract ) );

        var taskType = taskSettings.GetTaskType();
        // Print tasks show only the file name of the computed path. All other tasks show the full
        // path.
        AddDetailLine( entries, taskNumberInQueue, string.Format( global::LocalizedStrings.LocalizedString62(), (taskType == TaskSettings.Types.Print ? Path.GetFileName( storePath ) : storePath) ) );

        if (taskSettings is TaskSettingsMerge taskSettingsMerge)
        {
            // Merge task
            ProcessMerge( entries, taskSettingsMerge, profile, requestSettings, taskNumberInQueue );
        }

        // The cross-profile check is skipped for print tasks and when the original file is
        // overwritten. It receives the directory of the storage path, not the full path.
        if (taskType != TaskSettings.Types.Print && !storageManagerTaskSettings.StorageManager.OverwriteOriginal)
        {
            ReportFileAcrossProfiles( entries, profile, availableProfiles, GetDirectoryNameSafe( storePath ), taskNumberInQueue, true );
        }

        // Print and email tasks move the request's current path to the generated path, so later
        // previews and the external-program step see it.
        if (taskType == TaskSettings.Types.Print || taskType == TaskSettings.Types.SendEmail)
        {
            // Store the file path currently being generated.
            requestSettings.UpdateCurrentPath( storePath );
            // The error is added only once, because the ref flag is set to true here and the
            // caller keeps that flag across calls.
            if (taskType == TaskSettings.Types.Print && !emailMachineLicenseObtainedSet && HasExtractionRules( profile ))
            {
                AddErrorLine( entries, taskNumberInQueue, global::LocalizedStrings.LocalizedString70() );
                emailMachineLicenseObtainedSet = true;
            }
        }

        return storePath;
    }

    #endregion Helper methods
}
