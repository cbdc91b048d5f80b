using System;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Exception thrown when a CSV metadata field referenced by a placeholder is absent.
    /// Extends <see cref="Exception"/> so generic catch blocks still fire, while callers can
    /// also catch this case by its type.
    /// </summary>
    public class MissingCSVFieldException : Exception
    {
        /// <summary>
        /// The parameterless and message-only constructors let the type be created the same way as
        /// a plain Exception.
        /// </summary>
        public MissingCSVFieldException()
        {
        }

        public MissingCSVFieldException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the original error as InnerException when wrapping a lower-level failure.
        /// </summary>
        public MissingCSVFieldException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
