namespace PDFShared.Classes._Options
{
    /// <summary>
    /// Notification delivery settings; all behaviour comes from SendSettings.
    /// </summary>
    public class OptionsNotifications : SendSettings
    {
        public OptionsNotifications()
            : base()
        {
        }

        private string _prefix = string.Empty;

        /// <summary>
        /// Put in front of the subject of the report mail.
        /// </summary>
        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }
    }
}
