using System;
using System.Collections.Generic;

namespace PDFShared.Classes._Service
{
    public class DeferredProcessingInfo
    {
        private long _fileSize;
        private DateTime _modifiedDateUTC;
        private DateTime _detectedDate;

        private string _originalPath = string.Empty;
        private string _currentPath = string.Empty;

        private Dictionary<int, DateTime> _earliestUtcByProfileId = new Dictionary<int, DateTime>();
        /// <summary>
        /// Set when the object is built; a stored value assigned through the property replaces it.
        /// </summary>
        private DateTime _createdDateUTC = DateTime.UtcNow;

        /// <summary>
        /// The original full path of the file represented by this entry
        /// </summary>
        public string OriginalPath
        {
            get => _originalPath;
            set => _originalPath = value;
        }

        /// <summary>
        /// The current location of the file. After a move action this can point to the
        /// file in its new location, e.g. as part of general file processing.
        /// </summary>
        public string CurrentPath
        {
            get => _currentPath;
            set => _currentPath = value;
        }

        /// <summary>
        /// The length of the file in bytes.
        /// </summary>
        public long FileSize
        {
            get => _fileSize;
            set => _fileSize = value;
        }

        /// <summary>
        /// The last modified date of the file, in UTC.
        /// </summary>
        public DateTime ModifiedDateUTC
        {
            get => _modifiedDateUTC;
            set => _modifiedDateUTC = value;
        }

        /// <summary>
        /// The local date when we first detected the file.
        /// </summary>
        public DateTime DetectedDate
        {
            get => _detectedDate;
            set => _detectedDate = value;
        }

        /// <summary>
        /// Profiles that hold this file, mapped to the earliest time (UTC) each profile is due to
        /// process it. Keyed by profile id, so the same storage path can be claimed independently
        /// by multiple profiles without conflict.
        /// </summary>
        public Dictionary<int, DateTime> EarliestUtcByProfileId
        {
            get => _earliestUtcByProfileId;
            set => _earliestUtcByProfileId = value;
        }

        /// <summary>
        /// The UTC date when this entry was created.
        /// </summary>
        public DateTime CreatedDateUTC
        {
            get => _createdDateUTC;
            set => _createdDateUTC = value;
        }

        /// <summary>
        /// Determines whether the specified DeferredProcessingInfo instance is identical to this one.
        /// </summary>
        /// <param name="other">The instance to compare with this one</param>
        /// <returns>True if instances are equal, false otherwise.</returns>
        public bool GetIsEqualTo(DeferredProcessingInfo other)
        {
            // Identity ignores CurrentPath, DetectedDate and the profile claims, so an entry whose
            // file was moved still matches the record made for its original path, size and
            // modification time.
            return OriginalPath == other.OriginalPath
                   && FileSize == other.FileSize
                   && ModifiedDateUTC == other.ModifiedDateUTC;
        }

        public string GetFileHash()
        {
            // The hash is built from the same three fields as GetIsEqualTo, so entries that
            // compare equal share a hash and the store can find a record from a SimpleFileInfo
            // alone.
            return FileHashes.GetHash(OriginalPath, FileSize, ModifiedDateUTC);
        }

        /// <summary>
        /// Creates a clone of this DeferredProcessingInfo instance.
        /// </summary>
        public DeferredProcessingInfo Clone()
        {
            return new DeferredProcessingInfo
            {
                OriginalPath = OriginalPath,
                CurrentPath = CurrentPath,
                FileSize = FileSize,
                ModifiedDateUTC = ModifiedDateUTC,
                DetectedDate = DetectedDate,
                EarliestUtcByProfileId = EarliestUtcByProfileId == null
                    ? new Dictionary<int, DateTime>()
                    : new Dictionary<int, DateTime>(EarliestUtcByProfileId),
                CreatedDateUTC = CreatedDateUTC
            };
        }

        /// <summary>
        /// True if any profile is still waiting for this entry's processing window to elapse.
        /// </summary>
        public bool HasProfileNotYetDue(DateTime nowUtc)
        {
            foreach (var entry in EarliestUtcByProfileId)
            {
                // Strict comparison: at exactly the due time the profile counts as due. An empty
                // dictionary gives false.
                if (nowUtc < entry.Value)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True if the given profile still has this entry to process and its window has not yet
        /// elapsed.
        /// </summary>
        public bool IsProfileNotYetDue(int profileId, DateTime nowUtc)
        {
            // A profile with no claim on this entry counts as not waiting, the same as one whose
            // time has passed.
            return EarliestUtcByProfileId.TryGetValue(profileId, out var earliestUtc)
                && nowUtc < earliestUtc;
        }

        /// <summary>
        /// Path takes CurrentPath, not OriginalPath, so the result points at the file where it is
        /// now.
        /// </summary>
        public SimpleFileInfo ToSimpleFileInfo() => new()
        {
            Path = CurrentPath,
            FileSize = FileSize,
            ModifiedDateUTC = ModifiedDateUTC,
            DetectedDate = DetectedDate
        };
    }
}
