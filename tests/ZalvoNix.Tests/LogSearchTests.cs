using PDFShared.Classes;
using Xunit;

namespace ZalvoNix.Tests
{
    // The search box of the processing log: fields, operators, wildcards and regex.
    public class LogSearchTests
    {
        private sealed class Row(string profile, string file, string status) : ILogSearchRecord
        {
            public string GetSearchText(LogSearchField field) => field switch
            {
                LogSearchField.Profile => profile,
                LogSearchField.File => file,
                LogSearchField.Status => status,
                LogSearchField.All => profile + " " + file + " " + status,
                _ => null,
            };
        }

        private static readonly Row Invoice = new("Invoices", "scan-0042.pdf", "Processed");
        private static readonly Row Order = new("Orders", "order.dcm.bak", "Failed");

        [Fact]
        public void FieldsOperatorsAndWildcardsFilterRows()
        {
            var query = LogSearchQuery.Parse("profile:inv -status:failed", false);
            Assert.True(query.Matches(Invoice));
            Assert.False(query.Matches(Order));

            var either = LogSearchQuery.Parse("file:*.dcm | status:processed", false);
            Assert.True(either.Matches(Invoice));
            Assert.True(either.Matches(Order));

            // An unknown field name stays part of the term.
            Assert.False(LogSearchQuery.Parse("foo:bar", false).Matches(Invoice));
        }

        [Fact]
        public void EmptyAndBrokenRegexMatchEverything()
        {
            Assert.True(LogSearchQuery.Parse("  ", false).IsEmpty);

            var broken = LogSearchQuery.Parse("([", true);
            Assert.NotNull(broken.RegexError);
            Assert.True(broken.Matches(Order));
            Assert.False(broken.Matches(null));
        }
    }
}
