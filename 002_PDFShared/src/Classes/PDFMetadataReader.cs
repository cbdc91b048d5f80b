/*
 * Fills a PDFMetadata from an open Patagames PdfDocument. TryReadPDFInfo copies the info strings,
 * merges each date from two sources, formats the version and page size, and builds the permission
 * and attachment lists, catching any exception instead of throwing. GetDateTimeFromString parses
 * PDF date text with an optional time-zone suffix into local time. Permission labels are
 * accumulated in one AccessPerm value handed by ref through setAccessPermissions and
 * setAccessResult.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

namespace PDFShared.Classes;

public class PDFMetadataReader
{
    /// <summary>
    /// Pairs the flags under inspection with the label text built so far; being a struct, it must
    /// be passed by ref for appends to reach the caller.
    /// </summary>
    private struct AccessPerm
    {
        public string                     permissions;
        public PdfUserAccessPermission permission;
    }

    public PDFMetadataReader()
    {

    }

    /// <summary>
    /// Returns true only when no step threw. pdfMetadata is never null: after an exception it holds
    /// whatever was copied so far, with HasReadMetadata false, and the exception is passed out.
    /// </summary>
    public static bool TryReadPDFInfo(PdfDocument doc, out Exception exception, out PDFMetadata pdfMetadata)
    {
        bool result = false;
        exception = null;
        pdfMetadata = new PDFMetadata();
    
        try
        {
            pdfMetadata.Author = doc.Author;
            pdfMetadata.Title = doc.Title;
            pdfMetadata.Subject = doc.Subject;
            pdfMetadata.Keywords = doc.Keywords;
            pdfMetadata.Creator = doc.Creator;
            pdfMetadata.Producer = doc.Producer;
            pdfMetadata.Trapped = doc.Trapped;

            // Each date is read both from the document property and from the meta text; MinValue
            // means missing or unparsable.
            var creationDateCatalog = GetDateTimeFromString(doc.CreationDate);
            var creationDateInfo = GetDateTimeFromString(doc.GetMetaText("CreationDate") ?? string.Empty);

            if (creationDateCatalog > DateTime.MinValue && creationDateInfo > DateTime.MinValue)
            {
                // Of two valid creation dates the earlier wins; otherwise the valid one, or
                // MinValue if neither.
                pdfMetadata.CreationDate = (creationDateCatalog < creationDateInfo) ? creationDateCatalog : creationDateInfo;
            } else if(creationDateCatalog > DateTime.MinValue)
            {
                pdfMetadata.CreationDate = creationDateCatalog;
            } else
            {
                pdfMetadata.CreationDate = creationDateInfo;
            }

            var modDateCatalog = GetDateTimeFromString(doc.ModificationDate);
            var modDateInfo = GetDateTimeFromString(doc.GetMetaText("ModDate") ?? string.Empty);

            if (modDateCatalog > DateTime.MinValue && modDateInfo > DateTime.MinValue)
            {
                // Of two valid modification dates the later wins.
                pdfMetadata.ModificationDate = (modDateCatalog > modDateInfo) ? modDateCatalog : modDateInfo;
            }
            else if (modDateCatalog > DateTime.MinValue)
            {
                pdfMetadata.ModificationDate = modDateCatalog;
            }
            else
            {
                pdfMetadata.ModificationDate = modDateInfo;
            }

            // A missing date is filled from the other one, so both end up set or both MinValue.
            if (pdfMetadata.CreationDate == DateTime.MinValue && pdfMetadata.ModificationDate != DateTime.MinValue)
            {
                pdfMetadata.CreationDate = pdfMetadata.ModificationDate;
            }

            if (pdfMetadata.ModificationDate == DateTime.MinValue && pdfMetadata.CreationDate != DateTime.MinValue)
            {
                pdfMetadata.ModificationDate = pdfMetadata.CreationDate;
            }

            // Divides doc.Version by ten, e.g. 17 gives 1.7, and swaps the decimal separator of
            // AppData.OriginalCulture for a dot.
            pdfMetadata.Version = Math.Round(((decimal)doc.Version)/10M, 2).ToString().Replace(AppData.OriginalCulture.NumberFormat.NumberDecimalSeparator, ".");
            pdfMetadata.PageCount = doc.Pages.Count;

            // Only the current page's size is stored; without pages the dimensions stay -1.
            if (doc.Pages.Any() && doc.Pages.CurrentPage != null)
            {
                pdfMetadata.PageWidthInPoint = doc.Pages.CurrentPage.Width;
                pdfMetadata.PageHeightInPoint = doc.Pages.CurrentPage.Height;
            }

            pdfMetadata.Permissions = getAccessPermissions(doc.Permission);
            pdfMetadata.AttachmentNames = getAttachments(doc);

            pdfMetadata.HasReadMetadata = true;
            result = true;
        }
        catch (Exception ex)
        {
            exception = ex;
        }

        return (result && exception == null);
    }

    /// <summary>
    /// Returns DateTime.MinValue for blank, unmatched or unparsable text; a valid string without a
    /// usable suffix is returned as parsed, with local kind.
    /// </summary>
    public static DateTime GetDateTimeFromString(string dt)
    {
        if (string.IsNullOrWhiteSpace(dt))
        {
            return DateTime.MinValue;
        }

        dt = dt.Replace("D:", string.Empty);
        // The capture stops at the first Z, + or -, leaving only the digits before any time-zone
        // suffix.
        var datepattern = new Regex("^([^Z+\\-]*)");

        string dtNoTimeZone;
        var match = datepattern.Match(dt);
        if (match.Success && match.Groups.Count > 1 && !string.IsNullOrWhiteSpace(match.Groups[1].Value))
        {
            dtNoTimeZone = match.Groups[1].Value;
        } else
        {
            return DateTime.MinValue;
        }

        // The date part is normalised to 14 digits. Shorter text is padded with zeros, so "D:2023"
        // becomes 20230000000000 and then fails parsing. Longer text keeps only the first 14
        // characters.
        int offChars = dtNoTimeZone.Length - 14;
        if (offChars > 0)
        {
            var fixedDt = dtNoTimeZone.Substring(0, 14);
            dt = dt.Replace(dtNoTimeZone, fixedDt);
            dtNoTimeZone = fixedDt;
        }
        else if (offChars < 0)
        {
            var fixedDttemp = dtNoTimeZone;
            for (int k = 0; k < Math.Abs(offChars); k++)
            {
                fixedDttemp += "0";
            }
            dt = dt.Replace(dtNoTimeZone, fixedDttemp);
            dtNoTimeZone = fixedDttemp;
        }
            

        if (!DateTime.TryParseExact(dtNoTimeZone, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var parsedDt))
        {
            return  DateTime.MinValue;
        }

        // After normalising, the first 14 characters are the date digits, so what remains is the
        // suffix.
        dt = dt.Substring(14).Trim();
        // Years up to 1900 skip the offset conversion.
        if (string.IsNullOrWhiteSpace(dt) || parsedDt.Year <= 1900)
        {
            return parsedDt;
        }

        TimeSpan offset;
        if (dt.StartsWith("Z"))
        {
            offset = new TimeSpan(0, 0, 0);
        }
        else
        {
            string operation = dt[0].ToString();
            // The suffix is expected as sign, hours, apostrophe, minutes: +02'00' splits into 02
            // and 00; a shape such as +0200 yields one part and leaves the date unconverted.
            string[] parts = dt.Substring(1).Split(new[] { '\'' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 2 && int.TryParse(parts[0], out int hours) && int.TryParse(parts[1], out int minutes))
            {
                offset = new TimeSpan(hours, minutes, 0);
                if (operation != "+")
                {
                    offset = offset.Negate();
                }
            }
            else
            {
                return parsedDt;
            }
        }

        DateTime convertedDt;
        try
        {
            // The digits are read as wall-clock time at the offset and converted to local time; if
            // that throws, the unconverted date is kept.
            var dateOffset = new DateTimeOffset(DateTime.SpecifyKind(parsedDt, DateTimeKind.Unspecified), offset);
            convertedDt = dateOffset.LocalDateTime;
        }
        catch
        {
            convertedDt = parsedDt;
        }


        return convertedDt;
    }

    /// <summary>
    /// Checks four flag pairs in fixed order (Print, Copy, Fill form &amp; annotate, Assemble);
    /// each may add its label, its label with +, both or neither. No matches give an empty string.
    /// </summary>
    private static string getAccessPermissions(PdfUserAccessPermission docPerm)
    {
        var accessPerm = new AccessPerm();
        accessPerm.permission = docPerm;
        accessPerm.permissions = string.Empty;

        setAccessPermissions(PdfUserAccessPermission.PermitPrint, PdfUserAccessPermission.PermitPrintHighQuality, "Print-Permission", ref accessPerm);
        setAccessPermissions(PdfUserAccessPermission.PermitExtractContentForAccessibility, PdfUserAccessPermission.PermitExtractContent, "Copy-Permission", ref accessPerm);
        setAccessPermissions(PdfUserAccessPermission.PermitFillForm, PdfUserAccessPermission.PermitAnnotations, "Fill form & annotate", ref accessPerm);
        setAccessPermissions(PdfUserAccessPermission.PermitModifyDocument, PdfUserAccessPermission.PermitAssembleDocument, "Assemble", ref accessPerm);
        return accessPerm.permissions;
    }

    /// <summary>
    /// Names come first from the catalog's embedded files, then from annotations, taking each
    /// tuple's Item1; blank names are removed, duplicates are kept.
    /// </summary>
    private static List<string> getAttachments(PdfDocument doc)
    {
        var attachments = new List<string>();
        attachments.AddRange(EmbeddedFilesEnumerator.FromCatalog(doc).Select(x => x.Item1));
        attachments.AddRange(EmbeddedFilesEnumerator.FromAnnotations(doc).Select(x => x.Item1));
        attachments.RemoveAll(string.IsNullOrWhiteSpace);
        return attachments;
    }

    private static void setAccessPermissions(PdfUserAccessPermission permissionCheck, PdfUserAccessPermission permissionDenyCheck, string permissionName, ref AccessPerm accessPerm)
    {
        if ((accessPerm.permission & permissionCheck) == permissionCheck)
        {
            setAccessResult(permissionName, ref accessPerm);
        }

        // The int is sign-extended to long before masking, so this also holds when every bit from
        // 2 through 31 is set, giving each pair its + label.
        if ((accessPerm.permission & permissionDenyCheck) == permissionDenyCheck || ((int)accessPerm.permission & 0xFFFFFFFC) == 0xFFFFFFFC)
        {
            setAccessResult(permissionName +  "+", ref accessPerm);
        }
    }

    /// <summary>
    /// The first label is added as is, later ones after a comma and space.
    /// </summary>
    private static void setAccessResult(string resultText, ref AccessPerm accessPerm)
    {
        accessPerm.permissions = accessPerm.permissions + (string.IsNullOrWhiteSpace(accessPerm.permissions) ? resultText : ", " + resultText);
    }
}
