using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes;
using Xunit;
using ZalvoNix.Settings.Forms.Profiles;

namespace ZalvoNix.Tests
{
    // The overview section of the profile dialog: the lines it builds for a profile, each leading
    // to the section of the dialog it describes.
    public class ProfileOverviewTests
    {
        [Fact]
        public void OverviewNamesTheMonitoredFolderAndTheTask()
        {
            string input = Path.Combine(Path.GetTempPath(), "OverviewIn_" + Guid.NewGuid().ToString("N"));
            string output = Path.Combine(Path.GetTempPath(), "OverviewOut_" + Guid.NewGuid().ToString("N"));
            var copy = new TaskSettingsCopy { Active = true, Id = Guid.NewGuid() };
            copy.StorageManager.FolderPath = output;
            copy.StorageManager.Filename = "copy.pdf";
            var profile = new Profile();
            profile.General.Name = "Invoices";
            profile.General.Active = true;
            profile.MonitoredFolders.Paths.Add(input);
            profile.Tasks.List.Add(copy);

            List<ItemTag> lines = ProfileReportBuilder.BuildProfileLines(profile, false, null, new List<Profile> { profile }, false);

            var folder = lines.Single(line => line.GetLabel() == input);
            Assert.Equal(ProfileSettingsForm.SettingsSection.MonitoredFolders, folder.GetDetails().GetItem());
            var task = lines.First(line => line.GetLabel().Contains(Path.Combine(output, "copy.pdf")));
            Assert.Equal(ProfileSettingsForm.SettingsSection.Tasks, task.GetDetails().GetItem());
            Assert.Equal(0, task.GetDetails().GetIndex());
            Assert.Contains(input, ProfileReportBuilder.FormatLines(lines));
        }

        [Fact]
        public void PreviewWithImagesListsProfileWithEmptyExampleFileEntry()
        {
            string input = Path.Combine(Path.GetTempPath(), "OverviewIn_" + Guid.NewGuid().ToString("N"));
            var profile = new Profile();
            profile.General.Name = "Invoices";
            profile.MonitoredFolders.Paths.Add(input);
            profile.ExampleFiles.Add(string.Empty);

            Assert.Contains(input, ProfileReportBuilder.CreatePreview(new List<Profile> { profile }, true));
        }
    }
}
