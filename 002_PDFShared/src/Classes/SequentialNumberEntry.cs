namespace PDFShared.Classes
{
    /// <summary>
    /// Repräsentiert einen benannten Nummernstaffelzähler.
    /// </summary>
    public class SequentialNumberEntry
    {
        /// <summary>
        /// Stellt den CurrentValue-Wert des Eintrags dar.
        /// </summary>
        long _currentValue;
        /// <summary>
        /// Liefert oder setzt den aktuellen Stand der Nummernstaffel.
        /// </summary>
        public long CurrentValue
        {
            // Nothing here ties this value to a counter's start value or increment; it is a plain
            // field.
            get { return _currentValue; }
            set { _currentValue = value; }
        }

        /// <summary>
        /// Stellt den LastUsedDate-Wert des Eintrags dar.
        /// </summary>
        System.DateTime _lastUsedDate = System.DateTime.UtcNow;
        /// <summary>
        /// Liefert oder setzt das Datum der letzten Verwendung.
        /// </summary>
        public System.DateTime LastUsedDate
        {
            // Starts at the UTC time the object is created. A deserializer that sets this property
            // replaces that value.
            get { return _lastUsedDate; }
            set { _lastUsedDate = value; }
        }

        /// <summary>
        /// Stellt den DeleteAfterDays-Wert des Eintrags dar.
        /// </summary>
        System.Nullable<int> _deleteAfterDays;
        /// <summary>
        /// Liefert oder setzt die Anzahl der Tage nach der letzten Verwendung.
        /// </summary>
        public System.Nullable<int> DeleteAfterDays
        {
            // Null means no value is set. The property does not delete anything itself.
            get { return _deleteAfterDays; }
            set { _deleteAfterDays = value; }
        }
    }
}
