/*
 * Holds one include text and one exclude text for attachment names and tests a name against both.
 * GetIsValid passes only when the name satisfies the Contains check on AttachmentName and the
 * DoesNotContain check on AttachmentNameDNC.
 */
namespace PDFShared.Classes
{
    public class AttachmentManager
    {
        private string _attachmentName = string.Empty;
        private string _attachmentNameDNC = string.Empty;

        public string AttachmentName {
            get { return _attachmentName; }
            set { _attachmentName = value; }
        }

        public string AttachmentNameDNC {
            get { return _attachmentNameDNC; }
            set { _attachmentNameDNC = value; }
        }

        public bool GetIsValid(string attachmentName)
        {
            bool validInclude = Filter.IsValidProperty(AttachmentName, attachmentName, Filter.ComparisonOperators.Contains, false);
            bool validExclude = Filter.IsValidProperty(AttachmentNameDNC, attachmentName, Filter.ComparisonOperators.DoesNotContain, false);

            return validInclude && validExclude;
        }
    }
}
