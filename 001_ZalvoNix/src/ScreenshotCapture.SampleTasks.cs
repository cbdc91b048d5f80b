/*
 * Builds ready-made example configurations. CreateTaskSettings maps each TaskSettings.Types value
 * to a new, active settings object of a matching task class, filled with sample paths, filenames
 * and options. Two profile builders assemble sample Profile objects from such tasks. All sample
 * text comes from StringDecoder.Get lookups combined with the class's label helpers, so the
 * examples depend on those helpers and on IsTargetLanguage. The profile builders build their
 * rename and move tasks inline with the same expressions as the Rename and Move cases instead of
 * calling CreateTaskSettings, so a change to one copy does not reach the other.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using PDFShared.Classes;
using PDFShared.Classes._TaskSettings;

public static partial class ScreenshotCapture
{

  #region create example task settings

  /// <summary>
  /// Returns a new object on every call and sets Active = true in every branch. Most branches use
  /// nested object initializers such as StorageManager = { ... }. These set properties on the
  /// instance the task's constructor already created rather than assigning a new one, so those
  /// members must be non-null after construction or the initializer throws a
  /// NullReferenceException.
  /// </summary>
  private static TaskSettings CreateTaskSettings(TaskSettings.Types taskType)
  {
  // for each task an example will be returned

    switch (taskType)
    {
      case TaskSettings.Types.Print:
        // The print example asks for one copy on the printer named by the decoded string.
        return new TaskSettingsPrint { Active = true, PrintSettings = { PrinterName = StringDecoder.Get(25350643), Copies = 1 } };

      case TaskSettings.Types.Rename:
        // The rename filename is assigned after construction by interpolating decoded fragments
        // around GetWarning and GetConfirmText. The identical expression is repeated in both
        // profile builders.
        TaskSettingsRename renameTask = new TaskSettingsRename { Active = true }; 
        renameTask.StorageManager.Filename = $"{StringDecoder.Get(25350614)}{GetWarning()}{StringDecoder.Get(25350597)}{GetConfirmText()}{StringDecoder.Get(25299732)}";
        return renameTask;

      case TaskSettings.Types.Save:
        // The Save type is served by a TaskSettingsCopy instance. Its folder is GetNameLabel plus
        // a decoded suffix.
        return new TaskSettingsCopy { Active = true, StorageManager = { FolderPath = GetNameLabel() + StringDecoder.Get(25350447), Filename = StringDecoder.Get(25343625) } };

      case TaskSettings.Types.Move:
        // The folder is set in the initializer and the filename afterwards. Both values match
        // moveTask in CreateOcrRenameMoveProfile.
        TaskSettingsMove moveTask = new TaskSettingsMove { Active = true, StorageManager = { FolderPath = GetDescription() + StringDecoder.Get(25350412) + GetConfirmText() + StringDecoder.Get(25350522) } }; 
        moveTask.StorageManager.Filename = $"{StringDecoder.Get(25350499)}{GetErrorText()}{StringDecoder.Get(25350482)}{GetWarning()}{StringDecoder.Get(25299732)}";
        return moveTask;

      case TaskSettings.Types.Delete:
        // This initializer sets only Active, with no storage or other options.
        return new TaskSettingsDelete { Active = true };

      case TaskSettings.Types.SendEmail:
        // Uses a fixed recipient type with a decoded recipient placeholder. The subject
        // concatenates GetFileLabel, GetWarning and decoded pieces, and the message body is
        // GetSizeLabel.
        return new TaskSettingsSendEmail { Active = true, RecipientType = TaskSettingsSendEmail.RecipientTypes.Fixed, RecipientPlaceholder = StringDecoder.Get(25350844), Subject = $"{GetFileLabel()}{StringDecoder.Get(25350820)}{GetWarning()}{StringDecoder.Get(25299732)}", Message = GetSizeLabel() };

      case TaskSettings.Types.Split:
        // Requests splitting by number of pages with NumberOfPages = 1. The folder joins
        // GetPathLabel, a decoded separator, GetSplitFolderName and a decoded suffix.
        return new TaskSettingsSplit { Active = true, SplittingSettings = { SplittingType = SplittingSettings.SplittingTypes.NumberOfPages, NumberOfPages = 1 }, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetSplitFolderName() + StringDecoder.Get(25350447), Filename = StringDecoder.Get(25343625) + GetTypeLabel() + StringDecoder.Get(25350802) } };

      case TaskSettings.Types.Merge:
        // Like most cases below, the output folder follows the pattern GetPathLabel plus the
        // decoded separator 25299470 plus a case-specific helper, so changing that separator
        // changes all of them.
        return new TaskSettingsMerge { Active = true, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetOptionLabel(), Filename = GetStatusLabel() + StringDecoder.Get(25350906) } };

      case TaskSettings.Types.OCR:
        // HandlingOfFilesWithText is set to Process, and the filename is a single decoded string.
        return new TaskSettingsOCR { Active = true, OCRSettings = { HandlingOfFilesWithText = OCRSettings.HandlingsOfFilesWithText.Process }, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetVersionLabel(), Filename = StringDecoder.Get(25342913) } };

      case TaskSettings.Types.SaveAttachments:
        return new TaskSettingsSaveAttachments { Active = true, StorageManager = { FolderPath = GetSaveText() + StringDecoder.Get(25350412) + GetConfirmText() + StringDecoder.Get(25299732), Filename = StringDecoder.Get(25350862) } };

      case TaskSettings.Types.SaveExtract:
        return new TaskSettingsSaveExtract { Active = true, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetExtractFolderName(), Filename = GetExtractFolderName() + StringDecoder.Get(25350711) } };

      case TaskSettings.Types.UseTemplate:
        // This example sets no StorageManager values; only the template file path is filled.
        return new TaskSettingsUseTemplate { Active = true, TemplateManager = { TemplateFilePath = GetDateLabel() + StringDecoder.Get(25299470) + GetTemplateFileName() } };

      case TaskSettings.Types.ChangeFileProtection:
        // Only the Encrypt flag of the user-password encryption settings is switched on; this
        // initializer sets no password value.
        return new TaskSettingsChangeFileProtection { Active = true, FileProtectionManager = { UserPasswordEncryptionSettings = { Encrypt = true } } };

      case TaskSettings.Types.Compress:
        // An ImageQuality of 75 is the only compression option set.
        return new TaskSettingsCompress { Active = true, CompressionSettings = { ImageQuality = 75 }, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetLicenseLabel(), Filename = StringDecoder.Get(25343625) + GetProgressLabel() } };

      case TaskSettings.Types.EmbedAttachments:
        return new TaskSettingsEmbedAttachments { Active = true, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetEmbedFolderName(), Filename = StringDecoder.Get(25343625) + GetEmbedSuffix() } };

      case TaskSettings.Types.CreateZugferd:
        // Sets an XML file path from GetCountLabel plus a decoded suffix, separate from the output
        // folder built from GetTimeLabel and GetCommentLabel.
        return new TaskSettingsCreateZugferd { Active = true, ZugferdSettings = { XmlFilePath = GetCountLabel() + StringDecoder.Get(25350666) }, StorageManager = { FolderPath = GetTimeLabel() + StringDecoder.Get(25299470) + GetCommentLabel(), Filename = StringDecoder.Get(25350614) + GetWarning() + StringDecoder.Get(25350774) } };

      case TaskSettings.Types.ConvertToPdfA:
        return new TaskSettingsConvertToPdfA { Active = true, StorageManager = { FolderPath = GetDescription() + StringDecoder.Get(25299470) + GetTagLabel(), Filename = StringDecoder.Get(25350757) } };

      case TaskSettings.Types.RemovePages:
        return new TaskSettingsRemovePages { Active = true, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetGroupLabel(), Filename = StringDecoder.Get(25343625) + GetResultLabel() } };

      case TaskSettings.Types.AddAnnotations:
        return new TaskSettingsAddAnnotations { Active = true, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetCategoryLabel(), Filename = StringDecoder.Get(25343625) + GetDetailLabel() } };

      case TaskSettings.Types.InsertBarcode:
        return new TaskSettingsInsertBarcode { Active = true, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetSectionLabel(), Filename = StringDecoder.Get(25350735) } };

      case TaskSettings.Types.ReplaceContent:
        // Replacements = { ... } calls Add on the existing collection once per item. The list
        // gains three entries, numbered 1, 2 and 3 by their first argument: two fixed-text
        // replacements scoped to the first page and one random-number replacement scoped to all
        // occurrences in the document.
        return new TaskSettingsReplaceContent { 
          Active = true, 
          StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetRangeLabel(), Filename = StringDecoder.Get(25343625) + GetSourceLabel() }, 
          Replacements = { 
            ReplacementItem.CreateFixedText(1, StringDecoder.Get(25351094), ReplacementScope.FirstPage), 
            ReplacementItem.CreateFixedText(2, StringDecoder.Get(25351074), ReplacementScope.FirstPage), 
            ReplacementItem.CreateRandomNumber(3, 6, null, null, ReplacementScope.AllOccurrencesInDocument) 
          } 
        };

      case TaskSettings.Types.FlattenPages:
        return new TaskSettingsFlattenPages { Active = true, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetLimitLabel() + StringDecoder.Get(25351057), Filename = StringDecoder.Get(25343625) } };

      case TaskSettings.Types.AutoRotatePages:
        // Enables OCR for non-searchable pages. IsTargetLanguage chooses German over English as
        // the OCR language.
        return new TaskSettingsAutoRotatePages { Active = true, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetRotateFolderName() + StringDecoder.Get(25351057), Filename = StringDecoder.Get(25343625) }, UseOcrForNonSearchablePages = true, OcrLanguage = IsTargetLanguage() ? IronOcr.OcrLanguage.German : IronOcr.OcrLanguage.English };

      case TaskSettings.Types.RedactText:
        // Adds two redaction items, numbered 1 and 2, with identical settings. Each has a black
        // fill (0,0,0) and a white font (255,255,255), so the overlay text, chosen by
        // IsTargetLanguage, contrasts with the fill.
        return new TaskSettingsRedactText { Active = true, StorageManager = { FolderPath = GetPathLabel() + StringDecoder.Get(25299470) + GetFormatLabel() + StringDecoder.Get(25350447), Filename = StringDecoder.Get(25343625) }, Items = { new RedactTextItem(1) { FillColorR = 0, FillColorG = 0, FillColorB = 0, OverlayText = IsTargetLanguage() ? StringDecoder.Get(25351147) : StringDecoder.Get(25351164), FontColorR = 255, FontColorG = 255, FontColorB = 255 }, new RedactTextItem(2) { FillColorR = 0, FillColorG = 0, FillColorB = 0, OverlayText = IsTargetLanguage() ? StringDecoder.Get(25351147) : StringDecoder.Get(25351164), FontColorR = 255, FontColorG = 255, FontColorB = 255 } } };

      case TaskSettings.Types.SaveToDatabase:
        // Targets SQL Server with Windows authentication in InsertOrUpdate mode. The database,
        // table and column names switch on IsTargetLanguage, and each of the four column mappings
        // pairs a column with a value template built from decoded strings and label helpers.
        return new TaskSettingsSaveToDatabase { 
          Active = true, 
          Connection = { ConnectionType = DatabaseConnectionSettings.ConnectionTypes.SqlServer, Server = IsTargetLanguage() ? StringDecoder.Get(25351132) : StringDecoder.Get(25351132), Database = IsTargetLanguage() ? StringDecoder.Get(25350970) : StringDecoder.Get(25351116), UseWindowsAuthentication = true }, 
          Mode = TaskSettingsSaveToDatabase.Modes.InsertOrUpdate, 
          TableName = IsTargetLanguage() ? StringDecoder.Get(25350926) : StringDecoder.Get(25350953), 
          Columns = { 
            new DatabaseColumnMapping { ColumnName = IsTargetLanguage() ? StringDecoder.Get(25351014) : StringDecoder.Get(25351027), ValueTemplate = StringDecoder.Get(25350614) + GetWarning() + StringDecoder.Get(25299732) }, 
            new DatabaseColumnMapping { ColumnName = IsTargetLanguage() ? StringDecoder.Get(25330565) : StringDecoder.Get(25330581), ValueTemplate = StringDecoder.Get(25351001) + GetConfirmText() + StringDecoder.Get(25299732) },
            new DatabaseColumnMapping { ColumnName = IsTargetLanguage() ? StringDecoder.Get(25351352) : StringDecoder.Get(25350984), ValueTemplate = StringDecoder.Get(25343625) }, 
            new DatabaseColumnMapping { ColumnName = IsTargetLanguage() ? StringDecoder.Get(25351320) : StringDecoder.Get(25351337), ValueTemplate = StringDecoder.Get(25351305) } 
          } 
        };

      default:
        // Any type without its own case falls back to a plain active TaskSettings base object.
        return new TaskSettings { Active = true };
    }
  }

  // Sample profile: OCR, rename and move the file
  private static Profile CreateOcrRenameMoveProfile()
  {

    // The profile name comes from GetCaption.
    Profile profile = new Profile { General = { Name = GetCaption() } };

    // Emptying the task list first leaves the profile holding only the three tasks added below, in
    // the order OCR, rename, move.
    profile.Tasks.List.Clear();

    // Unlike the OCR case in CreateTaskSettings, this OCR task sets no StorageManager values.
    profile.Tasks.List.Add(new TaskSettingsOCR { Active = true, OCRSettings = { HandlingOfFilesWithText = OCRSettings.HandlingsOfFilesWithText.Process } });

    TaskSettingsRename renameTask = new TaskSettingsRename { Active = true };
    renameTask.StorageManager.Filename = $"{StringDecoder.Get(25350614)}{GetWarning()}{StringDecoder.Get(25350597)}{GetConfirmText()}{StringDecoder.Get(25299732)}";
    profile.Tasks.List.Add(renameTask);

    TaskSettingsMove moveTask = new TaskSettingsMove { Active = true };
    moveTask.StorageManager.FolderPath = GetDescription() + StringDecoder.Get(25350412) + GetConfirmText() + StringDecoder.Get(25350522);
    moveTask.StorageManager.Filename = $"{StringDecoder.Get(25350499)}{GetErrorText()}{StringDecoder.Get(25350482)}{GetWarning()}{StringDecoder.Get(25299732)}";
    profile.Tasks.List.Add(moveTask);

    // Turns on error notification, with the decoded recipient string as the address list.
    profile.Notification.NotifyOnError = true;
    profile.Notification.RecipientsOnError = StringDecoder.Get(25351387);

    return profile;
  }

  // Sample profile: rename the file and run an external program
  private static Profile CreateRenameAndRunProfile()
  {
    // The profile name comes from GetCancelText.
    Profile profile = new Profile { General = { Name = GetCancelText() } };

    // Emptied first so the rename task is the profile's only task.
    profile.Tasks.List.Clear();

    // rename the file, then run the external program hidden
    TaskSettingsRename renameTask = new TaskSettingsRename { Active = true };
    renameTask.StorageManager.Filename = $"{StringDecoder.Get(25350614)}{GetWarning()}{StringDecoder.Get(25350597)}{GetConfirmText()}{StringDecoder.Get(25299732)}";
    // RunProgram enables the execution step attached to the rename task. The program path comes
    // from GetOkText, and its parameter string is decoded.
    renameTask.ExecutionManager.RunProgram = true;
    renameTask.ExecutionManager.ProgramFullPath = GetOkText();
    renameTask.ExecutionManager.ProgramParameter = StringDecoder.Get(25351210);
    renameTask.ExecutionManager.RunHidden = true;

    profile.Tasks.List.Add(renameTask);

    return profile;
  }

  #endregion

}
