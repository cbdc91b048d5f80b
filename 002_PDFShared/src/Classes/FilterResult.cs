/*
 * Pairs a file path with the text outcome of filtering that file. The outcome counts as valid only
 * when it equals the shared affirmative string, so negative results and error texts are both
 * invalid.
 */
namespace PDFShared.Classes
{
    public class FilterResult
    {
        private string _FilePath = string.Empty;
        private string _Result = string.Empty;

        public FilterResult()
        {
        }

        public string FilePath { get => _FilePath; set => _FilePath = value; }
        public string Result { get => _Result; set => _Result = value; }

        public string GetFileName()
        {
            return Path.GetFileName(FilePath);
        }

        public bool GetIsValid()
        {
            return Result == SharedGlobalStrings.Ja;
        }
    }
}
