/*
 * Captures a file's last UTC write time and length so that two observations of a file can be
 * compared for change. FromPath builds a signature from disk, and the equality members compare
 * both values.
 */
using System;
using System.IO;

namespace PDFShared.Classes._Service
{
    internal sealed partial class FileSignature : IEquatable<FileSignature>
    {
        private readonly DateTime _lastWriteTimeUtc;
        private readonly long _length;

        public FileSignature(DateTime lastWriteTimeUtc, long length)
        {
            _lastWriteTimeUtc = lastWriteTimeUtc;
            _length = length;
        }

        /// <summary>
        /// The length of -1 marks this as a placeholder. Because Equals rejects negative lengths,
        /// Empty never compares equal to anything, including itself.
        /// </summary>
        public static readonly FileSignature Empty = new FileSignature(DateTime.MinValue, -1L);

        public DateTime GetLastWriteTimeUtc()
        {
            return _lastWriteTimeUtc;
        }

        public long GetLength()
        {
            return _length;
        }

        /// <summary>
        /// Returns null instead of throwing when the path is blank, when the file does not exist,
        /// or when reading the file info fails for any reason.
        /// </summary>
        public static FileSignature FromPath(string path)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(path))
                {
                    return null;
                }
                var fileInfo = new FileInfo(path);
                return fileInfo.Exists ? new FileSignature(fileInfo.LastWriteTimeUtc, fileInfo.Length) : null;
            }
            catch
            {
                return null;
            }
        }

        public bool Equals(FileSignature other)
        {
            return other != null
                && GetLength() >= 0L
                && other.GetLength() == GetLength()
                && other.GetLastWriteTimeUtc() == GetLastWriteTimeUtc();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FileSignature);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(GetLastWriteTimeUtc(), GetLength());
        }
    }
}
