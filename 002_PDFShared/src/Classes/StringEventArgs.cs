/*
 * Event arguments carrying a single settable text value to handlers.
 */
using System;

namespace PDFShared.Classes
{
    public class StringEventArgs : EventArgs
    {
        public string Text
        {
            get => mText;
            set => mText = value;
        }
        private string mText;
    }
}
