// Stand-in for FlexCel.Core: the cell text and cell format types the program's spreadsheet code calls. The
// workbook work is NPOI's (XlsFile, README). Only the members the program calls.
namespace FlexCel.Core
{
    public enum TExcelFileFormat
    {
        v2019,
    }

    // Values are the theme indexes of an .xlsx style.
    public enum TThemeColor
    {
        Dark1 = 1,
        Accent4 = 7,
    }

    [Flags]
    public enum TFlxFontStyles
    {
        Bold = 1,
    }

    public enum TFlxPatternStyle
    {
        Solid = 1,
    }

    public enum THFlxAlignment
    {
        center = 2,
    }

    public struct TExcelColor
    {
        internal TThemeColor? Theme;
        internal double Tint;

        public static TExcelColor Automatic => new TExcelColor();

        public static TExcelColor FromTheme(TThemeColor themeColor, double tint = 0d)
        {
            return new TExcelColor { Theme = themeColor, Tint = tint };
        }
    }

    public class TFlxFont
    {
        public TExcelColor Color { get; set; }
        public TFlxFontStyles Style { get; set; }
    }

    public class TFlxFillPattern
    {
        public TFlxPatternStyle Pattern { get; set; }
        public TExcelColor FgColor { get; set; }
        public TExcelColor BgColor { get; set; }
    }

    public class TFlxFormat
    {
        public TFlxFont Font { get; private set; } = new TFlxFont();
        public TFlxFillPattern FillPattern { get; private set; } = new TFlxFillPattern();
        public THFlxAlignment HAlignment { get; set; }
        public bool WrapText { get; set; }

        internal TFlxFormat Clone()
        {
            var copy = (TFlxFormat)MemberwiseClone();
            copy.Font = new TFlxFont { Color = Font.Color, Style = Font.Style };
            copy.FillPattern = new TFlxFillPattern { Pattern = FillPattern.Pattern, FgColor = FillPattern.FgColor, BgColor = FillPattern.BgColor };
            return copy;
        }
    }

    public class TRichString
    {
        private readonly string value;

        private TRichString(string value)
        {
            this.value = value ?? string.Empty;
        }

        public static implicit operator TRichString(string value)
        {
            return new TRichString(value);
        }

        public static explicit operator string(TRichString richString)
        {
            return richString?.value;
        }

        public string Replace(string oldValue, string newValue)
        {
            return value.Replace(oldValue, newValue);
        }

        public override string ToString()
        {
            return value;
        }
    }
}
