/*
 * Holds the settings that say where one extracted value comes from (document text, barcode, PDF
 * metadata, file information, custom text, another placeholder's result, a form field or a
 * sequential counter), and resolves or describes some of those sources. The instance methods take
 * their inputs from the object's own settings and from SelectedExampleFile, then pass them to
 * static overloads with explicit arguments. The Try methods report failure as false plus a message
 * rather than by throwing. PDF metadata is read either by path through PDFDataProvider.Instance or
 * from an open PdfDocument through PDFMetadataReader. Further helpers find the placeholder names
 * that earlier rules provide, or that a text contains, and map enum values to localized strings
 * from SharedGlobalStrings.
 */
using PDFShared.Enums;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Patagames.Pdf.Net;
using Newtonsoft.Json;
using System.Data;

namespace PDFShared.Classes._Data
{
    public class DataDetermination
    {
        /// <summary>
        /// Only DocumentText is given a number (0) and every later member counts up from it in
        /// declaration order, so inserting or reordering a member changes the numeric value of all
        /// members after it.
        /// </summary>
        public enum Sources
        {
            DocumentText = 0,
            Barcode,
            PDFProperty,
            FileProperty,
            CustomData,
            PlaceholderValue,
            FormFieldValue,
            SequentialNumber,
            // The main program's editors and menus list these names.
            OcrText, Image, Current, None, ClaimData, PolicyData, SurveyData, MinRange, MaxRange, Local,
            /// <summary>
            /// GetSourceDescription returns a text only for the eight members above OcrText; each
            /// of these and the members below gets an empty string from both overloads.
            /// </summary>
            Cover, AddressBlockLeft, AddressBlockRight, EDIFACT, Filename, FilenameOrCover, AddressBlockRightTag, PdfDocument_Attachment,

            // The main program's screenshot captures name these.
            Automatically
        }

        /// <summary>
        /// Position, Keyword and TextOfPages are the only members GetSourceDescription turns into
        /// text; any other value yields an empty description.
        /// </summary>
        public enum TextDeterminations
        {
            Position = 0,
            Keyword,
            TextOfPages,

            // The main program's editors and menus list these names.
            SelectSpecificTextDetermination,
            SelectSpecificTextPerPage,
            None, Both, Page, Text
        }

        public enum PDFProperties
        {
            Title,
            Author,
            Subject,
            Keywords,
            Creator,
            Producer,
            CreationDate,
            ModificationDate,
            VersionNumber,
            PageCount
        }
        /// <summary>
        /// Each member is resolved from a file path by TryGetFilePropertyValue and named by
        /// GetFilePropertyDescription.
        /// </summary>
        public enum FileProperties
        {
            FileName = 0,
            FolderName,
            Path,
            FullPath,
            DateCreated,
            DateModified,
            FileNameWithoutExtension
        }

        private Sources source;
        public Sources Source { get => source; set => source = value; }
        /// <summary>
        /// A new instance starts in Keyword mode rather than at the enum's zero value, Position.
        /// </summary>
        private TextDeterminations textDetermination = TextDeterminations.Keyword;
        public TextDeterminations TextDetermination { get => textDetermination; set => textDetermination = value; }
        /// <summary>
        /// A new instance defaults to QR codes with the Balanced preprocessing rather than to each
        /// enum's zero value.
        /// </summary>
        private Barcode.Formats barcodeFormat = Barcode.Formats.QRCode;
        public Barcode.Formats BarcodeFormat { get => barcodeFormat; set => barcodeFormat = value; }
        private Barcode.Preprocessings barcodePreprocessing = Barcode.Preprocessings.Balanced;
        public Barcode.Preprocessings BarcodePreprocessing { get => barcodePreprocessing; set => barcodePreprocessing = value; }
        private PDFProperties pdfProperty;
        public PDFProperties PDFProperty { get => pdfProperty; set => pdfProperty = value; }
        private FileProperties fileProperty;
        public FileProperties FileProperty { get => fileProperty; set => fileProperty = value; }
        private string customText = string.Empty;
        public string CustomText { get => customText; set => customText = value; }
        /// <summary>
        /// Names the extraction rule whose result is used when Source is PlaceholderValue; the
        /// parameterless TryGetPlaceholderValue overload reads it.
        /// </summary>
        private string placholderGroupName = string.Empty;
        public string PlacholderGroupName { get => placholderGroupName; set => placholderGroupName = value; }
        /// <summary>
        /// Created with the instance, so it is non-null unless a caller assigns null.
        /// </summary>
        private FormFieldsSettings formsSettings = new();
        public FormFieldsSettings FormsSettings { get => formsSettings; set => formsSettings = value; }
        /// <summary>
        /// Settings for the SequentialNumber source: counter id, first value 1, increment 1, format
        /// "0", and an optional count of days; none of them is read in this class.
        /// </summary>
        private int sequentialCounterId = 0;
        public int SequentialCounterId { get => sequentialCounterId; set => sequentialCounterId = value; }
        private long sequentialStart = 1;
        public long SequentialStart { get => sequentialStart; set => sequentialStart = value; }
        private int sequentialIncrement = 1;
        public int SequentialIncrement { get => sequentialIncrement; set => sequentialIncrement = value; }
        private string sequentialFormat = "0";
        public string SequentialFormat { get => sequentialFormat; set => sequentialFormat = value; }
        private int? sequentialDeleteAfterDays = null;
        public int? SequentialDeleteAfterDays { get => sequentialDeleteAfterDays; set => sequentialDeleteAfterDays = value; }

