/*
 * Describes where data lies relative to a found keyword (Position) and what that position refers
 * to (Area). It also offers static lookups that turn either value into a display string. The
 * attributes hide the class from property grids and from editor member lists.
 */
using System.ComponentModel;

namespace PDFShared.Classes._Data;

[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
public class DataPosition
{
    #region internal Members und Enums

    public enum Areas
    {
        TextBlock,
        FirstVisibleCharacter
    }

    public enum Positions
    {
        Left,
        Right,
        Above,
        Below,
        KeywordArea
    }

    private Areas _area;
    /// <summary>
    /// Position starts as Right, while Area starts as TextBlock, the enum's zero value.
    /// </summary>
    private Positions _position = Positions.Right;

    #endregion internal Members und Enums
    #region Ctor

    public DataPosition()
    {
    }

    #endregion Ctor
    #region Properties

    /// <summary>
    /// Position, bezieht sich auf den Bereich des Schlüsselwortes.
    /// </summary>
    public Positions Position
    {
        get => _position;
        set => _position = value;
    }

    /// <summary>
    /// Bezug der Position bzw Area.
    /// </summary>
    public Areas Area
    {
        get => _area;
        set => _area = value;
    }

    #endregion Properties
    #region Static

    /// <summary>
    /// Gibt zu einem Positionswert einen unveränderlichen String zurück.
    /// </summary>
    /// <param name="position">Positions-Enumeration.</param>
    public static string GetPositionDescription( Positions position )
    {
        // Any value not listed here yields an empty string, as in GetAreaDescription.
        switch( position )
        {
            case Positions.Left:
                return SharedGlobalStrings.LinksDaneben;

            case Positions.Right:
                return SharedGlobalStrings.RechtsDaneben;

            case Positions.Above:
                return SharedGlobalStrings.Oberhalb;

            case Positions.Below:
                return SharedGlobalStrings.Unterhalb;

            case Positions.KeywordArea:
                return SharedGlobalStrings.BereichDerFundstelle;

            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Gibt zu einem Areawert einen unveränderlichen String zurück.
    /// </summary>
    /// <param name="area">Areas-Enumeration.</param>
    public static string GetAreaDescription( Areas area )
    {
        switch( area )
        {
            case Areas.TextBlock:
                return SharedGlobalStrings.Textblock;

            case Areas.FirstVisibleCharacter:
                return SharedGlobalStrings.ErstesZeichen;

            default:
                return string.Empty;
        }
    }

    #endregion
}
