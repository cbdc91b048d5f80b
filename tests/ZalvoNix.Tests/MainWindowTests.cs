using System;
using System.IO;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;
using Xunit;

namespace ZalvoNix.Tests
{
    // The main program's start and its main window's jobs, each test in a data folder of its own
    // (AppData's folder override).
    public class MainWindowTests : IDisposable
    {
        private static readonly string DataFolderVariable = HiddenStrings.Get(-839589065);
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "MainWindowTests_" + Guid.NewGuid().ToString("N"));

        public MainWindowTests()
        {
            Directory.CreateDirectory(_folder);
            Environment.SetEnvironmentVariable(DataFolderVariable, _folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(DataFolderVariable, null);
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void CommandLineReturnsExitCodes()
        {
            var handler = typeof(MonitoredFoldersForm).Assembly.GetType("CommandLineHandler");
            int Run(params string[] args) => (int)handler.GetMethod("Run").Invoke(null, new object[] { args });

            Assert.False((bool)handler.GetMethod("IsCommand").Invoke(null, new object[] { new string[0] }));
            // A profile that is not there (or not active) is an error; -t asks the programs to end.
            Assert.Equal(WorkerExitCodes.Error, Run("-r", "-p", "Missing"));
            Assert.Equal(WorkerExitCodes.Complete, Run("-t"));
            Assert.True(IPCData.ShutDownProcesses);
            IPCData.ShutDownProcesses = false;
        }
    }
}
