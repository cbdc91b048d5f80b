using PDFShared.Classes._Options;
using static PDFShared.Classes._Options.SendSettings;
namespace PDFShared.Classes._Service
{
    public class EmailDraftMetadata
    {
        public string Id { get; set; } = System.Guid.NewGuid().ToString();
        /// <summary>
        /// DateTime.Now records local time, not UTC.
        /// </summary>
        public System.DateTime CreatedAt { get; set; } = System.DateTime.Now;
        public string ProfileName { get; set; } = string.Empty;
        public AccountTypes AccountType { get; set; }
        public OptionsTransmissions? SendSettings { get; set; }
        /// <summary>
        /// The int references start at -1, and ProcessedItemId starts at Guid.Empty, until they are
        /// assigned.
        /// </summary>
        public int PDFInfoId { get; set; } = -1;
        public System.Guid ProcessedItemId { get; set; } = System.Guid.Empty;
        public int TaskDataIndex { get; set; } = -1;
        public int ProfileId { get; set; } = -1;
        public string FilePath { get; set; } = string.Empty;
        public bool UseCurrentProgramSettings { get; set; } = false;
    }
}
