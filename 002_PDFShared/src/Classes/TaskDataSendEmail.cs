/*
 * Carries the data of a send-email task: the source file path, extra attachment paths, the
 * recipient address, a response string, a saved-as-draft flag and a draft id. It derives only from
 * TaskData and implements none of the destination or process-status interfaces that every other
 * TaskData class in these files implements. DraftId carries JsonIgnore, so Newtonsoft.Json leaves
 * it out. GetCopy passes the instance to Serializer.GetObjectCopy typed as TaskDataSendEmail.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PDFShared.Classes
{
    public class TaskDataSendEmail : TaskData
    {
        private string sourceFilePath = string.Empty;
        /// <summary>
        /// Starts as an empty list, not null, so paths can be added right away; the setter can
        /// still replace it with another list or with null.
        /// </summary>
        private List<string> additionalAttachmentFilePaths = new List<string>();
        private string recipientEmailAddress = string.Empty;
        private string response = string.Empty;
        private bool savedAsDraft = false;
        private string draftId = string.Empty;

        // ---------------------------------------------
        #region Constructor
        // ---------------------------------------------
        public TaskDataSendEmail()
        {
        }
        // ---------------------------------------------
        #endregion Constructor
        // ---------------------------------------------

        // ---------------------------------------------
        #region Properties
        // ---------------------------------------------
        public string SourceFilePath { get { return this.sourceFilePath; } set { this.sourceFilePath = value; } }
        public List<string> AdditionalAttachmentFilePaths { get { return this.additionalAttachmentFilePaths; } set { this.additionalAttachmentFilePaths = value; } }
        public string RecipientEmailAddress { get { return this.recipientEmailAddress; } set { this.recipientEmailAddress = value; } }
        public string Response { get { return this.response; } set { this.response = value; } }
        public bool SavedAsDraft { get { return this.savedAsDraft; } set { this.savedAsDraft = value; } }
        /// <summary>
        /// Newtonsoft.Json skips this property both when writing and when reading, so a JSON round
        /// trip leaves DraftId at its initial empty string.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DraftId { get { return this.draftId; } set { this.draftId = value; } }
        // ---------------------------------------------
        #endregion Properties
        // ---------------------------------------------


        // ---------------------------------------------
        #region TaskData
        // ---------------------------------------------
        public override object GetCopy()
        {
            return Serializer.GetObjectCopy<TaskDataSendEmail>(this);
        }
        // ---------------------------------------------
        #endregion TaskData
        // ---------------------------------------------
    }
}
