/*
 * LockedFileInfo holds a locked file's path, the time it was first seen locked and a reason, and
 * compares by path ignoring case so duplicates collapse in sets and dictionaries.
 * LockedFileSearchRecord builds every search text once in its constructor, putting the file name
 * in the Profile slot and the directory in the Folder slot.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace PDFShared.Classes
{
	public class LockedFileInfo
	{
		public LockedFileInfo() {}

		public LockedFileInfo(string path)
		{
			Path       = path;
			// Local time at construction.
			LockedSince = DateTime.Now;
		}

		string _path = string.Empty;
		DateTime _lockedSince = DateTime.Now;
		string _reason = string.Empty;

		public string Path
		{
			get => _path;
			set => _path = value;
		}

		public DateTime LockedSince
		{
			get => _lockedSince;
			set => _lockedSince = value;
		}

		public string Reason
		{
			get => _reason;
			set => _reason = value;
		}

		public override bool Equals(object obj) =>
			obj is LockedFileInfo other && string.Equals(Path, other.Path, StringComparison.OrdinalIgnoreCase);

		/// <summary>
		/// Lowercased hashing matches the case-insensitive Equals, so paths that differ only in
		/// case hash alike; a null path hashes to 0.
		/// </summary>
		public override int GetHashCode() => Path?.ToLowerInvariant().GetHashCode() ?? 0;
	}

	public sealed class LockedFileSearchRecord : ILogSearchRecord
	{
		readonly string[] _searchTexts;

		public LockedFileSearchRecord(LockedFileInfo lockedFileInfo, CultureInfo displayCulture)
		{
			// One slot for each LogSearchField value, indexed by the enum's integer value.
			_searchTexts = new string[Enum.GetValues(typeof(LogSearchField)).Length];

			string fullPath = lockedFileInfo?.Path ?? string.Empty;
			string dir      = string.Empty;
			string name     = fullPath;
			// GetDirectoryName can throw on a malformed path; then the directory stays empty and
			// the name stays the full path.
			try
			{
				dir  = System.IO.Path.GetDirectoryName(fullPath) ?? string.Empty;
				name = System.IO.Path.GetFileName(fullPath)      ?? fullPath;
			}
			catch { }

			var builder = new StringBuilder();
			if (lockedFileInfo != null)
				EventLogUtil.AppendLocalizedDateTime(builder, lockedFileInfo.LockedSince,
					displayCulture ?? CultureInfo.CurrentCulture, "display");

			_searchTexts[(int)LogSearchField.Type]           = string.Empty;
			_searchTexts[(int)LogSearchField.Profile]        = name;
			_searchTexts[(int)LogSearchField.Folder]         = dir;
			_searchTexts[(int)LogSearchField.Path]           = fullPath;
			_searchTexts[(int)LogSearchField.Summary]        = string.Empty;
			_searchTexts[(int)LogSearchField.Status]         = EventLogUtil.NormalizeSearchText(lockedFileInfo?.Reason ?? string.Empty);
			_searchTexts[(int)LogSearchField.Date]           = builder.ToString();
			_searchTexts[(int)LogSearchField.ErrorCode]      = string.Empty;
			_searchTexts[(int)LogSearchField.All] =
				string.Join(" ", fullPath, _searchTexts[(int)LogSearchField.Status],
					_searchTexts[(int)LogSearchField.Date]);
		}

		public string GetSearchText(LogSearchField field)
		{
			int columnIndex = (int)field;
			// An out-of-range field returns an empty string instead of throwing.
			return columnIndex >= 0 && columnIndex < _searchTexts.Length
				? _searchTexts[columnIndex] ?? string.Empty
				: string.Empty;
		}
	}
}
