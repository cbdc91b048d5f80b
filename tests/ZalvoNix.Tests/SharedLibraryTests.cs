using System;
using System.IO;
using System.Linq;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using Xunit;

namespace ZalvoNix.Tests
{
    // Profiles, options and the folder watcher of the shared library, each test in a data folder of its own.
    public class SharedLibraryTests : IDisposable
    {
        private readonly TestFiles _files = new TestFiles();

        public void Dispose() => _files.Dispose();

        private static Profile NewProfile(string name, params string[] folders)
        {
            var profile = new Profile();
            profile.General.Name = name;
            profile.General.Active = true;
            profile.MonitoredFolders.Paths = folders.ToList();
            return profile;
        }

        private static void SaveProfiles(params Profile[] list)
        {
            var profiles = new Profiles();
            foreach (var profile in list)
                profiles.Add(profile);
            profiles.Save();
        }

        [Fact]
        public void ProfilesAreSavedAndLoadedAgain()
        {
            SaveProfiles(NewProfile("Invoices", _files.Folder), NewProfile("Orders"));

            var loaded = Profiles.Load().List;

            Assert.Equal(["Invoices", "Orders"], loaded.Select(p => p.General.Name));
            Assert.Equal([_files.Folder], loaded[0].MonitoredFolders.Paths);
            Assert.NotEqual(loaded[0].General.Id, loaded[1].General.Id);
        }

        [Fact]
        public void CorruptProfilesFileFallsBackToTheBackupCopy()
        {
            SaveProfiles(NewProfile("Invoices"));
            SaveProfiles(NewProfile("Invoices"), NewProfile("Orders"));
            File.WriteAllText(AppData.GetAppDataPath(Profiles.cFileName), "{ \"List\": [ {");

            Assert.Equal(["Invoices"], Profiles.Load().List.Select(p => p.General.Name));
        }

        [Fact]
        public void OptionsAreSavedAndLoadedAgain()
        {
            var options = new Options();
            options.General.Language = "English";
            options.Processing.EnableFileHashTracking = false;

            Assert.True(options.Save());
            var loaded = Options.Load();

            Assert.Equal("English", loaded.General.Language);
            Assert.False(loaded.Processing.EnableFileHashTracking);
            Assert.Equal(Options.CurrentVersion, loaded.Version);
        }

        [Fact]
        public void OldOptionsFileIsMigratedAndMissingSectionsGetDefaults()
        {
            File.WriteAllText(AppData.GetAppDataPath("Options.json"), "{ \"Version\": 1, \"General\": { \"Language\": \"English\" } }");

            var loaded = Options.Load();

            Assert.Equal(Options.CurrentVersion, loaded.Version);
            Assert.Equal("English", loaded.General.Language);
            Assert.NotNull(loaded.Processing);
            Assert.NotNull(loaded.PasswordList.PasswordManager);
        }

        [Fact]
        public void WatcherReportsOnlyFilesThatArriveAfterTheFirstScan()
        {
            string folder = Directory.CreateDirectory(_files.PathOf("in")).FullName;
            File.WriteAllText(Path.Combine(folder, "old.pdf"), "old");
            SaveProfiles(NewProfile("Invoices", folder));
            var watcher = new Watcher();

            // The first scan records the folder as read and as indexed for the new profile.
            Assert.Empty(watcher.CheckForNewFiles());
            File.WriteAllText(Path.Combine(folder, "new.pdf"), "new");

            Assert.Equal(["new.pdf"], watcher.CheckForNewFiles().Select(f => Path.GetFileName(f.Path)));
        }

        [Fact]
        public void SecondSameNamedCopyIsNumberedBeforeItsExtension()
        {
            string copied = _files.PathOf("copied.pdf");
            File.WriteAllText(copied, "first");

            Assert.Equal(_files.PathOf("copied-1.pdf"), StorageManager.GetFilenameWithNumber(copied));
        }

        [Fact]
        public void WatcherSkipsMissingFoldersAndInactiveProfiles()
        {
            string folder = Directory.CreateDirectory(_files.PathOf("in")).FullName;
            var inactive = NewProfile("Inactive", folder);
            inactive.General.Active = false;
            SaveProfiles(NewProfile("Missing", _files.PathOf("gone")), inactive);
            var watcher = new Watcher();
            watcher.CheckForNewFiles();
            watcher.CheckForNewFiles();
            File.WriteAllText(Path.Combine(folder, "new.pdf"), "new");

            Assert.Empty(watcher.CheckForNewFiles());
        }

        [Fact]
        public void CounterResetKeepsTheNumbersAnotherProgramIssuedMeanwhile()
        {
            var numbers = SequentialNumberManager.Instance;
            numbers.SetValueForCounter(9101, 10);
            numbers.SetValueForCounter(9102, 5);
            // The processor issues numbers 11 to 15 of the first counter and writes the shared file.
            string file = AppData.GetAppDataPath("sequential_numbers.json");
            DateTime written = File.GetLastWriteTimeUtc(file);
            var stored = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, SequentialNumberEntry>>(File.ReadAllText(file));
            stored["counter:9101"].CurrentValue = 15;
            File.WriteAllText(file, Newtonsoft.Json.JsonConvert.SerializeObject(stored));
            File.SetLastWriteTimeUtc(file, written.AddSeconds(2));

            numbers.ResetCounter(9102);

            Assert.Equal(16, numbers.GetNextValueForCounter(9101));
        }

        [Fact]
        public void KnownFileWhoseNameHoldsASpacedDashIsStillKnownAfterReloading()
        {
            string path = _files.PathOf("Invoice - March.pdf");
            var modified = new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc);
            FileHashes.Instance.AddHash(FileHashes.GetHash(path, 1024, modified), 7);

            // The next start reads the entries back from the file.
            FileHashes.Instance.ReloadFromDisk();

            Assert.Equal([7], FileHashes.Instance.GetProcessedProfileIds(path, 1024, modified));
        }

        [Fact]
        public void CustomDatabaseCommandSendsARulePlaceholderAsAParameter()
        {
            var rule = new PDFShared.Classes._Data.DataExtractionRule();
            rule.General.Name = "Total";
            var context = new DatabaseCommandBuilder.Context();
            context.ExtractionResults.Add(new PDFShared.Classes._Data.DataExtractionResult { Rule = rule, Value = "4711" });

            var command = new DatabaseCommandBuilder(context).BuildCustomCommand("INSERT INTO documents (total) VALUES ({Total})");

            Assert.Equal("INSERT INTO documents (total) VALUES (?)", command.CommandText);
            Assert.Equal("4711", Assert.Single(command.Parameters).Value);
        }

        [Fact]
        public void BetweenDateFilterKeepsADateLaterOnItsLastDay()
        {
            // The date pickers give the picked end day at midnight.
            var filter = new DateFilter { Operator = DateFilter.ComparisonOperators.Between, DateFrom = new DateTime(2024, 3, 1), DateTo = new DateTime(2024, 3, 31) };

            Assert.True(filter.GetIsValidDate(new DateTime(2024, 3, 31, 15, 0, 0)));
            Assert.False(filter.GetIsValidDate(new DateTime(2024, 4, 1)));
        }
    }
}
