/*
 * Packs profiles together with the dynamic query lists and sequential counters that their
 * extraction rules reference, and unpacks such a package on import. BuildBundle scans the rules
 * for dynamic list names and sequential-number counter ids. It then copies the matching lists from
 * the global options, and the matching counters with their current values from the counter store.
 * On import, TryParseBundle turns JSON into a bundle, and RestoreDependencies adds the lists and
 * counters that are not already present by name and rewrites the imported profiles' counter ids to
 * local ids. AddMissingListWarnings then reports referenced lists that are still absent or whose
 * file is gone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

namespace PDFShared.Classes
{
    public class ProfileExportBundle
    {
        public ProfileExportBundle() { }

        /// <summary>
        /// Version marker written with each bundle; TryParseBundle requires this key to be present
        /// before it will deserialize.
        /// </summary>
        public int BundleVersion { get; set; } = 1;

        /// <summary>
        /// The exported profiles themselves; the JSON key is the property name List, which
        /// TryParseBundle checks for.
        /// </summary>
        public List<Profile> List { get; set; } = new List<Profile>();

        public List<DynamicQueryList> DynamicQueryLists { get; set; } = new List<DynamicQueryList>();

        public List<SequentialCounterExport> SequentialCounters { get; set; } = new List<SequentialCounterExport>();
    }

    public static class ProfileDependencyBundler
    {
        public static ProfileExportBundle BuildBundle(List<Profile> profiles)
        {
            List<Profile> list = profiles ?? new List<Profile>();

            ProfileExportBundle bundle = new ProfileExportBundle
            {
                List = list
            };

            // Names are gathered case-insensitively, so a stored list named "Invoices" is picked
            // up for a rule naming "invoices".
            HashSet<string> referencedLists = CollectReferencedListNames(list);
            List<DynamicQueryList> all = Options.Instance.DynamicQueryLists.Items;
            bundle.DynamicQueryLists = all.Where(l => l != null && referencedLists.Contains(l.Name)).ToList();

            // Ids whose counter is no longer found in the store are dropped; each found counter
            // travels with the value the number manager currently holds for it.
            foreach (int id in CollectReferencedCounterIds(list))
            {
                SequentialCounter counter = SequentialCounterStore.Instance.GetById(id);
                if (counter != null)
                {
                    bundle.SequentialCounters.Add(new SequentialCounterExport
                    {
                        Counter = counter,
                        CurrentValue = SequentialNumberManager.Instance.GetCurrentValueForCounter(id)
                    });
                }
            }

            return bundle;
        }

        /// <summary>
        /// Summary of an import: counts of what was added, plus warning lists that
        /// AddMissingListWarnings fills afterwards.
        /// </summary>
        public class RestoreResult
        {
            public int ListsRestored;

            public int CountersRestored;

            public List<string> MissingListNames = new List<string>();

            public List<string> ListsWithMissingFile = new List<string>();

            public bool HasAnythingToReport => ListsRestored > 0 || CountersRestored > 0 || MissingListNames.Count > 0 || ListsWithMissingFile.Count > 0;
        }

        /// <summary>
        /// Merges bundled lists and counters into local settings without overwriting anything that
        /// already exists by name, then points the imported profiles at local counter ids; a null
        /// bundle yields an empty result.
        /// </summary>
        public static RestoreResult RestoreDependencies(ProfileExportBundle bundle, List<Profile> importedProfiles)
        {
            RestoreResult result = new RestoreResult();

            if (bundle == null)
            {
                return result;
            }

            // This is the live options list, so the additions below change it in place before it
            // is sorted and saved.
            List<DynamicQueryList> lists = Options.Instance.DynamicQueryLists.Items;
            HashSet<string> existingNames = new HashSet<string>(lists.Where(l => l != null).Select(l => l.Name), StringComparer.OrdinalIgnoreCase);

            foreach (DynamicQueryList bundled in bundle.DynamicQueryLists ?? Enumerable.Empty<DynamicQueryList>())
            {
                // HashSet.Add returns false for a name that exists locally or was already taken by
                // an earlier bundled list (case-insensitive), so the first occurrence wins and
                // existing lists are never replaced.
                if (bundled == null || string.IsNullOrWhiteSpace(bundled.Name) || !existingNames.Add(bundled.Name))
                {
                    continue;
                }

                lists.Add(bundled);
                result.ListsRestored++;
            }

            if (result.ListsRestored > 0)
            {
                // Options are sorted by name and saved only when at least one list was added.
                Options.Instance.DynamicQueryLists.Items = lists.OrderBy(l => l.Name).ToList();
                Options.Instance.Save();
            }

            List<SequentialCounter> localCounters = SequentialCounterStore.Instance.GetAll();
            // The next free id starts after the highest local id, or at 1 when there are no local
            // counters.
            int nextId = localCounters.Count == 0 ? 1 : localCounters.Max(c => c.Id) + 1;

            Dictionary<int, int> idMap = new Dictionary<int, int>();
            List<(int localId, long currentValue, int? deleteAfterDays)> pendingValues = new List<(int, long, int?)>();

            foreach (SequentialCounterExport item in bundle.SequentialCounters ?? Enumerable.Empty<SequentialCounterExport>())
            {
                SequentialCounter incoming = item?.Counter;
                if (incoming == null)
                {
                    continue;
                }

                // A local counter with the same name (case-insensitive) is reused: its id is
                // mapped, but its settings and current value are left untouched.
                SequentialCounter match = localCounters.FirstOrDefault(c => string.Equals(c.Name, incoming.Name, StringComparison.OrdinalIgnoreCase));

                if (match != null)
                {
                    idMap[incoming.Id] = match.Id;
                    continue;
                }

                // Keeps the bundled id when it is free, otherwise takes nextId, and nextId is then
                // raised past whatever was used. Example: local ids 1 and 3 give nextId 4;
                // incoming id 3 becomes 4 and nextId becomes 5; incoming id 7 keeps 7 and nextId
                // becomes 8.
                int newId = localCounters.Any(c => c.Id == incoming.Id) ? nextId++ : incoming.Id;
                nextId = Math.Max(nextId, newId + 1);

                localCounters.Add(new SequentialCounter
                {
                    Id = newId,
                    Name = incoming.Name,
                    StartValue = incoming.StartValue,
                    Increment = incoming.Increment,
                    Format = incoming.Format,
                    DeleteAfterDays = incoming.DeleteAfterDays
                });

                idMap[incoming.Id] = newId;
                result.CountersRestored++;

                if (item.CurrentValue.HasValue)
                {
                    // Values are queued rather than written here, so they are set only after the
                    // store holds the new counters.
                    pendingValues.Add((newId, item.CurrentValue.Value, incoming.DeleteAfterDays));
                }
            }

            if (result.CountersRestored > 0)
            {
                // The full counter list, existing and new, goes to the store in one call, and only
                // when something was added.
                SequentialCounterStore.Instance.Replace(localCounters);
            }

            foreach ((int localId, long currentValue, int? deleteAfterDays) in pendingValues)
            {
                SequentialNumberManager.Instance.SetValueForCounter(localId, currentValue, deleteAfterDays);
            }

            // Rules that reference a counter id absent from the bundle keep their id unchanged.
            if (idMap.Count > 0)
            {
                foreach (Profile profile in importedProfiles ?? Enumerable.Empty<Profile>())
                {
                    foreach (DataExtractionRule rule in profile?.ExtractionRules?.Items ?? Enumerable.Empty<DataExtractionRule>())
                    {
                        DataDetermination dd = rule?.General?.DataDetermination;

                        if (dd != null && dd.Source == DataDetermination.Sources.SequentialNumber && dd.SequentialCounterId > 0 && idMap.TryGetValue(dd.SequentialCounterId, out int mapped))
                        {
                            dd.SequentialCounterId = mapped;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Appends warnings for dynamic lists referenced by the imported profiles: names with no
        /// local list, and local lists whose non-blank path does not exist on disk. Does nothing
        /// when result is null.
        /// </summary>
        public static void AddMissingListWarnings(RestoreResult result, IEnumerable<Profile> importedProfiles)
        {
            if (result == null)
            {
                return;
            }

            Dictionary<string, DynamicQueryList> localLists = new Dictionary<string, DynamicQueryList>(StringComparer.OrdinalIgnoreCase);

            foreach (DynamicQueryList list in Options.Instance.DynamicQueryLists.Items.Where(l => l != null))
            {
                // Indexer assignment means a later list with the same name replaces an earlier one
                // in this lookup.
                localLists[list.Name] = list;
            }

            foreach (string name in CollectReferencedListNames(importedProfiles))
            {
                if (!localLists.TryGetValue(name, out DynamicQueryList local))
                {
                    result.MissingListNames.Add(name);
                    continue;
                }

                if (!string.IsNullOrWhiteSpace(local.Path) && !File.Exists(local.Path))
                {
                    result.ListsWithMissingFile.Add(local.Name + " (" + local.Path + ")");
                }
            }

            // Distinct is case-sensitive here, and it also removes duplicates of entries the
            // result already held before this call.
            result.MissingListNames = result.MissingListNames.Distinct().ToList();
            result.ListsWithMissingFile = result.ListsWithMissingFile.Distinct().ToList();
        }

        /// <summary>
        /// Returns the case-insensitive set of list names from rules whose query list type is
        /// Dynamic and whose name is non-blank; null profiles, rules or nested parts are skipped.
        /// </summary>
        public static HashSet<string> CollectReferencedListNames(IEnumerable<Profile> profiles)
        {
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (Profile profile in profiles ?? Enumerable.Empty<Profile>())
            {
                foreach (DataExtractionRule rule in profile?.ExtractionRules?.Items ?? Enumerable.Empty<DataExtractionRule>())
                {
                    QueryListData queryListData = rule?.General?.DataType?.QueryListData;

                    if (queryListData != null && queryListData.ListType == QueryListData.ListTypes.Dynamic && !string.IsNullOrWhiteSpace(queryListData.ListName))
                    {
                        names.Add(queryListData.ListName);
                    }
                }
            }

            return names;
        }

        /// <summary>
        /// Returns the distinct positive counter ids from rules whose data source is
        /// SequentialNumber; ids of zero or below are ignored.
        /// </summary>
        public static HashSet<int> CollectReferencedCounterIds(IEnumerable<Profile> profiles)
        {
            HashSet<int> ids = new HashSet<int>();

            foreach (Profile profile in profiles ?? Enumerable.Empty<Profile>())
            {
                foreach (DataExtractionRule rule in profile?.ExtractionRules?.Items ?? Enumerable.Empty<DataExtractionRule>())
                {
                    DataDetermination dd = rule?.General?.DataDetermination;

                    if (dd != null && dd.Source == DataDetermination.Sources.SequentialNumber && dd.SequentialCounterId > 0)
                    {
                        ids.Add(dd.SequentialCounterId);
                    }
                }
            }

            return ids;
        }

        /// <summary>
        /// Returns a bundle only for a JSON object with a BundleVersion key and at least one of
        /// List, DynamicQueryLists or SequentialCounters; blank input, any other JSON, or an
        /// exception during parsing or conversion yields null.
        /// </summary>
        public static ProfileExportBundle TryParseBundle(string json)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(json))
                {
                    return null;
                }

                JObject obj = JToken.Parse(json) as JObject;

                if (obj != null && obj["BundleVersion"] != null)
                {
                    if (obj[nameof(ProfileExportBundle.List)] != null || obj[nameof(ProfileExportBundle.DynamicQueryLists)] != null || obj[nameof(ProfileExportBundle.SequentialCounters)] != null)
                    {
                        // Every $type property anywhere in the document must name a type that
                        // IsBundleType accepts; a single unresolved or rejected name makes the
                        // whole result null before deserializing with type names enabled.
                        foreach (JProperty property in obj.Descendants().OfType<JProperty>())
                        {
                            if (property.Name == "$type" && !IsBundleType(Type.GetType((string)property.Value, false)))
                            {
                                return null;
                            }
                        }

                        // Auto type handling honours the $type names checked above when building
                        // the object graph.
                        JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings
                        {
                            TypeNameHandling = TypeNameHandling.Auto
                        });

                        return obj.ToObject<ProfileExportBundle>(serializer);
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Accepts arrays and closed generic types only when every element or argument type is
        /// accepted and the generic definition comes from System.Collections.Generic or is itself
        /// accepted. It also accepts primitives, string, decimal, DateTime and Guid, and any type
        /// from the assemblies of Profile or ProfileExportBundle. Null, which is what an unresolved
        /// name gives, is rejected.
        /// </summary>
        private static bool IsBundleType(Type type)
        {
            if (type == null)
            {
                return false;
            }

            if (type.IsArray)
            {
                return IsBundleType(type.GetElementType());
            }

            if (type.IsGenericType && !type.IsGenericTypeDefinition)
            {
                Type definition = type.GetGenericTypeDefinition();
                return (definition.Namespace == "System.Collections.Generic" || IsBundleType(definition)) && type.GetGenericArguments().All(IsBundleType);
            }

            if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid))
            {
                return true;
            }

            return type.Assembly == typeof(Profile).Assembly || type.Assembly == typeof(ProfileExportBundle).Assembly;
        }
    }
}
