/*
 * Worker process exit code constants: 0 complete, 1 error, 10 timed out.
 */
namespace PDFShared.Classes._Service
{
    public static class WorkerExitCodes
    {
        public const int Complete = 0;
        public const int Error = 1;
        public const int TimedOut = 10;
    }
}
