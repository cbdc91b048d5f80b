using PDFShared.Classes._Options;

namespace PDFShared.Classes
{
    /// <summary>
    /// Faltet die importierten Profil-Einstellungen für die
    /// "Keine Zuordnung"-Benachrichtigung (Notification.NotifyOnNoMatch /
    /// RecipientsOnNoMatch) in die globalen Optionen ein, damit sie ab jetzt
    /// zentral konfigurierbar sind.
    /// </summary>
    public static class NoMatchNotificationMigration
    {
        /// <summary>
        /// Übernimmt die Empfänger der importierten Profil-Einstellungen in die
        /// globalen Optionen und löscht sie anschließend aus den Profilen, damit
        /// die Migration nur einmal stattfindet. Gibt true zurück, wenn die
        /// Profile angepasst wurden.
        /// </summary>
        public static bool Apply(IEnumerable<Profile> profiles, OptionsProcessing processing)
        {
            var changed = false;

            // A null profile list still marks the migration done.
            foreach (var profile in profiles ?? Enumerable.Empty<Profile>())
                changed |= FoldImported(profile, processing);

            // The flag is set even when nothing changed, so RunOnce skips all later runs.
            processing.NoMatchNotificationMigrated = true;
            return changed;
        }

        /// <summary>
        /// Übernimmt die Empfänger eines importierten Profils in die globalen
        /// Optionen und löscht die Profil-Einstellung. Gibt true zurück, wenn
        /// das Profil angepasst wurde.
        /// </summary>
        public static bool FoldImported(Profile profile, OptionsProcessing processing)
        {
            var notification = profile?.Notification;
            if (notification == null)
                return false;

            var changed = false;

            if (notification.NotifyOnNoMatch)
            {
                processing.NotifyOnNoMatch = true;
                processing.RecipientsOnNoMatch = MergeRecipients(processing.RecipientsOnNoMatch, notification.RecipientsOnNoMatch);
                // The profile flag is cleared after copying its recipients so a second run cannot
                // add them again.
                notification.NotifyOnNoMatch = false;
                changed = true;
            }

            // Leftover recipients are cleared even when the profile flag was off; they are not
            // copied then.
            if (!string.IsNullOrEmpty(notification.RecipientsOnNoMatch))
            {
                notification.RecipientsOnNoMatch = string.Empty;
                changed = true;
            }

            return changed;
        }

        /// <summary>
        /// Führt zwei Mail-Empfängerlisten (getrennt durch Komma oder Semikolon)
        /// zusammen, ohne dabei Dubletten aufzunehmen.
        /// </summary>
        public static string MergeRecipients(string existing, string additional)
        {
            var merged = new List<string>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Existing addresses come first, so their order and casing win over duplicates from
            // the profile.
            foreach (var token in (existing ?? string.Empty).Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                                                            .Concat((additional ?? string.Empty).Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)))
            {
                var address = token.Trim();
                // Tokens of only spaces, such as in "a; ;b", are dropped after trimming.
                if (address.Length == 0)
                    continue;
                if (seen.Add(address))
                    merged.Add(address);
            }

            return string.Join(", ", merged);
        }

        /// <summary>
        /// Führt die Migration einmalig aus und speichert das Ergebnis sofort.
        /// </summary>
        public static void RunOnce(Profiles profiles)
        {
            try
            {
                var processing = Options.Instance.Processing;
                if (processing.NoMatchNotificationMigrated)
                    return;

                var changed = Apply(profiles?.List, processing);
                // Options are saved before profiles so the migrated flag persists even if saving
                // profiles throws.
                Options.Instance.Save();
                // The timestamp signals other processes that options changed.
                IPCData.LastOptionsChanged = DateTime.UtcNow;

                // Profiles loaded from the version 1 format are not written back here.
                if (changed && !profiles.LoadedFromVersion1Format)
                    profiles.Save();

                if (processing.NotifyOnNoMatch)
                    HealthLogger.Info("Benachrichtigung bei nicht zugeordneten Dokumenten übernommen (Empfänger: " + processing.RecipientsOnNoMatch + ").");
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Entscheidet anhand des Verarbeitungsmodus und der globalen
        /// Benachrichtigungs-Optionen, ob eine Benachrichtigung verschickt werden kann.
        /// Im Modus Subsequent wird keine Benachrichtigung verschickt.
        /// </summary>
        public static bool GetCanSendNoMatchNotification(ProcessedItem.ItemProcessType processType, OptionsProcessing processing)
        {
            return processing != null
                && processing.NotifyOnNoMatch
                && !string.IsNullOrWhiteSpace(processing.RecipientsOnNoMatch)
                && processType != ProcessedItem.ItemProcessType.Subsequent;
        }

        /// <summary>
        /// Entscheidet, ob die Benachrichtigung versendet wird: nur wenn keine
        /// Profile zurückgestellt sind und jedes verarbeitete Item eine
        /// "Keine Zuordnung" ist.
        /// </summary>
        public static bool ShouldSendNoMatchNotification(IList<ProcessedItem> processedItems, ProcessedItem.ItemProcessType processType, bool hasDeferredProfiles, OptionsProcessing processing)
        {
            if (GetCanSendNoMatchNotification(processType, processing) == false || hasDeferredProfiles)
                return false;

            if (processedItems == null || processedItems.Count == 0)
                return false;

            // A single matched item or any null item blocks the mail; it goes out only when every
            // item is a no-match.
            return processedItems.All(item => item != null && item.IsNoMatch);
        }

        /// <summary>
        /// Baut den Grund-Text aus den Mail-Grund-Zeilen der Items.
        /// </summary>
        public static string BuildReasonText(IEnumerable<ProcessedItem> processedItems)
        {
            var reasons = (processedItems ?? Enumerable.Empty<ProcessedItem>())
                .Where(item => item != null && !string.IsNullOrWhiteSpace(item.NoMatchReason))
                .Select(item => (string.IsNullOrEmpty(item.ProfileName) ? string.Empty : item.ProfileName + ": ") + item.NoMatchReason.Replace(Environment.NewLine, ", "))
                .ToList();

            if (reasons.Count > 0)
                return SharedGlobalStrings.FilterkriterienNichtErfüllt + Environment.NewLine + string.Join(Environment.NewLine, reasons);

            return SharedGlobalStrings.FilterkriterienNichtErfüllt;
        }
    }
}
