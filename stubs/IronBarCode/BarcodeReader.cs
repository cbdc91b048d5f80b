// Stand-in for IronBarCode's reader: ZXing.Net decodes the bitmap (README). Only the members the program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IronSoftware.Drawing;
using ZXing;

namespace IronBarCode
{
    [Flags]
    public enum BarcodeEncoding
    {
        QRCode = 1 << 0,
        Code128 = 1 << 1,
        GS1Code128 = 1 << 2,
        Code39 = 1 << 3,
        Code93 = 1 << 4,
        Codabar = 1 << 5,
        EAN8 = 1 << 6,
        EAN13 = 1 << 7,
        UPCA = 1 << 8,
        UPCE = 1 << 9,
        ITF = 1 << 10,
        MSI = 1 << 11,
        Plessey = 1 << 12,
        GS1DataBar = 1 << 13,
        RSS14 = 1 << 14,
        PDF417 = 1 << 15,
        Aztec = 1 << 16,
        AztecDefault = 1 << 17,
        DataMatrix = 1 << 18,
        MaxiCode = 1 << 19,
        USPSIntelligentMail = 1 << 20,
        PharmaCode = 1 << 21,
    }

    public enum ReadingSpeed
    {
        Faster,
        Balanced,
        Detailed,
        ExtremeDetail,
    }

    // ZXing.Net has only the one (basic) scan; the value is kept but changes nothing.
    public enum BarcodeScanMode
    {
        OnlyBasicScan,
    }

    public class CropRectangle
    {
        internal Rectangle Rectangle;

        public static implicit operator CropRectangle(Rectangle rectangle)
        {
            return new CropRectangle { Rectangle = rectangle };
        }
    }

    public class BarcodeReaderOptions
    {
        public bool ExpectMultipleBarcodes { get; set; }
        public BarcodeEncoding ExpectBarcodeTypes { get; set; }
        public ReadingSpeed Speed { get; set; }
        public CropRectangle CropArea { get; set; }
        public BarcodeScanMode ScanMode { get; set; }
    }

    public class BarcodeResult
    {
        public string Text { get; internal set; }
    }

    public static class BarcodeReader
    {
        public static BarcodeResult[] Read(AnyBitmap image, BarcodeReaderOptions options)
        {
            Bitmap bitmap = image.Bitmap;
            Rectangle area = options.CropArea == null ? Rectangle.Empty : Rectangle.Intersect(options.CropArea.Rectangle, new Rectangle(Point.Empty, bitmap.Size));
            Bitmap cropped = area.Width > 0 && area.Height > 0 ? bitmap.Clone(area, bitmap.PixelFormat) : null;
            try
            {
                var reader = new ZXing.BarcodeReader { AutoRotate = options.Speed >= ReadingSpeed.Detailed };
                reader.Options.PossibleFormats = ToFormats(options.ExpectBarcodeTypes);
                reader.Options.TryHarder = options.Speed != ReadingSpeed.Faster;
                reader.Options.TryInverted = options.Speed == ReadingSpeed.ExtremeDetail;
                reader.Options.AssumeGS1 = options.ExpectBarcodeTypes == BarcodeEncoding.GS1Code128;
                Bitmap source = cropped ?? bitmap;
                Result[] found = options.ExpectMultipleBarcodes ? reader.DecodeMultiple(source) : new[] { reader.Decode(source) };
                return (found ?? new Result[0]).Where(r => r != null).Select(r => new BarcodeResult { Text = r.Text }).ToArray();
            }
            finally
            {
                cropped?.Dispose();
            }
        }

        internal static List<BarcodeFormat> ToFormats(BarcodeEncoding encoding)
        {
            var formats = new List<BarcodeFormat>();
            foreach (BarcodeEncoding flag in Enum.GetValues(typeof(BarcodeEncoding)))
            {
                if ((encoding & flag) != 0)
                {
                    formats.AddRange(ToFormat(flag));
                }
            }
            return formats.Distinct().ToList();
        }

        private static BarcodeFormat[] ToFormat(BarcodeEncoding encoding)
        {
            switch (encoding)
            {
                case BarcodeEncoding.Code128:
                case BarcodeEncoding.GS1Code128: return new[] { BarcodeFormat.CODE_128 };
                case BarcodeEncoding.Code39: return new[] { BarcodeFormat.CODE_39 };
                case BarcodeEncoding.Code93: return new[] { BarcodeFormat.CODE_93 };
                case BarcodeEncoding.Codabar: return new[] { BarcodeFormat.CODABAR };
                case BarcodeEncoding.EAN8: return new[] { BarcodeFormat.EAN_8 };
                case BarcodeEncoding.EAN13: return new[] { BarcodeFormat.EAN_13 };
                case BarcodeEncoding.UPCA: return new[] { BarcodeFormat.UPC_A };
                case BarcodeEncoding.UPCE: return new[] { BarcodeFormat.UPC_E };
                case BarcodeEncoding.ITF: return new[] { BarcodeFormat.ITF };
                case BarcodeEncoding.MSI: return new[] { BarcodeFormat.MSI };
                case BarcodeEncoding.Plessey: return new[] { BarcodeFormat.PLESSEY };
                case BarcodeEncoding.GS1DataBar: return new[] { BarcodeFormat.RSS_14, BarcodeFormat.RSS_EXPANDED };
                case BarcodeEncoding.RSS14: return new[] { BarcodeFormat.RSS_14 };
                case BarcodeEncoding.PDF417: return new[] { BarcodeFormat.PDF_417 };
                case BarcodeEncoding.Aztec:
                case BarcodeEncoding.AztecDefault: return new[] { BarcodeFormat.AZTEC };
                case BarcodeEncoding.DataMatrix: return new[] { BarcodeFormat.DATA_MATRIX };
                case BarcodeEncoding.MaxiCode: return new[] { BarcodeFormat.MAXICODE };
                case BarcodeEncoding.USPSIntelligentMail: return new[] { BarcodeFormat.IMB };
                case BarcodeEncoding.PharmaCode: return new[] { BarcodeFormat.PHARMA_CODE };
                default: return new[] { BarcodeFormat.QR_CODE };
            }
        }
    }
}
