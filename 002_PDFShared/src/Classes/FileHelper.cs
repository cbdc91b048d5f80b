using PDFShared.Classes._Data;
using PDFShared.Classes._Service;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace PDFShared.Classes;

public static class FileHelper
{
  // The suffix for clients preserved file versions
  public const string PreservedVersionSuffix = ".vorherige-fassung";

  // How long we keep a leftover temp file
  public const int StaleCompanionFileHours = 24;

  [DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Unicode)]
  static extern int SHFileOperation(ref SHFILEOPSTRUCT fileOp);

  // Parameters of the shell file operation
  // Warning: delete across network drives doesn't put it in the recycle bin, it deletes the file
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  struct SHFILEOPSTRUCT
  {
    public IntPtr hwnd;
    [MarshalAs(UnmanagedType.U4)]
    public int wFunc;
    public string pFrom;
    public string pTo;
    public short fFlags;
    [MarshalAs(UnmanagedType.Bool)]
    public bool fAnyOperationsAborted;
    public IntPtr hNameMappings;
    public string lpszProgressTitle;
  }

  /// <summary>
  /// Read once per process and cached; any registry failure counts as "long paths off", which only
  /// pushes temp files into the temp folder.
  /// </summary>
  private static readonly Lazy<bool> longPathsEnabled = new Lazy<bool>(() => 
  {
    try
    {
      using var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(EncodedStrings.Get(-839582795));
      object value = key?.GetValue(EncodedStrings.Get(-839583645));
      return value is int 
        && (int)value == 1;
    }
    catch
    {
      return false;
    }
  });

  private static readonly ConcurrentDictionary<string, DateTime> lastStaleSweeps = new ConcurrentDictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);

  // Writes a byte array to a file
  public static void WriteFile(byte[] content, string destinationPath, DateManager dateManager, TaskObjects taskObjects)
  {
    CreateDirectory(Path.GetDirectoryName(destinationPath));
    string tempPath = GetTempPathBesideTarget(destinationPath);
    try
    {
      using (var stream = new FileStream(tempPath, FileMode.Create))
      {
        stream.Write(content, 0, content.Length);
        stream.Flush(true);
      }
      // The temp file is flushed to disk before the swap, so after a crash the target holds either
      // the old or the new content, never a partial file.
      ReplaceFileAtomically(tempPath, destinationPath, null);
      // Cleared after a successful swap, so the finally block does not delete the file that is now
      // the target.
      tempPath = null;
    }
    finally
    {
      if (tempPath != null)
        TryDeleteFile(tempPath, out _);
    }
    SetFileDate(destinationPath, DateTime.Now, DateTime.Now, dateManager, taskObjects);
  }

  // Writes a temporary file into another file
  public static void WriteFileFromTempFile(string sourceTempPath, string destinationPath, DateManager dateManager, TaskObjects taskObjects)
  {
    CreateDirectory(Path.GetDirectoryName(destinationPath));
    CopyFileAtomically(sourceTempPath, destinationPath);
    SetFileDate(destinationPath, DateTime.Now, DateTime.Now, dateManager, taskObjects);
  }

  // Copies all files from the source folder to the destination folder
  public static void CopyDirectory(string sourceDir, string destinationDir, bool recursive, bool overwrite = false)
  {
    // Get information about the source directory
    var sourceDirectory = new DirectoryInfo(sourceDir);

    // Check if the source directory exists
    if (!sourceDirectory.Exists)
      throw new DirectoryNotFoundException(EncodedStrings.Get(-839583732) + sourceDirectory.FullName);

    // Create the destination directory
    CreateDirectory(destinationDir);

    // Get the files in the source directory and copy to the destination directory
    foreach (var file in sourceDirectory.GetFiles())
    {
      string targetFilePath = Path.Combine(destinationDir, file.Name);
      file.CopyTo(targetFilePath, overwrite);
    }

    // If recursive and copying subdirectories, recursively call this method
    if (recursive)
    {
      foreach (var subDirectory in sourceDirectory.GetDirectories())
      {
        string newDestinationDir = Path.Combine(destinationDir, subDirectory.Name);
        CopyDirectory(subDirectory.FullName, newDestinationDir, true, overwrite);
      }
    }
  }

  // Copies a file
  public static void CopyFile(string sourcePath, string destinationPath, DateManager dateManager, TaskObjects taskObjects)
  {
    // Identical paths are skipped, because copying a file onto itself through a temp file would
    // need the source open while the target is replaced.
    if (sourcePath != destinationPath)
    {
      CreateDirectory(Path.GetDirectoryName(destinationPath));

      // Reads information about the source file
      var creationTime = File.GetCreationTime(sourcePath);
      var lastWriteTime = File.GetLastWriteTime(sourcePath);

      // Copies the file and waits until finished
      FileLockWait.Run(() => CopyFileAtomically(sourcePath, destinationPath), sourcePath, destinationPath);

      SetFileDate(destinationPath, creationTime, lastWriteTime, dateManager, taskObjects);
    }
  }

  private static void CopyFileAtomically(string sourcePath, string destinationPath)
  {
    string tempPath = GetTempPathBesideTarget(destinationPath);
    try
    {
      using (var sourceStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read))
      using (var stream = new FileStream(tempPath, FileMode.Create, FileAccess.Write, FileShare.None))
      {
        sourceStream.CopyTo(stream);
        stream.Flush(true);
      }
      ReplaceFileAtomically(tempPath, destinationPath, null);
      tempPath = null;
    }
    finally
    {
      if (tempPath != null)
        TryDeleteFile(tempPath, out _);
    }
  }

  // Moves a file
  public static void MoveFile(string sourcePath, string destinationPath, DateManager dateManager, TaskObjects taskObjects)
  {
    if (sourcePath != destinationPath)
    {
      // Moves a file by copying it and then delete the original
      CopyFile(sourcePath, destinationPath, dateManager, taskObjects);

      // Removes the original file
      try
      {
        // When the source cannot be removed, the new copy is deleted again, so a failed move
        // leaves only the original.
        FileLockWait.Run(() =>
        {
          if (!TryDeleteFile(sourcePath, out var exc))
            throw exc;
        }, sourcePath);
      }
      catch (Exception exc)
      {
        // the copy is removed again, so the file doesn't exist twice
        bool hasDeletedCopy = TryDeleteFile(destinationPath, out _);
        // The message says whether the copy could be removed, so the user knows if a duplicate
        // remains.
        throw new IOException(string.Format(SharedGlobalStrings.VerschiebenQuelleNichtEntfernbar, (exc.InnerException ?? exc).Message) +
          EncodedStrings.Get(-839589042) + 
          (hasDeletedCopy ? SharedGlobalStrings.VerschiebenKopieWiederGeloescht : SharedGlobalStrings.VerschiebenKopieBleibtBestehen));
      }
    }
  }

  /// <summary>
  /// Copies and then deletes the source. It reports errors to the log and the notification instead
  /// of throwing, and records the outcome on the processed item.
  /// </summary>
  public static void MoveFileReportErrors(string sourceFilePath, string destinationFolderPath, ProcessedItem processedItem,
    PDFInfo pdfInfo, out bool hasMovedFile, out bool hasSentEmail)
  {
    hasMovedFile = false;
    hasSentEmail = false;
    if (!string.IsNullOrWhiteSpace(destinationFolderPath) && destinationFolderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
    {
      // verhindert Error, z.B. es darf nicht "X:\ABC PDF Converter\PDF Dateien\Unterordner\" sein, 
      // sondern nur "X:\ABC PDF Converter\PDF Dateien\Unterordner"
      destinationFolderPath = destinationFolderPath.Remove(destinationFolderPath.LastIndexOf(Path.DirectorySeparatorChar), 1);
    }
    // The comparison is case-sensitive text, so a differently cased path to the same folder still
    // counts as a move.
    if (Path.GetDirectoryName(sourceFilePath) != destinationFolderPath)
    {// move only files which are not already in the destination folder
      var taskData = new TaskDataMove { Destination = destinationFolderPath };
      try
      {
        CreateDirectory(destinationFolderPath);
        string sourceFileName = Path.Combine(destinationFolderPath, Path.GetFileName(sourceFilePath));
        // A name clash in the target folder gets the processed date added rather than overwriting
        // the existing file.
        if (File.Exists(sourceFileName))
          sourceFileName = StorageManager.GetFilenameWithDateProcessed(sourceFileName, StorageManager.FileExistsOption.AddTimeProcessed, processedItem.ProcessedDate);

        taskData.Destination = sourceFileName;
        CopyFileAtomically(sourceFilePath, sourceFileName);
        if (pdfInfo != null)
        {
          pdfInfo.CurrentPath.FolderPath = destinationFolderPath;
          pdfInfo.CurrentPath.FileName = Path.GetFileName(sourceFileName);
        }

        DateTime creationTime;
        DateTime lastWriteTime;
        try
        {
          // Add one second because, File.SetCreationTime is one second too late. For unknown reasons
          creationTime = File.GetCreationTime(sourceFilePath);
          // Moves the time one second forward, or back when the seconds are at 59, so the minute
          // never changes. Example: 10:15:30 becomes 10:15:31, 10:15:59 becomes 10:15:58.
          creationTime = creationTime.Second < 59
            ? creationTime.AddSeconds(1)
            : creationTime.AddSeconds(-1);
          lastWriteTime = File.GetLastWriteTime(sourceFilePath);
          lastWriteTime = lastWriteTime.Second < 59
            ? lastWriteTime.AddSeconds(1)
            : lastWriteTime.AddSeconds(-1);
          File.SetCreationTime(sourceFileName, creationTime);
          File.SetLastWriteTime(sourceFileName, lastWriteTime);
        }
        catch { }

        // The copy is kept even when the source cannot be deleted. The task is then marked as an
        // error, and the file exists in both places.
        if (TryDeleteFile(sourceFilePath, out var exc))
          taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
        else
        {
          ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
          Notification.ReportGeneralError(string.Format(
            SharedGlobalStrings.FehlerBeimLöschenDerDatei, System.Environment.NewLine + System.Environment.NewLine
            + sourceFilePath + System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine
            + System.Environment.NewLine + sourceFileName), out hasSentEmail);
          taskData.ErrorMessage = exc.Message;
          taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
        }
      }
      catch (Exception moveException)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(moveException, string.Empty));
        Notification.ReportGeneralError(SharedGlobalStrings.FehlerBeimVerschiebenDerDatei +
          System.Environment.NewLine + System.Environment.NewLine + sourceFilePath + System.Environment.NewLine +
          System.Environment.NewLine + SharedGlobalStrings.nach + EncodedStrings.Get(-839589672) + destinationFolderPath, out hasSentEmail);

        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
        taskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(moveException);
      }

      // add info to ProcessedItem
      if (processedItem != null)
        processedItem.AddTaskData(taskData);
      // Only Success counts as moved. A copy whose source could not be deleted reports false.
      hasMovedFile = taskData.ProcessStatus == TaskData.TaskProcessStatus.Success;
    }
  }

  // Rename file
  public static void RenameFile(string sourcePath, string destinationPath, DateManager dateManager, TaskObjects taskObjects)
  {
    if (sourcePath != destinationPath)
    {
      // Reads information about the source file
      var creationTime = File.GetCreationTime(sourcePath);
      var lastWriteTime = File.GetLastWriteTime(sourcePath);

      // Renames the file and waits until finished
      FileLockWait.Run(() => File.Move(sourcePath, destinationPath), sourcePath, destinationPath);

      SetFileDate(destinationPath, creationTime, lastWriteTime, dateManager, taskObjects);
    }
  }

  // Writes UTF-8 text through a temp file and atomically swaps it in
  public static void WriteAllTextAtomically(string path, string text)
  {
    // WriteAllText (CreateAlways) truncates the file first, so a reader could see an empty file
    string tempPath = GetTempPathBesideTarget(path);
    try
    {
      // UTF-8 without a byte order mark. WriteAllTextAtomic below writes the same text with
      // Encoding.UTF8, which adds one, so the bytes of the two differ.
      var bytes = new UTF8Encoding(false).GetBytes(text);
      using (var stream = new FileStream(tempPath, FileMode.Create, FileAccess.Write, FileShare.None))
      {
        stream.Write(bytes, 0, bytes.Length);
        stream.Flush(true);
      }
      // A client or admin tool can briefly hold the target open and make the atomic swap fail. Retry like a plain overwrite would, otherwise a timed out save would keep the old file silently
      int attempt = 1;
      // Up to 5 attempts with 50 ms between them, about 200 ms in all. The fifth failure is
      // rethrown and the finally block removes the temp file.
      while (true)
      {
        try
        {
          ReplaceFileAtomically(tempPath, path, null);
          tempPath = null;
          return;
        }
        catch (Exception replaceException) when ((replaceException is IOException || replaceException is UnauthorizedAccessException) && attempt < 5)
        {
          Thread.Sleep(50);
        }
        attempt++;
      }
    }
    finally
    {
      if (tempPath != null)
        TryDeleteFile(tempPath, out _);
    }
  }

  // Replace a file with its temporary version.
  // We use "File.Replace" where its possible, when a backup file is wanted. On FAT32 and some network drives
  // it throws an exception and we use "File.Move" as fallback. 
  public static void ReplaceFileAtomically(string tempPath, string destinationPath, string backupPath)
  {
    // Without a backup path the target is simply overwritten by a move. File.Replace is only tried
    // when a backup is asked for.
    if (!File.Exists(destinationPath))
    {
      File.Move(tempPath, destinationPath);
    }
    else
    {
      if (string.IsNullOrEmpty(backupPath))
        File.Move(tempPath, destinationPath, true);
      else
      {
        try
        {
          // The last argument ignores metadata merge errors, so the replace does not fail just
          // because attributes cannot be carried over.
          File.Replace(tempPath, destinationPath, backupPath, true);
        }
        catch (Exception replaceException) when (replaceException is IOException ||
          replaceException is PlatformNotSupportedException || replaceException is UnauthorizedAccessException)
        {
          // File.Replace is not supported on FAT32 or some network drives
          // or it locks the target folder
          File.Move(tempPath, destinationPath, true);
        }
      }
    }
  }

  // Same thing as "File.WriteAllText" but safe
  public static void WriteAllTextAtomic(string path, string content)
  {
    string tempPath = GetTempPathBesideTarget(path);
    try
    {
      // A null content is written as an empty file rather than throwing.
      byte[] bytes = Encoding.UTF8.GetBytes(content ?? string.Empty);
      using (var stream = new FileStream(tempPath, FileMode.Create, FileAccess.Write, FileShare.None))
      {
        stream.Write(bytes, 0, bytes.Length);
        stream.Flush(true);
      }
      ReplaceFileAtomically(tempPath, path, null);
      tempPath = null;
    }
    finally
    {
      if (tempPath != null)
        TryDeleteFile(tempPath, out _);
    }
  }

  // Temp file for the final step of an atomic write. Preferred next to the target, otherwise in the temp folder
  public static string GetTempPathBesideTarget(string targetPath)
  {
    // The sweep runs before the new name is made. It only removes files older than 24 hours, so
    // the fresh temp file is never one of them.
    DiscardStaleSiblingTempFiles(targetPath);
    string folder = Path.GetDirectoryName(targetPath);
    if (!string.IsNullOrEmpty(folder))
    {
      string siblingPath = Path.Combine(folder, BuildSiblingFileName(targetPath, EncodedStrings.Get(-839589507)));
      if (GetIsPathLengthSupported(siblingPath))
        return siblingPath;
    }
    DiscardStaleFallbackTempFiles();
    // The temp folder can be on another volume, so the final move out of it may become a copy plus
    // a delete rather than a rename.
    return Path.Combine(Path.GetTempPath(), EncodedStrings.Get(-839583703) + Guid.NewGuid().ToString() + EncodedStrings.Get(-839589507));
  }

  public static string BuildSiblingFileName(string targetPath, string suffix)
  {
    return EncodedStrings.Get(-839583683) 
      + GetTargetHash(targetPath) + EncodedStrings.Get(-839587192) + 
      Guid.NewGuid().ToString().Substring(0, 8) + suffix;
  }

  public static string GetSiblingSearchPattern(string targetPath, string suffix)
  {
    return EncodedStrings.Get(-839583683) 
      + GetTargetHash(targetPath) + EncodedStrings.Get(-839583691) + suffix;
  }

  // Hash is derived from the target file name only, never the folder. Lower case, so different spellings match
  private static string GetTargetHash(string targetPath)
  {
    // Only the first 4 bytes of the SHA-256 are kept, giving 8 hex chars. Two targets in one
    // folder can share a hash, so the sweep also checks age and never relies on the hash alone.
    var hash = SHA256.HashData(Encoding.UTF8.GetBytes((Path.GetFileName(targetPath) ?? string.Empty).ToLowerInvariant()));
    return Convert.ToHexString(hash, 0, 4).ToLowerInvariant();
  }

  // Sibling temp path that stays below the windows path limit without the long path feature
  private static bool GetIsPathLengthSupported(string path)
  {
    // 259 characters is the last length a classic Windows path can have without the long path
    // feature, so a longer sibling path is only used when that feature is switched on.
    return path.Length < 260 || longPathsEnabled.Value;
  }

  // Resets where the stale sweep left off
  public static void ResetStaleSweepMemory() { lastStaleSweeps.Clear(); }

  // Runs the stale sweep at most once per folder per 24 hours because enumerating the folder is expensive and atomic writes can run very often
  private static bool ShouldRunStaleSweep(string folder)
  {
    var now = DateTime.UtcNow;
    if (lastStaleSweeps.TryGetValue(folder, out var lastSweep))
    {
      double hoursSinceLastSweep = (now - lastSweep).TotalHours;
      // A negative span means the clock went backwards. It is treated as "due", so a clock change
      // cannot block the sweep for a long time.
      if (hoursSinceLastSweep >= 0 && hoursSinceLastSweep < StaleCompanionFileHours)
        return false;
    }
    // never grows without limit when someone writes very many different folders
    if (lastStaleSweeps.Count >= 1000)
    {
      try
      {
        var oldestFolder = lastStaleSweeps.OrderBy(entry => entry.Value).First().Key;
        lastStaleSweeps.TryRemove(oldestFolder, out _);
      }
      catch { }
    }
    // The time is recorded before the sweep runs, so a sweep that fails is not retried for 24
    // hours.
    lastStaleSweeps[folder] = now;
    return true;
  }

  // Sibling temp file name: prefix char + 8 hex + separator + 8 hex + suffix.
  // The exact format check is needed because the search pattern can match other names too
  public static bool GetIsSiblingTempFileName(string fileName)
  {
    // The sibling temp name is exactly 22 characters: the prefix char at index 0, 8 hex chars of
    // the target hash at 1-8, '_' at 9, 8 hex chars of a new Guid at 10-17, then the suffix. Any
    // other length or layout is not touched by the sweep.
    return fileName != null && fileName.Length == 22 && fileName[0] == EncodedStrings.Get(-839583683)[0] &&
      fileName[9] == '_' && fileName.EndsWith(EncodedStrings.Get(-839589507), StringComparison.OrdinalIgnoreCase) &&
      GetIsHex(fileName, 1, 8) && GetIsHex(fileName, 10, 8);
  }

  // True if all chars in the range are hex digits
  private static bool GetIsHex(string text, int start, int length)
  {
    for (int i = start; i < start + length; i++)
    {
      if (!Uri.IsHexDigit(text[i]))
        return false;
    }
    return true;
  }

  // Removes stale sibling temp files left by a process that died. Triggered from the atomic writes on purpose so no second thread is added
  private static void DiscardStaleSiblingTempFiles(string targetPath)
  {
    try
    {
      string folder = Path.GetDirectoryName(targetPath);
      if (string.IsNullOrEmpty(folder) || !ShouldRunStaleSweep(folder) || !Directory.Exists(folder))
        return;
      // A temp file younger than 24 hours may belong to a write still running in another process,
      // so only older ones are removed.
      var staleBefore = DateTime.UtcNow.AddHours(-StaleCompanionFileHours);
      foreach (var filePath in Directory.EnumerateFiles(folder, "*"))
      {
        if (GetIsSiblingTempFileName(Path.GetFileName(filePath)) && System.IO.File.GetLastWriteTimeUtc(filePath) < staleBefore)
          TryDeleteFile(filePath, out _);
      }
    }
    catch { }
  }

  // temp file a process created in the temp folder itself when no sibling was possible
  public static bool GetIsFallbackTempFileName(string fileName)
  {
    // The fallback temp name is 41 characters, with 32 hex digits starting at index 5 between the
    // prefix and the suffix. Only such names are deleted, so other files in the shared temp folder
    // survive the sweep.
    return fileName != null && fileName.Length == 9 + 32 &&
      fileName.StartsWith(EncodedStrings.Get(-839583703), StringComparison.OrdinalIgnoreCase) &&
      fileName.EndsWith(EncodedStrings.Get(-839589507), StringComparison.OrdinalIgnoreCase) &&
      GetIsHex(fileName, 5, 32);
  }

  // Removes stale fallback temp files from the temp folder
  public static void DiscardStaleFallbackTempFiles(string tempDirectory = null)
  {
    try
    {
      string folder = string.IsNullOrEmpty(tempDirectory) ? Path.GetTempPath() : tempDirectory;
      // Trailing separators are removed so "C:\Temp\" and "C:\Temp" share one entry in the sweep
      // memory.
      folder = folder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
      if (string.IsNullOrEmpty(folder) || !ShouldRunStaleSweep(folder) || !Directory.Exists(folder))
        return;
      var staleBefore = DateTime.UtcNow.AddHours(-StaleCompanionFileHours);
      foreach (var filePath in Directory.EnumerateFiles(folder, "*"))
      {
        if (GetIsFallbackTempFileName(Path.GetFileName(filePath)) && System.IO.File.GetLastWriteTimeUtc(filePath) < staleBefore)
          TryDeleteFile(filePath, out _);
      }
    }
    catch { }
  }

  // Add a number to a file, if the filename already exists
  public static string GetFilenameWithNumber(string fileName)
  {
    // Add a version number, if the file already exists
    string numberedFileName;
    int totalVersions = 0;
    // The numbering starts at 1 and keeps counting until a free name is found. The loop ends only
    // when a name does not exist yet.
    bool hasExtension = Path.GetExtension(fileName) != string.Empty;
    string fileExtension = Path.GetExtension(fileName);
    string filenameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
    var folder = Path.GetDirectoryName(fileName);
    do
    {
      totalVersions += 1;
      if (hasExtension)
        numberedFileName = Path.Combine(folder, filenameWithoutExtension + EncodedStrings.Get(-839586951) + totalVersions.ToString() + EncodedStrings.Get(-839588054) + fileExtension);
      else
        numberedFileName = Path.Combine(folder, fileName + EncodedStrings.Get(-839586951) + totalVersions.ToString() + EncodedStrings.Get(-839588054));
    }
    while (File.Exists(numberedFileName));
    return numberedFileName;
  }

  // trim and replace some chars
  public static string GetNameWithoutInvalidCharacters(string name)
  {
    if (string.IsNullOrEmpty(name))
      return name;

    string result = name;
    // Dots are only replaced when the original name had none, so names that already contained dots
    // keep them.
    bool hasDots = result.Contains(EncodedStrings.Get(-839583506));

    foreach (var invalidText in new[] { EncodedStrings.Get(-839584951), EncodedStrings.Get(-839584959),
      EncodedStrings.Get(-839587562), EncodedStrings.Get(-839586156), EncodedStrings.Get(-839589610),
      EncodedStrings.Get(-839584763), EncodedStrings.Get(-839588739), EncodedStrings.Get(-839588078),
      EncodedStrings.Get(-839588070) })
    {
      // Leading and trailing occurrences are removed first, so the name does not start or end with
      // a replacement char.
      while (result.StartsWith(invalidText))
        result = result.Substring(1);
      while (result.EndsWith(invalidText))
        result = result.Substring(0, result.Length - 1);
      result = result.Replace(invalidText, EncodedStrings.Get(-839587192));
    }
    while (!hasDots && result.Contains(EncodedStrings.Get(-839583506)))
      result = result.Replace(EncodedStrings.Get(-839583506), EncodedStrings.Get(-839587192));

    return result;
  }

  // Sets the creation date and the modification date of a file according to the date settings
  // (original date, file creation or modification date, PDF creation or modification date or an extracted date)
  public static void SetFileDate(string fileName, DateTime originalCreationDate, DateTime originalModificationDate, DateManager dateManager, TaskObjects taskObjects)
  {
    if (dateManager.CreationDate.UpdateDate)
    {
      try
      {
        switch (dateManager.CreationDate.DateType)
        {
          case DateManager.DateTypes.OriginalDate:
            {
              // original creation date
              System.IO.File.SetCreationTime(fileName, originalCreationDate);
              break;
            }
          case DateManager.DateTypes.FileModificationDate:
            {
              // original modification date
              System.IO.File.SetCreationTime(fileName, originalModificationDate);
              break;
            }
          case DateManager.DateTypes.PDFCreationDate:
            {
              // The PDF date is used only when the PDF info holds a real creation date. A MinValue
              // date leaves the file date unchanged.
              if (taskObjects.PDFInfo.DateCreated != DateTime.MinValue)
                System.IO.File.SetCreationTime(fileName, taskObjects.PDFInfo.Metadata.CreationDate);
              break;
            }
          case DateManager.DateTypes.PDFModificationDate:
            {
              if (taskObjects.PDFInfo.DateCreated != DateTime.MinValue)
                System.IO.File.SetCreationTime(fileName, taskObjects.PDFInfo.Metadata.ModificationDate);
              break;
            }
          case DateManager.DateTypes.ExtractedDate:
            {
              // The date comes from the extraction result of the configured rule. When that rule
              // has no result or no date, the file date is left as is.
              var extractionResult = taskObjects.ExtractionResults.FirstOrDefault(result => result.Rule.General.Id == dateManager.CreationDate.RuleIdOfExtractedDate);
              if (extractionResult != null)
              {
                if (extractionResult.TryGetDate(out var TempDate))
                  System.IO.File.SetCreationTime(fileName, TempDate);
              }
              break;
            }
        }
      }
      catch { }
    }

    if (dateManager.ModificationDate.UpdateDate)
    {
      try
      {
        switch (dateManager.ModificationDate.DateType)
        {
          case DateManager.DateTypes.OriginalDate:
            {
              System.IO.File.SetLastWriteTime(fileName, originalModificationDate);
              break;
            }
          case DateManager.DateTypes.FileCreationDate:
            {
              System.IO.File.SetLastWriteTime(fileName, originalCreationDate);
              break;
            }
          case DateManager.DateTypes.PDFCreationDate:
            {
              if (taskObjects.PDFInfo.DateCreated != DateTime.MinValue)
                System.IO.File.SetLastWriteTime(fileName, taskObjects.PDFInfo.Metadata.CreationDate);
              break;
            }
          case DateManager.DateTypes.PDFModificationDate:
            {
              if (taskObjects.PDFInfo.DateCreated != DateTime.MinValue)
                System.IO.File.SetLastWriteTime(fileName, taskObjects.PDFInfo.Metadata.ModificationDate);
              break;
            }
          case DateManager.DateTypes.ExtractedDate:
            {
              var extractionResult = taskObjects.ExtractionResults.FirstOrDefault(result => result.Rule.General.Id == dateManager.ModificationDate.RuleIdOfExtractedDate);
              if (extractionResult != null)
              {
                if (extractionResult.TryGetDate(out var TempDate))
                  System.IO.File.SetLastWriteTime(fileName, TempDate);
              }
              break;
            }
        }
      }
      catch { }
    }
  }

  // True if an other process opened the file. Warning: Some Apps lock the file after a few miliseconds (e.g. Iron PDF after OcrDocument)
  public static bool GetIsFileLocked(string fileName)
  {
    if (!File.Exists(fileName))
      return false;
    FileStream stream = null;
    try
    {
      // Opening for read while sharing read fails when another process is writing, so any
      // exception counts as locked.
      stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
    }
    catch (Exception)
    {
      return true;
    }
    finally
    {
      if (stream != null) stream.Close();
    }
    //file is not locked
    return false;
  }

  // Returns when the file is available. maxSeconds = maximal time in seconds
  public static void WaitUntilFileIsAvailable(string path, out bool isAvailable, int maxSeconds = 10, int stableSeconds = 0, bool registerAsLocked = true)
  {
    var stopwatch = Stopwatch.StartNew();
    try
    {
      WaitUntilFileIsAvailableCore(path, out isAvailable, maxSeconds, stableSeconds, registerAsLocked);
    }
    finally
    {
      SlowFileAccessReporter.Report(EncodedStrings.Get(-839583515), path, stopwatch.ElapsedMilliseconds);
    }
  }

  private static void WaitUntilFileIsAvailableCore(string path, out bool isAvailable, int maxSeconds, int stableSeconds, bool registerAsLocked)
  {
    // The first check needs no wait. A file that is free at once skips the wait bookkeeping
    // entirely.
    isAvailable = !GetIsFileLocked(path);
    if (isAvailable)
    {
      LockedFilesManager.Instance.RemoveLockedFile(path);
      if (stableSeconds > 0 && !WaitUntilFileIsStable(path, stableSeconds, maxSeconds))
      {
        isAvailable = false;
        if (registerAsLocked)
          LockedFilesManager.Instance.AddLockedFile(path);
      }
      return;
    }

    // Waits until the file is unlocked or the time is up
    var startTime = DateTime.UtcNow;
    // Begin and End are paired in finally so the wait count stays balanced even when the loop
    // throws.
    FileLockWait.EnterRunning();
    try
    {
      // Checks every 50 ms until maxSeconds. A zero maxSeconds still makes one check.
      while (!isAvailable && (DateTime.UtcNow - startTime).TotalSeconds <= maxSeconds)
      {
        isAvailable = !GetIsFileLocked(path);
        if (!isAvailable)
          Thread.Sleep(50);
      }
    }
    finally
    {
      FileLockWait.LeaveRunning();
    }

    if (!isAvailable)
    {
      if (registerAsLocked)
        LockedFilesManager.Instance.AddLockedFile(path);
    }
    else
    {
      LockedFilesManager.Instance.RemoveLockedFile(path);
      if (stableSeconds > 0 && !WaitUntilFileIsStable(path, stableSeconds, maxSeconds))
      {
        isAvailable = false;
        if (registerAsLocked)
          LockedFilesManager.Instance.AddLockedFile(path);
      }
    }
  }

  private static bool WaitUntilFileIsStable(string path, int stableSeconds, int maxSeconds)
  {
    try
    {
      var fileInfo = new FileInfo(path);
      if (!fileInfo.Exists)
        return false;

      // has not been modified for longer than stableSeconds
      if ((DateTime.UtcNow - fileInfo.LastWriteTimeUtc).TotalSeconds > stableSeconds)
        return true;

      long lastLength = fileInfo.Length;
      var lastWriteTime = fileInfo.LastWriteTimeUtc;
      int stableCount = 0;
      var startTime = DateTime.UtcNow;
      while (stableCount < stableSeconds && (DateTime.UtcNow - startTime).TotalSeconds <= maxSeconds)
      {
        // Each round waits one second in 100 ms steps, so a shutdown is noticed within 100 ms.
        for (int i = 0; i < 10; i++)
        {
          if (IPCData.ShutDownProcesses)
            return false;
          Thread.Sleep(100);
        }
        fileInfo = new FileInfo(path);
        if (!fileInfo.Exists)
          return false;
        // Any change of size or write time starts the count again. Example: with stableSeconds =
        // 3, the file must stay unchanged for three rounds in a row.
        if (fileInfo.Length != lastLength || fileInfo.LastWriteTimeUtc != lastWriteTime)
        {
          lastLength = fileInfo.Length;
          lastWriteTime = fileInfo.LastWriteTimeUtc;
          stableCount = 0;
        }
        else
          stableCount++;
      }
      return stableCount >= stableSeconds;
    }
    catch
    {
      return false;
    }
  }

  public static string GetFileExtensionFormatted(string fileExtension)
  {
    string result = fileExtension ?? string.Empty;
    // Adds a leading separator when missing and lower-cases the result; a null input gives just
    // the separator.
    if (!result.StartsWith(EncodedStrings.Get(-839587665)))
      result = EncodedStrings.Get(-839587665) + result;
    return result.ToLower();
  }

  // Delete directory with sub directories
  public static bool TryDeleteDirectory(string path, bool recursive)
  {
    return TryDeleteDirectory(path, recursive, out _);
  }

  public static bool TryDeleteDirectory(string path, bool recursive, out Exception exception)
  {
    exception = null;
    if (Directory.Exists(path))
    {
      // try max 20 times to delete the file (needed because of Explorer and Anti Virus programs)
      for (int i = 1; i < 20; i++)
      {// the first run is faster than Sleep and the other runs fix the file system sometimes
        try
        {
          Directory.Delete(path, recursive);
        }
        catch (Exception exc)
        {
          exception = exc;
          Thread.Sleep(50);
          continue;
        }
        break;
      }
    }
    // Success is decided by whether the directory still exists, not by the exceptions, so a delete
    // done by someone else also counts.
    if (Directory.Exists(path))
    {
      // When nothing threw but the file still exists, a generic exception is created so callers
      // always get a non-null exception on false.
      if (exception == null)
        exception = new Exception(SharedGlobalStrings.UnbestimmterFehlerBeimLöschenDesOrdners);
      return false;
    }
    return true;
  }

  // Deletes files in a folder which are older than maxAge
  public static int DeleteFilesOlderThan(string folder, string searchPattern, TimeSpan maxAge)
  {
    int deleted = 0;
    try
    {
      if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
        return 0;

      foreach (var filePath in Directory.GetFiles(folder, searchPattern))
      {
        try
        {
          // Ages are compared in UTC, so a daylight saving change does not shift the cutoff. A
          // file that fails is skipped and not counted.
          if (DateTime.UtcNow - System.IO.File.GetLastWriteTimeUtc(filePath) >= maxAge)
          {
            System.IO.File.Delete(filePath);
            deleted++;
          }
        }
        catch { }
      }
    }
    catch { }
    return deleted;
  }

  public static bool TryDeleteFile(string path)
  {
    return TryDeleteFile(path, out _);
  }

  public static bool TryDeleteFile(string path, out Exception exception)
  {
    exception = null;
    if (File.Exists(path))
    {
      // try max 20 times to delete the file (needed because of Explorer and Anti Virus programs)
      for (int i = 1; i < 20; i++)
      {// the first run is faster than Sleep and the other runs fix the file system sometimes
        try
        {
          File.Delete(path);
        }
        catch (Exception exc)
        {
          exception = exc;
          Thread.Sleep(50);
          continue;
        }
        break;
      }
    }
    // A missing file counts as deleted, including one that was never there.
    if (System.IO.File.Exists(path))
    {
      if (exception == null)
        exception = new Exception(SharedGlobalStrings.UnbestimmterFehlerBeimLöschenDerDatei);
      return false;
    }
    return true;
  }

  // Checks whether a folder already exists. The subdirectories of the folder are created, if they don't already exist.
  public static void CreateDirectory(string path)
  {
    if (string.IsNullOrEmpty(path))
      return;

    if (Directory.Exists(path))
      return;

    Directory.CreateDirectory(path);
  }

  // Uses the operating system-internal "ShellExecute" function to show the file in the Windows file system viewer.
  public static void ShowFileInExplorer(string fileName)
  {
    Process.Start(new ProcessStartInfo()
    {
      FileName = EncodedStrings.Get(-839583615),
      UseShellExecute = true,
      Arguments = string.Format(EncodedStrings.Get(-839583570), fileName)
    });
  }

  // Uses the operating system-internal "ShellExecute" function, which starts a file with the default program (e.g. PDF viewer)
  public static void OpenFile(string fileName)
  {
    Process.Start(new ProcessStartInfo()
    {
      FileName = fileName,
      UseShellExecute = true,
      WorkingDirectory = Path.GetDirectoryName(fileName)
    });
  }

  // Moves a file or folder to the recycle bin, so it can be restored
  public static bool SendToRecycleBin(string path)
  {
    return SendToRecycleBin(path, out _);
  }

  // out errorCode = WIN32 error code of the shell copy engine (-1 when it reported success but did not perform the operation)
  public static bool SendToRecycleBin(string path, out int errorCode)
  {
    var fileOp = new SHFILEOPSTRUCT();
    fileOp.wFunc = 3; // FO_DELETE
    // 0x0454 combines 0x0040, 0x0010, 0x0004 and 0x0400.
    fileOp.fFlags = 0x0454; // FOF_ALLOWUNDO + FOF_NOCONFIRMATION + FOF_SILENT + FOF_NOERRORUI
    // pFrom is a list that must end with two nulls, so an extra terminator is appended to the
    // path.
    fileOp.pFrom = path + EncodedStrings.Get(-839583558);
    errorCode = SHFileOperation(ref fileOp);
    // The shell can report 0 while the user or a hook cancelled the operation, so the abort flag
    // turns this into -1.
    if (errorCode == 0 && fileOp.fAnyOperationsAborted)
      // the operation was aborted, the file was not moved to the recycle bin
      errorCode = -1;
    return errorCode == 0;
  }

  // Like send to recycle bin, but converts a failure into an exception instead of ignoring it
  public static void SendToRecycleBinOrThrow(string path)
  {
    // A path that is already gone counts as done, even when the shell reported an error.
    if (SendToRecycleBin(path, out var errorCode) || !File.Exists(path))
      return;
    var exception = new IOException(string.Format(SharedGlobalStrings.PapierkorbLoeschenFehlgeschlagen, path, errorCode));
    if (errorCode > 0 && errorCode < 0x10000)
      // winerror.h: the HRESULT is FACILITY_WIN32 with the error code in the low 16 bit
      throw new IOException(exception.Message, unchecked((int)0x80070000 | errorCode));
    throw exception;
  }

  // Moves a file and overwrite if destination file already exists
  public static void MoveReplacing(string sourcePath, string destinationPath)
  {
    // wait until file is available and count file access errors (e.g. while a PDF buffers)
    FileLockWait.Run(() => File.Move(sourcePath, destinationPath, true), destinationPath, sourcePath);
  }

  // Copies a file and overwrite if destination file already exists
  public static void CopyReplacing(string sourcePath, string destinationPath)
  {
    // wait until file is available and count file access errors (e.g. while a PDF buffers)
    FileLockWait.Run(() => File.Copy(sourcePath, destinationPath, true), destinationPath, sourcePath);
  }
}
