internal sealed partial class LocalizedStrings {

        internal static string About() {
            return GetResourceManager().GetString("About", resourceCulture);
        }

        internal static string AboutVersionLabelText() {
            return GetResourceManager().GetString("AboutVersionLabel.Text", resourceCulture);
        }

        internal static string AboutWindowText() {
            return GetResourceManager().GetString("AboutWindow.Text", resourceCulture);
        }

        internal static string Bar() {
            return GetResourceManager().GetString("bar", resourceCulture);
        }

        internal static string Bates() {
            return GetResourceManager().GetString("bates", resourceCulture);
        }

        internal static string BlankPageDescription() {
            return GetResourceManager().GetString("BlankPageDescription", resourceCulture);
        }

        internal static string BlankPageReplacement() {
            return GetResourceManager().GetString("blankPageReplacement", resourceCulture);
        }

        internal static string BookmarkReplacement() {
            return GetResourceManager().GetString("bookmarkReplacement", resourceCulture);
        }

        internal static string BookmarksLabelText() {
            return GetResourceManager().GetString("BookmarksLabel.Text", resourceCulture);
        }

        internal static string BrowseButtonText() {
            return GetResourceManager().GetString("BrowseButton.Text", resourceCulture);
        }

        internal static string CancelButtonText() {
            return GetResourceManager().GetString("CancelButton.Text", resourceCulture);
        }

        internal static string ClosingLogFile() {
            return GetResourceManager().GetString("ClosingLogFile", resourceCulture);
        }

        internal static string Date() {
            return GetResourceManager().GetString("date", resourceCulture);
        }

        internal static string DoNotCloseThisWindow() {
            return GetResourceManager().GetString("DoNotCloseThisWindow", resourceCulture);
        }

        internal static string Document() {
            return GetResourceManager().GetString("document", resourceCulture);
        }

        internal static string EventHandlerExample() {
            return GetResourceManager().GetString("EventHandlerExample", resourceCulture);
        }

        internal static string EventHandlerExampleContents() {
            return GetResourceManager().GetString("EventHandlerExampleContents", resourceCulture);
        }

        internal static string ExampleAgendaAction() {
            return GetResourceManager().GetString("ExampleAgendaAction", resourceCulture);
        }

        internal static string ExampleBarcodeAction() {
            return GetResourceManager().GetString("ExampleBarcodeAction", resourceCulture);
        }

        internal static string ExampleBarcodeReplacement() {
            return GetResourceManager().GetString("ExampleBarcodeReplacement", resourceCulture);
        }

        internal static string ExampleBlankPageReplacement() {
            return GetResourceManager().GetString("ExampleBlankPageReplacement", resourceCulture);
        }

        internal static string ExampleBookmarkReplacement() {
            return GetResourceManager().GetString("ExampleBookmarkReplacement", resourceCulture);
        }

        internal static string ExampleFileName() {
            return GetResourceManager().GetString("ExampleFileName", resourceCulture);
        }

        internal static string ExampleFolderValue() {
            return GetResourceManager().GetString("ExampleFolderValue", resourceCulture);
        }

        internal static string ExamplePdfTitleReplacement() {
            return GetResourceManager().GetString("ExampleqPDFTitleReplacement", resourceCulture);
        }

        internal static string ExampleSubFolderValue() {
            return GetResourceManager().GetString("ExampleSubFolderValue", resourceCulture);
        }

        internal static string ExampleSubTitleValue() {
            return GetResourceManager().GetString("ExampleSubTitleValue", resourceCulture);
        }

        internal static string ExampleTitleValue() {
            return GetResourceManager().GetString("ExampleTitleValue", resourceCulture);
        }

        internal static string Extract() {
            return GetResourceManager().GetString("Extract", resourceCulture);
        }

        internal static string Folder() {
            return GetResourceManager().GetString("folder", resourceCulture);
        }

        internal static string GeneralLabelText() {
            return GetResourceManager().GetString("GeneralLabel.Text", resourceCulture);
        }

        internal static string Grayscale() {
            return GetResourceManager().GetString("grayscale", resourceCulture);
        }

        internal static string HearingTitle() {
            return GetResourceManager().GetString("hearingTitle", resourceCulture);
        }

        internal static string ImmediateDelete() {
            return GetResourceManager().GetString("ImmediateDelete", resourceCulture);
        }

        internal static string License() {
            return GetResourceManager().GetString("license", resourceCulture);
        }

        internal static string LicensedToLabelText() {
            return GetResourceManager().GetString("LicensedToLabel.Text", resourceCulture);
        }

        internal static string MetaDataLabelText() {
            return GetResourceManager().GetString("MetaDataLabel.Text", resourceCulture);
        }

        internal static string Never() {
            return GetResourceManager().GetString("never", resourceCulture);
        }

