// The names under which this part's code reads the hidden-string table; all reach PDFShared.HiddenStrings.
global using StringDecryptor = PDFShared.HiddenStrings;
global using EncodedStrings = PDFShared.HiddenStrings;
global using StringTable = PDFShared.HiddenStrings;
global using StringResources = PDFShared.HiddenStrings;
global using PDFUnlockerConstants = PDFShared.HiddenStrings;
global using LowLevel = PDFShared.HiddenStrings;
