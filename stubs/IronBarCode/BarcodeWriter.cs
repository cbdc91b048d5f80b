// Stand-in for IronBarCode's writers: ZXing.Net encodes the value and draws it, System.Drawing saves the PNG
// (README). Only the members the program calls.
using System.Drawing.Imaging;
using System.IO;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace IronBarCode
{
    public class GeneratedBarcode
    {
        private readonly string value;
        private readonly BarcodeEncoding encoding;
        private readonly EncodingOptions options;

        internal GeneratedBarcode(string value, BarcodeEncoding encoding, EncodingOptions options)
        {
            this.value = value;
            this.encoding = encoding;
            this.options = options;
            // The caller draws its own label, so the bars go without the text ZXing would print under them.
            options.PureBarcode = true;
            // Encoding now lets a value the format cannot hold fail here, where the caller catches it.
            Draw().Dispose();
        }

        public GeneratedBarcode ResizeTo(int width, int height)
        {
            options.Width = width;
            options.Height = height;
            return this;
        }

        public byte[] ToPngBinaryData()
        {
            using (var bitmap = Draw())
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        private System.Drawing.Bitmap Draw()
        {
            var writer = new ZXing.BarcodeWriter { Format = BarcodeReader.ToFormats(encoding)[0], Options = options };
            return writer.Write(value);
        }
    }

    public static class BarcodeWriter
    {
        public static GeneratedBarcode CreateBarcode(string value, BarcodeEncoding encoding)
        {
            return new GeneratedBarcode(value, encoding, new EncodingOptions());
        }
    }

    public static class QRCodeWriter
    {
        public enum QrErrorCorrectionLevel
        {
            High,
        }

        public static GeneratedBarcode CreateQrCode(string value, int size, QrErrorCorrectionLevel level)
        {
            return new GeneratedBarcode(value, BarcodeEncoding.QRCode, new QrCodeEncodingOptions { ErrorCorrection = ErrorCorrectionLevel.H, Width = size, Height = size });
        }
    }

    public static class License
    {
        public static string LicenseKey { get; set; }
    }
}
