/*
 * Turns one PDF's file name, parent folders, file timestamps, document metadata and a processing
 * date into short text values, chosen by the nested FileProperty enum. It also supplies a
 * localized label for each enum member. The constructor stores the PDFInfo and the processing date
 * and splits the parent folder path into a lookup indexed by level. SetCumulativeFlags can then
 * record, per date group, whether year and month outputs step back a month or a day.
 * GetPropertyValue finds those flags by matching the enum member's name against
 * DatePropertyPrefixes, formats the requested part, replaces invalid path characters and trims the
 * result. The substring variants take their numeric arguments from regex groups 2 and 3, and two
 * static helpers strip control characters and stray punctuation from text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace PDFShared.Classes;

/// <summary>
/// Each instance is bound to one PDFInfo and one processing date. Flags set through
/// SetCumulativeFlags stay in force for every later GetPropertyValue call on the same instance, so
/// set them before reading values.
/// </summary>
public class PropertyReader
{
    public const string cRegexForMarker = "<RegexFor>";
    public const string cRegexPatternMarker = "<RegexPattern>";
    public const string cRegexEndMarker = "<RegexEnd>";

    /// <summary>
    /// Reference date for every Todays* member. No clock is read, so every Todays* value from one
    /// instance is computed from the same moment, whenever the calls happen.
    /// </summary>
    private DateTime mProcessedDate;
    /// <summary>
    /// Source of the path, the file-system timestamps and the PDF metadata. It is the object passed
    /// to the constructor.
    /// </summary>
    private PDFInfo mPDFInfo;
    /// <summary>
    /// Key 1 holds the innermost folder of the file's path, key 2 the folder above it, and so on.
    /// Keys start at 1, so a level of 0 never resolves.
    /// </summary>
    private Dictionary<int, string> mParentFolderNames;
    /// <summary>
    /// Holds, per date-group prefix, the readPriorMonth and readPriorDay flags. Keys are compared
    /// ordinally, so a prefix must match an entry of DatePropertyPrefixes exactly, including case.
    /// A prefix with no entry behaves as if both flags were false.
    /// </summary>
    private readonly Dictionary<string, (bool readPriorMonth, bool readPriorDay)> mCumulativeFlagsByPrefix;

    /// <summary>
    /// The folder lookup is built once here, so a later change to the PDFInfo's path is not
    /// reflected in ParentFolderNameOfLevel results from this instance.
    /// </summary>
    public PropertyReader(PDFInfo pdfInfo, DateTime processedDate)
    {
        // The two assignments below replace these defaults with the constructor arguments. Only
        // the dictionary created here is kept as it is.
        mProcessedDate = DateTime.MinValue;
        mPDFInfo = new PDFInfo();
        mParentFolderNames = new Dictionary<int, string>();

        // Initialize flags dictionary (all false by default)
        mCumulativeFlagsByPrefix = new Dictionary<string, (bool readPriorMonth, bool readPriorDay)>(StringComparer.Ordinal);

        mPDFInfo = pdfInfo;
        mProcessedDate = processedDate;

        var i = 1;
        // Leading and trailing separators are trimmed and empty segments dropped, then the order
        // is reversed so the innermost folder comes first. With backslash as separator, a
        // FolderPath of Root\Docs\Inbox yields Inbox, Docs, Root.
        var parentFolderNames = mPDFInfo.CurrentPath.FolderPath.Trim(Path.DirectorySeparatorChar)
            .Split(Path.DirectorySeparatorChar, StringSplitOptions.RemoveEmptyEntries).Reverse().ToList();
        // The captured counter i advances once per folder inside ForEach, which assigns
        // consecutive keys 1, 2, 3. In the example above the keys are 1=Inbox, 2=Docs and 3=Root.
        parentFolderNames.ForEach(foldername => mParentFolderNames.Add(i++, foldername));
    }

    // Liste der Datums-Prefixe, bei denen die Checkboxen berücksichtigt werden
    public static readonly IReadOnlyList<string> DatePropertyPrefixes = new[]
    {
        "FileCreated",
        "FileModified",
        "PDFCreated",
        "PDFModified",
        "Todays"
    };

    /// <summary>
    /// Setzt die Voreinstellungen (Flags) der Checkboxen für ALLE Datums-Gruppen.
    /// </summary>
    public void SetCumulativeFlags(bool readPriorMonth, bool readPriorDay)
    {
        // Writes the same pair under every prefix and replaces any per-group values stored
        // earlier. To combine both overloads, call this one first and the single-group overload
        // afterwards.
        foreach (var prefix in DatePropertyPrefixes)
        {
            mCumulativeFlagsByPrefix[prefix] = (readPriorMonth, readPriorDay);
        }
    }

    /// <summary>
    /// Setzt die Voreinstellungen (Flags) für EINE spezifische Datums-Gruppe.
    /// </summary>
    public void SetCumulativeFlags(string datePropertyPrefix, bool readPriorMonth, bool readPriorDay)
    {
        // Any string is accepted as a key, but GetPropertyValue only looks up keys equal to an
        // entry of DatePropertyPrefixes. A later call for the same prefix replaces the earlier
        // pair.
        mCumulativeFlagsByPrefix[datePropertyPrefix] = (readPriorMonth, readPriorDay);
    }

    /// <summary>
    /// Returns an empty string for every member this switch has no case for, for example
    /// PathSeparatorStandard, the Splitting* members and every member from JobName on. Only the
    /// PartL, PartR and ParentFolderNameOfLevel cases read args.
    /// </summary>
    public string GetPropertyValue(FileProperty property, GroupCollection? args = null)
    {
        // Stays empty when no case matches, so unhandled members come back as an empty string
        // after the clean-up.
        var value = string.Empty;

        // Default: keine Verschiebung
        bool readPriorMonth = false;
        bool readPriorDay = false;

        // Suche den passenden Prefix für die aktuelle Eigenschaft
        var propName = property.ToString();
        // Flags are chosen by the enum member's name, so a date member picks up flags only if its
        // name starts with one of the prefixes. The loop stops at the first match. Non-date
        // members such as Author or PageCount match no prefix and keep both flags false.
        foreach (var prefix in DatePropertyPrefixes)
        {
            if (propName.StartsWith(prefix, StringComparison.Ordinal))
            {
                if (mCumulativeFlagsByPrefix.TryGetValue(prefix, out var flags))
                {
                    readPriorMonth = flags.readPriorMonth;
                    readPriorDay = flags.readPriorDay;
                }
                // Leaves the loop after the first matching prefix even when no flags were stored
                // for it, so both defaults stay false.
                break;
            }
        }

        // The five date groups follow the same rules. Year4, Year2, PriorYear4 and PriorYear2
        // apply the month shift and then the day shift. Month, MonthName and MonthNameAbbreviated
        // apply only the day shift. Day, Hour, Minute, Second, Hour12, AmPm, the PriorMonth family
        // and PriorDay ignore both flags.
        switch (property)
        {
            // Filename and parent folders
            case FileProperty.FileName:
                // Takes the name without its extension from the path helper of PDFInfo.
                value = mPDFInfo.CurrentPath.GetFileNameWithoutExtension();
                break;
            case FileProperty.FileNamePartL:
                // Start and length come from regex groups 2 and 3. When args is null the whole
                // name is returned.
                value = GetSubstringFromString(mPDFInfo.CurrentPath.GetFileNameWithoutExtension(), args);
                break;
            case FileProperty.FileNamePartR:
                // Same arguments as FileNamePartL, but positions are counted from the end of the
                // name.
                value = GetReverseSubstringFromString(mPDFInfo.CurrentPath.GetFileNameWithoutExtension(), args);
                break;
            case FileProperty.ParentFolderNameOfLevel:
                // The level number comes from regex group 2, and level 1 is the folder that
                // directly contains the file.
                value = GetParentFolderNameOfLevel(args);
                break;
            case FileProperty.ParentDirectory:
                // Returns the whole folder path, not a single folder name. Directory separators
                // are not among the characters Path.GetInvalidPathChars reports, so the clean-up
                // below keeps them.
                value = mPDFInfo.CurrentPath.FolderPath;
                break;

            // File Creation Date
            case FileProperty.FileCreatedYear4:
            {
                // The month shift runs before the day shift. Either flag can move the year back:
                // with readPriorMonth any January date yields the previous year, and with
                // readPriorDay only the first of January does.
                var data = mPDFInfo.DateCreated;
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                // Uses the default integer formatting of the current culture, without padding.
                value = data.Year.ToString();
            }
                break;
            case FileProperty.FileCreatedYear2:
            {
                var data = mPDFInfo.DateCreated;
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                // Drops the first two characters of the year text, so a four-digit year yields its
                // last two digits, such as 24 for 2024.
                value = data.Year.ToString().Substring(2);
            }
                break;
            case FileProperty.FileCreatedMonth:
            {
                // Only the day shift applies here. With readPriorDay the first of a month reports
                // the previous month; readPriorMonth does not change the month number.
                var data = mPDFInfo.DateCreated;
                if (readPriorDay) data = data.AddDays(-1);
                // The "00" format pads to two digits, so March gives 03.
                value = data.Month.ToString("00");
            }
                break;
            case FileProperty.FileCreatedMonthName:
            {
                var data = mPDFInfo.DateCreated;
                if (readPriorDay) data = data.AddDays(-1);
                // Month names are formatted with AppData.OriginalCulture rather than the thread's
                // current culture, so that culture decides the language of the result.
                value = data.ToString("MMMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.FileCreatedMonthNameAbbreviated:
            {
                var data = mPDFInfo.DateCreated;
                if (readPriorDay) data = data.AddDays(-1);
                // MMM gives the culture's abbreviated month name. The day shift works as it does
                // for the full name.
                value = data.ToString("MMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.FileCreatedDay:
                // Day and time parts ignore both flags and read the stored timestamp as it is.
                value = mPDFInfo.DateCreated.Day.ToString("00");
                break;
            case FileProperty.FileCreatedHour:
                value = mPDFInfo.DateCreated.Hour.ToString("00");
                break;
            case FileProperty.FileCreatedMinute:
                value = mPDFInfo.DateCreated.Minute.ToString("00");
                break;
            case FileProperty.FileCreatedSecond:
                value = mPDFInfo.DateCreated.Second.ToString("00");
                break;
            case FileProperty.FileCreatedHour12:
                // hh gives the 12-hour clock, padded to two digits from 01 to 12. Formatting with
                // InvariantCulture keeps the result independent of local settings.
                value = mPDFInfo.DateCreated.ToString("hh", CultureInfo.InvariantCulture);
                break;
            case FileProperty.FileCreatedAmPm:
                // tt with InvariantCulture yields AM or PM. Pair it with Hour12, because the
                // 24-hour Hour member carries no marker.
                value = mPDFInfo.DateCreated.ToString("tt", CultureInfo.InvariantCulture);
                break;

            // File Creation Date in the past
            case FileProperty.FileCreatedPriorYear4:
            {
                // Subtracts a whole year first, then applies the flags exactly as Year4 does. With
                // readPriorMonth set, a January date therefore ends up two years back.
                var data = mPDFInfo.DateCreated.AddYears(-1);
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString();
            }
                break;
            case FileProperty.FileCreatedPriorYear2:
            {
                var data = mPDFInfo.DateCreated.AddYears(-1);
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString().Substring(2);
            }
                break;
            case FileProperty.FileCreatedPriorMonth:
            {
                // Always steps back one calendar month and ignores both flags, so a January date
                // reports 12. AddMonths clamps the day, for example a 31st moved into a 30-day
                // month becomes the 30th, but the month shown is unaffected.
                var data = mPDFInfo.DateCreated;
                data = data.AddMonths(-1);
                value = data.Month.ToString("00");
            }
                break;
            case FileProperty.FileCreatedPriorMonthName:
            {
                var data = mPDFInfo.DateCreated;
                data = data.AddMonths(-1);
                // Full month name of the previous month, in AppData.OriginalCulture and regardless
                // of the flags.
                value = data.ToString("MMMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.FileCreatedPriorMonthNameAbbreviated:
            {
                var data = mPDFInfo.DateCreated;
                data = data.AddMonths(-1);
                value = data.ToString("MMM", AppData.OriginalCulture);
            }
                break;
            // File Creation Date YESTERDAY only
            case FileProperty.FileCreatedPriorDay:
                // Day number of the previous calendar day, independent of the flags. On the first
                // of a month this gives the last day of the preceding month, such as 31, 30 or 28.
                value = mPDFInfo.DateCreated.AddDays(-1).Day.ToString("00");
                break;

            // File Modified Date
            case FileProperty.FileModifiedYear4:
            {
                // The file-modified group repeats the creation-date rules on DateModified, with
                // the flags stored under the FileModified prefix.
                var data = mPDFInfo.DateModified;
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString();
            }
                break;
            case FileProperty.FileModifiedYear2:
            {
                var data = mPDFInfo.DateModified;
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString().Substring(2);
            }
                break;
            case FileProperty.FileModifiedMonth:
            {
                var data = mPDFInfo.DateModified;
                // Only readPriorDay is honoured for the month number, exactly as in the creation
                // group.
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Month.ToString("00");
            }
                break;
            case FileProperty.FileModifiedMonthName:
            {
                var data = mPDFInfo.DateModified;
                if (readPriorDay) data = data.AddDays(-1);
                value = data.ToString("MMMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.FileModifiedMonthNameAbbreviated:
            {
                var data = mPDFInfo.DateModified;
                if (readPriorDay) data = data.AddDays(-1);
                value = data.ToString("MMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.FileModifiedDay:
                // Day and time members of this group ignore both flags.
                value = mPDFInfo.DateModified.Day.ToString("00");
                break;
            case FileProperty.FileModifiedHour:
                value = mPDFInfo.DateModified.Hour.ToString("00");
                break;
            case FileProperty.FileModifiedMinute:
                value = mPDFInfo.DateModified.Minute.ToString("00");
                break;
            case FileProperty.FileModifiedSecond:
                value = mPDFInfo.DateModified.Second.ToString("00");
                break;
            case FileProperty.FileModifiedHour12:
                value = mPDFInfo.DateModified.ToString("hh", CultureInfo.InvariantCulture);
                break;
            case FileProperty.FileModifiedAmPm:
                value = mPDFInfo.DateModified.ToString("tt", CultureInfo.InvariantCulture);
                break;

            // File Modified Date in the past
            case FileProperty.FileModifiedPriorYear4:
            {
                // Subtracts a year first and then applies the flags. Without flags the result is
                // simply one year before the modification year.
                var data = mPDFInfo.DateModified.AddYears(-1);
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString();
            }
                break;
            case FileProperty.FileModifiedPriorYear2:
            {
                var data = mPDFInfo.DateModified.AddYears(-1);
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString().Substring(2);
            }
                break;
            case FileProperty.FileModifiedPriorMonth:
            {
                var data = mPDFInfo.DateModified;
                // Always one month back, whatever the flags say.
                data = data.AddMonths(-1);
                value = data.Month.ToString("00");
            }
                break;
            case FileProperty.FileModifiedPriorMonthName:
            {
                var data = mPDFInfo.DateModified;
                data = data.AddMonths(-1);
                value = data.ToString("MMMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.FileModifiedPriorMonthNameAbbreviated:
            {
                var data = mPDFInfo.DateModified;
                data = data.AddMonths(-1);
                value = data.ToString("MMM", AppData.OriginalCulture);
            }
                break;
            // File Modification Date YESTERDAY only
            case FileProperty.FileModifiedPriorDay:
                // Previous calendar day of the modification date, rendered as a two-digit day
                // number.
                value = mPDFInfo.DateModified.AddDays(-1).Day.ToString("00");
                break;

            // PDF Properties
            case FileProperty.Author:
                // Metadata text is returned as stored. The only characters changed are those
                // reported by Path.GetInvalidPathChars, which the clean-up at the end replaces,
                // followed by a trim.
                value = mPDFInfo.Metadata.Author;
                break;
            case FileProperty.AuthorPartL:
                // Part of the author text taken from the start. The same argument rules apply to
                // every PartL member.
                value = GetSubstringFromString(mPDFInfo.Metadata.Author, args);
                break;
            case FileProperty.AuthorPartR:
                // Part of the author text counted from the end. The same argument rules apply to
                // every PartR member.
                value = GetReverseSubstringFromString(mPDFInfo.Metadata.Author, args);
                break;
            case FileProperty.Title:
                value = mPDFInfo.Metadata.Title;
                break;
            case FileProperty.TitlePartL:
                value = GetSubstringFromString(mPDFInfo.Metadata.Title, args);
                break;
            case FileProperty.TitlePartR:
                value = GetReverseSubstringFromString(mPDFInfo.Metadata.Title, args);
                break;
            case FileProperty.Subject:
                value = mPDFInfo.Metadata.Subject;
                break;
            case FileProperty.SubjectPartL:
                value = GetSubstringFromString(mPDFInfo.Metadata.Subject, args);
                break;
            case FileProperty.SubjectPartR:
                value = GetReverseSubstringFromString(mPDFInfo.Metadata.Subject, args);
                break;
            case FileProperty.Keywords:
                value = mPDFInfo.Metadata.Keywords;
                break;
            case FileProperty.KeywordsPartL:
                value = GetSubstringFromString(mPDFInfo.Metadata.Keywords, args);
                break;
            case FileProperty.KeywordsPartR:
                value = GetReverseSubstringFromString(mPDFInfo.Metadata.Keywords, args);
                break;
            case FileProperty.Creator:
                value = mPDFInfo.Metadata.Creator;
                break;
            case FileProperty.CreatorPartL:
                value = GetSubstringFromString(mPDFInfo.Metadata.Creator, args);
                break;
            case FileProperty.CreatorPartR:
                value = GetReverseSubstringFromString(mPDFInfo.Metadata.Creator, args);
                break;
            case FileProperty.Producer:
                value = mPDFInfo.Metadata.Producer;
                break;
            case FileProperty.ProducerPartL:
                value = GetSubstringFromString(mPDFInfo.Metadata.Producer, args);
                break;
            case FileProperty.ProducerPartR:
                value = GetReverseSubstringFromString(mPDFInfo.Metadata.Producer, args);
                break;
            // Uses the default integer formatting, without padding.
            case FileProperty.PageCount:
                value = mPDFInfo.Metadata.PageCount.ToString();
                break;
            case FileProperty.PageWithInch:
                // Width and height text come straight from the metadata helpers; this class
                // applies no rounding or unit conversion.
                value = mPDFInfo.Metadata.GetShortPageWithInInch();
                break;
            case FileProperty.PageHeightInch:
                value = mPDFInfo.Metadata.GetShortPageHeightInInch();
                break;
            // PDF Creation Date
            case FileProperty.PDFCreatedYear4:
            {
                // Reads the creation date stored in the PDF metadata rather than the file-system
                // timestamp, with the flags stored under the PDFCreated prefix.
                var data = mPDFInfo.Metadata.CreationDate;
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString();
            }
                break;
            case FileProperty.PDFCreatedYear2:
            {
                var data = mPDFInfo.Metadata.CreationDate;
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString().Substring(2);
            }
                break;
            case FileProperty.PDFCreatedMonth:
            {
                var data = mPDFInfo.Metadata.CreationDate;
                // Only the day shift applies, the same as for the file-system groups.
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Month.ToString("00");
            }
                break;
            case FileProperty.PDFCreatedMonthName:
            {
                var data = mPDFInfo.Metadata.CreationDate;
                if (readPriorDay) data = data.AddDays(-1);
                value = data.ToString("MMMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.PDFCreatedMonthNameAbbreviated:
            {
                var data = mPDFInfo.Metadata.CreationDate;
                if (readPriorDay) data = data.AddDays(-1);
                value = data.ToString("MMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.PDFCreatedDay:
                // No flags apply to the day and time parts of the metadata date.
                value = mPDFInfo.Metadata.CreationDate.Day.ToString("00");
                break;
            case FileProperty.PDFCreatedHour:
                value = mPDFInfo.Metadata.CreationDate.Hour.ToString("00");
                break;
            case FileProperty.PDFCreatedMinute:
                value = mPDFInfo.Metadata.CreationDate.Minute.ToString("00");
                break;
            case FileProperty.PDFCreatedSecond:
                value = mPDFInfo.Metadata.CreationDate.Second.ToString("00");
                break;
            case FileProperty.PDFCreatedHour12:
                value = mPDFInfo.Metadata.CreationDate.ToString("hh", CultureInfo.InvariantCulture);
                break;
            case FileProperty.PDFCreatedAmPm:
                value = mPDFInfo.Metadata.CreationDate.ToString("tt", CultureInfo.InvariantCulture);
                break;

            // PDFCreatedDate in the past
            case FileProperty.PDFCreatedPriorYear4:
            {
                // Goes one year back and then applies any month and day shifts stored for
                // PDFCreated.
                var data = mPDFInfo.Metadata.CreationDate.AddYears(-1);
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString();
            }
                break;
            case FileProperty.PDFCreatedPriorYear2:
            {
                var data = mPDFInfo.Metadata.CreationDate.AddYears(-1);
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString().Substring(2);
            }
                break;
            case FileProperty.PDFCreatedPriorMonth:
            {
                var data = mPDFInfo.Metadata.CreationDate;
                // Steps back one month and ignores the flags, so a January date gives 12.
                data = data.AddMonths(-1);
                value = data.Month.ToString("00");
            }
                break;
            case FileProperty.PDFCreatedPriorMonthName:
            {
                var data = mPDFInfo.Metadata.CreationDate;
                data = data.AddMonths(-1);
                value = data.ToString("MMMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.PDFCreatedPriorMonthNameAbbreviated:
            {
                var data = mPDFInfo.Metadata.CreationDate;
                data = data.AddMonths(-1);
                value = data.ToString("MMM", AppData.OriginalCulture);
            }
                break;
            // PDFCreatedDate YESTERDAY only
            case FileProperty.PDFCreatedPriorDay:
                // Previous calendar day of the metadata creation date, independent of the flags.
                value = mPDFInfo.Metadata.CreationDate.AddDays(-1).Day.ToString("00");
                break;

            // PDF Modified Date
            case FileProperty.PDFModifiedYear4:
            {
                // Uses the PDF metadata modification date, with the flags stored under the
                // PDFModified prefix.
                var data = mPDFInfo.Metadata.ModificationDate;
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString();
            }
                break;
            case FileProperty.PDFModifiedYear2:
            {
                var data = mPDFInfo.Metadata.ModificationDate;
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString().Substring(2);
            }
                break;
            case FileProperty.PDFModifiedMonth:
            {
                var data = mPDFInfo.Metadata.ModificationDate;
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Month.ToString("00");
            }
                break;
            case FileProperty.PDFModifiedMonthName:
            {
                var data = mPDFInfo.Metadata.ModificationDate;
                if (readPriorDay) data = data.AddDays(-1);
                value = data.ToString("MMMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.PDFModifiedMonthNameAbbreviated:
            {
                var data = mPDFInfo.Metadata.ModificationDate;
                if (readPriorDay) data = data.AddDays(-1);
                value = data.ToString("MMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.PDFModifiedDay:
                // The day and time parts ignore the flags here as well.
                value = mPDFInfo.Metadata.ModificationDate.Day.ToString("00");
                break;
            case FileProperty.PDFModifiedHour:
                value = mPDFInfo.Metadata.ModificationDate.Hour.ToString("00");
                break;
            case FileProperty.PDFModifiedMinute:
                value = mPDFInfo.Metadata.ModificationDate.Minute.ToString("00");
                break;
            case FileProperty.PDFModifiedSecond:
                value = mPDFInfo.Metadata.ModificationDate.Second.ToString("00");
                break;
            case FileProperty.PDFModifiedHour12:
                value = mPDFInfo.Metadata.ModificationDate.ToString("hh", CultureInfo.InvariantCulture);
                break;
            case FileProperty.PDFModifiedAmPm:
                value = mPDFInfo.Metadata.ModificationDate.ToString("tt", CultureInfo.InvariantCulture);
                break;

            // PDF Modified Date in the past
            case FileProperty.PDFModifiedPriorYear4:
            {
                // One year back first, then the PDFModified flags apply in month-then-day order.
                var data = mPDFInfo.Metadata.ModificationDate.AddYears(-1);
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString();
            }
                break;
            case FileProperty.PDFModifiedPriorYear2:
            {
                var data = mPDFInfo.Metadata.ModificationDate.AddYears(-1);
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString().Substring(2);
            }
                break;
            case FileProperty.PDFModifiedPriorMonth:
            {
                var data = mPDFInfo.Metadata.ModificationDate;
                // Always one month back; the flags are not read.
                data = data.AddMonths(-1);
                value = data.Month.ToString("00");
            }
                break;
            case FileProperty.PDFModifiedPriorMonthName:
            {
                var data = mPDFInfo.Metadata.ModificationDate;
                data = data.AddMonths(-1);
                value = data.ToString("MMMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.PDFModifiedPriorMonthNameAbbreviated:
            {
                var data = mPDFInfo.Metadata.ModificationDate;
                data = data.AddMonths(-1);
                value = data.ToString("MMM", AppData.OriginalCulture);
            }
                break;
            // PDFModifiedDate YESTERDAY only
            case FileProperty.PDFModifiedPriorDay:
                // Previous calendar day of the metadata modification date.
                value = mPDFInfo.Metadata.ModificationDate.AddDays(-1).Day.ToString("00");
                break;

            // Today's Date
            case FileProperty.TodaysYear4:
            {
                // Todays* members read the processing date passed to the constructor, not the
                // clock. The flags stored under the Todays prefix apply by the same rules as in
                // the other groups.
                var data = mProcessedDate;
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString();
            }
                break;
            case FileProperty.TodaysYear2:
            {
                var data = mProcessedDate;
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString().Substring(2);
            }
                break;
            case FileProperty.TodaysMonth:
            {
                var data = mProcessedDate;
                // Only readPriorDay moves the month: the first of a month yields the previous
                // month's number.
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Month.ToString("00");
            }
                break;
            case FileProperty.TodaysMonthName:
            {
                var data = mProcessedDate;
                if (readPriorDay) data = data.AddDays(-1);
                value = data.ToString("MMMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.TodaysMonthNameAbbreviated:
            {
                var data = mProcessedDate;
                if (readPriorDay) data = data.AddDays(-1);
                value = data.ToString("MMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.TodaysDay:
                // The day and time parts of the processing date ignore both flags.
                value = mProcessedDate.Day.ToString("00");
                break;
            case FileProperty.TodaysHour:
                value = mProcessedDate.Hour.ToString("00");
                break;
            case FileProperty.TodaysMinute:
                value = mProcessedDate.Minute.ToString("00");
                break;
            case FileProperty.TodaysSecond:
                value = mProcessedDate.Second.ToString("00");
                break;
            case FileProperty.TodaysHour12:
                // 12-hour clock of the processing date, padded to two digits and independent of
                // culture.
                value = mProcessedDate.ToString("hh", CultureInfo.InvariantCulture);
                break;
            case FileProperty.TodaysAmPm:
                value = mProcessedDate.ToString("tt", CultureInfo.InvariantCulture);
                break;

            // Today's Date in the past
            case FileProperty.TodaysPriorYear4:
            {
                // One year before the processing date, then the Todays flags apply.
                var data = mProcessedDate.AddYears(-1);
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString();
            }
                break;
            case FileProperty.TodaysPriorYear2:
            {
                var data = mProcessedDate.AddYears(-1);
                if (readPriorMonth) data = data.AddMonths(-1);
                if (readPriorDay) data = data.AddDays(-1);
                value = data.Year.ToString().Substring(2);
            }
                break;
            case FileProperty.TodaysPriorMonth:
            {
                var data = mProcessedDate;
                // One month before the processing date, whatever the flags say. AddMonths clamps
                // the day, which does not affect the month number.
                data = data.AddMonths(-1);
                value = data.Month.ToString("00");
            }
                break;
            case FileProperty.TodaysPriorMonthName:
            {
                var data = mProcessedDate;
                data = data.AddMonths(-1);
                value = data.ToString("MMMM", AppData.OriginalCulture);
            }
                break;
            case FileProperty.TodaysPriorMonthNameAbbreviated:
            {
                var data = mProcessedDate;
                data = data.AddMonths(-1);
                value = data.ToString("MMM", AppData.OriginalCulture);
            }
                break;
            // TodaysDate YESTERDAY only
            case FileProperty.TodaysPriorDay:
                // Day number of the day before the processing date.
                value = mProcessedDate.AddDays(-1).Day.ToString("00");
                break;

            // WindowsUserName
            case FileProperty.WindowsUserName:
                // Read at call time, and the only value here that does not come from the PDFInfo
                // or the processing date.
                value = System.Environment.UserName;
                break;
                
        }

        // Clean up
        foreach (var c in Path.GetInvalidPathChars())
            value = value.Replace(c, '-');

        // Characters from Path.GetInvalidPathChars are replaced with '-' just above, before this
        // trim. Surrounding whitespace is therefore removed, but a '-' produced at either end
        // stays.
        return value.Trim();
    }

    /// <summary>
    /// Ignores both arguments and returns an empty string for every input.
    /// </summary>
    public string GetCustomPropertyValue(string customProperty, GroupCollection? args = null)
    {
        return string.Empty; ;
    }

    /// <summary>
    /// Reads only regex group 2. A group index beyond the collection yields an unsuccessful group
    /// with empty text, and TryParse sets the result to 0 for empty or non-numeric text, so every
    /// such case ends as 0.
    /// </summary>
    private int GetArgumentValue(GroupCollection? argc)
    {
        var result = 0;

        // The null-conditional access skips parsing when no groups were passed, leaving 0.
        if (argc?[2] != null)
            int.TryParse(argc[2].ToString(), out result);

        return result;
    }

    /// <summary>
    /// Both values default to 0, and 0 also means "not given". An explicit 0, a missing group and
    /// unparsable text therefore cannot be told apart by the callers.
    /// </summary>
    private Tuple<int, int> GetTwoArgumentValues(GroupCollection? argc)
    {
        var first = 0;
        var second = 0;

        if (argc == null)
            return Tuple.Create(0, 0);

        // Group 2 is the first value, the start or count used by the substring helpers.
        if (argc[2] != null)
            int.TryParse(argc[2].ToString(), out first);

        // Group 3 is the second value, the length used by the substring helpers.
        if (argc[3] != null)
            int.TryParse(argc[3].ToString(), out second);

        return Tuple.Create(first, second);
    }

    /// <summary>
    /// Selects a slice counted from the start of the text. Which value means what depends on which
    /// of the two arguments are non-zero, and the clamps at the end keep Substring within the text.
    /// </summary>
    private string GetSubstringFromString(string value, GroupCollection? argc)
    {
        var index = 0;
        var length = 0;
        // The values are read before the null check; when args is null they are both 0 and unused.
        var values = GetTwoArgumentValues(argc);

        // Invalid argument
        if (argc == null)
            return value;

        // both arguments are set
        if (values.Item1 != 0 && values.Item2 != 0)
        {
            // The first value is a zero-based start and the second a length. For "Invoice_4711", 2
            // and 3 give "voi".
            index = values.Item1;
            length = values.Item2;
        }
        // no start position given
        else if (values.Item1 == 0)
        {
            // With start 0, the second value alone is the length, so 0 and 4 give "Invo". When
            // both values are 0 the length is 0 and the result is empty.
            index = 0;
            length = values.Item2;
        }
        // no length given
        else
        {
            index = values.Item1;
            // A length of 0 means "to the end": start 8 on "Invoice_4711" gives "4711". A negative
            // start makes this length exceed the text, and the clamps below reduce it to the whole
            // string.
            length = value.Length - index;
        }

        // Zwingende Begrenzung durchführen
        if (index < 0)
            index = 0;

        // A start past the end becomes the end, which then yields an empty string. For example,
        // start 20 on a 12-character value gives "".
        if (index > value.Length)
            index = value.Length;

        // The length is cut to what remains after the start, and a negative requested length
        // becomes 0.
        if (index + length > value.Length)
            length = value.Length - index;

        if (length < 0)
            length = 0;

        // After the clamps the start lies between 0 and the text length and the length fits after
        // it, so Substring stays in range for any numeric arguments.
        return value.Substring(index, length);
    }

    /// <summary>
    /// Mirror of GetSubstringFromString: positions are counted back from the end of the text, and
    /// the same clamps keep Substring in range.
    /// </summary>
    private string GetReverseSubstringFromString(string value, GroupCollection? argc)
    {
        var index = 0;
        var length = 0;
        var values = GetTwoArgumentValues(argc);

        // Invalid argument
        if (argc == null)
            return value;

        // both arguments are set
        if (values.Item1 != 0 && values.Item2 != 0)
        {
            // The first value counts back from the end to the start position, and the second is
            // the length read forward. On "Invoice_4711", 4 and 2 give index 8 and "47".
            index = value.Length - values.Item1;
            length = values.Item2;
        }
        // no start position given
        else if (values.Item1 == 0)
        {
            // Start 0 means "the last N characters", N being the second value, so 0 and 4 give
            // "4711". When both values are 0 the index is the text length and the result is empty.
            index = value.Length - values.Item2;
            length = values.Item2;
        }
        // no length given
        else
        {
            // A length of 0 means "the last N characters", N being the first value, so 4 and 0
            // also give "4711". A count longer than the text gives a negative index, which is
            // clamped to 0, so the whole value is returned.
            index = value.Length - values.Item1;
            length = values.Item1;
        }

        // Zwingende Begrenzung durchführen
        if (index < 0)
            index = 0;

        if (index > value.Length)
            index = value.Length;

        if (index + length > value.Length)
            length = value.Length - index;

        if (length < 0)
            length = 0;

        // Same clamps as the forward helper, so Substring stays within bounds here too.
        return value.Substring(index, length);
    }

    /// <summary>
    /// Returns an empty string for level 0, a missing or non-numeric group, or a level deeper than
    /// the path. With the path Root\Docs\Inbox, level 2 gives Docs.
    /// </summary>
    private string GetParentFolderNameOfLevel(GroupCollection? argc)
    {
        var name = string.Empty;
        var index = GetArgumentValue(argc);

        // ContainsKey guards the lookup, so an unknown level never throws. The null-coalescing
        // operator turns a null entry into an empty string before trimming.
        if (mParentFolderNames.ContainsKey(index))
            name = (mParentFolderNames[index] ?? string.Empty).Trim();

        return name;
    }

    /// <summary>
    /// Removes every character below code 32, which covers tab, carriage return and line feed;
    /// characters from 32 up, including DEL, are kept. Null becomes an empty string.
    /// </summary>
    public static string RemoveControlCharacters(string value)
    {
        if (string.IsNullOrEmpty(value))
            return value ?? string.Empty;

        // Returns the same instance when there is nothing to remove, so no new string is built.
        if (!value.Any(c => c < 32))
            return value;

        return new string(value.Where(c => c >= 32).ToArray());
    }

    /// <summary>
    /// Null and empty input are returned unchanged, so null stays null here, unlike in
    /// RemoveControlCharacters.
    /// </summary>
    public static string GetPropertyWithoutInvalidCharacters(string property)
    {
        if (string.IsNullOrEmpty(property))
            return property;

        // Es werden auch Steuerzeichen wie Carriage Return und Line Feed entfernt, was hier häufig das Problem ist.
        // Solange der Dateiname den Text "(," enthält, wird der Text nicht entfernt, da der Standardname beim Kopieren (1),
        // Kopie_2., Sicherung(1), Backup_2. sonst verfälscht.
        var property2 = RemoveControlCharacters(property);

        // Checked after control characters are removed but before any punctuation is touched.
        var containsCopyMarker = property2.Contains("(,");

        // Remove invalid leading AND trailing characters from the property.
        foreach (var invChar in new[] {"_. ", "_.", "_,", ".,", "_ ", " .", "..", ",", "."} )
        {
            // Each pass of this loop drops only one character. A leading "_. " therefore loses
            // just its underscore, and the remaining ". " is handled by a later pattern. Pattern
            // order matters: the last two patterns, "," and ".", turn every remaining comma and
            // period in the text into a space.
            while (property2.StartsWith(invChar))
                property2 = property2.Substring(1);

            // Trailing removal also takes one character per pass, from the end, until the text no
            // longer ends with the pattern.
            while (property2.EndsWith(invChar))
                property2 = property2.Substring(0, property2.Length - 1);

            // Remove internal cases directly
            property2 = property2.Replace(invChar, " ");
        }

        // Replace the marker unless it was already part of the original text.
        while(!containsCopyMarker && property2.Contains("(,"))
            property2 = property2.Replace("(,", " ");

        // Traced for "_Report.v2,final.": the "," pass gives "_Report.v2 final.", and the "." pass
        // drops the trailing period and turns the inner one into a space, giving "_Report v2
        // final". The lone leading underscore stays because no pattern is just "_".
        return property2;
    }

    /// <summary>
    /// Returns localized labels from SharedGlobalStrings. A label names only the part, not the date
    /// group, so FileCreatedYear4 and TodaysYear4 share the four-digit-year label. Members without
    /// a case fall to the empty default.
    /// </summary>
    public static string GetDescription(FileProperty fileProperty)
    {
        switch (fileProperty)
        {
            // Filename and parent folders
            case FileProperty.FileName:
                return SharedGlobalStrings.KomplettOhneDateiendung;
            case FileProperty.FileNamePartL:
                return SharedGlobalStrings.TeilRelativZumAnfang;
            case FileProperty.FileNamePartR:
                return SharedGlobalStrings.TeilRelativZumEnde;
            case FileProperty.ParentFolderNameOfLevel:
                return SharedGlobalStrings.NameDesElternordners;
            case FileProperty.ParentDirectory:
                return SharedGlobalStrings.PfadDesElternordners;
            case FileProperty.PathSeparatorStandard:
                // PathSeparatorStandard has a label here, although GetPropertyValue produces no
                // value for it.
                return SharedGlobalStrings.Pfadtrennzeichen;

            // File Creation Date
            case FileProperty.FileCreatedYear4:
                return SharedGlobalStrings.Jahr4stellig;
            case FileProperty.FileCreatedYear2:
                return SharedGlobalStrings.Jahr2stellig;
            case FileProperty.FileCreatedMonth:
                return SharedGlobalStrings.Monat;
            case FileProperty.FileCreatedMonthName:
                return SharedGlobalStrings.Monatsname;
            case FileProperty.FileCreatedMonthNameAbbreviated:
                return SharedGlobalStrings.MonatsnameAbgekürzt;
            case FileProperty.FileCreatedDay:
                return SharedGlobalStrings.Tag;
            case FileProperty.FileCreatedHour:
                return SharedGlobalStrings.DatumsteilStunde24;
            case FileProperty.FileCreatedHour12:
                return SharedGlobalStrings.DatumsteilStunde12;
            case FileProperty.FileCreatedMinute:
                return SharedGlobalStrings.DatumsteilMinute;
            case FileProperty.FileCreatedSecond:
                return SharedGlobalStrings.DatumsteilSekunde;
            case FileProperty.FileCreatedAmPm:
                return SharedGlobalStrings.DatumsteilAmPm;

            // File Creation Date in the past
            case FileProperty.FileCreatedPriorYear4:
                return SharedGlobalStrings.Vorjahr4stellig;
            case FileProperty.FileCreatedPriorYear2:
                return SharedGlobalStrings.Vorjahr2stellig;
            case FileProperty.FileCreatedPriorMonth:
                return SharedGlobalStrings.Vormonat;
            case FileProperty.FileCreatedPriorMonthName:
                return SharedGlobalStrings.Vormonatsname;
            case FileProperty.FileCreatedPriorMonthNameAbbreviated:
                return SharedGlobalStrings.VormonatsnameAbgekürzt;

            // File Creation Date YESTERDAY only
            case FileProperty.FileCreatedPriorDay:
                return SharedGlobalStrings.Vortag;

            // File Modified Date
            case FileProperty.FileModifiedYear4:
                return SharedGlobalStrings.Jahr4stellig;
            case FileProperty.FileModifiedYear2:
                return SharedGlobalStrings.Jahr2stellig;
            case FileProperty.FileModifiedMonth:
                return SharedGlobalStrings.Monat;
            case FileProperty.FileModifiedMonthName:
                return SharedGlobalStrings.Monatsname;
            case FileProperty.FileModifiedMonthNameAbbreviated:
                return SharedGlobalStrings.MonatsnameAbgekürzt;
            case FileProperty.FileModifiedDay:
                return SharedGlobalStrings.Tag;
            case FileProperty.FileModifiedHour:
                return SharedGlobalStrings.DatumsteilStunde24;
            case FileProperty.FileModifiedHour12:
                return SharedGlobalStrings.DatumsteilStunde12;
            case FileProperty.FileModifiedMinute:
                return SharedGlobalStrings.DatumsteilMinute;
            case FileProperty.FileModifiedSecond:
                return SharedGlobalStrings.DatumsteilSekunde;
            case FileProperty.FileModifiedAmPm:
                return SharedGlobalStrings.DatumsteilAmPm;

            // File Modified Date in the past
            case FileProperty.FileModifiedPriorYear4:
                return SharedGlobalStrings.Vorjahr4stellig;
            case FileProperty.FileModifiedPriorYear2:
                return SharedGlobalStrings.Vorjahr2stellig;
            case FileProperty.FileModifiedPriorMonth:
                return SharedGlobalStrings.Vormonat;
            case FileProperty.FileModifiedPriorMonthName:
                return SharedGlobalStrings.Vormonatsname;
            case FileProperty.FileModifiedPriorMonthNameAbbreviated:
                return SharedGlobalStrings.VormonatsnameAbgekürzt;

            // File Modified Date YESTERDAY only
            case FileProperty.FileModifiedPriorDay:
                return SharedGlobalStrings.Vortag;

            // PDF Properties
            case FileProperty.Author:
                // The six metadata text fields share three labels: the whole text, a part from the
                // start and a part from the end.
                return SharedGlobalStrings.Komplett;
            case FileProperty.AuthorPartL:
                return SharedGlobalStrings.TeilRelativZumAnfang;
            case FileProperty.AuthorPartR:
                return SharedGlobalStrings.TeilRelativZumEnde;
            case FileProperty.Title:
                return SharedGlobalStrings.Komplett;
            case FileProperty.TitlePartL:
                return SharedGlobalStrings.TeilRelativZumAnfang;
            case FileProperty.TitlePartR:
                return SharedGlobalStrings.TeilRelativZumEnde;
            case FileProperty.Subject:
                return SharedGlobalStrings.Komplett;
            case FileProperty.SubjectPartL:
                return SharedGlobalStrings.TeilRelativZumAnfang;
            case FileProperty.SubjectPartR:
                return SharedGlobalStrings.TeilRelativZumEnde;
            case FileProperty.Keywords:
                return SharedGlobalStrings.Komplett;
            case FileProperty.KeywordsPartL:
                return SharedGlobalStrings.TeilRelativZumAnfang;
            case FileProperty.KeywordsPartR:
                return SharedGlobalStrings.TeilRelativZumEnde;
            case FileProperty.Creator:
                return SharedGlobalStrings.Komplett;
            case FileProperty.CreatorPartL:
                return SharedGlobalStrings.TeilRelativZumAnfang;
            case FileProperty.CreatorPartR:
                return SharedGlobalStrings.TeilRelativZumEnde;
            case FileProperty.Producer:
                return SharedGlobalStrings.Komplett;
            case FileProperty.ProducerPartL:
                return SharedGlobalStrings.TeilRelativZumAnfang;
            case FileProperty.ProducerPartR:
                return SharedGlobalStrings.TeilRelativZumEnde;
            case FileProperty.PageCount:
                // Page count, width and height each have their own label.
                return SharedGlobalStrings.Seitenanzahl;
            case FileProperty.PageWithInch:
                return SharedGlobalStrings.BreiteInZoll;
            case FileProperty.PageHeightInch:
                return SharedGlobalStrings.HöheInZoll;

            // PDF Creation Date
            case FileProperty.PDFCreatedYear4:
                return SharedGlobalStrings.Jahr4stellig;
            case FileProperty.PDFCreatedYear2:
                return SharedGlobalStrings.Jahr2stellig;
            case FileProperty.PDFCreatedMonth:
                return SharedGlobalStrings.Monat;
            case FileProperty.PDFCreatedMonthName:
                return SharedGlobalStrings.Monatsname;
            case FileProperty.PDFCreatedMonthNameAbbreviated:
                return SharedGlobalStrings.MonatsnameAbgekürzt;
            case FileProperty.PDFCreatedDay:
                return SharedGlobalStrings.Tag;
            case FileProperty.PDFCreatedHour:
                return SharedGlobalStrings.DatumsteilStunde24;
            case FileProperty.PDFCreatedHour12:
                return SharedGlobalStrings.DatumsteilStunde12;
            case FileProperty.PDFCreatedMinute:
                return SharedGlobalStrings.DatumsteilMinute;
            case FileProperty.PDFCreatedSecond:
                return SharedGlobalStrings.DatumsteilSekunde;
            case FileProperty.PDFCreatedAmPm:
                return SharedGlobalStrings.DatumsteilAmPm;

            // PDFDateCreated in the past
            case FileProperty.PDFCreatedPriorYear4:
                return SharedGlobalStrings.Vorjahr4stellig;
            case FileProperty.PDFCreatedPriorYear2:
                return SharedGlobalStrings.Vorjahr2stellig;
            case FileProperty.PDFCreatedPriorMonth:
                return SharedGlobalStrings.Vormonat;
            case FileProperty.PDFCreatedPriorMonthName:
                return SharedGlobalStrings.Vormonatsname;
            case FileProperty.PDFCreatedPriorMonthNameAbbreviated:
                return SharedGlobalStrings.VormonatsnameAbgekürzt;

            // PDFCreatedDate YESTERDAY only
            case FileProperty.PDFCreatedPriorDay:
                return SharedGlobalStrings.Vortag;

            // PDF Modified Date
            case FileProperty.PDFModifiedYear4:
                return SharedGlobalStrings.Jahr4stellig;
            case FileProperty.PDFModifiedYear2:
                return SharedGlobalStrings.Jahr2stellig;
            case FileProperty.PDFModifiedMonth:
                return SharedGlobalStrings.Monat;
            case FileProperty.PDFModifiedMonthName:
                return SharedGlobalStrings.Monatsname;
            case FileProperty.PDFModifiedMonthNameAbbreviated:
                return SharedGlobalStrings.MonatsnameAbgekürzt;
            case FileProperty.PDFModifiedDay:
                return SharedGlobalStrings.Tag;
            case FileProperty.PDFModifiedHour:
                return SharedGlobalStrings.DatumsteilStunde24;
            case FileProperty.PDFModifiedHour12:
                return SharedGlobalStrings.DatumsteilStunde12;
            case FileProperty.PDFModifiedMinute:
                return SharedGlobalStrings.DatumsteilMinute;
            case FileProperty.PDFModifiedSecond:
                return SharedGlobalStrings.DatumsteilSekunde;
            case FileProperty.PDFModifiedAmPm:
                return SharedGlobalStrings.DatumsteilAmPm;

            // PDF Modified Date in the past
            case FileProperty.PDFModifiedPriorYear4:
                return SharedGlobalStrings.Vorjahr4stellig;
            case FileProperty.PDFModifiedPriorYear2:
                return SharedGlobalStrings.Vorjahr2stellig;
            case FileProperty.PDFModifiedPriorMonth:
                return SharedGlobalStrings.Vormonat;
            case FileProperty.PDFModifiedPriorMonthName:
                return SharedGlobalStrings.Vormonatsname;
            case FileProperty.PDFModifiedPriorMonthNameAbbreviated:
                return SharedGlobalStrings.VormonatsnameAbgekürzt;

            // PDFModified Date YESTERDAY only
            case FileProperty.PDFModifiedPriorDay:
                return SharedGlobalStrings.Vortag;

            // Today's Date
            case FileProperty.TodaysYear4:
                return SharedGlobalStrings.Jahr4stellig;
            case FileProperty.TodaysYear2:
                return SharedGlobalStrings.Jahr2stellig;
            case FileProperty.TodaysMonth:
                return SharedGlobalStrings.Monat;
            case FileProperty.TodaysMonthName:
                return SharedGlobalStrings.Monatsname;
            case FileProperty.TodaysMonthNameAbbreviated:
                return SharedGlobalStrings.MonatsnameAbgekürzt;
            case FileProperty.TodaysDay:
                return SharedGlobalStrings.Tag;
            case FileProperty.TodaysHour:
                return SharedGlobalStrings.DatumsteilStunde24;
            case FileProperty.TodaysHour12:
                return SharedGlobalStrings.DatumsteilStunde12;
            case FileProperty.TodaysMinute:
                return SharedGlobalStrings.DatumsteilMinute;
            case FileProperty.TodaysSecond:
                return SharedGlobalStrings.DatumsteilSekunde;
            case FileProperty.TodaysAmPm:
                return SharedGlobalStrings.DatumsteilAmPm;

            // Today's Date in the past
            case FileProperty.TodaysPriorYear4:
                return SharedGlobalStrings.Vorjahr4stellig;
            case FileProperty.TodaysPriorYear2:
                return SharedGlobalStrings.Vorjahr2stellig;
            case FileProperty.TodaysPriorMonth:
                return SharedGlobalStrings.Vormonat;
            case FileProperty.TodaysPriorMonthName:
                return SharedGlobalStrings.Vormonatsname;
            case FileProperty.TodaysPriorMonthNameAbbreviated:
                return SharedGlobalStrings.VormonatsnameAbgekürzt;

            // TodaysDate YESTERDAY only
            case FileProperty.TodaysPriorDay:
                return SharedGlobalStrings.Vortag;

            case FileProperty.SplittingNumber:
                // The Splitting* members have labels here but no value in GetPropertyValue, so
                // their values must come from elsewhere.
                return SharedGlobalStrings.Nummer;
            case FileProperty.SplittingNumberWithLeadingZeros:
                return SharedGlobalStrings.NummerMitFührendenNullen;
            case FileProperty.SplittingBookmarkTitle:
                return SharedGlobalStrings.Lesezeichentitel;
            case FileProperty.SplittingValue:
                return SharedGlobalStrings.Trennwert;
            case FileProperty.WindowsUserName:
                // The only label for a value that GetPropertyValue reads from the environment
                // rather than the PDF.
                return SharedGlobalStrings.WindowsBenutzername;
            default:
                // Reached by JobName and every later member, none of which has a label in this
                // switch.
                return string.Empty;
        }
    }

    /// <summary>
    /// Member names drive behavior: GetPropertyValue matches them against DatePropertyPrefixes to
    /// choose flags, so a new date member must start with one of those prefixes. Values are
    /// implicit and sequential, so inserting a member shifts the numeric value of every later one.
    /// </summary>
    public enum FileProperty
    {
        // Filename and parent folders
        FileName,
        FileNamePartL,
        FileNamePartR,
        ParentFolderNameOfLevel,
        ParentDirectory,
        /// <summary>
        /// Has a description but no case in GetPropertyValue, which returns an empty string for it.
        /// </summary>
        PathSeparatorStandard,

        // File Creation Date
        FileCreatedYear4,
        /// <summary>
        /// Two-digit year, derived by dropping the first two characters of the year text.
        /// </summary>
        FileCreatedYear2,
        FileCreatedMonth,
        FileCreatedMonthName,
        FileCreatedMonthNameAbbreviated,
        FileCreatedDay,
        FileCreatedHour,
        FileCreatedMinute,
        FileCreatedSecond,
        FileCreatedHour12,
        FileCreatedAmPm,

        // File Creation Date in the past
        FileCreatedPriorYear4,
        FileCreatedPriorYear2,
        /// <summary>
        /// Ignores the cumulative flags, unlike FileCreatedMonth.
        /// </summary>
        FileCreatedPriorMonth,
        FileCreatedPriorMonthName,
        FileCreatedPriorMonthNameAbbreviated,

        // File Creation Date YESTERDAY only
        FileCreatedPriorDay,

        // File Modified Date
        FileModifiedYear4,
        FileModifiedYear2,
        FileModifiedMonth,
        FileModifiedMonthName,
        FileModifiedMonthNameAbbreviated,
        FileModifiedDay,
        FileModifiedHour,
        FileModifiedMinute,
        FileModifiedSecond,
        FileModifiedHour12,
        FileModifiedAmPm,

        // File Modified Date in the past
        FileModifiedPriorYear4,
        FileModifiedPriorYear2,
        FileModifiedPriorMonth,
        FileModifiedPriorMonthName,
        FileModifiedPriorMonthNameAbbreviated,

        // File Modified Date YESTERDAY only
        FileModifiedPriorDay,

        // PDF Properties
        Author,
        AuthorPartL,
        AuthorPartR,
        Title,
        TitlePartL,
        TitlePartR,
        Subject,
        SubjectPartL,
        SubjectPartR,
        Keywords,
        KeywordsPartL,
        KeywordsPartR,
        Creator,
        CreatorPartL,
        CreatorPartR,
        Producer,
        ProducerPartL,
        ProducerPartR,
        PageCount,
        PageWithInch,
        PageHeightInch,

        // PDF Creation Date
        PDFCreatedYear4,
        PDFCreatedYear2,
        PDFCreatedMonth,
        PDFCreatedMonthName,
        PDFCreatedMonthNameAbbreviated,
        PDFCreatedDay,
        PDFCreatedHour,
        PDFCreatedMinute,
        PDFCreatedSecond,
        PDFCreatedHour12,
        PDFCreatedAmPm,

        // PDF DateCreated in the past
        PDFCreatedPriorYear4,
        PDFCreatedPriorYear2,
        PDFCreatedPriorMonth,
        PDFCreatedPriorMonthName,
        PDFCreatedPriorMonthNameAbbreviated,

        // PDFCreatedDate YESTERDAY only
        PDFCreatedPriorDay,

        // PDF Modified Date
        PDFModifiedYear4,
        PDFModifiedYear2,
        PDFModifiedMonth,
        PDFModifiedMonthName,
        PDFModifiedMonthNameAbbreviated,
        PDFModifiedDay,
        PDFModifiedHour,
        PDFModifiedMinute,
        PDFModifiedSecond,
        PDFModifiedHour12,
        PDFModifiedAmPm,

        // PDF Modified Date in the past
        PDFModifiedPriorYear4,
        PDFModifiedPriorYear2,
        PDFModifiedPriorMonth,
        PDFModifiedPriorMonthName,
        PDFModifiedPriorMonthNameAbbreviated,

        // PDFModified Date YESTERDAY only
        PDFModifiedPriorDay,

        // Todays Date
        TodaysYear4,
        TodaysYear2,
        TodaysMonth,
        TodaysMonthName,
        TodaysMonthNameAbbreviated,
        TodaysDay,
        TodaysHour,
        TodaysMinute,
        TodaysSecond,
        TodaysHour12,
        TodaysAmPm,

        // Todays Date in the past
        TodaysPriorYear4,
        TodaysPriorYear2,
        TodaysPriorMonth,
        TodaysPriorMonthName,
        TodaysPriorMonthNameAbbreviated,

        // TodaysDate YESTERDAY only
        TodaysPriorDay,

        /// <summary>
        /// Splitting members are handled only by GetDescription. GetPropertyValue returns an empty
        /// string for them.
        /// </summary>
        SplittingNumber,
        SplittingNumberWithLeadingZeros,
        SplittingBookmarkTitle,
        /// <summary>
        /// Placed between the Splitting members, so its numeric value depends on this position.
        /// </summary>
        WindowsUserName,
        SplittingValue,

        // The main program's editors and menus list these names.
        JobName,
        /// <summary>
        /// From JobName onward neither GetPropertyValue nor GetDescription handles any member, so
        /// both return an empty string for each of them.
        /// </summary>
        JobId,
        JobDescription,
        JobFolder,
        FileFullName,
        JobExternalFile,
        JobState,
        EmailFromName,
        EmailFromAddress,
        EmailFrom,
        EmailToName,
        EmailToAddress,
        EmailTo,
        EmailCcName,
        EmailCcAddress,
        EmailCc,
        EmailBccName,
        EmailBccAddress,
        EmailBcc,
        EmailReplyToName,
        EmailReplyToAddress,
        EmailReplyTo,
        EmailSenderName,
        EmailSenderAddress,
        EmailSender,
        EmailAttachmentCount,
        EmailAttachmentNames,
        EmailSubject,
        Reference,
        LASTCONTENT,
        IP,
        ORIGINAL_NAME,
        CONDITION,
        CreatedAt,
        Name,
        LastModifiedAt,

        // Another version's placeholder menu (ContextMenuManager) lists these names.
        OriginalFullFileName,
        /// <summary>
        /// These members also fall through to the empty results in both methods of this class.
        /// </summary>
        OriginalFilePath,
        ArchiveDate,
        AttachementSize,
        AttachementName,
        AttachementDateCreated,
        AttachementDateModified,
        AttachementDateArchived,
        AttachementSubject,
        AttachementFrom,
        AttachementFromDisplayName,
        AttachementFromEmail,
        EmailDateCreated,
        EmailDateModified,
        EmailDateArchived,
        EmailProcessedFileName,
        InvoiceNumber,
        InvoiceDate,
        InvoiceDueDate,
        OcrFirstPage,
        OcrFirstPageNoCropping,
        OcrPages,
        BatchDateCreated,
        BatchDateModified,
        BatchDateArchived,
        CaseDateCreated,
        CaseDateModified,
        CaseDateArchived,
        ReplaceDateCreated,
        ReplaceDateModified,
        ReplaceDateArchived,
        BarcodeValue,
        BarcodeType,
        BarcodePage,
        CasePageCount,
        ReplacePageCount,
        BatchDocument,
        ProcessedAttachementSize,
        ProcessedAttachementName,
        ProcessedAttachementDateCreated,
        ProcessedAttachementDateModified,
        ProcessedAttachementDateArchived,
        ProcessedAttachementSubject,
        ProcessedAttachementFrom,
        ProcessedAttachementFromDisplayName,
        ProcessedAttachementFromEmail,
        ProcessedEmailDateCreated,
        ProcessedEmailDateModified,
        ProcessedEmailDateArchived,
        ProcessedEmailSubject,
        ProcessedEmailFrom,
        ProcessedEmailFromDisplayName,
        ProcessedEmailFromEmail,
        ProcessedEmailTo,
        ProcessedEmailFileName,
        LWErrorDate,
        LWErrorDocType,
        LWErrorFileName,
        LWErrorMessage,
        LWErrorNumber,
        LWErrorRaised,
        LWErrorSource,
        LWErrorTemplate,
        LWErrorWorkflow,
        array_stamp_programText,
        /// <summary>
        /// Last member. Adding new members after it leaves every existing numeric value unchanged.
        /// </summary>
        Engine
    }
}
