namespace PDFShared.Classes._Data._Editing
{
	/// <summary>
	/// An editing task on extracted text
	/// </summary>
	public class EditingTask
	{
		/// <summary>
		/// Defines the primary task that should be performed on the text
		/// </summary>
		public enum PrimaryTaskParts
		{
			/// <summary>
			/// No task selected (invalid)
			/// </summary>
			None,
            /// <summary>
            /// Trim all lines
            /// </summary>
            TrimAllLines,

            /// <summary>
            /// Replace the text
            /// </summary>
            ReplaceTheText,
            /// <summary>
            /// Replace the text in front of a certain text
            /// </summary>
            ReplaceTheTextInFrontOf,
            /// <summary>
            /// Replace the text up to a certain text
            /// </summary>
            ReplaceTheTextUpTo,
            /// <summary>
            /// Replace the text from a certain text
            /// </summary>
            ReplaceTheTextFrom,
            /// <summary>
            /// Replace the text behind a certain text
            /// </summary>
            ReplaceTheTextBehind,
            /// <summary>
            /// Replace the whole text
            /// </summary>
            ReplaceTheWholeText,
            /// <summary>
            /// Replace the first / last X characters
            /// </summary>
            ReplaceTheFirstLastCharacters,
            /// <summary>
            /// Replace the result
            /// </summary>
            ReplaceTheRegexResult,
            /// <summary>
            /// Replace line breaks
            /// </summary>
            ReplaceLineBreaks,
            /// <summary>
            /// Replace using an Excel file
            /// </summary>
            ReplaceUsingAnExcelFile,
            /// <summary>
            /// Insert in front of a certain text
            /// </summary>
            InsertInFrontOf,
            /// <summary>
            /// Insert behind a certain text
            /// </summary>
            InsertBehind,
            /// <summary>
            /// Insert in front of a regex result
            /// </summary>
            InsertInFrontOfRegexResult,
            /// <summary>
            /// Insert behind a regex result
            /// </summary>
            InsertBehindRegexResult,
            /// <summary>
            /// Insert at position X
            /// </summary>
            InsertAtPosition,
            /// <summary>
            /// Remove the text
            /// </summary>
            RemoveTheText,
            /// <summary>
            /// Remove the text in front of a certain text
            /// </summary>
            RemoveTheTextInFrontOf,
            /// <summary>
            /// Remove the text up to a certain text
            /// </summary>
            RemoveTheTextUpTo,
            /// <summary>
            /// Remove the text from a certain text
            /// </summary>
            RemoveTheTextFrom,
            /// <summary>
            /// Remove the text behind a certain text
            /// </summary>
            RemoveTheTextBehind,
            /// <summary>
            /// Remove the first / last X characters
            /// </summary>
            RemoveTheFirstLastCharacters,
            /// <summary>
            /// Remove the regex result
            /// </summary>
            RemoveTheRegexResult,
            /// <summary>
            /// Remove line number X
            /// </summary>
            RemoveLineNumberX,
            /// <summary>
            /// Remove lines containing the text
            /// </summary>
            RemoveLinesContainingTheText,
            /// <summary>
            /// Remove lines not containing the text
            /// </summary>
            RemoveLinesNotContainingTheText,
            /// <summary>
            /// Remove empty lines
            /// </summary>
            RemoveEmptyLines,
            /// <summary>
            /// Remove lines matching the regex
            /// </summary>
            RemoveLinesMatchingTheRegex,
            /// <summary>
            /// Remove lines not matching the regex
            /// </summary>
            RemoveLinesNotMatchingTheRegex,
            /// <summary>
            /// Remove leading lines until matching the regex
            /// </summary>
            RemoveLeadingLinesUntilMatchingTheRegex,
            /// <summary>
            /// Remove leading lines until not matching the regex
            /// </summary>
            RemoveLeadingLinesUntilNotMatchingTheRegex,
            /// <summary>
            /// Remove trailing lines until matching the regex
            /// </summary>
            RemoveTrailingLinesUntilMatchingTheRegex,
            /// <summary>
            /// Remove trailing lines until not matching the regex
            /// </summary>
            RemoveTrailingLinesUntilNotMatchingTheRegex,
            /// <summary>
            /// Extract lines number X till Y
            /// </summary>
            ExtractLinesNumberX,
            /// <summary>
            /// Move line number X
            /// </summary>
            MoveLineNumberX,
            /// <summary>
            /// Move lines containing the text
            /// </summary>
            MoveLinesContainingTheText,
            /// <summary>
            /// Move lines not containing the text
            /// </summary>
            MoveLinesNotContainingTheText,
            /// <summary>
            /// Move lines matching the regex
            /// </summary>
            MoveLinesMatchingTheRegex,
            /// <summary>
            /// Move lines not matching the regex
            /// </summary>
            MoveLinesNotMatchingTheRegex,

