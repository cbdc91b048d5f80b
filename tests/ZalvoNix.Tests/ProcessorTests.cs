using System;
using System.IO;
using System.Reflection;
using PDFShared.Classes;
using PDFShared.Classes._Retry;
using PDFShared.Classes._Service;
using Xunit;

namespace ZalvoNix.Tests
{
    // The processor (003) through its own dispatcher, as HiddenMonitorForm creates it and ticks it, each
    // test in a data folder of its own (AppData's folder override). The form itself would end on its first
    // tick, since the main program's process name is hidden, so the tests set the states the main program
    // sets and tick the dispatcher.
    public class ProcessorTests : IDisposable
    {
        private readonly TestFiles _files = new TestFiles();
        private readonly string _input;
        private readonly string _output;

        public ProcessorTests()
        {
            _input = Directory.CreateDirectory(_files.PathOf("in")).FullName;
            _output = _files.PathOf("out");
            IPCData.ShutDownProcesses = false;
            // The main program's loops that a start test left running would answer the states
            // themselves; here each test writes what the main program asks for.
            ProcessingMonitor2.Instance.Stop();
            foreach (string name in new[] { "_cpTimer", "_trackingTimer" })
                ((IDisposable)typeof(ProcessingService).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ProcessingService.Instance))?.Dispose();
            // Commands the main window queued in a start test and its stopped loops never worked off.
            ((System.Collections.Generic.Queue<ProcessingService.ProcessCommand>)typeof(ProcessingService).GetField("_commandQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ProcessingService.Instance)).Clear();
        }

        public void Dispose()
        {
            IPCData.ShutDownProcesses = false;
            IPCData.ExecutionStatus = IPCData.ExecutionStates.None;
            IPCData.ClearProcessingPause();
            IPCData.ResetPendingUserAction();
            _files.Dispose();
        }

        // A profile watching the input folder that copies each file it reads to the output folder, and that
        // retries a failed file after an hour.
        private Profile SaveProfile()
        {
            var copy = new TaskSettingsCopy { Active = true, Id = Guid.NewGuid() };
            copy.StorageManager.FolderPath = _output;
            copy.StorageManager.Filename = "copy.pdf";
            var profile = new Profile();
            profile.General.Name = "Invoices";
            profile.General.Active = true;
            profile.General.RetrySettings.Active = true;
            profile.MonitoredFolders.Paths.Add(_input);
            profile.Tasks.List.Add(copy);
            var profiles = new Profiles();
            profiles.Add(profile);
            profiles.Save();
            return profile;
        }

        // As the processor's start: its start maintenance, then the first read of the folder, which takes
        // the files already there as known; so each test lets the dispatcher read the empty folder first.
        private PDFServiceProcessor StartWatching()
        {
            ProcessorStartupMaintenance.Run(false);
            var dispatcher = new PDFServiceProcessor();
            Tick(dispatcher, IPCData.ExecutionStates.StartCheck);
            return dispatcher;
        }

        private string DropPdf()
        {
            string path = Path.Combine(_input, "invoice.pdf");
            File.Copy(_files.MakePdf("invoice.pdf", ["Invoice 4711"]), path);
            return path;
        }

        // One tick of the form for each state the main program asks for (none: the state stays).
        private static void Tick(PDFServiceProcessor dispatcher, IPCData.ExecutionStates? request = null)
        {
            IPCData.ExecutionStatus = request ?? IPCData.ExecutionStatus;
            if (EnvironmentValidator.GetCanRun())
            {
                dispatcher.DispatchExecutionState();
            }
        }

        // The processing history that the processor writes each file into (PDFInfos) runs hidden SQL, so the
        // file is read and then ends in the error log before the profile's tasks run; what the main program
        // sees of the run is its progress.
        [Fact]
        public void DroppedPdfGoesThroughTheProcessorAndItsProgressIsReported()
        {
            SaveProfile();
            var dispatcher = StartWatching();
            DropPdf();

            Tick(dispatcher, IPCData.ExecutionStates.StartCheck);
            Assert.Equal(IPCData.ExecutionStates.CheckFinished, IPCData.ExecutionStatus);
            Tick(dispatcher, IPCData.ExecutionStates.StartProcessor);

            Assert.Equal(IPCData.ExecutionStates.ProcessorFinished, IPCData.ExecutionStatus);
            Assert.Equal(1, IPCData.ProcessorTotalCount);
            Assert.Equal(1, IPCData.ProcessorCurrentCount);
            Assert.False(IPCData.IsProcessing);
        }

        // A run that fails inside the processor (here on an empty entry in the found files) still ends the
        // processing state the main program reads.
        [Fact]
        public void FailedProcessingRunDoesNotStayProcessing()
        {
            SaveProfile();
            var dispatcher = StartWatching();
            typeof(PDFServiceProcessor).GetField("files", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(dispatcher, new System.Collections.Generic.List<SimpleFileInfo> { null });

            Tick(dispatcher, IPCData.ExecutionStates.StartProcessor);

            Assert.Equal(IPCData.ExecutionStates.ProcessorFinished, IPCData.ExecutionStatus);
            Assert.False(IPCData.IsProcessing);
        }

        [Fact]
        public void ShutdownStopsProcessingBeforeTheFile()
        {
            SaveProfile();
            var dispatcher = StartWatching();
            DropPdf();

            Tick(dispatcher, IPCData.ExecutionStates.StartCheck);
            IPCData.ShutDownProcesses = true;
            Tick(dispatcher, IPCData.ExecutionStates.StartProcessor);

            // The step still ends, so the main program sees it finish, but the file was not taken on.
            Assert.Equal(IPCData.ExecutionStates.ProcessorFinished, IPCData.ExecutionStatus);
            Assert.Equal(1, IPCData.ProcessorTotalCount);
            Assert.Equal(0, IPCData.ProcessorCurrentCount);
        }

        [Fact]
        public void OutsideTheProcessingWindowNothingIsChecked()
        {
            SaveProfile();
            var processing = PDFShared.Classes._Options.Options.Instance.Processing;
            var weekdays = new DayOfWeek[processing.ProcessWeekdays.Count];
            processing.ProcessWeekdays.CopyTo(weekdays);
            processing.LimitProcessingWindow = true;
            processing.ProcessWeekdays.Clear();
            try
            {
                Tick(new PDFServiceProcessor(), IPCData.ExecutionStates.StartCheck);

                Assert.Equal(IPCData.ExecutionStates.StartCheck, IPCData.ExecutionStatus);
            }
            finally
            {
                processing.LimitProcessingWindow = false;
                processing.ProcessWeekdays.UnionWith(weekdays);
            }
        }

        [Fact]
        public void FailedFileIsRetriedOnceItsWaitingTimeIsOver()
        {
            var profile = SaveProfile();
            var dispatcher = new PDFServiceProcessor();
            var retry = new RetryInfo { ProfileId = profile.General.Id, ProfileName = profile.General.Name };
            retry.OriginalPath = retry.CurrentPath = DropPdf();
            retry.InitialError.TimeStamp = DateTime.UtcNow;
            new RetryManager().SaveNewRetryInfo(retry);

            Tick(dispatcher, IPCData.ExecutionStates.StartCheck);
            Assert.Equal(0, IPCData.ProcessorCurrentCount);

            retry.InitialError.TimeStamp = DateTime.UtcNow.AddHours(-2);
            new RetryManager().SaveNewRetryInfo(retry);
            Tick(dispatcher, IPCData.ExecutionStates.StartCheck);

            Assert.Equal(IPCData.ExecutionStates.CheckFinished, IPCData.ExecutionStatus);
            Assert.Equal(1, IPCData.ProcessorTotalCount);
            Assert.Equal(1, IPCData.ProcessorCurrentCount);
        }

        // The main program's command queue as its timer works it off, one command a pass.
        private static void MainProgramCommand(ProcessingService.ProcessCommand command)
        {
            ProcessingService.Instance.InitializeTimers();
            ProcessingService.Instance.EnqueueCommand(command);
            typeof(ProcessingService).GetMethod("ProcessCommands", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ProcessingService.Instance, null);
        }

        [Fact]
        public void ChecksAndProcessesWhatTheMainProgramAsksForInTurn()
        {
            SaveProfile();
            var dispatcher = StartWatching();
            DropPdf();
            // As after a finished processing run, with the check interval over.
            IPCData.ExecutionStatus = IPCData.ExecutionStates.ProcessorFinished;
            IPCData.LastCheck = DateTime.UtcNow.AddHours(-1);
            var controller = typeof(ProcessingService).GetMethod("GetCommandControllerStatus", BindingFlags.NonPublic | BindingFlags.Instance);

            Tick(dispatcher, (IPCData.ExecutionStates)controller.Invoke(ProcessingService.Instance, null));
            Assert.Equal(IPCData.ExecutionStates.CheckFinished, IPCData.ExecutionStatus);
            Tick(dispatcher, (IPCData.ExecutionStates)controller.Invoke(ProcessingService.Instance, null));

            Assert.Equal(IPCData.ExecutionStates.ProcessorFinished, IPCData.ExecutionStatus);
            Assert.Equal(1, IPCData.ProcessorCurrentCount);
        }

        [Fact]
        public void CheckNowFromTheLogFindsTheDroppedFile()
        {
            SaveProfile();
            var dispatcher = StartWatching();
            DropPdf();

            IPCData.PendingUserAction = IPCData.UserActions.RequestImmediateCheck;
            Tick(dispatcher, IPCData.ExecutionStates.ProcessorFinished);

            Assert.Equal(IPCData.ExecutionStates.CheckFinished, IPCData.ExecutionStatus);
            Assert.Equal(IPCData.UserActions.None, IPCData.PendingUserAction);
        }

        [Fact]
        public void MonitoredFoldersRescanRunsThePostProcessingToItsEnd()
        {
            IPCData.ProgressInfo = new ProgressInfo();
            MainProgramCommand(ProcessingService.ProcessCommand.PostProcessing);
            Tick(new PDFServiceProcessor());

            Assert.Equal(IPCData.ExecutionStates.PostProcessorFinished, IPCData.ExecutionStatus);
            Assert.True(IPCData.ProgressInfo.Finished);
        }

        [Fact]
        public void CatchUpWorksOffItsQueue()
        {
            var settings = CatchUpSettings.Load();
            settings.ProfileIDs = [SaveProfile().General.Id];
            settings.ProcessPendingQueueOnly = true;
            settings.Save();
            new CatchUpQueueManager().MergeIntoQueue([DropPdf()]);

            ProcessingMonitor2.Instance.HandleCommand(ProcessingMonitor2.BackendProcess.ProcessCatchUpFiles);
            Tick(new PDFServiceProcessor(), IPCData.ExecutionStates.CheckFinished);

            Assert.Equal(IPCData.ExecutionStates.PostProcessorFinished, IPCData.ExecutionStatus);
            Assert.Equal(1, IPCData.ProcessorTotalCount);
        }

        [Fact]
        public void ReportNowRunsTheReportGenerator()
        {
            IPCData.ReportSettings = new ReportSettings { OutputTarget = ReportSettings.OutputTargets.CustomDirectory, StorageDirectory = _output };
            ProcessingMonitor2.Instance.HandleCommand(ProcessingMonitor2.Command.Start);
            Tick(new PDFServiceProcessor(), IPCData.ExecutionStates.CheckFinished);

            Assert.Equal(IPCData.ExecutionStates.ReportGeneratorFinished, IPCData.ExecutionStatus);
        }

        [Fact]
        public void PauseIsAcknowledgedAndHoldsTheCheckBackUntilResume()
        {
            SaveProfile();
            var dispatcher = StartWatching();
            DateTime requested = DateTime.UtcNow.AddSeconds(-1);

            MainProgramCommand(ProcessingService.ProcessCommand.Pause);
            Tick(dispatcher, IPCData.ExecutionStates.StartCheck);
            Assert.True(IPCData.ProcessingPauseAcknowledgedUtc >= requested);
            Assert.Equal(IPCData.ExecutionStates.StartCheck, IPCData.ExecutionStatus);

            MainProgramCommand(ProcessingService.ProcessCommand.Resume);
            Tick(dispatcher);
            Assert.Equal(IPCData.ExecutionStates.CheckFinished, IPCData.ExecutionStatus);
        }

        // The processor stores a file's deferrals through a manager that knows only the profiles of its
        // run; reading them there keeps the deferral that a profile outside the run holds on the file.
        [Fact]
        public void DeferralOfAProfileOutsideTheRunIsKept()
        {
            Profile inRun = new Profile(), other = new Profile();
            inRun.General.Id = 1;
            other.General.Id = 2;
            inRun.General.Postponement.PostponeProcessing = other.General.Postponement.PostponeProcessing = true;
            var file = new SimpleFileInfo { Path = DropPdf(), FileSize = 1, ModifiedDateUTC = DateTime.UtcNow, DetectedDate = DateTime.Now };
            var both = new DeferredProcessingManager([inRun, other]);
            both.SaveOrUpdate(file, 1, DateTime.UtcNow.AddHours(1));
            both.SaveOrUpdate(file, 2, DateTime.UtcNow.AddHours(1));

            new DeferredProcessingManager([inRun]).GetAll();

            var deferrals = both.GetAll();
            Assert.Single(deferrals);
            Assert.True(deferrals[0].EarliestUtcByProfileId.ContainsKey(2));
        }

        // A profile's slot "every last Friday of the month at 10:00", checked by a run that looks for a
        // missed time since the previous run: 31 July 2026 is a Friday, so the Friday before is not the
        // last one.
        [Fact]
        public void LastFridayOfTheMonthIsNotTakenForAMissedRunAWeekEarly()
        {
            var slot = new PDFShared.Classes._Profile.ProcessingTimeSlot
            {
                RepeatType = PDFShared.Classes._Profile.ProcessingTimeSlot.RepeatTypes.EveryLast,
                PeriodType = PDFShared.Classes._Profile.ProcessingTimeSlot.PeriodTypes.OfMonth,
                Weekdays = new System.Collections.Generic.HashSet<DayOfWeek> { DayOfWeek.Friday },
                TimeType = PDFShared.Classes._Profile.ProcessingTimeSlot.TimeTypes.At,
                TimeFrom = new DateTime(2026, 1, 1, 10, 0, 0),
            };
            ScheduleRunContext RunAt(int day) => new ScheduleRunContext { RunStart = new DateTime(2026, 7, day, 12, 0, 0), PreviousRunStart = new DateTime(2026, 7, day, 9, 0, 0) };

            Assert.False(ProcessingScheduleValidator.IsTimeValid([slot], RunAt(24).RunStart, RunAt(24)));
            Assert.True(ProcessingScheduleValidator.IsTimeValid([slot], RunAt(31).RunStart, RunAt(31)));
        }
    }
}
