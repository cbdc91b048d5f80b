/*
 * Translates between the program's own barcode format and preprocessing enums and the IronBarCode
 * BarcodeEncoding and ReadingSpeed values, and supplies localized labels for both enums. Every
 * member is static and the class keeps no state, so an instance carries nothing. The two format
 * mappings undo each other for every format that has a case. Auto and None have no library
 * counterpart and take the fallback branches: QRCode for formats and Faster for reading speed. A
 * member added to either enum needs matching cases here, or it quietly takes those same fallbacks.
 */
using IronBarCode;

namespace PDFShared.Classes._Data
{
    public class Barcode
    {
        public enum Formats
        {
            /// <summary>
            /// Databar and Rss14 are separate members that map to separate library encodings,
            /// GS1DataBar and RSS14. Each maps back only to itself, so the two stay distinct
            /// through a round trip.
            /// </summary>
            Codabar,
            Code39,
            Code93,
            Code128,
            Code128GS1,
            EAN8,
            EAN13,
            ITF,
            UPCA,
            UPCE,
            MSI,
            Plessey,
            Databar,
            Rss14,
            PDF417,
            Aztec,
            DataMatrix,
            MaxiCode,
            QRCode,
            IntelligentMail,
            PharmaCode,

            // The main program's editors and menus list these names.
            Auto
        }

        /// <summary>
        /// Each of the first four members maps to the IronBarCode ReadingSpeed of the same name,
        /// which sets how much work the library spends looking for barcodes.
        /// </summary>
        public enum Preprocessings
        {
            Faster,
            Balanced,
            Detailed,
            ExtremeDetail,

            // The main program's editors and menus list these names.
            None
        }

        public Barcode()
        {
        }

        /// <summary>
        /// Any unknown value falls to the default and comes back as QRCode.
        /// </summary>
        public static BarcodeEncoding GetBarcodeEncodingFromFormat(Formats format)
        {
            // Code128GS1 and PharmaCode come after the others, but a switch does not depend on
            // case order. Auto has no case, so it becomes QRCode, and converting that back gives
            // Formats.QRCode, not Auto.
            switch (format)
            {
                case Formats.Codabar:
                    return BarcodeEncoding.Codabar;
                case Formats.Code39:
                    return BarcodeEncoding.Code39;
                case Formats.Code93:
                    return BarcodeEncoding.Code93;
                case Formats.Code128:
                    return BarcodeEncoding.Code128;
                case Formats.EAN8:
                    return BarcodeEncoding.EAN8;
                case Formats.EAN13:
                    return BarcodeEncoding.EAN13;
                case Formats.ITF:
                    return BarcodeEncoding.ITF;
                case Formats.UPCA:
                    return BarcodeEncoding.UPCA;
                case Formats.UPCE:
                    return BarcodeEncoding.UPCE;
                case Formats.MSI:
                    return BarcodeEncoding.MSI;
                case Formats.Plessey:
                    return BarcodeEncoding.Plessey;
                case Formats.Databar:
                    return BarcodeEncoding.GS1DataBar;
                case Formats.Rss14:
                    return BarcodeEncoding.RSS14;
                case Formats.PDF417:
                    return BarcodeEncoding.PDF417;
                case Formats.Aztec:
                    // Aztec maps to the library's AztecDefault, and GetFormatFromBarcodeEncoding
                    // maps only AztecDefault back to Aztec.
                    return BarcodeEncoding.AztecDefault;
                case Formats.DataMatrix:
                    return BarcodeEncoding.DataMatrix;
                case Formats.MaxiCode:
                    return BarcodeEncoding.MaxiCode;
                case Formats.QRCode:
                    return BarcodeEncoding.QRCode;
                case Formats.IntelligentMail:
                    return BarcodeEncoding.USPSIntelligentMail;
                case Formats.Code128GS1:
                    return BarcodeEncoding.GS1Code128;
                case Formats.PharmaCode:
                    return BarcodeEncoding.PharmaCode;
                default:
                    // This fallback also catches Auto, so a caller that must treat Auto
                    // differently has to test for it before calling.
                    return BarcodeEncoding.QRCode;
            }
        }

