/*
 * Exception type whose parameterless, message and message-plus-inner constructors all forward to
 * Exception, so callers can catch it by type.
 */
using System;

namespace PDFShared.Classes._CustomExceptions
{
    public class IgnoreFileException : Exception
    {
        public IgnoreFileException() : base()
        {
        }

        public IgnoreFileException(string message)
            : base(message)
        {
        }

        public IgnoreFileException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
