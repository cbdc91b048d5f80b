/*
 * Reads, writes and deletes one JSON file in the application data folder holding a key, issue
 * time, id, usage record and an items array. Save writes each property under a name from
 * StringResources, and Load reads the same names back, using defaults for missing or malformed
 * values. Each file operation logs any exception to ErrorLog and returns null, false or nothing
 * instead of throwing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PDFShared.Classes;

namespace PDFShared;

/// <summary>License session state persisted as JSON in the application data folder.</summary>
internal sealed class LicenseSession
{
	/// <summary>
	/// Created once per process, replaceable through SetInstanceId, and never written by Save.
	/// </summary>
	private static Guid _instanceId = Guid.NewGuid();

	public string Key { get; set; }

	public DateTime IssuedUtc { get; set; }

	public Guid Id { get; set; }

	public LicenseUsage Usage { get; set; }

	public string ItemsJson { get; set; }

	internal static Guid GetInstanceId()
	{
		return _instanceId;
	}

	internal static void SetInstanceId(Guid value)
	{
		_instanceId = value;
	}

	internal static string GetFilePath()
	{
		return AppData.GetAppDataPath(StringResources.Get(-839628601));
	}

	internal static LicenseSession Load()
	{
		try
		{
			string path = GetFilePath();
			if (!File.Exists(path))
				return null;

			JObject json;
			var reader = new JsonTextReader(new StringReader(File.ReadAllText(path, Encoding.UTF8)))
			{
				// Keeps dates as raw strings so ParseUtc, not the reader, converts them.
				DateParseHandling = DateParseHandling.None
			};
			using (reader)
			{
				json = JObject.Load(reader);
			}

			var session = new LicenseSession();
			session.Key = (string)json[StringResources.Get(-839628557)] ?? string.Empty;
			session.IssuedUtc = ParseUtc((string)json[StringResources.Get(-839628671)]);
			// A missing or unparsable id becomes Guid.Empty.
			session.Id = Guid.TryParse((string)json[StringResources.Get(-839628654)], out Guid id) ? id : Guid.Empty;
			session.Usage = new LicenseUsage(
				ParseUtc((string)json[StringResources.Get(-839628638)]),
				((long?)json[StringResources.Get(-839628469)]) ?? -1L);
			// A missing or non-array value falls back to the same default text Save uses when
			// ItemsJson is null.
			session.ItemsJson = (json[StringResources.Get(-839628454)] as JArray)?.ToString(Formatting.None)
				?? StringResources.Get(-839628433);
			return session;
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			return null;
		}
	}

	internal static bool Save(LicenseSession session)
	{
		try
		{
			JArray items;
			// Invalid ItemsJson throws here, so Save logs, returns false and leaves the file
			// untouched.
			var reader = new JsonTextReader(new StringReader(session.ItemsJson ?? StringResources.Get(-839628433)))
			{
				DateParseHandling = DateParseHandling.None
			};
			using (reader)
			{
				items = JArray.Load(reader);
			}

			LicenseUsage usage = session.Usage ?? LicenseUsage.Empty;
			var json = new JObject
			{
				[StringResources.Get(-839628557)] = session.Key ?? string.Empty,
				[StringResources.Get(-839628671)] = session.IssuedUtc.ToString(StringResources.Get(-839589139), CultureInfo.InvariantCulture),
				[StringResources.Get(-839628654)] = session.Id.ToString(),
				[StringResources.Get(-839628638)] = usage.Timestamp.ToString(StringResources.Get(-839589139), CultureInfo.InvariantCulture),
				[StringResources.Get(-839628469)] = usage.Count,
				[StringResources.Get(-839628454)] = items
			};

			FileHelper.WriteAllTextAtomic(GetFilePath(), json.ToString(Formatting.Indented));
			return true;
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			return false;
		}
	}

	internal static void Delete()
	{
		try
		{
			string path = GetFilePath();
			if (File.Exists(path))
				File.Delete(path);
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private static DateTime ParseUtc(string value)
	{
		// RoundtripKind honours offsets, so 10:00+02:00 becomes 08:00 UTC; null or unparsable text
		// gives DateTime.MinValue.
		if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime parsed))
			return DateTime.MinValue;

		// Values with no offset have Unspecified kind and are treated as local time by
		// ToUniversalTime.
		return DateTime.SpecifyKind(parsed.ToUniversalTime(), DateTimeKind.Utc);
	}
}