        public static Formats GetFormatFromBarcodeEncoding(BarcodeEncoding encoding)
        {
            // This mirrors GetBarcodeEncodingFromFormat case by case, so a round trip returns the
            // starting format for each format that has a case. Any library encoding without a case
            // here comes back as QRCode, the same result as an actual QR code.
            switch (encoding)
            {
                case BarcodeEncoding.Codabar:
                    return Formats.Codabar;
                case BarcodeEncoding.Code39:
                    return Formats.Code39;
                case BarcodeEncoding.Code93:
                    return Formats.Code93;
                case BarcodeEncoding.Code128:
                    return Formats.Code128;
                case BarcodeEncoding.EAN8:
                    return Formats.EAN8;
                case BarcodeEncoding.EAN13:
                    return Formats.EAN13;
                case BarcodeEncoding.ITF:
                    return Formats.ITF;
                case BarcodeEncoding.UPCA:
                    return Formats.UPCA;
                case BarcodeEncoding.UPCE:
                    return Formats.UPCE;
                case BarcodeEncoding.MSI:
                    return Formats.MSI;
                case BarcodeEncoding.Plessey:
                    return Formats.Plessey;
                case BarcodeEncoding.GS1DataBar:
                    return Formats.Databar;
                case BarcodeEncoding.RSS14:
                    return Formats.Rss14;
                case BarcodeEncoding.PDF417:
                    return Formats.PDF417;
                case BarcodeEncoding.AztecDefault:
                    return Formats.Aztec;
                case BarcodeEncoding.DataMatrix:
                    return Formats.DataMatrix;
                case BarcodeEncoding.MaxiCode:
                    return Formats.MaxiCode;
                case BarcodeEncoding.QRCode:
                    return Formats.QRCode;
                case BarcodeEncoding.USPSIntelligentMail:
                    return Formats.IntelligentMail;
                case BarcodeEncoding.GS1Code128:
                    return Formats.Code128GS1;
                case BarcodeEncoding.PharmaCode:
                    return Formats.PharmaCode;
                default:
                    return Formats.QRCode;
            }
        }

        /// <summary>
        /// Gives a display label for each format, including PharmaCode.
        /// </summary>
        public static string GetFormatDescription(Formats format)
        {
            // Auto has no case and returns an empty string, as does any undeclared value.
            // Code128GS1 uses the GS1_128 label, whose name differs from the member's.
            switch (format)
            {
                case Formats.Codabar:
                    return SharedGlobalStrings.Codabar;
                case Formats.Code39:
                    return SharedGlobalStrings.Code39;
                case Formats.Code93:
                    return SharedGlobalStrings.Code93;
                case Formats.Code128:
                    return SharedGlobalStrings.Code128;
                case Formats.EAN8:
                    return SharedGlobalStrings.EAN8;
                case Formats.EAN13:
                    return SharedGlobalStrings.EAN13;
                case Formats.ITF:
                    return SharedGlobalStrings.ITF;
                case Formats.UPCA:
                    return SharedGlobalStrings.UPCA;
                case Formats.UPCE:
                    return SharedGlobalStrings.UPCE;
                case Formats.MSI:
                    return SharedGlobalStrings.MSI;
                case Formats.Plessey:
                    return SharedGlobalStrings.Plessey;
                case Formats.Databar:
                    return SharedGlobalStrings.Databar;
                case Formats.Rss14:
                    return SharedGlobalStrings.Rss14;
                case Formats.PDF417:
                    return SharedGlobalStrings.PDF417;
                case Formats.Aztec:
                    return SharedGlobalStrings.Aztec;
                case Formats.DataMatrix:
                    return SharedGlobalStrings.DataMatrix;
                case Formats.MaxiCode:
                    return SharedGlobalStrings.MaxiCode;
                case Formats.QRCode:
                    return SharedGlobalStrings.QRCode;
                case Formats.IntelligentMail:
                    return SharedGlobalStrings.IntelligentMail;
                case Formats.PharmaCode:
                    return SharedGlobalStrings.PharmaCode;
                case Formats.Code128GS1:
                    return SharedGlobalStrings.GS1_128;
                default:
                    return string.Empty;
            }
        }

        public static ReadingSpeed GetBarcodeReadingSpeedFromPreprocessing(Preprocessings preprocessing)
        {
            switch (preprocessing)
            {
                case Preprocessings.Faster:
                    return ReadingSpeed.Faster;
                case Preprocessings.Balanced:
                    return ReadingSpeed.Balanced;
                case Preprocessings.Detailed:
                    return ReadingSpeed.Detailed;
                case Preprocessings.ExtremeDetail:
                    return ReadingSpeed.ExtremeDetail;
            }
            // None and any undeclared value leave the switch without a match and reach this
            // return. They get Faster, the same speed as Preprocessings.Faster.
            return ReadingSpeed.Faster;
        }

        public static string GetPreprocessingDescription(Preprocessings preprocessing)
        {
            // Each of the first four levels gets its own label. None has no case, so it returns an
            // empty string, like any undeclared value.
            switch (preprocessing)
            {
                case Preprocessings.Faster:
                    return SharedGlobalStrings.Gering;
                case Preprocessings.Balanced:
                    return SharedGlobalStrings.MittelEmpfohlen;
                case Preprocessings.Detailed:
                    return SharedGlobalStrings.Hoch;
                case Preprocessings.ExtremeDetail:
                    return SharedGlobalStrings.SehrHoch;
                default:
                    return string.Empty;
            }
        }
    }
}
