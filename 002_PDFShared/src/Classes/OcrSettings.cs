/*
 * Holds OCR options as plain mutable properties with defaults, plus static helpers that map the
 * nested enums to display texts, list the file-with-text handlings in display order, list the
 * selectable output DPIs and pick a default OCR language from the system language. Both language
 * fields get their start value from GetDefaultLanguage when the object is constructed, so they
 * follow the system language at that moment. No setter checks its input, so any combination of
 * values can be stored.
 */
using IronOcr;
using PDFShared.Classes._Options;
using System.Collections.Generic;

namespace PDFShared.Classes
{
    public class OCRSettings
    {
        /// <summary>
        /// Letters including umlauts and ß, digits, five punctuation marks and a space, kept as one
        /// constant string.
        /// </summary>
        public const string cStandardCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÜßabcdefghijklmnopqrstuvwxyzäöü0123456789.,-?! ";

        private bool _DetectPageOrientation;
        public bool DetectPageOrientation { get => _DetectPageOrientation; set => _DetectPageOrientation = value; }

        private bool _Deskew;
        public bool Deskew { get => _Deskew; set => _Deskew = value; }

        private bool _DeskewOutputPages;
        public bool DeskewOutputPages { get => _DeskewOutputPages; set => _DeskewOutputPages = value; }

        private bool _Sharpen;
        public bool Sharpen { get => _Sharpen; set => _Sharpen = value; }

        private bool _Contrast;
        public bool Contrast { get => _Contrast; set => _Contrast = value; }

        private bool _ConvertPDFContentToImagesBeforehand;
        public bool ConvertPDFContentToImagesBeforehand { get => _ConvertPDFContentToImagesBeforehand; set => _ConvertPDFContentToImagesBeforehand = value; }

        /// <summary>
        /// Multithreading starts switched on, while the boolean flags declared before it start as
        /// false.
        /// </summary>
        private bool _Multithreaded = true;
        public bool Multithreaded { get => _Multithreaded; set => _Multithreaded = value; }

        /// <summary>
        /// Set for each new instance by calling GetDefaultLanguage, so objects created under
        /// different system languages can start with different languages.
        /// </summary>
        private OcrLanguage _PrimaryLanguage = GetDefaultLanguage();
        public OcrLanguage PrimaryLanguage { get => _PrimaryLanguage; set => _PrimaryLanguage = value; }

        /// <summary>
        /// The secondary language starts with the same value as the primary one, and it is stored
        /// even while this flag is false.
        /// </summary>
        private bool _UseSecondaryLanguage;
        public bool UseSecondaryLanguage { get => _UseSecondaryLanguage; set => _UseSecondaryLanguage = value; }
        private OcrLanguage _SecondaryLanguage = GetDefaultLanguage();
        public OcrLanguage SecondaryLanguage { get => _SecondaryLanguage; set => _SecondaryLanguage = value; }

        private bool _UpscaleLowResolutionScans = true;
        public bool UpscaleLowResolutionScans { get => _UpscaleLowResolutionScans; set => _UpscaleLowResolutionScans = value; }

        private OutputDPIOptions _OutputDPIOption = OutputDPIOptions.BasedOnImages;
        public OutputDPIOptions OutputDPIOption { get => _OutputDPIOption; set => _OutputDPIOption = value; }

        /// <summary>
        /// 225 is one of the values in GetAvailableOutputDPIs, but the setter accepts any integer.
        /// </summary>
        private int _CustomOutputDPI = 225;
        public int CustomOutputDPI { get => _CustomOutputDPI; set => _CustomOutputDPI = value; }

        /// <summary>
        /// With no initializer this starts as Ignore, the enum's first member.
        /// </summary>
        private HandlingsOfFilesWithText _HandlingOfFilesWithText;
        public HandlingsOfFilesWithText HandlingOfFilesWithText { get => _HandlingOfFilesWithText; set => _HandlingOfFilesWithText = value; }

