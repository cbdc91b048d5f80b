// Names under which files of this part call OcrHelper; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The profile settings dialog that hosts a control (GetOcrHostForm).
global using OcrFormLocator = OcrHelper;
global using OcrHostFormLocator = OcrHelper;
global using OcrActivationHelper = OcrHelper;
global using OcrCoordinator = OcrHelper;
global using OcrHostLocator = OcrHelper;
global using OcrHostResolver = OcrHelper;
global using ParentFinder = OcrHelper;
global using FormHelper = OcrHelper;
global using ParentFormSearchProvider = OcrHelper;
