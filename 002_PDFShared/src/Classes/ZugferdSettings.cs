/*
 * Holds the settings for a ZUGFeRD e-invoice XML: the schema version, the conformance level, the
 * XML file path, and whether to also look for a named file in the parent folder. Static helpers
 * turn each enum value into a display label from the string table. They also list the selectable
 * values in declaration order, ready to fill choice lists. Setters store values unchecked.
 */
using System;
using System.Collections.Generic;

namespace PDFShared.Classes
{
    public class ZugferdSettings
    {
        public enum ZugferdVersions
        {
            Version2_1,
            Version2_3_2
        }

        public enum ZugferdConformanceLevels
        {
            Minimum,
            Basic,
            BasicWL,
            Comfort,
            Extended,
            EN16931,
            XRechnung
        }

        /// <summary>
        /// There is no initializer, so the version starts at Version2_1, the enum's zero value,
        /// while the level below starts at EN16931.
        /// </summary>
        private ZugferdVersions _version;
        private ZugferdConformanceLevels _conformanceLevel = ZugferdConformanceLevels.EN16931;
        /// <summary>
        /// This starts as an empty string rather than null, so reading it before any assignment
        /// gives "".
        /// </summary>
        private string _xmlFilePath = string.Empty;
        private bool _searchInParentFolder;
        private string _parentFolderFileName = StringTable.Get(-839644193);

        public ZugferdSettings()
        {
        }

        /// <summary>
        /// Version of the XML structure
        /// </summary>
        public ZugferdVersions Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Conformance level of the XML structure
        /// </summary>
        public ZugferdConformanceLevels ConformanceLevel
        {
            get { return _conformanceLevel; }
            set { _conformanceLevel = value; }
        }

        public string XmlFilePath
        {
            get { return _xmlFilePath; }
            set { _xmlFilePath = value; }
        }

        /// <summary>
        /// True if the ZUGFeRD XML document shall also be searched in the parent folder
        /// </summary>
        public bool SearchInParentFolder
        {
            get { return _searchInParentFolder; }
            set { _searchInParentFolder = value; }
        }

        /// <summary>
        /// If SearchInParentFolder is True, it is the name of the XML file in the parent folder containing the information
        /// </summary>
        public string ParentFolderFileName
        {
            get { return _parentFolderFileName; }
            set { _parentFolderFileName = value; }
        }

        /// <summary>
        /// A value outside the two members gives an empty string rather than an exception.
        /// </summary>
        public static string GetVersionDescription(ZugferdVersions version)
        {
            switch (version)
            {
                case ZugferdVersions.Version2_1:
                    return StringTable.Get(-839644180);
                case ZugferdVersions.Version2_3_2:
                    return StringTable.Get(-839644277);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Each of the seven levels has its own string table entry, and an undeclared value gives
        /// an empty string.
        /// </summary>
        public static string GetConformanceLevelDescription(ZugferdConformanceLevels level)
        {
            switch (level)
            {
                case ZugferdConformanceLevels.Minimum:
                    return StringTable.Get(-839644265);
                case ZugferdConformanceLevels.Basic:
                    return StringTable.Get(-839644247);
                case ZugferdConformanceLevels.BasicWL:
                    return StringTable.Get(-839644227);
                case ZugferdConformanceLevels.Comfort:
                    return StringTable.Get(-839645106);
                case ZugferdConformanceLevels.Extended:
                    return StringTable.Get(-839645120);
                case ZugferdConformanceLevels.EN16931:
                    return StringTable.Get(-839645103);
                case ZugferdConformanceLevels.XRechnung:
                    return StringTable.Get(-839645085);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Each call returns a new list in declaration order. A new enum member must be added here
        /// and in GetVersionDescription; otherwise it is not offered and its label is empty.
        /// </summary>
        public static List<ZugferdVersions> GetAvailableVersions()
        {
            return new List<ZugferdVersions> { ZugferdVersions.Version2_1, ZugferdVersions.Version2_3_2 };
        }

        /// <summary>
        /// Each call returns a new list of all seven levels in declaration order. A new level must
        /// be added here and in GetConformanceLevelDescription to be offered with a label.
        /// </summary>
        public static List<ZugferdConformanceLevels> GetAvailableConformanceLevels()
        {
            return new List<ZugferdConformanceLevels>
            {
                ZugferdConformanceLevels.Minimum,
                ZugferdConformanceLevels.Basic,
                ZugferdConformanceLevels.BasicWL,
                ZugferdConformanceLevels.Comfort,
                ZugferdConformanceLevels.Extended,
                ZugferdConformanceLevels.EN16931,
                ZugferdConformanceLevels.XRechnung
            };
        }
    }
}
