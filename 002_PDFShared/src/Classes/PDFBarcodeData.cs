/*
 * Describes one barcode found in a PDF: its page, index, format, decoded text and bounding
 * rectangle, plus point and size values that Newtonsoft.Json skips, so a serialized copy keeps
 * only the first group.
 */
using Newtonsoft.Json;
using PDFShared.Classes._Data;
using System.Drawing;

namespace PDFShared.Classes;

public class PDFBarcodeData
{
  private PointF[] ironBarcodePoints;
  private float ironBarcodeWidth = 0.0f;
  private float ironBarcodeHeight = 0.0f;
  /// <summary>
  /// Page number and index start at -1 until a reader sets them; format starts as QRCode and the
  /// rectangle as empty at the origin.
  /// </summary>
  private int pageNumber = -1;
  private int barcodeIndex = -1;
  private Barcode.Formats format = Barcode.Formats.QRCode;
  private string text = string.Empty;
  private Rectangle rect = new Rectangle(0, 0, 0, 0);

  public PDFBarcodeData()
  {
  }

  public int PageNumber
  {
    get => this.pageNumber;
    set => this.pageNumber = value;
  }

  public int BarcodeIndex
  {
    get => this.barcodeIndex;
    set => this.barcodeIndex = value;
  }

  public Barcode.Formats Format
  {
    get => this.format;
    set => this.format = value;
  }

  public string Text
  {
    get => this.text;
    set => this.text = value;
  }

  public Rectangle Rect
  {
    get => this.rect;
    set => this.rect = value;
  }

  [JsonIgnore]
  public PointF[] IronBarcodePoints
  {
    get => this.ironBarcodePoints;
    set => this.ironBarcodePoints = value;
  }

  [JsonIgnore]
  public float IronBarcodeWidth
  {
    get => this.ironBarcodeWidth;
    set => this.ironBarcodeWidth = value;
  }

  [JsonIgnore]
  public float IronBarcodeHeight
  {
    get => this.ironBarcodeHeight;
    set => this.ironBarcodeHeight = value;
  }
}
