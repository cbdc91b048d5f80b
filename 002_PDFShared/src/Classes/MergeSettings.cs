/*
 * Holds merge settings: a list of item strings and two flags that ask for all PDFs or all images
 * from the parent folder to be added. Items starts as an empty list, but its setter stores any
 * value unchecked, null included.
 */
namespace PDFShared.Classes
{
    public class MergeSettings
    {
        private List<string> _items = new List<string>();

        private bool _AddAllPDFsFromParentFolder;

        private bool _AddAllImagesFromParentFolder;

        public MergeSettings()
        {
        }

        public List<string> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        public bool AddAllPDFsFromParentFolder
        {
            get
            {
                return _AddAllPDFsFromParentFolder;
            }

            set
            {
                _AddAllPDFsFromParentFolder = value;
            }
        }

        public bool AddAllImagesFromParentFolder
        {
            get
            {
                return _AddAllImagesFromParentFolder;
            }

            set
            {
                _AddAllImagesFromParentFolder = value;
            }
        }
    }
}
