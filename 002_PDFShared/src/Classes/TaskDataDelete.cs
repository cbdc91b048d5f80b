/*
 * Holds the outcome of a delete task: only the delete type used, plus status and error message
 * inherited from TaskData. TaskData.GetTaskType maps instances to Delete.
 */
namespace PDFShared.Classes
{
    public partial class TaskDataDelete : TaskData
    {
        #region Felder  

        /// <summary>
        /// Until set, holds whichever DeleteTypes member has the underlying value 0.
        /// </summary>
        private DeleteSettings.DeleteTypes _deleteType;

        #endregion

        #region Konstruktor
        public TaskDataDelete()
        {
        }
        #endregion

        #region Eigenschaften  

        public DeleteSettings.DeleteTypes DeleteType
        {
            get =>
                _deleteType;
            set =>
                _deleteType = value;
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
        #endregion
    }
}