            // The main program's editors and menus list these names.
            AddUpto10PageNumbers, AddPageNumberFromTheText, Replace, Insert, AppendUptoCount, PrefixUptoCount, RepeatUpto, Move, SplitInto, SplitIntoTwoSubFiles, UseBoldFonts, RemoveLastCharacter, RemoveLastLinesUpto, Delete, DeleteAllWithSameText, DeleteAllInTheTextOfTheSelectedOccur, DeleteDuplicatedTexts, DeleteWithinCount, DeleteAfterCount, DeleteAllExceptWithinCount, DeleteAllExceptAfterCount, DeleteLines, AddWaterMarkText, AddWaterMarkTextAngular, AddWaterMarkTextCentered, AddWaterMarkTextCenteredLarge, AddMenusFromTheText, AddLeftMenu, AddRightMenu, AddInnerHeaderText, AddInnerFooterText, AddOuterHeaderText, AddOuterFooterText, RemoveMenus, InsertHtmlTexts, AddUpto10FullPageTexts, AddUpto10FullPageTextsRemove, AddUpto10PageHeaderTexts, AddUpto10PageFooterTexts,
            TranslateUsingDeepL, RegexRedact, RegexRepeatingExtract, RegexSingleExtract, RegexExtractToClipboard, RegexExtractToFile, RegexMove, RegexMatchingRange, RegexMultipleReplaces, RegexToUpperCase, RegexToLowerCase, RemoveTextOrRowsContainingText, SortRows, SortEntireLines, SortBlocks, SortBookmarks, RemoveRange, ExcelLookup, Uppercase, Lowercase, InsertTextAtTop, AppendTextAtBottom, PrefixEachLine, SuffixEachLine, SplitAtText, Delete15LeftCharactersStartingAtPosition, RegexFormat, BreakIntoScenes, RegexHighlight, RegexReplaceHighlight, RegexJoinBrokenLines, RegexRepeatLine,
            RemoveNumbers,
            RemoveCharacters,
            RemoveSpecial,
            RemoveBetween,
            StartAt,
            StartBehind,
            EndAt,
            EndBefore,
            EndBehind,
            KeepChars,
            KeepBetween,
            FirstCharacterToUpperCase,
            FirstCharacterToLowerCase,
            RemoveRowsRange,
            MoveRange,
            MoveText,
            MoveTextAndCut,
            CopyRow
        } // PrimaryTaskParts
		
		/// <summary>
		/// Defines the secondary task that should be performed on the text
		/// </summary>
		public enum SecondaryTaskParts
		{
			/// <summary>
			/// No task selected (invalid)
			/// </summary>
			None,
			/// <summary>
			/// Replace with a certain text
			/// </summary>
			ReplaceWithTheText,
			/// <summary>
			/// Replace with the regex result
			/// </summary>
			ReplaceWithTheRegexResult,
			/// <summary>
			/// Insert the text
			/// </summary>
			InsertTheText,
			/// <summary>
			/// Move to position X
			/// </summary>
			MoveToPositionX,
			/// <summary>
			/// Move X lines upwards
			/// </summary>
			MoveXLinesUpwards,
			/// <summary>
			/// Move X lines downwards
			/// </summary>
			MoveXLinesDownwards,
			// The main program's editors and menus list these names.
			TextWithUnlimitedOccurrences, TextWithLimitedOccurrences, UsingTheGrammarTool, FromAHtmlFile, FromTheClipboard,
			TextBox1Only, TextBox2Only, EvaluateFromTextBox2, EvaluateFromNumeric, EvaluateUsingAnExcelFile,
			RowBreak,
			Start,
			End
		} // SecondaryTaskParts
		
		/// <summary>
		/// Settings for replacing using an Excel file
		/// </summary>
		public class ReplaceUsingAnExcelFileSettings
		{

			#region Construction and destruction

			/// <summary>
			/// Constructor
			/// </summary>
			public ReplaceUsingAnExcelFileSettings()
			{} // ReplaceUsingAnExcelFileSettings

			#endregion Construction and destruction

			#region Properties

