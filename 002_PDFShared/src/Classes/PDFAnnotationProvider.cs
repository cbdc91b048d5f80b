/*
 * Collects the markup annotations of one PDF page as PDFAnnotationInfo objects, keeping only those
 * with some non-blank text. Failures are reported through a false return and a message instead of
 * an exception.
 */
using System;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Annotations;
using System.Collections.Generic;

namespace PDFShared.Classes;

public class PDFAnnotationProvider
{
  public PDFAnnotationProvider()
  {
  }

  public static bool TryGetPageAnnotations(
    PdfPage page,
    out List<PDFAnnotationInfo> annotationInfos,
    out string errorMsg)
  {
    errorMsg = string.Empty;
    annotationInfos = new List<PDFAnnotationInfo>();
    try
    {
      PdfAnnotationCollection annots = page.Annots;
      if (annots != null)
      {
        foreach (PdfAnnotation annotation in annots)
        {
          if (annotation is PdfMarkupAnnotation markupAnnotation)
          {
            PDFAnnotationInfo annotationInfo = new PDFAnnotationInfo()
            {
              Rectangle = markupAnnotation.Rectangle,
              Contents = markupAnnotation.Contents,
              Subject = markupAnnotation.Subject,
              Text = markupAnnotation.Text
            };
            // The unlabeled rendering is empty exactly when Contents, Subject and Text are all
            // blank, so this drops annotations without text.
            if (!string.IsNullOrEmpty(annotationInfo.GetAsString(false)))
              annotationInfos.Add(annotationInfo);
          }
        }
      }
    }
    catch (Exception ex)
    {
      // The inner exception's message is preferred when present; annotationInfos keeps any entries
      // added before the failure.
      errorMsg = (ex.InnerException ?? ex).Message;
      return false;
    }
    return true;
  }
}
