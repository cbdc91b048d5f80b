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

        /// <summary>
        /// The older options page's SSL switch: on is the encryption chosen by the server (Auto),
        /// off is none.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool EnableSSL
        {
            get => SMTPEncryption != SMTPEncryptions.None;
            set => SMTPEncryption = value ? SMTPEncryptions.Auto : SMTPEncryptions.None;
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
