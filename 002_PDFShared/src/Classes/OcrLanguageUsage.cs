using System;
using System.Collections.Generic;
using IronOcr;

namespace PDFShared.Classes
{
    /// <summary>
    /// Identifies an OCR language by the effective language.
    /// </summary>
    public sealed class OcrLanguageUsage
    {
        private OcrLanguage _language;
        /// <summary>
        /// The list is created once and exposed without a setter, so callers add profile names to
        /// this instance; duplicates are not filtered here.
        /// </summary>
        private readonly List<String> _profileNames = new List<String>();
        /// <summary>
        /// The effective IronOCR language.
        /// </summary>
        public OcrLanguage Language
        {
            get
            {
                return _language;
            }

            set
            {
                _language = value;
            }
        }

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public OcrLanguageUsage()
        {
        }

        /// <summary>
        /// Human-readable name for diagnostics and optional UI hints.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Computed on every read from the current Language, so changing Language changes
                // the name without further updates.
                return OCRLanguageHelper.GetLanguageDisplayName(Language);
            }
        }

        /// <summary>
        /// Profiles in which this language was observed.
        /// </summary>
        public List<String> ProfileNames
        {
            get
            {
                return _profileNames;
            }
        }
    }
}
