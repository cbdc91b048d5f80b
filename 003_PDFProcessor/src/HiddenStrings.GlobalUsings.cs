// The names under which this part's code reads the hidden-string table; all reach PDFShared.HiddenStrings.
global using StringTable = PDFShared.HiddenStrings;
global using i18n = PDFShared.HiddenStrings;
