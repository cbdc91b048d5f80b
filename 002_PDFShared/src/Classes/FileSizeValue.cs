/*
 * Stores a size as an integer count in B, KB or MB and converts it to bytes using factors of 1024.
 */
namespace PDFShared.Classes
{
    public class FileSizeValue
    {
        public enum Units { B, KB, MB }

        #region Properties

        private FileSizeValue.Units _unit;
        public FileSizeValue.Units Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        private int _value = 0;
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        /// <summary>
        /// Example: Value 5 with unit MB gives 5*1024*1024 = 5,242,880. The product is an int, so
        /// results fit only up to 2047 MB or 2,097,151 KB. Unit defaults to B (0).
        /// </summary>
        public int GetFileSizeInBytes()
        {
            switch(this.Unit)
            {
                case FileSizeValue.Units.B:
                    return this.Value;
                case FileSizeValue.Units.KB:
                    return this.Value * 1024;
                case FileSizeValue.Units.MB:
                    return this.Value * 1024 * 1024;
                default:
                    return this.Value;
            }
        }
    }
}
