using System;
using System.IO;
using System.Linq;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;

/// <summary>
/// The main program's command line, read by CMDEvaluator: -r runs the active profiles once (only
/// those named by -p/-q when given), -t asks the running program and processor to shut down. The
/// result is the exit code (WorkerExitCodes).
/// </summary>
internal static class CommandLineHandler
{
    public static bool IsCommand(string[] args)
    {
        CMDEvaluator.Instance.ParseArguments(args);
        return CMDEvaluator.Instance.ValidationResult == CMDEvaluator.ValidationResults.Valid;
    }

    public static int Run(string[] args)
    {
        CMDEvaluator command = CMDEvaluator.Instance;
        command.ParseArguments(args);

        if (command.Task == CMDEvaluator.Tasks.Terminate)
        {
            IPCData.ShutDownProcesses = true;
            // The running main program watches this flag (ProcessingMonitor2.CheckShutdownSignals).
            IPCData.ShutDownProcessesForUpdate = true;
            return WorkerExitCodes.Complete;
        }

        if (command.Task != CMDEvaluator.Tasks.RunOnce)
            return WorkerExitCodes.Complete;

        try
        {
            // The same licence and trial rule as the start of the program and the processor.
            var license = new PDFLManager();
            license.ReadLicenseFiles(AppData.GetAppDataDirectory(), false);
            var firstUse = DateTime.Now;
            if (File.Exists(AppData.GetAppDataPath(EncodedStrings.Get(25299573))))
                firstUse = File.GetCreationTime(AppData.GetAppDataPath(EncodedStrings.Get(25299573)));
            if (!license.Valid && license.GetDaysUsed(AppData.AppNamePlusVersion, firstUse, true, null) >= 30)
                return WorkerExitCodes.Error;

            var names = command.ProfileNames.ToList();
            var activeProfiles = Profiles.Load().List.Where(profile => profile.General.Active).ToList();
            if (names.Any(name => !activeProfiles.Any(profile => profile.General.Name.Equals(name, StringComparison.OrdinalIgnoreCase))))
                return WorkerExitCodes.Error;

            // The processor's start maintenance (the watcher's index among it) runs before the check.
            ProcessorStartupMaintenance.Run(false);
            var files = new Watcher().CheckForNewFiles(names);
            new Processor(new ProcessData(ProcessedItem.ItemProcessType.Regular, ProcessData.ProcessScopes.Primary, null, files, string.Empty, names)).Execute();
            return WorkerExitCodes.Complete;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            return WorkerExitCodes.Error;
        }
    }
}
