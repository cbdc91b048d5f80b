/*
 * Exception type that carries only a message and an optional inner exception, so callers can catch
 * this kind of failure by type.
 */
using System;

namespace PDFShared.Classes._CustomExceptions
{
    public class FileGroupException : Exception
    {
        public FileGroupException(string message)
            : base(message)
        {
        }
        public FileGroupException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
