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
    }
}
