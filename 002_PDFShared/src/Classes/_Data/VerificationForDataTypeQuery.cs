/*
 * Defines a settings type with no state and only a constructor.
 */
namespace PDFShared.Classes._Data
{
    public class VerificationForDataTypeQuery
    {
        public VerificationForDataTypeQuery()
        {
        }
    }
}
