/*
 * Decides which profiles count as inactive, both for highlighting and for sending notifications.
 * Resolve merges a profile's own inactivity settings with the global processing options into one
 * rule. The time helpers derive last activity from the latest match time and fall back to the
 * creation time. FindOverdue and GetOverdueHit test the highlight rule against last activity
 * alone. FindDue tests the notification rule against the later of last activity and last
 * notification, with a short grace period after creation. Each of the three builds its hits
 * through BuildHit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDFShared.Classes._Options;

namespace PDFShared.Classes
{
    public static class ProfileInactivityChecker
    {
        /// <summary>
        /// Profiles created less than this long ago are never reported as due for notification.
        /// </summary>
        public static readonly TimeSpan ActivationGrace = TimeSpan.FromMinutes(15);

        public static ProfileInactivityRule Resolve(Profile profile, OptionsProcessing processing)
        {
            Notification notification = profile?.Notification;
            Notification.InactivityModes mode = notification?.InactivityMode ?? Notification.InactivityModes.Default;

            // Off turns both highlighting and notification off, whatever the global options say.
            if (mode == Notification.InactivityModes.Off)
            {
                return new ProfileInactivityRule
                {
                    HighlightEnabled = false,
                    NotifyEnabled = false,
                    Days = 0,
                    Recipients = string.Empty
                };
            }

            // A profile's own notification setting counts only when it has non-blank recipients,
            // and it then wins over the global recipients.
            bool profileNotify = notification?.NotifyOnInactivity == true && !string.IsNullOrWhiteSpace(notification.RecipientsOnInactivity);
            bool globalNotify = processing?.NotifyOnProfileInactivity == true && !string.IsNullOrWhiteSpace(processing.RecipientsOnProfileInactivity);

            bool custom = mode == Notification.InactivityModes.Custom;

            // Custom mode always highlights and uses the profile's day count; other modes use the
            // global day count, or 45 when options are null. Both are raised to at least 1, so a
            // custom value of 0 becomes 1.
            return new ProfileInactivityRule
            {
                HighlightEnabled = custom || processing?.HighlightInactiveProfiles == true,
                NotifyEnabled = profileNotify || globalNotify,
                Days = custom ? Math.Max(1, notification.InactivityDays) : Math.Max(1, processing?.ProfileInactivityDays ?? 45),
                Recipients = profileNotify ? notification.RecipientsOnInactivity : globalNotify ? processing.RecipientsOnProfileInactivity : string.Empty
            };
        }

        public static DateTime? GetLastMatch(Profile profile)
        {
            return GetLastMatch(profile, out bool unused);
        }

        /// <summary>
        /// Takes the later of the last application time and the last catch-up match time;
        /// fromCatchUp is true only when catch-up is strictly later, so a tie counts as an
        /// application. Returns null when both are missing.
        /// </summary>
        public static DateTime? GetLastMatch(Profile profile, out bool fromCatchUp)
        {
            DateTime apps = profile?.Status?.LastApplicationTime ?? DateTime.MinValue;
            DateTime catchUp = profile?.Status?.LastCatchUpMatchReceivedTime ?? DateTime.MinValue;

            fromCatchUp = catchUp > apps;

            DateTime last = fromCatchUp ? catchUp : apps;
            return last == DateTime.MinValue ? (DateTime?)null : last;
        }

        /// <summary>
        /// Uses the later of created and modified, clamped so it is never after now; for example,
        /// created 10:00, modified 12:00 and now 11:00 give 11:00. Both at MinValue give MinValue.
        /// </summary>
        public static DateTime GetFileReceivedTime(DateTime created, DateTime modified, DateTime now)
        {
            DateTime latest = created > modified ? created : modified;

            if (latest == DateTime.MinValue)
            {
                return DateTime.MinValue;
            }

            return latest > now ? now : latest;
        }

        /// <summary>
        /// Falls back to the creation time when there has been no match, and to MinValue when
        /// neither time is known.
        /// </summary>
        public static DateTime GetLastActivity(Profile profile)
        {
            DateTime? lastMatch = GetLastMatch(profile);

            if (lastMatch.HasValue)
            {
                return lastMatch.Value;
            }

            DateTime? created = profile?.General?.CreationTime;
            return created ?? DateTime.MinValue;
        }

        /// <summary>
        /// Takes the later of last activity and last notification, so after a notification the next
        /// one waits a full period again.
        /// </summary>
        public static DateTime GetReference(Profile profile, DateTime lastNotification)
        {
            DateTime reference = GetLastActivity(profile);

            if (lastNotification != DateTime.MinValue && lastNotification > reference)
            {
                reference = lastNotification;
            }

            return reference;
        }

        public static int DaysSinceLastActivity(Profile profile, DateTime now)
        {
            DateTime last = GetLastActivity(profile);
            // Counts whole days rounded down (2.9 days gives 2), or returns -1 when no activity
            // time is known.
            return last == DateTime.MinValue ? -1 : (int)Math.Floor((now - last).TotalDays);
        }

        /// <summary>
        /// True for an active profile whose last activity is at least days old; inactive profiles,
        /// non-positive days or unknown activity give false.
        /// </summary>
        public static bool IsOverdue(Profile profile, int days, DateTime now)
        {
            if (profile?.General == null || !profile.General.Active || days <= 0)
            {
                return false;
            }

            DateTime last = GetLastActivity(profile);
            return last != DateTime.MinValue && (now - last) >= TimeSpan.FromDays(days);
        }

        public static bool IsDue(Profile profile, int days, DateTime now, DateTime lastNotification)
        {
            if (profile?.General == null || !profile.General.Active || days <= 0)
            {
                return false;
            }

            DateTime created = profile.General.CreationTime;

            // Skips profiles that are still inside the activation grace period after creation.
            if (created != DateTime.MinValue && (now - created) < ActivationGrace)
            {
                return false;
            }

            DateTime reference = GetReference(profile, lastNotification);
            // A gap of exactly days since the reference already counts as due.
            return reference != DateTime.MinValue && (now - reference) >= TimeSpan.FromDays(days);
        }

        /// <summary>
        /// Since holds last activity, which is the creation time when LastMatch is null.
        /// </summary>
        private static ProfileInactivityHit BuildHit(Profile profile, ProfileInactivityRule rule)
        {
            DateTime? lastMatch = GetLastMatch(profile, out bool fromCatchUp);

            return new ProfileInactivityHit
            {
                Profile = profile,
                Days = rule.Days,
                Recipients = rule.Recipients,
                LastMatch = lastMatch,
                LastMatchFromCatchUp = fromCatchUp,
                Since = GetLastActivity(profile)
            };
        }

        /// <summary>
        /// lastNotifications is keyed by the profile's General.Id, and a missing entry leaves
        /// activity as the only reference. Only active profiles with notification enabled and
        /// non-blank recipients are checked.
        /// </summary>
        public static List<ProfileInactivityHit> FindDue(IEnumerable<Profile> profiles, OptionsProcessing processing, DateTime now, IReadOnlyDictionary<int, DateTime> lastNotifications)
        {
            List<ProfileInactivityHit> hits = new List<ProfileInactivityHit>();

            foreach (Profile profile in profiles ?? Enumerable.Empty<Profile>())
            {
                if (profile?.General == null || !profile.General.Active)
                {
                    continue;
                }

                ProfileInactivityRule rule = Resolve(profile, processing);

                if (!rule.NotifyEnabled || string.IsNullOrWhiteSpace(rule.Recipients))
                {
                    continue;
                }

                DateTime last = lastNotifications != null && lastNotifications.TryGetValue(profile.General.Id, out DateTime stamp) ? stamp : DateTime.MinValue;

                if (IsDue(profile, rule.Days, now, last))
                {
                    hits.Add(BuildHit(profile, rule));
                }
            }

            return hits;
        }

        /// <summary>
        /// Highlight counterpart of FindDue: it ignores notifications and the activation grace
        /// period.
        /// </summary>
        public static List<ProfileInactivityHit> FindOverdue(IEnumerable<Profile> profiles, OptionsProcessing processing, DateTime now)
        {
            List<ProfileInactivityHit> hits = new List<ProfileInactivityHit>();

            foreach (Profile profile in profiles ?? Enumerable.Empty<Profile>())
            {
                if (profile?.General == null || !profile.General.Active)
                {
                    continue;
                }

                ProfileInactivityRule rule = Resolve(profile, processing);

                if (!rule.HighlightEnabled || !IsOverdue(profile, rule.Days, now))
                {
                    continue;
                }

                hits.Add(BuildHit(profile, rule));
            }

            return hits;
        }

        /// <summary>
        /// Single-profile form of FindOverdue; returns null when the profile is inactive, not
        /// highlighted or not overdue.
        /// </summary>
        public static ProfileInactivityHit GetOverdueHit(Profile profile, OptionsProcessing processing, DateTime now)
        {
            if (profile?.General == null || !profile.General.Active)
            {
                return null;
            }

            ProfileInactivityRule rule = Resolve(profile, processing);

            if (!rule.HighlightEnabled || !IsOverdue(profile, rule.Days, now))
            {
                return null;
            }

            return BuildHit(profile, rule);
        }
    }
}
