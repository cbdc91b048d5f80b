/*
 * Builds lazily, and then caches, the text a log search runs against for one processed item and
 * its optional PDF info. On first use, EnsureBuilt joins the per-field values into one
 * newline-delimited string and records where each field starts and how long it is. GetSearchText
 * and GetSearchSpan then serve All, File and Folder from their own cached strings and cut every
 * other field out of the combined text. IsFor tells a caller whether a cached record still matches
 * a given PDF info and display type.
 */
namespace PDFShared.Classes;

using System;
using System.Globalization;
using System.Text;

/// <summary>Searchable text of one processed item, split into log search fields.</summary>
public sealed class ProcessedItemSearchRecord : ILogSearchSpanRecord
{
    private readonly ProcessedItem _processedItem;
    private readonly PDFInfo _pdfInfo;
    private readonly CultureInfo _displayCulture;
    private readonly ProcessedItem.ItemProcessType _displayType;
    /// <summary>
    /// Key of the current folder and file name taken at construction, so IsFor can detect that the
    /// file has since been moved or renamed.
    /// </summary>
    private readonly string _currentFileKey;
    private string? _allText;
    private string? _fileText;
    private string? _folderText;
    /// <summary>
    /// Offsets and lengths into _allText, indexed by the numeric value of LogSearchField; a field
    /// that EnsureBuilt never appends keeps zero for both and reads as empty.
    /// </summary>
    private int[]? _fieldStarts;
    private int[]? _fieldLengths;

    /// <summary>
    /// Array length for the offset tables; field indexes outside 0 up to this count minus one yield
    /// empty results.
    /// </summary>
    private static readonly int _fieldCount = Enum.GetValues(typeof(LogSearchField)).Length;

    public ProcessedItemSearchRecord(
        ProcessedItem processedItem,
        PDFInfo? pdfInfo,
        CultureInfo displayCulture,
        ProcessedItem.ItemProcessType displayType = ProcessedItem.ItemProcessType.Regular)
    {
        this._processedItem = processedItem ?? throw new ArgumentNullException(nameof(processedItem));
        this._pdfInfo = pdfInfo;
        // A null culture falls back to the current culture rather than failing.
        this._displayCulture = displayCulture ?? CultureInfo.CurrentCulture;
        this._displayType = displayType;
        this._currentFileKey = GetCurrentFileKey(pdfInfo);
    }

    /// <summary>
    /// True only for the same PDFInfo instance, the same display type and an unchanged current path
    /// key, so a record becomes stale once its file path changes.
    /// </summary>
    public bool IsFor(PDFInfo? pdfInfo, ProcessedItem.ItemProcessType displayType) => ReferenceEquals(this._pdfInfo, pdfInfo) && displayType == this._displayType && GetCurrentFileKey(pdfInfo) == this._currentFileKey;

    public string GetSearchText(LogSearchField field)
    {
        this.EnsureBuilt();
        return field switch
        {
            LogSearchField.All => this._allText!,
            LogSearchField.File => this._fileText!,
            LogSearchField.Folder => this._folderText!,
            _ => this.GetFieldSegment((int)field),
        };
    }

    /// <summary>Returns the searchable text of a field as a span.</summary>
    public ReadOnlySpan<char> GetSearchSpan(LogSearchField field)
    {
        this.EnsureBuilt();

        return field switch
        {
            LogSearchField.All => this._allText!.AsSpan(),
            LogSearchField.File => this._fileText!.AsSpan(),
            LogSearchField.Folder => this._folderText!.AsSpan(),
            _ => this.GetUnsegmentedFieldSpan((int)field),
        };
    }

    /// <summary>Returns one field's segment of the combined text as a string.</summary>
    private string GetFieldSegment(int fieldIndex)
    {
        // Guards casts of enum values that have no slot in the offset tables.
        if (fieldIndex < 0 || fieldIndex >= _fieldCount)
            return string.Empty;

        return this._allText!.Substring(this._fieldStarts![fieldIndex], this._fieldLengths![fieldIndex]);
    }

    /// <summary>Returns one field's segment of the combined text as a span.</summary>
    private ReadOnlySpan<char> GetUnsegmentedFieldSpan(int fieldIndex)
    {
        if (fieldIndex < 0 || fieldIndex >= _fieldCount)
            return ReadOnlySpan<char>.Empty;

        return this._allText!.AsSpan(this._fieldStarts![fieldIndex], this._fieldLengths![fieldIndex]);
    }

