/*
 * Holds the editable settings for one PDF stamp as plain get/set properties with literal defaults.
 * It also nests enums for position, rendering style and built-in icon, and three static lookups
 * that turn an enum value into a display string from SharedGlobalStrings. No property checks or
 * reacts to another: each setter stores its value as given, so any combination is kept, including
 * out-of-range numbers or null strings.
 */
using System;
using System.Drawing;

namespace PDFShared.Classes
{
    /// <summary>
    /// Represents an object that contains configuration settings
    /// of a stamp that can be added to a PDF document
    /// </summary>
    public class StampSettings
    {
        /// <summary>
        /// Text is the only default not set by a field initializer; it is assigned from the shared
        /// string resources here, so a fresh instance never starts with null text.
        /// </summary>
        public StampSettings()
        {
            Text = SharedGlobalStrings.StampSettings_DefaultText;
        }

        /// <summary>
        /// Off by default, so a new stamp uses Text alone; StandardIcon keeps its own value
        /// whichever way this flag is set.
        /// </summary>
        bool _UseStandardIcon = false;

        /// <summary>
        /// Specifies if a standard icon should be added to the stamp.
        /// </summary>
        public bool UseStandardIcon
        {
            get { return _UseStandardIcon; }
            set { _UseStandardIcon = value; }
        }

        /// <summary>
        /// Defaults to Approved even while UseStandardIcon is false, so switching the flag on
        /// without choosing an icon gives Approved.
        /// </summary>
        StandardIcons _StandardIcon = StandardIcons.Approved;

        /// <summary>
        /// Specifies the standard icon that should be added to the stamp.
        /// </summary>
        public StandardIcons StandardIcon
        {
            get { return _StandardIcon; }
            set { _StandardIcon = value; }
        }


        /// <summary>
        /// No initializer: the constructor assigns it, and the setter accepts null or empty text
        /// without complaint.
        /// </summary>
        string _Text;

        /// <summary>
        /// Specifies the text that should be added to the stamp.
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set { _Text = value;  }
        }

        /// <summary>
        /// Repræsenterer een gruppe af konstanter, der specificerer 
        /// stemplets placering i forhold til siden
        /// </summary>
        public enum PositionTypes
        {
            TopLeft,
            TopCenter,
            TopRight,
            MiddleLeft,
            MiddleCenter,
            MiddleRight,
            BottomLeft,
            BottomCenter,
            BottomRight,
            Custom
        }


        /// <summary>
        /// Defaults to TopRight; changing it leaves CustomX and CustomY untouched, since each is
        /// stored separately.
        /// </summary>
        PositionTypes _Position = PositionTypes.TopRight;

        public PositionTypes Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        /// <summary>
        /// CustomY's initializer is the int literal 50, which converts implicitly to 50f, so both
        /// coordinates start equal; no bounds are applied, so negative or very large values are
        /// kept.
        /// </summary>
        float _CustomX = 50f;

        public float CustomX
        {
            get { return _CustomX; }
            set { _CustomX = value; }
        }

        float _CustomY = 50;

        public float CustomY
        {
            get { return _CustomY; }
            set { _CustomY = value; }
        }