			/// <summary>
			/// Empty until set. Per the summary, the value carries the file path together with the
			/// inner table name and range in one string.
			/// </summary>
			private string path = string.Empty;
			/// <summary>
			/// The path to the Excel file including the inner table name and range
			/// </summary>
			public string Path
			{
				get { return path; }
				set { path = value; }
			} // Path

			/// <summary>
			/// Case-sensitive matching is the default, the same as the task-level CaseSensitive.
			/// </summary>
			private bool caseSensitive = true;
			/// <summary>
			/// Whether it should be case-sensitive
			/// </summary>
			public bool CaseSensitive
			{
				get { return caseSensitive; }
				set { caseSensitive = value; }
			} // CaseSensitive

			/// <summary>
			/// Off by default, so search patterns are compared as plain text unless this is
			/// switched on.
			/// </summary>
			private bool evaluateAsRegex = false;
			/// <summary>
			/// Whether search patterns in the array should be evaluated as regular expressions
			/// </summary>
			public bool EvaluateAsRegex
			{
				get { return evaluateAsRegex; }
				set { evaluateAsRegex = value; }
			} // EvaluateAsRegex

			/// <summary>
			/// Off by default, so a pattern may match inside a longer word.
			/// </summary>
			private bool wholeWord = false;
			/// <summary>
			/// Whether search patterns in the array must not appear as part of another word
			/// </summary>
			public bool WholeWord
			{
				get { return wholeWord; }
				set { wholeWord = value; }
			} // WholeWord

			#endregion Properties
		} // ReplaceUsingAnExcelFileSettings
		
		#region Construction and destruction

		/// <summary>
		/// Constructor
		/// </summary>
		public EditingTask()
		{} // EditingTask

		#endregion Construction and destruction

		#region Properties

		/// <summary>
		/// Starts as None, which the enum marks as invalid, so a new task has no edit selected
		/// until one is chosen. The enum numbers its members by declaration order, so inserting a
		/// member shifts the numeric value of every later one.
		/// </summary>
		private PrimaryTaskParts primaryTaskPart = PrimaryTaskParts.None;
		/// <summary>
		/// The primary task part
		/// </summary>
		public PrimaryTaskParts PrimaryTaskPart
		{
			get { return primaryTaskPart; }
			set { primaryTaskPart = value; }
		} // PrimaryTaskPart

		/// <summary>
		/// Starts empty rather than null, so reading it before assignment gives a usable string.
		/// </summary>
		private string text1 = string.Empty;
		/// <summary>
		/// The (primary) text search pattern
		/// </summary>
		public string Text1
		{
			get { return text1; }
			set { text1 = value; }
		} // Text1

		/// <summary>
		/// Same default as in the Excel settings: matching is case-sensitive unless turned off.
		/// </summary>
		private bool caseSensitive = true;
		/// <summary>
		/// Whether the text search pattern is case sensitive
		/// </summary>
		public bool CaseSensitive
		{
			get { return caseSensitive; }
			set { caseSensitive = value; }
		} // CaseSensitive
		
		/// <summary>
		/// Each task gets its own DataIndex instance, so changing one task's start occurrence does
		/// not touch another task.
		/// </summary>
		private DataIndex occurrence1 = new DataIndex();
		/// <summary>
		/// The occurrence index with which replacements should start
		/// </summary>
		public DataIndex Occurrence1
		{
			get { return occurrence1; }
			set { occurrence1 = value; }
		} // Occurrence1

		/// <summary>
		/// Works together with Occurrence1 to bound the range of occurrences that are edited, and
		/// is a separate instance per task.
		/// </summary>
		private DataIndex occurrenceTo = new DataIndex();
		/// <summary>
		/// The occurrence index up to which replacements should be performed
		/// </summary>
		public DataIndex OccurrenceTo
		{
			get { return occurrenceTo; }
			set { occurrenceTo = value; }
		} // OccurrenceTo
		
		/// <summary>
		/// Always starts with its own settings object, so a non-Excel task still has one to read.
		/// </summary>
		private ReplaceUsingAnExcelFileSettings replaceUsingAnExcelFile = new ReplaceUsingAnExcelFileSettings();
		/// <summary>
		/// Settings for replacing using an Excel file
		/// </summary>
		public ReplaceUsingAnExcelFileSettings ReplaceUsingAnExcelFile
		{
			get { return replaceUsingAnExcelFile; }
			set { replaceUsingAnExcelFile = value; }
		} // ReplaceUsingAnExcelFile