    /// <summary>
    /// A null PDF info gives an empty key, and a missing CurrentPath makes both parts null, so only
    /// the separator character remains.
    /// </summary>
    private static string GetCurrentFileKey(PDFInfo? pdfInfo) => pdfInfo is null ? string.Empty : pdfInfo.CurrentPath?.FolderPath + Char.ConvertFromUtf32(92) + pdfInfo.CurrentPath?.FileName;

    private void EnsureBuilt()
    {
        // _allText is assigned last in this method, so its being non-null means every other cached
        // field is already set.
        if (this._allText is not null)
            return;

        ProcessedItem item = this._processedItem;
        string originalFolderPath = this._pdfInfo?.OriginalPath?.FolderPath ?? string.Empty;
        string originalFileName = this._pdfInfo?.OriginalPath?.FileName ?? string.Empty;
        string currentFolderPath = this._pdfInfo?.CurrentPath?.FolderPath ?? string.Empty;
        string currentFileName = this._pdfInfo?.CurrentPath?.FileName ?? string.Empty;

        int[] starts = new int[_fieldCount];
        int[] lengths = new int[_fieldCount];
        StringBuilder builder = new StringBuilder(512);

        // Adds one field segment, delimited from the previous one by a newline.
        void AppendField(LogSearchField field, string? value)
        {
            // Every segment is delimited by a newline so queries cannot accidentally
            // match across adjacent fields.
            if (builder.Length > 0)
            {
                builder.Append('\n');
            }

            // For example, a profile named "Inv" takes start 0 and length 3, and the next field
            // then starts at 4, after the newline.
            starts[(int)field] = builder.Length;
            builder.Append(value ?? string.Empty);
            lengths[(int)field] = builder.Length - starts![(int)field];
        }

        // The profile name is searchable only when the item matched a profile and the document had
        // text.
        bool hasRecognizedProfile = !item.IsNoMatch && !item.HasNoText;
        AppendField(
            LogSearchField.Profile,
            hasRecognizedProfile ? item.ProfileName : string.Empty);
        AppendField(
            LogSearchField.Path,
            LogSearchText.CombineValues(
                LogSearchText.CombinePath(originalFolderPath, originalFileName),
                LogSearchText.CombinePath(currentFolderPath, currentFileName)));
        // Attachment names are joined with "; " into one segment.
        AppendField(
            LogSearchField.Attachment,
            this._pdfInfo?.Metadata?.AttachmentNames is not null
                ? string.Join("; ", this._pdfInfo.Metadata.AttachmentNames)
                : string.Empty);
        AppendField(
            LogSearchField.Status,
            GetStatusSearchText(item));
        AppendField(
            LogSearchField.Date,
            GetDateSearchText(item));
        AppendField(
            LogSearchField.Type,
            LogSearchText.GetProcessTypeText(item.ProcessType));

        // File and Folder combine the original and current values, outside the combined text, so
        // they have no offsets.
        this._fileText = LogSearchText.CombineValues(originalFileName, currentFileName);
        this._folderText = LogSearchText.CombineValues(originalFolderPath, currentFolderPath);
        this._fieldStarts = starts!;
        this._fieldLengths = lengths!;
        this._allText = builder.ToString();
    }

    private string GetStatusSearchText(ProcessedItem item)
    {
        StringBuilder builder = new StringBuilder();
        // Each part is passed as a delegate, so LogSearchText.AppendPart decides when or whether
        // to evaluate it.
        LogSearchText.AppendPart(builder, () => item.GetStatusCaption(false, this._displayType));
        LogSearchText.AppendPart(builder, () => item.GetStatusValues(this._pdfInfo, false, true, this._displayType));
        LogSearchText.AppendPart(builder, () => TaskData.GetProcessStatusText(item.GetProcessStatus()));

        // Runs of whitespace inside the joined status text are normalized before it is cached.
        return LogSearchText.NormalizeInternalWhitespace(builder.ToString());
    }

    private string GetDateSearchText(ProcessedItem item)
    {
        StringBuilder builder = new StringBuilder();
        // The processed date is always added, and the PDF dates only when PDF info exists.
        LogSearchText.AppendDate(builder, item.ProcessedDate, this._displayCulture, null);
        var metadata = this._pdfInfo?.Metadata;
        if (this._pdfInfo is not null)
        {
            if (metadata != null)
            {
                // The modification date needs metadata, while the creation date needs only the PDF
                // info.
                LogSearchText.AppendDate(builder, metadata.ModificationDate, this._displayCulture, null);
            }
            LogSearchText.AppendDate(builder, this._pdfInfo.DateCreated, this._displayCulture, null);
        }

        return builder.ToString();
    }
}