        private string selectedExampleFile = string.Empty;
        /// <summary>
        /// Newtonsoft.Json skips this property, so the example file path is never written with the
        /// settings; it only supplies the path for the instance TryGetPDFPropertyValue and
        /// TryGetFilePropertyValue overloads.
        /// </summary>
        [JsonIgnore]
        public string SelectedExampleFile { get => selectedExampleFile; set => selectedExampleFile = value; }

        public bool GetSourceIsDocumentText()
        {
            return GetSourceIsDocumentText(Source);
        }

        /// <summary>
        /// Barcode counts as document text here because both read the document's content;
        /// GetSourceIsDocumentTextOnly is the check that excludes it.
        /// </summary>
        public static bool GetSourceIsDocumentText(Sources source)
        {
            return source == Sources.DocumentText || source == Sources.Barcode;
        }

        public bool GetSourceIsDocumentTextOnly()
        {
            return GetSourceIsDocumentTextOnly(Source);
        }

        public static bool GetSourceIsDocumentTextOnly(Sources source)
        {
            return source == Sources.DocumentText;
        }

        /// <summary>
        /// Options for the FormFieldValue source: a field name that includes an index, and whether
        /// an empty field value may be accepted.
        /// </summary>
        public class FormFieldsSettings
        {
            private string nameInclIndex = string.Empty;
            public string NameInclIndex { get => nameInclIndex; set => nameInclIndex = value; }

            private bool allowEmptyValues = false;
            public bool AllowEmptyValues { get => allowEmptyValues; set => allowEmptyValues = value; }
        }

        /// <summary>
        /// Reads the chosen property from already loaded metadata. An enum value not handled by the
        /// switch leaves validResult false with an empty message, and an exception reports the
        /// inner exception's message if there is one.
        /// </summary>
        private static bool getPDFPropertyValue(PDFMetadata pdfMetadata, PDFProperties pdfProperty, out string exceptionMsg, out string propertyValue)
        {
            bool validResult = false;

            exceptionMsg = string.Empty;
            propertyValue = string.Empty;

            try
            {
                switch (pdfProperty)
                {
                    case PDFProperties.Title: propertyValue = pdfMetadata.Title; validResult = true; break;
                    case PDFProperties.Author: propertyValue = pdfMetadata.Author; validResult = true; break;
                    case PDFProperties.Subject: propertyValue = pdfMetadata.Subject; validResult = true; break;
                    case PDFProperties.Keywords: propertyValue = pdfMetadata.Keywords; validResult = true; break;
                    case PDFProperties.Creator: propertyValue = pdfMetadata.Creator; validResult = true; break;
                    case PDFProperties.Producer: propertyValue = pdfMetadata.Producer; validResult = true; break;
                    // Both date values go through ToString() with no format, so the text follows
                    // the current culture.
                    case PDFProperties.CreationDate: propertyValue = pdfMetadata.CreationDate.ToString(); validResult = true; break;
                    case PDFProperties.ModificationDate: propertyValue = pdfMetadata.ModificationDate.ToString(); validResult = true; break;
                    case PDFProperties.VersionNumber: propertyValue = pdfMetadata.Version; validResult = true; break;
                    case PDFProperties.PageCount: propertyValue = pdfMetadata.PageCount.ToString(); validResult = true; break;
                }
            }
            catch (Exception ex)
            {
                exceptionMsg = (ex.InnerException ?? ex).Message;
            }

            return validResult;
        }

