/*
 * Holds a list of FileGroupValidation items that starts empty and can be replaced through Items.
 */
namespace PDFShared.Classes
{
    public class FileGroupValidations
    {
        private List<FileGroupValidation> _items = new List<FileGroupValidation>();

        public FileGroupValidations()
        {
        }

        public List<FileGroupValidation> Items { get => _items; set => _items = value; }
    }
}