		/// <summary>
		/// Starts as None. The valid choices depend on the primary part; see the
		/// GetSecondaryTaskPartsFor... methods.
		/// </summary>
		private SecondaryTaskParts secondaryTaskPart = SecondaryTaskParts.None;
		/// <summary>
		/// The secondary task part
		/// </summary>
		public SecondaryTaskParts SecondaryTaskPart
		{
			get { return secondaryTaskPart; }
			set { secondaryTaskPart = value; }
		} // SecondaryTaskPart

		/// <summary>
		/// Starts empty. Which kind of text it holds depends on the secondary part, for example the
		/// replacement or the text to insert.
		/// </summary>
		private string text2 = string.Empty;
		/// <summary>
		/// The secondary text
		/// </summary>
		public string Text2
		{
			get { return text2; }
			set { text2 = value; }
		} // Text2
		
		/// <summary>
		/// A separate instance per task, like Occurrence1 and OccurrenceTo.
		/// </summary>
		private DataIndex occurrence2 = new DataIndex();
		/// <summary>
		/// The occurrence index for which the secondary action should be performed
		/// </summary>
		public DataIndex Occurrence2
		{
			get { return occurrence2; }
			set { occurrence2 = value; }
		} // Occurrence2

        /// <summary>
        /// Defaults to 1 rather than 0. Its meaning depends on the selected task, for example a
        /// line number or a count of lines to move.
        /// </summary>
        private int numeric2 = 1;
        /// <summary>
        /// Some numeric value
        /// </summary>
        public int Numeric2
        {
			get { return numeric2; }
			set { numeric2 = value; }
        } // Numeric2
		
		#endregion Properties

        #region Static methods to get the possible options for the parameterisation

        /// <summary>
        /// Answers a list of options for SecondaryTaskParts - for 'replace'
        /// </summary>
        /// <returns>The list of options</returns>
        public static SecondaryTaskParts[] GetSecondaryTaskPartsForReplace()
        {
			// Builds a new array on every call, so a caller may change the result without
			// affecting later calls.
			return new SecondaryTaskParts[]
			{
                    SecondaryTaskParts.ReplaceWithTheText,
                    SecondaryTaskParts.ReplaceWithTheRegexResult
			};
        } // GetSecondaryTaskPartsForReplace

        /// <summary>
        /// Answers a list of options for SecondaryTaskParts - for 'insert'
        /// </summary>
        /// <returns>The list of options</returns>
        public static SecondaryTaskParts[] GetSecondaryTaskPartsForInsert()
        {
			// Insert tasks offer only this one secondary part, but still as an array so callers
			// handle every group the same way.
			return new SecondaryTaskParts[]
			{
                    SecondaryTaskParts.InsertTheText,
			};
        } // GetSecondaryTaskPartsForInsert

        /// <summary>
        /// Answers a list of options for SecondaryTaskParts - for 'move'
        /// </summary>
        /// <returns>The list of options</returns>
        public static SecondaryTaskParts[] GetSecondaryTaskPartsForMove()
        {
			// A new array on every call. These three are the only secondary parts offered for move
			// tasks.
			return new SecondaryTaskParts[]
			{
                    SecondaryTaskParts.MoveToPositionX,
                    SecondaryTaskParts.MoveXLinesUpwards,
                    SecondaryTaskParts.MoveXLinesDownwards
			};
        } // GetSecondaryTaskPartsForMove

        #endregion Static methods to get the possible options for the parameterisation

        #region Static methods to get the names of the operators

