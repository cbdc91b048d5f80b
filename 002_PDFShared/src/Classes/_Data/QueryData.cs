/*
 * Holds a two-part text query for document text, made of a term that must be contained with its
 * result value and a term that must not be contained with a fallback value.
 * QueryDataEvaluator.GetQueryResult passes both terms to Filter, one with Contains options and one
 * with DoesNotContain options. It returns the DC term with ValueDC only when Filter accepts both,
 * and otherwise an empty term with ValueDNC. All string settings start empty and both flags start
 * false.
 */
using System.Collections.Generic;
using PDFShared.Interfaces;

namespace PDFShared.Classes._Data
{
  public class QueryData : IQueryData
  {
    private string _searchTerm_DC = string.Empty;
    private string _searchTerm_DNC = string.Empty;
    private string _value_DC = string.Empty;
    private string _value_DNC = string.Empty;
    private bool _allowEmptyQueryResult = false;
    /// <summary>
    /// Copied into both FilterOptions in GetQueryResult, so it governs the contained and the
    /// not-contained check alike.
    /// </summary>
    private bool _searchWholeWords = false;

    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    public QueryData()
    {
    }

    /// <summary>
    /// Suchausdruck Dokument/Seite enthält
    /// </summary>
    public string SearchTermDC
    {
      get
      {
        return this._searchTerm_DC;
      }
      set
      {
        this._searchTerm_DC = value;
      }
    }

    /// <summary>
    /// Suchausdruck Dokument/Seite enthält nicht
    /// </summary>
    public string SearchTermDNC
    {
      get
      {
        return this._searchTerm_DNC;
      }
      set
      {
        this._searchTerm_DNC = value;
      }
    }

    /// <summary>
    /// Ergebnis wenn DC
    /// </summary>
    public string ValueDC
    {
      get
      {
        return this._value_DC;
      }
      set
      {
        this._value_DC = value;
      }
    }

    /// <summary>
    /// Ergebnis wenn nicht DNC
    /// </summary>
    public string ValueDNC
    {
      get
      {
        return this._value_DNC;
      }
      set
      {
        this._value_DNC = value;
      }
    }
    /// <summary>
    /// true wenn kein Suchausdruck angegeben wurde um ein leeres Ergebnis zu erzeuugen
    /// </summary>
    public bool AllowEmptyQueryResult
    {
      get
      {
        return this._allowEmptyQueryResult;
      }
      set
      {
        this._allowEmptyQueryResult = value;
      }
    }

    public bool SearchWholeWords
    {
      get 
      { 
        return this._searchWholeWords; 
      }
      set
      {
        this._searchWholeWords = value;
      }
    }
  }

  /// <summary>
  /// Auswertung der Abfragedaten
  /// </summary>
  public class QueryDataEvaluator 
  {
    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    public QueryDataEvaluator()
    {
    }

    /// <summary>
    /// The matches list always comes from the DC check, because that call runs first and must
    /// assign its out parameter.
    /// </summary>
    public static (string resultSearchTerm, string resultValue) GetQueryResult(QueryData queryData, string documentText, out List<string> matches)
    {
      // The two options differ only in their operator, and both set
      // EvaluateLeadingAndTrailingSpaces to true.
      FilterOptions filterOptionsDC = new FilterOptions { ComparisonOperator = Filter.ComparisonOperators.Contains, EvaluateLeadingAndTrailingSpaces = true, SearchWholeWord = queryData.SearchWholeWords };
      FilterOptions filterOptionsDNC = new FilterOptions { ComparisonOperator = Filter.ComparisonOperators.DoesNotContain, EvaluateLeadingAndTrailingSpaces = true, SearchWholeWord = queryData.SearchWholeWords };
      var ret = (resultSearchTerm: string.Empty, resultValue: string.Empty);

      // With the short-circuit operator, the DNC check runs only after the DC check passes, and
      // its matches are discarded.
      if (Filter.IsValidProperty(queryData.SearchTermDC, documentText, filterOptionsDC, out matches) &&
          Filter.IsValidProperty(queryData.SearchTermDNC, documentText, filterOptionsDNC, out _))
      {
        ret = (queryData.SearchTermDC, queryData.ValueDC);
        return ret;
      }
      // Any failed check ends here, so an empty first element shows that the DC branch was not
      // taken, and ValueDNC is returned even when it is empty.
      ret = (string.Empty, queryData.ValueDNC);
      return ret;
    }
  }
}
