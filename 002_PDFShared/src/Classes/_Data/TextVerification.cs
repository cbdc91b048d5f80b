/*
 * Holds one text value, empty by default, stored without any checks.
 */
namespace PDFShared.Classes._Data
{
    public class TextVerification
    {
        string text = string.Empty;

        public TextVerification()
        {
        }

        public string Text
        {
            get => text;
            set => text = value;
        }
    }
}
