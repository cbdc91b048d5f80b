/*
 * Holds the result of creating a ZUGFeRD invoice PDF: destination, XML source path, version,
 * conformance level, and whether the file was converted to PDF/A-3b. GetZugferdResultText
 * summarizes only the version, level and conversion flag; the paths are not part of it.
 * TaskData.GetTaskType maps instances to CreateZugferd.
 */
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    public class TaskDataCreateZugferd : TaskData, IGetTaskDestination
    {
        #region Felder  

        private string _destination = string.Empty;

        private string _xmlSourcePath = string.Empty;
        private string _zugferdVersion = string.Empty;
        private string _conformanceLevel = string.Empty;
        private bool _wasConvertedToPdfA3b;

        #endregion

        #region Konstruktoren

        public TaskDataCreateZugferd()
        {

        }
        #endregion

        #region Eigenschaften  

        public string Destination
        {
            get =>
                _destination;
            set =>
                _destination = value;
        }
        public string XmlSourcePath
        {
            get => _xmlSourcePath;
            set => _xmlSourcePath = value;
        }
        public bool WasConvertedToPdfA3b
        {
            get => _wasConvertedToPdfA3b;
            set => _wasConvertedToPdfA3b = value;
        }
        public string ZugferdVersion
        {
            get => _zugferdVersion;
            set => _zugferdVersion = value;
        }
        public string ConformanceLevel
        {
            get => _conformanceLevel;
            set => _conformanceLevel = value;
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
        /// Ruft einen Text für das Ergebnis der ZUGFeRD-Erstellung ab.
        /// </summary>
        /// <returns>Der Text für das Ergebnis der ZUGFeRD-Erstellung.</returns>
        public string GetZugferdResultText()
        {
            // Parts are added in a fixed order, version, level, then the conversion note, and
            // empty strings are skipped so the join never produces doubled separators.
            List<string> list = new List<string>();

            if (!string.IsNullOrEmpty(ZugferdVersion))
                list.Add(ZugferdVersion);

            if (!string.IsNullOrEmpty(ConformanceLevel))
                list.Add(ConformanceLevel);

            if (WasConvertedToPdfA3b)
                list.Add(SharedGlobalStrings.ZuPDFA3bKonvertiert);

            // With version and level set and the flag false, the result is the two values with one
            // separator between them and none at the end; with nothing set, Join over the empty
            // list returns an empty string.
            return string.Join(StringTable.Get(-839585955), list);
        }
        #endregion

    }
}
