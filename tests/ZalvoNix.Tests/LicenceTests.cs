using System;
using System.IO;
using Decryption.Version4;
using PDFShared;
using PDFShared.Classes;
using Xunit;

namespace ZalvoNix.Tests
{
    // The licence check and the demo limit through PDFLManager and DemoProfileLimit, each test in a data
    // folder of its own (AppData's folder override).
    public class LicenceTests : IDisposable
    {
        private static readonly string DataFolderVariable = HiddenStrings.Get(-839589065);
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "LicenceTests_" + Guid.NewGuid().ToString("N"));

        public LicenceTests()
        {
            Directory.CreateDirectory(_folder);
            Environment.SetEnvironmentVariable(DataFolderVariable, _folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(DataFolderVariable, null);
            Directory.Delete(_folder, true);
        }

        private static PDFLManager Read(bool online = false)
        {
            var manager = new PDFLManager();
            manager.ReadLicenseFiles(AppData.GetAppDataDirectory(), online);
            return manager;
        }

        [Fact]
        public void NewInstallationRunsInsideTrial()
        {
            var manager = Read();

            Assert.False(manager.Valid);
            Assert.True(manager.GetIsValidOrInTrialPeriod());
        }

        [Fact]
        public void TrialEndsAfterThirtyDays()
        {
            Read();
            string path = AppData.GetAppDataPath(PDFLManager.cLicenseFileName);
            // Mono reports the last write time as a file's creation time.
            File.SetCreationTime(path, DateTime.Now.AddDays(-30));
            File.SetLastWriteTime(path, DateTime.Now.AddDays(-30));

            Assert.False(Read().GetIsValidOrInTrialPeriod());
        }

        [Fact]
        public void LaterFirstUseDateRestartsNoTrial()
        {
            Read().GetDaysUsed(AppData.AppNamePlusVersion, DateTime.Now.AddDays(-31), true, null);

            Assert.Equal(31, Read().GetDaysUsed(AppData.AppNamePlusVersion, DateTime.Now, true, null));
        }

        [Fact]
        public void EnteredKeyIsRefused()
        {
            Read();
            File.WriteAllText(AppData.GetAppDataPath(PDFLManager.cLicenseFileName), "ABCDE-FGHIJ-KLMNO-PQRST");

            var manager = Read(online: true);

            Assert.False(manager.Valid);
            Assert.False(manager.IsPurchased);
            Assert.Equal(LicenseRejectReason.TidakCocok, manager.LastRejectReason);
            Assert.Equal(403, manager.LastServerStatusCode);
        }

        [Fact]
        public void DemoLimitRefusesThirdProfileWhileUnlicensed()
        {
            bool purchased = Read().IsPurchased;

            Assert.True(DemoProfileLimit.CanAddProfiles(purchased, 1));
            Assert.False(DemoProfileLimit.CanAddProfiles(purchased, 2));
        }
    }
}
