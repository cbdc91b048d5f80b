/*
 * Exception type with only a message constructor, which forwards to Exception.
 */
using System;

namespace PDFShared.Classes._CustomExceptions
{
    public class OCRPageCountMismatchException : Exception
    {
        public OCRPageCountMismatchException(string message)
            : base(message)
        {
        }
    }
}
