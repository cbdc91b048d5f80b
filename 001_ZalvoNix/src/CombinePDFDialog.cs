/*
 * Shows a progress dialog while barcodes are read from one PDF file on a background worker. The
 * caller sets the file path and the determination before showing the form. Load fills the filename
 * and scan-type labels, Shown starts the worker, and DoWork reads barcodes and adds them to the
 * shared provider. RunWorkerCompleted then shows any error message and closes the form.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

public sealed partial class CombinePDFDialog : Form
{
    private string _outputFilename;
    private DataDetermination _testTableDetermination;
    private Patagames.Pdf.Net.PdfDocument _pdfDocument;

    public CombinePDFDialog()
    {
        this.InitializeComponent();
    }

    #region public methods

    public string GetFilePath()
    {
        return this._outputFilename;
    }

    public void SetFilePath(string filename)
    {
        this._outputFilename = filename;
    }

    public DataDetermination GetDetermination()
    {
        return this._testTableDetermination;
    }

    public void SetDetermination(DataDetermination type)
    {
        this._testTableDetermination = type;
    }

    public Patagames.Pdf.Net.PdfDocument GetDocument()
    {
        return this._pdfDocument;
    }

    public void SetDocument(Patagames.Pdf.Net.PdfDocument doc)
    {
        this._pdfDocument = doc;
    }

    #endregion

    #region events

    private void CombinePDFDialog_Load(object sender, EventArgs e)
    {
        this._filenameLabel.Text = Path.GetFileName(this.GetFilePath());
        // The determination must be set before the form loads, because its BarcodePreprocessing is
        // read here.
        this._typeOfScanLabel.Text = Barcode.GetPreprocessingDescription(this.GetDetermination().BarcodePreprocessing);
    }

    private void CombinePDFDialog_Shown(object sender, EventArgs e)
    {
        // Starting the work in Shown rather than Load means the dialog is already visible before
        // reading begins.
        this._backgroundWorker.RunWorkerAsync();
    }

    private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        // A missing file yields an empty result, so the completed handler closes the dialog
        // without any message.
        if (!File.Exists(this.GetFilePath()))
        {
            e.Result = string.Empty;
            return;
        }

        List<PDFBarcodeData> barcodeDataList = null;

        string errorMessage;
        PDFBarcodeReader.TryReadBarcodesFromFile(this.GetFilePath(), this.GetDetermination(), out barcodeDataList, out errorMessage);

        // add pdf barcode data to collection
        if (string.IsNullOrEmpty(errorMessage))
        {
            PDFBarcodeProvider.Instance.AddPDFBarcodeDataList(this.GetFilePath(), this.GetDetermination(), barcodeDataList);
        }

        e.Result = errorMessage;

        OutlookHelper.CollectIf(true);
    }

    private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // An exception thrown inside DoWork arrives as e.Error and takes precedence over the
        // result string.
        var errorMessage = e.Error != null ? e.Error.Message : e.Result as string;
        if (errorMessage != null && !string.IsNullOrEmpty(errorMessage))
        {
            MessageBox.Show(LocalizedStrings.LocalizedText082() + StringTable.Get(25305035) + errorMessage);
        }

        // The dialog closes in every case, whether or not an error was shown.
        this.Close();
    }

    #endregion
}
