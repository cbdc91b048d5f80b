namespace PDFShared.Interfaces
{
  /// <summary>
  /// A query of a data extraction rule: a text query (QueryData) or a list query (QueryListData).
  /// Callers tell the two apart by type.
  /// </summary>
  public interface IQueryData
  {
  }
}
