using PDFShared;
using Xunit;

namespace ZalvoNix.Tests
{
    // The resource sets the string classes read are embedded under the names the classes ask for.
    public class ResourceTests
    {
        [Fact]
        public void SharedStringReadsItsEntry()
        {
            Assert.Equal(HiddenStrings.Token(-839524946), SharedGlobalStrings.Abbrechen);
        }

        [Fact]
        public void FormsOfBothProgramsOpen()
        {
            using (var prompt = new InputForm())
            {
                prompt.Show();
                Assert.True(prompt.Visible);
            }
            using var monitor = new HiddenMonitorForm();
            Assert.Equal(0.0, monitor.Opacity);
        }
    }
}
