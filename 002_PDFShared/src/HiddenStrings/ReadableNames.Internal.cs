// More holders of names the code reads and no file declares, in the form of ReadableNames.cs: a readable
// name holds itself, a name of a character or separator holds that character, a numbered (hidden) name is
// its token from PDFShared.HiddenStrings, and a role only a fixed form can fill (the PDF file syntax a
// reader looks for, a date format, a placeholder's brackets) holds that form, as its callers use it.
using PDFShared.Classes._Options;

namespace PDFShared
{
    internal static class Words
    {
        public const string Equal = "=";
        public const string Minus = "-";
    }

    internal static class ZStringGlobalVariables
    {
        public static readonly string Global1 = HiddenStrings.Token(nameof(Global1));
        public static readonly string Global12 = HiddenStrings.Token(nameof(Global12));
        public static readonly string Global16 = HiddenStrings.Token(nameof(Global16));
        public static readonly string Global120 = HiddenStrings.Token(nameof(Global120));
        public static readonly string Global121 = HiddenStrings.Token(nameof(Global121));
        public static readonly string Global122 = HiddenStrings.Token(nameof(Global122));
        public static readonly string Global123 = HiddenStrings.Token(nameof(Global123));
        public static readonly string Global124 = HiddenStrings.Token(nameof(Global124));
        public static readonly string Global125 = HiddenStrings.Token(nameof(Global125));
        public static readonly string Global126 = HiddenStrings.Token(nameof(Global126));
        public static readonly string Global127 = HiddenStrings.Token(nameof(Global127));
        public static readonly string Global128 = HiddenStrings.Token(nameof(Global128));
        public static readonly string Global129 = HiddenStrings.Token(nameof(Global129));
        public static readonly string Global130 = HiddenStrings.Token(nameof(Global130));
        public static readonly string Global131 = HiddenStrings.Token(nameof(Global131));
        public static readonly string Global132 = HiddenStrings.Token(nameof(Global132));
        public static readonly string Global133 = HiddenStrings.Token(nameof(Global133));
        public static readonly string Global135 = HiddenStrings.Token(nameof(Global135));
        public static readonly string Global136 = HiddenStrings.Token(nameof(Global136));
        public static readonly string Global138 = HiddenStrings.Token(nameof(Global138));
        public static readonly string Global139 = HiddenStrings.Token(nameof(Global139));
        public static readonly string Global140 = HiddenStrings.Token(nameof(Global140));
        public static readonly string Global141 = HiddenStrings.Token(nameof(Global141));
        public static readonly string Global142 = HiddenStrings.Token(nameof(Global142));
    }

    internal static class SharedPaths
    {
        public const string DriveMappingsFileName = "DriveMappingsFileName";
    }

    // Tx(.., .., text) hands back the text it is given.
    internal static class Loc
    {
        public static string Tx(int number, int form, string text) => text;
    }

    internal static class ShT
    {
        public const string DokumentMitTextAufklärungUngültigSeitenanzahlAbweichend = "DokumentMitTextAufklärungUngültigSeitenanzahlAbweichend";
        public const string FallbackNachKnotenbildung = "FallbackNachKnotenbildung";
        public const string FürTrennanalyseSteueraktionJobNachV2140 = "FürTrennanalyseSteueraktionJobNachV2140";
        public const string QuelldokumentOcrAufklärungVerwendet = "QuelldokumentOcrAufklärungVerwendet";
    }
}

namespace PDFShared.Classes
{
    internal static class SMACatalog
    {
    }

    internal static class PDFDateReaderStrings
    {
        public const string CreationDate = "CreationDate";
        public const string Encrypt = "Encrypt";
        public const string Info = "Info";
        public const string Metadata = "Metadata";
        public const string ModDate = "ModDate";
        public const string Prev = "Prev";
        public const string Root = "Root";
        public const string XRefStm = "XRefStm";
        public const string Slash = "/";
        public const string StartXref = "startxref";
        public const string Trailer = "trailer";
        public const string Xref = "xref";
        // " 12 0 R" after the key: group 1 is the object number.
        public const string IndirectRefPattern = @"\s+(\d+)\s+\d+\s+R";
    }

    internal static class Patterns
    {
        // The year groups are read with DateTime.ParseExact: four digits, or the two-digit short form.
        public const string DateFormat = "yyyy";
        public const string DatePattern = "yy";
        public const string BackSlashedDatePattern = "yyyy";
        public const string BackSlashedDateEndPattern = "yy";
        public const string HourIndicatorAm = "AM";
    }

    internal static class AppConstants
    {
        public const string AES256_ENCRYPTION_KEY = "AES256_ENCRYPTION_KEY";
        // The marker the other password fields store when the secret lives in the credential store.
        public const string PASSWORD_STORED_IN_CRED_MGR = SendSettings.cCredentialManagerPlaceholder;
    }

    internal static class FileHandling
    {
        public const string cDelimiterBegin = "<";
        public const string cDelimiterClose = ">";
    }

    internal static class FontFamilyFallback
    {
        public const string DEFAULT_FONT = "DEFAULT_FONT";
    }

    internal static class CrashLogger
    {
        public const string FolderName = "FolderName";
        public const string WarningsFolderName = "WarningsFolderName";
        public const string LogsFolderName = "Logs";
    }

    internal static class Filename
    {
        public const string AppPath = "AppPath";
        public const string AppRegistryPath = "AppRegistryPath";
    }

    internal static class Messages
    {
        public const string Na = "Na";
    }
}

namespace PDFShared.Classes._Data
{
    // The brackets of a data placeholder such as <Name>, as DataPlaceHolderHelper reads them.
    internal static class Placeholders
    {
        public const string Start = "<";
        public const string End = ">";
    }
}

namespace PDFShared.Classes._Other
{
    internal static class PDFSearchPatterns
    {
        public const string STARTXREF = "startxref";
        public const string TRAILER = "trailer";
        // The offset that follows the startxref keyword: group 1.
        public const string STARTXREF_OFFSET = @"startxref\s+(\d+)";
        public const string REPAIR_PAGES_ERROR = "REPAIR_PAGES_ERROR";
        public const string TEMP_EXTENSION = "TEMP_EXTENSION";
    }

    internal static class GhostscriptRecoveryPadding
    {
        // What stands at the offset that startxref names.
        public const string TARGET = "xref";
    }
}

namespace PDFShared.Classes._Service
{
    internal static class AnnotationStrings
    {
        public const string DefaultFontFamily = "DefaultFontFamily";
        public const string PageNumberToken = "PageNumberToken";
        public const string TotalPageCountToken = "TotalPageCountToken";
    }

    internal static class ApplicationProcessName
    {
        public const string MainApp = "MainApp";
    }

    internal static class GlobalResources
    {
        public const string NEIN = "NEIN";
    }
}

namespace PDFShared.Properties.MainResX
{
    internal static class Resource
    {
        public const string DoppelpunktMitLeerzeichen = ": ";
    }
}
