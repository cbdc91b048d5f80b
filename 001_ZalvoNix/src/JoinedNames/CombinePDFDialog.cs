// Names under which files of this part call CombinePDFDialog; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The dialog that reads the barcodes of an example file (SetFilePath, SetDetermination).
global using BarcodeOptions = CombinePDFDialog;
