/*
 * Plain data holder for the outcome of one sent draft, linking it to a PDF record and a processed
 * item; every property just reads or writes its backing field with no validation.
 */
using System;

namespace PDFShared.Classes._Service
{
    public class DraftSentNotification
    {
        private int _PDFInfoId;
        private Guid _ProcessedItemId;
        private int _TaskDataIndex;
        private bool _Success;
        /// <summary>
        /// Strings start empty rather than null, so code reading an unset object gets empty text.
        /// </summary>
        private string _ErrorMessage = string.Empty;
        private string _RecipientEmailAddress = string.Empty;
        /// <summary>
        /// DateTime.Now is evaluated in local time when each instance is constructed, so SentAt
        /// holds the creation time until a caller sets it.
        /// </summary>
        private DateTime _SentAt = DateTime.Now;
        /// <summary>
        /// Unlike the other numeric fields, which default to 0, this starts at -1 until ProfileId
        /// is assigned.
        /// </summary>
        private int _ProfileId = -1;
        private string _FilePath = string.Empty;

        public DraftSentNotification()
        {
        }

        public int PDFInfoId
        {
            get => _PDFInfoId;
            set => _PDFInfoId = value;
        }

        public Guid ProcessedItemId
        {
            get => _ProcessedItemId;
            set => _ProcessedItemId = value;
        }

        public int TaskDataIndex
        {
            get => _TaskDataIndex;
            set => _TaskDataIndex = value;
        }

        public bool Success
        {
            get => _Success;
            set => _Success = value;
        }

        public string ErrorMessage
        {
            get => _ErrorMessage;
            set => _ErrorMessage = value;
        }

        public string RecipientEmailAddress
        {
            get => _RecipientEmailAddress;
            set => _RecipientEmailAddress = value;
        }

        public DateTime SentAt
        {
            get => _SentAt;
            set => _SentAt = value;
        }

        public int ProfileId
        {
            get => _ProfileId;
            set => _ProfileId = value;
        }

        public string FilePath
        {
            get => _FilePath;
            set => _FilePath = value;
        }
    }
}
