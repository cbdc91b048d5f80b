/*
 * Holds a date-range check setting: a switch, off by default, and lower and upper bounds with
 * fixed defaults; the class stores them without comparing or ordering the bounds.
 */
using System;

namespace PDFShared.Classes._Data
{
    public class VerificationForDataTypeDate
    {
        bool checkDateIsBetween = false;
        DateTime dateFrom = new DateTime(2000, 1, 1);
        DateTime dateTo = new DateTime(2050, 12, 31);

        public VerificationForDataTypeDate()
        {
        }

        public bool CheckDateIsBetween
        {
            get => checkDateIsBetween;
            set => checkDateIsBetween = value;
        }
        public DateTime DateFrom
        {
            get => dateFrom;
            set => dateFrom = value;
        }
        public DateTime DateTo
        {
            get => dateTo;
            set => dateTo = value;
        }
    }
}