        /// <summary>
        /// On a failed metadata load, exceptionMsg comes from TryGetMetadata and propertyValue
        /// stays empty; on success, getPDFPropertyValue sets both outputs again.
        /// </summary>
        public static bool TryGetPDFPropertyValue(string path, PDFProperties pdfProperty, out string exceptionMsg, out string propertyValue)
        {
            propertyValue = string.Empty;

            if (PDFDataProvider.Instance.TryGetMetadata(path, out PDFMetadata pdfMetadata, out exceptionMsg))
            {
                return getPDFPropertyValue(pdfMetadata , pdfProperty, out exceptionMsg, out propertyValue);
            }

            return false;
        }

        /// <summary>
        /// Reads from a document the caller has already opened, so no path is involved.
        /// </summary>
        public static bool TryGetPDFPropertyValue(PdfDocument pdfDocument, PDFProperties pdfProperty, out string exceptionMsg, out string propertyValue)
        {
            propertyValue = string.Empty;

            if (PDFMetadataReader.TryReadPDFInfo(pdfDocument, out Exception ex, out PDFMetadata pdfMetadata))
            {
                return getPDFPropertyValue(pdfMetadata, pdfProperty, out exceptionMsg, out propertyValue);
            }

            // Unlike getPDFPropertyValue, this path reports the exception's own message, not its
            // inner exception's.
            exceptionMsg = ex.Message;
            return false;
        }

        /// <summary>
        /// Uses the pdfProperty field and the example file path, so SelectedExampleFile must be set
        /// before the call.
        /// </summary>
        public bool TryGetPDFPropertyValue(out string exceptionMsg, out string propertyValue)
        {
            return TryGetPDFPropertyValue(SelectedExampleFile, pdfProperty, out exceptionMsg, out propertyValue);
        }

        /// <summary>
        /// The same, with the profile's password manager for a protected example file.
        /// </summary>
        public bool TryGetPDFPropertyValue(PasswordManager passwordManager, out string exceptionMsg, out string propertyValue)
        {
            // A null manager is skipped and the read goes ahead with whatever
            // PDFPasswordProvider.Instance already holds.
            if (passwordManager != null)
                PDFPasswordProvider.Instance.AddProfilePasswordManager(passwordManager);
            return TryGetPDFPropertyValue(out exceptionMsg, out propertyValue);
        }

        /// <summary>
        /// Each handled case returns true at once; an enum value the switch doesn't handle falls
        /// through to false with an empty message. For "C:\a\b\c.pdf" on Windows: FileName "c.pdf",
        /// FileNameWithoutExtension "c", FolderName "b", Path "C:\a\b", and FullPath the input
        /// unchanged.
        /// </summary>
        public static bool TryGetFilePropertyValue(string path, FileProperties fileProperty, out string exceptionMsg, out string propertyValue)
        {
            exceptionMsg = string.Empty;
            propertyValue = string.Empty;

            try
            {
                switch (fileProperty)
                {
                    case FileProperties.DateCreated: propertyValue = System.IO.File.GetCreationTime(path).ToString(); return true;
                    case FileProperties.DateModified: propertyValue = System.IO.File.GetLastWriteTime(path).ToString(); return true;
                    case FileProperties.FileName: propertyValue = System.IO.Path.GetFileName(path); return true;
                    case FileProperties.FileNameWithoutExtension: propertyValue = System.IO.Path.GetFileNameWithoutExtension(path); return true;
                    // Directory.GetParent returns null for a root path, and the
                    // NullReferenceException that follows is caught below, giving false with its
                    // message.
                    case FileProperties.FolderName: propertyValue = System.IO.Directory.GetParent(path).Name; return true;
                    case FileProperties.Path: propertyValue = System.IO.Directory.GetParent(path).FullName; return true;
                    case FileProperties.FullPath: propertyValue = path; return true;
                }
            }
            catch (Exception ex)
            {
                exceptionMsg = (ex.InnerException ?? ex).Message;
            }

            return false;
        }

        public bool TryGetFilePropertyValue(out string exceptionMsg, out string propertyValue)
        {
            return TryGetFilePropertyValue(SelectedExampleFile, FileProperty, out exceptionMsg, out propertyValue);
        }

