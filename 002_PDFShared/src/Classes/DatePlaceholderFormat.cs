/*
 * Turns user date formats built from a fixed token set into property placeholders, .NET custom
 * format strings, and preview text. Tokenize splits a format into token parts and literal parts,
 * and every public method walks those parts. TryGetPlaceholders joins a family prefix and a token
 * suffix into a FileProperty name and wraps it as "</name>". GetRuleCustomFormat escapes the
 * literals so the result can go straight to DateTime.ToString.
 */
using PDFShared;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace PDFShared.Classes
{
  public static class DatePlaceholderFormat
  {
    /// <summary>
    /// IsValid rejects any format that contains one of these characters.
    /// </summary>
    public const string InvalidCharacters = @"<>{}%";

    public static readonly IReadOnlyList<string> BuiltInFormats = ["FileDateCreated", "FileDateModified"];
    /// <summary>
    /// Order matters because Tokenize takes the first match in this order. For example, "yyyy"
    /// becomes one year token rather than two "yy" tokens, and "dddd" becomes "ddd" followed by a
    /// literal "d".
    /// </summary>
    public static readonly IReadOnlyList<string> Tokens = ["yyyy", "yy", "MMMM", "ddd", "MM", "dd", "HH", "hh", "mm", "ss", "tt"];

    /// <summary>
    /// Each suffix is appended to a family prefix in GetFileProperty to form a FileProperty member
    /// name.
    /// </summary>
    private static readonly Dictionary<string, string> TokenPropertyNames = new(StringComparer.Ordinal) { ["yyyy"] = "FYear", ["yy"] = "FShortYear", ["MMMM"] = "FMonthName", ["ddd"] = "FDayName", ["MM"] = "FMonthNumberPadded", ["dd"] = "FDayNumberPadded", ["HH"] = "FHour24Padded", ["hh"] = "FHour12Padded", ["mm"] = "FMinutePadded", ["ss"] = "FSecondPadded", ["tt"] = "FAMPMFull" };
    private static readonly Dictionary<Families, string> FamilyPropertyPrefixes = new() { [Families.FileCreated] = "FFileCreated", [Families.FileModified] = "FFileModified", [Families.PDFCreated] = "FDocCreated", [Families.PDFModified] = "FDocModified", [Families.Today] = "FToday" };
    public static bool GetContainsInvalidCharacters(string format) => !string.IsNullOrEmpty(format) && format.IndexOfAny(InvalidCharacters.ToCharArray()) >= 0;

    public static bool GetContainsToken(string format) => Tokenize(format).Any(part => part.Item1 is not null);

    public static bool IsValid(string format) => !string.IsNullOrWhiteSpace(format) && !DatePlaceholderFormat.GetContainsInvalidCharacters(format) && Tokenize(format).Any(part => part.Item1 != null);

    /// <summary>
    /// For example, PDFCreated with "MM" parses "FDocCreatedFMonthNumberPadded". A family with no
    /// prefix entry throws KeyNotFoundException, and a combined name that is not a FileProperty
    /// member makes Enum.Parse throw.
    /// </summary>
    public static PropertyReader.FileProperty GetFileProperty(Families family, string token) => (PropertyReader.FileProperty)System.Enum.Parse(typeof(PropertyReader.FileProperty), FamilyPropertyPrefixes[family] + TokenPropertyNames[token]);

    public static bool TryGetPlaceholders(string format, Families family, out string placeholders)
    {
      placeholders = null;
      // The Rule family and invalid formats leave placeholders null and return false.
      if (family == Families.Rule || !IsValid(format))
        return false;
      var sb = new StringBuilder();
      foreach (var part in Tokenize(format))
        sb.Append(part.Item1 is null ? part.Item2 : "</" + GetFileProperty(family, part.Item1).ToString() + ">");
      placeholders = sb.ToString();
      return true;
    }

    public static string GetRuleCustomFormat(string format)
    {
      var sb = new StringBuilder();
      foreach (var part in Tokenize(format))
        if (part.Item1 is not null)
          sb.Append(part.Item1);
        else
        {
          foreach (var c in part.Item2)
          {
            // A backslash makes DateTime.ToString print the next character literally, so "dd.MM"
            // becomes "dd\.MM".
            if ("\"\\'.:;%/".IndexOf(c) >= 0)
              sb.Append('\\');
            sb.Append(c);
          }
        }
      return sb.ToString();
    }

    public static string GetExample(string format, DateTime value)
    {
      var sb = new StringBuilder();
      foreach (var part in Tokenize(format))
        sb.Append(part.Item1 is null ? part.Item2 : FormatToken(part.Item1, value));
      return sb.ToString();
    }

    public static string GetRuleExample(string format, DateTime value) => value.ToString(GetRuleCustomFormat(format), DateData.GetFormattingCulture(AppData.OriginalCulture));

    private static string FormatToken(string token, DateTime value)
    {
      switch (token)
      {
        case "yyyy":
          return value.Year.ToString();
        case "yy":
          var year = value.Year.ToString();
          // 2024 gives "24", and a one-digit year gives an empty string.
          return year.Length < 2 ? string.Empty : year.Substring(2);
        case "MMMM":
          return value.ToString("MMMM", AppData.OriginalCulture);
        case "ddd":
          return value.ToString("ddd", AppData.OriginalCulture);
        case "MM":
          return value.Month.ToString("00");
        case "dd":
          return value.Day.ToString("00");
        case "HH":
          return value.Hour.ToString("00");
        case "hh":
          // The hour and the AM/PM designator use the invariant culture, while month and day names
          // use AppData.OriginalCulture.
          return value.ToString("hh", CultureInfo.InvariantCulture);
        case "mm":
          return value.Minute.ToString("00");
        case "ss":
          return value.Second.ToString("00");
        case "tt":
          return value.ToString("tt", CultureInfo.InvariantCulture);
        default:
          return token;
      }
    }

    /// <summary>
    /// Each token part has Text null, and each literal part has Token null. Adjacent literal
    /// characters are merged into one part. A null or empty format yields no parts, so GetExample
    /// then returns an empty string.
    /// </summary>
    private static IEnumerable<(string? Token, string Text)> Tokenize(string format)
    {
      if (string.IsNullOrEmpty(format))
        yield break;
      StringBuilder buffer = new();
      var num = 0;
      while (num < format.Length)
      {
        // The ordinal comparison is case-sensitive, so "YYYY" stays literal text.
        string text = Tokens.FirstOrDefault(token => (num + token.Length <= format.Length) && string.CompareOrdinal(format, num, token, 0, token.Length) == 0);
        if (text is null)
        {
          buffer.Append(format[num]);
          num++;
        }
        else
        {
          if (buffer.Length > 0)
          {
            yield return (null, buffer.ToString());
            buffer.Clear();
          }
          yield return (text, null);
          num += text.Length;
        }
      }
      // This flushes any literal run left after the last token.
      if (buffer.Length <= 0)
        yield break;
      yield return (null, buffer.ToString());
    }

    /// <summary>
    /// Only FileCreated through Today have property prefixes. TryGetPlaceholders rejects Rule, and
    /// GetFileProperty throws for any other family without a prefix.
    /// </summary>
    public enum Families
    {
      Rule,
      FileCreated,
      FileModified,
      PDFCreated,
      PDFModified,
      Today,

      // The main program's editors and menus list these names.
      MailCreated,
      MailModified,
      OCR
    }
  }
}
