// The placeholders that the output control shows and maps in its preview: the program-parameter placeholders of
// ExecutionManager (the path of the file and its folder); when the original is overwritten, the existing file is that
// file. PrinterName is the printer's name in the same placeholder form.
using PDFShared.Classes;

public static class PlaceHolderSyntax
{
    public const string Path = ExecutionManager.cPlaceholderFullPath;
    public const string Directory = ExecutionManager.cPlaceholderParentDirectory;
    public const string ExistingFilePath = Path;
    public const string ExistingFileDirectory = Directory;
    public const string PrinterName = "<" + nameof(PrinterName) + ">";
}
