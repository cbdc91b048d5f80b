/*
 * Runs a profile's data-extraction rules against a PDF through DataReader and keeps the results in
 * three caches. One cache holds a single result per profile, one holds filter results per file
 * version, and one holds sequential-number values that is handed to every reader call. The public
 * TryGetDataExtractionResults overloads all end in the six-argument version, which serves the
 * profile cache or calls TryExtractDocumentData. Path-based reads first ask TempOCRProvider for a
 * searchable copy through TryPrepareContentPath. Filter and group checks widen a rule set by
 * following placeholder references. Reset empties all caches.
 */
using Newtonsoft.Json;
using Patagames.Pdf.Enums;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes._Service
{
	public class DataExtractionManager
	{
		#region Felder
		/// <summary>
		/// Optional; while it is null, TryPrepareContentPath skips OCR and content is read from the
		/// original path.
		/// </summary>
		private TempOCRProvider _tempOCRProvider;
		/// <summary>
		/// Keyed by profile Id and SecondaryId; written only when ExtractValuesOnlyOnce is set and
		/// extraction succeeded.
		/// </summary>
		private Dictionary<(int ProfileId, Guid ProfileGuid), List<DataExtractionResult>> _perProfileResults = new Dictionary<(int ProfileId, Guid ProfileGuid), List<DataExtractionResult>>();
		/// <summary>
		/// Length and last-write time are part of the key, so a file changed on disk misses the
		/// cache; when the file is missing or unreadable they stay 0 and DateTime.MinValue.
		/// </summary>
		private Dictionary<(int ProfileId, Guid ProfileGuid, string FullPath, long FileLength, DateTime LastWriteTimeUtc), List<DataExtractionResult>> _perFileResults = new Dictionary<(int ProfileId, Guid ProfileGuid, string FullPath, long FileLength, DateTime LastWriteTimeUtc), List<DataExtractionResult>>();
		/// <summary>
		/// The same dictionary instance is put into every DataReaderConfig built with a cache;
		/// entries are keyed by profile Id and rule Id, and the first stored value is kept until
		/// Reset.
		/// </summary>
		private Dictionary<(int ProfileId, int RuleId), string> _cachedSequentialValues = new Dictionary<(int ProfileId, int RuleId), string>();
		#endregion

		#region Konstruktor
		public DataExtractionManager()
		{
		}
		#endregion

		#region Eigenschaften
		public TempOCRProvider TempOCRProvider
		{
			get => _tempOCRProvider;
			set => _tempOCRProvider = value;
		}
		#endregion

		#region Methoden
		/// <summary>
		/// Liest Daten aus dem aktuell ausgewählten PDF aus
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="pdfInfo"></param>
		/// <param name="extractionResults"></param>
		/// <param name="errorMsg"></param>
		/// <returns></returns>
		public bool TryGetDataExtractionResults(Profile profile, PDFInfo pdfInfo, out List<DataExtractionResult> extractionResults, out string errorMsg)
		{
			// Passes no open document and every profile rule, so content is read from the pdfInfo
			// path.
			return TryGetDataExtractionResults(profile, pdfInfo, null, profile.ExtractionRules.Items, out extractionResults, out errorMsg);
		}

		/// <summary>
		/// Liest Daten aus dem aktuell geladenen PDF-Document aus. Dabei werden nur die im 3. Parameter angegebenen rules berücksichtigt.
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="pdfDocument"></param>
		/// <param name="dataExtractionRules">um diese Methode z. B. im DataExtractionSetupEditor aufzurufen, muss eine Rule-Liste mitgegeben werden</param>
		/// <param name="extractionResults"></param>
		/// <param name="errorMsg"></param>
		/// <returns></returns>
		public bool TryGetDataExtractionResults(Profile profile, Patagames.Pdf.Net.PdfDocument pdfDocument, List<DataExtractionRule> dataExtractionRules, out List<DataExtractionResult> extractionResults, out string errorMsg)
		{
			// With pdfInfo null the path is null, so no OCR preparation happens and the open
			// document is read directly.
			return TryGetDataExtractionResults(profile, null, pdfDocument, dataExtractionRules, out extractionResults, out errorMsg);
		}

		/// <summary>
		/// Liest Daten aus dem aktuell ausgewählten PDF aus
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="pdfInfo"></param>
		/// <param name="pdfDocument"></param>
		/// <param name="extractionResults"></param>
		/// <param name="errorMsg"></param>
		/// <returns></returns>
		public bool TryGetDataExtractionResults(Profile profile, PDFInfo pdfInfo, Patagames.Pdf.Net.PdfDocument pdfDocument, List<DataExtractionRule> dataExtractionRules, out List<DataExtractionResult> extractionResults, out string errorMsg)
		{
			errorMsg = string.Empty;
			// In this mode the dataExtractionRules argument is ignored and all profile rules are
			// used; the first successful result is returned for every later call, whatever
			// document is passed. Failures are not cached, so the next call tries again.
			if (profile.General.ExtractValuesOnlyOnce)
			{
				var key = (profile.General.Id, profile.General.SecondaryId);
				if (_perProfileResults.ContainsKey(key))
				{
					extractionResults = _perProfileResults[key];
					return true;
				}
				else
				{
					if (TryExtractDocumentData(profile, pdfInfo, pdfDocument, profile.ExtractionRules.Items, out extractionResults, out errorMsg))
					{
						_perProfileResults[key] = extractionResults;
						return true;
					}
					return false;
				}
			}
			// Without ExtractValuesOnlyOnce nothing is cached per profile and the given rule list
			// is used as is.
			return TryExtractDocumentData(profile, pdfInfo, pdfDocument, dataExtractionRules, out extractionResults, out errorMsg);
		}

		private bool TryExtractDocumentData(Profile profile, PDFInfo pdfInfo, Patagames.Pdf.Net.PdfDocument pdfDocument, List<DataExtractionRule> dataExtractionRules, out List<DataExtractionResult> extractionResults, out string errorMsg)
		{
			bool success = false;

			// Null when pdfInfo is null.
			var fullPath = pdfInfo?.CurrentPath.GetFullPath();
			string contentPath = null;
			// OCR preparation runs only when no open document is given; if it fails, an empty list
			// is returned together with the provider's message.
			if (pdfDocument == null && !TryPrepareContentPath(profile, fullPath, out contentPath, out errorMsg))
			{
				extractionResults = new List<DataExtractionResult>();
				return false;
			}

			// Unlike the filter path, failed extractions are not allowed here.
			var config = new DataReaderConfig
			{
				Rules = new DataExtractionRules { Items = dataExtractionRules },
				Path = fullPath,
				ContentPath = contentPath,
				ReadFirstOfGroupOnly = true,
				AllowFailedExtractions = false,
				PdfDocument = pdfDocument,
				ProfileId = profile?.General?.Id ?? 0,
				CachedSequentialValues = _cachedSequentialValues
			};
			if (DataReader.TryGetDocumentData(config, out extractionResults, out errorMsg))
			{
				int profileId = profile?.General?.Id ?? 0;

				// Fortlaufende Nummern in den Cache schreiben, falls noch nicht vorhanden (z.B. wenn in Profil-FortlaufendeNr gelesen wird)
				foreach (var r in extractionResults)
				{
					// Only values not yet cached are added, so a number read earlier keeps its
					// first value until Reset.
					if (r.Rule?.General?.DataDetermination?.Source == DataDetermination.Sources.SequentialNumber)
					{
						var cacheKey = (profileId, r.Rule.General.Id);
						if (!_cachedSequentialValues.ContainsKey(cacheKey))
							_cachedSequentialValues[cacheKey] = r.Value;
					}
				}

				// Results are reordered per group before they are returned, whether or not they
				// are cached afterwards.
				extractionResults = DataReader.GetExtractionResultsPerGroupSorted(extractionResults);
				success = true;
			}
			else if (string.IsNullOrEmpty(errorMsg))
			{
				// If the reader failed without a message, one is built from the first result that
				// has error text or a verification other than None. Error text is preferred over
				// the verification description, joined to the rule name by the
				// DoppelpunktMitLeerzeichen resource. With no such result, errorMsg stays empty.
				var firstFailedResult = extractionResults.FirstOrDefault(r => !string.IsNullOrEmpty(r.ErrorMessage) || r.Verification != Verifier.Verifications.None);
				if (firstFailedResult != null)
				{
					if (!string.IsNullOrEmpty(firstFailedResult.ErrorMessage))
					{
						errorMsg = firstFailedResult.Rule.General.Name + Properties.MainResX.Resource.DoppelpunktMitLeerzeichen + firstFailedResult.ErrorMessage;
					}
					else
					{
						errorMsg = firstFailedResult.Rule.General.Name + Properties.MainResX.Resource.DoppelpunktMitLeerzeichen + Verifier.GetVerificationFailureDescription(firstFailedResult.Verification);
					}
				}
			}
			return success;
		}

		/// <summary>
		/// Liest Daten aus dem aktuell ausgewählten PDF aus. Wird im Zuge der Filter-Ermittlung aufgerufen.
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="pdfInfo"></param>
		/// <param name="ruleIds">Welche Rules werden zum Daten-Lesen verwendet?</param>
		/// <param name="extractionResults"></param>
		/// <param name="errorMsg"></param>
		/// <returns></returns>
		public bool TryGetFilterExtractionResults(Profile profile, PDFInfo pdfInfo, IEnumerable<int> ruleIds, out List<DataExtractionResult> extractionResults, out string errorMsg)
		{
			// Outputs are set first so that every early return hands back an empty list.
			extractionResults = new List<DataExtractionResult>();
			errorMsg = string.Empty;

			List<DataExtractionRule> rules;
			if (!TryGetFilterRules(profile, ruleIds, out rules, out errorMsg))
			{
				return false;
			}

			// An empty string stands in for a missing pdfInfo or path.
			var fullPath = pdfInfo?.CurrentPath?.GetFullPath() ?? string.Empty;
			var fileKey = (profile.General.Id, profile.General.SecondaryId, fullPath, 0L, DateTime.MinValue);
			// new FileInfo on an empty string throws ArgumentException, so a missing path falls
			// back to the key with length 0 and DateTime.MinValue.
			try
			{
				var fileInfo = new FileInfo(fullPath);
				if (fileInfo.Exists)
				{
					fileKey = (profile.General.Id, profile.General.SecondaryId, fullPath, fileInfo.Length, fileInfo.LastWriteTimeUtc);
				}
			}
			catch
			{
				// fallback to path-only key
			}
			// A hit returns before any OCR work or reading.
			if (_perFileResults.TryGetValue(fileKey, out var cachedResults))
			{
				extractionResults = cachedResults;
				return true;
			}

			string contentPath;
			if (!TryPrepareContentPath(profile, fullPath, out contentPath, out errorMsg))
			{
				return false;
			}

			var config = new DataReaderConfig
			{
				Rules = new DataExtractionRules { Items = rules },
				Path = fullPath,
				ContentPath = contentPath,
				ReadFirstOfGroupOnly = true,
				AllowFailedExtractions = true,
				ProfileId = profile?.General?.Id ?? 0,
				CachedSequentialValues = _cachedSequentialValues
			};
			if (!DataReader.TryGetDocumentData(config, out extractionResults, out errorMsg))
			{
				return false;
			}

			extractionResults = DataReader.GetExtractionResultsPerGroupSorted(extractionResults);
			// Only successful reads are cached.
			_perFileResults[fileKey] = extractionResults;
			return true;
		}

		/// <summary>
		/// Fails on the first rule Id missing from the profile. It then widens the chosen names
		/// with placeholder references and picks every rule with a matching name. It also rejects
		/// the whole set if any rule, including one that is only referenced, has SequentialNumber
		/// as its source.
		/// </summary>
		private static bool TryGetFilterRules(Profile profile, IEnumerable<int> ruleIds, out List<DataExtractionRule> rules, out string errorMsg)
		{
			rules = new List<DataExtractionRule>();
			errorMsg = string.Empty;

			var allRules = profile?.ExtractionRules?.Items ?? new List<DataExtractionRule>();
			var relevantRuleNames = new HashSet<string>();
			// Distinct keeps repeated Ids from being looked up twice.
			foreach (var ruleId in ruleIds.Distinct())
			{
				var rule = allRules.FirstOrDefault(r => r.General.Id == ruleId);
				if (rule != null)
				{
					relevantRuleNames.Add(rule.General.Name);
				}
				else
				{
					errorMsg = string.Format(SharedGlobalStrings.FilterRegelNichtGefunden, ruleId);
					return false;
				}
			}

			relevantRuleNames = GetRulesReferencedByFormatting(allRules, relevantRuleNames);

			// Rules are matched by General.Name, so every rule that shares a chosen group name is
			// included.
			rules = allRules.Where(r => relevantRuleNames.Contains(r.General.Name)).ToList();

			var sequentialRule = rules.FirstOrDefault(r => r.General.DataDetermination.Source == DataDetermination.Sources.SequentialNumber);
			if (sequentialRule != null)
			{
				errorMsg = string.Format(SharedGlobalStrings.FilterRegelFortlaufendeNummerUnzulässig, sequentialRule.General.Name);
				return false;
			}
			return true;
		}

		/// <summary>
		/// True when the group, or any group it references directly or through others, contains a
		/// SequentialNumber rule.
		/// </summary>
		public static bool GetGroupReferencesSequentialNumber(List<DataExtractionRule> allRules, string groupName)
		{
			var groupNames = GetRulesReferencedByFormatting(allRules, new[] { groupName });
			return allRules.Any(r => groupNames.Contains(r.General.Name) && r.General.DataDetermination.Source == DataDetermination.Sources.SequentialNumber);
		}

		/// <summary>
		/// Prüft ob die angegebene Gruppe und alle per Platzhalter referenzierten Gruppen ausschließlich
		/// FileProperty-Extraktoren nutzen (und mindestens einen haben).
		/// </summary>
		public static bool GetGroupReadsFilePropertiesOnly(List<DataExtractionRule> allRules, string groupName)
		{
			// Example: with no rule named groupName, groupRules is empty and the method returns
			// false rather than the vacuous true of All.
			var groupNames = GetRulesReferencedByFormatting(allRules, new[] { groupName });
			var groupRules = allRules.Where(r => groupNames.Contains(r.General.Name)).ToList();
			if (groupRules.Count > 0)
				return groupRules.All(r => r.General.DataDetermination?.Source == DataDetermination.Sources.FileProperty);
			return false;
		}

		/// <summary>
		/// Liest Datei-Eigenschaften (Verarbeitungsdatum, Dateiname) ohne PDF zu öffnen.
		/// </summary>
		/// <param name="profile">Profil</param>
		/// <param name="fullPath">Vollständiger Pfad zur Datei</param>
		/// <param name="groupNames">Namen der Gruppen deren Felder gelesen werden sollen (inkl. referenzierter Gruppen)</param>
		/// <param name="extractionResults">Die extrahierten Ergebnisse</param>
		/// <returns>True wenn erfolgreich</returns>
		public static bool TryGetFilePropertyExtractionResults(Profile profile, string fullPath, IEnumerable<string> groupNames, out List<DataExtractionResult> extractionResults)
		{
			// The given group names are not widened here, so the caller must pass referenced
			// groups itself. No OCR copy is made and nothing is cached.
			extractionResults = new List<DataExtractionResult>();

			var relevantGroupNames = new HashSet<string>(groupNames);
			var allRules = profile?.ExtractionRules?.Items ?? new List<DataExtractionRule>();
			var relevantRules = allRules.Where(r => relevantGroupNames.Contains(r.General.Name)).ToList();

			// Fails when nothing matches or when any matching rule uses a source other than
			// FileProperty.
			if (relevantRules.Count == 0 || relevantRules.Any(r => r.General.DataDetermination?.Source != DataDetermination.Sources.FileProperty))
			{
				return false;
			}

			var config = new DataReaderConfig
			{
				Rules = new DataExtractionRules { Items = relevantRules },
				Path = fullPath,
				ReadFirstOfGroupOnly = true,
				AllowFailedExtractions = true,
				ProfileId = profile?.General?.Id ?? 0
			};
			// The reader's error message is discarded; the caller only sees false.
			if (!DataReader.TryGetDocumentData(config, out extractionResults, out _))
			{
				return false;
			}

			extractionResults = DataReader.GetExtractionResultsPerGroupSorted(extractionResults);
			return true;
		}

		/// <summary>
		/// Liest den Inhalt der OCR-PDF aus (falls nötig, wenn das PDF gescannt und ein eigener OCR-Provider genutzt wird)
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="dataPath"></param>
		/// <param name="contentPath"></param>
		/// <param name="errorMsg"></param>
		/// <returns></returns>
		private bool TryPrepareContentPath(Profile profile, string dataPath, out string contentPath, out string errorMsg)
		{
			// A null contentPath tells the reader to read content from dataPath itself.
			contentPath = null;
			errorMsg = string.Empty;

			// When there is no provider, no path or inactive OCR, the method succeeds with nothing
			// to prepare.
			if (TempOCRProvider == null || string.IsNullOrEmpty(dataPath) || profile?.OcrSupport?.Active != true)
			{
				return true;
			}

			if (!TempOCRProvider.TryGetSearchableReadPath(dataPath, profile.OcrSupport, out var tempPdf, out errorMsg))
			{
				return false;
			}

			// contentPath is set only when the provider returns a different path, compared
			// case-insensitively.
			if (!string.Equals(tempPdf, dataPath, StringComparison.OrdinalIgnoreCase))
				contentPath = tempPdf;
			return true;
		}

		/// <summary>
		/// Repeats passes until one adds no name. Each pass collects PlacholderGroupName for
		/// PlaceholderValue rules plus placeholders found in CustomText, and keeps only names that
		/// belong to an existing rule. Cycles end because HashSet.Add returns false for known
		/// names. Example: A's text names B and B is a placeholder for C; pass one adds B, pass two
		/// adds C, pass three adds nothing. Initial names are kept even if no rule has them.
		/// </summary>
		private static HashSet<string> GetRulesReferencedByFormatting(List<DataExtractionRule> allRules, IEnumerable<string> initialGroupNames)
		{
			var ruleGroupNames = new HashSet<string>(initialGroupNames);
			var hasNewRule = true;
			while (hasNewRule)
			{
				hasNewRule = false;
				// ToList takes a snapshot, so names added during a pass are scanned in the next
				// pass.
				foreach (var rule in allRules.Where(r => ruleGroupNames.Contains(r.General.Name)).ToList())
				{
					var referencedGroupNames = new List<string>();
					if (rule.General.DataDetermination.Source == DataDetermination.Sources.PlaceholderValue)
					{
						referencedGroupNames.Add(rule.General.DataDetermination.PlacholderGroupName);
					}
					if (!string.IsNullOrEmpty(rule.General.DataDetermination.CustomText))
					{
						referencedGroupNames.AddRange(DataDetermination.GetNamesOfContainedPlaceholders(rule.General.DataDetermination.CustomText));
					}

					foreach (var referencedGroupName in referencedGroupNames)
					{
						if (!string.IsNullOrEmpty(referencedGroupName) && allRules.Any(r => r.General.Name == referencedGroupName))
						{
							if (ruleGroupNames.Add(referencedGroupName))
							{
								hasNewRule = true;
							}
						}
					}
				}
			}
			return ruleGroupNames;
		}

		/// <summary>
		/// Zu aktuellem Document die Daten-Extraktion-Ergebnisse zurücksetzen
		/// </summary>
		public void Reset()
		{
			// After this call, the next extraction reads again and sequential numbers are cached
			// anew.
			_perProfileResults.Clear();
			_perFileResults.Clear();
			_cachedSequentialValues.Clear();
		}
		#endregion
	}
}
