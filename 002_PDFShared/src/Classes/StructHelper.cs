/*
 * Array guards: both methods throw ArgumentNullException for a null array; IsNotNullOrEmpty then
 * reports whether it has elements, and FirstOrDefault returns element zero or default(T) when
 * empty.
 */
using System;

namespace PDFShared.Classes
{
    internal static class StructHelper
    {
        internal static bool IsNotNullOrEmpty<T>(this T[] value)
        {
            if (value is null)
            {
                throw new ArgumentNullException();
            }

            return value.Length > 0;
        }

        internal static T FirstOrDefault<T>(T[] value)
        {
            if (value is null)
            {
                throw new ArgumentNullException();
            }

            return value.Length > 0 ? value[0] : default;
        }
    }
}