        /// <summary>
        /// Two checks give two messages: no result at all for that rule name means the placeholder
        /// is orphaned, while results that all failed verification or carry an error message mean
        /// none is valid.
        /// </summary>
        public bool TryGetPlaceholderValue(List<DataExtractionResult> extractionResults, string placholderGroupName, out string exceptionMsg, out string placeholderValue)
        {
            placeholderValue = string.Empty;
            exceptionMsg = string.Empty;

            if (!extractionResults.Any(dataExtractionResult => dataExtractionResult.Rule.General.Name == placholderGroupName))
            {
                exceptionMsg = string.Format(SharedGlobalStrings.PlatzhalterXIstVerwaist, placholderGroupName);
                return false;
            }

            // Takes the first result in list order that has passed with Verification None and no
            // error. For results [A with error, A "42", A "7"], the value is "42".
            DataExtractionResult dataExtractionResult =
                extractionResults.FirstOrDefault(dataExtractionResult => dataExtractionResult.Rule.General.Name == placholderGroupName && 
                        dataExtractionResult.Verification == Verifier.Verifications.None && string.IsNullOrEmpty(dataExtractionResult.ErrorMessage));
            
            if (dataExtractionResult == null)
            {
                exceptionMsg = string.Format(SharedGlobalStrings.PlatzhalterXLiefertKeinGültigesErgebnis, placholderGroupName);
                return false;
            }

            placeholderValue = dataExtractionResult.Value;

            // exceptionMsg is still empty at this point, so this path returns true.
            return string.IsNullOrEmpty(exceptionMsg);
        }

        public bool TryGetPlaceholderValue(List<DataExtractionResult> extractionResults, out string exceptionMsg, out string placeholderValue)
        {
            return TryGetPlaceholderValue(extractionResults, PlacholderGroupName, out exceptionMsg, out placeholderValue);
        }

        /// <summary>
        /// Walks the rules in list order and stops at the rule whose Id matches currentRule, so
        /// only earlier rules count. Names equal to the current rule's own name are skipped, and
        /// Distinct keeps the first occurrence. Rules [X, Y, X, current Z, W] give [X, Y]. If
        /// currentRule's Id is absent from the list, all other names are returned.
        /// </summary>
        public static List<string> GetPrecedingPlaceholderNames(List<DataExtractionRule> dataExtractionRules, DataExtractionRule currentRule)
        {
            List<string> placeholderNames = new List<string>();
            foreach (DataExtractionRule rule in dataExtractionRules)
            {
                if (rule.General.Id == currentRule.General.Id)
                {
                    break;
                }

                if (rule.General.Name != currentRule.General.Name)
                {
                    placeholderNames.Add(rule.General.Name);
                }
            }
            return placeholderNames.Distinct().ToList();
        }

        /// <summary>
        /// Inserting a line break before every start marker and after every end marker puts each
        /// placeholder on a line of its own, so the whole-line StartsWith/EndsWith test below can
        /// match it. Filter placeholders are dropped. Trim removes any leading or trailing
        /// character that occurs in either marker or is a space, not the marker sequence as a
        /// whole. Repeated names are kept.
        /// </summary>
        public static List<string> GetNamesOfContainedPlaceholders(string textWithPlaceholders)
        {
            textWithPlaceholders = textWithPlaceholders.Replace(Placeholders.Start, Environment.NewLine + Placeholders.Start).Replace(Placeholders.End, Placeholders.End + Environment.NewLine);

            return ListReader.GetTextAsStringList(textWithPlaceholders, false).Where(textLine =>
                                    textLine.StartsWith(Placeholders.Start) && textLine.EndsWith(Placeholders.End) && !IsFilterPlaceholder(textLine)).Select(textLine => textLine.Trim([.. Placeholders.Start, .. Placeholders.End, ' '])).ToList();
        }

        /// <summary>
        /// The text is first normalized by Filter.GetFilterTextWithProperAndOr, then matched
        /// against the bare regex begin and end markers, the same markers wrapped as placeholders,
        /// or a placeholder that begins with the number-range or list-entry filter name.
        /// </summary>
        internal static bool IsFilterPlaceholder(string datenausgabe)
        {
            datenausgabe = Filter.GetFilterTextWithProperAndOr(datenausgabe);

            return datenausgabe == Filter.BeginOfRegexMarker || datenausgabe == Filter.EndOfRegexMarker ||
                    datenausgabe == $"{Placeholders.Start}{Filter.Placeholders.BeginOfRegex}{Placeholders.End}" || datenausgabe == $"{Placeholders.Start}{Filter.Placeholders.EndOfRegex}{Placeholders.End}" ||
                    datenausgabe.StartsWith($"{Placeholders.Start}{Filter.Placeholders.NumberRange}") || datenausgabe.StartsWith($"{Placeholders.Start}{Filter.Placeholders.EntryFromList}");
        }

