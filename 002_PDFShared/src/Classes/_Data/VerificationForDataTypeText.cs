#pragma warning disable 1591


namespace PDFShared.Classes._Data
{
    public class VerificationForDataTypeText
    {
        /// <summary>
        /// Every field is filled with a fresh default instance when the object is built, so a new
        /// object's properties are not null until a setter stores null.
        /// </summary>
        private NumberVerification numberOfChars = new NumberVerification();
        private NumberVerification numberOfLines = new NumberVerification();
        /// <summary>
        /// Each of the ten text checks holds its own TextVerification instance, so setting up
        /// TextIsEqualTo leaves TextIsNotEqualTo unchanged.
        /// </summary>
        private TextVerification textIsEqualTo = new TextVerification();
        private TextVerification textIsNotEqualTo = new TextVerification();
        private TextVerification textDoesContain = new TextVerification();
        private TextVerification textDoesNotContain = new TextVerification();
        private TextVerification textDoesStartWith = new TextVerification();
        private TextVerification textDoesNotStartWith = new TextVerification();
        private TextVerification textDoesEndWith = new TextVerification();
        private TextVerification textDoesNotEndWith = new TextVerification();
        private TextVerification textDoesMatchRegex = new TextVerification();
        private TextVerification textDoesNotMatchRegex = new TextVerification();
        private CharacterVerifications characterVerifications = new CharacterVerifications();


        /// <summary>
        /// The getter returns the stored instance itself, not a copy, so changes made through the
        /// returned object show up in this object.
        /// </summary>
        public NumberVerification NumberOfChars
        {
            get
            {
                return this.numberOfChars;
            }

            // The value is stored as given, with no null check, and the default instance built at
            // construction is dropped.
            set
            {
                this.numberOfChars = value;
            }
        }


        /// <summary>
        /// This is a separate NumberVerification from NumberOfChars, so the line count and the
        /// character count are set up independently.
        /// </summary>
        public NumberVerification NumberOfLines
        {
            get
            {
                return this.numberOfLines;
            }

            set
            {
                this.numberOfLines = value;
            }
        }


        public TextVerification TextIsEqualTo
        {
            get
            {
                return this.textIsEqualTo;
            }

            set
            {
                this.textIsEqualTo = value;
            }
        }


        public TextVerification TextIsNotEqualTo
        {
            get
            {
                return this.textIsNotEqualTo;
            }

            set
            {
                this.textIsNotEqualTo = value;
            }
        }


        public TextVerification TextDoesContain
        {
            get
            {
                return this.textDoesContain;
            }

            set
            {
                this.textDoesContain = value;
            }
        }


        public TextVerification TextDoesNotContain
        {
            get
            {
                return this.textDoesNotContain;
            }

            set
            {
                this.textDoesNotContain = value;
            }
        }


        public TextVerification TextDoesStartWith
        {
            get
            {
                return this.textDoesStartWith;
            }

            set
            {
                this.textDoesStartWith = value;
            }
        }


        public TextVerification TextDoesNotStartWith
        {
            get
            {
                return this.textDoesNotStartWith;
            }

            set
            {
                this.textDoesNotStartWith = value;
            }
        }


        public TextVerification TextDoesEndWith
        {
            get
            {
                return this.textDoesEndWith;
            }

            set
            {
                this.textDoesEndWith = value;
            }
        }


        public TextVerification TextDoesNotEndWith
        {
            get
            {
                return this.textDoesNotEndWith;
            }

            set
            {
                this.textDoesNotEndWith = value;
            }
        }


        /// <summary>
        /// Only the TextVerification object is stored here, and nothing in this class reads it as a
        /// pattern.
        /// </summary>
        public TextVerification TextDoesMatchRegex
        {
            get
            {
                return this.textDoesMatchRegex;
            }

            set
            {
                this.textDoesMatchRegex = value;
            }
        }


        public TextVerification TextDoesNotMatchRegex
        {
            get
            {
                return this.textDoesNotMatchRegex;
            }

            set
            {
                this.textDoesNotMatchRegex = value;
            }
        }


        /// <summary>
        /// Unlike the other properties, this holds a CharacterVerifications object, and one
        /// instance serves the whole text value.
        /// </summary>
        public CharacterVerifications CharacterVerifications
        {
            get
            {
                return this.characterVerifications;
            }

            set
            {
                this.characterVerifications = value;
            }
        }
    }
}
