/*
 * Reads barcodes from PDF documents and files through PDFBarcodeReader and caches per-file results
 * in a shared Instance. Files are keyed by path, size and last write time, so an edited file gets
 * a fresh key, and under each key results are split by format and preprocessing in
 * PDFBarcodeFileData. GetPDFBarcodeDataListFromDict indexes the dictionaries directly, so an entry
 * must first be filled by TryReadBarcodesFromFile or AddPDFBarcodeDataList, while the path-based
 * GetBarcodes methods read on demand through CreateDataDetermination. A FIFO queue of at most 50
 * keys bounds the cache.
 */
using System;
using Patagames.Pdf.Net;
using PDFShared.Classes._Data;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes;

public class PDFBarcodeProvider
{
  public static readonly PDFBarcodeProvider Instance = new PDFBarcodeProvider();
  /// <summary>
  /// When set, this handler replaces the built-in read in TryReadBarcodesFromFile; it receives the
  /// path and settings, and that call returns true without storing a list.
  /// </summary>
  private EventHandler<PDFBarcodeProvider.BarcodeConfigEventArgs> onBeforeReadingFile;
  private EventHandler<PDFBarcodeProvider.BarcodeReadingStatusEventArgs> onAfterReadingFile;
  private Dictionary<string, PDFBarcodeFileData> pdfBarcodeFileDataDictionary = new Dictionary<string, PDFBarcodeFileData>();
  private Queue<string> pathQueue = new Queue<string>();

  public PDFBarcodeProvider()
  {
  }

  public EventHandler<PDFBarcodeProvider.BarcodeConfigEventArgs> OnBeforeReadingFile
  {
    get => this.onBeforeReadingFile;
    set => this.onBeforeReadingFile = value;
  }

  public EventHandler<PDFBarcodeProvider.BarcodeReadingStatusEventArgs> OnAfterReadingFile
  {
    get => this.onAfterReadingFile;
    set => this.onAfterReadingFile = value;
  }

  public bool GetContainsBarcodesFromFile(string path, DataDetermination dataDetermination)
  {
    string key = PDFBarcodeProvider.GetFileHash(path);
    return this.pdfBarcodeFileDataDictionary.ContainsKey(key) && this.pdfBarcodeFileDataDictionary[key].GetContainsCorrection(dataDetermination);
  }

  public List<PDFBarcodeData> GetPDFBarcodeDataListFromDict(string path, DataDetermination dataDetermination) => this.pdfBarcodeFileDataDictionary[PDFBarcodeProvider.GetFileHash(path)].GetList(dataDetermination);

  /// <summary>
  /// Overrides the format with barcodeFormat but keeps the preprocessing; the reader's success flag
  /// and message are discarded, so the caller gets whatever list the reader produced, and the cache
  /// is not used.
  /// </summary>
  public List<PDFBarcodeData> GetBarcodesFromPdfDocument(
    PdfDocument document,
    Barcode.Formats barcodeFormat,
    DataDetermination dataDetermination)
  {
    DataDetermination determination = new DataDetermination();
    determination.BarcodeFormat = barcodeFormat;
    determination.BarcodePreprocessing = dataDetermination.BarcodePreprocessing;
    List<PDFBarcodeData> dataList = new List<PDFBarcodeData>();
    PDFBarcodeReader.TryReadBarcodesFromPDFDocument(document, determination, out dataList, out string _);
    return dataList;
  }

  public List<PDFBarcodeData> GetBarcodesFromPdfPage(
    PdfDocument document,
    int pageNumber,
    Barcode.Formats barcodeFormat,
    DataDetermination dataDetermination)
  {
    List<PDFBarcodeData> barcodesFromPdfDocument = new List<PDFBarcodeData>();
    // Copies the single page into a temporary document, disposed at the end of the block, and
    // scans that; pageNumber is passed as the page-range string for ImportPages and the page is
    // inserted at index 0.
    using (PdfDocument emptyPage = PdfDocument.CreateNew())
    {
      emptyPage.Pages.ImportPages(document, pageNumber.ToString(), 0);
      barcodesFromPdfDocument = this.GetBarcodesFromPdfDocument(emptyPage, barcodeFormat, dataDetermination);
    }
    return barcodesFromPdfDocument;
  }

  public List<PDFBarcodeData> GetBarcodesFromPdfDocument(
    string path,
    Barcode.Formats barcodeFormat,
    DataDetermination dataDetermination)
  {
    DataDetermination determination = this.CreateDataDetermination(path, barcodeFormat, dataDetermination);
    // ToList returns a copy, so callers can change the result without altering the cached list.
    return this.pdfBarcodeFileDataDictionary[PDFBarcodeProvider.GetFileHash(path)].GetList(determination).ToList<PDFBarcodeData>();
  }

  public List<PDFBarcodeData> GetBarcodesFromPdfPage(
    string path,
    int pageNumber,
    Barcode.Formats barcodeFormat,
    DataDetermination dataDetermination)
  {
    // Filters the whole file's cached results by PageNumber, so the file is read at most once for
    // all its pages.
    return this.GetBarcodesFromPdfDocument(path, barcodeFormat, dataDetermination).Where<PDFBarcodeData>((Func<PDFBarcodeData, bool>) (barcodeData => barcodeData.PageNumber == pageNumber)).ToList<PDFBarcodeData>();
  }

  public bool TryReadBarcodesFromDocument(
    PdfDocument document,
    DataDetermination dataDetermination,
    out List<PDFBarcodeData> dataList,
    out string errorMsg)
  {
    PDFBarcodeReader.TryReadBarcodesFromPDFDocument(document, dataDetermination, out dataList, out errorMsg);
    // Success is judged by an empty error message, not by the reader's return value.
    return string.IsNullOrEmpty(errorMsg);
  }