        private bool _restrictCharacters = false;
        public bool RestrictCharacters { get => _restrictCharacters; set => _restrictCharacters = value; }

        /// <summary>
        /// Starts as UseWhitelist, the first member, while RestrictCharacters starts false.
        /// </summary>
        private CharacterRestrictions _characterRestriction;
        public CharacterRestrictions CharacterRestriction { get => _characterRestriction; set => _characterRestriction = value; }

        /// <summary>
        /// Starts with whatever text LowLevel.Strings.GetString returns for that key.
        /// </summary>
        private string _restrictedCharacters = LowLevel.Strings.GetString("Mh59YKgrOY5BRBxj9e6Zn1D3M8vB0NFc");
        public string RestrictedCharacters { get => _restrictedCharacters; set => _restrictedCharacters = value; }

        public enum OutputDPIOptions
        {
            Optimized,
            BasedOnImages,
            Custom
        }

        public enum HandlingsOfFilesWithText
        {
            Ignore,
            Process,
            CopyOnly,
            ProcessFilesWithHardlyAnyText
        }

        /// <summary>
        /// Returns the SharedGlobalStrings text for each restriction kind; any other value, such as
        /// a cast integer, yields an empty string.
        /// </summary>
        public static string GetCharacterRestrictionsDescription(CharacterRestrictions characterRestriction)
        {
            switch (characterRestriction)
            {
                case CharacterRestrictions.UseWhitelist:
                    return SharedGlobalStrings.NurFolgendeZeichenErlauben;
                case CharacterRestrictions.UseBlacklist:
                    return SharedGlobalStrings.FolgendeZeichenAusschließen;
                default:
                    return string.Empty;
            }
        }

        public enum CharacterRestrictions
        {
            UseWhitelist,
            UseBlacklist
        }

        /// <summary>
        /// Maps each of the four handlings to its SharedGlobalStrings text and returns an empty
        /// string for undefined values.
        /// </summary>
        public static string GetHandlingOfFilesWithTextName(HandlingsOfFilesWithText handling)
        {
            switch (handling)
            {
                case HandlingsOfFilesWithText.Ignore:
                    return SharedGlobalStrings.Ignorieren;
                case HandlingsOfFilesWithText.Process:
                    return SharedGlobalStrings.TrotzdemVerarbeiten;
                case HandlingsOfFilesWithText.CopyOnly:
                    return SharedGlobalStrings.NurInDasZielverzeichnisKopieren;
                case HandlingsOfFilesWithText.ProcessFilesWithHardlyAnyText:
                    return SharedGlobalStrings.DateienMitKaumTextVerarbeiten;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely;
        /// ProcessFilesWithHardlyAnyText comes second here although it is declared last.
        /// </summary>
        public static List<HandlingsOfFilesWithText> GetHandlingsOfFilesWithTextInDisplayOrder()
        {
            return new List<HandlingsOfFilesWithText>() { HandlingsOfFilesWithText.Ignore, HandlingsOfFilesWithText.ProcessFilesWithHardlyAnyText, HandlingsOfFilesWithText.Process, HandlingsOfFilesWithText.CopyOnly };
        }

        /// <summary>
        /// Nine fixed values from 96 to 1200 in ascending order, returned as a new list each time.
        /// </summary>
        public static List<int> GetAvailableOutputDPIs()
        {
            return new List<int>() { 96, 125, 150, 175, 200, 225, 300, 600, 1200 };
        }

        /// <summary>
        /// Compares the system language from OptionsGeneral with one looked-up string; an exact
        /// match gives German and any other result gives English.
        /// </summary>
        public static OcrLanguage GetDefaultLanguage()
        {
            if (OptionsGeneral.GetSystemLanguage() == LowLevel.Strings.GetString("mjooaykfh__ejndm"))
                return OcrLanguage.German;
            else
                return OcrLanguage.English;
        }
    }
}