        /// <summary>
        /// Answers the name for a given PrimaryTaskParts task
        /// </summary>
        /// <param name="task">The operator</param>
        /// <returns>Name</returns>
        public static string GetPrimaryTaskPartsDescription(PrimaryTaskParts task)
		{
			// Maps each member to a localized label. The cases are not in enum order, so a new
			// member needs its own case here or it falls through to the default.
			switch (task)
			{
				// None still gets a label, so an unselected task shows a prompt instead of a
				// blank.
				case PrimaryTaskParts.None: return SharedGlobalStrings.BitteWählen;
				case PrimaryTaskParts.TrimAllLines: return SharedGlobalStrings.TrimmenZuschneiden;
				case PrimaryTaskParts.ReplaceTheText: return SharedGlobalStrings.ErsetzeDenText;
				case PrimaryTaskParts.ReplaceTheTextInFrontOf: return SharedGlobalStrings.ErsetzeDenTextVor;
				case PrimaryTaskParts.ReplaceTheTextUpTo: return SharedGlobalStrings.ErsetzeDenTextBis;
				case PrimaryTaskParts.ReplaceTheTextFrom: return SharedGlobalStrings.ErsetzeDenTextAb;
				case PrimaryTaskParts.ReplaceTheTextBehind: return SharedGlobalStrings.ErsetzeDenTextHinter;
				case PrimaryTaskParts.ReplaceTheFirstLastCharacters: return SharedGlobalStrings.ErsetzeDieErstenLetztenXZeichen;
				case PrimaryTaskParts.ReplaceTheRegexResult: return SharedGlobalStrings.ErsetzeDasRegexErgebnis;
				case PrimaryTaskParts.ReplaceLineBreaks: return SharedGlobalStrings.ErsetzeZeilenumbrüche;
				case PrimaryTaskParts.ReplaceUsingAnExcelFile: return SharedGlobalStrings.ErsetzeMitHilfeEinerExcelDatei;
				case PrimaryTaskParts.ReplaceTheWholeText: return SharedGlobalStrings.ErsetzeGesamtenText;
				case PrimaryTaskParts.InsertInFrontOf: return SharedGlobalStrings.FügeEinVor;
				case PrimaryTaskParts.InsertBehind: return SharedGlobalStrings.FügeEinHinter;
				case PrimaryTaskParts.InsertInFrontOfRegexResult: return SharedGlobalStrings.FügeEinVorDemRegexErgebnis;
				case PrimaryTaskParts.InsertBehindRegexResult: return SharedGlobalStrings.FügeEinHinterDemRegexErgebnis;
				case PrimaryTaskParts.InsertAtPosition: return SharedGlobalStrings.FügeEinAnPositionX;
				case PrimaryTaskParts.RemoveTheText: return SharedGlobalStrings.EntferneDenText;
				case PrimaryTaskParts.RemoveTheTextInFrontOf: return SharedGlobalStrings.EntferneDenTextVor;
				case PrimaryTaskParts.RemoveTheTextUpTo: return SharedGlobalStrings.EntferneDenTextBis;
				case PrimaryTaskParts.RemoveTheTextFrom: return SharedGlobalStrings.EntferneDenTextAb;
				case PrimaryTaskParts.RemoveTheTextBehind: return SharedGlobalStrings.EntferneDenTextHinter;
				case PrimaryTaskParts.RemoveTheFirstLastCharacters: return SharedGlobalStrings.EntferneDieErstenLetztenXZeichen;
				case PrimaryTaskParts.RemoveTheRegexResult: return SharedGlobalStrings.EntferneDasRegexErgebnis;
				case PrimaryTaskParts.RemoveLineNumberX: return SharedGlobalStrings.EntferneZeileNrX;
				case PrimaryTaskParts.RemoveLinesContainingTheText: return SharedGlobalStrings.EntferneZeilenDieDenTextEnthalten;
				case PrimaryTaskParts.RemoveLinesNotContainingTheText: return SharedGlobalStrings.EntferneZeilenDieDenTextNichtEnthalten;
				case PrimaryTaskParts.RemoveEmptyLines: return SharedGlobalStrings.EntferneZeilenOhneText;
				case PrimaryTaskParts.RemoveLinesMatchingTheRegex: return SharedGlobalStrings.EntferneZeilenDieDenRegexErfüllen;
				case PrimaryTaskParts.RemoveLinesNotMatchingTheRegex: return SharedGlobalStrings.EntferneZeilenDieDenRegexNichtErfüllen;
				case PrimaryTaskParts.RemoveLeadingLinesUntilMatchingTheRegex: return SharedGlobalStrings.EntferneFührendeZeilenBisRegexErfülltWird;
				case PrimaryTaskParts.RemoveLeadingLinesUntilNotMatchingTheRegex: return SharedGlobalStrings.EntferneFührendeZeilenBisRegexNichtErfülltWird;
				case PrimaryTaskParts.RemoveTrailingLinesUntilMatchingTheRegex: return SharedGlobalStrings.EntferneAbschließendeZeilenBisRegexErfülltWird;
				case PrimaryTaskParts.RemoveTrailingLinesUntilNotMatchingTheRegex: return SharedGlobalStrings.EntferneAbschließendeZeilenBisRegexNichtErfülltWird;
				case PrimaryTaskParts.ExtractLinesNumberX: return SharedGlobalStrings.ExtrahiereZeilenNrXBisY;
				case PrimaryTaskParts.MoveLineNumberX: return SharedGlobalStrings.VerschiebeZeileNrX;
				case PrimaryTaskParts.MoveLinesContainingTheText: return SharedGlobalStrings.VerschiebeZeilenDieDenTextEnthalten;
				case PrimaryTaskParts.MoveLinesNotContainingTheText: return SharedGlobalStrings.VerschiebeZeilenDieDenTextNichtEnthalten;
				case PrimaryTaskParts.MoveLinesMatchingTheRegex: return SharedGlobalStrings.VerschiebeZeilenDieDenRegexErfüllen;
				case PrimaryTaskParts.MoveLinesNotMatchingTheRegex: return SharedGlobalStrings.VerschiebeZeilenDieDenRegexNichtErfüllen;
                // Reached only by values outside the named members, for example an undefined
                // integer cast to the enum. These yield an empty label instead of throwing.
                default: return string.Empty;
			} // switch
		} // GetPrimaryTaskPartsDescription
		
