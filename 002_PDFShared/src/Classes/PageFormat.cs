namespace PDFShared.Classes
{
    public enum PageFormat
    {
        A0,
        A1,
        A2,
        A3,
        A4,
        A5,
        /// <summary>
        /// Other covers any page size not listed above.
        /// </summary>
        Other,

        // The main program's screenshot captures name these.
        Medium,
        Large,
        Widescreen
    }
}
