using Microsoft.Win32;
using System.Diagnostics.Metrics;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Diagnosedaten eines Parserprofils:
    /// Profilnummer, Name, Aktiv-Status, Zeitplan sowie die heute bisher verarbeiteten Aufträge.
    /// </summary>
    public class ProfileDiagnosticInfo
    {
        /// <summary>Id des Parserprofils (<c>Profile.General.Id</c>).</summary>
        public int ProfileId { get; set; }

        /// <summary>Bezeichnung des Parserprofils.</summary>
        public string ProfileName { get; set; }

        /// <summary>Aktiv-Status des Parserprofils (<c>Profile.General.Active</c>).</summary>
        public bool IsActive { get; set; }

        /// <summary>Ob das Profil einen eigenen Zeitplan hat oder den allgemeinen Zeitplan nutzt.</summary>
        public bool HasOwnSchedule { get; set; }

        /// <summary>Ob das Profil laut maßgeblichem Zeitplan gerade innerhalb eines Verarbeitungsfensters liegt.</summary>
        public bool IsCurrentlyActive { get; set; }

        /// <summary>Kompakte lesbare Zusammenfassung des Zeitplans (z.B. „Mo+Mi 06:00-22:00" oder „täglich 00:00-06:00").</summary>
        public string ScheduleSummary { get; set; }

        /// <summary>Beginn des nächsten Zeitfensters (lokal), sonst <c>null</c>.</summary>
        public System.DateTime? NextWindowStart { get; set; }

        /// <summary>Ende des aktuellen Zeitfensters (lokal), sonst <c>null</c>.</summary>
        public System.DateTime? CurrentWindowEnd { get; set; }

        /// <summary>Anzahl der heute bisher verarbeiteten Aufträge des Profils.</summary>
        public int TodayProcessedCount { get; set; }
    }
}
