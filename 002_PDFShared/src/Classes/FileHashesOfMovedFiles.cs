/*
 * Keeps a persistent set of file hashes, each with a UTC timestamp, loaded once from a text file
 * in the app data folder when the singleton is first used. New hashes are appended to the file at
 * once. Lookups by path, size and modified time refresh a timestamp only in memory and mark the
 * set dirty, so SaveIfDirty must be called to persist them. Pruning by age or by absence from
 * FileHashes rewrites the whole file, and file errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PDFShared.Classes
{
  public class FileHashesOfMovedFiles
  {
    public static readonly FileHashesOfMovedFiles Instance = new FileHashesOfMovedFiles();
    private bool IsDirty = false;
    private Dictionary<string, DateTime> HashesTryingToMove = new Dictionary<string, DateTime>();

    private FileHashesOfMovedFiles()
    {
      LoadFile();
    }
    public void AddHash(string hash)
    {
      if (!string.IsNullOrEmpty(hash) && !ContainsHash(hash))
      {
        DateTime dt = DateTime.UtcNow;
        // The line is written before the entry enters the dictionary; if the append fails, the
        // entry lives only in memory until the next full rewrite.
        AppendToFile(hash, dt);
        HashesTryingToMove[hash] = dt;
      }
    }
    /// <summary>
    /// Hashes with FileHashes.GetHash, so a hit means this path, size and modified time were
    /// recorded; the refreshed timestamp keeps the entry from age-based pruning.
    /// </summary>
    public bool GetContainsKey(string fullPath, long fileSize, DateTime dateModifiedUTC)
    {
      string hash = FileHashes.GetHash(fullPath, fileSize, dateModifiedUTC);

      if (HashesTryingToMove.ContainsKey(hash))
      {
        HashesTryingToMove[hash] = DateTime.UtcNow;
        IsDirty = true;
        return true;
      }
      return false;
    }
    public bool ContainsHash(string hash)
    {
      return HashesTryingToMove.ContainsKey(hash);
    }
    public void RemoveEntriesOlderThan(int days)
    {
      // Zero or negative days turns pruning off; with days = 30, entries last touched more than 30
      // days ago are removed.
      if (days <= 0)
      {
        return;
      }
      DateTime dt = DateTime.UtcNow.AddDays(days * -1);
      var keysToRemove = HashesTryingToMove
          .Where(kvp => kvp.Value < dt)
          .Select(kvp => kvp.Key)
          .ToList();

      if (keysToRemove.Count == 0) { return; }
      foreach (var key in keysToRemove)
      {
        HashesTryingToMove.Remove(key);
      }
      SaveToFile();
    }
    public void RemoveHashesNotInFileHashes()
    {
      // The list is built first because the dictionary cannot be changed while its keys are being
      // enumerated.
      List<string> list = HashesTryingToMove.Keys.Where(x => !FileHashes.Instance.ContainsHash(x)).ToList();
      if (list.Count == 0) { return; }

      foreach (string key in list)
      {
        HashesTryingToMove.Remove(key);
      }
      SaveToFile();
    }
    /// <summary>
    /// Only the file is removed; entries already loaded stay in memory, and a later rewrite
    /// recreates the file.
    /// </summary>
    public static void DeleteFile()
    {
      try
      {
        string dbPath = AppData.GetAppDataPath("FilesTryingToMove.dat");

        if (File.Exists(dbPath))
        {
          File.Delete(dbPath);
        }
      }
      catch (Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex));
      }
    }
    #region "File operations"
    private void LoadFile()
    {
      try
      {
        string dirPath = FilePath();
        if (!File.Exists(dirPath))
        {
          return;
        }
        using FileStream fs = new FileStream(dirPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        using StreamReader sr = new StreamReader(fs);

        while (true)
        {
          string line = sr.ReadLine();
          if (line == null)
          {
            break;
          }

          // Lines are expected as key='HASH' dt:'TIMESTAMP'; any other line is skipped.
          if (line.StartsWith("key='"))
          {
            if (line.EndsWith("'"))
            {
              // Drops the five-character prefix key=' and the closing quote.
              string path = line.Substring(5, line.Length - 5 - 1);

              // LastIndexOf splits at the final separator, and index > 0 rejects an empty key.
              if (path.LastIndexOf("' dt:'") is int index && index > 0)
              {
                string key = path.Substring(0, index);
                // The offset 6 skips the separator; RoundtripKind keeps the UTC kind written by
                // the O format.
                if (DateTime.TryParse(path.Substring(index + 6), null, System.Globalization.DateTimeStyles.RoundtripKind, out DateTime dt))
                {
                  HashesTryingToMove[key] = dt;
                }
                else
                {
                  // An unreadable timestamp becomes MinValue, so any positive-day prune removes
                  // the entry.
                  HashesTryingToMove[key] = DateTime.MinValue;
                }
              }
              else
              {
                HashesTryingToMove[path] = DateTime.MinValue;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex));
      }
    }
    private void AppendToFile(string hash, DateTime dt)
    {
      try
      {
        using FileStream stream = new FileStream(FilePath(), FileMode.Append, FileAccess.Write, FileShare.Read);
        using StreamWriter sw = new StreamWriter(stream);
        sw.WriteLine($"key='{hash}' dt:'{dt:O}'");
      }
      catch (Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex));
      }
    }
    public void SaveIfDirty()
    {
      if (IsDirty)
      {
        SaveToFile();
      }
    }
    /// <summary>
    /// FileMode.Create truncates the file, which then holds exactly the current dictionary.
    /// </summary>
    private void SaveToFile()
    {
      try
      {
        using FileStream stream = new FileStream(FilePath(), FileMode.Create, FileAccess.Write, FileShare.None);
        using StreamWriter sw = new StreamWriter(stream);

        foreach (KeyValuePair<string, DateTime> kvp in HashesTryingToMove)
        {
          sw.WriteLine($"key='{kvp.Key}' dt:'{kvp.Value:O}'");
        }
        IsDirty = false;
      }
      catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex)); }
    }
    private string FilePath()
    {
      return AppData.GetAppDataPath("FilesTryingToMove.dat");
    }
    #endregion
  }
}
