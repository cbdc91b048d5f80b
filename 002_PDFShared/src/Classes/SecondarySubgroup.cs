using PDFShared.Classes;
using System;
using System.Collections.Generic;

namespace PDFShared.Classes
{
    /// <summary>
    /// Unterpublikationsgruppen-Gruppierung
    /// </summary>
    public class SecondarySubgroup
    {
        /// <summary>
        /// Profil, in welchem Konfigurationen und Settings
        /// für das Matching der Datei Publikationsgruppe vorgenommen werden können.
        /// </summary>
        private Profile _profile = new Profile() { General = new General() { Name = SharedGlobalStrings.NeuesSekundäresProfil } };
        /// <summary>
        /// Profil, in welchem Konfigurationen und Settings
        /// für das Matching der Publikationsgruppe vorgenommen werden können.
        /// </summary>
        public Profile Profile
        {
            // A fresh instance starts with its own Profile whose General name is preset; the
            // setter accepts null, and nothing here guards against it.
            get { return _profile; }
            set { _profile = value; }
        }

        /// <summary>
        /// Dateiexistenztyp.
        /// Datei kann oder muss vorhanden sein.
        /// </summary>
        public enum ExistenceTypes
        {
            /// <summary>
            /// Die Datei muss vorhanden sein (zwingend).
            /// </summary>
            MustExist,
            /// <summary>
            /// Die Datei kann vorhanden sein (optional).
            /// </summary>
            CanExist
        }
        /// <summary>
        /// Dateiexistenztyp: Datei kann oder muss vorhanden sein
        /// </summary>
        private ExistenceTypes _existenceType;
        /// <summary>
        /// Gibt die Beschreibung des übergebenen Dateiexistenztyps zurück.
        /// </summary>
        /// <param name="existenceType">Dateiexistenztyp, von dem die Beschreibung ausgegeben werden soll</param>
        /// <returns>Beschreibung des übergebenen Dateiexistenztyps</returns>
        public static string GetExistenceTypeDescription(ExistenceTypes existenceType)
        {
            // Returns an empty string for any value outside the declared members, for example an
            // integer cast to the enum, so callers can show the result without a null check.
            switch (existenceType)
            {
                case ExistenceTypes.MustExist:
                    return SharedGlobalStrings.DateiMussExistieren;
                case ExistenceTypes.CanExist:
                    return SharedGlobalStrings.DateiKannExistieren;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Dateiexistenztyp: Datei kann oder muss vorhanden sein
        /// </summary>
        public ExistenceTypes ExistenceType
        {
            // The backing field is never initialized, so a new instance defaults to the first
            // member, MustExist, because enums default to zero.
            get { return _existenceType; }
            set { _existenceType = value; }
        }

        /// <summary>
        /// Wartezeit in Sekunden, bevor die Datei als nicht existent angesehen wird
        /// </summary>
        private int _maxWaitingTimeInSeconds = 20;
        /// <summary>
        /// Wartezeit in Sekunden, bevor die Datei als nicht existent angesehen wird
        /// </summary>
        public int MaxWaitingTimeInSeconds
        {
            // The value is in seconds and defaults to 20. No range check is made, so zero or
            // negative values pass through unchanged.
            get { return _maxWaitingTimeInSeconds; }
            set { _maxWaitingTimeInSeconds = value; }
        }

        /// <summary>
        /// Multi Match Verarbeitung: Verarbeiten der Datei welche das neueste/älteste Erstelldatum hat
        /// oder Fehlermeldung
        /// </summary>
        public enum MultiMatchHandlings
        {
            /// <summary>
            /// Alle Dateien, welche den regulären Ausdruck erfüllen, verarbeiten
            /// </summary>
            ProcessAllMatches,
            /// <summary>
            /// Die neueste Datei, welche den regulären Ausdruck erfüllt, verarbeiten
            /// </summary>
            ProcessNewestFile,
            /// <summary>
            /// Die älteste Datei, welche den regulären Ausdruck erfüllt, verarbeiten
            /// </summary>
            ProcessOldestFile,
            /// <summary>
            /// Eine Fehlermeldung ausgeben, sobald mehr als eine Datei die Kriterien erfüllt
            /// </summary>
            ReportError
        }
        /// <summary>
        /// Multi Match Verarbeitung: Verarbeiten der Datei welche das neueste/älteste Erstelldatum hat
        /// oder Fehlermeldung
        /// </summary>
        private MultiMatchHandlings _multiMatchHandling;
        /// <summary>
        /// Gibt die Beschreibung der übergebenen Multi Match Verarbeitung zurück.
        /// </summary>
        /// <param name="multiMatchHandling">Multi Match Verarbeitung, von der die Beschreibung ausgegeben werden soll</param>
        /// <returns>Beschreibung der übergebenen Multi Match Verarbeitung</returns>
        public static string GetMultiMatchHandlingDescription(MultiMatchHandlings multiMatchHandling)
        {
            // As with the other description helpers, an undeclared value maps to an empty string
            // rather than an exception.
            switch (multiMatchHandling)
            {
                case MultiMatchHandlings.ProcessAllMatches:
                    return SharedGlobalStrings.VerarbeiteAlleTreffer;
                case MultiMatchHandlings.ProcessNewestFile:
                    return SharedGlobalStrings.VerarbeiteNeuesteDatei;
                case MultiMatchHandlings.ProcessOldestFile:
                    return SharedGlobalStrings.VerarbeiteÄltesteDatei;
                case MultiMatchHandlings.ReportError:
                    return SharedGlobalStrings.MeldeEinenFehler;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Multi Match Verarbeitung: alle Dateien, neueste Datei, älteste Datei oder Fehlermeldung
        /// </summary>
        public MultiMatchHandlings MultiMatchHandling
        {
            // Without an explicit assignment this defaults to ProcessAllMatches, the zero member,
            // so several matches are all processed.
            get { return _multiMatchHandling; }
            set { _multiMatchHandling = value; }
        }

        /// <summary>
        /// Check on creation date deviation on primary and secondary subgroup files:
        /// No check, warning or error.
        /// </summary>
        FileGroup.CreationDateDeviations _creationDateDeviation;
        /// <summary>
        /// Check on creation date deviation on primary and secondary subgroup files:
        /// No check, warning or error.
        /// </summary>
        public FileGroup.CreationDateDeviations CreationDateDeviation
        {
            // The default is whatever member of FileGroup.CreationDateDeviations has the value
            // zero.
            get { return _creationDateDeviation; }
            set { _creationDateDeviation = value; }
        }
        /// <summary>
        /// The maximum allowed time difference in whole minutes,
        /// which may exist between the creation date of the primary subgroup file
        /// and of the secondary subgroup file.
        /// </summary>
        int _maxCreationDateDeviation = 20;
        /// <summary>
        /// The maximum allowed time difference in whole minutes,
        /// which may exist between the creation date of the primary subgroup file
        /// and of the secondary subgroup file.
        /// </summary>
        public int MaxCreationDateDeviation
        {
            // This is in whole minutes, unlike the waiting time in seconds; with the default of
            // 20, files created 20 minutes apart are within the limit. Nothing checks the range.
            get { return _maxCreationDateDeviation; }
            set { _maxCreationDateDeviation = value; }
        }

        /// <summary>
        /// Settings to check for a specific file name
        /// </summary>
        FileGroupValidations _fileGroupValidations = new FileGroupValidations();
        /// <summary>
        /// Settings to check for a specific file name
        /// </summary>
        public FileGroupValidations FileGroupValidations
        {
            // The default instance is created per object, so two subgroups never share validation
            // settings unless one is assigned to both.
            get { return _fileGroupValidations; }
            set { _fileGroupValidations = value; }
        }

        /// <summary>
        /// Ergebnis nach der Verarbeitung der Datei: passende Datei gefunden,
        /// keine Datei gefunden, Datei fehlt oder mehrere Dateien gefunden.
        /// </summary>
        public enum Results
        {
            /// <summary>
            /// Keine passende Datei gefunden
            /// </summary>
            NoFile,
            /// <summary>
            /// Passende Datei gefunden
            /// </summary>
            MatchingFile,
            /// <summary>
            /// Datei fehlt
            /// </summary>
            MissingFile,
            /// <summary>
            /// Mehrere passende Dateien gefunden
            /// </summary>
            MultiMatchError
        }
        /// <summary>
        /// Gibt die Beschreibung des übergebenen Ergebnisses zurück.
        /// </summary>
        /// <param name="result">Ergebnis, von dem die Beschreibung ausgegeben werden soll</param>
        /// <returns>Beschreibung des übergebenen Ergebnisses</returns>
        public static string GetResultDescription(Results result)
        {
            // Returns an empty string for values that are not declared members.
            switch (result)
            {
                case Results.NoFile:
                    return SharedGlobalStrings.KeinePassendeDatei;
                case Results.MatchingFile:
                    return SharedGlobalStrings.PassendeDatei;
                case Results.MissingFile:
                    return SharedGlobalStrings.FehlendeDatei;
                case Results.MultiMatchError:
                    return SharedGlobalStrings.UnerlaubteMehrfachTreffer;
                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// Klasse für Unterpublikationsgruppen-Informationen pro Datei (Dateiname (String)) mittels Event auszugeben
    /// </summary>
    public class SecondarySubgroupInfoByFileEventArgs : EventArgs
    {
        /// <summary>
        /// Dateipfad, der als Frage übergeben wurde
        /// </summary>
        string _filePath = string.Empty;
        /// <summary>
        /// Dateipfad, der als Frage übergeben wurde
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        /// <summary>
        /// Datei (Dateipfade), (die mittels Unterpublikationsgruppen-Filter-Settings gematched wurden) kategorisiert
        /// nach den Unterpublikationsgruppen, welchen sie zugeordnet werden können
        /// </summary>
        Dictionary<SecondarySubgroup, (SecondarySubgroup.Results result, HashSet<string> filesPath)> _filesBySecondarySubgroup = new Dictionary<SecondarySubgroup, (SecondarySubgroup.Results result, HashSet<string> filesPath)>();
        /// <summary>
        /// Datei (Dateipfade), (die mittels Unterpublikationsgruppen-Filter-Settings gematched wurden) kategorisiert
        /// nach den Unterpublikationsgruppen, welchen sie zugeordnet werden können
        /// </summary>
        public Dictionary<SecondarySubgroup, (SecondarySubgroup.Results result, HashSet<string> filesPath)> FilesBySecondarySubgroup
        {
            // Keys compare by reference, because SecondarySubgroup overrides neither Equals nor
            // GetHashCode. A lookup therefore needs the same instance, not an equal copy.
            get => _filesBySecondarySubgroup;
            set { _filesBySecondarySubgroup = value; }
        }
        /// <summary>
        /// Fehlermeldung, falls die Unterpublikationsgruppe zu diesem Dateinamen (String) nicht erstellt werden können sollte
        /// </summary>
        string _errorMsg = string.Empty;
        /// <summary>
        /// Fehlermeldung, falls die Unterpublikationsgruppe zu diesem Dateinamen (String) nicht erstellt werden können sollte
        /// </summary>
        public string ErrorMsg
        {
            get { return _errorMsg; }
            set { _errorMsg = value; }
        }
    }
}
