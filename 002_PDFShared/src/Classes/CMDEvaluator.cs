/*
 * Turns the command line into state on one shared instance: a task (run once or terminate), the
 * headless, service and worker flags, a batch file path and a list of profile names. Each argument
 * has its quotes and spaces stripped and is matched against the dash or slash form of a switch; -w
 * and -b are matched only in dash form. Switches that take a value consume the next argument. An
 * unknown word marks the result Invalid. Otherwise the result becomes Valid only if a task or mode
 * was set. ParseCommaSeparatedValues splits the list given to -q.
 */
#region using...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
#endregion

namespace PDFShared.Classes
{
	public class CMDEvaluator
	{
		#region enums...
		public enum ValidationResults
		{
			None,
			Valid,
			Invalid
		}

		public enum Tasks
		{
			None,
			RunOnce,
			Terminate
		}
		#endregion

		#region properties...
		public static readonly CMDEvaluator Instance = new CMDEvaluator();

		public Tasks Task { get; set; }

		public bool IsHeadlessMode { get; set; }

		public bool IsServiceMode { get; set; }

		public bool IsWorkerMode { get; set; }

		public ValidationResults ValidationResult { get; set; }

		public string BatchFilePath { get; set; } = string.Empty;

		public List<string> ProfileNames { get; private set; } = [];
		#endregion

		/// <summary>
		/// Only ValidationResult and ProfileNames are reset here; Task, the mode flags and
		/// BatchFilePath keep their values from an earlier call.
		/// </summary>
		public void ParseArguments(string[] args)
		{
			ValidationResult = ValidationResults.None;

			ProfileNames.Clear();

			// An empty argument array leaves ValidationResult at None.
			if (args.Length == 0)
				return;

			try
			{
				for (int i = 0; i < args.Length; i++)
				{
					string word = args[i].Replace("\"", string.Empty).Replace(" ", string.Empty).Trim();

					if (word == "-r" || word == "/r")
						Task = Tasks.RunOnce;
					else if (word == "-t" || word == "/t")
						Task = Tasks.Terminate;
					else if (word == "-h" || word == "/h")
						IsHeadlessMode = true;
					else if (word == "-s" || word == "/s")
						IsServiceMode = true;
					else if (word == "-w")
						IsWorkerMode = true;
					else if (word == "-b")
					{
						// The pre-increment consumes the value so it is not parsed as a switch. A
						// trailing -b with no value is ignored without marking the line Invalid.
						if (i + 1 < args.Length)
							BatchFilePath = args[++i].Trim('"');
					}
					else if (word == "-p" || word == "/p")
					{
						if (i + 1 < args.Length)
							ProfileNames.Add(args[++i].Trim('"'));
					}
					else if (word == "-q" || word == "/q")
					{
						if (i + 1 < args.Length)
						{
							string value = args[++i];

							// The shell hands the list without its surrounding quotes; a value that
							// still has them loses them here.
							if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
								value = value.Substring(1, value.Length - 2);

							ProfileNames.AddRange(ParseCommaSeparatedValues(value));
						}
					}
					else
						ValidationResult = ValidationResults.Invalid;
				}

				// For example, "-p Invoice" alone stays None because no task or mode was set,
				// while "-r -x" is Invalid because of -x.
				if (ValidationResult != ValidationResults.Invalid)
				{
					if (Task != Tasks.None || IsHeadlessMode || IsServiceMode || IsWorkerMode)
						ValidationResult = ValidationResults.Valid;
				}
			}
			catch (Exception error)
			{
				// Any exception during parsing, such as a null entry in args, marks the line
				// Invalid and is written to the error log.
				ValidationResult = ValidationResults.Invalid;

				ErrorLog.Instance.Add(new ErrorLogItem(error, string.Empty));
			}
		}

		/// <summary>
		/// Single or double quotes group text, including commas, and are themselves dropped; each
		/// field is trimmed. For example, a, "b,c" ,d gives a, b,c and d. An unclosed quote puts
		/// the rest of the input into the last field.
		/// </summary>
		public static List<string> ParseCommaSeparatedValues(string input)
		{
			List<string> values = [];

			if (string.IsNullOrEmpty(input))
				return values;

			StringBuilder currentField = new StringBuilder();

			bool insideQuotes = false;
			char quoteChar = '\0';

			for (int i = 0; i < input.Length; i++)
			{
				char c = input[i];

				// Quote-Start?
				if (!insideQuotes && (c == '"' || c == '\''))
				{
					insideQuotes = true;
					quoteChar = c;
					continue;
				}

				// Quote-Ende?
				if (insideQuotes && c == quoteChar)
				{
					insideQuotes = false;
					quoteChar = '\0';
					continue;
				}

				// Trenner (Komma) außerhalb Quotes ?
				if (!insideQuotes && c == ',')
				{
					values.Add(currentField.ToString().Trim());
					currentField.Clear();
					continue;
				}

				// normales Zeichen
				currentField.Append(c);
			}

			// last
			if (currentField.Length > 0 || values.Count > 0)
				values.Add(currentField.ToString().Trim());

			return values;
		}
	}
}
