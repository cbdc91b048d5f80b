/*
 * Polls shutdown values that injected delegates read from a user key and a machine key, and
 * decides whether the running process should stop. User values stop it when they parse as true or
 * name this process's session as "S" plus its id. Machine values stop it only when true, and a
 * true machine value already present at construction is ignored until a poll finds it gone. Every
 * read goes through ReadValues, so a failing reader counts as no signal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;

namespace PDFShared.Classes
{
	/// <summary>
	/// Watches the legacy shutdown value in the user and the machine registry key and tells the
	/// running process whether it should stop. A machine value that was already set when the
	/// monitor was created only counts after it has been cleared and set again.
	/// </summary>
	public sealed class LegacyShutdownSignalMonitor
	{
		public const string ValueName = InstallerContract.LegacyShutdownValueName;

		/// <summary>
		/// Signal value that addresses every session.
		/// </summary>
		public static readonly string ForAll = bool.TrueString;

		const string cSessionPrefix = "S";

		readonly int _ownSessionId;
		readonly Func<IEnumerable<string>> _readUserValues;
		readonly Func<IEnumerable<string>> _readMachineValues;

		/// <summary>
		/// Set when the machine value is already true at construction; GetShouldStop clears it once
		/// no machine value is true.
		/// </summary>
		bool _ignoreMachineSignal;

		public LegacyShutdownSignalMonitor
		(
			int ownSessionId,
			Func<IEnumerable<string>> readUserValues,
			Func<IEnumerable<string>> readMachineValues
		)
		{
			_ownSessionId = ownSessionId;
			_readUserValues = readUserValues;
			_readMachineValues = readMachineValues;
			_ignoreMachineSignal = ReadValues(_readMachineValues).Any(IsTrue);
		}

		/// <summary>
		/// Session 3 gives "S3"; the invariant culture keeps the digits unlocalized so
		/// TryParseSession can read them back.
		/// </summary>
		public static string ForSession(int sessionId) => cSessionPrefix + sessionId.ToString(CultureInfo.InvariantCulture);

		public static LegacyShutdownSignalMonitor CreateForCurrentProcess() => new
		(
			GetCurrentSessionId(),
			static () => ReadRegistryValues(AppData.RegistryKeyName),
			static () => ReadRegistryValues(AppData.SystemRegistryKeyName)
		);

		public static int GetCurrentSessionId()
		{
			try
			{
				using (Process process = Process.GetCurrentProcess()) return process.SessionId;
			}
			catch
			{
				// -1 stands for an unknown session when the process information can't be read.
				return -1;
			}
		}

		public bool GetShouldStop(out string reason)
		{
			// User values are checked first, so a user signal wins over the machine signal; every
			// call reads the values again.
			foreach (string value in ReadValues(_readUserValues))
			{
				if (IsTrue(value))
				{
					reason = "user value";
					return true;
				}
				if (TryParseSession(value, out int sessionId) && sessionId == _ownSessionId)
				{
					reason = $"own-session value S{sessionId}";
					return true;
				}
			}

			// Trace: true at construction sets the ignore flag; a poll still seeing true returns
			// false; a poll seeing no true value clears the flag; the next poll seeing true stops.
			bool current = ReadValues(_readMachineValues).Any(IsTrue);
			if (!current)
				_ignoreMachineSignal = false;
			else if (!_ignoreMachineSignal)
			{
				reason = "machine value";
				return true;
			}

			reason = string.Empty;
			return false;
		}

		public static bool GetStopsOnConsoleSignal(int ctrlType, int sessionId)
		{
			// False only for ctrlType 5 in session 0; every other combination stops.
			return ctrlType != 5 || sessionId != 0;
		}

		/// <summary>
		/// bool.TryParse ignores case, and the trim allows padding, so " TRUE " counts; null or any
		/// other text is false.
		/// </summary>
		static bool IsTrue(string value) =>
			bool.TryParse(value?.Trim(), out bool enabled) && enabled;

		static bool TryParseSession(string text, out int sessionId)
		{
			sessionId = -1;
			string value = text?.Trim() ?? string.Empty;
			return value.StartsWith(cSessionPrefix, StringComparison.OrdinalIgnoreCase) &&
				   int.TryParse(value.Substring(cSessionPrefix.Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out sessionId);
		}

		static IEnumerable<string> ReadValues(Func<IEnumerable<string>> reader)
		{
			try
			{
				// ToList forces a lazy reader to run inside the try, so its exceptions become an
				// empty list too.
				return reader?.Invoke()?.Where(value => value != null).ToList()
					   ?? new List<string>();
			}
			catch
			{
				return new List<string>();
			}
		}

		static IEnumerable<string> ReadRegistryValues(string registryKeyName)
		{
			var list = new List<string>();
			// The name must begin with an HKCU or HKLM prefix and a backslash; anything else
			// yields no values.
			int slashIdx = registryKeyName.IndexOf('\\');
			if (slashIdx < 0)
				return list;

			RegistryHive hive;
			switch (registryKeyName.Substring(0, slashIdx).ToUpperInvariant())
			{
				case "HKCU":
					hive = RegistryHive.CurrentUser;
					break;
				case "HKLM":
					hive = RegistryHive.LocalMachine;
					break;
				default:
					return list;
			}

			string subPath = registryKeyName.Substring(slashIdx + 1);
			// Both registry views are read, so a value in either one counts and the same value can
			// be listed twice; values that are not strings are skipped.
			foreach (RegistryView view in new[] {RegistryView.Registry32, RegistryView.Registry64})
			{
				using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
				using (RegistryKey appKey = baseKey.OpenSubKey(subPath))
					if (appKey?.GetValue(LegacyShutdownSignalMonitor.ValueName) is string signal)
						list.Add(signal);
			}
			return list;
		}
	}
}
