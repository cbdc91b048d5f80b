/*
 * Draws values at random, without repeats, from a text file with one candidate value per line, and
 * starts a new cycle once every value has been drawn. Drawn values are kept on disk in a separate
 * "used" file for each profile and rule, under the app data directory, not in memory. Each call to
 * GetNextRandomValue reads both files again, picks from the difference and appends its pick to the
 * used file. Reset and the static helpers delete used files for one rule, one profile or all
 * profiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes
{
    /// <summary>
    /// Diese Klasse verwaltet die zufällige Auswahl von Werten aus Textdateien
    /// für Zufallswert-Regeln.
    /// </summary>
    public class RandomValueManager
    {
        private readonly int _profileId;
        private readonly int _ruleId;
        private readonly string _sourceListPath;
        /// <summary>
        /// One generator per instance, so draws made through the same instance share one sequence.
        /// </summary>
        private readonly Random _random = new Random();

        public RandomValueManager(int profileId, int ruleId, string sourceListPath)
        {
            _profileId = profileId;
            _ruleId = ruleId;
            _sourceListPath = sourceListPath;
        }

        public RandomValueResult GetNextRandomValue()
        {
            try
            {
                // Empty when the source file is missing or has only blank lines; that case fails
                // instead of picking.
                var allValues = LoadSourceValues();
                if (allValues.Count == 0)
                {
                    return RandomValueResult.Failure(StringDecryptor.Decrypt(-839622730));
                }

                var usedValues = LoadUsedValues();
                // Except works like a set difference, so used entries that are no longer in the
                // source list are ignored.
                var availableValues = allValues.Except(usedValues).ToList();

                if (availableValues.Count == 0)
                {
                    // All values are used, so the history is deleted and a new cycle starts.
                    // Example: with 3 values all used, all 3 become available again.
                    ClearUsedValues();
                    availableValues = allValues;
                }

                // The count is at least 1 here, so Next returns a valid index from 0 to count-1.
                var index = _random.Next(availableValues.Count);
                var value = availableValues[index];

                // The pick is written before the result is returned; if writing throws, the catch
                // returns a failure and no value is handed out.
                MarkAsUsed(value);

                // The remaining count leaves out the value just drawn. Example: 5 source values
                // with 2 used gives 3 available, so it reports 2 remaining of 5.
                return RandomValueResult.Success(
                    value,
                    availableValues.Count - 1,
                    allValues.Count
                );
            }
            catch (Exception ex)
            {
                // Any file I/O error becomes a failure result whose message ends with the
                // exception text.
                return RandomValueResult.Failure(StringDecryptor.Decrypt(-839623572) + ex.Message);
            }
        }

        /// <summary>
        /// Returns 0 for an exhausted or missing list and also on any error, so callers can't tell
        /// these cases apart.
        /// </summary>
        public int GetAvailableCount()
        {
            try
            {
                var allValues = LoadSourceValues();
                var usedValues = LoadUsedValues();
                return allValues.Except(usedValues).Count();
            }
            catch
            {
                return 0;
            }
        }

        public void Reset()
        {
            ClearUsedValues();
        }

        private List<string> LoadSourceValues()
        {
            if (!File.Exists(_sourceListPath))
            {
                return new List<string>();
            }

            // Lines are trimmed before Distinct, so " a" and "a" count as one value; the
            // comparison is case-sensitive and the first occurrence keeps its order.
            return File.ReadAllLines(_sourceListPath)
                .Where(line => !string.IsNullOrWhiteSpace(line))
                .Select(line => line.Trim())
                .Distinct()
                .ToList();
        }

        private HashSet<string> LoadUsedValues()
        {
            var filePath = GetUsedValuesFilePath();
            if (!File.Exists(filePath))
            {
                return new HashSet<string>();
            }

            // Used lines are trimmed the same way as source lines, so the values match in Except.
            return new HashSet<string>(
                File.ReadAllLines(filePath)
                    .Where(line => !string.IsNullOrWhiteSpace(line))
                    .Select(line => line.Trim())
            );
        }

        private void MarkAsUsed(string value)
        {
            var filePath = GetUsedValuesFilePath();
            EnsureDirectoryExists(filePath);
            // Creates the file if it does not exist and adds the value as a new line.
            File.AppendAllLines(filePath, new[] { value });
        }

        private void ClearUsedValues()
        {
            var filePath = GetUsedValuesFilePath();
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        private string GetUsedValuesFilePath()
        {
            // Keyed by profile and rule, so each rule keeps its own history. ClearAllForProfile
            // and ResetForTesting rebuild this same name pattern.
            string fileName = $"RandomValues_{_profileId}_{_ruleId}.used.txt";
            return Path.Combine(AppData.GetAppDataDirectory(), StringDecryptor.Decrypt(-839623627), fileName);
        }

        private void EnsureDirectoryExists(string filePath)
        {
            var directory = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        /// <summary>
        /// Löscht alle Verbrauchswerte für ein Profil, ohne Instanzzustand zu
        /// benötigen.
        /// </summary>
        public static void ClearAllForProfile(int profileId)
        {
            // Uses the same folder as GetUsedValuesFilePath.
            var folder = Path.Combine(AppData.GetAppDataDirectory(), StringDecryptor.Decrypt(-839623627));
            if (!Directory.Exists(folder))
            {
                return;
            }
            // The underscore after the id keeps profile 1 from matching files of profile 12:
            // "RandomValues_1_*" does not match "RandomValues_12_3.used.txt".
            foreach (var filePath in Directory.GetFiles(folder, $"RandomValues_{profileId}_*.used.txt"))
            {
                try
                {
                    File.Delete(filePath);
                }
                catch { }
            }
        }

        /// <summary>
        /// Löscht alle Verbrauchswerte aller Profile und Regeln.
        /// </summary>
        public static void ClearAll()
        {
            var folder = Path.Combine(AppData.GetAppDataDirectory(), StringDecryptor.Decrypt(-839623627));
            if (Directory.Exists(folder))
            {
                try
                {
                    // Removes the whole folder, including any other files it contains.
                    Directory.Delete(folder, recursive: true);
                }
                catch { }
            }
        }

        /// <summary>
        /// Does the same as Reset for the given ids without an instance, but ignores delete errors.
        /// </summary>
        public static void ResetForTesting(int profileId, int ruleId)
        {
            string fileName = $"RandomValues_{profileId}_{ruleId}.used.txt";
            var filePath = Path.Combine(AppData.GetAppDataDirectory(), StringDecryptor.Decrypt(-839623627), fileName);
            if (File.Exists(filePath))
            {
                try
                {
                    File.Delete(filePath);
                }
                catch { }
            }
        }
    }

    /// <summary>
    /// Can only be built through Success or Failure. A failure leaves Value empty and both counts
    /// at zero.
    /// </summary>
    public class RandomValueResult
    {
        private bool _isSuccess;
        private string _value = string.Empty;
        private string _errorMessage = string.Empty;
        private int _remainingCount;
        private int _totalCount;
        private RandomValueResult() { }

        public bool IsSuccess { get => _isSuccess; private set => _isSuccess = value; }
        public string Value { get => _value; private set => _value = value; }
        public int RemainingCount { get => _remainingCount; private set => _remainingCount = value; }
        public int TotalCount { get => _totalCount; private set => _totalCount = value; }
        public string ErrorMessage { get => _errorMessage; private set => _errorMessage = value; }

        public static RandomValueResult Success(string value, int remainingCount, int totalCount)
        {
            return new RandomValueResult
            {
                IsSuccess = true,
                Value = value,
                RemainingCount = remainingCount,
                TotalCount = totalCount
            };
        }

        public static RandomValueResult Failure(string errorMessage)
        {
            return new RandomValueResult
            {
                IsSuccess = false,
                ErrorMessage = errorMessage
            };
        }
    }
}
