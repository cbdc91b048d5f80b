/*
 * Result data for a copy task: the destination plus a list of additional file names.
 * TaskData.GetTaskType maps instances to Copy.
 */
using System.Collections.Generic;

namespace PDFShared.Classes
{
    public class TaskDataCopy : TaskData, IGetTaskDestination
    {
        #region Felder  

        private string _destination = string.Empty;
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add to it directly; the setter
        /// can still replace it with any list.
        /// </summary>
        private List<string> _additionalFileNames = new List<string>();

        #endregion

        #region Konstruktor
        public TaskDataCopy()
        {
        }
        #endregion

        #region Eigenschaften  

        public string Destination
        {
            get => _destination;
            set => _destination = value;
        }
        /// <summary>
        /// The getter returns the field's own list, so additions by callers change this instance.
        /// </summary>
        public List<string> AdditionalFileNames
        {
            get => _additionalFileNames;
            set => _additionalFileNames = value;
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
