using System.Collections.Generic;

namespace PDFShared.Classes
{
    /// <summary>
    /// Task data for the notify task
    /// </summary>
    public class TaskDataNotify : TaskData
    {
        #region Types

        /// <summary>
        /// Only says whether this record is a notification at all; the kind of notice is held
        /// separately in NotificationTypes.
        /// </summary>
        public enum Types
        {
            None,
            Notify
        }

        /// <summary>
        /// The types of notification that can be sent
        /// </summary>
        public enum NotificationTypes
        {
            None,
            Success,
            Error,
            NoMatch,
            NoText,
            Retry,
            PartialProcessing
        }

        #endregion

        #region Fields
        
        private Types mType = Types.None;
        private NotificationTypes mNotificationType = NotificationTypes.None;
        private List<string> mRecipients = new List<string>();
        private string mProfileName = string.Empty;
        private string mResponse = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// The type of notification
        /// </summary>
        public Types Type
        {
            get { return mType; }
            set { mType = value; }
        }

        /// <summary>
        /// The type of notification
        /// </summary>
        public NotificationTypes NotificationType
        {
            get { return mNotificationType; }
            set { mNotificationType = value; }
        }

        /// <summary>
        /// The recipients
        /// </summary>
        public List<string> Recipients
        {
            get { return mRecipients; }
            set { mRecipients = value; }
        }

        /// <summary>
        /// The profile name
        /// </summary>
        public string ProfileName
        {
            get { return mProfileName; }
            set { mProfileName = value; }
        }

        /// <summary>
        /// The response
        /// </summary>
        public string Response
        {
            get { return mResponse; }
            set { mResponse = value; }
        }

        #endregion

        #region Methods

        public override object GetCopy()
        {
            // Copies by serializer round trip, so the copy has its own recipient list.
            return Serializer.GetObjectCopy<TaskDataNotify>(this)!;
        }

        /// <summary>
        /// Gets the notification type as string that describes in the current language
        /// </summary>
        /// <returns></returns>
        public string GetNotificationDescription()
        {
            // Uses the stored notification type, while the overload below lets a caller ask about
            // any other type with this record's profile name.
            return GetNotificationDescription(NotificationType);
        }

        /// <summary>
        /// Gets the notification type as string that describes in the current language
        /// </summary>
        /// <param name="notificationType"></param>
        /// <returns></returns>
        public string GetNotificationDescription(NotificationTypes notificationType)
        {
            switch (notificationType)
            {
                case NotificationTypes.Success:
                    return SharedGlobalStrings.Erfolg;
                case NotificationTypes.Error:
                    return SharedGlobalStrings.Fehler;
                case NotificationTypes.NoMatch:
                    // For a no-match notice the profile name takes the place of the generic text,
                    // and that text is used only when the name is null or empty.
                    if(string.IsNullOrEmpty(ProfileName))
                    {
                        return SharedGlobalStrings.KeinTreffer;
                    }
                    return ProfileName;
                case NotificationTypes.NoText:
                    return SharedGlobalStrings.KeinText;
                case NotificationTypes.Retry:
                    return SharedGlobalStrings.WiederholungenFehlgeschlagen;
                case NotificationTypes.PartialProcessing:
                    return SharedGlobalStrings.TeilweiseVerarbeitung;
                // None and any value outside the enum give an empty string instead of an
                // exception.
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
