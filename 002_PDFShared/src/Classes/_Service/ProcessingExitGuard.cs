/*
 * Decides from the execution state and process count whether processing is active, and builds a
 * "current/total" progress text. The parameterless overload supplies the live shared IPC values.
 */
using System;

namespace PDFShared.Classes._Service
{
    public static class ProcessingExitGuard
    {
        public static bool GetIsProcessingActive(IPCData.ExecutionStates executionStatus, int processorProcessCount, int currentCount, int totalCount, out string progressText)
        {
            progressText = string.Empty;
            // With no processor process running, the result is inactive whatever the state says.
            if (processorProcessCount <= 0)
                return false;

            switch (executionStatus)
            {
                case IPCData.ExecutionStates.StartProcessor:
                case IPCData.ExecutionStates.StartPostProcessor:
                    if (totalCount > 0)
                        progressText = $"{Math.Min(currentCount + 1, totalCount)}/{totalCount}";

                    return true;
            }

            return false;
        }

        public static bool GetIsProcessingActive(out string progressText)
        {
            return GetIsProcessingActive(
                IPCData.ExecutionStatus,
                AppData.GetProcessCount("ProcessingExitGuard"),
                IPCData.ProcessorCurrentCount,
                IPCData.ProcessorTotalCount,
                out progressText);
        }
    }
}
