/*
 * Caches the barcode lists read from one file, one list per pair of barcode format and
 * preprocessing taken from a DataDetermination; its other values do not affect the key.
 */
using PDFShared.Classes._Data;
using System.Collections.Generic;

namespace PDFShared.Classes;

public class PDFBarcodeFileData
{
  private Dictionary<(Barcode.Formats format, Barcode.Preprocessings preprocessing), List<PDFBarcodeData>> barcodeDataDictionary = new Dictionary<(Barcode.Formats, Barcode.Preprocessings), List<PDFBarcodeData>>();

  public PDFBarcodeFileData()
  {
  }

  public bool GetContainsCorrection(DataDetermination dataDetermination) => this.barcodeDataDictionary.ContainsKey(PDFBarcodeFileData.GetTuple(dataDetermination));

  /// <summary>
  /// Replaces any list already stored for the pair; the list is stored by reference, so later
  /// changes to it show in the cache.
  /// </summary>
  public void AddList(DataDetermination dataDetermination, List<PDFBarcodeData> dataList)
  {
    (Barcode.Formats, Barcode.Preprocessings) tuple = PDFBarcodeFileData.GetTuple(dataDetermination);
    if (!this.barcodeDataDictionary.ContainsKey(tuple))
      this.barcodeDataDictionary.Add(tuple, dataList);
    this.barcodeDataDictionary[tuple] = dataList;
  }

  /// <summary>
  /// Throws KeyNotFoundException when the pair was never added, so callers check
  /// GetContainsCorrection first.
  /// </summary>
  public List<PDFBarcodeData> GetList(DataDetermination dataDetermination) => this.barcodeDataDictionary[PDFBarcodeFileData.GetTuple(dataDetermination)];

  private static (Barcode.Formats, Barcode.Preprocessings) GetTuple(
    DataDetermination dataDetermination)
  {
    return (dataDetermination.BarcodeFormat, dataDetermination.BarcodePreprocessing);
  }
}
