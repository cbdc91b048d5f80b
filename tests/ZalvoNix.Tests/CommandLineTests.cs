using PDFShared.Classes;
using Xunit;

namespace ZalvoNix.Tests
{
    // The processor's and the main program's switches, as CMDEvaluator reads them.
    public class CommandLineTests
    {
        [Fact]
        public void RunOnceWithProfilesIsValid()
        {
            var cmd = new CMDEvaluator();
            cmd.ParseArguments(["-r", "-p", "\"Invoices\"", "-q", "\"a,'b,c'\""]);

            Assert.Equal(CMDEvaluator.ValidationResults.Valid, cmd.ValidationResult);
            Assert.Equal(CMDEvaluator.Tasks.RunOnce, cmd.Task);
            Assert.Equal(["Invoices", "a", "b,c"], cmd.ProfileNames);
        }

        [Fact]
        public void ListAsTheShellHandsItNamesItsProfiles()
        {
            var cmd = new CMDEvaluator();
            cmd.ParseArguments(["-r", "-q", "A,B"]);

            Assert.Equal(["A", "B"], cmd.ProfileNames);
        }

        [Fact]
        public void UnknownSwitchIsInvalidAndProfileAloneStaysNone()
        {
            var cmd = new CMDEvaluator();
            cmd.ParseArguments(["-h", "-x"]);
            Assert.Equal(CMDEvaluator.ValidationResults.Invalid, cmd.ValidationResult);

            var onlyProfile = new CMDEvaluator();
            onlyProfile.ParseArguments(["-p", "A", "-b"]);
            Assert.Equal(CMDEvaluator.ValidationResults.None, onlyProfile.ValidationResult);
            Assert.Equal(string.Empty, onlyProfile.BatchFilePath);
        }
    }
}
