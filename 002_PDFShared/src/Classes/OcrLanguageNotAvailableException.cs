/*
 * Defines an exception type that only hands its message to the base Exception.
 */
using System;

namespace PDFShared.Classes
{
    public class OcrLanguageNotAvailableException : Exception
    {
        public OcrLanguageNotAvailableException(string message) : base(message)
        {
        }
    }
}
