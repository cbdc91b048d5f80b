// Stand-in for IronOcr.Events: the progress IronTesseract reports while tesseract works through the pages (README).
using System;

namespace IronOcr.Events
{
    public class OcrProgressEventsArgs : EventArgs
    {
        public int PagesComplete { get; internal set; }
        public int TotalPages { get; internal set; }
    }
}
