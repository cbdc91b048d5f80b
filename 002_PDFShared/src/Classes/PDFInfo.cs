using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace PDFShared.Classes
{
    public class PDFInfo
    {
        /// <summary>
        /// Parameterless constructor used when loading saved JSON; no file is read.
        /// </summary>
        public PDFInfo()
        {
        }

        /// <summary>
        /// This constructor never throws; failure shows only through errorMsg and
        /// HasSuccessfullyRead. Properties not reached before the failure keep their defaults, such
        /// as FileSize -1.
        /// </summary>
        public PDFInfo(string fullPath, int id, out string errorMsg, bool readMetadata = true)
        {
            errorMsg = string.Empty;

            try
            {
                Id = id;
                FileInfo fileInfo = new FileInfo(fullPath);

                OriginalPath = new PathParts { FolderPath = fileInfo.DirectoryName, FileName = fileInfo.Name };
                // This is a separate instance from OriginalPath, so later edits to CurrentPath
                // leave the original location untouched.
                CurrentPath = new PathParts { FolderPath = fileInfo.DirectoryName, FileName = fileInfo.Name };
                DateCreated = fileInfo.CreationTime;
                DateModified = fileInfo.LastWriteTime;
                DateModifiedUTC = fileInfo.LastWriteTimeUtc;
                FileSize = fileInfo.Length;

                if (readMetadata)
                {
                    if (PDFDataProvider.Instance.TryGetMetadata(fullPath, out PDFMetadata metadata, out errorMsg))
                    {
                        HasSuccessfullyRead = true;
                        Metadata = metadata;
                    }
                    else
                    {
                        HasSuccessfullyRead = false;
                        // Throwing sends a metadata failure through the same catch, so it is
                        // logged and reported like any other read error.
                        throw new Exception(errorMsg);
                    }
                }
                else
                {
                    // Skipping metadata still counts as a successful read; Metadata stays a new
                    // empty instance.
                    HasSuccessfullyRead = true;
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred because it usually names the real
                // cause. This replaces any message set by TryGetMetadata.
                errorMsg = (ex.InnerException ?? ex).Message;
                HasSuccessfullyRead = false;

                // Missing files or folders are expected when the watched folder changes, so only
                // other failures go to the shared error log; the caller still gets the message and
                // HasSuccessfullyRead stays false.
                if (ex is not (FileNotFoundException or DirectoryNotFoundException))
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, fullPath));
                }
            }
        }

        public int Id { get; set; } = -1; // unique identifier that stays the same even when the file is renamed (i.e. loaded
        // PDFInfo objects have a different id than the one that was there when saved)

        public PDFMetadata Metadata { get; set; } = new();

        public PathParts OriginalPath { get; set; } = new();
        public PathParts CurrentPath { get; set; } = new();

        public long FileSize { get; set; } = -1;
        public DateTime DateCreated { get; set; } = DateTime.MinValue;
        public DateTime DateModified { get; set; } = DateTime.MinValue;
        public DateTime DateModifiedUTC { get; set; } = DateTime.MinValue; // for
        // hashing, UTC needed since times may switch between BST/GMT. Although derivable from DateModified some older
        // saved files only include DateModified, thus this property to prevent unnecessary re-hashing while
        // still reproducing the hash

        public List<ProcessedItem> ProcessedItems { get; set; } = new List<ProcessedItem>();

        [JsonIgnore]
        /// <summary>
        /// Set in entries of the log that carry a message of an older version rather than a file; the log list skips them.
        /// </summary>
        public bool IsLegacyMessage { get; set; }

        public bool HasSuccessfullyRead { get; set; } = false; // to check for if pdf metadata was loaded from cache even if loading failed

        [JsonIgnore]
        public HashSet<int> ProcessedProfileIds { get; set; } = new HashSet<int>(); // set by the processor, corresponds to the profiles that

        // processed this PDF at some point, i.e. keyed by PDFProfile.IdKey (not actual profile.Id)

        [JsonIgnore]
        public bool StopProcessingAfterApplyingTriggered { get; set; } = false; // in PDrive, the rules are sorted so that the ones with

        // stop flags are pushed to the bottom, if one of those was accepted the file does not get further processed by
        // Apply-type actions

        [JsonIgnore]
        public bool UsedReprocessExemption { get; set; } = false; // used to decide whether to log record if already processed

        public string GetHash()
        {
            // The hash uses the current path, so a rename or move yields a new hash even when size
            // and time are unchanged.
            return GetHash(CurrentPath.GetFullPath(), FileSize, DateModifiedUTC);
        }

        public static string GetHash(string fullPath, long fileSize, DateTime dateModifiedUTC)
        {
            return FileHashes.GetHash(fullPath, fileSize, dateModifiedUTC);
        }

        public class PathParts
        {
            public PathParts()
            {
            }

            public string FolderPath { get; set; }
            public string FileName { get; set; }

            public string GetFullPath()
            {
                // Path.Combine throws if FolderPath or FileName is null, for example on a
                // default-constructed instance.
                return Path.Combine(FolderPath, FileName);
            }

            public string GetFileNameWithoutExtension()
            {
                return Path.GetFileNameWithoutExtension(FileName);
            }

            public string GetExtension()
            {
                return Path.GetExtension(FileName);
            }
        }
    }
}
