/*
 * Settings object for a delete step: whether items go to the recycle bin or are removed
 * permanently, and whether an emptied parent directory is removed as well.
 */
using System.Xml.Serialization;

namespace PDFShared.Classes
{
    public class DeleteSettings
    {

        public DeleteTypes DeleteType
        {
            get { return _deleteType; }
            set { _deleteType = value; }
        }
        [XmlIgnore()]
        private DeleteTypes _deleteType;

        public bool DeleteParentDirectoryIfEmpty
        {
            get { return _deleteParentDirectoryIfEmpty; }
            set { _deleteParentDirectoryIfEmpty = value; }
        }
        [XmlIgnore()]
        private bool _deleteParentDirectoryIfEmpty;

        public DeleteSettings()
        { }

        /// <summary>
        /// DeleteType defaults to SendToRecycleBin, the zero member.
        /// </summary>
        public enum DeleteTypes
        {
            SendToRecycleBin,
            DeletePermanently
        }
    }
}
