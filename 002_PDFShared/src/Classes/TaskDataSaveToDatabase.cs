/*
 * Carries the results of a save-to-database task: a destination, a command summary string and a
 * count of affected rows. It exposes destination and process status through IGetTaskDestination
 * and IGetTaskProcessStatus. GetCopy passes the instance to Serializer.GetObjectCopy typed as
 * TaskDataSaveToDatabase.
 */
namespace PDFShared.Classes
{
    public class TaskDataSaveToDatabase : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        private string destination = string.Empty;
        /// <summary>
        /// Both strings start empty rather than null, so readers can use them without a null check
        /// unless a setter assigns null.
        /// </summary>
        private string commandSummary = string.Empty;
        /// <summary>
        /// Starts at 0, and nothing in this class updates it, so it stays 0 unless the setter is
        /// used.
        /// </summary>
        private int rowsAffected = 0;

        // ---------------------------------------------
        #region Constructor
        // ---------------------------------------------
        public TaskDataSaveToDatabase()
        {
        }
        // ---------------------------------------------
        #endregion Constructor
        // ---------------------------------------------

        // ---------------------------------------------
        #region Properties
        // ---------------------------------------------
        public string Destination { get { return this.destination; } set { this.destination = value; } }
        public string CommandSummary { get { return this.commandSummary; } set { this.commandSummary = value; } }
        public int RowsAffected { get { return this.rowsAffected; } set { this.rowsAffected = value; } }
        // ---------------------------------------------
        #endregion Properties
        // ---------------------------------------------

        // ---------------------------------------------
        #region TaskData
        // ---------------------------------------------
        public override object GetCopy()
        {
            return Serializer.GetObjectCopy<TaskDataSaveToDatabase>(this);
        }
        // ---------------------------------------------
        #endregion TaskData
        // ---------------------------------------------
    }
}
