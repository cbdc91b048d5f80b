/*
 * Holds the folders to watch and whether subfolders are included, and builds a summary line. Add
 * skips a path only when List.Contains finds it, which compares case-sensitively, so "C:\In" and
 * "c:\in" are both kept.
 */
namespace PDFShared.Classes
{
    public class MonitoredFolders
    {
        private List<string> _paths;

        private bool _IncludingSubFolders;

        public MonitoredFolders()
        {
            Paths = new List<string>();
            IncludingSubFolders = false;
        }

        public List<string> Paths
        {
            get
            {
                return _paths;
            }

            set
            {
                _paths = value;
            }
        }

        public bool IncludingSubFolders
        {
            get
            {
                return _IncludingSubFolders;
            }

            set
            {
                _IncludingSubFolders = value;
            }
        }

        public void Add(string path)
        {
            if (Paths.Contains(path) == false)
                Paths.Add(path);
        }

        public string GetMonitoredFoldersAsString()
        {
            // With paths "A" and "B" this yields "Überwachte Ordner (2): A, B".
            return string.Format("Überwachte Ordner ({0}): ", Paths.Count) + string.Join(", ", Paths);
        }
    }
}