		/// <summary>
		/// Answers the name for a given SecondaryTaskParts task
		/// </summary>
		/// <param name="task">The operator</param>
		/// <returns>Name</returns>
		public static string GetSecondaryTaskPartsDescription(SecondaryTaskParts task)
		{
			// Short labels, meant to follow the primary label.
			// GetFullSecondaryTaskPartsDescription gives the standalone wording.
			switch (task)
			{
				// Uses the same prompt as the primary None.
				case SecondaryTaskParts.None: return SharedGlobalStrings.BitteWählen;
				case SecondaryTaskParts.ReplaceWithTheText: return SharedGlobalStrings.durchDenText;
				case SecondaryTaskParts.ReplaceWithTheRegexResult: return SharedGlobalStrings.durchDasRegexErgebnis;
				case SecondaryTaskParts.InsertTheText: return SharedGlobalStrings.denText;
				case SecondaryTaskParts.MoveToPositionX: return SharedGlobalStrings.anPositionX;
				case SecondaryTaskParts.MoveXLinesUpwards: return SharedGlobalStrings.umXZeilenNachOben;
				case SecondaryTaskParts.MoveXLinesDownwards: return SharedGlobalStrings.umXZeilenNachUnten;
                // Values outside the enum yield an empty string rather than an exception.
                default: return string.Empty;
			} // switch
		} // GetSecondaryTaskPartsDescription

		// The secondary parts the older editing-task row offers for each kind of primary task:
		// replace and insert with a text or a line break, move to the start, the end or a position.
		public static List<SecondaryTaskParts> GetTaskPartsForReplace() => [SecondaryTaskParts.ReplaceWithTheText, SecondaryTaskParts.RowBreak];
		public static List<SecondaryTaskParts> GetTaskPartsForInsert() => [SecondaryTaskParts.InsertTheText, SecondaryTaskParts.RowBreak];
		public static List<SecondaryTaskParts> GetTaskPartsForMove() => [SecondaryTaskParts.Start, SecondaryTaskParts.End, SecondaryTaskParts.MoveToPositionX];

        /// <summary>
        /// Answers the full name for a given SecondaryTaskParts task
        /// </summary>
        /// <param name="task">The operator</param>
        /// <returns>Name</returns>
        public static string GetFullSecondaryTaskPartsDescription(SecondaryTaskParts task)
		{
			// Full wording that stands on its own, as opposed to the short continuation labels
			// above.
			switch (task)
			{
				case SecondaryTaskParts.None: return SharedGlobalStrings.BitteWählen;
				case SecondaryTaskParts.ReplaceWithTheText: return SharedGlobalStrings.ErsetzeDurchDenText;
				case SecondaryTaskParts.ReplaceWithTheRegexResult: return SharedGlobalStrings.ErsetzeDurchDasRegexErgebnis;
				case SecondaryTaskParts.InsertTheText: return SharedGlobalStrings.FügeDenTextEin;
				case SecondaryTaskParts.MoveToPositionX: return SharedGlobalStrings.VerschiebeAnPositionX;
				case SecondaryTaskParts.MoveXLinesUpwards: return SharedGlobalStrings.VerschiebeUMXZeilenNachOben;
				case SecondaryTaskParts.MoveXLinesDownwards: return SharedGlobalStrings.VerschiebeUmXZeilenNachUnten;
                // Values outside the enum yield an empty string.
                default: return string.Empty;
			} // switch
		} // GetFullSecondaryTaskPartsDescription

        #endregion Static methods to get the names of the operators

    }
} // PDFShared.Classes._Data._Editing
