/*
 * Holds the drive-to-UNC table and the last refresh time, as serialised to and loaded from the
 * mappings JSON file.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Newtonsoft.Json;

namespace PDFShared
{
    public class DriveMappingsData
    {
        [JsonProperty]
        public Dictionary<string, string> Mappings { get; set; } =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public DateTime LastRefreshUtc { get; set; }
    }
}
