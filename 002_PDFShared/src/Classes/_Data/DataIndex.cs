/*
 * Holds a Relation, a Number that starts at 1 and an UseOccurrence flag that starts as true.
 * GetRelationDescription gives display text for Begin and End only, and the attributes hide the
 * class from property grids and IntelliSense.
 */
using System.ComponentModel;

namespace PDFShared.Classes._Data
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DataIndex
    {
        #region enumerations

        /// <summary>
        /// A new instance has the relation Begin, since it is the first member and so the enum's
        /// default value.
        /// </summary>
        public enum Relations
        { Begin, End,
            // The main program's editors and menus list these names.
            Before, After, GreaterThan, Equal }

        #endregion enumerations

        #region dataObjects

        private Relations _relation;
        private int _number = 1;
        private bool _useOccurrence = true;

        #endregion dataObjects

        #region constructors

        public DataIndex()
        {
        }

        #endregion constructors

        #region properties

        public Relations Relation
        {
            get { return _relation; }
            set { _relation = value; }
        }

        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        public bool UseOccurrence
        {
            get { return _useOccurrence; }
            set { _useOccurrence = value; }
        }

        #endregion properties

        #region methods

        public static string GetRelationDescription(Relations relation)
        {
            switch (relation)
            {
                case Relations.Begin: return SharedGlobalStrings.vomAnfang;
                case Relations.End: return SharedGlobalStrings.vomEnde;
                // Before, After, GreaterThan and Equal have no text here and get an empty string.
                default: return string.Empty;
            }
        }

        #endregion methods
    }
}
