/*
 * Holds the settings for starting an external program after processing and turns its parameter
 * text into a command line. ExecuteRunProgram passes the task's destination to
 * GetResolvedArguments and starts the process without waiting for it. It then records Success or
 * Error on the task data and writes exceptions to ErrorLog. GetResolvedArguments first runs the
 * data, property and environment placeholder helpers and then inserts the destination path, parent
 * directory and file name. TryExecuteSubsequentlyRunProgram is a static launch that takes no
 * destination and reports failure through an error message. The other static methods map enum
 * values to display texts from SharedGlobalStrings.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace PDFShared.Classes
{
    public class ExecutionManager
    {
        /// <summary>
        /// TargetEachNewPartialDocument is 0 and so is the default of SplittingOption;
        /// GetSplittingOptionDescription supplies a display text for each value.
        /// </summary>
        public enum SplittingOptions
        {
            TargetEachNewPartialDocument = 0,
            TargetParentFoldersAfterCompletion
        }
        public ExecutionManager() { }

        public bool RunProgram { get; set; }
        public bool RunOnlyOnce { get; set; }
        public bool RunHidden { get; set; } = true;

        public string ProgramFullPath { get; set; } = String.Empty;
        public string ProgramParameter { get; set; } = String.Empty;
        public SplittingOptions SplittingOption { get; set; }

        /// <summary>
        /// These destination placeholders are matched as literal text and are replaced after the
        /// helper placeholders have been resolved.
        /// </summary>
        public const string cPlaceholderFullPath = "<PathIncludingFilename>";
        public const string cPlaceholderParentDirectory = "<ParentDirectory>";
        public const string cPlaceholderFilename = "<Filename>";
        public enum ProgramParamProperty 
        { 
            Filename, 
            ParentDirectory,
            PathIncludingFilename,

            // The main program's editors and menus list these names.
            Arguments
        }

        /// <summary>
        /// Returns a text only for the three path members; Arguments and any other value fall to
        /// default and yield an empty string.
        /// </summary>
        public static string GetDescription(ProgramParamProperty programParamProperty)
        {
            switch (programParamProperty)
            {
                case ProgramParamProperty.Filename:
                    return SharedGlobalStrings.Dateiname;
                case ProgramParamProperty.ParentDirectory:
                    return SharedGlobalStrings.Elternverzeichnis;
                case ProgramParamProperty.PathIncludingFilename:
                    return SharedGlobalStrings.PfadInklDateiname;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// _Service only
        /// </summary>
        public void ExecuteRunProgram(IGetTaskDestination taskData, List<PDFShared.Classes._Data.DataExtractionResult> extractionResults, PDFInfo pdfInfo, DateTime processedDate)
        {
            // When RunProgram is false nothing is started and ProcessStatus and ErrorMessage are
            // left unchanged.
            if (RunProgram)
            {
                try
                {
                    // Only a TaskDataFurtherProcess can mark its destination as a file; other task
                    // data is treated as naming a directory, so Destination fills both the full
                    // path and the parent directory placeholder.
                    TaskDataFurtherProcess? dataFurtherProcess = taskData as TaskDataFurtherProcess;
                    bool destinationIsFile = dataFurtherProcess != null && dataFurtherProcess.DestinationIsFile;
                    string arguments = GetResolvedArguments(taskData.Destination, destinationIsFile, extractionResults, pdfInfo, processedDate);

                    // With UseShellExecute false, ProgramFullPath is started directly as an
                    // executable, and CreateNoWindow takes effect when RunHidden is set.
                    var start = new ProcessStartInfo
                    {
                        UseShellExecute = false,
                        WindowStyle = RunHidden ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal,
                        CreateNoWindow = RunHidden,
                        Arguments = arguments,
                        FileName = ProgramFullPath,
                    };

                    // The Process is disposed right after Start without waiting for exit, so
                    // Success below means only that the program was launched, not that it finished
                    // or succeeded.
                    using (System.Diagnostics.Process proc = new System.Diagnostics.Process())
                    {
                        proc.StartInfo = start;
                        proc.Start();
                    }

                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                }
                catch (Exception ex)
                {
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    // The inner exception's message is preferred when there is one, which
                    // TryExecuteSubsequentlyRunProgram does as well.
                    taskData.ErrorMessage = (ex.InnerException is null ? ex : ex.InnerException).Message;

                    // Tritt während der Arbeit des Dienstes auf, daher ins Error-Log
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }
            }
        }

        /// <summary>
        /// Example: ProgramParameter &lt;PathIncludingFilename&gt; with destination C:\out\a.pdf as
        /// a file yields the path wrapped in double quotes, and &lt;ParentDirectory&gt; yields
        /// C:\out\ with a trailing separator, also quoted.
        /// </summary>
        public string GetResolvedArguments(string? destination, bool destinationIsFile, List<PDFShared.Classes._Data.DataExtractionResult> extractionResults, PDFInfo pdfInfo, DateTime processedDate)
        {
            destination ??= string.Empty;
            // GetDirectoryName can return null, for instance for a root path, and the next line
            // turns that into an empty string.
            string destinationDirectoryPath = destinationIsFile ? Path.GetDirectoryName(destination) : destination;
            destinationDirectoryPath ??= string.Empty;
            // The trailing separator follows the path's own style: a path containing a backslash
            // gets '\' and any other path gets '/'.
            destinationDirectoryPath = destinationDirectoryPath.Contains('\\') ? destinationDirectoryPath + '\\' : destinationDirectoryPath + '/';

            string argumentInput = ProgramParameter ?? string.Empty;
            string arguments;

            string destinationFileName = Path.GetFileName(destination);
            string destinationPath = destination;
            // A double quote anywhere in ProgramParameter means the user quotes values themselves,
            // so destination values go in bare; otherwise each one is wrapped in double quotes
            // here.
            bool noStringMakers = argumentInput.Contains('"');
            if (!noStringMakers)
            {
                destinationPath = '"' + destinationPath + '"';
                destinationDirectoryPath = string.Format("\"{0}\"", destinationDirectoryPath);
                destinationFileName = string.Format("\"{0}\"", destinationFileName);
            }

            arguments = argumentInput;

            arguments = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(arguments, extractionResults);
            arguments = PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(arguments, pdfInfo, processedDate);
            arguments = EnvironmentVariablesHelper.GetWithPlaceHoldersReplaced(arguments);

            // Without user quotes, every double quote produced by the data, property or
            // environment replacements is removed; the destination values are inserted only after
            // this, so the quotes just added around them survive.
            if(!noStringMakers)
            {
                arguments = arguments.Replace("\"", string.Empty);
            }

            // Because the destination placeholders are replaced last, text inside a path is never
            // run through the other placeholder helpers.
            arguments = arguments.Replace(cPlaceholderFullPath, destinationPath)
                                 .Replace(cPlaceholderParentDirectory, destinationDirectoryPath)
                                 .Replace(cPlaceholderFilename, destinationFileName);

            return arguments;
        }

        /// <summary>
        /// Returns true whenever errorMessage stays empty, which includes the case where RunProgram
        /// is false or ProgramFullPath is blank, so true does not prove that a program started.
        /// </summary>
        public static bool TryExecuteSubsequentlyRunProgram(string profileName, ExecutionManager executionManager, out string errorMessage)
        {
            errorMessage = string.Empty;

            if (executionManager.RunProgram && !string.IsNullOrWhiteSpace(executionManager.ProgramFullPath))
            {
                try
                {
                    string args = executionManager.ProgramParameter;
                    // No destination exists here, so the directory and file name placeholders are
                    // dropped; the data, property and environment placeholders are left
                    // unresolved.
                    args = args.Replace(cPlaceholderParentDirectory, string.Empty)
                               .Replace(cPlaceholderFilename, string.Empty);

                    var start = new ProcessStartInfo
                    {
                        FileName = executionManager.ProgramFullPath,
                        Arguments = args,
                        WindowStyle = executionManager.RunHidden ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal,
                        CreateNoWindow = executionManager.RunHidden
                    };

                    using (System.Diagnostics.Process proc = new System.Diagnostics.Process())
                    {
                        proc.StartInfo = start;
                        proc.Start();
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    // The message combines the program's file name, the profile name and the
                    // exception message with line breaks, and it is also the failure signal
                    // checked at the return.
                    errorMessage = SharedGlobalStrings.FehlerBeimAusführenDesProgramms + '\n' + Path.GetFileName(executionManager.ProgramFullPath) + Environment.NewLine + Environment.NewLine +
                                   SharedGlobalStrings.Profil + '\n' + profileName + Environment.NewLine + Environment.NewLine +
                                   (ex.InnerException is null ? ex : ex.InnerException).Message;
                }
            }
            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// Values outside the two members give an empty string.
        /// </summary>
        public static string GetSplittingOptionDescription(SplittingOptions splittingOption)
        {
            switch (splittingOption)
            {
                case SplittingOptions.TargetEachNewPartialDocument:
                    return SharedGlobalStrings.ProgrammaufrufNachJedemNeuenTeildokument;
                case SplittingOptions.TargetParentFoldersAfterCompletion:
                    return SharedGlobalStrings.ProgrammAufrufEinmaligNachErfolgterAufteilung;
                default:
                    return string.Empty;
            }
        }
    }
}
