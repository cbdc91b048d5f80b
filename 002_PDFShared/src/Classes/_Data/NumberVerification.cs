/*
 * Holds one numeric check as a comparison operator plus two integer operands, and maps each
 * operator to a display text from SharedGlobalStrings. The class only stores these settings and
 * computes no comparison itself.
 */
namespace PDFShared.Classes._Data
{
  public class NumberVerification    
  {
    public enum ComparisonOperators
    {
      None,

      LowerThan,

      EqualTo,

      NotEqualTo, 

      GreaterThan,

      Between

    }

    /// <summary>
    /// Starts as None, the enum's first member, because the empty constructor never assigns it.
    /// </summary>
    private ComparisonOperators _operator;
    /// <summary>
    /// Both operands start at 0, and no code here checks their order or which operators use Value2.
    /// </summary>
    private int _value1;
    private int _value2;

    /// <summary>
    /// leerer Konstruktor
    /// </summary>
    public NumberVerification()
    {
    }

    /// <summary>
    /// Vergleichsoperator
    /// </summary>
    public ComparisonOperators Operator
    {
      get
      {
        return this._operator;
      }
      set
      {
        this._operator = value;
      }
    }

    /// <summary>
    /// Prüfwert 1
    /// </summary>
    public int Value1
    {
      get
      {
        return _value1;
      }
      set
      {
        _value1 = value;
      }
    }

    /// <summary>
    /// Prüfwert 2
    /// </summary>
    public int Value2
    {
      get
      {
        return _value2;
      }
      set
      {
        _value2 = value;
      }
    }

    /// <summary>
    /// Liefert den Operatornamen zum Operatortyp
    /// </summary>
    /// <param name="compOperator"></param>
    /// <returns></returns>
    public static string GetOperatorName(ComparisonOperators compOperator)
    {
      // Each of the six enum members gets its own text, with None mapping to
      // SharedGlobalStrings.NichtAusgewertet.
      switch (compOperator)
      {
        case NumberVerification.ComparisonOperators.None:
          return SharedGlobalStrings.NichtAusgewertet;

        case NumberVerification.ComparisonOperators.LowerThan:
          return SharedGlobalStrings.IstKleinerAls;

        case NumberVerification.ComparisonOperators.EqualTo:
          return SharedGlobalStrings.IstGleich;

        case NumberVerification.ComparisonOperators.NotEqualTo:
          return SharedGlobalStrings.IstUngleich;

        case NumberVerification.ComparisonOperators.GreaterThan:
          return SharedGlobalStrings.IstGrößerAls;

        case NumberVerification.ComparisonOperators.Between:
          return SharedGlobalStrings.LiegtZwischen;

        // Reached only when an integer outside the six members is cast to the enum, and the caller
        // then gets an empty string rather than an exception.
        default:
          return string.Empty;
      }
    }
	}
}