        internal static string NoBackupsOption() {
            return GetResourceManager().GetString("NoBackupsOption", resourceCulture);
        }

        internal static string NoInserting() {
            return GetResourceManager().GetString("NoInserting", resourceCulture);
        }

        internal static string NotRegistered() {
            return GetResourceManager().GetString("NotRegistered", resourceCulture);
        }

        internal static string NoteHighestBackup() {
            return GetResourceManager().GetString("NoteHighestBackup", resourceCulture);
        }

        internal static string NoteHashExample() {
            return GetResourceManager().GetString("NoteHashExample", resourceCulture);
        }

        internal static string NoteOptionalSettings() {
            return GetResourceManager().GetString("NoteOptionalSettings", resourceCulture);
        }

        internal static string PdfPageCount() {
            return GetResourceManager().GetString("nPDFPages", resourceCulture);
        }

        internal static string ObjectiveBarcodeReplacement() {
            return GetResourceManager().GetString("objective_barcodereplacement", resourceCulture);
        }

        internal static string ObjectiveBookmarkReplacement() {
            return GetResourceManager().GetString("objective_bookmarkreplacement", resourceCulture);
        }

        internal static string Ocr() {
            return GetResourceManager().GetString("OCR", resourceCulture);
        }

        internal static string ObjectivePdfTitleReplacement() {
            return GetResourceManager().GetString("objective_qPDFTitleReplacement", resourceCulture);
        }

        internal static string OpenLogFile() {
            return GetResourceManager().GetString("OpenLogFile", resourceCulture);
        }

        internal static string OverwriteFileIfExists() {
            return GetResourceManager().GetString("OverwriteFileIfExists", resourceCulture);
        }

        internal static string PageLabelText() {
            return GetResourceManager().GetString("PageLabel.Text", resourceCulture);
        }

        internal static string PdfDate() {
            return GetResourceManager().GetString("PDFDate", resourceCulture);
        }

        internal static string PdfFileDates() {
            return GetResourceManager().GetString("pdfFileDates", resourceCulture);
        }

        internal static string ResourceText4_01() {
            return GetResourceManager().GetString(StringTable.Get(25394579), resourceCulture);
        }

        internal static string ResourceText4_02() {
            return GetResourceManager().GetString(StringTable.Get(25394668), resourceCulture);
        }

        internal static string ResourceText4_03() {
            return GetResourceManager().GetString(StringTable.Get(25394644), resourceCulture);
        }

        internal static string ResourceText4_04() {
            return GetResourceManager().GetString(StringTable.Get(25394482), resourceCulture);
        }

        internal static string ResourceText4_05() {
            return GetResourceManager().GetString(StringTable.Get(25394441), resourceCulture);
        }

        internal static string ResourceText4_06() {
            return GetResourceManager().GetString(StringTable.Get(25394531), resourceCulture);
        }

        internal static string ResourceText4_07() {
            return GetResourceManager().GetString(StringTable.Get(25394874), resourceCulture);
        }

        internal static string ResourceText4_08() {
            return GetResourceManager().GetString(StringTable.Get(25394845), resourceCulture);
        }

        internal static string ResourceText4_09() {
            return GetResourceManager().GetString(StringTable.Get(25394933), resourceCulture);
        }

        internal static string ResourceText4_10() {
            return GetResourceManager().GetString(StringTable.Get(25394897), resourceCulture);
        }

        internal static string ResourceText4_11() {
            return GetResourceManager().GetString(StringTable.Get(25394724), resourceCulture);
        }

        internal static string ResourceText4_12() {
            return GetResourceManager().GetString(StringTable.Get(25394813), resourceCulture);
        }

        internal static string ResourceText4_13() {
            return GetResourceManager().GetString(StringTable.Get(25394789), resourceCulture);
        }

        internal static string ResourceText4_14() {
            return GetResourceManager().GetString(StringTable.Get(25394763), resourceCulture);
        }

        internal static string ResourceText4_15() {
            return GetResourceManager().GetString(StringTable.Get(25395115), resourceCulture);
        }

        internal static string ResourceText4_16() {
            return GetResourceManager().GetString(StringTable.Get(25395084), resourceCulture);
        }

        internal static string ResourceText4_17() {
            return GetResourceManager().GetString(StringTable.Get(25395169), resourceCulture);
        }

        internal static string ResourceText4_18() {
            return GetResourceManager().GetString(StringTable.Get(25395141), resourceCulture);
        }

        internal static string ResourceText4_19() {
            return GetResourceManager().GetString(StringTable.Get(25394985), resourceCulture);
        }

        internal static string ResourceText4_20() {
            return GetResourceManager().GetString(StringTable.Get(25394950), resourceCulture);
        }
}
