/*
 * Gathers the outcome counts of one profile run together with its error texts. Each error text is
 * counted by exact text, and only up to cMaxDistinctErrorMessages different texts are kept;
 * MostFrequentErrorMessage derives the top one on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDFShared.Classes._Service;

namespace PDFShared.Classes {
	public class ProfileRunResult {

		public const int cMaxDistinctErrorMessages = 20;

		private string profileName = string.Empty;

		private int profileId;
		private int successCount;
		private int notOverwrittenCount;
		private int noMatchCount;
		private int errorCount;
		/// <summary>
		/// Uses the default comparer, so texts differing only in case are counted separately.
		/// </summary>
		private Dictionary<string, int> errorMessages = new Dictionary<string, int>();

		public ProfileRunResult() {
		}
		public int ProfileId {
			get {
				return profileId;
			}
			set {
				profileId = value;
			}
		}
		public string ProfileName {
			get {
				return profileName;
			}
			set {
				profileName = value;
			}
		}
		public int SuccessCount {
			get {
				return successCount;
			}
			set {
				successCount = value;
			}
		}
		public int NotOverwrittenCount {
			get {
				return notOverwrittenCount;
			}
			set {
				notOverwrittenCount = value;
			}
		}
		public int NoMatchCount {
			get {
				return noMatchCount;
			}
			set {
				noMatchCount = value;
			}
		}
		public int ErrorCount {
			get {
				return errorCount;
			}
			set {
				errorCount = value;
			}
		}
		public Dictionary<string, int> ErrorMessages {
			get {
				return errorMessages;
			}
			set {
				errorMessages = value;
			}
		}
		/// <summary>
		/// Blank texts are ignored; a known text is always counted up, but once 20 distinct texts
		/// exist any new one is dropped.
		/// </summary>
		public void AddErrorMessage(string message) {
			if (string.IsNullOrWhiteSpace(message)) {
				return;
			}
			if (ErrorMessages.TryGetValue(message, out int count)) {
				ErrorMessages[message] = count + 1;
				return;
			}
			if (ErrorMessages.Count < cMaxDistinctErrorMessages) {
				ErrorMessages[message] = 1;
			}
		}
		/// <summary>
		/// Highest count wins and ties go to the ordinally smallest text, e.g. {"B":2,"A":2,"C":1}
		/// gives "A"; an empty dictionary gives an empty string. Not written to JSON.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public string MostFrequentErrorMessage => (ErrorMessages.OrderByDescending(m => m.Value).ThenBy(m => m.Key, StringComparer.Ordinal).Select(m => m.Key).FirstOrDefault() ?? string.Empty);
	}
}
