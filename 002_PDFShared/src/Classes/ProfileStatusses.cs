using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
	/// <summary>
	/// Verwaltet den (Laufzeit-)Status der einzelnen Profile.
	/// Der Status besteht im einzelnen aus: LastApplicationTime, LastCaughtUpTime, CaughtUpFrom, CaughtUpTo, LastCatchUpMatchReceivedTime.
	/// Aus dem Status werden Ausgabetexte erzeugt, die angezeigt werden.
	/// Der Status wird gespeichert in ProfileStatus.json.
	/// </summary>
	public class ProfileStatusses
	{
		public Dictionary<int, ProfileStatus> Dict { get; set; } = new();
		const string cFileName = @"ProfileStatus.json";

		private ProfileStatusses() { }

		public static ProfileStatusses Load()
		{
			ProfileStatusses profileStatusses;
			new Serializer(AppData.GetAppDataPath(cFileName)).Load<ProfileStatusses>(out profileStatusses);

			// A missing or unreadable file yields an empty status set instead of null.
			return profileStatusses ?? new ProfileStatusses();
		}

		public void Save()
		{
			if (!new Serializer(AppData.GetAppDataPath(cFileName)).TrySave(this, out var exMessage, true))
			{
				ErrorLog.Instance.Add(new ErrorLogItem(new Exception(exMessage), "27-10 SaveItems"));
			}
		}

		// Paranoid-Cleanup wenn ein Profil geloescht wurde.
		public void RemoveNonExistingProfiles()
		{
			Profiles profiles = null;
			try
			{
				profiles = Profiles.Load();
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
				return;
			}
			// An empty or unreadable profile list is treated as unknown rather than "no profiles",
			// so nothing is removed and a failed load cannot wipe all statuses.
			if (profiles == null || !profiles.List.Any())
				return;

			var allIdsInProfiles = new System.Collections.Generic.HashSet<int>(profiles.List.Select(profile => profile.General.Id));
			// Keys are collected into a list first because removing entries while enumerating the
			// dictionary would throw.
			var removeIds = Dict.Where(kvp => !allIdsInProfiles.Contains(kvp.Key)).Select(kvp => kvp.Key).ToList();
			if (removeIds.Count > 0)
			{
				removeIds.ForEach(id => Dict.Remove(id));
				// Saved only when something was removed, avoiding a file write on every call.
				Save();
			}
		}

		/// <summary>
		/// Z. B. nach Eintreffen neuer Mails
		/// </summary>
		public void AddOrUpdateProfilesRegularlyProcessedDate(int profileId)
		{
			if (!Dict.ContainsKey(profileId))
				Dict.Add(profileId, new ProfileStatus { ProfileId = profileId });

			// Every update saves the whole file at once; a failed save is only logged, so the
			// in-memory state can be ahead of the file.
			Dict[profileId].LastApplicationTime = DateTime.Now;
			Save();
		}

		/// <summary>
		/// Z. B. nach Eintreffen älterer Mails
		/// </summary>
		public void AddOrUpdateSubsequentlyProcessedDate(int profileId, DateTime from, DateTime to, DateTime matchReceivedTime = default)
		{
			if (!Dict.ContainsKey(profileId))
				Dict.Add(profileId, new ProfileStatus { ProfileId = profileId });

			// From and to are always overwritten, so only the latest catch-up range is kept.
			Dict[profileId].LastCaughtUpTime = DateTime.Now;
			Dict[profileId].CaughtUpFrom = from;
			Dict[profileId].CaughtUpTo = to;
			Dict[profileId].UpdateCatchUpMatchReceivedTime(matchReceivedTime);
			Save();
		}
	}
}
