// Profiles.cs calls the file signature DateFileStamp, with GetCurrent and Unavailable for
// FromPath and Empty.
global using DateFileStamp = PDFShared.Classes._Service.FileSignature;

namespace PDFShared.Classes._Service
{
    internal sealed partial class FileSignature
    {
        /// <summary>
        /// Never equal to a real stamp, so a comparison against it always reports a change.
        /// </summary>
        public static readonly FileSignature Unavailable = Empty;

        /// <summary>
        /// The stamp of the file now, or null when the path is blank, missing or unreadable.
        /// </summary>
        public static FileSignature GetCurrent(string path)
        {
            return FromPath(path);
        }
    }
}
