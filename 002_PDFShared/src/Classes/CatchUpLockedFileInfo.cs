/*
 * Plain mutable holder for a path, a list of profile names and a reason text, all starting empty
 * rather than null.
 */
#region using...
using System.Collections.Generic;
#endregion

namespace PDFShared.Classes
{
	public class CatchUpLockedFileInfo
	{
		#region fields...
		string path = string.Empty;
		List<string> profileNames = [];
		string reason = string.Empty;
		#endregion

		#region properties...
		public string Path
		{
			get => path;
			set => path = value;
		}

		public List<string> ProfileNames
		{
			get => profileNames;
			set => profileNames = value;
		}

		public string Reason
		{
			get => reason;
			set => reason = value;
		}
		#endregion

	}
}
