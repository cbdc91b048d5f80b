// Description() of an enum value, as ReportTextHelper reads the placeholder delimiters: the value's
// DescriptionAttribute text, else its name.
using System;
using System.ComponentModel;
using System.Reflection;

public static class EnumDescriptionExtensions
{
    public static string Description(this Enum value)
    {
        return value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }
}
