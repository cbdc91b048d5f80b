// Stand-in for Speedy: ProcessingFileInfo.cs imports the namespace and uses nothing from it, so it
// only has to exist; nothing is handed on.
namespace Speedy
{
    public static class SpeedyNamespace { }
}
