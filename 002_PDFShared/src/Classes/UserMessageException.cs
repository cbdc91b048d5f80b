using System;

namespace PDFShared.Classes
{

    /// <summary>
    /// An exception that is thrown when a user message is to be shown to the user.
    /// This exception is used to differentiate between programmer exceptions and those that are the result of user actions.
    /// </summary>
    public class UserMessageException : Exception
    {
        /// <summary>
        /// Only constructor requires an inner exception, so wrapping is the expected use.
        /// </summary>
        public UserMessageException(string message, Exception innerException) : base(message, innerException) { }

    }

}
