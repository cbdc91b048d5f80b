/*
 * Holds watermark choices as plain mutable properties with preset defaults. Static helpers supply
 * a localized label for each placement mode and the fixed choice lists for font size and rotation.
 * Setters store values as given, with no range checks, so any code that reads these settings must
 * cope with whatever number a caller assigns.
 */
using System.Collections.Generic;

namespace PDFShared.Classes
{
    public class WatermarkSettings
    {
        public enum PositionTypes
        {
            Center,
            TileAcrossPage
        }

        /// <summary>
        /// There is no initializer, so a new instance starts at Center, the enum's zero value.
        /// </summary>
        private PositionTypes _position;
        private string _text = StringTable.Get(-839644522);
        private string _fontFamily = StringTable.Get(-839588759);
        /// <summary>
        /// The default size of 72 and the default rotation of -45 are both entries in the lists
        /// from GetAvailableFontSizes and GetAvailableRotations, so a fresh instance matches an
        /// item in each list.
        /// </summary>
        private float _fontSize = 72;
        private bool _bold = true;
        /// <summary>
        /// The three colour components all start at 200, and nothing here limits them to 0 to 255.
        /// </summary>
        private int _textColorR = 200;
        private int _textColorG = 200;
        private int _textColorB = 200;
        private float _opacity = 0.3f;
        private float _rotation = -45;

        private int _tileSpacingX = 200;
        private int _tileSpacingY = 200;

        public WatermarkSettings()
        {
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public string FontFamily
        {
            get { return _fontFamily; }
            set { _fontFamily = value; }
        }

        public float FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        public bool Bold
        {
            get { return _bold; }
            set { _bold = value; }
        }

        public int TextColorR
        {
            get { return _textColorR; }
            set { _textColorR = value; }
        }

        public int TextColorG
        {
            get { return _textColorG; }
            set { _textColorG = value; }
        }

        public int TextColorB
        {
            get { return _textColorB; }
            set { _textColorB = value; }
        }

        public float Opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        public float Rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }

        public PositionTypes Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public int TileSpacingX
        {
            get { return _tileSpacingX; }
            set { _tileSpacingX = value; }
        }

        public int TileSpacingY
        {
            get { return _tileSpacingY; }
            set { _tileSpacingY = value; }
        }

        /// <summary>
        /// A value outside the two declared members, such as an integer cast to PositionTypes,
        /// reaches the default branch and gives an empty string.
        /// </summary>
        public static string GetPositionDescription(PositionTypes position)
        {
            switch (position)
            {
                case PositionTypes.Center:
                    return SharedGlobalStrings.WatermarkSettings_Center;
                case PositionTypes.TileAcrossPage:
                    return SharedGlobalStrings.WatermarkSettings_TileAcrossPage;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Each call builds a new list, so a caller may sort or change it without affecting later
        /// callers.
        /// </summary>
        public static List<float> GetAvailableFontSizes()
        {
            return new List<float> { 24, 36, 48, 60, 72, 84, 96, 120, 144 };
        }

        public static List<float> GetAvailableRotations()
        {
            // The order is 0, then the negative angles, then the positive ones, and callers get
            // that order as is.
            return new List<float> { 0, -15, -30, -45, -60, -90, 15, 30, 45, 60, 90 };
        }
    }
}