  public bool TryReadBarcodesFromFile(
    string path,
    DataDetermination dataDetermination,
    out string errorMsg)
  {
    string key = PDFBarcodeProvider.GetFileHash(path);
    // For a missing file FileInfo.Length throws, so the key is the bare path; an empty entry is
    // registered under it and false is returned with an empty message.
    if (!File.Exists(path))
    {
      if (!this.pdfBarcodeFileDataDictionary.ContainsKey(key))
      {
        this.AddToFileDictionary(key);
        this.pdfBarcodeFileDataDictionary.Add(key, new PDFBarcodeFileData());
      }
      errorMsg = string.Empty;
      return false;
    }
    if (!this.pdfBarcodeFileDataDictionary.ContainsKey(key))
      this.AddToFileDictionary(key);
    errorMsg = string.Empty;
    // A cached list for this format and preprocessing means no read happens and true is returned.
    if (!this.GetContainsBarcodesFromFile(path, dataDetermination))
    {
      if (this.OnBeforeReadingFile != null)
      {
        this.OnBeforeReadingFile((object) this, new PDFBarcodeProvider.BarcodeConfigEventArgs()
        {
          Path = path,
          DataDetermination = dataDetermination
        });
      }
      else
      {
        List<PDFBarcodeData> dataList = new List<PDFBarcodeData>();
        PDFBarcodeReader.TryReadBarcodesFromFile(path, dataDetermination, out dataList, out errorMsg);
        OutlookHelper.CollectIf(true);
        // After a failed read the file keeps an entry but gets no list for this pair, so the next
        // call for the same pair reads the file again.
        if (!string.IsNullOrEmpty(errorMsg))
        {
          if (!this.pdfBarcodeFileDataDictionary.ContainsKey(key))
            this.pdfBarcodeFileDataDictionary.Add(key, new PDFBarcodeFileData());
          return false;
        }
        if (!this.ContainsFile(path))
          this.pdfBarcodeFileDataDictionary.Add(key, new PDFBarcodeFileData());
        this.pdfBarcodeFileDataDictionary[key].AddList(dataDetermination, dataList);
      }
    }
    return string.IsNullOrEmpty(errorMsg);
  }

  private void AddToFileDictionary(string hashedPath)
  {
    // With 50 keys queued, enqueuing a 51st makes the count 51, so the oldest key is dequeued and
    // its file entry removed; a key already queued is not re-added and keeps its place.
    if (this.pathQueue.Contains(hashedPath))
      return;
    this.pathQueue.Enqueue(hashedPath);
    if (this.pathQueue.Count <= 50)
      return;
    this.pdfBarcodeFileDataDictionary.Remove(this.pathQueue.Dequeue());
  }

  public void AddPDFBarcodeDataList(
    string path,
    DataDetermination dataDetermination,
    List<PDFBarcodeData> dataList)
  {
    string fileHash = PDFBarcodeProvider.GetFileHash(path);
    if (!this.ContainsFile(path))
    {
      this.pdfBarcodeFileDataDictionary.Add(fileHash, new PDFBarcodeFileData());
      this.AddToFileDictionary(fileHash);
    }
    this.pdfBarcodeFileDataDictionary[fileHash].AddList(dataDetermination, dataList);
  }

  private bool ContainsFile(string path) => this.pdfBarcodeFileDataDictionary.ContainsKey(PDFBarcodeProvider.GetFileHash(path));

  internal int GetFileDictionaryCount() => this.pdfBarcodeFileDataDictionary.Count;

  private static string GetFileHash(string path)
  {
    try
    {
      FileInfo fileInfo = new FileInfo(path);
      // E.g. a 1024-byte file at C:\a.pdf gives "C:\a.pdf_1024_" followed by its write-time ticks.
      return $"{path}_{fileInfo.Length}_{fileInfo.LastWriteTimeUtc.Ticks}";
    }
    catch
    {
      return path;
    }
  }

  private DataDetermination CreateDataDetermination(
    string path,
    Barcode.Formats barcodeFormat,
    DataDetermination dataDetermination)
  {
    DataDetermination determination = new DataDetermination()
    {
      BarcodeFormat = barcodeFormat,
      BarcodePreprocessing = dataDetermination.BarcodePreprocessing
    };
    string key = PDFBarcodeProvider.GetFileHash(path);
    string errorMsg;
    // The read result decides only whether an exception is thrown; the returned determination is
    // the key the caller then looks up.
    if (!this.GetContainsBarcodesFromFile(key, determination) && !this.TryReadBarcodesFromFile(path, determination, out errorMsg))
      throw new Exception(errorMsg);
    return determination;
  }

  /// <summary>
  /// Carries the path and settings of a read that OnBeforeReadingFile takes over.
  /// </summary>
  public class BarcodeConfigEventArgs : EventArgs
  {
    private string path;
    private DataDetermination dataDetermination;

    public BarcodeConfigEventArgs()
    {
    }

    public string Path
    {
      get => this.path;
      set => this.path = value;
    }

    public DataDetermination DataDetermination
    {
      get => this.dataDetermination;
      set => this.dataDetermination = value;
    }
  }

  public class BarcodeReadingStatusEventArgs : EventArgs
  {
    private string errorMsg;

    public BarcodeReadingStatusEventArgs()
    {
    }

    public string ErrorMsg
    {
      get => this.errorMsg;
      set => this.errorMsg = value;
    }
  }
}
