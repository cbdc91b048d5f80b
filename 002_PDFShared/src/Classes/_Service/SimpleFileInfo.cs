/*
 * Holds a file's path, size, UTC modification time, detection time and reprocess flag as plain
 * settable values, and derives a file hash from three of them through FileHashes.GetHash.
 */
using System;

namespace PDFShared.Classes._Service {
  public class SimpleFileInfo {
    private long m_FileSize = 0;
    private bool m_IsReprocessFile = false;
    private DateTime m_ModifiedDateUTC = DateTime.MaxValue;
    private DateTime m_DetectedDate = DateTime.MaxValue;
    private string m_Path = string.Empty;


    public SimpleFileInfo() { }


    public DateTime ModifiedDateUTC {
      get { return this.m_ModifiedDateUTC; }
      set { this.m_ModifiedDateUTC = value; }
    }
    public DateTime DetectedDate {
      get { return this.m_DetectedDate; }
      set { this.m_DetectedDate = value; }
    }
    public long FileSize {
      get { return this.m_FileSize; }
      set { this.m_FileSize = value; }
    }
    public string Path {
      get { return this.m_Path; }
      set { this.m_Path = value; }
    }
    public bool IsReprocessFile {
      get { return this.m_IsReprocessFile; }
      set { this.m_IsReprocessFile = value; }
    }

    /// <summary>
    /// The hash uses only Path, FileSize and ModifiedDateUTC, so changing DetectedDate or
    /// IsReprocessFile leaves it the same; set those three first, since unset dates stay at
    /// DateTime.MaxValue.
    /// </summary>
    public string GetFileHash() {
      return FileHashes.GetHash(this.Path, this.FileSize, this.ModifiedDateUTC);
    }

  }
}
