/*
 * Enums for the processor service's configuration state and its start mode.
 */
namespace PDFShared
{
    public enum ProcessorServiceConfigState
    {
        Ok,
        WrongExecutable,
    }

    public enum ProcessorServiceStartMode
    {
        Automatic,
        Manual,
        Disabled,
        Unknown,
    }
}
