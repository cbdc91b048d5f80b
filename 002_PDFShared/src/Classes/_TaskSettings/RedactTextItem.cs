/*
 * Holds one redaction rule's overlay settings: the rule id, the text drawn over the redacted area,
 * and separate R, G and B integers for the font colour and the fill colour.
 */
namespace PDFShared.Classes._TaskSettings
{
  public class RedactTextItem
  {
    int _ruleId;
    string _overlayText = string.Empty;
    /// <summary>
    /// Font channels start at 255 and fill channels at the int default of 0, so a rule with no
    /// colours set gets white text on a black fill; no setter clamps a value to the 0–255 range.
    /// </summary>
    int _fontColorR = 255;
    int _fontColorG = 255;
    int _fontColorB = 255;
    int _fillColorR;
    int _fillColorG;
    int _fillColorB;

    public RedactTextItem() { }

    public RedactTextItem(int ruleId) { RuleId = ruleId; }

    public int RuleId
    {
      get { return _ruleId; }
      set { _ruleId = value; }
    }

    public int FillColorR
    {
      get { return _fillColorR; }
      set { _fillColorR = value; }
    }
    public int FillColorG
    {
      get { return _fillColorG; }
      set { _fillColorG = value; }
    }
    public int FillColorB
    {
      get { return _fillColorB; }
      set { _fillColorB = value; }
    }

    public string OverlayText
    {
      get { return _overlayText; }
      set { _overlayText = value; }
    }

    public int FontColorR
    {
      get { return _fontColorR; }
      set { _fontColorR = value; }
    }
    public int FontColorG
    {
      get { return _fontColorG; }
      set { _fontColorG = value; }
    }
    public int FontColorB
    {
      get { return _fontColorB; }
      set { _fontColorB = value; }
    }
  }
}