        /// <summary>
        /// Width, Height and Margin are whole numbers (defaults 150, 50, 50) while the coordinates
        /// and Padding are floats; none is checked for zero or negative values.
        /// </summary>
        int _Width = 150;

        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }


        int _Height = 50;

        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        int _Margin = 50;

        public int Margin
        {
            get { return _Margin; }
            set { _Margin = value; }
        }

        /// <summary>
        /// The three text colour components default to 139, 0, 0; they are plain ints, so nothing
        /// here keeps them within 0 to 255.
        /// </summary>
        int _TextColorR = 139;
        public int TextColorR
        {
            get { return _TextColorR; }
            set { _TextColorR = value; }
        }

        int _TextColorG = 0;
        public int TextColorG
        {
            get { return _TextColorG; }
            set { _TextColorG = value; }
        }

        int _TextColorB = 0;
        public int TextColorB
        {
            get { return _TextColorB; }
            set { _TextColorB = value; }
        }


        /// <summary>
        /// Bordered is the first member and so the zero value of the enum, which matches the field
        /// default below: default(RenderingStyles) and a new instance agree.
        /// </summary>
        public enum RenderingStyles
        {
            Bordered,
            Plain,
            Highlight
        }

        RenderingStyles _RenderingStyle = RenderingStyles.Bordered;
        public RenderingStyles RenderingStyle
        {
            get { return _RenderingStyle; }
            set { _RenderingStyle = value; }
        }

        /// <summary>
        /// Stored as a family name only; whether that font exists is not checked here, and Bold and
        /// FontSize stay separate properties.
        /// </summary>
        string _FontFamily = "Comic Sans MS";
        public string FontFamily
        {
            get { return _FontFamily; }
            set { _FontFamily = value; }
        }


        /// <summary>
        /// Float point size, default 12; the setter accepts zero or negative sizes.
        /// </summary>
        float _FontSize = 12;
        public float FontSize
        {
            get { return _FontSize; }
            set { _FontSize = value; }
        }

        bool _Bold = false;
        public bool Bold
        {
            get { return _Bold; }
            set { _Bold = value; }
        }

        /// <summary>
        /// Background components default to 255, 255, 0 and, like the text colour, are unchecked
        /// ints.
        /// </summary>
        int _BackgroundColorR = 255;
        public int BackgroundColorR
        {
            get { return _BackgroundColorR; }
            set { _BackgroundColorR = value; }
        }

        int _BackgroundColorG = 255;
        public int BackgroundColorG
        {
            get { return _BackgroundColorG; }
            set { _BackgroundColorG = value; }
        }

        int _BackgroundColorB = 0;
        public int BackgroundColorB
        {
            get { return _BackgroundColorB; }
            set { _BackgroundColorB = value; }
        }

        /// <summary>
        /// Float default 2, kept independently of Margin; nothing here relates the two.
        /// </summary>
        float _Padding = 2;
        public float Padding
        {
            get { return _Padding; }
            set { _Padding = value; }
        }

        /// <summary>
        /// Represents a group of constants that specifies
        /// standard PDF-stamp icons for internal use
        /// </summary>
        public enum StandardIcons
        {
            /// <summary>
            /// Members take the implicit values 0 to 13 in this order, so Draft is the zero default
            /// and reordering changes the number each name maps to.
            /// </summary>
            Draft,
            Approved,
            Experimental,
            NotApproved,
            AsIs,
            Expired,
            NotForPublicRelease,
            Confidential,
            Final,
            Sold,
            Departmental,
            ForComment,
            TopSecret,
            ForPublicRelease
        }

        /// <summary>
        /// Returns a description of standard icons
        /// </summary>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static string GetStandardIconDescription(StandardIcons icon)
        {
            // Each of the fourteen members has its own case; a value outside the enum, such as
            // (StandardIcons)99, matches none and falls through to String.Empty.
            switch (icon)
            {
                case StampSettings.StandardIcons.Draft:
                    return SharedGlobalStrings.StampSettings_Draft;
                case StampSettings.StandardIcons.Approved:
                    return SharedGlobalStrings.StampSettings_Approved;
                case StampSettings.StandardIcons.Experimental:
                    return SharedGlobalStrings.StampSettings_Experimental;
                case StampSettings.StandardIcons.NotApproved:
                    return SharedGlobalStrings.StampSettings_NotApproved;
                case StampSettings.StandardIcons.AsIs:
                    return SharedGlobalStrings.StampSettings_AsIs;
                case StampSettings.StandardIcons.Expired:
                    return SharedGlobalStrings.StampSettings_Expired;
                case StampSettings.StandardIcons.NotForPublicRelease:
                    return SharedGlobalStrings.StampSettings_NotForPublicRelease;
                case StampSettings.StandardIcons.Confidential:
                    return SharedGlobalStrings.StampSettings_Confidential;
                case StampSettings.StandardIcons.Final:
                    return SharedGlobalStrings.StampSettings_Final;
                case StampSettings.StandardIcons.Sold:
                    return SharedGlobalStrings.StampSettings_Sold;
                case StampSettings.StandardIcons.Departmental:
                    return SharedGlobalStrings.StampSettings_Departmental;
                case StampSettings.StandardIcons.ForComment:
                    return SharedGlobalStrings.StampSettings_ForComment;
                case StampSettings.StandardIcons.TopSecret:
                    return SharedGlobalStrings.StampSettings_TopSecret;
                case StampSettings.StandardIcons.ForPublicRelease:
                    return SharedGlobalStrings.StampSettings_ForPublicRelease;
            }
            return String.Empty;
        }

        /// <summary>
        /// A known style returns its resource string; any other value, for example
        /// (RenderingStyles)5, returns String.Empty.
        /// </summary>
        public static string GetRenderingStyleDescription(RenderingStyles style)
        {
            switch (style)
            {
                case RenderingStyles.Bordered:
                    return SharedGlobalStrings.StampSettings_RenderingStyle_Bordered;
                case RenderingStyles.Plain:
                    return SharedGlobalStrings.StampSettings_RenderingStyle_Plain;
                case RenderingStyles.Highlight:
                    return SharedGlobalStrings.StampSettings_RenderingStyle_Highlight;
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns a description og positions
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public static string GetPositionDescription(PositionTypes position)
        {
            // All ten positions, Custom included, map to a resource string; an undefined value
            // like (PositionTypes)-1 returns String.Empty.
            switch (position)
            {
                case PositionTypes.TopLeft:
                    return SharedGlobalStrings.StampSettings_TopLeft;
                case PositionTypes.TopCenter:
                    return SharedGlobalStrings.StampSettings_TopCenter;
                case PositionTypes.TopRight:
                    return SharedGlobalStrings.StampSettings_TopRight;
                case PositionTypes.MiddleLeft:
                    return SharedGlobalStrings.StampSettings_MiddleLeft;
                case PositionTypes.MiddleCenter:
                    return SharedGlobalStrings.StampSettings_MiddleCenter;
                case PositionTypes.MiddleRight:
                    return SharedGlobalStrings.StampSettings_MiddleRight;
                case PositionTypes.BottomLeft:
                    return SharedGlobalStrings.StampSettings_BottomLeft;
                case PositionTypes.BottomCenter:
                    return SharedGlobalStrings.StampSettings_BottomCenter;
                case PositionTypes.BottomRight:
                    return SharedGlobalStrings.StampSettings_BottomRight;
                case PositionTypes.Custom:
                    return SharedGlobalStrings.StampSettings_Custom;
            }
            return String.Empty;
        }
    }
}
