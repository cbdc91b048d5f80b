/*
 * Event data carrying selected PDF form fields and a selected data extraction rule. Both start as
 * null until the code raising the event sets them, so handlers must allow for null.
 */
namespace PDFShared.Classes
{
    public class MultipleFormFieldsSelectionEventArgs : System.EventArgs
    {
        private List<PDFFormsProvider.FieldData> _SelectedFormFields;

        private _Data.DataExtractionRule _SelectedRule;

        public MultipleFormFieldsSelectionEventArgs()
        {
        }

        public List<PDFFormsProvider.FieldData> SelectedFormFields
        {
            get
            {
                return _SelectedFormFields;
            }

            set
            {
                _SelectedFormFields = value;
            }
        }

        public _Data.DataExtractionRule SelectedRule
        {
            get { return _SelectedRule; }
            set { _SelectedRule = value; }
        }
    }
}
