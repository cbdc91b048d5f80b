// The names under which this part's code reads the hidden-string table; all reach PDFShared.HiddenStrings.
global using StringTable = PDFShared.HiddenStrings;
global using EncodedStrings = PDFShared.HiddenStrings;
global using StringDecoder = PDFShared.HiddenStrings;
global using EncryptedStrings = PDFShared.HiddenStrings;
global using StringDecryptor = PDFShared.HiddenStrings;
global using ProtectedStrings = PDFShared.HiddenStrings;
global using Translator = PDFShared.HiddenStrings;
global using StringResources = PDFShared.HiddenStrings;
global using Labels = PDFShared.HiddenStrings;
global using TranslationHelper = PDFShared.HiddenStrings;
global using StringStore = PDFShared.HiddenStrings;
global using StringCryptoHelper = PDFShared.HiddenStrings;
global using StringManager = PDFShared.HiddenStrings;
global using StringPool = PDFShared.HiddenStrings;
global using LanguageProvider = PDFShared.HiddenStrings;
global using Strings = PDFShared.Strings;
