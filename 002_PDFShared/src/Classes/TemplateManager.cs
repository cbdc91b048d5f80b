/*
 * Holds template settings with no logic of its own: the template file path, encoding type and code
 * page, file embedding options, and a list of pairs that match a search term to a RuleInfo.
 */
using System.Collections.Generic;

namespace PDFShared.Classes
{
    public class TemplateManager
    {
        /// <summary>
        /// Defaults to an empty search term and a new RuleInfo, so neither is null unless assigned.
        /// </summary>
        public class ReplacementPair
        {
            private RuleInfo ruleInfo = new RuleInfo();
            private string searchTerm = string.Empty;

            public RuleInfo RuleInfo { get => ruleInfo; set => ruleInfo = value; }
            public string SearchTerm { get => searchTerm; set => searchTerm = value; }

        }

        int codepage;
        bool embedFile;
        List<ReplacementPair> items = new List<ReplacementPair>();
        string templateFilePath = string.Empty;
        /// <summary>
        /// Defaults to UTF8, while Codepage starts at 0.
        /// </summary>
        EncodingUtils.EncodingTypes encodingType = EncodingUtils.EncodingTypes.UTF8;
        string embeddingFileName = string.Empty;

        public List<ReplacementPair> Items { get => items; set => items = value; }
        public string TemplateFilePath { get => templateFilePath; set => templateFilePath = value; }
        public EncodingUtils.EncodingTypes EncodingType { get => encodingType; set => encodingType = value; }
        public int Codepage { get => codepage; set => codepage = value; }
        public bool EmbedFile { get => embedFile; set => embedFile = value; }
        public string EmbeddingFileName { get => embeddingFileName; set => embeddingFileName = value; }
    }
}
