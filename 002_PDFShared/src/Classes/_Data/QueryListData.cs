using System.Collections.Generic;
using PDFShared.Interfaces;

namespace PDFShared.Classes._Data
{
  /// <summary>
  /// List query: document text is matched against list entries split by Delimiter, either typed in
  /// (Static) or read from a file (Dynamic).
  /// </summary>
  public class QueryListData : IQueryData
  {
    public enum ListTypes
    {
      Static,

      /// <summary>
      /// For Dynamic, ListText holds the file rather than the entries themselves.
      /// </summary>
      Dynamic // Datei
    }

    private ListTypes _listType    = ListTypes.Static;

    private bool    _allowEmptyQueryResult     = false;
    private bool    _searchWholeWords          = false;
    /// <summary>
    /// The default delimiter and the default list are built from the same packed separator, so the
    /// two defaults split consistently. Changing one without the other breaks the default list.
    /// </summary>
    private string  _delimiter                 = ";";
    /// <summary>
    /// Default list contains the long and the short company name, so a new query finds either form
    /// without configuration.
    /// </summary>
    private string _listText                  = $"{SharedGlobalStrings.LangerFirmenname}{";"}{SharedGlobalStrings.AbgekürzterFirmenname}";
    private string _listTextIfNoMatch         = string.Empty;
    private string _listName                  = string.Empty;
    /// <summary>
    /// On by default: when several entries match, the longest one wins, so a short name inside a
    /// longer one does not shadow it.
    /// </summary>
    private bool    _useLongestMatch          = true;
    /// <summary>
    /// Both limits default to 0, meaning no surrounding characters are ignored unless set.
    /// </summary>
    private int     _maxIgnoredLeadingChars;
    private int     _maxIgnoredTrailingChars;

    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    public QueryListData()
    {
    }

    /// <summary>
    /// Listentyp
    /// </summary>
    public ListTypes ListType
    {
      get
      {
        return this._listType;
      }
      set
      {
        this._listType = value;
      }
    }

    /// <summary>
    /// Trennzeichen für Listenelemente
    /// </summary>
    public string Delimiter
    {
      get
      {
        return this._delimiter;
      }
      set
      {
        this._delimiter = value;
      }
    }

    /// <summary>
    /// Liste / Datei
    /// </summary>
    public string ListText
    {
      get
      {
        return this._listText;
      }
      set
      {
        this._listText = value;
      }
    }

    /// <summary>
    /// Ergebnis wenn keine Übereinstimmung
    /// </summary>
    public string ListTextIfNoMatch
    {
      get
      {
        return this._listTextIfNoMatch;
      }
      set
      {
        this._listTextIfNoMatch = value;
      }
    }
    /// <summary>
    /// Name der Liste für die Sicherung
    /// </summary>
    public string ListName

    {
      get
      {
        return this._listName;
      }
      set
      {
        this._listName = value;
      }
    }
 
    
    /// <summary>
    /// true wenn kein Suchausdruck angegebeng wird und evaluiert werden soll, um ein leeres Ergebnis zu erzeugen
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
    /// <summary>
    /// true wenn ausschließlich ganze Wörter betrachtet werden sollen
    /// </summary>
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
    /// <summary>
    /// true wenn immer die längste Übereinstimmung aus Listenwerten und Dokumenttext verwendet werden soll
    /// </summary>
    public bool UseLongestMatch
     {
      get
      {
        return this._useLongestMatch;
      }
      set
      {
        this._useLongestMatch = value;
      }
    }
    /// <summary>
    /// maximal zu ignorierende führende Zeichen
    /// </summary>
    public int MaxIgnoredLeadingChars
    {
      get
      {
        return this._maxIgnoredLeadingChars;
      }
      set
      {
        this._maxIgnoredLeadingChars = value;
      }
    }
    /// <summary>
    /// maximal zu ignorierende abschließende Zeichen
    /// </summary>
    public int MaxIgnoredTrailingChars
    {
      get
      {
        return this._maxIgnoredTrailingChars;
      }
      set
      {
        this._maxIgnoredTrailingChars = value;
      }
    }

    /// <summary>
    /// Fixed order used for display; extend together with ListTypes when adding a type.
    /// </summary>
    public static IEnumerable<ListTypes> GetListTypesOrdered()
    {
      return new[] { ListTypes.Static, ListTypes.Dynamic };
    }

    /// <summary>
    /// Unknown values return an empty string instead of throwing.
    /// </summary>
    public static string GetTypesDescription(ListTypes listType)
    {
      switch (listType)
      {
        case ListTypes.Static:
          return SharedGlobalStrings.StatischeListe;
        case ListTypes.Dynamic:
          return SharedGlobalStrings.ListeAusDatei;
      }
      return string.Empty;
    }
  }
}
