/*
 * Carries the outcome of applying one DataExtractionRule: the extracted value, its verification
 * state, error and empty-result flags, and an optional date that was already recognized.
 * TryGetDate returns that date when it is present, and otherwise parses Value again through a
 * Verifier built from Rule.
 */
using PDFShared.Classes._Data._Editing;
using System;

namespace PDFShared.Classes._Data
{
    public class DataExtractionResult
    {
        public DataExtractionResult() { }

        private DataExtractionRule? _Rule = null;
        public DataExtractionRule Rule { get => _Rule; set => _Rule = value; }

        private string _Value = string.Empty;
        /// <summary>
        /// Stores the result of PdfiumPageText.GetComposed rather than the assigned string, so
        /// reading Value back may differ from what was set.
        /// </summary>
        public string Value { get => _Value; set => _Value = PdfiumPageText.GetComposed(value); }

        private string _TextForQueryEvaluation = string.Empty;
        public string TextForQueryEvaluation { get => _TextForQueryEvaluation; set => _TextForQueryEvaluation = value; }

        private Verifier.Verifications _Verification;
        public Verifier.Verifications Verification { get => _Verification; set => _Verification = value; }

        private string _ErrorMessage = string.Empty;
        public string ErrorMessage { get => _ErrorMessage; set => _ErrorMessage = value; }

        private bool _KeepOuterWhitespace = false;
        public bool KeepOuterWhitespace { get => _KeepOuterWhitespace; set => _KeepOuterWhitespace = value; }

        private bool _IsEmptyByOption = false;
        public bool IsEmptyByOption { get => _IsEmptyByOption; set => _IsEmptyByOption = value; }

        private string _EmptyByOptionReason = string.Empty;
        public string EmptyByOptionReason { get => _EmptyByOptionReason; set => _EmptyByOptionReason = value; }

        private bool _IsInfrastructureError = false;
        public bool IsInfrastructureError { get => _IsInfrastructureError; set => _IsInfrastructureError = value; }

        private bool _CleanUpApplied = false;
        public bool CleanUpApplied { get => _CleanUpApplied; set => _CleanUpApplied = value; }

        private DateTime? _RecognizedDate = null;
        public DateTime? RecognizedDate { get => _RecognizedDate; set => _RecognizedDate = value; }

        public bool TryGetDate(out DateTime date)
        {
            // A stored date counts only while Value is non-blank; if Value is cleared, the method
            // falls back to the Verifier even when RecognizedDate is set.
            if (RecognizedDate is DateTime recognizedDate && !string.IsNullOrWhiteSpace(Value))
            {
                date = recognizedDate;
                return true;
            }

            // date must be assigned before the short-circuit, because without a Rule the method
            // returns false and the Verifier never runs.
            date = default;
            return Rule != null && new Verifier(Rule, Value, false).TryGetDate(out date);
        }
    }
}