        /// <summary>
        /// The wording describes choosing each source; the instance overload below gives shorter
        /// labels that also reflect the text determination mode.
        /// </summary>
        public static string GetSourceDescription(Sources source)
        {
            switch (source)
            {
                case Sources.DocumentText: return SharedGlobalStrings.DatenAusDokumententextErmitteln;
                case Sources.Barcode: return SharedGlobalStrings.DatenAusQROderBarcodeErmitteln;
                case Sources.PDFProperty: return SharedGlobalStrings.MetadatenDesDokumentsVerwenden;
                case Sources.FileProperty: return SharedGlobalStrings.DateiinformationenVerwenden;
                case Sources.CustomData: return SharedGlobalStrings.BenutzerdefiniertenTextVerwenden;
                case Sources.PlaceholderValue: return SharedGlobalStrings.WertEinesPlatzhaltersVerwenden;
                case Sources.FormFieldValue: return SharedGlobalStrings.FormulardatenVerwenden;
                case Sources.SequentialNumber: return SharedGlobalStrings.FortlaufendeNummerVerwenden;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// For DocumentText and Barcode, a Query or QueryWithList data type takes precedence over
        /// TextDetermination. Otherwise Position and Keyword have labels for both, and TextOfPages
        /// only for DocumentText. Barcode with TextOfPages, or any other mode, breaks out of the
        /// switch and gets an empty string.
        /// </summary>
        public string GetSourceDescription(DataType.Types dataType)
        {
            switch (Source)
            {
                case Sources.DocumentText:
                    if (dataType == DataType.Types.Query || dataType == DataType.Types.QueryWithList)
                    {
                        return SharedGlobalStrings.DokumententextAbfrage;
                    }
                    switch (TextDetermination)
                    {
                        case TextDeterminations.Position: return SharedGlobalStrings.DokumententextPosition;
                        case TextDeterminations.Keyword: return SharedGlobalStrings.DokumententextSchlüsselwort;
                        case TextDeterminations.TextOfPages: return SharedGlobalStrings.DokumententextSeitentext;
                    }
                    break;
                case Sources.Barcode:
                    if (dataType == DataType.Types.Query || dataType == DataType.Types.QueryWithList)
                    {
                        return SharedGlobalStrings.BarcodeAbfrage;
                    }
                    switch (TextDetermination)
                    {
                        case TextDeterminations.Position: return SharedGlobalStrings.BarcodePosition;
                        case TextDeterminations.Keyword: return SharedGlobalStrings.BarcodeSchlüsselwort;
                    }
                    break;
                case Sources.PDFProperty: return SharedGlobalStrings.Metadaten;
                case Sources.FileProperty: return SharedGlobalStrings.Dateiinformationen;
                case Sources.CustomData: return SharedGlobalStrings.BenutzerdefinierterText;
                case Sources.PlaceholderValue: return SharedGlobalStrings.WertEinesPlatzhalters;
                case Sources.FormFieldValue: return SharedGlobalStrings.Formulardaten;
                case Sources.SequentialNumber: return SharedGlobalStrings.FortlaufendeNummer;
                default: return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps each file property to its localized label, and any unhandled value to an empty
        /// string.
        /// </summary>
        public static string GetFilePropertyDescription(FileProperties fileProperty)
        {
            switch (fileProperty)
            {
                case FileProperties.DateCreated: return SharedGlobalStrings.Erstelldatum;
                case FileProperties.DateModified: return SharedGlobalStrings.Änderungsdatum;
                case FileProperties.FileName: return SharedGlobalStrings.Dateiname;
                case FileProperties.FileNameWithoutExtension: return SharedGlobalStrings.DateinameOhneEndung;
                case FileProperties.FolderName: return SharedGlobalStrings.Ordnername;
                case FileProperties.Path: return SharedGlobalStrings.Pfad;
                case FileProperties.FullPath: return SharedGlobalStrings.PfadInklusiveDateiname;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// CreationDate and ModificationDate use the same labels as the file's DateCreated and
        /// DateModified in GetFilePropertyDescription.
        /// </summary>
        public static string GetPDFPropertyDescription(PDFProperties property)
        {
            switch (property)
            {
                case PDFProperties.Title: return SharedGlobalStrings.Titel;
                case PDFProperties.Author: return SharedGlobalStrings.Autor;
                case PDFProperties.Subject: return SharedGlobalStrings.Thema;
                case PDFProperties.Keywords: return SharedGlobalStrings.Stichwörter;
                case PDFProperties.Creator: return SharedGlobalStrings.ErstelltMit;
                case PDFProperties.Producer: return SharedGlobalStrings.Programmname;
                case PDFProperties.CreationDate: return SharedGlobalStrings.Erstelldatum;
                case PDFProperties.ModificationDate: return SharedGlobalStrings.Änderungsdatum;
                case PDFProperties.VersionNumber: return SharedGlobalStrings.Versionsnummer;
                case PDFProperties.PageCount: return SharedGlobalStrings.Seitenanzahl;
                default: return string.Empty;
            }
        }
    }
}
