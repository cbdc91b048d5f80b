/*
 * Holds the settings for writing log files: whether they are written, their format, target
 * directory, delimiter, text encoding with a separate code page number, and retention period. The
 * fields start as disabled, TaskLevel format, an empty directory, the DELIMITER_SEMICOLON string,
 * UTF-8 with BOM, code page 0 and a retention of 30.
 */
using System.IO;

namespace PDFShared.Classes._Options
{
    public class OptionsLogFiles
    {
        public enum LogFormats
        {
            Compact, Expanded, TaskLevel
        }

        private bool _Enabled;
        private int _EncodingCodepage;
        private LogFormats _Format = LogFormats.TaskLevel;
        private string _Directory = string.Empty;
        private string _Delimiter = StringTable.GetValue("DELIMITER_SEMICOLON");
        private EncodingUtils.EncodingTypes _Encoding = EncodingUtils.EncodingTypes.UTF8WithBOM;
        private int _RetentionPeriod = 30;

        public OptionsLogFiles()
        {
        }

        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }
        public LogFormats Format
        {
            get { return _Format; }
            set { _Format = value; }
        }
        public string Directory
        {
            get { return _Directory; }
            set { _Directory = value; }
        }
        public string Delimiter
        {
            get { return _Delimiter; }
            set { _Delimiter = value; }
        }
        public EncodingUtils.EncodingTypes Encoding
        {
            get { return _Encoding; }
            set { _Encoding = value; }
        }
        public int EncodingCodepage
        {
            get { return _EncodingCodepage; }
            set { _EncodingCodepage = value; }
        }

        public int RetentionPeriod
        {
            get { return _RetentionPeriod; }
            set { _RetentionPeriod = value; }
        }
        /// <summary>
        /// An empty or whitespace-only Directory means the default location: the LOG_DEFAULT_DIR
        /// folder under the application data directory. Any other value is returned as stored,
        /// without checking that it exists.
        /// </summary>
        public string GetEffectiveDirectory()
        {
            if (!string.IsNullOrWhiteSpace(Directory))
                return Directory;
            return Path.Combine(AppData.GetAppDataDirectory(), StringTable.GetValue("LOG_DEFAULT_DIR"));
        }
    }
}
