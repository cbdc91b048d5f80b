// Names under which files of this part call ProcessPdfFileResult; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The per-file processing context of the automatic profile processing.
global using AutomaticProcessingStore = ProcessPdfFileResult;
global using Request = ProcessPdfFileResult;
global using DocumentContext = ProcessPdfFileResult;
global using ExampleFileInfo = ProcessPdfFileResult;
global using FilePreview = ProcessPdfFileResult;
global using TestDataResult = ProcessPdfFileResult;
global using ProfileTestResult = ProcessPdfFileResult;
global using SecondaryGroupItem = ProcessPdfFileResult;
global using RuleEntry = ProcessPdfFileResult;
global using SourceFile = ProcessPdfFileResult;
global using FileAnalysis = ProcessPdfFileResult;
// What the overview reads from processing an example file with the profile (Create).
global using PreProcessingPreview = ProcessPdfFileResult;
