using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace PDFShared.Classes
{
    namespace _Data
    {
			
		/// <summary>
		/// Settings for one profile: its sample files and the extraction rules applied to them.
		/// </summary>
		public class Data
		{

			private int _ProfileId;
			private List<string> _ExampleFiles = [];
			private DataExtractionRules _ExtractionRules = new();

			/// <summary>
			/// The placeholder name that the execution page (ProgramTaskControl) does not accept in the program's
			/// parameters when each new partial document is the target.
			/// </summary>
			public const string LN = nameof(LN);

			public Data()
			{
			}

			public List<string> ExampleFiles
			{
				get { return this._ExampleFiles; }
				set { this._ExampleFiles = value; }
			}

			public DataExtractionRules ExtractionRules
			{
				get { return this._ExtractionRules; }
				set { this._ExtractionRules = value; }
			}

			/// <summary>
			/// The profile's passwords, for reading the sample files.
			/// </summary>
			public PasswordManager PasswordManager { get; set; }

			public int ProfileId
			{
				get { return this._ProfileId; }
				set { this._ProfileId = value; }
			}

			/// <summary>
			/// Prefers the first non-blank entry that exists on disk; otherwise falls back to the
			/// first entry even if missing, or null when the list is empty.
			/// </summary>
			public string GetPreferredExampleFile()
			{
				string preferredExampleFile = this.ExampleFiles.FirstOrDefault((string f) => !string.IsNullOrWhiteSpace(f) && File.Exists(f));
				if (preferredExampleFile is not null)
					return preferredExampleFile;
				return this.ExampleFiles.FirstOrDefault();
			}
		}
	}
}
