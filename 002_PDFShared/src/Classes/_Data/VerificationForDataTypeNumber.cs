/*
 * Holds a number-range check setting: a switch, off by default, and decimal bounds defaulting to 1
 * and 10; nothing here keeps the lower bound below the upper.
 */
namespace PDFShared.Classes._Data
{
    public class VerificationForDataTypeNumber
    {
        bool checkNumberIsBetween = false;
        decimal numberFrom = 1;
        decimal numberTo = 10;

        public VerificationForDataTypeNumber()
        {
        }

        public bool CheckNumberIsBetween
        {
            get => checkNumberIsBetween;
            set => checkNumberIsBetween = value;
        }
        public decimal NumberFrom
        {
            get => numberFrom;
            set => numberFrom = value;
        }
        public decimal NumberTo
        {
            get => numberTo;
            set => numberTo = value;
        }
    }
}
