/*
 * Records which protection changes a task made to a PDF as four independent flags and turns them
 * into one summary string. GetDescriptionOfAdjustments chooses a password wording from the
 * combination of flags, then may add a permissions note, building the result through the private
 * helper. TaskData.GetTaskType maps instances to ChangeFileProtection.
 */
namespace PDFShared.Classes
{
    public partial class TaskDataChangeFileProtection : TaskData
    {
        #region Felder  

        /// <summary>
        /// All flags default to false, so a new instance produces an empty description.
        /// </summary>
        private bool _removedPassword;
        private bool _setUserPassword;
        private bool _setPermissionsPassword;
        private bool _permissionsChanged;

        #endregion

        #region Konstruktoren

        public TaskDataChangeFileProtection()
        {

        }
        #endregion

        #region Eigenschaften  

        public bool RemovedPassword
        {
            get => _removedPassword;
            set => _removedPassword = value;
        }
        public bool SetUserPassword
        {
            get => _setUserPassword;
            set => _setUserPassword = value;
        }
        public bool SetPermissionsPassword
        {
            get => _setPermissionsPassword;
            set => _setPermissionsPassword = value;
        }
        public bool PermissionsChanged
        {
            get => _permissionsChanged;
            set => _permissionsChanged = value;
        }
        #endregion

        #region Methoden öffentlich  (#region nicht verwenden)

        /// <summary>
        /// Erstellt eine Kopie der Instanz.
        /// </summary>
        /// <returns>Eine Kopie der Instanz.</returns>
        public override object GetCopy()
        {
            return Serializer.GetObjectCopy(this);
        }

        /// <summary>
        /// Ruft eine Beschreibung der durchgeführten Anpassungen ab.
        /// </summary>
        /// <returns>Eine Beschreibung der durchgeführten Anpassungen.</returns>
        public string GetDescriptionOfAdjustments()
        {
            string descriptionOfAdjustments = string.Empty;

            // Removing a password and setting one in the same run is reported as a change rather
            // than as two steps; removal alone counts as removed, setting without removal as set,
            // so at most one password text is added.
            if (RemovedPassword)
            {
                if (SetUserPassword || SetPermissionsPassword)
                {
                    AddDescriptionOfAdjustments(SharedGlobalStrings.PasswortGeändert, ref descriptionOfAdjustments); // Passwort geändert
                }
                else
                {
                    AddDescriptionOfAdjustments(SharedGlobalStrings.PasswortEntfernt, ref descriptionOfAdjustments); // Passwort entfernt
                }
            }
            else if (SetUserPassword || SetPermissionsPassword)
            {
                AddDescriptionOfAdjustments(SharedGlobalStrings.PasswortGesetzt, ref descriptionOfAdjustments); // Passwort gesetzt
            }

            // The permissions note is independent of the password branch and always comes last;
            // with RemovedPassword and PermissionsChanged true and the other flags false, the
            // result is the removal text, the separator, then the permissions text.
            if (PermissionsChanged)
            {
                AddDescriptionOfAdjustments(SharedGlobalStrings.BerechtigungenGeändert, ref descriptionOfAdjustments); // Berechtigungen geändert
            }

            return descriptionOfAdjustments;
        }
        /// <summary>
        /// The separator is inserted only when something is already present, so the first entry has
        /// no leading separator; the ref parameter lets the helper extend the caller's local string
        /// in place.
        /// </summary>
        private static void AddDescriptionOfAdjustments(string description, ref string descriptionOfAdjustments)
        {
            if (!string.IsNullOrEmpty(descriptionOfAdjustments))
                descriptionOfAdjustments += StringTable.Get(-839585955);

            descriptionOfAdjustments += description;
        }
        #endregion

    }
}
